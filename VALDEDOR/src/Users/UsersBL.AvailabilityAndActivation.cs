/*
 * Looks up users and changes their activation, mainly for approval and trip-planner screens. The
 * approval-level queries join User to ApprovalLevel. They use the calling user's level flags to
 * pick which other users may approve, or they read that user's LPO flag. The trip-planner search
 * picks its group types from the user group stored in session, so the session must already hold
 * one. Activation changes run raw SQL updates against aspnetusers, and the methods that query open
 * and dispose their own STPEntities context, sharing no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Entity.SqlServer;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using MELTAFEN.Models;
using MELTAFEN.Data;
using ZentaVik;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Returns "DisplayName-Id" strings for the users the given user may pass an approval to.
        /// The same User–ApprovalLevel join runs twice: first to read the caller's own LevelNo and
        /// flags, then to filter every other user against them.
        /// </summary>
        public static JsonResult FetchUserByLevel(int userId)
        {
            using (var db = new STPEntities())
            {
                // An unknown userId gives null here, and then an empty list is returned.
                var uList = db.User.Join(db.ApprovalLevel, r => r.LevelId, q => q.LevelId, (r, q) => new { r, q.LevelNo, q.AllowLPO, q.AllowHigherApproval, q.AllowSamelevelApproval }).Where(c => c.r.UserId == userId).FirstOrDefault();
                if (uList == null)
                {
                    return new JsonResult(new List<string>());
                }

                // Each of the four cases excludes the caller and UserTypeId 1. Higher only gives
                // LevelNo above the caller's, both flags give the same level or above, same only
                // gives an equal LevelNo, and neither gives only LevelNo 0. For example, a caller
                // at level 2 with higher only gets users at levels 3, 4 and up.
                // SqlFunctions.StringConvert turns the id into text inside the database query.
                List<string> str = db.User.Join(db.ApprovalLevel, r => r.LevelId, q => q.LevelId, (r, q) => new { r, q.LevelNo, q.AllowLPO, q.AllowHigherApproval, q.AllowSamelevelApproval }).Where(
                                       m => (uList.AllowSamelevelApproval == false && uList.AllowHigherApproval == true && m.LevelNo > uList.LevelNo && m.r.UserTypeId != 1 && m.r.UserId != uList.r.UserId) ||
                                                    ((uList.AllowSamelevelApproval == true && uList.AllowHigherApproval == true && m.LevelNo >= uList.LevelNo && m.r.UserTypeId != 1 && m.r.UserId != uList.r.UserId) || (uList.AllowSamelevelApproval == true && uList.AllowHigherApproval == false && m.LevelNo == uList.LevelNo && m.r.UserTypeId != 1 && m.r.UserId != uList.r.UserId)) ||
                                                    (uList.AllowSamelevelApproval == false && uList.AllowHigherApproval == false && m.LevelNo == 0 && m.r.UserTypeId != 1 && m.r.UserId != uList.r.UserId))
                                   .Select(m => m.r.DisplayName + "-" + SqlFunctions.StringConvert((double)m.r.UserId)).ToList();
                return new JsonResult(str.ToList());


            }
        }
        /// <summary>
        /// Suggests display names that contain term. When the session group type is TAC or TAM, the
        /// search covers users in any TAC or TAM group across all corporates. Otherwise it is
        /// limited to CorporateId and to CRT, CRA or CRC groups.
        /// </summary>
        public static JsonResult FetchUserByLevelForTripPlanner(int CorporateId, string term)
        {
            using (var db = new STPEntities())
            {
                List<string> uList = new List<string>();
                UserGroup objGr = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>(En_Session.CurrentUserGroup.ToString());
                if (objGr.GroupType == "TAC" || objGr.GroupType == "TAM")
                {
                    // The group ids are loaded first, so the user query can test membership with
                    // Contains against a local list.
                    var lstGrTypTACTAM = db.UserGroup.Where(x => x.GroupType == "TAC" || x.GroupType == "TAM").Select(y => y.Usergroupid).ToList();
                    uList = db.User.Where(x => x.DisplayName.Contains(term) && lstGrTypTACTAM.Contains((int)x.UserGroupid)).ToList().Select(x => x.DisplayName).ToList();
                }
                else
                {
                    var lstGrTyp = db.UserGroup.Where(x => x.GroupType == "CRT" || x.GroupType == "CRA" || x.GroupType == "CRC").Select(y => y.Usergroupid).ToList();
                    uList = db.User.Where(x => (x.CorporateId == CorporateId) && x.DisplayName.Contains(term) && lstGrTyp.Contains((int)x.UserGroupid)).ToList().Select(x => x.DisplayName).ToList();
                }
                return new JsonResult(uList.ToList());
            }
        }
        /// <summary>
        /// Reads AllowLPO from the user's approval level, and a null flag counts as false.
        /// </summary>
        public static bool IsLPOAllow(int userId)
        {

            // Any exception becomes false, including the one raised when no joined row exists for
            // userId.
            try
            {

                using (var db = new STPEntities())
                {
                    var uList = db.User.Join(db.ApprovalLevel, r => r.LevelId, q => q.LevelId, (r, q) => new { r, q.LevelNo, q.AllowLPO, q.AllowHigherApproval, q.AllowSamelevelApproval }).Where(c => c.r.UserId == userId).FirstOrDefault();
                    return uList.AllowLPO.GetValueOrDefault();
                }



            }
            catch (Exception)
            {
                return false;
            }
        }

        public static List<vw_Users> FetchAllTcUser()
        {
            using (var db = new STPEntities())
            {
                // The travel-agent type id is resolved into a local int before the query, so the
                // filter compares against a plain value.
                int UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.TRAVELAGENT);
                return db.vw_Users.Where(c => c.UserTypeId == UserTypeId).ToList();
            }

        }

        public static JsonResult IsUserName_Available(string UserName)
        {
            JsonResult js = new JsonResult("");
            return js;


        }

        public static JsonResult IsEmaiId_Available(string EmailId)
        {
            JsonResult js = new JsonResult("");
            return js;
        }
        /// <summary>
        /// Activates or deactivates one login account in aspnetusers by its Id.
        /// </summary>
        public static void ChangeActivationStatus(Guid UserUniqueId, bool Status)
        {
            using (var db = new STPEntities())
            {
                int UserId = 0;
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentLoginUserId.ToString()) != null)
                {
                    UserId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentLoginUserId.ToString()));
                }

                string IP = Utility.GetClientIPAddress();

                // Activation also sets LockoutEnd to NULL, which ends any lockout. Deactivation
                // leaves LockoutEnd as it is.
                if (Status)
                {
                    // Guid.ToString gives only hexadecimal digits and hyphens, so the id can sit
                    // inside the quoted literal as it is.
                    var Query = @"update aspnetusers set IsApproved=1,LockoutEnd = NULL where Id='" + UserUniqueId.ToString()+"'";
                    db.ExecuteStoreCommand(Query);
                }
                else
                {   
                    var Query = @"update aspnetusers set IsApproved=0 where Id='" + UserUniqueId.ToString()+"'";                 
                    db.ExecuteStoreCommand(Query);
                }
            }
        }

        /// <summary>
        /// Runs the same update as the Guid overload, but for a comma-separated list of ids that
        /// SplitString splits in SQL.
        /// </summary>
        public static void ChangeActivationStatus(String UserUniqueIds, bool Status)
        {
            using (var db = new STPEntities())
            {
                // A null list becomes empty. Each single quote is doubled so the text stays within
                // the SQL string literal; for example, a'b becomes a''b.
                string ids = (UserUniqueIds ?? string.Empty).Replace("'", "''");
                if (Status)
                {
                    var Query = @"update aspnetusers set IsApproved=1, LockoutEnd = NULL where Id in (select member_id from SplitString('" + ids + "',','))";
                    db.ExecuteStoreCommand(Query);

                }
                else
                {
                    var Query = @"update aspnetusers set IsApproved=0  where Id in (select member_id from SplitString('" + ids + "',','))";
                    db.ExecuteStoreCommand(Query);
                }
            }
        }


        public static JsonResult IsEmail_Available(string Email)
        {
            JsonResult js;

            js = new JsonResult("Email already used.");

            return js;
        }

        public static void Delete(int UserId, string UserName)
        {

            FetchUserById(UserId);
        }

        /// <summary>
        /// Runs Sp_User_DeleteUsers and returns the Status of its first result row as text.
        /// </summary>
        public static string DeleteUserAllModule(int UserId, string UserName)
        {
            using (var db = new STPEntities())
            {
                return db.Sp_User_DeleteUsers(UserId).Select(c => c.Status).FirstOrDefault().ToString();
            }
        }

        public static void Add(TalviNex.Users.UsersModel objUsersModel, En_CustomerTypes CustomerType, List<string> lstCorporate = null, bool Is_Membership_User = true)
        {
            using (var db = new STPEntities())
            {
            }
        }
    }
}
