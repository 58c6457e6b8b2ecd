/*
 * Static business logic for user profiles and their documents, preferences and family links. Each
 * call opens its own STPEntities or RENLERIXContext and disposes it before returning. Grid methods
 * load the matching rows, pass the array to GridCommonSettings, which returns one page and writes
 * a count to its out argument, and wrap both in a JsonResult. Insert and Update save the User row
 * first; when the back-office setting is STFS and the profile qualifies, they build XML with
 * GetRQ, send it to BackOfficeBL.SetProfile and save the returned id in a second write. Several
 * methods read the logged-in user from session, so they need a live HTTP context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using TalviNex;
using ZentaVik;
using STPSessionHelper;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR
{
    public static class ProfileBL
    {
        /// <summary>
        /// Builds the main profile grid. The corporate scope comes from session, with
        /// Session_UserorGroupId taking priority over Session_CorporateId, and the current user id
        /// comes from Session_UserId. A key that is missing or empty leaves its value at 0, and
        /// that 0 is passed to the stored procedure unchanged. Convert.ToInt32 throws on a session
        /// string that is not numeric.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string searchtype, string SearchKey)
        {
            int CurrentUserid = 0;
            int CorporateId = 0;
            IQueryable<Sp_UserProfileGridResult> lstUserProfileGrid = new List<Sp_UserProfileGridResult>().AsQueryable();
            // The else-if means Session_CorporateId is read only when Session_UserorGroupId is
            // empty or missing. For example, a group id of 12 and a corporate id of 7 give
            // CorporateId 12.
            if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Session_UserorGroupId.ToString())))
            {
                CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_UserorGroupId.ToString()));
            }
            else if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorporateId.ToString())))
            {
                CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorporateId.ToString()));
            }

            if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Session_UserId.ToString())))
            {
                CurrentUserid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_UserId.ToString()));
            }

            if (HttpContextHelper.Current.Session.GetString(En_Session.Session_User.ToString()) != null)
            {
                var objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Session_User.ToString());
            }


            // RENLERIXContext is used only here; every other method in this class works through
            // STPEntities.
            using (RENLERIXContext context = new RENLERIXContext())
            {
                int pagination = 0;

                // Reading .Result blocks the calling thread until the async stored procedure
                // completes. The procedure receives the user id, the corporate scope and null as
                // its third argument, and the whole result is materialised into a list before
                // paging.
                var profilegriddata = context.Procedures.Sp_UserProfileGridAsync(CurrentUserid,
                                                                     CorporateId,
                                                                     null).Result.ToList();
                
                var qry = profilegriddata.AsQueryable();

                // All rows are in memory before GridCommonSettings runs, so paging happens
                // client-side. The number it writes to pagination is returned as the total and
                // used to compute the page count.
                Sp_UserProfileGridResult[] records = qry.ToArray().
                                        GridCommonSettings(grid, out pagination);


                
                return new JsonResult(new
                {
                    pagecount = (int) Math.Ceiling(Convert.ToDouble(pagination) / Convert.ToDouble(grid.PageSize)),
                    pageindex = grid.PageIndex,
                    total = pagination,
                    records = records.Select(host => new
                    {
                        UserId = host.UserId,
                        UserType = host.UserTypeName,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        CompanyName = host.CompanyName,
                        Active = host.Active,
                        DOB = host.DOB,
                        Email = host.Email,
                        Mobile = host.Mobile,
                        FamilyMemberId = host.FamilyMemberid,
                        FamilyMemberName = host.FamilyMember,
                        IsUsed = host.IsUsed,
                        SyncDate = host.SyncDate,
                        GroupType = host.GroupType,
                        ProfileType = host.ProfileType,
                        IsGuarantor = host.IsGuarantor,
                        BackOfficeProfileId = host.BackOfficeProfileId,
                        CreatedCustomerBranchId = host.CreatedCustomerBranchId,
                        BranchName = host.BranchName,
                        CreatedBy = host.CreatedBy
                    }).ToArray()
                });
            }
        } //method closed


        /// <summary>
        /// Lists the family members linked to ProfileId through usp_GetFamilyMember, paged in
        /// memory with the same GridCommonSettings and JSON shape as the other grids.
        /// </summary>
        public static JsonResult FetchFamailyGridData(GridSettings grid, int ProfileId)
        {
            int languageid = CommonBL.GetLanguageId();


            using (STPEntities context = new STPEntities())
            {
                int pagination = 0;


                // The procedure's second argument is passed as null, and the results are
                // materialised before paging.
                var qryusp = context.usp_GetFamilyMember(ProfileId,
                                                          null).ToList();
                var qry = qryusp.AsQueryable();

                usp_GetFamilyMember_Result[] records = qry.ToArray().
                                        GridCommonSettings(grid, out pagination);

                return new JsonResult(new
                {
                    pagecount = (int)Math.Ceiling(Convert.ToDouble(pagination) / Convert.ToDouble(grid.PageSize)),
                    pageindex = grid.PageIndex,
                    total = pagination,
                    records = records.Select(host => new
                    {
                        UserId = host.UserId,
                        FamilyMemberId = host.FamilyMemberid,
                        Relationship = host.Relationship,
                        Name = host.FamilyMemberid > 0 ? UsersBL.FetchNameByUserId(Convert.ToInt32(host.FamilyMemberid)) : UsersBL.FetchNameByUserId(host.UserId),
                        FullName = host.FirstName + " " + host.LastName
                    }).ToArray()
                });
            }
        } //method closed
        

        /// <summary>
        /// Returns the UserDocument rows of one user as a paged grid.
        /// </summary>
        public static JsonResult FetchDocumentGridData(GridSettings grid, int ProfileId)
        {
            int languageid = CommonBL.GetLanguageId();


            using (STPEntities context = new STPEntities())
            {
                int pagination = 0;
                
                // The UserId filter runs in the database, but ToArray then loads every document of
                // that user before GridCommonSettings selects the page.
                var qry = context.UserDocument.Where(u => u.UserId == ProfileId).AsQueryable();

                UserDocument[] records = qry.ToArray().
                                        GridCommonSettings(grid, out pagination);

                
                return new JsonResult(new
                {
                    pagecount = (int)Math.Ceiling(Convert.ToDouble(pagination) / Convert.ToDouble(grid.PageSize)),
                    pageindex = grid.PageIndex,
                    total = pagination,
                    records = records.Select(host => new
                    {
                        UserId = host.UserId,
                        DocumentID = host.DocumentID,
                        DocumentType = host.DocumentType,
                        DocumentNumber = host.DocumentNumber,
                        DocumentExpDate = host.DocumentExpDate,
                        AttachmentPath = host.AttachmentPath,
                        ReminderDay = host.ReminderDay
                    }).ToArray()
                });
            }
        } //method closed

        /// <summary>
        /// Returns the UserPreference rows of one user as a paged grid, including the loyalty
        /// program number.
        /// </summary>
        public static JsonResult FetchPreferenceGridData(GridSettings grid, int ProfileId)
        {
            int languageid = CommonBL.GetLanguageId();


            using (STPEntities context = new STPEntities())
            {
                int pagination = 0;

                var qry = context.UserPreference.Where(u => u.UserId == ProfileId).AsQueryable();

                UserPreference[] records = qry.ToArray().
                                        GridCommonSettings(grid, out pagination);


                return new JsonResult(new
                {
                    pagecount = (int)Math.Ceiling(Convert.ToDouble(pagination) / Convert.ToDouble(grid.PageSize)),
                    pageindex = grid.PageIndex,
                    total = pagination,
                    records = records.Select(host => new
                    {
                        UserId = host.UserId,
                        PreferenceId = host.PreferenceId,
                        ServiceType = host.ServiceType,
                        Airline = host.Airline,
                        HotelName = host.HotelName,
                        HotelChain = host.HotelChain,
                        LoyalityProgramNumber=host.LoyalityProgramNumber
                    }).ToArray()
                });
            }
        } //method closed

        /// <summary>
        /// Reads the same UserPreference rows for ProfileId and emits the same fields as
        /// FetchPreferenceGridData, so both methods currently return identical JSON for the same
        /// input.
        /// </summary>
        public static JsonResult FetchRelationGridData(GridSettings grid, int ProfileId)
        {
            int languageid = CommonBL.GetLanguageId();


            using (STPEntities context = new STPEntities())
            {
                int pagination = 0;

                var qry = context.UserPreference.Where(u => u.UserId == ProfileId).AsQueryable();

                UserPreference[] records = qry.ToArray().
                                        GridCommonSettings(grid, out pagination);


                return new JsonResult(new
                {
                    pagecount = (int)Math.Ceiling(Convert.ToDouble(pagination) / Convert.ToDouble(grid.PageSize)),
                    pageindex = grid.PageIndex,
                    total = pagination,
                    records = records.Select(host => new
                    {
                        UserId = host.UserId,
                        PreferenceId = host.PreferenceId,
                        ServiceType = host.ServiceType,
                        Airline = host.Airline,
                        HotelName = host.HotelName,
                        HotelChain = host.HotelChain,
                        LoyalityProgramNumber = host.LoyalityProgramNumber
                    }).ToArray()
                });
            }
        } //method closed

        /// <summary>
        /// Returns the vw_Users row with that UserId, or null when none exists.
        /// </summary>
        public static vw_Users FetchById(int Id)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_Users.Where(c => c.UserId == Id).FirstOrDefault();
            }
        } //methos closed

        /// <summary>
        /// Searches vw_Profile on a single column chosen by searchby. The column name is compared
        /// case-insensitively against the En_ProfileSearchType names Phone, FirstName and LastName,
        /// while value must match exactly. IsExternalCall does not affect the query.
        /// </summary>
        public static List<vw_Profile> Fetch_Profile(string searchby, string value, bool IsExternalCall = false)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // A null searchby throws at ToLower inside the try, so it is logged and
                    // rethrown rather than returning an empty list.
                    if (searchby.ToLower() == En_ProfileSearchType.Phone.ToString().ToLower())
                    {
                        return context.vw_Profile.Where(c => c.Mobile == value).ToList();
                    }
                    else if (searchby.ToLower() == En_ProfileSearchType.FirstName.ToString().ToLower())
                    {
                        return context.vw_Profile.Where(c => c.FirstName == value).ToList();
                    }
                    else if (searchby.ToLower() == En_ProfileSearchType.LastName.ToString().ToLower())
                    {
                        return context.vw_Profile.Where(c => c.LastName == value).ToList();
                    }
                    else
                    {
                        // An unrecognised search type returns an empty list instead of throwing.
                        return new List<vw_Profile>();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in Fetch_Profile searchby " + searchby + " Value " + value, ex);
                // Database errors are logged with both search inputs and then rethrown, so callers
                // still see the failure.
                throw;
            }

        } //method closed

        /// <summary>
        /// Returns the corporates whose Phone exactly equals value in the given language. Because
        /// the language filter is applied, a corporate stored in several languages comes back once
        /// per matching language only.
        /// </summary>
        public static List<vw_Corporate> Fetch_CorporateByPhoneNo(string value, int langid)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.vw_Corporate.Where(c => c.Phone == value && c.LanguageId == langid).ToList();
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in Fetch_CorporateByPhoneNo Value {value} langid {langid}", ex);
                throw;
            }

        } //method closed
        /// <summary>
        /// Matches profiles whose first and last names each contain the given text, ignoring case
        /// on both sides. Only the SelfUser and EmployeeUser types are searched, and every match is
        /// returned as a list.
        /// </summary>
        public static List<vw_Profile> GetPaxDetailByName(string Firstname, string Lastname)
        {
            // The allowed types are passed into the query as an int array, so the comparison
            // becomes a membership test on UserTypeId.
            int[] usertypes ={
                                   (int)En_CustomerTypes.SelfUser,
                                   (int)En_CustomerTypes.EmployeeUser,
                            };
            using (STPEntities context = new STPEntities())
            {
                var profiles = context.vw_Profile
                    .Where(c => c.FirstName.ToLower().Contains(Firstname.ToLower()) &&
                                c.LastName.ToLower().Contains(Lastname.ToLower()) &&
                                usertypes.Contains((int)c.UserTypeId))
                    .ToList();

                return profiles;
            }
        }
        /// <summary>
        /// Compares emails case-insensitively and returns the first matching profile, or null. The
        /// query has no ordering, so if two profiles share an email, which one is returned is not
        /// fixed.
        /// </summary>
        public static vw_Profile GetProfileByemail(string email)
        {
            using (STPEntities context = new STPEntities())
            {
                var profile = context.vw_Profile
                    .Where(c => c.Email.ToLower() == email.ToLower()).FirstOrDefault();

                return profile;
            }
        }
        /// <summary>
        /// Resolves a single profile id from partial names, using the same user-type restriction as
        /// GetPaxDetailByName. It returns 0 when nothing can be chosen.
        /// </summary>
        public static int GetProfileIdbyName(string Firstname, string Lastname, int CorporateId)
        {
            int[] usertypes ={
                                    (int)En_CustomerTypes.SelfUser,
                                    (int)En_CustomerTypes.EmployeeUser,
                            };
            using (STPEntities context = new STPEntities())
            {
                vw_Profile profile = null;
                // The query is deferred: each Count() and FirstOrDefault below runs a separate
                // database round trip.
                var profiles = context.vw_Profile
                    .Where(c => c.FirstName.ToLower().Contains(Firstname.ToLower()) &&
                                c.LastName.ToLower().Contains(Lastname.ToLower()) &&
                                usertypes.Contains((int)c.UserTypeId));

                if (profiles != null)
                {
                    try
                    {
                        // The corporate filter is applied only when there are several matches and
                        // a CorporateId is given. For example, 3 matches with one in corporate 5
                        // return that user's id; if none are in corporate 5, the method returns 0
                        // rather than falling back to another match.
                        if (profiles.Count() > 1 && CorporateId > 0)
                        {
                            profiles = profiles.Where(c => c.CorporateId == CorporateId);
                            if (profiles != null && profiles.Count() > 0)
                            {
                                profile = profiles.FirstOrDefault();
                            }
                        }
                        else
                        {
                            // A single match, or several matches with CorporateId 0, returns the
                            // first row of the unordered query.
                            profile = profiles.FirstOrDefault();
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                if (profile != null)
                {
                    return profile.UserId;
                }

                return 0;
            }
        }
        /// <summary>
        /// Copies a User row into a ProfileDetails view model. The loading context is closed before
        /// the mapping starts, so only scalar columns of the loaded entity are used.
        /// </summary>
        public static ProfileDetails FetchProfileDetailsByUserId(int Id)
        {
            ProfileDetails objuserDet = new ProfileDetails();
            User objUser = new User();
            using (STPEntities context = new STPEntities())
            {
                objUser = context.User.Where(u => u.UserId == Id).FirstOrDefault();
            }
            objuserDet.UserId = objUser.UserId;

            // Both branches map a null CorporateId to 0. Only users who are not TC or SuperAdmin
            // also receive Subagencyid, again with null mapped to 0.
            if (objUser.UserTypeId == (int)En_CustomerTypes.TC || objUser.UserTypeId == (int)En_CustomerTypes.SuperAdmin)
            {
                objuserDet.CorporateId = objUser.CorporateId == null ? 0 : objUser.CorporateId.Value;
            }
            else
            {
                objuserDet.CorporateId = objUser.CorporateId == null ? 0 : objUser.CorporateId.Value;
                objuserDet.Subagencyid = objUser.SubAgencyId == null ? 0 : objUser.SubAgencyId.Value;
            }

            string words = "";
            string Firstwordname = "";
            string Lastwordname = "";

            // Normalises casing to an initial capital and a lower-case rest. For example, "mARY"
            // becomes "M" plus "ary", giving "Mary", and a one-letter name "a" becomes "A" because
            // Substring(1, 0) is empty.
            if (!string.IsNullOrEmpty(objUser.FirstName))
            {
                string firstAlphabet = objUser.FirstName.ToUpper().Substring(0, 1);
                words = objUser.FirstName.ToLower().Substring(1, objUser.FirstName.Length - 1);
                Firstwordname = firstAlphabet + words;
            }
            if (!string.IsNullOrEmpty(Firstwordname))
            {
                objuserDet.FirstName = Firstwordname;
            }
            else
            {
                // Reached only when FirstName is null or empty, so that value is copied as it is.
                objuserDet.FirstName = objUser.FirstName;
            }
            // LastName goes through the same capitalisation as FirstName, so "SMITH" becomes
            // "Smith".
            if (!string.IsNullOrEmpty(objUser.LastName))
            {
                string firstAlphabet = objUser.LastName.ToUpper().Substring(0, 1);
                words = objUser.LastName.ToLower().Substring(1, objUser.LastName.Length - 1);
                Lastwordname = firstAlphabet + words;
            }
            if (!string.IsNullOrEmpty(Lastwordname))
            {
                objuserDet.LastName = Lastwordname;
            }
            else
            {
                objuserDet.LastName = objUser.LastName;
            }
            objuserDet.Email = objUser.Email;
            objuserDet.DisplayName = objUser.DisplayName;
            objuserDet.StaffID = objUser.StaffID;
            objuserDet.UmbrellaID = objUser.UmbrellaID;
            objuserDet.UserTypeId = objUser.UserTypeId;
            objuserDet.DOB = objUser.DOB;
            objuserDet.Title = objUser.Title;
            objuserDet.Gender = objUser.Gender;
            objuserDet.Area_Dial_Code = objUser.Area_Dial_Code;
            objuserDet.Country_Dial_Code = objUser.Country_Dial_Code;
            objuserDet.Phone = objUser.Phone;
            objuserDet.Address1 = objUser.Address1;
            objuserDet.Address2 = objUser.Address2;
            objuserDet.CountryCode = objUser.CountryCode;
            objuserDet.CityCode = objUser.CityCode;
            objuserDet.MealPerf = objUser.MealPerf;
            objuserDet.SeatPref = objUser.SeatPref;
            objuserDet.Nationality = objUser.Nationality;
            objuserDet.ExtNo = objUser.ExtNo;
            objuserDet.Mobile = objUser.Mobile;
            objuserDet.CreatedBy = objUser.CreatedBy;
            objuserDet.CreatedOn = objUser.CreatedOn;
            objuserDet.SabreprofileID = objUser.SabreprofileID;

            // On the view model, FamilyMemberid holds the family member's display name from
            // UsersBL, while hdfFamilyMemberId keeps the numeric id for posting back. A null id
            // reaches the lookup as 0.
            objuserDet.FamilyMemberid = UsersBL.FetchNameByUserId(Convert.ToInt32(objUser.FamilyMemberid));
            objuserDet.hdfFamilyMemberId = objUser.FamilyMemberid;
            objuserDet.Relationship = objUser.Relationship;
            // Department and CostMasterID default to 0 when null, so the view model can hold
            // non-nullable ids.
            objuserDet.DepartmentId = objUser.Department == null ? 0 : Convert.ToInt32(objUser.Department);
            objuserDet.CostMasterId = objUser.CostMasterID == null ? 0 : Convert.ToInt32(objUser.CostMasterID);
            objuserDet.ImgName = objUser.ImgName;
            objuserDet.BankAccountName = objUser.BankAccountName;
            objuserDet.BankAccountNo = objUser.BankAccountNo;
            objuserDet.BankName = objUser.BankName;
            objuserDet.IBANNumber = objUser.IBANNumber;
            objuserDet.RefundMethod = objUser.RefundMethod;
            objuserDet.Status = objUser.Status;
            objuserDet.ProfileType = objUser.ProfileType;
            objuserDet.DocumentNumber = objUser.DocumentNumber;
            objuserDet.UserGroupid = objUser.UserGroupid;
            // When the stored expiry is null, DocumentExpiryDate keeps the default set by
            // ProfileDetails.
            if (objUser.DocumentExpireDate != null)
            {
                objuserDet.DocumentExpiryDate = objUser.DocumentExpireDate.Value;
            }


            // This is true only when IsGuarantor has a value and that value is true; null is
            // treated as false.
            objuserDet.IsGuarantor = objUser.IsGuarantor != null && objUser.IsGuarantor.Value == true ? true : false;
            objuserDet.DocumentType = objUser.DocumentType;

            return objuserDet;
        }

        /// <summary>
        /// Returns the document with this DocumentID, or null when none exists; the new
        /// UserDocument created first is simply replaced.
        /// </summary>
        public static UserDocument FetchProfileDocumenById(int Id)
        {
            UserDocument objUserDocument = new UserDocument();
            using (STPEntities context = new STPEntities())
            {
                objUserDocument = context.UserDocument.Where(u => u.DocumentID == Id).FirstOrDefault();
            }

            return objUserDocument;
        }

        /// <summary>
        /// Returns one document for the user, or null. With no OrderBy, which document comes back
        /// when the user has several is not fixed; GetRQ uses the same kind of lookup.
        /// </summary>
        public static UserDocument FetchDocumenByUserId(int UserId)
        {
            
            using (STPEntities context = new STPEntities())
            {
                return context.UserDocument.Where(u => u.UserId == UserId).FirstOrDefault();
            }
             
        }

        /// <summary>
        /// Returns the preference with this PreferenceId, or null; it is used by DeletePreference
        /// to load the entity it removes.
        /// </summary>
        public static UserPreference FetchProfilePreferenceById(int Id)
        {
            UserPreference objUserPreference = new UserPreference();
            using (STPEntities context = new STPEntities())
            {
                objUserPreference = context.UserPreference.Where(u => u.PreferenceId == Id).FirstOrDefault();
            }

            return objUserPreference;
        }

        /// <summary>
        /// Autocomplete search over users. The term is matched, ignoring case, against first name,
        /// last name, email, mobile or phone, and only SelfUser and EmployeeUser types are
        /// returned. The set of visible users then depends on the session user's GroupType.
        /// </summary>
        public static List<User> FetchProfileBySearchKey(String term)
        {
            using (STPEntities context = new STPEntities())
            {
                int[] usertypes = {
                                   (int)En_CustomerTypes.SelfUser,
                                   (int)En_CustomerTypes.EmployeeUser,
                            };

                vw_Users CurrentUser = null;
                // With no session user, CurrentUser stays null and the method falls through to the
                // unscoped query at the end.
                if (HttpContextHelper.Current.Session.GetString(En_Session.Session_User.ToString()) != null)
                {
                    CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Session_User.ToString());
                }

                if (CurrentUser != null)
                {
                    // For CRC users, results are limited to users whose CorporateId is among the
                    // corporates linked to the current user in Corporate_User_Link. A null
                    // CorporateId is compared as 0.
                    if (CurrentUser.GroupType.ToUpper() == "CRC")
                    {
                        int corpid = CurrentUser.UserId;
                        // The linked corporate ids are loaded first into a list, so the query that
                        // follows sends them as a fixed set.
                        var CurrentCorp = context.Corporate_User_Link.Where(u => u.UserId == CurrentUser.UserId).Select(c => c.CorporateId).ToList();
                        var listquery = context.User.
                                        Where(u => (u.FirstName.ToLower().Contains(term.ToLower()) || u.LastName.ToLower().Contains(term.ToLower())
                                        || u.Email.ToLower().Contains(term.ToLower()) || u.Mobile.ToLower().Contains(term.ToLower()) || u.Phone.ToLower().Contains(term.ToLower()))
                                        && usertypes.Contains(u.UserTypeId)
                                        && CurrentCorp.Contains(u.CorporateId??0));



                        return listquery.ToList();
                    }
                    else if (CurrentUser.GroupType.ToUpper() == "CRT")
                    {
                        var listquery = context.User.
                                        Where(u => (u.FirstName.ToLower().Contains(term.ToLower()) || u.LastName.ToLower().Contains(term.ToLower())
                                        || u.Email.ToLower().Contains(term.ToLower()) || u.Mobile.ToLower().Contains(term.ToLower()) || u.Phone.ToLower().Contains(term.ToLower()))
                                        && usertypes.Contains(u.UserTypeId)
                                        && (u.UserId == CurrentUser.UserId
                                        || (u.FamilyMemberid ?? 0) == CurrentUser.UserId
                                        || u.CreatedBy.Contains(CurrentUser.UserName)));

                        return listquery.ToList();
                    }
                }

                // Session users with any other GroupType, and callers with no session user, get
                // the term and type filters only, with no scoping.
                var listquerydef = context.User.
                                        Where(u => (u.FirstName.ToLower().Contains(term.ToLower()) || u.LastName.ToLower().Contains(term.ToLower())
                                        || u.Email.ToLower().Contains(term.ToLower()) || u.Mobile.ToLower().Contains(term.ToLower()) || u.Phone.ToLower().Contains(term.ToLower()))
                                        && usertypes.Contains(u.UserTypeId));

                return listquerydef.ToList();



            }
        }

        /// <summary>
        /// Sends a document reminder for each row of vw_UserDocuments; which documents are due
        /// depends on that view. After each row is processed, UpdateEmailSentData stamps the
        /// document, whether or not an email was sent.
        /// </summary>
        public static void FetchUserDocumentExpiryNotifyMail()
        {
            List<vw_UserDocuments> lstvw_UserDocuments = new List<vw_UserDocuments>();

            using (STPEntities context = new STPEntities())
            {

                // All rows are loaded and the context is closed before any mail is sent, so the
                // per-row updates use their own contexts.
                lstvw_UserDocuments = context.vw_UserDocuments.ToList();
            }

            if (lstvw_UserDocuments != null && lstvw_UserDocuments.Count > 0)
            {
                foreach (vw_UserDocuments objvw_UserDocuments in lstvw_UserDocuments)
                {
                    vw_Corporate objvw_Corporate = null;
                    if (objvw_UserDocuments.CorporateId != null)
                    {
                        // The corporate lookup runs only when the row has a CorporateId, so
                        // #CompanyName# is filled only for corporate users.
                        objvw_Corporate = CorporateBL.FetchCorporateListAutocompleteById(objvw_UserDocuments.CorporateId.Value);
                    }

                    // The template is fetched again for every row. A null template would make Body
                    // throw, and because this method has no catch, that exception stops the rows
                    // that remain.
                    EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchByEmailType(En_EmailType.Document_Reminder.ToString());


                    string strbody = objEmailTemplates.Body;
                    // Passing null as the replacement removes the #CompanyName# placeholder from
                    // the body instead of leaving it visible.
                    strbody = strbody.Replace("#CompanyName#", objvw_Corporate != null ? objvw_Corporate.CompanyName : null);
                    strbody = strbody.Replace("#FullName#", objvw_UserDocuments.FirstName + " " + objvw_UserDocuments.LastName);
                    strbody = strbody.Replace("#DocumentType#", objvw_UserDocuments.DocumentType);
                    strbody = strbody.Replace("#DocumentNumber#", objvw_UserDocuments.DocumentNumber);
                    // DocumentExpDate is formatted with the server's current culture.
                    strbody = strbody.Replace("#Expirydate#", objvw_UserDocuments.DocumentExpDate.ToString());
                    
                    string Subject = objEmailTemplates.Subject;


                    if (objvw_UserDocuments.Email != null)
                    {
                        Utility.SendMail(strbody, objvw_UserDocuments.Email, Subject);
                    }
                    // The sent time is stamped even when Email is null. UpdateEmailSentData logs
                    // its own errors, so a failure there does not end this loop.
                    UpdateEmailSentData(objvw_UserDocuments.DocumentID);
                }
            }
        }

        /// <summary>
        /// Sends a birthday greeting to each user whose DOB date part equals DateTime.Today on the
        /// server clock.
        /// </summary>
        public static void FetchUserBirthdayNotifyMail()
        {

            try
            {
                List<User> lstUser = new List<User>();

                using (STPEntities context = new STPEntities())
                {
                     // Reading DOB.Value in the query works because the expression is translated
                     // to SQL rather than run in memory.
                     lstUser = context.User.Where(c => c.DOB.Value.Date == DateTime.Today).ToList();
                }

                if (lstUser != null && lstUser.Count > 0)
                {
                    foreach (User objUser in lstUser)
                    {
                        vw_Corporate objvw_Corporate = null;
                        if (objUser.CorporateId != null)
                        {
                            objvw_Corporate = CorporateBL.FetchCorporateListAutocompleteById(objUser.CorporateId.Value);
                        }

                        // The greeting template is loaded again for each user, and only
                        // #CompanyName# and #FullName# are replaced in it.
                        EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchByEmailType(En_EmailType.BirthDay_Greeting.ToString());


                        string strbody = objEmailTemplates.Body.
                                            Replace("#CompanyName#", objvw_Corporate != null ? objvw_Corporate.CompanyName : null).
                                            Replace("#FullName#", objUser.FirstName + " " + objUser.LastName);


                        string Subject = objEmailTemplates.Subject;


                        // Email is passed without a null check. Any exception is logged and
                        // rethrown, which ends the loop for the users that remain.
                        Utility.SendMail(strbody, objUser.Email, Subject);

                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchUserBirthdayNotifyMail", ex);
                throw;
            }

        }

        /// <summary>
        /// Sends a fixed notice that a background service ran, with the same text as both subject
        /// and body. Failures are logged but not rethrown, so callers continue.
        /// </summary>
        public static void ServiceWorkProperlyMail(string ServiceName = "")
        {

            try
            {


                string sendTo = "";

                // The recipients are a comma-separated list passed as one string to
                // Utility.SendMail.
                sendTo = "ops1@mail.example,ops2@mail.example";

                string Subject = "";

                Subject = "Email For BackGround Service " + ServiceName;

                Utility.SendMail("Email For BackGround Service " + ServiceName, sendTo, Subject);

            }
            catch (Exception ex)
            {
                Log.Error($"Error in ServiceWorkProperlyMail ServiceName {ServiceName}", ex);
            }

        }


        /// <summary>
        /// Warns suppliers that are below their booking target. Usage is read for the last 30 days,
        /// and a mail is sent for each row where TargetBooking is greater than Booking and
        /// LookToBookRatio converts to an integer above 0.
        /// </summary>
        public static void FetchSupplierNotificationMail()
        {

            try
            {
                List<Sp_Supplier_Usage_Result> lstSp_Supplier_Usage_Result = new List<Sp_Supplier_Usage_Result>();

                using (STPEntities context = new STPEntities())
                {
                    // Both bounds are truncated with .Date, so the window starts at midnight 30
                    // days ago and ends at midnight today. The third procedure argument is null.
                    lstSp_Supplier_Usage_Result = context.Sp_Supplier_Usage(DateTime.Now.AddDays(-30).Date, DateTime.Now.Date,null).ToList();
                }

                if (lstSp_Supplier_Usage_Result != null && lstSp_Supplier_Usage_Result.Count > 0)
                {
                    foreach (Sp_Supplier_Usage_Result objSp_Supplier_Usage_Result in lstSp_Supplier_Usage_Result)
                    {
                        // For example, a row with a target of 50, 20 bookings and a ratio of 3
                        // qualifies. A row with 60 bookings, or with a ratio that converts to 0,
                        // is skipped.
                        if (objSp_Supplier_Usage_Result.TargetBooking > objSp_Supplier_Usage_Result.Booking && Convert.ToInt32(objSp_Supplier_Usage_Result.LookToBookRatio) > 0)
                        {
                            EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchByEmailType(En_EmailType.SupplierNotification.ToString());


                            string strbody = objEmailTemplates.Body.
                                                Replace("#SupplierName#", objSp_Supplier_Usage_Result.Provider).
                                                Replace("#WebServiceCall#", objSp_Supplier_Usage_Result.WsCall.ToString()).
                                                Replace("#CurrentBookings#", objSp_Supplier_Usage_Result.Booking.ToString()).
                                                Replace("#BookingsNeed#", objSp_Supplier_Usage_Result.TargetBooking.ToString());

                            string Subject = objEmailTemplates.Subject;


                            // Only an address that is exactly empty is skipped here.
                            if (objSp_Supplier_Usage_Result.NotificationEmail != "")
                            {
                                Utility.SendMail(strbody, objSp_Supplier_Usage_Result.NotificationEmail, Subject);
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchSupplierNotificationMail", ex);
                throw;
            }

        }

        /// <summary>
        /// Creates a self-user profile from ProfileDetails. It returns "Success_" followed by the
        /// new UserId, or "Failed"; callers split the id out of the success string.
        /// </summary>
        public static string Insert(ProfileDetails oUser)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {

                    // The incoming UserTypeId is overwritten with the id resolved for SelfUser, so
                    // callers cannot choose the type through this method.
                    oUser.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.SelfUser);

                    oUser.CreatedOn = DateTime.Now;

                    User objUser = new User();



                    // Names are stored in upper case; FetchProfileDetailsByUserId converts them
                    // back to an initial capital when reading.
                    objUser.FirstName = oUser.FirstName.ToUpper();
                    objUser.LastName = oUser.LastName.ToUpper();
                    objUser.Email = oUser.Email;

                    if (objUser.UserTypeId != (int)En_CustomerTypes.CorporateGroupUser && objUser.UserTypeId != (int)En_CustomerTypes.RetailGroupUser)
                    {
                        objUser.DisplayName = oUser.StaffID == null ? "" : oUser.StaffID;
                    }

                    objUser.StaffID = oUser.StaffID;
                    objUser.UmbrellaID = oUser.UmbrellaID;
                    objUser.UserTypeId = oUser.UserTypeId;
                    // UserUniqueId is cleared on every insert, and CreatedOn is set from the
                    // server clock rather than taken from the caller.
                    objUser.UserUniqueId = null;
                    objUser.CorporateId = (oUser.CorporateId);
                    objUser.SubAgencyId = (oUser.Subagencyid);

                    objUser.DOB = oUser.DOB;
                    objUser.Title = oUser.Title;
                    objUser.Gender = oUser.Gender;
                    objUser.Area_Dial_Code = oUser.Area_Dial_Code;
                    objUser.Country_Dial_Code = oUser.Country_Dial_Code;
                    objUser.Phone = oUser.Phone;
                    objUser.Address1 = oUser.Address1;
                    objUser.Address2 = oUser.Address2;
                    objUser.CountryCode = oUser.CountryCode;
                    objUser.CityCode = oUser.CityCode;
                    objUser.MealPerf = oUser.MealPerf;
                    objUser.SeatPref = oUser.SeatPref;
                    objUser.Nationality = oUser.Nationality;
                    objUser.ExtNo = oUser.ExtNo;
                    objUser.Mobile = oUser.Mobile;
                    objUser.CreatedBy = oUser.CreatedBy;
                    objUser.CreatedOn = DateTime.Now;
                    objUser.SabreprofileID = oUser.SabreprofileID;
                    objUser.FamilyMemberid = Convert.ToInt32(oUser.FamilyMemberid);
                    objUser.Relationship = oUser.Relationship;
                    objUser.Department = oUser.DepartmentId;
                    objUser.CostMasterID = oUser.CostMasterId;
                    objUser.BankAccountName = oUser.BankAccountName;
                    objUser.BankAccountNo = oUser.BankAccountNo;
                    objUser.BankName = oUser.BankName;
                    objUser.IBANNumber = oUser.IBANNumber;
                    objUser.RefundMethod = oUser.RefundMethod;
                    objUser.Status = oUser.Status;
                    objUser.ProfileType = oUser.ProfileType;
                    objUser.IsGuarantor = oUser.IsGuarantor;
                    objUser.DocumentNumber = oUser.DocumentNumber;
                    objUser.DocumentExpireDate = oUser.DocumentExpiryDate;
                    objUser.DocumentType = oUser.DocumentType;
                    objUser.CreatedCustomerBranchId = oUser.CreatedCustomerBranchId;

                    contxt.User.Add(objUser);
                    // This first save stores the user and fills objUser.UserId, which GetRQ then
                    // sends as PassengerImportID.
                    contxt.SaveChanges();

                    // The back-office sync runs only when the setting read through
                    // ObbeMex.Shared.Value equals the STFS provider name.
                    if (ObbeMex.Shared.Value(En_Web.En_Web_Setting_Key.BackOffice_Provider.ToString()) == En_Web.En_BackOffice_Provider.STFS.ToString())
                    {
                        // Without a session user, CurrentUser stays a new User, and its
                        // ConsultantID is sent as it is.
                        User CurrentUser = new User();
                        vw_Users objLoginUser = new vw_Users();
                        if (HttpContextHelper.Current.Session.GetString(En_Session.Session_User.ToString()) != null)
                        {
                            objLoginUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Session_User.ToString());
                            CurrentUser = UsersBL.FetchUserById(objLoginUser.UserId);
                        }
                        bool isretailcorportate = false;
                        // Retail status comes from the profile's own corporate. The session user's
                        // corporate is used only when the profile has no CorporateId.
                        if(objUser.CorporateId != null && objUser.CorporateId >=0 )
                        {
                            Corporate objcorporate = CorporateBL.FetchById(objUser.CorporateId.Value);
                            if (objcorporate != null && objcorporate.IsRetail != null)
                            {
                                isretailcorportate = objcorporate.IsRetail != null && objcorporate.IsRetail.Value == true ? true : false;
                            }

                        }
                        else if (objLoginUser != null && objLoginUser.CorporateId != 0)
                        {
                            Corporate objcorporate = CorporateBL.FetchById(objLoginUser.CorporateId);
                            if (objcorporate != null)
                            {
                                if (objcorporate.IsRetail != null)
                                {
                                    isretailcorportate = objcorporate.IsRetail != null && objcorporate.IsRetail.Value == true ? true : false;
                                }
                            }
                        }

                        string RQ = string.Empty;
                        // On insert, the profile is sent to the back office only for guarantors or
                        // retail corporates.
                        if ((objUser.IsGuarantor != null && objUser.IsGuarantor.Value == true) || isretailcorportate)
                        {

                            RQ = GetRQ(objUser, CurrentUser.ConsultantID, false);
                            if (!string.IsNullOrEmpty(RQ))
                            {
                                string strRS = BackOffice.BackOfficeBL.SetProfile(RQ);
                                if (!string.IsNullOrEmpty(strRS))
                                {
                                    // The back office reply must parse as an integer. If it does
                                    // not, the exception is reported as "Failed" even though the
                                    // user row is already saved.
                                    objUser.BackOfficeProfileId = Convert.ToInt32(strRS);
                                    contxt.User.Update(objUser);
                                    contxt.SaveChanges();
                                }
                            }
                        }
                    }

                    // The stored UserId is returned inside the success string.
                    return "Success_" + objUser.UserId;
                }


            }
            catch (Exception e)
            {
                Log.Error("Error in Insert", e);

                // Any exception is logged and turned into "Failed". This includes exceptions after
                // the first SaveChanges, so the profile may already exist when this is returned.
                return "Failed";

            }
        }

        /// <summary>
        /// Overwrites an existing User from ProfileDetails and then repeats the back-office sync
        /// with the update flag. It returns "Success" or "Failed"; if no user has the given UserId,
        /// the dereference below throws and "Failed" is returned.
        /// </summary>
        public static string Update(ProfileDetails oUser)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {

                    User objUser = contxt.User.Where(u => u.UserId == oUser.UserId).FirstOrDefault();

                    // UserTypeId, CreatedBy, CreatedOn, DisplayName and SubAgencyId are not
                    // touched, so edits cannot change them.
                    objUser.FirstName = oUser.FirstName.ToUpper();
                    objUser.LastName = oUser.LastName.ToUpper();
                    objUser.Email = oUser.Email;
                    objUser.StaffID = oUser.StaffID;
                    objUser.UmbrellaID = oUser.UmbrellaID;
                    // A CorporateId of 0 or less keeps the stored corporate instead of clearing
                    // it.
                    if (oUser.CorporateId > 0)
                    {
                        objUser.CorporateId = (oUser.CorporateId);
                    }

                    objUser.DOB = oUser.DOB;
                    objUser.Title = oUser.Title;
                    objUser.Gender = oUser.Gender;
                    objUser.Area_Dial_Code = oUser.Area_Dial_Code;
                    objUser.Country_Dial_Code = oUser.Country_Dial_Code;
                    objUser.Phone = oUser.Phone;
                    objUser.Address1 = oUser.Address1;
                    objUser.Address2 = oUser.Address2;
                    objUser.CountryCode = oUser.CountryCode;
                    objUser.CityCode = oUser.CityCode;
                    objUser.MealPerf = oUser.MealPerf;
                    objUser.SeatPref = oUser.SeatPref;
                    objUser.Nationality = oUser.Nationality;
                    objUser.ExtNo = oUser.ExtNo;
                    objUser.Mobile = oUser.Mobile;
                    string ipaddrss = "";
                    // The client IP is best effort: any failure to read it stores an empty string
                    // rather than aborting the update.
                    try
                    {
                        ipaddrss = Utility.GetClientIPAddress();
                    }
                    catch
                    {
                        ipaddrss = "";
                    }
                    objUser.IPAddress = ipaddrss;
                    objUser.ModifiedBy = oUser.ModifiedBy;
                    // ModifiedOn is taken from the caller, not from the server clock.
                    objUser.ModifiedOn = oUser.ModifiedOn;
                    objUser.SabreprofileID = oUser.SabreprofileID;
                    objUser.FamilyMemberid = Convert.ToInt32(oUser.FamilyMemberid);
                    objUser.Relationship = oUser.Relationship;
                    objUser.Department = oUser.DepartmentId;
                    objUser.CostMasterID = oUser.CostMasterId;
                    // A null ImgName keeps the existing image, so a form posted without an image
                    // does not erase it.
                    if (oUser.ImgName != null)
                    {
                        objUser.ImgName = oUser.ImgName;
                    }
                    objUser.BankAccountName = oUser.BankAccountName;
                    objUser.BankAccountNo = oUser.BankAccountNo;
                    objUser.BankName = oUser.BankName;
                    objUser.IBANNumber = oUser.IBANNumber;
                    objUser.RefundMethod = oUser.RefundMethod;
                    objUser.Status = oUser.Status;
                    objUser.ProfileType = oUser.ProfileType;
                    objUser.IsGuarantor = oUser.IsGuarantor;
                    objUser.DocumentNumber = oUser.DocumentNumber;
                    objUser.DocumentExpireDate = oUser.DocumentExpiryDate;
                    objUser.DocumentType = oUser.DocumentType;
                    contxt.User.Update(objUser);
                    contxt.SaveChanges();

                    if (ObbeMex.Shared.Value(En_Web.En_Web_Setting_Key.BackOffice_Provider.ToString()) == En_Web.En_BackOffice_Provider.STFS.ToString())
                    {
                        vw_Users objLoginUser = new vw_Users();
                        User CurrentUser = new User();
                        if (HttpContextHelper.Current.Session.GetString(En_Session.Session_User.ToString()) != null)
                        {
                            objLoginUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Session_User.ToString());
                            CurrentUser = UsersBL.FetchUserById(objLoginUser.UserId);
                        }
                        bool isretailcorportate = false;
                        if (objUser.CorporateId != null && objUser.CorporateId >= 0)
                        {
                            Corporate objcorporate = CorporateBL.FetchById(objUser.CorporateId.Value);
                            if (objcorporate != null && (objcorporate.IsRetail != null))
                            {
                                isretailcorportate = objcorporate.IsRetail != null && objcorporate.IsRetail.Value == true ? true : false;
                            }

                        }
                        else if (objLoginUser != null && objLoginUser.CorporateId != 0)
                        {
                            Corporate objcorporate = CorporateBL.FetchById(objLoginUser.CorporateId);
                            if (objcorporate != null)
                            {
                                if (objcorporate.IsRetail != null)
                                {
                                    isretailcorportate = objcorporate.IsRetail != null && objcorporate.IsRetail.Value == true ? true : false;
                                }
                            }
                        }
                        string RQ = string.Empty;
                        // Update sends the profile to the back office in more cases than Insert:
                        // it also includes users of the CorporateGroupUser and RetailGroupUser
                        // types.
                        if ((objUser.IsGuarantor != null && objUser.IsGuarantor.Value == true) || isretailcorportate || objUser.UserTypeId == (int)En_CustomerTypes.CorporateGroupUser || objUser.UserTypeId == (int)En_CustomerTypes.RetailGroupUser) // user is guarantor or user will create under retail corporate
                        {
                            // Passing true sets PassengerUpdate to 1 in the XML, which tells the
                            // back office this is an update.
                            RQ = GetRQ(objUser, CurrentUser.ConsultantID, true);
                            if (!string.IsNullOrEmpty(RQ))
                            {
                                string strRS = BackOffice.BackOfficeBL.SetProfile(RQ);
                                if (!string.IsNullOrEmpty(strRS))
                                {
                                    objUser.BackOfficeProfileId = Convert.ToInt32(strRS);
                                    contxt.User.Update(objUser);
                                    contxt.SaveChanges();
                                }
                            }
                        }
                    }
                    return "Success";
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in Update", e);
                return "Failed";
            }
        } //method closed

        /// <summary>
        /// Deletes a user by id. The entity is loaded through UsersBL, attached to this context and
        /// then removed, so the delete is issued here. Errors are logged and rethrown.
        /// </summary>
        public static void Delete(short ProfileId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    User objUser = UsersBL.FetchUserById(ProfileId);
                    context.User.Attach(objUser);
                    context.User.Remove(objUser);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete {ProfileId}", ex);
                throw;
            }
        } //method closed

        /// <summary>
        /// Builds the back-office XML for one user by concatenating strings. Text values go through
        /// SecurityElement.Escape; UserId and the update flag are inserted as numbers. Any
        /// exception returns an empty string, and callers treat that as "do not send".
        /// </summary>
        public static string GetRQ(User objUser, string ConsultantID, bool IsUpdate)
        {
            string RQ = string.Empty;
            try
            {
                UserDocument objUDoc = new UserDocument();
                using (STPEntities context = new STPEntities())
                {
                    // A stored UserDocument takes priority. The document fields on the User row
                    // are used only when the user has no document row.
                    objUDoc = context.UserDocument.Where(c => c.UserId == objUser.UserId).FirstOrDefault();
                }

                string strPassportno = string.Empty;
                string strIdnoorForiegnno = string.Empty;
                if (objUDoc != null)
                {
                    // Only the type "passport", in any casing, fills PassportNo. Any other or
                    // empty type puts the number in PersonalID. For example, type "Passport" with
                    // number "P123" gives PassportNo P123 and an empty PersonalID.
                    if (!string.IsNullOrEmpty(objUDoc.DocumentType) && objUDoc.DocumentType.ToLower() == "passport")
                    {
                        strPassportno = !string.IsNullOrEmpty(objUDoc.DocumentNumber) ? objUDoc.DocumentNumber : "";
                    }
                    else
                    {
                        strIdnoorForiegnno = !string.IsNullOrEmpty(objUDoc.DocumentNumber) ? objUDoc.DocumentNumber : "";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(objUser.DocumentType) && objUser.DocumentType.ToLower() == "passport")
                    {
                        strPassportno = !string.IsNullOrEmpty(objUser.DocumentNumber) ? objUser.DocumentNumber : "";
                    }
                    else
                    {
                        strIdnoorForiegnno = !string.IsNullOrEmpty(objUser.DocumentNumber) ? objUser.DocumentNumber : "";
                    }
                }

                int strIsUpdate = IsUpdate == true ? 1 : 0;

                // A null first or last name throws here, and the catch then returns the empty RQ,
                // so no back-office call is made.
                string strfullname = objUser.FirstName.ToUpper() + " " + objUser.LastName.ToUpper();

                // The XML is a single PassengerMasters element with one child per field, so tag
                // names and their order form the request the back office receives.
                RQ = @"<?xml version=""1.0"" standalone=""yes""?> 
                            <PassengerMasters> 
                            <PassengerImportID>" + objUser.UserId.ToString() + @"</PassengerImportID> 
                            <PassengerName>" + SecurityElement.Escape(strfullname) + @"</PassengerName>
                            <PersonalID>" + SecurityElement.Escape(strIdnoorForiegnno) + @"</PersonalID> 
                            <PassportNo>" + SecurityElement.Escape(strPassportno) + @"</PassportNo>
                            <PassengerUpdate>" + strIsUpdate + @"</PassengerUpdate>
                            <RefundMethodType>" + SecurityElement.Escape(objUser.RefundMethod) + @"</RefundMethodType>
                            <BankName>" + SecurityElement.Escape(objUser.BankName) + @"</BankName>
                            <BankAccountNo>" + SecurityElement.Escape(objUser.BankAccountNo) + @"</BankAccountNo>
                            <IBANNumber>" + SecurityElement.Escape(objUser.IBANNumber) + @"</IBANNumber>
                            <AccountName>" + SecurityElement.Escape(objUser.BankAccountName) + @"</AccountName>
                            <PassengerAddress>" + SecurityElement.Escape(objUser.Address1) + @"</PassengerAddress>
                            <PassengerConsultant>" + SecurityElement.Escape(ConsultantID) + @"</PassengerConsultant>
                            <PassengerEmail>" + SecurityElement.Escape(objUser.Email) + @"</PassengerEmail>
                            <PassengerContactno>" + SecurityElement.Escape(objUser.Mobile) + @"</PassengerContactno>
                            <CountryCode>" + SecurityElement.Escape(objUser.Country_Dial_Code) + @"</CountryCode>
                            <PassengerStatus>" + SecurityElement.Escape(objUser.Status) + @"</PassengerStatus>
                            <City>" + SecurityElement.Escape(objUser.CityCode) + @"</City>
                            <Country>" + SecurityElement.Escape(objUser.CountryCode) + @"</Country>
                            </PassengerMasters>";
            }
            catch (Exception)
            {

            }
            return RQ;
        } //method closed

        /// <summary>
        /// Does not delete a user. It unlinks the user with this id from their family by setting
        /// FamilyMemberid to 0, and errors are rethrown.
        /// </summary>
        public static void DeleteFamilyMember(int FamilyId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    User objUser = UsersBL.FetchUserById(FamilyId);
                    // The user is loaded through UsersBL, so it is attached here before the change
                    // is made, letting this context save it.
                    context.User.Attach(objUser);
                    objUser.FamilyMemberid = 0;
                    context.User.Update(objUser);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteFamilyMember {FamilyId}", ex);
                throw;
            }
        } //method closed


        /// <summary>
        /// Stores the document exactly as given, with no validation, and returns "Success" or
        /// "Failed".
        /// </summary>
        public static string DocumentInsert(UserDocument oDocument)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {

                    contxt.UserDocument.Add(oDocument);

                    contxt.SaveChanges();

                    return "Success";


                }


            }
            catch (Exception e)
            {
                Log.Error("Error in DocumentInsert", e);
                return "Failed";

            }
        } //method closed

        /// <summary>
        /// Copies the editable fields, including UserId and Emailsentdatetime, onto the stored
        /// document. If no row has that DocumentID, the dereference throws and "Failed" is
        /// returned.
        /// </summary>
        public static string DocumentUpdate(UserDocument oDocument)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {
                    UserDocument objUserDocument = contxt.UserDocument.Where(u => u.DocumentID == oDocument.DocumentID).FirstOrDefault();
                    objUserDocument.DocumentType = oDocument.DocumentType;
                    objUserDocument.DocumentNumber = oDocument.DocumentNumber;
                    objUserDocument.DocumentExpDate = oDocument.DocumentExpDate;
                    objUserDocument.AttachmentPath = oDocument.AttachmentPath;
                    objUserDocument.ReminderDay = oDocument.ReminderDay;
                    // Emailsentdatetime comes from the caller, so an edit can reset or overwrite
                    // the reminder stamp that FetchUserDocumentExpiryNotifyMail writes.
                    objUserDocument.Emailsentdatetime = oDocument.Emailsentdatetime;
                    objUserDocument.CountryOfIssue = oDocument.CountryOfIssue;
                    objUserDocument.UserId = oDocument.UserId;
                    contxt.UserDocument.Update(objUserDocument);
                    contxt.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in DocumentUpdate", e);
                return "Failed";
            }
        } //method closed

        /// <summary>
        /// Stamps a document with the current server time. Errors, including a missing document,
        /// are only logged, so the reminder loop that calls this can continue.
        /// </summary>
        public static void UpdateEmailSentData(int DocumentId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    UserDocument objUDoc = context.UserDocument.Where(u => u.DocumentID == DocumentId).FirstOrDefault();

                    objUDoc.Emailsentdatetime = DateTime.Now;

                    context.UserDocument.Update(objUDoc);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in UpdateEmailSentData {DocumentId}", ex);
            }
        } //method closed

        /// <summary>
        /// Deletes a document. The ProfileId argument is passed to FetchProfileDocumenById, which
        /// matches it against DocumentID.
        /// </summary>
        public static void DeleteDocument(short ProfileId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    UserDocument objUserDocument = ProfileBL.FetchProfileDocumenById(ProfileId);
                    // The document was read in another context, so it is attached before Remove so
                    // that this context issues the delete.
                    context.UserDocument.Attach(objUserDocument);
                    context.UserDocument.Remove(objUserDocument);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteDocument ProfileId {ProfileId}", ex);
                throw;
            }
        } //method closed

        /// <summary>
        /// Stores the preference exactly as given and returns "Success" or "Failed".
        /// </summary>
        public static string UserPreferenceInsert(UserPreference oUserPreference)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {

                    contxt.UserPreference.Add(oUserPreference);

                    contxt.SaveChanges();

                    return "Success";


                }


            }
            catch (Exception e)
            {
                Log.Error("Error in UserPreferenceInsert", e);

                return "Failed";

            }
        } //method closed

        /// <summary>
        /// Copies the editable preference fields, including UserId, onto the stored row. A missing
        /// PreferenceId makes the dereference throw, and "Failed" is returned.
        /// </summary>
        public static string UserPreferenceUpdate(UserPreference oUserPreference)
        {
            try
            {
                using (STPEntities contxt = new STPEntities())
                {
                    UserPreference objUserPreference = contxt.UserPreference.Where(u => u.PreferenceId == oUserPreference.PreferenceId).FirstOrDefault();
                    objUserPreference.ServiceType = oUserPreference.ServiceType;
                    objUserPreference.Airline = oUserPreference.Airline;
                    objUserPreference.HotelName = oUserPreference.HotelName;
                    objUserPreference.HotelChain = oUserPreference.HotelChain;
                    objUserPreference.AirlineApplicable = oUserPreference.AirlineApplicable;
                    objUserPreference.LoyalityProgramNumber = oUserPreference.LoyalityProgramNumber;
                    objUserPreference.UserId = oUserPreference.UserId;
                    contxt.UserPreference.Update(objUserPreference);
                    contxt.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in UserPreferenceUpdate", e);
                return "Failed";
            }
        } //method closed

        /// <summary>
        /// Loads the preference through FetchProfilePreferenceById, attaches it to this context and
        /// removes it. Errors are logged and rethrown.
        /// </summary>
        public static void DeletePreference(short PreferenceId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    UserPreference objUserPreference = ProfileBL.FetchProfilePreferenceById(PreferenceId);
                    context.UserPreference.Attach(objUserPreference);
                    context.UserPreference.Remove(objUserPreference);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeletePreference {PreferenceId}", ex);
                throw;
            }
        } //method closed

        /// <summary>
        /// Returns only the languages whose Published flag is true.
        /// </summary>
        public static List<Language> FetchLanguage()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Language.Where(c => c.Published == true).ToList();
            }
        } //method closed

        /// <summary>
        /// Sets a user's Status from an external id given as text, and reports the outcome as an
        /// anonymous status/message object: Success, Fail with the exception message, or Fail with
        /// "Invalid Passenger".
        /// </summary>
        public static object ChangeStatus(string PassengerImportID, string StatusType)
        {
            object Obj = new object();
            using (STPEntities context = new STPEntities())
            {
                // The lookup sits outside the try, so a failure while converting or querying
                // propagates to the caller. Only failures during the save become a Fail result.
                User objuser = context.User.Where(c => c.UserId == Convert.ToInt32(PassengerImportID)).FirstOrDefault();
                if (objuser != null)
                {
                    try
                    {
                        objuser.Status = StatusType;
                        context.Update(objuser);
                        context.SaveChanges();
                        Obj = new { status = "Success", message = "" };
                    }
                    catch (Exception ex)
                    {
                        Obj = new { status = "Fail", message = ex.Message.ToString() };
                    }


                }
                else
                {
                    // An id that matches no user returns "Invalid Passenger" without throwing.
                    Obj = new { status = "Fail", message = "Invalid Passenger" };
                }
            }

            return Obj;
        }


    }//class closed
}//namespace closed
