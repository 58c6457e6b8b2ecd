using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Fetch the user by UserId; null when there is none.
        /// </summary>
        public static User FetchUserById(int UserId)
        {
            using (var db = new STPEntities())
            {
                return db.User.Where(u => u.UserId == UserId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the user's view row (with UserName) by UserId; null when there is none.
        /// </summary>
        public static vw_Users FetchUserByUserId(int UserId)
        {
            using (var db = new STPEntities())
            {
                return db.vw_Users.Where(u => u.UserId == UserId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Display name of the user; null when there is no such user.
        /// </summary>
        public static string FetchNameByUserId(int UserId)
        {
            using (var db = new STPEntities())
            {
                return db.User.Where(u => u.UserId == UserId).Select(u => u.DisplayName).FirstOrDefault();
            }
        }
    }
}
