/*
 * Looks up a single content paragraph by its key and language id, opening a short-lived
 * STPEntities context and returning the first match, or null when none exists.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
namespace VALDEDOR
{
    public static class Cms_WebServiceBL
    {
        #region Content
        public static ContentParagraph FetchContentByKey_Cms(string Key, int LanguageId)
        {
            using (STPEntities dbEntities = new STPEntities())
            {
                return dbEntities.ContentParagraph.Where(i => i.Key == Key && i.LanguageId == LanguageId).FirstOrDefault();
            }
        }
        #endregion
    }

}
