/*
 * Pushes local user records to an external traveller-profile service and keeps the local record in
 * step. Each sync action looks up a user and resolves a branch PCC through the user's corporate or
 * sub-agency. It then loads the user's documents and preferences and calls
 * ProfileSynchronization.Update when a SabreprofileID already exists, or Create otherwise. On a
 * reply containing "success", the last comma-separated part of the reply becomes the
 * SabreprofileID and IsSync and SyncDate are set inside a transaction. Sync actions disable the
 * IsModifiedUpdateUser trigger first and re-enable it in a finally block, and every outcome goes
 * through CreateProfileSyncLogDetail.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using ObbeMex;
using ObbeMex.Air.Sabre;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// Every action returns a plain string: results, "not found" texts and exception messages all
    /// come back the same way rather than as status codes.
    /// </summary>
    public class ProfileSyncController : ControllerBase
    {
        /// <summary>
        /// Both routes reach this parameterless bulk action, which syncs every user returned by the
        /// stored procedure.
        /// </summary>
        [HttpGet("api/ProfileSync")]
        [HttpGet("api/ProfileSync/ProfileSync")]
        public string ProfileSync()
        {
            string strResult = string.Empty;
            string strCountryCode = "";

            // Read before the try, so a failure loading portal settings is not caught by this
            // method.
            vw_PortalSettings objSetting = PortalSettingsBL.FetchByLanguage(En_Language.English);

            strCountryCode = objSetting.CountryCode;
            List<ProfileSyncDetail> lstProfileSyncDetail = new List<ProfileSyncDetail>();
            try
            {
                // One context is shared by the whole batch and handed to GetWSResponse for each
                // user.
                STPEntities ctx = new STPEntities();
                // While the trigger is disabled, the User updates made during the sync do not fire
                // IsModifiedUpdateUser; the finally below re-enables it even when the batch
                // throws.
                ctx.ExecuteStoreCommand("ALTER TABLE [User] DISABLE TRIGGER [IsModifiedUpdateUser]");
                try
                {
                List<MELTAFEN.Models.usp_GetProfileSyncUserDetail_Result> lstUsers = ctx.usp_GetProfileSyncUserDetail().ToList();
                if (lstUsers != null)
                {
                    // Each user is synced in its own try, so one failure records its message and
                    // the loop moves on. Afterwards strResult holds only the last user's outcome,
                    // and that is what the action returns.
                    foreach (var objUser in lstUsers.ToList())
                    {
                        try
                        {
                            if (ctx == null)
                            { ctx = new STPEntities(); }
                            strResult = GetWSResponse(ctx, objUser, strCountryCode);
                        }
                        catch (Exception ex)
                        {
                            strResult = ex.Message.ToString();
                        }
                        // IsSuccess uses the same case-insensitive "success" test that decides
                        // whether the profile id is saved, so the log and the database agree.
                        lstProfileSyncDetail.Add(new ProfileSyncDetail { UserName = objUser.DisplayName, Message = strResult, IsSuccess = strResult.ToLower().Contains("success") });
                    }

                    // One log file covers the whole batch; an empty user list still writes a file
                    // with no entries and leaves the returned string empty.
                    CreateProfileSyncLogDetail(lstProfileSyncDetail);
                }
                else
                {
                    strResult = "No User Found.";
                }
                }
                finally
                {
                    // If re-enabling the trigger itself throws, the outer catch returns that
                    // message instead of the batch result.
                    ctx.ExecuteStoreCommand("ALTER TABLE [User] ENABLE TRIGGER [IsModifiedUpdateUser]");
                }
            }
            catch (Exception ex)
            {
                strResult = ex.Message.ToString();
            }
            return strResult;
        }

        /// <summary>
        /// Syncs one user by id, passing an empty country code to Create and Update, unlike the
        /// user-name overload. The catch sits outside the using, so on an exception the finally
        /// re-enables the trigger and the context is disposed before the message is returned.
        /// </summary>
        [HttpGet]
        public string ProfileSync(int userId)
        {
            // Fetch UserData 
            string strResult = string.Empty;
            strResult = "Profile Created";

            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.ExecuteStoreCommand("ALTER TABLE [User] DISABLE TRIGGER [IsModifiedUpdateUser]");
                    try
                    {
                    User objUser = db.User.Where(c => c.UserId == userId).FirstOrDefault();
                    if (objUser != null)
                    {
                        // A UserGroupid with no matching row makes FirstOrDefault return null, and
                        // reading GroupType then throws into the catch.
                        var groupTypeForUserId = db.UserGroup.Where(x => x.Usergroupid == objUser.UserGroupid).FirstOrDefault().GroupType;
                        // TVL is the default, so CRT, CRA and any group type not listed get TVL;
                        // only TAC and TAM give AGT.
                        string strAgentType = "TVL";
                        if (groupTypeForUserId == "CRT" || groupTypeForUserId == "CRA")
                            strAgentType = "TVL";
                        else if (groupTypeForUserId == "TAC" || groupTypeForUserId == "TAM")
                            strAgentType = "AGT";

                        var strPCC = ""; int BranchId = 0;
                        // The corporate link wins: the sub-agency is consulted only when
                        // CorporateId is null or not positive. If neither yields a branch,
                        // BranchId stays 0 and the result is "PCC not found".
                        if (objUser.CorporateId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.Corporate.Where(x => x.CorporateId == objUser.CorporateId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        else if (objUser.SubAgencyId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.SubAgency.Where(x => x.SubAgencyId == objUser.SubAgencyId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        if (BranchId > 0)
                        {
                            strPCC = db.BranchMaster.Where(x => x.BranchId == BranchId).FirstOrDefault().Pcc;
                            // Documents with a null DocumentType are left out of the profile.
                            List<UserDocument> lstUserDoc = db.UserDocument.Where(x => x.UserId == objUser.UserId && x.DocumentType != null).ToList();
                            List<UserPreference> lstUserPreferences = db.UserPreference.Where(x => x.UserId == objUser.UserId).ToList();

                            // A stored profile id means the remote profile already exists, so it
                            // is updated instead of created again.
                            if (!string.IsNullOrEmpty(objUser.SabreprofileID))
                            {
                                strResult = ProfileSynchronization.Update(objUser, lstUserDoc, lstUserPreferences, strPCC, strAgentType, "");
                            }
                            else
                            {
                                strResult = ProfileSynchronization.Create(objUser, lstUserDoc, lstUserPreferences, strPCC, strAgentType, "");
                            }

                            // Update SabreProfileId With User
                            if (strResult.ToLower().Contains("success"))
                            {
                                // For example, a reply of "Success,AB12" stores "AB12", while a
                                // reply with no comma stores the whole reply. If SaveChanges
                                // throws, Commit is never reached and the transaction is disposed
                                // uncommitted.
                                using (var dbContext = db.Database.BeginTransaction())
                                {
                                    objUser.SabreprofileID = strResult.Split(',').Last();
                                    objUser.IsSync = true;
                                    objUser.SyncDate = DateTime.Now;
                                    db.User.Update(objUser);
                                    db.SaveChanges();
                                    dbContext.Commit();
                                }
                            }
                        }
                        else
                        {
                            strResult = "PCC not found";
                        }
                    }
                    else
                    {
                        strResult = "No User Found.";
                    }
                    List<ProfileSyncDetail> lstUserDetail = new List<ProfileSyncDetail>();
                    // A log entry is written for every outcome, including a missing user, which is
                    // logged under a name such as "UserId-42".
                    lstUserDetail.Add(new ProfileSyncDetail { UserName = objUser != null ? objUser.DisplayName : "UserId-" + userId.ToString(), Message = strResult, IsSuccess = strResult.ToLower().Contains("success") });
                    CreateProfileSyncLogDetail(lstUserDetail);
                    }
                    finally
                    {
                        db.ExecuteStoreCommand("ALTER TABLE [User] ENABLE TRIGGER [IsModifiedUpdateUser]");
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = ex.Message.ToString();
            }
            return strResult;
        }


        /// <summary>
        /// Syncs one user by display name and passes the portal country code to Create and Update.
        /// Here the catch is inside the using, ahead of the finally that re-enables the trigger.
        /// </summary>
        [HttpGet]
        public string ProfileSync(string userName)
        {
            // Fetch UserData 
            string strResult = string.Empty;
            strResult = "Profile Created";
            string strCountryCode = "";

            using (STPEntities db = new STPEntities())
            {
                db.ExecuteStoreCommand("ALTER TABLE [User] DISABLE TRIGGER [IsModifiedUpdateUser]");
                try
                {
                // Only the first user with this DisplayName is synced if several share it.
                User objUser = db.User.Where(c => c.DisplayName == userName).FirstOrDefault();

                // Unlike the bulk action, a failure reading portal settings here is caught and
                // returned as the message.
                vw_PortalSettings objSetting = PortalSettingsBL.FetchByLanguage(En_Language.English);
                strCountryCode = objSetting.CountryCode;

                if (objUser != null)
                {
                    var groupTypeForUserId = db.UserGroup.Where(x => x.Usergroupid == objUser.UserGroupid).FirstOrDefault().GroupType;
                    string strAgentType = "TVL";
                    if (groupTypeForUserId == "CRT" || groupTypeForUserId == "CRA")
                        strAgentType = "TVL";
                    else if (groupTypeForUserId == "TAC" || groupTypeForUserId == "TAM")
                        strAgentType = "AGT";


                    var strPCC = ""; int BranchId = 0;
                    if (objUser.CorporateId.GetValueOrDefault() > 0)
                    {
                        BranchId = db.Corporate.Where(x => x.CorporateId == objUser.CorporateId).FirstOrDefault().BranchId.GetValueOrDefault();
                    }
                    else if (objUser.SubAgencyId.GetValueOrDefault() > 0)
                    {
                        BranchId = db.SubAgency.Where(x => x.SubAgencyId == objUser.SubAgencyId).FirstOrDefault().BranchId.GetValueOrDefault();
                    }
                    if (BranchId > 0)
                    {
                        strPCC = db.BranchMaster.Where(x => x.BranchId == BranchId).FirstOrDefault().Pcc;
                        List<UserDocument> lstUserDoc = db.UserDocument.Where(x => x.UserId == objUser.UserId && x.DocumentType != null).ToList();
                        List<UserPreference> lstUserPreferences = db.UserPreference.Where(x => x.UserId == objUser.UserId).ToList();

                        if (!string.IsNullOrEmpty(objUser.SabreprofileID))
                        {
                            strResult = ProfileSynchronization.Update(objUser, lstUserDoc, lstUserPreferences, strPCC, strAgentType, strCountryCode);
                        }
                        else
                        {
                            strResult = ProfileSynchronization.Create(objUser, lstUserDoc, lstUserPreferences, strPCC, strAgentType, strCountryCode);
                        }

                        // Update SabreProfileId With User
                        if (strResult.ToLower().Contains("success"))
                        {
                            using (var dbContext = db.Database.BeginTransaction())
                            {
                                objUser.SabreprofileID = strResult.Split(',').Last();
                                objUser.IsSync = true;
                                objUser.SyncDate = DateTime.Now;
                                db.User.Update(objUser);
                                db.SaveChanges();
                                dbContext.Commit();
                            }
                        }
                    }
                    else
                    {
                        strResult = "PCC not found";
                    }
                }
                else
                {
                    strResult = "No User Found.";
                }
                List<ProfileSyncDetail> lstUserDetail = new List<ProfileSyncDetail>();
                // Falls back to the requested name when no user matched.
                lstUserDetail.Add(new ProfileSyncDetail { UserName = objUser != null ? objUser.DisplayName : userName, Message = strResult, IsSuccess = strResult.ToLower().Contains("success") });
                CreateProfileSyncLogDetail(lstUserDetail);
                }
                catch (Exception ex)
                {
                    strResult = ex.Message.ToString();
                }
                finally
                {
                    db.ExecuteStoreCommand("ALTER TABLE [User] ENABLE TRIGGER [IsModifiedUpdateUser]");
                }
            }
            return strResult;
        }


        /// <summary>
        /// This is the per-user worker for the bulk action and uses the shared context. It calls
        /// the Create and Update overloads that take a country code but no agent type. A null row
        /// returns an empty string. Its own catch turns exceptions into the returned message, so
        /// the caller's catch sees only what escapes before this try.
        /// </summary>
        private string GetWSResponse(STPEntities ctx, MELTAFEN.Models.usp_GetProfileSyncUserDetail_Result objUser, string countryCode = "")
        {
            string strResult = string.Empty;
            try
            {
                string strPCC = string.Empty;
                // Fetch UserData 
                if (objUser != null)
                {
                    int BranchId = 0;
                    if (objUser.CorporateId.GetValueOrDefault() > 0)
                    {
                        BranchId = ctx.Corporate.Where(x => x.CorporateId == objUser.CorporateId).FirstOrDefault().BranchId.GetValueOrDefault();
                    }
                    else if (objUser.SubAgencyId.GetValueOrDefault() > 0)
                    {
                        BranchId = ctx.SubAgency.Where(x => x.SubAgencyId == objUser.SubAgencyId).FirstOrDefault().BranchId.GetValueOrDefault();
                    }
                    if (BranchId > 0)
                    {
                        strPCC = ctx.BranchMaster.Where(x => x.BranchId == BranchId).FirstOrDefault().Pcc;
                        List<UserDocument> lstUserDoc = ctx.UserDocument.Where(x => x.UserId == objUser.UserId && x.DocumentType != null).ToList();
                        List<UserPreference> lstUserPreferences = ctx.UserPreference.Where(x => x.UserId == objUser.UserId).ToList();

                        if (!string.IsNullOrEmpty(objUser.SabreprofileID))
                        {
                            strResult = ProfileSynchronization.Update(objUser, lstUserDoc, lstUserPreferences, strPCC, countryCode);
                        }
                        else
                        {
                            strResult = ProfileSynchronization.Create(objUser, lstUserDoc, lstUserPreferences, strPCC, countryCode);
                        }

                        // Update SabreProfileId With User
                        if (strResult.ToLower().Contains("success"))
                        {
                            using (var dbContext = ctx.Database.BeginTransaction())
                            {
                                // The stored-procedure row is not a tracked User entity, so the
                                // User is loaded by UserId before its profile fields are set.
                                User objUserDetail = ctx.User.Where(x => x.UserId == objUser.UserId).FirstOrDefault();
                                objUserDetail.SabreprofileID = strResult.Split(',').Last();
                                objUserDetail.IsSync = true;
                                objUserDetail.SyncDate = DateTime.Now;
                                ctx.User.Update(objUserDetail);
                                ctx.SaveChanges();
                                dbContext.Commit();
                            }
                        }
                    }
                    else
                    {
                        strResult = "PCC not found";
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = ex.Message;
            }
            return strResult;
        }


        /// <summary>
        /// Read-only lookup by display name that leaves the trigger untouched. It fetches the
        /// stored profile as type "Traveller" through the branch PCC and returns the service reply,
        /// "PCC not found", the not-exists message or an exception message.
        /// </summary>
        [HttpGet]
        public string FetchDetail(string UserLoginId)
        {
            // Fetch UserData 
            string strResult = string.Empty;
            strResult = "Profile Created";

            using (STPEntities db = new STPEntities())
            {
                try
                {
                    string strPCC = string.Empty;
                    User objUser = db.User.Where(x => x.DisplayName == UserLoginId).FirstOrDefault();
                    if (objUser != null)
                    {
                        int BranchId = 0;
                        if (objUser.CorporateId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.Corporate.Where(x => x.CorporateId == objUser.CorporateId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        else if (objUser.SubAgencyId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.SubAgency.Where(x => x.SubAgencyId == objUser.SubAgencyId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        if (BranchId > 0)
                        {
                            strPCC = db.BranchMaster.Where(x => x.BranchId == BranchId).FirstOrDefault().Pcc;
                            strResult = ObbeMex.Air.Sabre.ProfileSynchronization.FetchProfile(objUser.SabreprofileID, "Traveller", strPCC);
                        }
                        else
                        {
                            strResult = "PCC not found";
                        }
                    }
                    else
                    {
                        strResult = "User not exists with the name - " + UserLoginId;
                    }
                }
                catch (Exception ex)
                {
                    strResult = ex.Message.ToString();
                }
            }
            return strResult;
        }

        /// <summary>
        /// A non-empty UserName takes precedence: its SabreprofileID replaces UniqueID. An unknown
        /// UserName makes the lookup throw into the catch, and a UniqueID matching no user returns
        /// "Profile Created" unchanged.
        /// </summary>
        public string Get(string UserName, string UniqueID)
        {
            // Fetch UserData 
            string strResult = string.Empty;
            strResult = "Profile Created";

            using (STPEntities db = new STPEntities())
            {
                try
                {
                    if (!string.IsNullOrEmpty(UserName))
                        UniqueID = db.User.Where(x => x.DisplayName == UserName).FirstOrDefault().SabreprofileID;

                    string strPCC = string.Empty;
                    User objUser = db.User.Where(x => x.SabreprofileID == UniqueID).FirstOrDefault();
                    if (objUser != null)
                    {
                        int BranchId = 0;
                        if (objUser.CorporateId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.Corporate.Where(x => x.CorporateId == objUser.CorporateId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        else if (objUser.SubAgencyId.GetValueOrDefault() > 0)
                        {
                            BranchId = db.SubAgency.Where(x => x.SubAgencyId == objUser.SubAgencyId).FirstOrDefault().BranchId.GetValueOrDefault();
                        }
                        if (BranchId > 0)
                        {
                            strPCC = db.BranchMaster.Where(x => x.BranchId == BranchId).FirstOrDefault().Pcc;
                            strResult = ObbeMex.Air.Sabre.ProfileSynchronization.FetchProfile(UniqueID, "Traveller", strPCC);
                        }
                        else
                        {
                            strResult = "PCC not found";
                        }
                    }
                }
                catch (Exception ex)
                {
                    strResult = ex.Message.ToString();
                }
            }
            return strResult;
        }

        /// <summary>
        /// Serializes the outcomes to an XML file under wwwroot and records the file name in the
        /// service-call log. Every exception is swallowed, so logging never changes a sync result.
        /// </summary>
        public void CreateProfileSyncLogDetail(List<ProfileSyncDetail> lstProfileSyncDetail)
        {
            try
            {
                string xmlFile = "ProfileSyncDetail_" + System.DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + ".xml";
                // ContentRootPath is joined straight to "wwwroot", then "~" is dropped and "/"
                // becomes "\". A root of "C:\app\" therefore gives
                // "C:\app\wwwroot\ServiceRQRS\Sabre\" followed by the file name, and the folder
                // must already exist.
                string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/ServiceRQRS/Sabre/" + xmlFile).Replace("~", "").Replace("/", "\\");
                XmlSerializer xs = new XmlSerializer(typeof(List<ProfileSyncDetail>));

                System.IO.StreamWriter file = new System.IO.StreamWriter(path);
                xs.Serialize(file, lstProfileSyncDetail);
                file.Close();

                // The same file name is passed in both file-name positions, and the status is
                // always "Success".
                DBService.Log_ServiceCall("ProfileSync", "Flight", "Sabre", xmlFile, xmlFile, 0, "Success", "", "", "");
            }
            catch (Exception)
            { }
        }





        /// <summary>
        /// Serializes any object by its runtime type and returns the resulting markup as a string.
        /// </summary>
        public string CreateXML(Object ClassObject)
        {
            XmlDocument xmlDoc = new XmlDocument();   //Represents an XML document, 
                                                      // Initializes a new instance of the XmlDocument class.          
            XmlSerializer xmlSerializer = new XmlSerializer(ClassObject.GetType());
            // Creates a stream whose backing store is memory. 
            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializer.Serialize(xmlStream, ClassObject);
                // The stream must be rewound after writing, or Load would start reading at its
                // end.
                xmlStream.Position = 0;
                //Loads the XML document from the stream.
                xmlDoc.Load(xmlStream);
                return xmlDoc.InnerXml;
            }
        }


        /// <summary>
        /// Runs TravelFusionUtility.SetLocationDetail and returns an empty string on success, or
        /// the full exception text including the stack trace on failure.
        /// </summary>
        [HttpGet]
        public string SetTravelFusionLocationDetail(int i = 0)
        {
            string strResult = string.Empty;
            try
            {
                ObbeMex.Air.TravelFusion.TravelFusionUtility.SetLocationDetail();
                return strResult;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }


    /// <summary>
    /// One log row per synced user. XmlSerializer needs its public settable properties and its
    /// implicit parameterless constructor.
    /// </summary>
    [Serializable()]
    public class ProfileSyncDetail
    {
        public string UserName { get; set; }
        public string Message { get; set; }
        public bool IsSuccess { get; set; }
    }


}
