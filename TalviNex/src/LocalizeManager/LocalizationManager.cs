using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace LocalizeManager
{
    /// <summary>
    /// Reads a text of the LocaleStringResource table by name and language. A name with no row
    /// comes back as the name itself; with insertIfNotFound a row holding the name is added.
    /// </summary>
    public class LocalizationManager
    {
        public string GetLocaleResourceString(string resourceName, int languageId, bool insertIfNotFound = false, string type = "B2C")
        {
            return Lookup(resourceName, languageId, insertIfNotFound, type, null);
        }

        /// <summary>
        /// Error texts are the rows of resource type Error; provider is stored as the row's Type.
        /// </summary>
        public string GetErrorLocaleResourceString(string resourceName, int languageId, bool insertIfNotFound, string type, string provider)
        {
            return Lookup(resourceName, languageId, insertIfNotFound, string.IsNullOrEmpty(provider) ? type : provider, TalviNex.En_LocalResourceType.Error.ToString());
        }

        private static string Lookup(string resourceName, int languageId, bool insertIfNotFound, string type, string resourceType)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
                return resourceName;
            }
            using (STPEntities context = new STPEntities())
            {
                string value = context.Database.SqlQueryRaw<string>(
                    "SELECT TOP 1 ResourceValue AS Value FROM LocaleStringResource WHERE ResourceName = @name AND LanguageID = @lang",
                    new SqlParameter("@name", resourceName), new SqlParameter("@lang", languageId)).AsEnumerable().FirstOrDefault();
                if (value != null)
                {
                    return value;
                }
                if (insertIfNotFound)
                {
                    context.Database.ExecuteSqlRaw(
                        "INSERT INTO LocaleStringResource (LanguageID, ResourceName, ResourceValue, ResourceType, Type) VALUES (@lang, @name, @name, @rtype, @type)",
                        new SqlParameter("@lang", languageId), new SqlParameter("@name", resourceName),
                        new SqlParameter("@rtype", (object)resourceType ?? TalviNex.En_LocalResourceType.Common.ToString()),
                        new SqlParameter("@type", (object)type ?? DBNull.Value));
                }
                return resourceName;
            }
        }
    }
}
