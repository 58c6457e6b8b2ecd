using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// The countries of the current language for the visa admin drop-downs: value CountryId,
        /// text CountryName.
        /// </summary>
        public static List<SelectListItem> GetCountryList()
        {
            int languageId = CommonBL.GetLanguageId();
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.LanguageId == languageId).OrderBy(c => c.CountryName)
                    .Select(c => new SelectListItem { Value = c.CountryId.ToString(), Text = c.CountryName }).ToList();
            }
        }
    }
}
