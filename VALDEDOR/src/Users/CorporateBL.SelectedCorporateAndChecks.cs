using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>
        /// The corporate's view rows in the current language, as the ticked entries of a corporate
        /// check-box list; empty when there is none.
        /// </summary>
        public static List<vw_Corporate> FetchSelectedCorporate(int CorporateId)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.CorporateId == CorporateId && c.LanguageId == languageid).ToList();
            }
        }

        /// <summary>
        /// Another corporate (not CorporateId) that already uses the email; null when it is free.
        /// </summary>
        public static Corporate checkEmail(int CorporateId, string Email)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate.Where(c => c.CorporateId != CorporateId && c.Email == Email).FirstOrDefault();
            }
        }

        /// <summary>
        /// Another corporate (not CorporateId) that already has the company name, in any language;
        /// null when it is free.
        /// </summary>
        public static Corporate_Lang checkCorporateName(string CompanyName, int CorporateId)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate_Lang.Where(c => c.CorporateId != CorporateId && c.CompanyName == CompanyName).FirstOrDefault();
            }
        }

        /// <summary>
        /// The corporates (current language) that carry a GL account number.
        /// </summary>
        public static List<vw_Corporate> FetchAllCorporateListWithGLAccountNo()
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.LanguageId == languageid && c.GLAccountNo != null && c.GLAccountNo != "").ToList();
            }
        }
    }
}
