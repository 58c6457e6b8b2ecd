using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>The corporate (with its branch) of a user's corporate id; none for a user without one.</summary>
        public static Corporate FetchCorporateBranchById(int? CorporateId)
        {
            return FetchCorporateBranchById(CorporateId ?? 0);
        }

        /// <summary>The corporate of the id as a one-entry list, in the current language's view.</summary>
        public static List<vw_Corporate> FetchCorporateListByCorporateId(int? CorporateId)
        {
            int languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => c.LanguageId == languageid && c.CorporateId == CorporateId).ToList();
            }
        }
    }
}
