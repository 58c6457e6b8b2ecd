/*
 * Static user helpers that each open their own short-lived STPEntities context, read or change
 * user and membership rows, and return plain values or JsonResult objects. Two methods handle 2FA
 * state: one stores a security code wrapped in pieces of the user's unique id, and the other
 * counts failed attempts against a configured maximum and calls ChangeActivationStatus once that
 * maximum is reached. Change_IsLockedOut sets the membership lock flag with a raw store command.
 * The rest are lookups: autocomplete lists, fetches by user name or id, and existence checks on
 * document and mobile number that can leave out one user. Calls share no state beyond the
 * database.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using static ZentaVik.ConfigurationAccessor;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN;
using System.Data.SqlClient;
using Microsoft.Extensions.Primitives;
using VALDEDOR;
using System.Data.OleDb;
using System.Data;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Saves the code with the first four and last four characters of the user's UserUniqueId
        /// string around it. A null or empty code is saved as given, without the wrapping.
        /// </summary>
        public static bool UpdateUser_Security2FACode(int Id, string Security2FACode)
        {
            bool IsSucces = false;

            try
            {
                using (RENLERIXContext ctx = new STPEntities())
                {
                    User usr = ctx.User.Where(s => s.UserId == Id).FirstOrDefault();

                    if (usr is not null && !string.IsNullOrEmpty(Security2FACode))
                    {
                        // Example: a unique id whose string starts "ab12" and ends "9f0e", with
                        // code "5521", gives "ab1255219f0e".
                        string Startcode = usr.UserUniqueId.ToString().Substring(0, 4);
                        string Endcode = usr.UserUniqueId.ToString().Substring(usr.UserUniqueId.ToString().Length - 4);
                        Security2FACode = Startcode + Security2FACode + Endcode;
                    }

                    usr.Security2FACode = Security2FACode;
                    ctx.User.Update(usr);
                    ctx.SaveChanges();
                    IsSucces = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateUser_Security2FACode ID " + Id, ex);
                throw;
            }
            // IsSucces is set only after a successful save;
            // callers learn of failure only through the rethrown exception.
            return IsSucces;
        }

        /// <summary>
        /// Records one more failed attempt for the membership row whose UserId is the parsed Guid.
        /// It returns a localized message with the number of attempts left, or an empty string once
        /// the limit has been reached.
        /// </summary>
        public static string Updateaspnet_Membership_ForFailAttemptPwd(string useruniqueid)
        {
            // The maximum stays 0 when the setting is missing or empty, so the comparison below
            // never holds and every call goes to the else branch. A non-numeric setting makes
            // Convert.ToInt32 throw here, before the try block, so that error is not logged.
            int MaxInvalidPasswordAttempts = 0;

            if (ConfigurationAccessor.Configurations.GetSection("AppSettings:2FA_MaxInvalidPasswordAttempts") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:2FA_MaxInvalidPasswordAttempts").Value))
            {
                MaxInvalidPasswordAttempts = Convert.ToInt32(ConfigurationAccessor.Configurations.GetSection("AppSettings:2FA_MaxInvalidPasswordAttempts").Value);
            }
            string message = "";
            try
            {
                // A malformed id makes Guid.Parse throw; the catch block logs it with the raw id
                // and rethrows.
                Guid newGuid = System.Guid.Parse(useruniqueid.ToString());
                using (RENLERIXContext ctx = new STPEntities())
                {
                    aspnet_Membership Membership = ctx.aspnet_Membership.Where(s => s.UserId == newGuid).FirstOrDefault();
                    int FailedPasswordAttemptCount = Membership.FailedPasswordAttemptCount;
                    // Example: maximum 3 and stored count 1 gives a new count of 2, and "#Count#"
                    // is replaced by "1". With a stored count of 3 or more, the count is not
                    // changed.
                    if (MaxInvalidPasswordAttempts > Membership.FailedPasswordAttemptCount)
                    {
                        Membership.FailedPasswordAttemptCount = FailedPasswordAttemptCount + 1;
                        ctx.aspnet_Membership.Update(Membership);
                        ctx.SaveChanges();
                        string wrongTime = Convert.ToString(MaxInvalidPasswordAttempts - Membership.FailedPasswordAttemptCount);
                        message = Resources.GetResourceString("Common.TheSecurityCodeisincorrect", true, "B2C").Replace("#Count#", wrongTime);
                    }
                    else
                    {
                        // The empty return marks this branch for the caller, which is separate
                        // from the message returned in the counting branch.
                        ChangeActivationStatus(newGuid, true);
                        message = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Updateaspnet_Membership_ForFailAttemptPwd UID " + useruniqueid, ex);
                throw;
            }
            return message;
        }
        /// <summary>
        /// An id that does not parse as a Guid returns without touching the database. Status true
        /// writes IsLockedOut=0, which unlocks the row, and false writes 1, so the flag is the
        /// reverse of Status. Only the parsed Guid's own string form goes into the command text.
        /// </summary>
        public static void Change_IsLockedOut(string UserUniqueIds, bool Status)
        {
            if (!Guid.TryParse(UserUniqueIds, out Guid userUniqueId))
            {
                return;
            }
            using (STPEntities ctx = new STPEntities())
            {

                if (Status)
                {
                    ctx.ExecuteStoreCommand("update aspnet_Membership set IsLockedOut=0 where UserId = '" + userUniqueId.ToString() + "'");

                }
                else
                {
                    ctx.ExecuteStoreCommand("update aspnet_Membership set IsLockedOut=1  where  UserId = '" + userUniqueId.ToString() + "'");

                }
            }
        }
        /// <summary>
        /// Matches users whose first name starts with term, who are guarantors, and whose Active is
        /// null or false. A null or empty term returns an empty list without a query. Results are
        /// ordered by the case-insensitive prefix key, then by first name, then by last name.
        /// </summary>
        public static JsonResult FetchGuarantorUserForAutocomplete(int CorporateId = 0, int Subagencyid = 0, string term = "")
        {
            using (STPEntities ctx = new STPEntities())
            {
                List<User> lstUser = new List<User>();
                if (!string.IsNullOrEmpty(term))
                {
                    lstUser = ctx.User.Where(c => c.FirstName.StartsWith(term) && c.IsGuarantor != null && c.IsGuarantor == true && (c.Active == null || c.Active == false)).OrderBy(o => o.FirstName.ToLower().StartsWith(term.ToLower()) == true ? 1 : 2).ThenBy(o => o.FirstName).ThenBy(o => o.LastName).ToList();
                }

                return new JsonResult(lstUser);
            }
        }
        /// <summary>
        /// Returns null when no user name matches, because the result of FirstOrDefault replaces
        /// the new instance.
        /// </summary>
        public static AspNetUsers FetchUserByUserNameFromAspNetUsers(string UserName)
        {
            AspNetUsers aspUser = new AspNetUsers();
            using (RENLERIXContext ctx = new STPEntities())
            {
                aspUser = ctx.AspNetUsers.Where(c => c.UserName == UserName).FirstOrDefault();
            }
            return aspUser;
        }
        /// <summary>
        /// Each entry is the display name, a hyphen and the UserId with spaces removed; for
        /// example, display name "Admin" with id 42 gives "Admin-42". Rows with a null or empty
        /// GroupType are left out along with the listed group types.
        /// </summary>
        public static JsonResult FetchUserslistForVCCAndCR(string term)
        {
            using (RENLERIXContext ctx = new STPEntities())
            {
                // Define the group types to exclude
                List<string> excludedGroups = new List<string> { "SAC", "SAA", "CRC", "CRT", "DA" };

                // Apply the filter and project the result
                var usersWithGroups = ctx.vw_Users
                    .Where(c => !excludedGroups.Contains(c.GroupType) && !string.IsNullOrEmpty(c.GroupType) && c.UserName.StartsWith(term))
                    .Select(c => c.DisplayName + "-" + Convert.ToString(c.UserId).Replace(" ","").Trim())  // Adding the hyphen and user id in the select statement
                    .ToList();

                // Return as JsonResult
                return new JsonResult(usersWithGroups);
            }
        }

        /// <summary>
        /// This Method is used to fetch all User
        /// </summary>
        /// <returns>List<vw_Users></returns>
        public static List<vw_Users> FetchAll()
        {
            try
            {
                using (RENLERIXContext ctx = new STPEntities())
                {
                    // Loads every vw_Users row into memory, sorted by UserId. Any error is logged
                    // and rethrown.
                    List<vw_Users> lstUser = ctx.vw_Users.OrderBy(b => b.UserId).ToList();

                    return lstUser;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll", ex);
                throw;
            }
        }

        public static string FetchUserNameByUserId(int Userid)
        {
            string Username = "";
            using (RENLERIXContext ctx = new STPEntities())
            {
                // Returns the matched row's DisplayName, not its user name.
                Username = ctx.User.Where(c => c.UserId == Userid).FirstOrDefault().DisplayName;

            }
            return Username;
        }
        /// <summary>
        /// Returns true when any vw_Users row has this document number. A positive UserId leaves
        /// out that user's own row, so a user being edited does not match itself. Zero or a
        /// negative id checks all rows.
        /// </summary>
        public static bool FetchUserByDocumentNo(string DocumentNo, int UserId = 0)
        {
            using (RENLERIXContext ctx = new STPEntities())
            {
                List<vw_Users> lstUser = new List<vw_Users>();
                if (UserId > 0)
                {
                    lstUser = ctx.vw_Users.Where(c => c.DocumentNumber == DocumentNo && c.UserId != UserId).ToList();
                }
                else
                {

                    lstUser = ctx.vw_Users.Where(c => c.DocumentNumber == DocumentNo).ToList();
                }

                if (lstUser.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        /// <summary>
        /// Uses the same rule as FetchUserByDocumentNo, applied to Mobile. The matching rows are
        /// loaded only so they can be counted.
        /// </summary>
        public static bool FetchUserByMobileNo(string MobileNo, int UserId = 0)
        {
            using (RENLERIXContext ctx = new STPEntities())
            {
                List<vw_Users> lstUser = new List<vw_Users>();
                if (UserId > 0)
                {
                    lstUser = ctx.vw_Users.Where(c => c.Mobile == MobileNo && c.UserId != UserId).ToList();
                }
                else
                {

                    lstUser = ctx.vw_Users.Where(c => c.Mobile == MobileNo).ToList();
                }

                if (lstUser.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
    }
}
