/*
 * Business logic around user records held in STPEntities. It turns packed client-id strings into
 * display names, updates passenger profiles together with their travel documents and loyalty
 * preferences, toggles the activation and import flags, keeps password history, and runs two bulk
 * reads. Every method opens its own context and disposes it before returning, so nothing is shared
 * between calls except the HTTP session and the language id from CommonBL. The profile update
 * writes in stages (user, then document, then preference), each with its own SaveChanges, so a
 * failure in a later stage leaves the earlier stages stored.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;
using VALDEDOR;
using VALDEDOR.Users;
using TalviNex.Users;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {

        #region User

        /// <summary>
        /// Turns a client id string of the form "#5#12#" into "Name_Id" pairs joined by commas,
        /// such as "Acme_5,Beta_12", for the given client type. A row matches when "#" + its id +
        /// "#" appears inside ClientId, so id 1 does not match "#12#". Unknown types and a null
        /// ClientId give an empty string.
        /// </summary>
        public static string FetchClientName(string ClientType, string ClientId)
        {
            int languageid = CommonBL.GetLanguageId();
            List<string> lst = new List<string>();
            using (STPEntities dbContext = new STPEntities())
            {
                if (ClientType == "Corporate" && ClientId != null)
                {
                    // Corporate and sub-agency names come from views that are filtered by the
                    // current LanguageId. The group and branch queries below have no language
                    // filter, so every matching row is returned.
                    foreach (vw_Corporate obj in dbContext.vw_Corporate.Where(c => ClientId.Contains("#" + c.CorporateId.ToString().TrimStart() + "#") && c.LanguageId == languageid))
                    {
                        lst.Add(obj.CompanyName + "_" + obj.CorporateId.ToString());
                    }
                    return string.Join(",", lst);
                }
                else if (ClientType == "SubAgency" && ClientId != null)
                {
                    foreach (vw_SubAgency obj in dbContext.vw_SubAgency.Where(c => ClientId.Contains("#" + c.SubAgencyId.ToString().TrimStart() + "#") && c.LanguageId == languageid))
                    {
                        lst.Add(obj.AgencyName + "_" + obj.SubAgencyId.ToString());
                    }
                    return string.Join(",", lst);
                }
                else if (ClientType == "CustomerGroup" && ClientId != null)
                {
                    foreach (CorporateAgencyGroup obj in dbContext.CorporateAgencyGroup.Where(c => ClientId.Contains("#" + c.GroupID.ToString().TrimStart() + "#")))
                    {
                        lst.Add(obj.GroupName + "_" + obj.GroupID.ToString());
                    }
                    return string.Join(",", lst);
                }
                else if (ClientType == "Branch" && ClientId != null)
                {
                    foreach (BranchMaster obj in dbContext.BranchMaster.Where(c => ClientId.Contains("#" + c.BranchId.ToString().TrimStart() + "#")))
                    {
                        lst.Add(obj.BranchName + "_" + obj.BranchId.ToString());
                    }
                    return string.Join(",", lst);
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Uses the same "#id#" matching as FetchClientName but returns bare names without the id
        /// suffix, and only for Corporate and SubAgency.
        /// </summary>
        public static string FetchClientNameForGrid(string ClientType, string ClientId)
        {
            int languageid = CommonBL.GetLanguageId();
            List<string> lst = new List<string>();
            using (STPEntities dbContext = new STPEntities())
            {
                if (ClientType == "Corporate")
                {
                    // With a null ClientId nothing is added, and the join yields an empty string.
                    if (ClientId != null)
                    {
                        foreach (vw_Corporate obj in dbContext.vw_Corporate.Where(c => ClientId.Contains("#" + c.CorporateId.ToString().TrimStart() + "#") && c.LanguageId == languageid))
                        {
                            lst.Add(obj.CompanyName);
                        }
                    }
                    return string.Join(",", lst);
                }
                else if (ClientType == "SubAgency")
                {
                    if (ClientId != null)
                    {
                        foreach (vw_SubAgency obj in dbContext.vw_SubAgency.Where(c => ClientId.Contains("#" + c.SubAgencyId.ToString().TrimStart().TrimStart() + "#") && c.LanguageId == languageid))
                        {
                            lst.Add(obj.AgencyName);
                        }
                    }
                    return string.Join(",", lst);
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Returns names for a comma-separated id list such as "5,12,". Prepending a comma lets the
        /// first id match ",5,", but every id, the last one included, needs a following comma. For
        /// example, "5,12" yields only the first name.
        /// </summary>
        public static string FetchComralveRoNameForGrid(string ClientType, string ClientId)
        {
            int languageid = CommonBL.GetLanguageId();
            List<string> lst = new List<string>();
            using (STPEntities dbContext = new STPEntities())
            {
                if (ClientType == "Corporate")
                {
                    // StringConvert turns the id into text inside the SQL query and right-aligns
                    // it with leading spaces, which TrimStart removes before the comparison.
                    foreach (vw_Corporate obj in dbContext.vw_Corporate.Where(c => ("," + ClientId).Contains("," + SqlFunctions.StringConvert((double)c.CorporateId).TrimStart() + ",") && c.LanguageId == languageid))
                    {
                        lst.Add(obj.CompanyName);
                    }
                    return string.Join(",", lst);
                }
                else if (ClientType == "SubAgency")
                {
                    foreach (vw_SubAgency obj in dbContext.vw_SubAgency.Where(c => ("," + ClientId).Contains("," + SqlFunctions.StringConvert((double)c.SubAgencyId).TrimStart() + ",") && c.LanguageId == languageid))
                    {
                        lst.Add(obj.AgencyName);
                    }
                    return string.Join(",", lst);
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Overwrites the name, email, phone and family link of one existing user. A UserId with no
        /// row makes record null, so the next assignment throws and the catch logs the error and
        /// returns "Failed". Success returns "Success".
        /// </summary>
        public static string UpdatePassenger(string FirstName, string LastName, string Email, string PhoneNo,
            int FamilyMemberId, string Relation, int UserId)
        {
            try {
            using (STPEntities dbContext = new STPEntities())
            {
                var record = dbContext.User.Where(k => k.UserId == UserId).FirstOrDefault();
                record.FirstName = FirstName;
                record.LastName = LastName;
                record.Email = Email;
                record.Phone = PhoneNo;
                // The int parameter is widened to fit the Int64 family-member column.
                record.FamilyMemberid = Convert.ToInt64(FamilyMemberId);
                record.Relationship = Relation;
                dbContext.User.Update(record);
                dbContext.SaveChanges();
                return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in UpdatePassenger FName {FirstName} LName {LastName} Email {Email}", ex);
                return "Failed";
            }
        }
        /// <summary>
        /// Saves a full passenger profile from userpax in this order: the user row, then one
        /// document per document type, then one loyalty preference. userpax.user,
        /// userpax.userDocument and userpax.UserPreference must all be non-null. Any exception,
        /// including one caused by a missing user row, is returned as a message instead of being
        /// thrown.
        /// </summary>
        public static string UpdatePassenger(UserPaxDetail userpax)
        {
            int UserId;
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    UserId = userpax.user.UserId;
                    var record = dbContext.User.Where(k => k.UserId == UserId).FirstOrDefault();

                    // Names are stored in upper case; a null name stays null.
                    record.FirstName = userpax.user.FirstName != null ? userpax.user.FirstName.ToUpper() : userpax.user.FirstName;
                    record.LastName = userpax.user.LastName != null ? userpax.user.LastName.ToUpper() : userpax.user.LastName;
                    // A null email is stored as an empty string, so this method never writes null
                    // to the column.
                    record.Email = userpax.user.Email == null ? "" : userpax.user.Email;
                    record.DOB = userpax.user.DOB == null ? null : Convert.ToDateTime(userpax.user.DOB);
                    record.Title = userpax.user.Title;
                    record.Gender = userpax.user.Gender;
                    record.CountryCode = userpax.user.CountryCode;
                    record.Nationality = userpax.user.Nationality;
                    record.Mobile = userpax.user.Mobile;
                    // The document number is copied onto the user row even when the document step
                    // below is skipped.
                    record.DocumentNumber = userpax.userDocument.DocumentNumber;
                    record.UserId = userpax.user.UserId;
                    record.SeatPref = userpax.user.SeatPref;
                    record.MealPerf = userpax.user.MealPerf;
                    record.FamilyMemberid = userpax.user.FamilyMemberid;
                    record.Relationship = userpax.user.Relationship;
                    // Address1 is overwritten only when the input is non-empty and is not the
                    // literal text "undefined"; otherwise the stored address stays.
                    if (!string.IsNullOrEmpty(userpax.user.Address1) && userpax.user.Address1 != "undefined")
                    {
                        record.Address1 = userpax.user.Address1;
                    }
                    // When the session holds helpdesk login details, the profile is stamped with
                    // that HelpDeskId. Without them, the existing HelpDeskId stays.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpdeskLoginDetails.ToString()) != null)
                    {
                        var result = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpdeskLoginDetails.ToString());
                        if (result != null)
                        {
                            record.HelpDeskId = result.HelpDeskId;
                        }
                    }
                    // The user row is committed here, before the document and preference steps, so
                    // a later exception still leaves these changes stored.
                    dbContext.User.Update(record);
                    dbContext.SaveChanges();
                    // Documents are handled only when both type and number are given. The row is
                    // looked up by UserId and DocumentType, so each user keeps one document per
                    // type: an existing row is updated, otherwise a new one is added.
                    if (!string.IsNullOrEmpty(userpax.userDocument.DocumentType) && !string.IsNullOrEmpty(userpax.userDocument.DocumentNumber))
                    {

                        var userdoc = dbContext.UserDocument.Where(u => u.UserId == UserId && u.DocumentType == userpax.userDocument.DocumentType).FirstOrDefault();
                        if (userdoc != null)
                        {
                            userdoc.DocumentNumber = userpax.userDocument.DocumentNumber;
                            userdoc.DocumentExpDate = userpax.userDocument.DocumentExpDate == null ? null : Convert.ToDateTime(userpax.userDocument.DocumentExpDate);
                            userdoc.DocumentType = userpax.userDocument.DocumentType;
                            // A non-null, different attachment path replaces the stored one. The
                            // old file is deleted first, but only when its resolved path lies
                            // inside the profiles folder and the file exists. A null
                            // AttachmentPath keeps the stored path.
                            if (userpax.userDocument.AttachmentPath != null && userpax.userDocument.AttachmentPath != userdoc.AttachmentPath)
                            {
                                // The two Replace calls turn "~/Profiles/" into "\Profiles\". For
                                // example, with ContentRootPath "C:\app\" the folder becomes
                                // "C:\app\wwwroot\Profiles\".
                                string profilesFolder = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Profiles/".Replace("~", "").Replace("/", "\\");
                                // GetFullPath resolves any ".." segments in the stored path, so
                                // the check below sees the real location. For example, "..\x.pdf"
                                // resolves to "C:\app\wwwroot\x.pdf" and fails the check.
                                string oldAttachmentFile = Path.GetFullPath(profilesFolder + userdoc.AttachmentPath);
                                if (IsWithinFolder(profilesFolder, oldAttachmentFile) && File.Exists(oldAttachmentFile))
                                {
                                    File.Delete(oldAttachmentFile);
                                }
                                userdoc.AttachmentPath = userpax.userDocument.AttachmentPath;
                            }
                            // The document's country of issue is taken from the user's
                            // CountryCode, not from userDocument.
                            userdoc.CountryOfIssue = userpax.user.CountryCode;
                            dbContext.UserDocument.Update(userdoc);
                            dbContext.SaveChanges();
                        }
                        else
                        {
                            userdoc = new UserDocument();
                            userdoc.UserId = UserId;
                            userdoc.DocumentNumber = userpax.userDocument.DocumentNumber;
                            userdoc.DocumentExpDate = userpax.userDocument.DocumentExpDate == null ? null : Convert.ToDateTime(userpax.userDocument.DocumentExpDate);
                            userdoc.DocumentType = userpax.userDocument.DocumentType;
                            userdoc.AttachmentPath = userpax.userDocument.AttachmentPath;
                            userdoc.CountryOfIssue = userpax.user.CountryCode;
                            dbContext.UserDocument.Add(userdoc);
                            dbContext.SaveChanges();
                        }
                    }
                    UserPreference preference = null;
                    // A "Flight" preference is keyed by service type plus airline, and a "Hotel"
                    // preference by service type plus hotel chain. It is written only when that
                    // key and a loyalty number are both non-empty. Other service types write no
                    // preference.
                    if (userpax.UserPreference.ServiceType == "Flight")
                    {
                        if (!string.IsNullOrEmpty(userpax.UserPreference.Airline) && !string.IsNullOrEmpty(userpax.UserPreference.LoyalityProgramNumber))
                        {
                            preference = dbContext.UserPreference.Where(u => u.UserId == UserId && u.ServiceType == userpax.UserPreference.ServiceType && u.Airline == userpax.UserPreference.Airline).FirstOrDefault();
                            if (preference == null)
                            {
                                preference = new UserPreference();
                                preference.UserId = UserId;
                                preference.ServiceType = userpax.UserPreference.ServiceType;
                                // A new preference skips values equal to "undefined", while an
                                // update of an existing row copies the incoming values as they
                                // are.
                                if (!string.IsNullOrEmpty(userpax.UserPreference.LoyalityProgramNumber) && userpax.UserPreference.LoyalityProgramNumber != "undefined")
                                {
                                    preference.LoyalityProgramNumber = userpax.UserPreference.LoyalityProgramNumber;
                                }
                                if (!string.IsNullOrEmpty(userpax.UserPreference.Airline) && userpax.UserPreference.Airline != "undefined")
                                {
                                    preference.Airline = userpax.UserPreference.Airline;
                                }
                                dbContext.UserPreference.Add(preference);
                                dbContext.SaveChanges();
                            }
                            else if (preference != null)
                            {
                                preference.ServiceType = userpax.UserPreference.ServiceType;
                                preference.LoyalityProgramNumber = userpax.UserPreference.LoyalityProgramNumber;
                                preference.Airline = userpax.UserPreference.Airline;
                                dbContext.UserPreference.Update(preference);
                                dbContext.SaveChanges();
                            }
                        }
                    }
                    else if (userpax.UserPreference.ServiceType == "Hotel")
                    {
                        if (!string.IsNullOrEmpty(userpax.UserPreference.HotelChain) && !string.IsNullOrEmpty(userpax.UserPreference.LoyalityProgramNumber))
                        {
                            // Hotel preferences match on HotelChain, so a changed chain adds a new
                            // row rather than updating the old one.
                            preference = dbContext.UserPreference.Where(u => u.UserId == UserId && u.ServiceType == userpax.UserPreference.ServiceType && u.HotelChain == userpax.UserPreference.HotelChain).FirstOrDefault();
                            if (preference == null)
                            {
                                preference = new UserPreference();
                                preference.UserId = UserId;
                                preference.ServiceType = userpax.UserPreference.ServiceType;
                                if (!string.IsNullOrEmpty(userpax.UserPreference.LoyalityProgramNumber) && userpax.UserPreference.LoyalityProgramNumber != "undefined")
                                {
                                    preference.LoyalityProgramNumber = userpax.UserPreference.LoyalityProgramNumber;
                                }
                                if (!string.IsNullOrEmpty(userpax.UserPreference.HotelName) && userpax.UserPreference.HotelName != "undefined")
                                {
                                    preference.HotelName = userpax.UserPreference.HotelName;
                                }
                                if (!string.IsNullOrEmpty(userpax.UserPreference.HotelChain) && userpax.UserPreference.HotelChain != "undefined")
                                {
                                    preference.HotelChain = userpax.UserPreference.HotelChain;
                                }
                                dbContext.UserPreference.Add(preference);
                                dbContext.SaveChanges();
                            }
                            else if (preference != null)
                            {
                                preference.LoyalityProgramNumber = userpax.UserPreference.LoyalityProgramNumber;
                                preference.HotelName = userpax.UserPreference.HotelName;
                                preference.HotelChain = userpax.UserPreference.HotelChain;
                                dbContext.UserPreference.Update(preference);
                                dbContext.SaveChanges();
                            }
                        }
                    }
                    else
                    {
                        preference = dbContext.UserPreference.Where(u => u.UserId == UserId && u.ServiceType == userpax.UserPreference.ServiceType).FirstOrDefault();
                    }
                    // The success text carries the user id after an underscore, for example
                    // "Profile Updated Successfully_42".
                    return "Profile Updated Successfully_" + Convert.ToString(UserId);
                }

            }
            catch (Exception ex)
            {
                // Returns the inner exception's message when there is one, otherwise the
                // exception's own message; nothing is logged here.
                return ex.InnerException?.Message ?? ex.Message;
            }
        }
        /// <summary>
        /// Returns true when fullFilePath starts with the folder's full path plus a separator,
        /// compared case-insensitively. The added separator stops a sibling such as
        /// "C:\app\wwwroot\ProfilesOld\a.pdf" from matching "C:\app\wwwroot\Profiles". fullFilePath
        /// must already be a full path.
        /// </summary>
        private static bool IsWithinFolder(string folder, string fullFilePath)
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return fullFilePath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Sets the user's Active flag to Status. Returns "true" on success, or the exception
        /// message on any failure, including an unknown UserId or more than one matching row from
        /// SingleOrDefault.
        /// </summary>
        public static string UpdateUserProfileDeactive(int UserId, bool Status)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    var record = dbContext.User.Where(c => c.UserId == UserId).SingleOrDefault();
                    record.Active = Status;
                    dbContext.User.Update(record);
                    dbContext.SaveChanges();
                }
                return "true";

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #region User Password History

        /// <summary>
        /// Returns the user's most recent password history rows, newest first, up to the count held
        /// in the PADSS_NoofLastPasswordtocheck setting.
        /// </summary>
        public static List<UserPasswordHistory> FetchUserPasswordHistory(int UserID)
        {
            // An empty or missing setting counts as 0, so Take(0) returns an empty list. A
            // non-numeric value makes Convert.ToInt32 throw.
            int _Count = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_NoofLastPasswordtocheck")) ? "0" : Shared.Value("PADSS_NoofLastPasswordtocheck"));
            using (STPEntities dbContext = new STPEntities())
            {
                return dbContext.UserPasswordHistory.OrderByDescending(c => c.CreatedDate).Where(P => P.UserId == UserID).Take(_Count).ToList();
            }
        }

        /// <summary>
        /// Stores the row as given and stamps nothing, so the caller's CreatedDate decides the
        /// order that FetchUserPasswordHistory returns.
        /// </summary>
        public static void ADDUserPasswordHistory(UserPasswordHistory UserPasswordHistory)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                dbContext.UserPasswordHistory.Add(UserPasswordHistory);
                dbContext.SaveChanges();
            }
        }

        public static void DeleteUserPasswordHistory(int UserPasswordId)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                var record = dbContext.UserPasswordHistory.Where(P => P.UserPasswordId == UserPasswordId).SingleOrDefault();
                dbContext.UserPasswordHistory.Remove(record);
                dbContext.SaveChanges();
            }
        }

        #endregion

        /// <summary>
        /// Sets the import flag, stamps UpdatePWDdate and ModifiedOn with the server's local time,
        /// and sets ModifiedBy to the signed-in identity name. There is no catch here, so an
        /// unknown UserId throws to the caller.
        /// </summary>
        public static void UpdateUserIsImport(int UserId, bool IsImport)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                var record = dbContext.User.Where(c => c.UserId == UserId).SingleOrDefault();
                record.IsImport = IsImport;
                record.UpdatePWDdate = System.DateTime.Now;
                record.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                record.ModifiedOn = System.DateTime.Now;
                dbContext.User.Update(record);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Runs the spUserCorporateExport procedure with the English language id, passing lstUserId
        /// through as a single string.
        /// </summary>
        public static List<spUserCorporateExport_Result> FetchUserCorporateExport(string lstUserId)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                return dbContext.spUserCorporateExport(OBVATOStaticData.ST_Language_English_Id, lstUserId).ToList();

            }
        }
        /// <summary>
        /// Returns users in TAM or TAC groups. The group ids are first read into memory, then
        /// passed to the view query as a Contains list.
        /// </summary>
        public static List<vw_Users> FetchUserList()
        {
            using (STPEntities dbContext = new STPEntities())
            {
                var lstTAM = dbContext.UserGroup.Where(g => g.GroupType == "TAM" || g.GroupType == "TAC").Select(u => u.Usergroupid).ToList();
                return dbContext.vw_Users.Where(c => lstTAM.Contains((int)c.UserGroupid)).ToList();
            }
        }
        #endregion
    }
}
