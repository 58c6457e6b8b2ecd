/*
 * Returns every Corporate_User_Link row whose CorporateId equals the given id, read through a
 * short-lived STPEntities context. An id with no links gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>The users linked to the corporate.</summary>
        public static List<Corporate_User_Link> FetchselectedUser(int CorporateId)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate_User_Link.Where(x => x.CorporateId == CorporateId).ToList();
            }
        }
    }
}
