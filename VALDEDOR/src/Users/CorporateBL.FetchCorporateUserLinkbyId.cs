using System.Linq;
using MELTAFEN.Data;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>
        /// The ids of the corporates linked to the user, as a comma list ("" when none).
        /// </summary>
        public static string FetchCorporateUserLinkbyId(int UserId)
        {
            using (var db = new STPEntities())
            {
                return string.Join(",", db.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList());
            }
        }
    }
}
