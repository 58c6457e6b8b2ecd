using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public class CorporateBL
    {
        /// <summary>
        /// Fetch the corporate by CorporateId; null when there is none.
        /// </summary>
        public static Corporate FetchById(int CorporateId)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate.Where(c => c.CorporateId == CorporateId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch a corporate branch (a corporate row) by its CorporateId.
        /// </summary>
        public static Corporate FetchCorporateBranchById(int CorporateId)
        {
            return FetchById(CorporateId);
        }

        /// <summary>
        /// The corporate whose GL account number the caller reads.
        /// </summary>
        public static Corporate GetGLAccountNo(int CorporateId)
        {
            return FetchById(CorporateId);
        }
    }
}
