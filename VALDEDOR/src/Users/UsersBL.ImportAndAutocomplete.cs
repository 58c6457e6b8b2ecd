/*
 * Creates users and passengers and answers the client autocomplete lookups. FillUserModel drives a
 * CSV import: each row is checked for a taken user name or email, turned into a UsersModel with a
 * random password, saved through Add, and announced by two emails. Each row then gets a status,
 * which WriteDataTable writes back beside the original columns. AddPassenger stores a passenger
 * profile with its optional document and loyalty preference. The autocomplete methods build
 * "Name_Id" strings and narrow the results by the signed-in user's group, links, sub-agency or
 * branch, all taken from the HTTP session.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Users;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VALDEDOR.Users
{

    public static partial class UsersBL
    {


        #region "METHODS"

        /// <summary>
        /// Fills the user models from CSV file
        /// </summary>
        /// <param name="CsvData"></param>
        /// <returns></returns>
        public static string FillUserModel(DataTable CsvData, string FilePath)
        {
            List<String> li = new List<String>();
            // A null table returns "Failed" without writing a file. Otherwise every row gets
            // exactly one status in li, in row order, and the method returns "Success" even if
            // every row failed; the per-row outcome appears only in the written file.
            if (CsvData != null)
            {
                for (int i = 0; i < CsvData.Rows.Count; i++)
                {
                    // Each row runs in its own try block, so a bad date, a failed save or a mail
                    // error is recorded as that row's message and the loop goes on.
                    try
                    {
                        // A true result from GetUserByUserName marks the row "UserName Exist", and
                        // a true result from FetchUserByEmail (called with 0) marks it "Email Id
                        // Exist". Only rows that pass both checks are created.
                        if (!GetUserByUserName(CsvData.Rows[i]["UserName"].ToString().Trim()))
                        {
                            if (!FetchUserByEmail(CsvData.Rows[i]["Email"].ToString().Trim(), 0))
                            {
                                UsersModel objUsersModel = new UsersModel();
                                // Company, country and city names from the file are turned into
                                // ids and codes by name lookups, and the user type is always TAC.
                                int CompanyId = CorporateBL.FetchCorporateIdByName(CsvData.Rows[i]["CompanyName"].ToString().Trim());
                                string Country = FetchCountryCodeByName(CsvData.Rows[i]["CountryName"].ToString().Trim());
                                string City = FetchCityCodeByName(CsvData.Rows[i]["CityName"].ToString().Trim());
                                Int16 UserType = FetchUserTypeIdByName(En_CustomerTypes.TAC);
                                objUsersModel.UserName = CsvData.Rows[i]["UserName"].ToString();
                                // The plain password stays on the model because it is placed into
                                // the user's welcome email below.
                                objUsersModel.Password = GenerateInitialPassword();
                                objUsersModel.FirstName = CsvData.Rows[i]["FirstName"].ToString();
                                objUsersModel.CorporateId = CompanyId;
                                objUsersModel.UserTypeId = UserType;
                                objUsersModel.LastName = CsvData.Rows[i]["LastName"].ToString();
                                objUsersModel.DisplayName = CsvData.Rows[i]["DisplayName"].ToString();
                                objUsersModel.Email = CsvData.Rows[i]["Email"].ToString();
                                objUsersModel.Country_Dial_Code = CsvData.Rows[i]["CountryCode"].ToString();
                                objUsersModel.Area_Dial_Code = CsvData.Rows[i]["AreaCode"].ToString();
                                objUsersModel.Phone = CsvData.Rows[i]["PhoneNumber"].ToString();
                                objUsersModel.CityCode = City;
                                objUsersModel.CountryCode = Country;
                                objUsersModel.Address1 = CsvData.Rows[i]["Address1"].ToString();
                                objUsersModel.Address2 = CsvData.Rows[i]["Address2"].ToString();
                                // Convert.ToDateTime parses DOB and DocumentExpireDate with the
                                // current culture. An empty or unparsable cell throws, and the
                                // error text becomes the row's status.
                                objUsersModel.DOB = Convert.ToDateTime(CsvData.Rows[i]["DOB"].ToString());
                                objUsersModel.DocumentExpireDate = Convert.ToDateTime(CsvData.Rows[i]["DocumentExpireDate"].ToString());
                                objUsersModel.DocumentNumber = CsvData.Rows[i]["DocumentNumber"].ToString();
                                objUsersModel.Title = CsvData.Rows[i]["Title"].ToString();
                                objUsersModel.Gender = CsvData.Rows[i]["Gender"].ToString();
                                objUsersModel.ReportingTo = 0;
                                objUsersModel.LevelId = 0;
                                // The user is saved before any mail is sent, so a mail failure
                                // still leaves the user created while the row reports the error
                                // text.
                                Add(objUsersModel, En_CustomerTypes.TAC, null, true);
                                vw_PortalSettings Ariline = PortalSettingsBL.PortalSettings_User("");
                                EmailTemplates Client = EmailTemplatesBL.FetchByEmailType("ImportedUser");
                                // mailId holds the recipient and a null second entry. The same
                                // array is reused for the second mail with only the first entry
                                // swapped.
                                String[] mailId = { objUsersModel.Email, null };
                                // Fills the placeholders in the ImportedUser template; the user's
                                // copy carries the real password.
                                string EmailBody = Client.Body.Replace("#FullName#", objUsersModel.FirstName + " " + objUsersModel.LastName).Replace("#UserName#", objUsersModel.UserName).Replace("#Password#", objUsersModel.Password).Replace("#CompanyName#", Ariline.CompanyName).Replace("#Link#", Ariline.SiteUrl).Replace("#Click#", Ariline.SiteUrl);
                                Client.Subject = Ariline.CompanyName + " " + Client.Subject;
                                Utility.SendMail(EmailBody, mailId, Client.Subject);

                                EmailTemplates AirlineEmailData = EmailTemplatesBL.FetchByEmailType("ImportedUser");
                                // The second copy goes to the portal's Air_FlightBookingsEmail
                                // address with the password shown as "*****".
                                mailId[0] = Ariline.Air_FlightBookingsEmail;
                                string EmailBodyClient = AirlineEmailData.Body.Replace("#FullName#", objUsersModel.FirstName + " " + objUsersModel.LastName).Replace("#UserName#", objUsersModel.UserName).Replace("#Password#", "*****").Replace("#CompanyName#", Ariline.CompanyName).Replace("#Link#", Ariline.SiteUrl).Replace("#Click#", Ariline.SiteUrl);
                                AirlineEmailData.Subject = Ariline.CompanyName + " " + AirlineEmailData.Subject;
                                Utility.SendMail(EmailBodyClient, mailId, AirlineEmailData.Subject);

                                li.Add("Success");
                            }
                            else
                            {
                                li.Add("Email Id Exist");
                            }
                        }
                        else
                            li.Add("UserName Exist");
                    }
                    catch (Exception ex)
                    {
                        
                        li.Add(ex.Message.ToString());
                    }
                }

                // The writer is created here and closed by WriteDataTable. An existing file at
                // FilePath is overwritten.
                StreamWriter sw = new StreamWriter(FilePath);
                WriteDataTable(CsvData, sw, li);
                return "Success";
            }
            return "Failed";
        }

        /// <summary>
        /// Create CSV file as Exception File
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="writer"></param>
        /// <param name="lstStatus"></param>
        public static void WriteDataTable(DataTable sourceTable, TextWriter writer, List<String> lstStatus)
        {
            // Writes every value quoted, with a header made of the table's column names plus
            // TTSLogin, Status and ErrorDescription. Each data row then gets one more cell, the
            // status for that row, appended without quoting. lstStatus must hold at least one
            // entry per row, otherwise indexing throws. The writer is flushed and closed here, so
            // callers cannot write to it afterwards.
            List<string> headerValues = new List<string>();
            foreach (DataColumn column in sourceTable.Columns)
            {
                headerValues.Add(QuoteValue(column.ColumnName));
            }
            headerValues.Add(QuoteValue("TTSLogin"));
            headerValues.Add(QuoteValue("Status"));
            headerValues.Add(QuoteValue("ErrorDescription"));

            writer.WriteLine(String.Join(",", headerValues.ToArray()));

            string[] items = new string[19];


            int i = 0;

            foreach (DataRow row in sourceTable.Rows)
            {
                // DBNull cells become empty strings through ToString before they are quoted.
                items = row.ItemArray.Select(o => QuoteValue(o.ToString())).ToArray();
                // The array grows by one slot so the status can go in as the last cell.
                Array.Resize<string>(ref items, row.ItemArray.Select(o => QuoteValue(o.ToString())).ToArray().Length + 1);
                items[items.Length - 1] = lstStatus[i];
                writer.WriteLine(String.Join(",", items));
                i++;
            }

            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Quotes the value for CSV output
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteValue(string value)
        {
            // Wraps the value in double quotes and doubles any inner quotes, so He said "hi"
            // becomes "He said ""hi""". A null value throws.
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Generates a random initial password for an imported user
        /// </summary>
        /// <returns></returns>
        private static string GenerateInitialPassword()
        {
            // The alphabet has 56 characters: upper- and lower-case letters plus the digits 2–9,
            // leaving out 0, 1, I, O and l. Twelve picks give 56^12 possible passwords.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            StringBuilder sb = new StringBuilder(12);
            for (int n = 0; n < 12; n++)
            {
                // GetInt32 draws each index uniformly from 0 to 55 using the cryptographic random
                // number generator.
                sb.Append(chars[RandomNumberGenerator.GetInt32(chars.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Add the Passenger to the User Table
        /// </summary>
        /// <returns></returns>
        public static string AddPassenger(string FirstName, string LastName, string Email, string DOB, string MealPerf, string SeatPref, string Title, string Gender, string DocumentNo, string DocumentIssueCountry, string CountryCode, string DocumentExpiryDate, string PhoneCountryCode,string PhoneAreaCode,string PhoneNo, string FFCarrierCode, string FFNo, string CreatedBy)
        {
            // Builds a PAX user straight from strings. DOB and expiry date are parsed only when
            // non-empty, DisplayName repeats FirstName, DocumentIssueCountry goes into
            // Nationality, and CreatedOn is the server's local time. Any failure, including an
            // unparsable date, is logged with the name and email and returns "Failed".
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    User objUser = new User()
                    {
                        FirstName = FirstName,
                        LastName = LastName,
                        Email = Email,
                        DisplayName = FirstName,
                        UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.PAX),
                        UserUniqueId = null,
                        CorporateId = null,
                        SubAgencyId = null,
                        DOB = !string.IsNullOrEmpty(DOB) ? Convert.ToDateTime(DOB) : (System.DateTime?)null,
                        MealPerf = MealPerf,
                        SeatPref = SeatPref,
                        Title = Title,
                        Gender = Gender,
                        DocumentNumber = DocumentNo,
                        Nationality = DocumentIssueCountry,
                        CountryCode = CountryCode,
                        DocumentExpireDate = !string.IsNullOrEmpty(DocumentExpiryDate) ? Convert.ToDateTime(DocumentExpiryDate) : (System.DateTime?)null,
                        Area_Dial_Code = PhoneAreaCode,
                        Country_Dial_Code = PhoneCountryCode,
                        Phone = PhoneNo,
                        FFCarrierCode = FFCarrierCode,
                        FFNo = FFNo,
                        CreatedBy = CreatedBy,
                        CreatedOn = System.DateTime.Now
                    };
                    db.User.Add(objUser);
                    db.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in AddPassenger FName {FirstName} LName {LastName} Email {Email}",ex);
                return "Failed";
            }

        }
        public static string AddPassenger(UserPaxDetail userpax)
        {
            // Saves userpax.user itself. objUser ends up as that same instance, so the caller's
            // object is upper-cased and stamped, and after SaveChanges it carries the new UserId.
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    User objUser = new User();
                    userpax.user.FirstName = userpax.user.FirstName != null ? userpax.user.FirstName.ToUpper() : userpax.user.FirstName;
                    userpax.user.LastName = userpax.user.LastName != null ? userpax.user.LastName.ToUpper() : userpax.user.LastName;

                    // The new User() created above is replaced by this reference.
                    objUser = userpax.user;
                    objUser.Email = objUser.Email == null ? "" : objUser.Email;
                    objUser.DisplayName = userpax.user.FirstName;
                    objUser.UserTypeId = FetchUserTypeIdByName(En_CustomerTypes.PAX);
                    objUser.CreatedOn = System.DateTime.Now;
                    objUser.FamilyMemberid = userpax.user.FamilyMemberid;
                    // The helpdesk id is read from the HelpDeskLogin session key when that key is
                    // present.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLogin.ToString()) != null)
                    {
                        spCheckHelpDeskLoginDetail_Result HelpDeskLogin = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLogin.ToString());
                        if (HelpDeskLogin != null)
                        {
                            objUser.HelpDeskId = (int?)HelpDeskLogin.HelpDeskId;
                        }
                    }
                    db.User.Add(objUser);
                    // SaveChanges fills objUser.UserId, which the preference and document rows
                    // below need as their foreign key.
                    db.SaveChanges();
                    // A preference is stored only when it has a loyalty number. Flight and Hotel
                    // preferences also need an airline or a hotel chain, while any other service
                    // type is stored with just the number. The userpax.UserPreference instance
                    // itself is the one added.
                    if (!string.IsNullOrEmpty(userpax.UserPreference.LoyalityProgramNumber))
                    {
                        UserPreference Pref = new UserPreference();
                        Pref = userpax.UserPreference;
                        Pref.UserId = objUser.UserId;
                        if (userpax.UserPreference.ServiceType == "Flight" || userpax.UserPreference.ServiceType == "Hotel")
                        {
                            if (!string.IsNullOrEmpty(userpax.UserPreference.Airline) || !string.IsNullOrEmpty(userpax.UserPreference.HotelChain))
                            {
                                db.UserPreference.Add(Pref);
                                db.SaveChanges();
                            }
                        }
                        else
                        {
                            db.UserPreference.Add(Pref);
                            db.SaveChanges();
                        }
                    }
                    // The document is added only when number and type are both present. Its
                    // country of issue comes from the user's CountryCode.
                    if (!string.IsNullOrEmpty(userpax.userDocument.DocumentNumber) && !string.IsNullOrEmpty(userpax.userDocument.DocumentType))
                    {
                        UserDocument Doc = new UserDocument();
                        Doc = userpax.userDocument;
                        Doc.UserId = objUser.UserId;
                        Doc.CountryOfIssue = userpax.user.CountryCode;
                        db.UserDocument.Add(Doc);
                        db.SaveChanges();
                    }

                    return "Profile Added Successfully_" + objUser.UserId;
                }
            }
            catch (Exception ex)
            {
               Log.Error("Error in AddPassenger", ex);
                // The error is logged and the inner exception's message, or the outer one, is
                // returned. Rows saved before the failure stay stored.
                return ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }

        }

        /// <summary>
        /// Fetches the Family Member List for Autocomplete
        /// </summary>
        /// <param name="term"></param>
        /// <param name="CorporateId"></param>
        /// <returns></returns>
        public static JsonResult FetchFamilyMemberForAutocomplete(string term,int CorporateId)
        {
            // Returns candidates for a family link: users of the corporate, of type TAC or PAX,
            // not yet linked (FamilyMemberid is null), whose first or last name contains term
            // regardless of case. Whole User entities are returned as JSON.
            using (STPEntities db = new STPEntities())
            {
                var data = db.User.Where(x => (x.FirstName.ToLower().Contains(term.ToLower()) || x.LastName.ToLower().Contains(term.ToLower())) && x.CorporateId == CorporateId && x.FamilyMemberid == null && (x.UserTypeId== (int)En_CustomerTypes.TAC || x.UserTypeId == (int)En_CustomerTypes.PAX)).ToList();
                return new JsonResult(data);
            }
        }

        /// <summary>
        /// Fetches the Client List for Autocomplete
        /// </summary>
        /// <param name="ClientType"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public static JsonResult FetchClientAutocomplete(string ClientType, string term)
        {
            // Returns "Name_Id" strings for names that contain term. Only the Corporate and
            // SubAgency results depend on the session, and unknown client types return a JSON
            // null.
            int languageid = CommonBL.GetLanguageId();
            List<String> List = new List<String>();
            using (STPEntities db = new STPEntities())
            {
                if (ClientType == "Corporate")
                {
                    int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));

                    var data = from l in db.vw_Corporate
                               where l.LanguageId == languageid && l.CompanyName.Contains(term)
                               select l.CompanyName + "_" + l.CorporateId.ToString().TrimStart().TrimEnd();
                    // Users whose group type is outside this list see only the corporates linked
                    // to them in Corporate_User_Link; the four listed types see all corporates.
                    // The UserGroup session value must be present.
                    string[] types = { "TAC", "TAM", "SA", "DA" };
                    int[] CorporateIds = null;
                    UserGroup UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                    if (!types.Contains(UserGroup.GroupType))
                    {
                        // The linked ids are loaded into memory first and then used as a Contains
                        // list in the query that replaces the first one.
                        CorporateIds = db.Corporate_User_Link.Where(x => x.UserId == UserId).ToList().Select(y => y.CorporateId).ToArray();
                        data = from l in db.vw_Corporate
                               where (l.LanguageId == languageid && l.CompanyName.Contains(term) && CorporateIds.Contains(l.CorporateId))

                               select l.CompanyName + "_" + l.CorporateId.ToString().TrimStart().TrimEnd();

                    }
                    if (data != null)
                    {
                        List = data.ToList();

                    }
                    return new JsonResult(List);
                }
                else if (ClientType == "SubAgency")
                {
                    int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));

                    var data = from l in db.vw_SubAgency
                               where l.LanguageId == languageid && l.AgencyName.Contains(term)
                               select l.AgencyName + "_" + l.SubAgencyId.ToString().TrimStart().TrimEnd();
                    string[] types = { "TAC", "TAM", "SA", "DA" };
                    int[] SubAgencyIds = null;
                    UserGroup UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                    if (!types.Contains(UserGroup.GroupType))
                    {
                        // Restricted users see only the sub-agency stored in the MASubagencyId
                        // session key; without that key the id used is 0.
                        int subid = 0;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.MASubagencyId.ToString()) != null)
                        {
                            subid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.MASubagencyId.ToString()));
                        }
                        SubAgencyIds = new int[1];
                        SubAgencyIds[0] = subid;

                    }


                    if (SubAgencyIds != null)
                    {
                        data = from l in db.vw_SubAgency
                               where (l.LanguageId == languageid && l.AgencyName.Contains(term) && SubAgencyIds.Contains(l.SubAgencyId))
                               select l.AgencyName + "_" + l.SubAgencyId.ToString().TrimStart().TrimEnd();
                    }
                    List = data.ToList();
                    return new JsonResult(List);
                }
                else if (ClientType == "CustomerGroup")
                {
                    try
                    {
                        // Groups are loaded in full and filtered in memory by a case-insensitive
                        // name match. Any exception, such as a null name, yields a single "No
                        // Record Found!" entry; branches below work the same way.
                        List<CorporateAgencyGroup> Data = CorporateAgencyGroupBL.FetchAll();
                        if (Data != null)
                        {
                            Data = Data.Where(x => x.GroupName.ToLower().Contains(term.ToLower())).ToList();
                            List = Data.Select(f => f.GroupName + "_" + f.GroupID.ToString().TrimStart().TrimEnd()).ToList();
                        }
                    }
                    catch
                    {
                        List.Add("No Record Found!");
                    }
                    return new JsonResult(List);
                }
                else if (ClientType == "Branch")
                {
                    try
                    {
                        List<BranchMaster> Data = BranchMasterBL.FetchAll();
                        if (Data != null)
                        {
                            Data = Data.Where(x => x.BranchName.ToLower().Contains(term.ToLower())).ToList();
                            List = Data.Select(f => f.BranchName + "_" + f.BranchId.ToString().TrimStart().TrimEnd()).ToList();
                        }
                    }
                    catch
                    {
                        List.Add("No Record Found!");
                    }
                    return new JsonResult(List);
                }
                else
                {
                    List.Add("No Record Found!");
                    return new JsonResult(null);
                }
            }
        }

        /// <summary>
        /// Fetches the Client List for Autocomplete
        /// </summary>
        /// <param name="ClientType"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public static JsonResult FetchClientAutocompleteB2B(string ClientType, string term)
        {
            // Works like FetchClientAutocomplete, but the unrestricted group types are TAC, TAM,
            // SA and TAA, and results are further narrowed to the signed-in user's branch.
            int languageid = CommonBL.GetLanguageId();
            List<String> List = new List<String>();
            int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
            UserGroup UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            string[] types = { "TAC", "TAM", "SA", "TAA" };
            
            using (STPEntities db = new STPEntities())
            {
                string BranchName = null;
                // The user's branch id is read from the User table. When it is set and positive,
                // its BranchName becomes an extra filter on the view's BranchName column.
                int ? UserBranchId = db.User.Where(x => x.UserId == UserId).FirstOrDefault().Branchid;
                if(UserBranchId != null && UserBranchId > 0)
                {
                    BranchName = db.BranchMaster.Where(x => x.BranchId == UserBranchId).FirstOrDefault().BranchName;
                }

                if (ClientType == "Corporate")
                {
                    int[] CorporateIds = null;
                    // Filters are added to the query one at a time and run as a single SQL
                    // statement at ToList.
                    var data = db.vw_Corporate.Where(x => x.LanguageId == languageid && x.CompanyName.Contains(term) );
                    if (!types.Contains(UserGroup.GroupType))
                    {
                        CorporateIds = db.Corporate_User_Link.Where(x => x.UserId == UserId).ToList().Select(y => y.CorporateId).ToArray();
                        
                    }
                    if (CorporateIds != null)
                    {
                        data = data.Where(z => CorporateIds.Contains(z.CorporateId));
                    }
                    if (!string.IsNullOrEmpty(BranchName))
                    {
                        data = data.Where(z => z.BranchName == BranchName);
                    }
                    List = data.Select(y => y.CompanyName + "_" + y.CorporateId.ToString().TrimStart().TrimEnd()).ToList();
                    return new JsonResult(List);
                }
                else if (ClientType == "SubAgency")
                {
                    int[] SubAgencyIds = null;
                    var data = db.vw_SubAgency.Where(x => x.LanguageId == languageid && x.AgencyName.Contains(term) );
                    if (!types.Contains(UserGroup.GroupType))
                    {
                        // Here the sub-agency restriction applies only when MASubagencyId is in
                        // the session; without that key, a restricted user is not narrowed by
                        // sub-agency.
                        int subid = 0;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.MASubagencyId.ToString()) != null)
                        {
                            subid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.MASubagencyId.ToString()));
                            SubAgencyIds = new int[1];
                            SubAgencyIds[0] = subid;
                        }
                    }
                    if (SubAgencyIds != null)
                    {
                        data = data.Where(z => SubAgencyIds.Contains(z.SubAgencyId));
                    }
                    if (!string.IsNullOrEmpty(BranchName))
                    {
                        data = data.Where(z => z.BranchName == BranchName);
                    }
                    List = data.Select(y => y.AgencyName + "_" + y.SubAgencyId.ToString().TrimStart().TrimEnd()).ToList();
                    return new JsonResult(List);
                }
                else
                {
                    List.Add("No Record Found!");
                    return new JsonResult(null);
                }
            }
        }
        /// <summary>
        /// Returns the name of a corporate or sub-agency by id. A positive CorprateId takes
        /// precedence over SubagencyId, and when neither is positive the result is an empty string.
        /// A positive id with no row for the current language makes FirstOrDefault return null, and
        /// reading its name then throws.
        /// </summary>
        public static string FetchClientNameById(int? SubagencyId, int? CorprateId)
        {
            int languageid = CommonBL.GetLanguageId();
            using (STPEntities db = new STPEntities())
            {
                if (CorprateId !=null && CorprateId>0)
                {
                    return db.vw_Corporate.Where(x => x.CorporateId == CorprateId && x.LanguageId == languageid).FirstOrDefault().CompanyName;
                }
                else if (SubagencyId != null && SubagencyId > 0)
                {
                    return db.vw_SubAgency.Where(x => x.SubAgencyId == SubagencyId && x.LanguageId == languageid).FirstOrDefault().AgencyName;
                }
                else
                    return "";
            }
        }
        #endregion
    }
}
