/*
 * Creates and updates user records through the STPEntities context, keeping each user's corporate
 * links in step and writing a corporate audit row. Add builds a new User from the model, takes the
 * client IP and any help-desk id from the current request and session, and inserts it inside a
 * transaction. For corporate customers it saves early to obtain the generated id, adds the link
 * and logs the change over a separate SQL connection. After commit it may send the profile to the
 * back office and add a travel document. Edit loads an existing user, overwrites its fields,
 * reconciles corporate links against a list of corporate ids, and saves once. Both methods read
 * HttpContextHelper.Current, so they need a live request with a session.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Users;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using VALDEDOR.BackOffice;

namespace VALDEDOR.Users
{

    public static partial class UsersBL
    {
        /// <summary>
        /// UniqueID must be a Guid string, and FirstName and LastName must be non-null because they
        /// are uppercased. Integer ids of zero, and empty strings, on the model mean "not supplied"
        /// and leave the entity's default.
        /// </summary>
        public static void Add(UsersModel objUsersModel, En_CustomerTypes CustomerType, string UniqueID)
        {
            using (STPEntities context = new STPEntities())
            {
                using (var dbTransaction = context.Database.BeginTransaction())
                {
                // Runs before the try, so a malformed UniqueID throws FormatException without
                // reaching the explicit Rollback; the using block disposes the uncommitted
                // transaction.
                Guid objUserGUID = Guid.Parse(UniqueID);
                try
                {
                    User objUser = new User();
                    objUser.UserUniqueId = objUserGUID;
                    objUser.CompanyName = objUsersModel.CompanyName;
                    // A DepartmentId of zero or below leaves Department unset.
                    if (objUsersModel.DepartmentId > 0)
                    { objUser.Department = objUsersModel.DepartmentId; }
                    objUser.UserTypeId = objUsersModel.UserTypeId;
                    objUser.FirstName = objUsersModel.FirstName.ToUpper();
                    objUser.LastName = objUsersModel.LastName.ToUpper();


                    if (!string.IsNullOrEmpty(objUsersModel.DisplayName))
                        objUser.DisplayName = objUsersModel.DisplayName;
                    else
                    {
                        // With FirstName "ann", LastName "lee" and no DisplayName, the names are
                        // already uppercased above, giving "ANN LEE".
                        objUser.DisplayName = (objUser.FirstName + " " + objUser.LastName);
                    }

                    objUser.Email = objUsersModel.Email;
                    objUser.Country_Dial_Code = objUsersModel.Country_Dial_Code;
                    objUser.Area_Dial_Code = objUsersModel.Area_Dial_Code;
                    objUser.Phone = objUsersModel.Phone;
                    objUser.CityCode = objUsersModel.CityCode;
                    objUser.CountryCode = objUsersModel.CountryCode;
                    objUser.Address1 = objUsersModel.Address1;
                    objUser.Address2 = objUsersModel.Address2;
                    objUser.IsImport = objUsersModel.IsImport;
                    objUser.LoginIdetifier = objUsersModel.LoginIdetifier;
                    objUser.LoginType = objUsersModel.LoginType;
                    objUser.UpdatePWDdate = DateTime.Now;
                    objUser.EmployeeNo = objUsersModel.EmployeeNo;
                    // Stored as one comma-joined column: branch ids [3, 7] become "3,7", and a
                    // null list becomes an empty string.
                    objUser.BranchIds = objUsersModel.BranchIds != null ? string.Join(",", objUsersModel.BranchIds) : ""; ;
                    if (!string.IsNullOrEmpty(objUsersModel.OAuth2ID))
                    {
                        objUser.OAuth2ID = objUsersModel.OAuth2ID;
                    }
                    //User object model start

                    if (objUsersModel.SubAgencyId != 0)
                    {
                        objUser.SubAgencyId = objUsersModel.SubAgencyId;
                    }

                    if (objUsersModel.CorporateId != 0)
                    {
                        objUser.CorporateId = objUsersModel.CorporateId;
                    }

                    if (objUsersModel.LevelId != 0)
                    {
                        objUser.LevelId = objUsersModel.LevelId;
                    }

                    if (!string.IsNullOrEmpty(objUsersModel.Title))
                    {
                        objUser.Title = objUsersModel.Title;
                    }

                    if (!string.IsNullOrEmpty(objUsersModel.Gender))
                    { objUser.Gender = objUsersModel.Gender; }

                    // DOB is only copied when present, so a null on the model never overwrites the
                    // entity's value.
                    if (objUsersModel.DOB != null)
                    { objUser.DOB = objUsersModel.DOB; }

                    objUser.StaffID = objUsersModel.StaffID;
                    objUser.UmbrellaID = objUsersModel.UmbrellaID;
                    objUser.Nationality = objUsersModel.Nationality;
                    objUser.Mobile = objUsersModel.Mobile;
                    objUser.MealPerf = objUsersModel.MealPref;
                    objUser.SeatPref = objUsersModel.SeatPref;
                    objUser.SabreprofileID = objUsersModel.SabreProfileID;
                    if (objUsersModel.UserGroupId > 0)
                    {
                        objUser.UserGroupid = objUsersModel.UserGroupId;
                    }
                    objUser.ReportingTo = objUsersModel.ReportingTo;

                    objUser.SabreprofileID = objUsersModel.SabreProfileID;
                    objUser.Relationship = objUsersModel.Relationship;
                    objUser.FamilyMemberid = objUsersModel.FamilyMemberid;
                    objUser.ApprovalCode = objUsersModel.ApprovalCode;
                    objUser.RejectCode = objUsersModel.RejectCode;
                    objUser.ConsultantID = objUsersModel.ConsultantID;
                    //User object model end



                    string ApplicationIP_Address = "";
                    // An IP lookup failure is swallowed and the user is stored with an empty
                    // IPAddress instead of aborting the insert.
                    try
                    {
                        ApplicationIP_Address = Utility.GetClientIPAddress();
                    }
                    catch
                    {
                        ApplicationIP_Address = "";
                    }

                    objUser.IPAddress = ApplicationIP_Address;

                    // The session key's presence marks a help-desk login; HelpDeskId is copied
                    // only if the stored JSON also deserializes to a non-null result.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Is_HelpDesk_Login.ToString()) != null)
                    {
                        var spCheckHelpDeskLoginDetail_Result =
                            SessionHelper.GetObjectFromJson<MELTAFEN.Models.spCheckHelpDeskLoginDetail_Result>(En_Session.Is_HelpDesk_Login.ToString());

                        if (spCheckHelpDeskLoginDetail_Result != null)
                        {
                            objUser.HelpDeskId = spCheckHelpDeskLoginDetail_Result.HelpDeskId;
                        }
                    }

                    objUser.CreatedOn = DateTime.Now;

                    // An unauthenticated request with no identity name records CreatedBy as an
                    // empty string.
                    objUser.CreatedBy = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;

                    objUser.LoginIdetifier = objUsersModel.LoginIdetifier;
                    objUser.LoginType = objUsersModel.LoginType;

                    // Only tracks the entity; nothing is written until SaveChanges, and UserId
                    // stays unassigned until then.
                    context.User.Add(objUser);

                    if (CustomerType == En_CustomerTypes.Customer_Corporate)
                    {
                        // Read before the new link is added, so this list holds only the
                        // corporate's existing members.
                        List<Corporate_User_Link> lstCorporateUser_Link = context.Corporate_User_Link.Where(x => x.CorporateId == objUsersModel.CorporateId).ToList();
                        string CorporateOldUser = "";
                        string CorporateNewUser = "";
                        string OldUsersValue = "";
                        string NewUsersValue = "";
                        // The corporate's company name becomes the audit row's MainRecord.
                        string StrCorName = CorporateBL.FetchselectedCorporate(objUsersModel.CorporateId).CompanyName;
                        foreach (Corporate_User_Link objval in lstCorporateUser_Link)
                        {
                            if (string.IsNullOrEmpty(CorporateOldUser))
                            {
                                CorporateOldUser = FetchDisplayNameByUserId(Convert.ToInt32(objval.UserId));
                            }
                            else
                            {
                                CorporateOldUser += "," + FetchDisplayNameByUserId(Convert.ToInt32(objval.UserId));
                            }
                        }

                        if (string.IsNullOrEmpty(CorporateNewUser))
                        {
                            CorporateNewUser = Convert.ToString(objUsersModel.UserId);
                        }
                        else
                        {
                            CorporateNewUser += "," + Convert.ToString(objUsersModel.UserId);
                        }


                        if (!string.IsNullOrEmpty(CorporateOldUser))
                        {
                            CorporateNewUser = CorporateOldUser + "," + CorporateNewUser;
                        }

                        // Both strings are rebuilt as comma-separated user ids: existing links for
                        // users 4 and 9 with model UserId 12 give CorporateOldUser "4,9" and
                        // CorporateNewUser "4,9,12".
                        if (lstCorporateUser_Link != null)
                        {
                            CorporateOldUser = "";
                            CorporateNewUser = "";
                            foreach (Corporate_User_Link objval in lstCorporateUser_Link)
                            {
                                if (string.IsNullOrEmpty(CorporateOldUser))
                                {
                                    CorporateOldUser = Convert.ToString(objval.UserId);
                                }
                                else
                                {
                                    CorporateOldUser += "," + Convert.ToString(objval.UserId);
                                }
                            }

                            if (string.IsNullOrEmpty(CorporateNewUser))
                            {
                                CorporateNewUser = Convert.ToString(objUsersModel.UserId);
                            }
                            else
                            {
                                CorporateNewUser += "," + Convert.ToString(objUsersModel.UserId);
                            }


                            if (!string.IsNullOrEmpty(CorporateOldUser))
                            {
                                CorporateNewUser = CorporateOldUser + "," + CorporateNewUser;
                            }

                            // The user is saved inside the transaction first, so the link uses the
                            // new entity's generated id.
                            context.SaveChanges();
                            Corporate_User_Link c_u = new Corporate_User_Link();
                            c_u.CorporateId = objUsersModel.CorporateId;
                            // objUser.UserId is filled in by the SaveChanges just above; without
                            // that save the link would get an unassigned id.
                            c_u.UserId = objUser.UserId;
                            context.Corporate_User_Link.Add(c_u);
                            if (!string.IsNullOrEmpty(CorporateNewUser))
                            {
                                // Each id is parsed with Convert.ToInt32 and resolved to a display
                                // name, so "4,9,12" becomes three names joined with commas in the
                                // same order.
                                foreach (string itemval in CorporateNewUser.Split(','))
                                {
                                    if (string.IsNullOrEmpty(NewUsersValue))
                                    {
                                        NewUsersValue = FetchDisplayNameByUserId(Convert.ToInt32(itemval));
                                    }
                                    else
                                    {
                                        NewUsersValue += "," + FetchDisplayNameByUserId(Convert.ToInt32(itemval));
                                    }
                                }
                            }

                            // OldUsersValue lists the members before this insert, giving the audit
                            // row a before/after pair.
                            if (!string.IsNullOrEmpty(CorporateOldUser))
                            {
                                foreach (string itemval in CorporateOldUser.Split(','))
                                {
                                    if (string.IsNullOrEmpty(OldUsersValue))
                                    {
                                        OldUsersValue = FetchDisplayNameByUserId(Convert.ToInt32(itemval));
                                    }
                                    else
                                    {
                                        OldUsersValue += "," + FetchDisplayNameByUserId(Convert.ToInt32(itemval));
                                    }
                                }
                            }


                            // The audit row is written only when at least one display name was
                            // gathered for the new member list.
                            if (!string.IsNullOrEmpty(NewUsersValue))
                            {
                                // Uses its own connection from the ApplicationServices connection
                                // string, so this insert is not part of dbTransaction and stays
                                // written even if the transaction later rolls back.
                                using (SqlConnection Conn = new SqlConnection(ConfigurationManager.ConnectionStrings["ApplicationServices"].ConnectionString))
                                {
                                    using (SqlCommand sqlCmd = Conn.CreateCommand())
                                    {
                                        // The action is 'Insert' when the corporate had no earlier
                                        // members and 'Update' when it did; the other values are
                                        // identical.
                                        if (string.IsNullOrEmpty(OldUsersValue))
                                        {
                                            sqlCmd.CommandText = "INSERT INTO AuditLog(Module,MainRecord,Fields,NewValue,OldValue,ActionPerformed,[Source],UserName,ReferenceID,ActionDate,IPAddress)" +
                                                                  "VALUES('Corporate', @MainRecord, 'CorporateAdmin', @NewValue, @OldValue, 'Insert', 'Admin Entry', @UserName, @ReferenceID, GETDATE(), @IPAddress)";
                                        }
                                        else
                                        {
                                            sqlCmd.CommandText = "INSERT INTO AuditLog(Module,MainRecord,Fields,NewValue,OldValue,ActionPerformed,[Source],UserName,ReferenceID,ActionDate,IPAddress)" +
                                                                  "VALUES('Corporate', @MainRecord, 'CorporateAdmin', @NewValue, @OldValue, 'Update', 'Admin Entry', @UserName, @ReferenceID, GETDATE(), @IPAddress)";
                                        }

                                        // Null values become empty strings, or DBNull for
                                        // ReferenceID, since AddWithValue cannot send a C# null.
                                        sqlCmd.Parameters.AddWithValue("@MainRecord", (object)StrCorName ?? "");
                                        sqlCmd.Parameters.AddWithValue("@NewValue", (object)NewUsersValue ?? "");
                                        sqlCmd.Parameters.AddWithValue("@OldValue", (object)OldUsersValue ?? "");
                                        sqlCmd.Parameters.AddWithValue("@UserName", (object)objUser.CreatedBy ?? "");
                                        sqlCmd.Parameters.AddWithValue("@ReferenceID", (object)objUser.CorporateId ?? DBNull.Value);
                                        sqlCmd.Parameters.AddWithValue("@IPAddress", (object)objUser.IPAddress ?? "");

                                        Conn.Open();
                                        sqlCmd.ExecuteNonQuery();
                                        Conn.Close();
                                    }
                                }
                            }
                        }
                    }

                    // Flushes the user for non-corporate customers and the new corporate link for
                    // corporate ones.
                    context.SaveChanges();

                    // Everything below runs after commit, so the back-office update and the
                    // document insert are saved by their own SaveChanges calls outside this
                    // transaction.
                    dbTransaction.Commit();

                    // The profile is pushed only when the BackOffice_Provider setting equals this
                    // exact string and the user's group type is TAC or TAM.
                    if (Shared.Value("BackOffice_Provider") == "STFS")
                    {
                        //If user is created by TAC or TAM then  sent the profile to Backoffice provider
                        string currentUsergrouptype = UserGroupBL.FetchUserGroupById(objUsersModel.UserGroupId).GroupType;
                        string requestXml = string.Empty;

                        if (currentUsergrouptype == En_UserGroupTypes.TAC.ToString() || currentUsergrouptype == En_UserGroupTypes.TAM.ToString())
                        {

                            requestXml = ProfileBL.GetRQ(objUser, "", false);

                            if (!string.IsNullOrEmpty(requestXml))
                            {
                                // A non-empty reply is parsed as an integer profile id;
                                // non-numeric text throws FormatException into the catch below.
                                string returnValue = BackOfficeBL.SetProfile(requestXml);
                                if (!string.IsNullOrEmpty(returnValue))
                                {
                                    objUser.BackOfficeProfileId = Convert.ToInt32(returnValue);
                                    context.User.Update(objUser);
                                    context.SaveChanges();
                                }
                            }
                        }
                    }

                    // Copies the generated id back onto the caller's model so it can use the new
                    // user's id after Add returns.
                    objUsersModel.UserId = objUser.UserId;


                    var objUserDoc = new UserDocument();

                    // A document row is added only when type, number, expiry date and country of
                    // issue are all present; missing any one skips it silently.
                    if ((!string.IsNullOrEmpty(objUsersModel.DocumentType)) && (!string.IsNullOrEmpty(objUsersModel.DocumentNumber)))
                    {
                        if ((objUsersModel.DocumentExpireDate != null) && (!string.IsNullOrEmpty(objUsersModel.DocumentCountryOfIssue)))
                        {
                            objUserDoc.UserId = objUser.UserId;
                            if (!string.IsNullOrEmpty(objUsersModel.SAPTripID))
                            {
                                objUserDoc.SAPTripID = objUsersModel.SAPTripID;
                            }
                            objUserDoc.DocumentType = objUsersModel.DocumentType;
                            objUserDoc.DocumentNumber = objUsersModel.DocumentNumber;
                            objUserDoc.DocumentExpDate = objUsersModel.DocumentExpireDate;
                            objUserDoc.CountryOfIssue = objUsersModel.DocumentCountryOfIssue;

                            context.UserDocument.Add(objUserDoc);
                            context.SaveChanges();
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Callers receive a plain Exception carrying only the original message; the
                    // original exception type and stack are not kept.
                    dbTransaction.Rollback();
                    throw new Exception(ex.Message);
                }
                }
            }
        }

        /// <summary>
        /// Unlike Add, names are stored as given rather than uppercased, and DisplayName is not
        /// defaulted. Title, Gender, LevelId and ReportingTo are overwritten even when empty or
        /// zero, while DOB, DocumentExpireDate and UserGroupid change only when supplied. The user
        /// is fetched through FetchUserById rather than this context, so it is attached here before
        /// saving.
        /// </summary>
        public static void Edit(UsersModel objUsersModel, En_CustomerTypes CustomerType, List<string> lstCorporate = null, bool Is_Membership_User = true)
        {
            using (STPEntities context = new STPEntities())
            {
                User objUser = UsersBL.FetchUserById(objUsersModel.UserId);

                if (Is_Membership_User)
                {
                    bool isNewEmailAdd = objUser.Email != objUsersModel.Email;

                }

                // A null company name is stored as an empty string rather than null.
                objUser.CompanyName = objUsersModel.CompanyName == null ? "" : objUsersModel.CompanyName;

                objUser.FirstName = objUsersModel.FirstName;
                objUser.LastName = objUsersModel.LastName;
                objUser.DisplayName = objUsersModel.DisplayName;
                objUser.Email = objUsersModel.Email;
                objUser.CountryCode = objUsersModel.CountryCode;
                objUser.CityCode = objUsersModel.CityCode;
                objUser.Country_Dial_Code = objUsersModel.Country_Dial_Code;
                objUser.Area_Dial_Code = objUsersModel.Area_Dial_Code;
                objUser.Phone = objUsersModel.Phone;
                objUser.Address1 = objUsersModel.Address1;
                objUser.Address2 = objUsersModel.Address2;
                objUser.DocumentNumber = objUsersModel.DocumentNumber;

                objUser.Title = objUsersModel.Title;

                objUser.Gender = objUsersModel.Gender;

                if (objUsersModel.DOB != null)
                { objUser.DOB = objUsersModel.DOB; }

                if (objUsersModel.DocumentExpireDate != null)
                { objUser.DocumentExpireDate = objUsersModel.DocumentExpireDate; }

                objUser.ReportingTo = objUsersModel.ReportingTo;

                objUser.LevelId = objUsersModel.LevelId;

                if (objUsersModel.UserGroupId > 0)
                {
                    objUser.UserGroupid = objUsersModel.UserGroupId;
                }

                if (HttpContextHelper.Current.Session.GetString(En_Session.Is_HelpDesk_Login.ToString()) != null)
                {
                    var spCheckHelpDeskLoginDetail_Result =
                        SessionHelper.GetObjectFromJson<MELTAFEN.Models.spCheckHelpDeskLoginDetail_Result>(En_Session.Is_HelpDesk_Login.ToString());

                    if (spCheckHelpDeskLoginDetail_Result != null)
                    {
                        objUser.HelpDeskId = spCheckHelpDeskLoginDetail_Result.HelpDeskId;
                    }
                }

                objUser.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objUser.ModifiedOn = DateTime.Now;

                // Attach brings the separately loaded entity into this context, and Update marks
                // it modified so every column is written on save.
                context.User.Attach(objUser);
                context.User.Update(objUser);

                if (CustomerType == En_CustomerTypes.Customer_Corporate)
                {
                    // Existing links are selected by user, not by corporate as in Add.
                    List<Corporate_User_Link> lstCorporateUser_Link = context.Corporate_User_Link.Where(x => x.UserId == objUsersModel.UserId).ToList();
                    // lstCorporate is the desired set of corporate ids as strings and is changed
                    // in place. With existing links to 2 and 5 and lstCorporate ["5","8"], link 5
                    // is kept and its id removed from the list, link 2 is deleted, and the
                    // remaining "8" becomes a new link.
                    if (lstCorporate != null)
                    {
                        foreach (Corporate_User_Link i_corporateUser in lstCorporateUser_Link)
                        {
                            if (lstCorporate != null)
                            {
                                if (lstCorporate.Contains(i_corporateUser.CorporateId.ToString()))
                                {
                                    lstCorporate.Remove(i_corporateUser.CorporateId.ToString());
                                }
                                else
                                {
                                    context.Corporate_User_Link.Attach(i_corporateUser);
                                    context.Corporate_User_Link.Remove(i_corporateUser);
                                }
                            }
                        }
                        if (lstCorporateUser_Link != null)
                        {
                            foreach (string i_Corporate in lstCorporate)
                            {
                                Corporate_User_Link c_u = new Corporate_User_Link();
                                // Every remaining entry must be an integer string; int.Parse
                                // throws FormatException otherwise, before anything is saved.
                                c_u.CorporateId = int.Parse(i_Corporate);
                                c_u.UserId = objUsersModel.UserId;
                                context.Corporate_User_Link.Add(c_u);
                            }
                        }
                    }
                    else
                    {
                        // A null lstCorporate means no corporates, so every link this user has is
                        // deleted.
                        if (lstCorporateUser_Link != null)
                        {
                            foreach (Corporate_User_Link i_corporateUser in lstCorporateUser_Link)
                            {
                                context.Corporate_User_Link.Attach(i_corporateUser);
                                context.Corporate_User_Link.Remove(i_corporateUser);
                            }
                        }
                    }
                }

                // The only save in Edit; the user update, link deletions and link inserts are sent
                // together, and EF Core applies them in one transaction by default.
                context.SaveChanges();
            }
        }
    }
}
