using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using TalviNex;
using ZentaVik;

namespace VALDEDOR.Users
{
    public partial class UserGroupBL
    {
        /// <summary>
        /// Writes one AuditLog row for an admin change to a user (Fields names what changed, e.g.
        /// "UserActivation" or "PassWord"; NewValue holds the status).
        /// </summary>
        public static void InsertIntoAuditLog(vw_Users objUser, string Fields, bool Status)
        {
            if (objUser == null)
            {
                return;
            }
            using (var db = new STPEntities())
            {
                db.AuditLog.Add(new AuditLog
                {
                    Module = "User",
                    MainRecord = objUser.UserName,
                    Fields = Fields,
                    NewValue = Status.ToString(),
                    ActionPerformed = "Update",
                    Source = "Admin Entry",
                    UserName = LoginUserName(),
                    ReferenceID = objUser.UserId,
                    ActionDate = DateTime.Now,
                    IPAddress = Utility.GetClientIPAddress()
                });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// The bulk activation form: one audit row per user of the comma-separated Guid list.
        /// </summary>
        public static void InsertIntoAuditLogUserActiVation(string UserUniqueIds, bool Status)
        {
            foreach (string id in (UserUniqueIds ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                if (Guid.TryParse(id.Trim(), out Guid guid))
                {
                    InsertIntoAuditLog(UsersBL.FetchUserByGuid(guid), "UserActivation", Status);
                }
            }
        }

        private static string LoginUserName()
        {
            string id = STPSessionHelper.HttpContextHelper.Current?.Session?.GetString(En_Session.CurrentLoginUserId.ToString());
            return string.IsNullOrEmpty(id) ? "" : UsersBL.FetchDisplayNameByUserId(Convert.ToInt32(id));
        }
    }
}
