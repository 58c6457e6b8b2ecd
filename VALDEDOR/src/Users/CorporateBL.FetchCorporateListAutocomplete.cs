using System.Linq;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>
        /// The corporates (view rows in the current language) whose company name contains the
        /// typed term, for an autocomplete box; the match ignores case.
        /// </summary>
        public static JsonResult FetchCorporateListAutocomplete(string term)
        {
            int languageid = CommonBL.GetLanguageId();
            string lowerTerm = (term ?? "").ToLower();
            using (var db = new STPEntities())
            {
                return new JsonResult(db.vw_Corporate.Where(c => c.LanguageId == languageid && c.CompanyName.ToLower().Contains(lowerTerm)).ToList());
            }
        }
    }
}
