/*
 * Static data-access helpers for user records: autocomplete searches returned as JSON, lookups by
 * id, group, employee number or sub-agency, and the password-reset key bookkeeping. Each method
 * opens its own STPEntities context in a using block, so returned entities are no longer tracked
 * once the method returns. The reset flow works on two User columns:
 * UpdateRequestForgetPasswordLink stores a key and timestamp,
 * VerifyUserAlreadyRequestedToResetPassword treats that key as live for one hour, the
 * checkForgetPassword methods find the user by email plus key, and EmptyRequestPasswordDetail
 * clears both columns. Some methods log errors and return a fallback value; the others let
 * exceptions reach the caller.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Configuration;
using System.Security.Cryptography;
using STPSessionHelper;
namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Picks the search scope in order: CorporateId if positive, else SubAgencyId if positive,
        /// else the group type of the logged-in user. First, last and display names are matched as
        /// lowercased substrings. Users whose DisplayName begins with the term sort first, then
        /// alphabetically. At most 10 strings of the form DisplayName_UserId are returned, e.g.
        /// "Jane Doe_42" for user 42.
        /// </summary>
        public static JsonResult FetchAdminUserAutocomplete(int CorporateId, int SubAgencyId, string term)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // A positive CorporateId wins even when SubAgencyId is also set.
                if (CorporateId > 0)
                {
                    return new JsonResult(DbContext.vw_Users.Where(c => (c.FirstName.ToLower().Contains(term.ToLower()) || c.LastName.ToLower().Contains(term.ToLower()) || c.DisplayName.ToLower().Contains(term.ToLower())) && c.CorporateId == CorporateId).OrderBy(o => o.DisplayName.IndexOf(term) == 0 ? 1 : 2).ThenBy(o => o.DisplayName).Select(c => c.DisplayName + "_" + c.UserId.ToString().TrimStart()).Take(10).ToList());
                }
                else
                    if (SubAgencyId > 0)
                {
                    return new JsonResult(DbContext.vw_Users.Where(c => (c.FirstName.ToLower().Contains(term.ToLower()) || c.LastName.ToLower().Contains(term.ToLower()) || c.DisplayName.ToLower().Contains(term.ToLower())) && c.SubAgencyId == SubAgencyId).OrderBy(o => o.DisplayName.IndexOf(term) == 0 ? 1 : 2).ThenBy(o => o.DisplayName).Select(c => c.DisplayName + "_" + c.UserId.ToString().TrimStart()).Take(10).ToList());
                }
                else
                {
                    // Convert.ToInt32 turns a missing session value into 0; no user matches 0, so
                    // the group type is null and the TAM/TAC branch below is taken.
                    int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.sesLoggedInUserId.ToString()));
                    List<int> lstTAM = new List<int>();
                    int _userGrpId = DbContext.User.Where(x => x.UserId == UserId).Select(y => (int)y.UserGroupid).FirstOrDefault();
                    string usergrptype= DbContext.UserGroup.Where(x => x.Usergroupid == _userGrpId).Select(y=>y.GroupType).FirstOrDefault();
                    // SAC and SAA users may only find users in SAC or SAA groups; every other
                    // caller searches the TAM and TAC groups.
                    if(usergrptype == "SAC" || usergrptype == "SAA")
                    {
                        lstTAM = DbContext.UserGroup.Where(g => g.GroupType == "SAC" || g.GroupType == "SAA").Select(u => u.Usergroupid).ToList();
                    }
                    else
                    {
                        lstTAM = DbContext.UserGroup.Where(g => g.GroupType == "TAM" || g.GroupType == "TAC").Select(u => u.Usergroupid).ToList();
                    }
                    // The in-memory group id list is sent to the database as part of the query.
                    // StartsWith here plays the same ranking role as IndexOf == 0 in the branches
                    // above.
                    return new JsonResult(DbContext.vw_Users.Where(c => (c.FirstName.ToLower().Contains(term.ToLower()) || c.LastName.ToLower().Contains(term.ToLower()) || c.DisplayName.ToLower().Contains(term.ToLower())) && lstTAM.Contains((int)c.UserGroupid)).OrderBy(o => o.DisplayName.StartsWith(term) == true ? 1 : 2).ThenBy(o => o.DisplayName).Select(c => c.DisplayName + "_" + c.UserId.ToString().TrimStart()).Take(10).ToList());
                }
            }
        }
        /// <summary>
        /// Returns an empty list when no user is in the group.
        /// </summary>
        public static List<User> FetchUserByUserGroupId(int UserGroupId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                return DbContext.User.Where(c => c.UserGroupid == UserGroupId).ToList();
            }
        }
        /// <summary>
        /// Returns null when no user has this id.
        /// </summary>
        public static User FetchUsersByUserId(int UserId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                return DbContext.User.Where(c => c.UserId == UserId).FirstOrDefault();
            }
        }
        public static string FetchDisplayNameByUserId(int UserId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // Unlike FetchUsersByUserId, First throws when no user has the id.
                return DbContext.User.Where(c => c.UserId == UserId).Select(s => s.DisplayName).First().ToString();
            }
        }
        public static string checkEmail(int UserId, string UserUniqueId, string Email)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // Returns the Status of the first row from the spCheckEmail stored procedure as a
                // string. First throws if the procedure returns no rows.
                var objresult = DbContext.spCheckEmail(UserId, UserUniqueId, Email);
                return objresult.Select(s => s.Status).First().ToString();
            }
        }
        /// <summary>
        /// Returns true only while a reset key is stored and its request time is less than one hour
        /// old. Example: a key requested at 10:00 gives true at 10:59 and false from 11:00 on,
        /// because the check uses &lt;=.
        /// </summary>
        public static bool VerifyUserAlreadyRequestedToResetPassword(int UserId)
        {
            bool bResult = false;
            User ObjUser = new User();
            using (STPEntities DbContext = new STPEntities())
            {
                // The context is disposed before the checks below. The UserId must exist, because
                // ObjUser is dereferenced right after.
                ObjUser = DbContext.User.Where(c => c.UserId == UserId).FirstOrDefault();
            }

            if (ObjUser.RequestPasswordKey != null)
            {
                // A null request time converts to DateTime.MinValue and so reads as expired. Local
                // time is used on both sides, matching how UpdateRequestForgetPasswordLink stores
                // it.
                DateTime dExpireTime = Convert.ToDateTime(ObjUser.RequestPasswordTime);
                dExpireTime=dExpireTime.AddHours(1);
                bResult = true;
                if (dExpireTime <= DateTime.Now)
                {
                    bResult = false;
                }
            }
            return bResult;
        }
        /// <summary>
        /// Overwrites any earlier key and restarts the one-hour window. SingleOrDefault throws if
        /// more than one row has the id.
        /// </summary>
        public static void UpdateRequestForgetPasswordLink(int UserId, String PasswordKey)
        {

            using (STPEntities DbContext = new STPEntities())
            {
                var ObjUser = DbContext.User.Where(c => c.UserId == UserId)
                    .SingleOrDefault();

                ObjUser.RequestPasswordKey = PasswordKey;
                ObjUser.RequestPasswordTime = DateTime.Now;
                DbContext.User.Update(ObjUser);
                DbContext.SaveChanges();
            }
        }
        /// <summary>
        /// Joins User to AspNetUsers on the string form of UserUniqueId against Id, and needs both
        /// the email and the key to match. Returns null when nothing matches. Expiry is not checked
        /// here.
        /// </summary>
        public static User checkForgetPasswordCodeDetail(string Email, string Key)
        {
            User objUser = new User();
            using (STPEntities DbContext = new STPEntities())
            {
                objUser = DbContext.User.Join(DbContext.AspNetUsers, a => a.UserUniqueId.ToString(), b => b.Id, (a, b) => new { a, b }).Where(x => x.b.Email == Email && x.a.RequestPasswordKey == Key).Select(y => y.a).FirstOrDefault();
            }
            return objUser;
        }
        /// <summary>
        /// Runs the same query as checkForgetPasswordCodeDetail.
        /// </summary>
        public static User checkForgetPasswordLinkDetail(string Email, string Key)
        {
            User objUser = new User();
            using (STPEntities DbContext = new STPEntities())
            {
                objUser = DbContext.User.Join(DbContext.AspNetUsers, a => a.UserUniqueId.ToString(), b => b.Id, (a, b) => new { a, b }).Where(x => x.b.Email == Email && x.a.RequestPasswordKey == Key).Select(y => y.a).FirstOrDefault();
            }
            return objUser;
        }
        /// <summary>
        /// Clearing both columns makes VerifyUserAlreadyRequestedToResetPassword return false for
        /// this user afterwards.
        /// </summary>
        public static void EmptyRequestPasswordDetail(int UserId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                var ObjUser = DbContext.User.Where(c => c.UserId == UserId)
                    .SingleOrDefault();
                ObjUser.RequestPasswordKey = null;
                ObjUser.RequestPasswordTime = null;
                DbContext.User.Update(ObjUser);
                DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Ids with no matching user are skipped, so the list can be shorter than the input.
        /// </summary>
        public static List<String> fetchUserEmailByUserIdList(List<int> lstUserId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                return DbContext.User.Where(u => lstUserId.Contains(u.UserId)).Select(s => s.Email).ToList();
            }
        }

        public static JsonResult FetchUserByUserNameterm(string term)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // The first ToList fetches every matching user. Take(10) then trims the list in
                // memory. Prefix matches sort first, and there is no further ordering inside each
                // group.
                return new JsonResult(DbContext.vw_Users.Where(c => c.UserName.Contains(term)).OrderBy(o => o.UserName.IndexOf(term) == 0 ? 1 : 2).ToList().Take(10).ToList());
            }
        }

        public static String FetchUserDepartmentNameByUserId(int UserId)
        {
            try
            {
                using (STPEntities DbContext = new STPEntities())
                {
                    // A null Department maps to 0. Distinct leaves at most one id, since only one
                    // user row is read.
                    List<Int32> lstDepartmentId = DbContext.User.Where(u => u.UserId == UserId).Select(s => s.Department ?? 0).Distinct().ToList();
                    // Returns null when no department matches. The catch below returns an empty
                    // string instead.
                    return DbContext.Department.Where(c => lstDepartmentId.Contains(c.DepartmentId)).Select(s => s.DepartmentName).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchUserDepartmentNameByUserId " + UserId, ex);

                return "";
            }
        }

        public static List<spLocaleStringResourceExport_Result> FetchLocalResourceExport(String lstLocaleStringResourceID, String ResourceType)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                return DbContext.spLocaleStringResourceExport(lstLocaleStringResourceID, ResourceType).ToList();
            }
        }
        /// <summary>
        /// Filters on LoginTokenId alone. SingleOrDefault returns null for no match and throws on
        /// duplicates.
        /// </summary>
        public static UserAppLogin GetAppUserById(Guid LoginTokenId, Guid UserUniqueId)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                return DbContext.UserAppLogin.Where(c => c.LoginTokenId == LoginTokenId).SingleOrDefault();
            }
        }

        public static List<vw_Users> FetchUserIUR(int CorporateId, string FistName, string LastName)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // Requires an exact match on both names within the corporate. The result is then
                // ordered by first and last name.
                return DbContext.vw_Users.Where(C => C.FirstName == FistName && C.LastName == LastName && C.CorporateId == CorporateId).OrderBy(o => o.FirstName.IndexOf(FistName) == 0 ? 1 : 2).ThenBy(o => o.FirstName).ThenBy(o => o.LastName).ToList();
            }
        }

        /// <summary>
        /// Along with the flag, stamps UpdatePWDdate and ModifiedOn with local time and ModifiedBy
        /// with the current identity name.
        /// </summary>
        public static void UpdateIsB2BRequesteduser(int UserId, bool IsB2BRequesteduser)
        {

            using (STPEntities DbContext = new STPEntities())
            {
                var ObjUser = DbContext.User.Where(c => c.UserId == UserId)
                    .SingleOrDefault();

                ObjUser.IsB2BRequestedUser = IsB2BRequesteduser;
                ObjUser.UpdatePWDdate = DateTime.Now;
                ObjUser.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                ObjUser.ModifiedOn = DateTime.Now;
                DbContext.User.Update(ObjUser);
                DbContext.SaveChanges();
            }
        }

        public static vw_Users FetchUserListByEmployeeNo(int EmployeeNo)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // Returns the first matching view row, or null if there is none.
                return DbContext.vw_Users.Where(c => c.EmployeeNo == EmployeeNo).FirstOrDefault();
            }
        }
        public static UserDocument FetchUserDocumentByUserId(int UserId,string SAPTripID)
        {
            using (STPEntities DbContext = new STPEntities())
            {
                // Both the user and the trip id must match.
                return DbContext.UserDocument.Where(c => c.UserId == UserId && c.SAPTripID == SAPTripID).FirstOrDefault();
            }
        }
        public static bool UpdateUser(User objuser)
        {
            try
            {
                using (STPEntities objdbcontext = new STPEntities())
                {
                    // Update marks every property of the passed entity as modified, so the whole
                    // row is written from objuser.
                    objdbcontext.User.Update(objuser);
                    objdbcontext.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateUser", ex);
                // Any failure is logged and reported only as false.
                return false;
            }
        }

        public static vw_Users FetchUserbySubagencyID(int _SubagencyID)
        {
            try
            {
                using (STPEntities DbContext = new STPEntities())
                {
                    // Returns an arbitrary first user of the sub-agency. It returns null both when
                    // none exists and after a logged error.
                    return DbContext.vw_Users.Where(x => x.SubAgencyId == _SubagencyID).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchUserbySubagencyID SubAgencyID " + _SubagencyID, ex);
                return null;
            }
        }
    }
}
