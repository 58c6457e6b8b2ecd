using System.Linq;
using MELTAFEN.Data;

namespace VALDEDOR.BackOffice
{
    public static partial class BackOfficeBL
    {
        /// <summary>The back-office staff id of the user; 0 when the user has none.</summary>
        public static int FatchStaffIDByUserID(int UserId)
        {
            using (var db = new STPEntities())
            {
                return db.vw_Users.Where(u => u.UserId == UserId).Select(u => u.StaffID).FirstOrDefault() ?? 0;
            }
        }
    }
}
