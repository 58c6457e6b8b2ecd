/*
 * Adds and deletes user app login records, opening a new database context in each call so no state
 * is shared between calls.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Linq;
namespace VALDEDOR.Users
{
public class UserAppLoginBL
    {

        public static void Add(UserAppLogin objUserApplogin)
        {

                using (STPEntities db = new STPEntities())
                {
                    db.UserAppLogin.Add(objUserApplogin);
                    db.SaveChanges();
                }
       
        }


        public static void Delete(UserAppLogin objUserApplogin)
        {

            using (STPEntities db = new STPEntities())
            {
                // Runs at once without SaveChanges; EF Core sends the {0} value as a parameter,
                // and every row with that token id is removed.
                db.Database.ExecuteSqlRaw("Delete from  UserAppLogin Where LoginTokenId={0}", objUserApplogin.LoginTokenId.ToString());
            }
        }
    }
}
