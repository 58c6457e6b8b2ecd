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
    }
}
