using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public class CorporateAgencyGroupBL
    {
        /// <summary>
        /// Fetch the corporate/agency group by GroupID; null when there is none.
        /// </summary>
        public static CorporateAgencyGroup FetchById(int GroupID)
        {
            using (var db = new STPEntities())
            {
                return db.CorporateAgencyGroup.Where(g => g.GroupID == GroupID).FirstOrDefault();
            }
        }
    }
}
