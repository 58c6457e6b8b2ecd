/*
 * Admin-area MVC controller that manages portal user accounts. It lists users in a grid and loads
 * one user into an add/edit form. On post it validates the form, clears or keeps fields according
 * to the selected user group's type, and then either creates an ASP.NET Core Identity account plus
 * the application's own user record or edits the existing record. Several JSON endpoints feed the
 * form's dropdowns and autocompletes; autocomplete values travel as "Name-Id" text that the POST
 * action splits to recover ids. Password changes and reset links both use Identity reset tokens.
 * FillDropdown must run before the form view is rendered on every path, because the view reads the
 * ViewBag lists it fills.
 */
using VALDEDOR.CostCenter;
using VALDEDOR.LavelApproval;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex.Users;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using STPSessionHelper;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Controllers;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Lives in the Admin area, so RedirectToAction("Index") and the views it returns resolve
    /// inside that area.
    /// </summary>
    [Area("Admin")]
    public class UserController : AdminBaseController
    {
        #region Constructor
        /// <summary>
        /// Identity services injected by DI; lookups go through signInManager.UserManager, while
        /// creation, reset tokens and deletion go through userManager.
        /// </summary>
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IUserStore<CoreIdentityUser> userStore;
        /// <summary>
        /// The same object as userStore, cast once in the constructor by GetEmailStore so
        /// CreateNewUser can set the email.
        /// </summary>
        private readonly IUserEmailStore<CoreIdentityUser> emailStore;
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Typed to the HelpDeskController category, so anything logged through it appears under
        /// that category name.
        /// </summary>
        private readonly ILogger<HelpDeskController> logger;
        private readonly SignInManager<CoreIdentityUser> signInManager;
        public UserController(UserManager<CoreIdentityUser> userManager
            , IUserStore<CoreIdentityUser> userStore
            , IHttpContextAccessor httpContextAccessor
            , ILogger<HelpDeskController> logger
            , SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.userStore = userStore;
            this.logger = logger;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
            // Runs after userManager and userStore are assigned, because GetEmailStore reads both;
            // if the store has no email support, construction fails and no action on this
            // controller can run.
            emailStore = GetEmailStore();
        }

        /// <summary>
        /// Get the user store as an email store
        /// </summary>
        /// <returns></returns>

        private IUserEmailStore<CoreIdentityUser> GetEmailStore()
        {
            // SupportsUserEmail is checked before the cast, so a store without email support fails
            // with a clear NotSupportedException instead of an InvalidCastException.
            if (!userManager.SupportsUserEmail)
            {
                throw new NotSupportedException("The default UI requires a user store with email support.");
            }
            // The cast succeeds here because the manager only reports email support when its store
            // implements IUserEmailStore.
            return (IUserEmailStore<CoreIdentityUser>)userStore;
        }



        #endregion

        #region Action Methods
        /// <summary>
        /// Open User Grid
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // Renders only the grid shell; the rows are loaded separately through GetTCData.
            return View();
        }

        /// <summary>
        /// Get Users list in json format
        /// </summary>
        /// <param name="grid">Grid settings</param>
        /// <returns>Users list in Json</returns>
        public JsonResult GetTCData(GridSettings grid)
        {
            // Paging, sorting and filtering are all handled by UsersBL from the grid settings;
            // this action adds no group or tenant filter of its own.
            return UsersBL.FetchGridData_ALL(grid);
        }

        /// <summary>
        /// User management--Open User Add/Edit DialogBox
        /// </summary>
        /// <param name="Id">Editing User ID if 0 for Add new User</param>
        /// <returns>User Creation DialogBox</returns>
        public ActionResult ManageUser(int? Id)
        {
            // Fills the ViewBag lists first so the form has its dropdowns in both add and edit
            // mode.
            FillDropdown();

            // With no Id this empty model is returned unchanged, which gives the blank add form.
            UsersModel ObjUserModel = new UsersModel();
            if (Id.HasValue)
            {
                // The same user is read through two business layers: the MELTAFEN record supplies
                // most fields, and the VALDEDOR record supplies PassengerEmail, which is shown as
                // SystemEmail.
                MELTAFEN.Models.User obj = UsersBL.FetchUserById(Id.Value);
                var uasr = VALDEDOR.Users.UsersBL.FetchUserByUserId(obj.UserId);
                // Round-trips the stored unique id through its string form to get a Guid for the
                // model.
                Guid employeeId = Guid.Parse(obj.UserUniqueId.ToString());
                if (obj != null)
                {
                    //Generic
                    ObjUserModel.UserId = obj.UserId;
                    ObjUserModel.UserUniqueId = employeeId;
                    ObjUserModel.UserName = obj.DisplayName;
                    ObjUserModel.Title = obj.Title;
                    // Names are shown upper-cased in the form, so saving an edit stores them
                    // upper-cased.
                    ObjUserModel.FirstName = obj.FirstName.ToUpper();
                    ObjUserModel.LastName = obj.LastName.ToUpper();
                    ObjUserModel.Email = obj.Email;
                    ObjUserModel.SystemEmail = uasr.PassengerEmail;

                    ObjUserModel.Phone = obj.Phone;
                    ObjUserModel.Gender = obj.Gender;
                    ObjUserModel.CityCode = obj.CityCode;
                    ObjUserModel.CountryCode = obj.CountryCode;
                    ObjUserModel.Address1 = obj.Address1;
                    ObjUserModel.Address2 = obj.Address2;
                    // Convert.ToInt32 turns a null ReportingTo into 0, and 0 is treated below as
                    // having no supervisor.
                    ObjUserModel.ReportingTo = Convert.ToInt32(obj.ReportingTo);
                    ObjUserModel.ProxyReportingTO = obj.ProxyReportingTO ?? 0;
                    ObjUserModel.CostCentreID = Convert.ToInt32(obj.CostMasterID);
                    ObjUserModel.LevelId = obj.LevelId;
                    string rp = "";
                    if (ObjUserModel.ReportingTo > 0)
                    {
                        // Builds the "DisplayName-Id" text the supervisor autocomplete displays;
                        // for example, supervisor 42 named "Desk" gives "Desk-42", and the POST
                        // action gets 42 back by splitting on '-'.
                        rp = UsersBL.FetchUserByUserId(ObjUserModel.ReportingTo).DisplayName + "-" + ObjUserModel.ReportingTo.ToString();
                    }
                    ObjUserModel.ReportingToName = rp;
                    string prp = "";
                    if (ObjUserModel.ProxyReportingTO > 0)
                    {
                        // Same "DisplayName-Id" format for the proxy supervisor; 0 or a null proxy
                        // leaves the text empty.
                        prp = UsersBL.FetchUserByUserId(ObjUserModel.ProxyReportingTO).DisplayName + "-" + ObjUserModel.ProxyReportingTO.ToString();
                    }
                    string cp = "";
                    if (ObjUserModel.CostCentreID > 0)
                    {
                        // A failed cost-centre lookup is swallowed, so the form still opens with
                        // an empty cost-centre name rather than an error page.
                        try { cp = CostCentreBL.FetchById(ObjUserModel.CostCentreID).CostCentre + "-" + ObjUserModel.CostCentreID.ToString(); } catch (Exception) { }
                    }
                    ObjUserModel.CostCentreName = cp;
                    ObjUserModel.ProxyReportingToName = prp;
                    ObjUserModel.FromDate = obj.FromDate;
                    ObjUserModel.ToDate = obj.ToDate;

                    ObjUserModel.ApprovalCode = obj.ApprovalCode;
                    ObjUserModel.RejectCode = obj.RejectCode;
                    // Convert.ToDecimal turns a null limit into 0, and the value is rounded to two
                    // decimals for display; for example, 1500.456 is shown as 1500.46.
                    ObjUserModel.ApprovalLimit = Math.Round(Convert.ToDecimal(obj.ApprovalLimit), 2);
                    ObjUserModel.CRMonthlyLimit = Math.Round(Convert.ToDecimal(obj.CRMonthlyLimit), 2);

                    ObjUserModel.TravelPortSignOn = obj.TravelPortSignOn;
                    ObjUserModel.SabreSignOn = obj.SabreSignOn;
                    // The Sabre password is stored AES-encrypted and is decrypted here, so the
                    // form field holds the plain value.
                    ObjUserModel.SabrePassword = Encryptions.Decrypt_AESString(obj.SabrePassword);
                    ObjUserModel.SabreTktPCC = obj.SabreTktPCC;
                    ObjUserModel.SabrePrinter = obj.SabrePrinter;



                    ObjUserModel.UserGroupId = Convert.ToInt32(obj.UserGroupid);
                    ObjUserModel.WorkingTimeFrom = obj.WorkingTimeFrom;
                    ObjUserModel.WorkingTimeTo = obj.WorkingTimeTo;

                    // Merges the comma-separated BranchIds list with the single Branchid column.
                    // For example, "3,5" plus Branchid 7 gives ["3","5","7"]. Duplicates are not
                    // removed, and BranchIds is left unset when both sources are empty.
                    List<string> lstr = new List<string>();
                    if (!string.IsNullOrEmpty(obj.BranchIds))
                    {
                        lstr.AddRange(obj.BranchIds.Split(','));
                    }
                    if (obj.Branchid.HasValue && obj.Branchid != 0)
                    {
                        lstr.Add(obj.Branchid.ToString());
                    }
                    if (lstr.Count() > 0)
                    { ObjUserModel.BranchIds = lstr.ToArray(); }
                    ObjUserModel.ExtNo = obj.ExtNo;
                    ObjUserModel.Mobile = obj.Mobile;

                    ObjUserModel.AuthenticationKey = obj.AuthenticationKey;
                    ObjUserModel.WebService_IpAddress = obj.WebService_IpAddress;
                    ObjUserModel.CorporateId = Convert.ToInt32(obj.CorporateId);
                    ObjUserModel.SubAgencyId = Convert.ToInt32(obj.SubAgencyId);
                    ObjUserModel.DepartmentId = obj.Department ?? 0;
                    ObjUserModel.DisplayName = ObjUserModel.UserName;
                    ObjUserModel.StaffID = obj.StaffID;
                    // A ConsultantID of "0" is treated the same as no consultant and leaves the
                    // model field unset.
                    if (!string.IsNullOrEmpty(obj.ConsultantID) && obj.ConsultantID != "0")
                    {
                        ObjUserModel.ConsultantID = obj.ConsultantID.ToString();
                    }
                    ObjUserModel.Nationality = obj.Nationality;
                    ObjUserModel.QCByPassPwd = obj.QCByPassPwd;
                    // Convert.ToBoolean maps a null flag to false, so unset permissions show as
                    // unchecked.
                    ObjUserModel.IsSalesIssue = Convert.ToBoolean(obj.IsSalesIssue);
                    ObjUserModel.AllowNoCreditLimitCheck = Convert.ToBoolean(obj.AllowNoCreditLimitCheck);
                    ObjUserModel.IsServiceBook = Convert.ToBoolean(obj.IsServiceBook);
                    ObjUserModel.IsServiceIssue = Convert.ToBoolean(obj.IsServiceIssue);

                    ObjUserModel.IsGenerateLPO = Convert.ToBoolean(obj.IsGenerateLPO);
                    ObjUserModel.IsDepartmentHead = Convert.ToBoolean(obj.IsDepartmentHead);
                    ObjUserModel.IsImport = Convert.ToBoolean(obj.IsImport);
                }
            }
            // Builds a marker string of every CRT group id, each wrapped in '#' and joined by
            // commas; for example, ids 4 and 9 give "#4#,#9#". The wrapping lets a search for
            // "#4#" avoid matching 14 or 49.
            List<int> lsttypes = UserGroupBL.FetchGroupByGroupType("CRT").Select(g => g.Usergroupid).ToList();
            string type = "";
            for (int x = 0; x < lsttypes.Count; x++)
            {
                type = type + "#" + lsttypes[x] + "#" + ((x + 1) == lsttypes.Count ? "" : ",");
            }
            ViewBag.lstCRTGroupId = type;
            return View(ObjUserModel);
        }

        /// <summary>
        /// User management--Open User Add/Edit DialogBox
        /// </summary>
        /// <param name="objUsersModel">Source Object for User</param>
        /// <returns>User Creation Edit DialogBox</returns>
        [HttpPost]
        public ActionResult ManageUser(UsersModel objUsersModel)
        {
            // Any exception in this block, including the ones thrown on purpose for rule
            // violations, goes to the catch at the end, which shows the form again with the
            // message.
            try
            {
                // On edit, UserUniqueId is reloaded from the stored user rather than taken from
                // the posted form.
                if (objUsersModel.UserId > 0)
                {
                    UsersModel obj = new UsersModel();
                    MELTAFEN.Models.User existingUser = UsersBL.FetchUserById(objUsersModel.UserId);
                    if (existingUser != null)
                    {
                        Guid employeeId = Guid.Parse(existingUser.UserUniqueId.ToString());
                        objUsersModel.UserUniqueId = employeeId;

                    }
                }
                // The selected group's type code drives everything below: the customer type, which
                // fields are cleared, and which login link the welcome mail contains.
                string GroupType = UserGroupBL.FetchUserGroupById(objUsersModel.UserGroupId).GroupType;

                //Check Is SAA default SAA or not
                int IsSAAToSAACanNotCreate = Convert.ToInt32((String.IsNullOrEmpty(Shared.Value("MISC_DisableSAAtoCreateSAA")) ? "0" : Shared.Value("MISC_DisableSAAtoCreateSAA")));
                // The MISC_DisableSAAtoCreateSAA setting is read as 0 when blank. When it is 1, a
                // signed-in SAA user (group read from the session) cannot create a new SAA user;
                // edits are not blocked.
                if (IsSAAToSAACanNotCreate == 1)
                {
                    UserGroup objGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.CurrentUserGroup.ToString());
                    if (objUsersModel.UserId == 0 && GroupType == "SAA" && objGroup.GroupType == "SAA")
                    {
                        throw new Exception("SAA User Unabled to add SAA user.");
                    }
                }
                // The MISC_AllowDuplicateEmailUser setting is read as 0 when blank. When it is 1,
                // the email check is skipped. Otherwise only new users (UserId 0) are checked, and
                // a "FAILED" result sends the form back with an error.
                int IsAllowDuplicateEmail = Convert.ToInt32((String.IsNullOrEmpty(Shared.Value("MISC_AllowDuplicateEmailUser")) ? "0" : Shared.Value("MISC_AllowDuplicateEmailUser")));
                if (IsAllowDuplicateEmail == 1)
                {
                    objUsersModel.Email = objUsersModel.Email;
                }
                else
                {
                    if (objUsersModel != null && objUsersModel.UserId == 0)
                    {
                        string result = UsersBL.checkEmail(objUsersModel.UserId, null, objUsersModel.Email);
                        if (result == "FAILED")
                        {
                            FillDropdown();
                            TempData["errormsg"] = "An account with this Email already exists, try another Email ID";
                            return View(objUsersModel);
                        }
                    }
                }


                int SupervisorId = 0;
                // For a new user, the Identity store is searched by user name. A found account, or
                // any exception during the search, is reported as a taken user name. An empty
                // UserName leaves APPUser as the new non-null instance, so that add is refused
                // with the same message.
                if (objUsersModel.UserId == 0)
                {
                    try
                    {
                        //check user not present in identity
                        var APPUser = new CoreIdentityUser();

                        if (!String.IsNullOrEmpty(objUsersModel.UserName))
                        {
                            APPUser = signInManager.UserManager.FindByNameAsync(objUsersModel.UserName).Result;
                        }

                        if (APPUser != null)
                        {
                            FillDropdown();
                            TempData["errormsg"] = "An account with this UserName already exists, try another UserName";
                            return View(objUsersModel);
                        }
                    }
                    catch
                    {
                        FillDropdown();
                        TempData["errormsg"] = "An account with this UserName already exists, try another UserName";
                        return View(objUsersModel);
                    }
                }
                // Gets the supervisor id from the "Name-Id" autocomplete text by taking the
                // segment after the first '-'; for example, "Desk-42" gives 42. When that segment
                // is not a number, TryParse fails and the posted ReportingTo is kept.
                if (objUsersModel.ReportingToName != null && objUsersModel.ReportingToName.Trim().Length > 0 && Int32.TryParse(objUsersModel.ReportingToName.Split('-')[1], out SupervisorId))
                {
                    objUsersModel.ReportingTo = SupervisorId;
                }
                int SuperId = 0;
                // Same "Name-Id" parsing for the proxy supervisor; if parsing fails, the posted
                // ProxyReportingTO stays.
                if (objUsersModel.ProxyReportingToName != null && objUsersModel.ProxyReportingToName.Trim().Length > 0 && Int32.TryParse(objUsersModel.ProxyReportingToName.Split('-')[1], out SuperId))
                {
                    objUsersModel.ProxyReportingTO = SuperId;
                }
                objUsersModel.StaffID = objUsersModel.StaffID;


                int CostId = 0;
                // Same parsing for the cost centre; for example, "Sales-12" sets CostCentreID to
                // 12.
                if (objUsersModel.CostCentreName != null && objUsersModel.CostCentreName.Trim().Length > 0 && Int32.TryParse(objUsersModel.CostCentreName.Split('-')[1], out CostId))
                {
                    objUsersModel.CostCentreID = CostId;
                }

                // The group's LimitedRights flag decides below whether a TAC user keeps the
                // corporate id or the sub-agency id.
                bool IsLimitedRole = VALDEDOR.Users.UserGroupBL.FetchUserGroupById(objUsersModel.UserGroupId).LimitedRights;
                // Maps the group type to a customer type. CRT and CRA both become CRT; TAC, TAM,
                // TAA and TAD become TAC. Any unlisted type, CMS for example, becomes Other.
                TalviNex.En_CustomerTypes ECT = En_CustomerTypes.CRC;
                if (GroupType == "CRC")
                {
                    ECT = En_CustomerTypes.CRC;
                }
                else if ((GroupType == "CRT") || (GroupType == "CRA"))
                {
                    ECT = En_CustomerTypes.CRT;
                }
                else if (GroupType == "SAA")
                {
                    ECT = En_CustomerTypes.SAA;
                }
                else if (GroupType == "SAC")
                {
                    ECT = En_CustomerTypes.SAC;
                }
                else if (GroupType == "TAC")
                {
                    ECT = En_CustomerTypes.TAC;
                }
                else if (GroupType == "TAC" || GroupType == "TAM" || GroupType == "TAA" || GroupType == "TAD")
                {
                    ECT = En_CustomerTypes.TAC;
                }
                else if (GroupType == "SA")
                {
                    ECT = En_CustomerTypes.SA;
                }
                else if (GroupType == "DA")
                {
                    ECT = En_CustomerTypes.DA;
                }
                else
                {
                    ECT = En_CustomerTypes.Other;
                }


                // The stored user type id is looked up from the customer type, so two group types
                // mapped to the same customer type get the same UserTypeId.
                objUsersModel.UserTypeId = UsersBL.FetchUserTypeIdByName(ECT);
                // Approval codes and limits are kept only for TAC and TAM groups; every other
                // group is saved with null codes and zero limits.
                if (GroupType != "TAC" && GroupType != "TAM")
                {
                    objUsersModel.ApprovalCode = null;
                    objUsersModel.RejectCode = null;
                    objUsersModel.ApprovalLimit = 0;
                    objUsersModel.CRMonthlyLimit = 0;
                }

                // GDS sign-on fields (TravelPort, Sabre) are kept only for TAC, TAM, SAC and SAA
                // groups and cleared for all others.
                if (GroupType != "TAC" && GroupType != "TAM" && GroupType != "SAC" && GroupType != "SAA")
                {
                    objUsersModel.TravelPortSignOn = null;
                    objUsersModel.SabreSignOn = null;
                    objUsersModel.SabrePassword = null;
                    objUsersModel.SabreTktPCC = null;
                    objUsersModel.SabrePrinter = null;
                }
                // Given the nesting, the corporate id is cleared only when the group type is TAC
                // and the group has limited rights.
                if (GroupType != "CRA" && GroupType != "CRT" && GroupType != "CRC")
                {
                    if (GroupType == "TAC")
                    {
                        if (IsLimitedRole == true && GroupType != "TAM")
                        {
                            objUsersModel.CorporateId = 0;
                        }
                    }
                }
                // Given the nesting, the sub-agency id is cleared only when the group type is TAC
                // and the group does not have limited rights.
                if (GroupType != "SAA" && GroupType != "SAC")
                {
                    if (GroupType == "TAC")
                    {
                        if (IsLimitedRole == false)
                        {
                            objUsersModel.SubAgencyId = 0;
                        }
                    }
                }
                // Sub-agency users (SAA, SAC) drop the corporate hierarchy fields: department,
                // staff id, approval level, supervisor and proxy.
                if (GroupType == "SAA" || GroupType == "SAC")
                {
                    objUsersModel.DepartmentId = 0;
                    objUsersModel.StaffID = "";
                    objUsersModel.LevelId = null;
                    objUsersModel.ReportingTo = 0;
                    objUsersModel.ProxyReportingTO = 0;
                }

                // DisplayName always mirrors UserName on save, both for new users and for edits.
                objUsersModel.DisplayName = objUsersModel.UserName;
                objUsersModel.IsGenerateLPO = objUsersModel.IsGenerateLPO;
                objUsersModel.IsDepartmentHead = objUsersModel.IsDepartmentHead;

                string IP = "";

                // If the client IP cannot be resolved, an empty string is stored instead of
                // stopping the save.
                try
                {
                    IP = Utility.GetClientIPAddress();
                }
                catch
                {
                    IP = "";
                }

                objUsersModel.IPAddress = IP;

                // For a new user, the Identity account is created first; CreateNewUser throws on
                // failure. The application record is then added with the Identity user's Id
                // string, which links the two.
                if (objUsersModel.UserId == 0)
                {
                    // New users created here are flagged IsImport; SaveChangePassword sets the
                    // same flag after an admin password change.
                    objUsersModel.IsImport = true;




                    string UserId = CreateNewUser(objUsersModel, ECT);
                    if (!string.IsNullOrEmpty(UserId))
                    {
                        VALDEDOR.Users.UsersBL.Add(objUsersModel, ECT, UserId);
                    }
                    else
                    {
                        throw new Exception("Unabled to add user.");
                    }
                    // Welcome mails are sent only when the signed-in admin's session group type is
                    // DA, SAA or SA; a missing session value counts as an empty string.
                    string mycontext = HttpContext.Session.GetString(En_Session.GroupType.ToString()) == null ? "" : HttpContext.Session.GetString(En_Session.GroupType.ToString()).ToString();
                    if (mycontext == "DA" || mycontext == "SAA" || mycontext == "SA")
                    {
                        // The welcome mail uses the "ImportedUser" template with the password
                        // masked as "*****". Placeholders are replaced by plain string
                        // replacement, so any placeholder with different casing stays in the mail.
                        var MailSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                        var MailUser1 = VALDEDOR.EmailTemplatesBL.FetchByEmailType("ImportedUser");
                        var emails12 = objUsersModel.Email;
                        var baseurl = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString();
                        // Utility.SendMail receives a two-slot recipient array with only the first
                        // slot filled, here the new user's email.
                        string[] rere12 = new string[2];
                        rere12[0] = emails12;
                        var body12 = MailUser1.Body;
                        body12 = body12.Replace("#Portalname#", MailSettings.Website);
                        body12 = body12.Replace("#FullName#", objUsersModel.FirstName);
                        body12 = body12.Replace("#UserName#", objUsersModel.UserName);
                        body12 = body12.Replace("#Password#", "*****");
                        body12 = body12.Replace("#CompanyName#", MailSettings.CompanyName);
                        // Admin-type new users (DA, SA, CMS) get the /Admin/Login link and all
                        // others get /Login, while #Click# always points to /Login.
                        if (GroupType == "DA" || GroupType == "SA" || GroupType == "CMS")
                        {
                            body12 = body12.Replace("#Link#", baseurl + "/Admin/Login");
                        }
                        else
                        {
                            body12 = body12.Replace("#Link#", baseurl + "/Login");
                        }

                        body12 = body12.Replace("#Click#", baseurl + "/Login");
                        body12 = body12.Replace("#ContactNumberOfCompany#", MailSettings.Phone);
                        MailUser1.Subject = MailSettings.CompanyName + " " + MailUser1.Subject;
                        Utility.SendMail(body12, rere12, MailUser1.Subject);
                        // the user sets the password by the reset link rather than reading it in the mail
                        ResetPasswordLinkSentByUser(VALDEDOR.Users.UsersBL.FetchUserByGuid(Guid.Parse(UserId)).UserId);

                        // A second mail from the same template goes to the portal's
                        // flight-bookings address, reusing the recipient array with slot 0
                        // overwritten; its link is always /Login.
                        var MailUser2 = VALDEDOR.EmailTemplatesBL.FetchByEmailType("ImportedUser");
                        rere12[0] = MailSettings.Air_FlightBookingsEmail;
                        body12 = MailUser2.Body;
                        body12 = body12.Replace("#Portalname#", MailSettings.Website);
                        body12 = body12.Replace("#FullName#", objUsersModel.FirstName);
                        body12 = body12.Replace("#UserName#", objUsersModel.UserName);
                        body12 = body12.Replace("#Password#", "*****");
                        body12 = body12.Replace("#CompanyName#", MailSettings.CompanyName);
                        body12 = body12.Replace("#Link#", baseurl + "/Login");
                        body12 = body12.Replace("#Click#", baseurl + "/Login");
                        body12 = body12.Replace("#ContactNumberOfCompany#", MailSettings.Phone);
                        MailUser2.Subject = MailSettings.CompanyName + " " + MailUser2.Subject;
                        Utility.SendMail(body12, rere12, MailUser2.Subject);
                    }
                    TempData["successmsg"] = "User Created Successfully.";
                }
                else
                {
                    // Edits go only through the business layer, so this action does not change the
                    // Identity account (user name, email or password).
                    VALDEDOR.Users.UsersBL.Edit(objUsersModel, ECT);
                    TempData["successmsg"] = "User Edited Successfully.";
                }
                // After a successful save the browser is redirected to the grid, so refreshing the
                // page does not post the form again.
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                // Refills the ViewBag lists before the form is shown again, because the view needs
                // them even on error.
                FillDropdown();
                TempData["errormsg"] = e.Message;
                return View(objUsersModel);
            }


        }

        /// <summary>
        /// Fetch user corporate list in drop down format
        /// </summary>
        public void FillDropdown()
        {

            // Sub-agency, corporate and country lists for the form's dropdowns; countries use the
            // English language id.
            ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();

            ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();

            ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(TalviNex.OBVATOStaticData.ST_Language_English_Id);

            En_Session ES = En_Session.CurrentUser;
            // The signed-in user is read back from the JSON stored in the session under the
            // CurrentUser key.
            MELTAFEN.Models.vw_Users CurrentUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(ES.ToString());
            SubAgency objSubAgency = new SubAgency();
            // SAA and SAC users see only their own sub-agency's branch; if that sub-agency has no
            // branch, ViewBag.Braches is left unset. All other users see every branch.
            if (CurrentUser != null && (CurrentUser.GroupType == "SAA" || CurrentUser.GroupType == "SAC"))
            {
                objSubAgency = VALDEDOR.Users.SubAgencyBL.FetchById(CurrentUser.SubAgencyId);
                if (objSubAgency != null && objSubAgency.BranchId != null && objSubAgency.BranchId > 0)
                {
                    int branchid = Convert.ToInt32(objSubAgency.BranchId);
                    ViewBag.Braches = VALDEDOR.BranchMasterBL.FetchAll().Where(x => x.BranchId == branchid);
                }
            }
            else
            {
                ViewBag.Braches = VALDEDOR.BranchMasterBL.FetchAll();
            }




            // An SAA user, or an SAC user whose sub-agency has a default group, sees only their
            // own group and the sub-agency's default group. An SAC user without a default group,
            // and every other user, sees all groups.
            if (CurrentUser.GroupType == "SAA" || (CurrentUser.GroupType == "SAC" && objSubAgency != null && objSubAgency.DefaultUsergroup != null))
            {

                ViewBag.GroupType = VALDEDOR.CommonBL.FetchUserGroupType().Where(x => x.Usergroupid == CurrentUser.UserGroupid || x.Usergroupid == objSubAgency.DefaultUsergroup);

            }
            else
            {
                ViewBag.GroupType = VALDEDOR.CommonBL.FetchUserGroupType();
            }


        }

        /// <summary>
        /// Fetch department of Selected user Corporate in json format
        /// </summary>
        /// <param name="id">Corporate ID</param>
        /// <returns>Departments list in json format</returns>
        public JsonResult GetDepartment(string id)
        {
            // An empty id becomes 0, and a null id also ends as 0 through Convert.ToInt32;
            // non-numeric text throws a FormatException.
            int Corpid = id == "" ? 0 : Convert.ToInt32(id);
            List<MELTAFEN.Models.Department> objDepartment = VALDEDOR.Departments.DepartmentBL.FetchByCorporateId(Convert.ToInt32(Corpid));
            // The SelectList uses DepartmentId as the value and DepartmentName as the text for the
            // dependent dropdown.
            return Json(new SelectList(objDepartment, "DepartmentId", "DepartmentName"));
        }

        /// <summary>
        /// Fetch name title list in json format
        /// </summary>
        /// <returns>Name title in json format</returns>
        public JsonResult GetTitle()
        {
            // The titles are the names of the En_Title_Sabre_TBO enum, used as both key and value,
            // so the posted Title is the enum name itself.
            var enumArray = Enum.GetNames(typeof(TalviNex.En_Title_Sabre_TBO));
            Dictionary<string, string> lstTitle = new Dictionary<string, string>();
            enumArray.ToList()
        .ForEach(x => lstTitle.Add(x, x));
            return Json(new SelectList(lstTitle, "Key", "Value"));
        }

        /// <summary>
        /// Fetch Users List of Selected user Group Type for autocomplete purpose
        /// </summary>
        /// <param name="term">Search term</param>
        /// <param name="GT">Group Type</param>
        /// <returns>Fetched filtered object</returns>
        public JsonResult GetUserByTC(string term, string GT, string crpId)
        {
            // Only the search term and the group type are passed on to UsersBL.
            return VALDEDOR.Users.UsersBL.FetchUserByTC(term, GT);
        }

        /// <summary>
        /// Supervisor/Proxy autocomplete in create/edit user module
        /// </summary>
        /// <param name="term">Search term</param>
        /// <param name="GTId">GroupType</param>
        /// <param name="crpId">Corporate Id</param>
        /// <returns>Fetched filtered object</returns>
        [HttpPost]
        public JsonResult GetUserByGroupType(string term, string GTId, string crpId)
        {
            // Empty strings become "0", and null also ends as 0 through Convert. The group type id
            // is parsed as a 16-bit value, so anything above 32767 throws an OverflowException.
            string corpId = crpId == "" ? "0" : crpId;
            string GroupTypeID = GTId == "" ? "0" : GTId;
            return VALDEDOR.Users.UsersBL.FetchUserByGroupTypeIdForUser(term, Convert.ToInt16(GroupTypeID), Convert.ToInt32(corpId));
        }

        /// <summary>
        /// Cost centre autocomplete in create user module
        /// </summary>
        /// <param name="term">Search term</param>
        /// <param name="crpId">Corporate Id</param>
        /// <returns>Fetched filtered object</returns>
        [HttpPost]
        public JsonResult GetCostCentreName(string term, int crpId)
        {
            int corpId = crpId == 0 ? 0 : crpId;
            return VALDEDOR.CostCenter.CostCentreBL.FetchCostCentreName(term, corpId);
        }

        /// <summary>
        /// Employee autocomplete in Tenant dropdown
        /// </summary>
        /// <param name="term">Search term</param>
        /// <param name="crpId">Corporate Id</param>
        /// <returns>Fetched filtered object</returns>
        public JsonResult GetUserByCorporate(string term, string crpId)
        {
            // An empty corporate id becomes "0" before it is parsed; null likewise ends as 0.
            string corpId = crpId == "" ? "0" : crpId;
            return VALDEDOR.Users.UsersBL.FetchUserByCorporate(Convert.ToInt32(corpId), term);
        }

        /// <summary>
        /// It filters out admin user autocomplete
        /// </summary>
        /// <param name="term">Search term</param>
        /// <returns>Fetched filtered object</returns>
        public JsonResult FetchAdminUserAutocomplete(string term)
        {
            // Scopes the admin list by role. A corporate admin gets their session corporate id,
            // and a sub-agency admin gets their session sub-agency id. Anyone else passes 0 for
            // both. Because of the check order, corporate admin wins when both checks are true.
            if (VALDEDOR.CommonBL.Is_CorporateAdmin() == true)
            {
                int CorpId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                return VALDEDOR.Users.UsersBL.FetchAdminUserAutocomplete(CorpId, 0, term);
            }
            else if (VALDEDOR.CommonBL.Is_SubagencyAdmin() == true)
            {
                int subagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                return VALDEDOR.Users.UsersBL.FetchAdminUserAutocomplete(0, subagencyId, term);
            }
            else
            {
                return VALDEDOR.Users.UsersBL.FetchAdminUserAutocomplete(0, 0, term);
            }
        }

        /// <summary>
        /// Fetch approval level by Corporate Id
        /// </summary>
        /// <param name="TCid">Corporate Id</param>
        /// <returns>Approval Levels in Json format</returns>
        [AcceptVerbs("Get")]
        public JsonResult LoadLevelByTC(int TCid)
        {
            // Approval levels for one corporate id, turned into SelectListItems with LevelId as
            // the value and the level name as the text.
            List<MELTAFEN.Models.ApprovalLevel> objApprovalLevel = ApprovalLavelBL.FetchByCorprateId(TCid);
            IEnumerable<SelectListItem> approvalLevelSelectlist = objApprovalLevel.Select(m => new SelectListItem
            {
                Text = m.ApprovalLevelName,
                Value = m.LevelId.ToString(),
            });
            return Json(approvalLevelSelectlist);
        }

        /// <summary>
        /// Fetch group name of selected group type in string format
        /// </summary>
        /// <param name="id">Group Type ID</param>
        /// <returns>Group name in string format</returns>
        public string GetGroupType(int id)
        {
            // Returns the raw group type code, such as "TAC", which the form can use to decide
            // which sections to show.
            return VALDEDOR.Users.UserGroupBL.FetchUserGroupById(id).GroupType;
        }

        /// <summary>
        /// Fetch User Group Details
        /// </summary>
        /// <param name="id">User Group ID</param>
        /// <returns>user Group Details</returns>
        public JsonResult GetGroupData(int id)
        {
            // Returns the whole user group entity as JSON, so the client receives every serialized
            // property of the group.
            MELTAFEN.Models.UserGroup obj = UserGroupBL.FetchUserGroupById(id);
            return Json(obj);
        }

        /// <summary>
        /// A CorporateId of 0 renders every corporate as a checkbox with none selected; otherwise
        /// the corporate's stored selection is marked.
        /// </summary>
        public string GetCorporateCheckBoxes(int CorporateId)
        {
            if (CorporateId == 0)
            {
                return ZendeFen.Classes.Helper.GetCorporateCheckBoxList("lstcorporate", VALDEDOR.Users.CorporateBL.FetchCorporateList(), null);
            }
            return ZendeFen.Classes.Helper.GetCorporateCheckBoxList("lstcorporate", VALDEDOR.Users.CorporateBL.FetchCorporateList(), VALDEDOR.Users.CorporateBL.FetchSelectedCorporate(CorporateId));
        }

        /// <summary>
        /// Renders the full sub-agency list as checkboxes; the posted SubAgencyId string is passed
        /// through unchanged to mark the selection.
        /// </summary>
        public string GetsubAgencyCheckBoxes(string SubAgencyId)
        {
            List<MELTAFEN.Models.vw_SubAgency> subAgencyList = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();

            return Helper.GetSubAgencyCheckBoxList("subagencycheckbox", subAgencyList, SubAgencyId);
        }


        /// <summary>
        /// Fetch Paritial view of chane password
        /// </summary>
        /// <param name="UserId">User ID</param>
        /// <returns></returns>
        public ActionResult ChangePassword(int UserId)
        {
            // Renders the change-password partial only for a positive UserId; a zero or negative
            // id, or any exception, redirects instead.
            try
            {
                if (UserId > 0)
                {
                    ForgotChangePasswordModel objChangePassword = new ForgotChangePasswordModel();

                    objChangePassword.UserId = UserId;

                    return PartialView("ChangePassword", objChangePassword);
                }
                else
                {
                    return RedirectToAction("", "");
                }

            }
            catch
            {
                return RedirectToAction("", "");
            }

        }


        /// <summary>
        /// Save Password By admin
        /// </summary>
        /// <param name="objChangePassword">Source Object with password</param>
        /// <returns>True/false in String format</returns>
        public string SaveChangePassword(ForgotChangePasswordModel ObjChangePassword)
        {
            // Sets a password without the old one by generating a reset token and using it right
            // away, so Identity's password validators still apply. Callers receive plain strings:
            // "true", "Not Succeeded.", "No Record found", or an exception message.
            try
            {
                if (ObjChangePassword != null && ObjChangePassword.UserId > 0)
                {
                    var objUser = VALDEDOR.Users.UsersBL.FetchUserByUserId(ObjChangePassword.UserId);

                    // The Identity account is found by the application record's UserName, so the
                    // two user names must match for the reset to reach the right account.
                    var APPUser = signInManager.UserManager.FindByNameAsync(objUser.UserName).Result;
                    string resetPasswordToken = userManager.GeneratePasswordResetTokenAsync(APPUser).Result;
                    // Now reset the password
                    var newPassword = userManager.ResetPasswordAsync(APPUser, resetPasswordToken, ObjChangePassword.NewPassword).Result;
                    if (!newPassword.Succeeded)
                    {
                        return "Not Succeeded.";
                    }
                    // The audit entry is written only after Identity accepts the new password.
                    VALDEDOR.Users.UserGroupBL.InsertIntoAuditLog(objUser, "PassWord", false);
                    // Reads PADSS_NoofLastPasswordtocheck, treated as 0 when blank. When the
                    // history has at least that many entries, the loop picks the entry with the
                    // earliest CreatedDate; for example, a setting of 4 with 5 history rows
                    // selects the oldest row's id.
                    int IsNoOfLastPasswordToCheckForPADSS = Convert.ToInt32((String.IsNullOrEmpty(Shared.Value("PADSS_NoofLastPasswordtocheck")) ? "0" : Shared.Value("PADSS_NoofLastPasswordtocheck")));
                    int UserPasswordId = 0;
                    List<UserPasswordHistory> usObj = VALDEDOR.Users.UsersBL.FetchUserPasswordHistory(objUser.UserId);
                    if (usObj != null && usObj.Count > 0 && usObj.Count >= IsNoOfLastPasswordToCheckForPADSS)
                    {
                        DateTime CreatedDate = DateTime.MaxValue;
                        foreach (MELTAFEN.Models.UserPasswordHistory unPassHis in usObj)
                        {
                            if (Convert.ToDateTime(unPassHis.CreatedDate) < CreatedDate)
                            {
                                UserPasswordId = unPassHis.UserPasswordId;
                                CreatedDate = Convert.ToDateTime(unPassHis.CreatedDate);
                            }
                        }
                    }
                    var obj = VALDEDOR.Users.UsersBL.FetchUserById(objUser.UserId);
                    // Marks the user with IsImport, the same flag ManageUser sets on newly created
                    // users.
                    VALDEDOR.Users.UsersBL.UpdateUserIsImport(objUser.UserId, true);

                    var MailSettingsnew = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                    // The confirmation uses the "ForgotPassword" template with the new password
                    // written into the body and the company name in the subject, sent to the
                    // user's Email.
                    var MailUser = VALDEDOR.EmailTemplatesBL.FetchByEmailType("ForgotPassword");
                    var body = MailUser.Body;
                    body = body.Replace("#CompanyName#", MailSettingsnew.CompanyName);
                    body = body.Replace("#FullName#", objUser.DisplayName);
                    body = body.Replace("#Username#", objUser.UserName);
                    body = body.Replace("#Password#", ObjChangePassword.NewPassword);
                    MailUser.Subject = MailUser.Subject.Replace("#CompanyName#", MailSettingsnew.CompanyName);
                    Utility.SendMail(body, objUser.Email, MailUser.Subject);
                    return "true";
                }
                else
                {
                    return "No Record found";
                }

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Delete User-Soft Delete,It will Update record in database
        /// </summary>
        /// <param name="id">User Id</param>
        /// <returns>true/false in String format</returns>
        [HttpPost]
        public string DeleteUser(int UserId, bool Deleted = false)
        {
            string username = "";
            string displayname = "";


            try
            {
                // The user's DisplayName is used as the name for both the business-layer delete
                // and the Identity lookup below.
                MELTAFEN.Models.User obj = VALDEDOR.Users.UsersBL.FetchUserById(UserId);
                username = obj.DisplayName.ToString();
                // With Deleted set, only the business-layer Delete runs and returns "true"; the
                // Identity account is not touched on this path.
                if (Deleted)
                {
                    if (obj != null)
                    {
                        VALDEDOR.Users.UsersBL.Delete(UserId, username);
                        return "true";
                    }
                    return "false";
                }

                #region

                if (obj != null)
                {

                    // Otherwise every module's data is removed first. Only if that returns "true"
                    // is the Identity user with the matching name deleted. An Identity failure
                    // throws, and its joined error descriptions are returned by the catch.
                    displayname = VALDEDOR.Users.UsersBL.DeleteUserAllModule(UserId, username);
                    if (displayname == "true")
                    {
                        var APPUser = signInManager.UserManager.FindByNameAsync(username).Result;
                        if (APPUser != null)
                        {
                            var deleteResult = userManager.DeleteAsync(APPUser).Result;
                            if (!deleteResult.Succeeded)
                            {
                                throw new Exception(string.Join(" ", deleteResult.Errors.Select(e => e.Description)));
                            }
                        }
                    }
                    // The module result is returned as is, so any value other than "true" reaches
                    // the caller as the response text.
                    return displayname;
                }
                return "false";

                #endregion

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }



        /// <summary>
        /// Send Link By User To Change Forgot Password
        /// </summary>
        /// <param name="UserId">User ID</param>
        /// <returns>true/false in String format</returns>
        public string ResetPasswordLinkSentByUser(int UserId)
        {
            try
            {
                var objUser = VALDEDOR.Users.UsersBL.FetchUserByUserId(UserId);
                var APPUser = new CoreIdentityUser();
                // The Identity account is found by user name when one is set, otherwise by
                // PassengerEmail.
                if (!String.IsNullOrEmpty(objUser.UserName))
                {
                    APPUser = signInManager.UserManager.FindByNameAsync(objUser.UserName).Result;
                }
                else
                {
                    APPUser = signInManager.UserManager.FindByEmailAsync(objUser.PassengerEmail).Result;
                }
                string resetPasswordToken = userManager.GeneratePasswordResetTokenAsync(APPUser).Result;
                // The token is Base64Url-encoded so it can travel in a query string; the receiving
                // action has to decode it back before Identity can validate it.
                resetPasswordToken = WebEncoders.Base64UrlEncode(Encoding.UTF8.GetBytes(resetPasswordToken));
                var userUni = objUser.UserUniqueId.Value;
                // The link carries the email, the encoded token, an empty GroupType and the user's
                // unique Guid, and points to Login/OneTimeForgetPasswordLink on the current host.
                var callbackUrl = this.Request.Scheme + "://" + this.Request.Host.ToString() + "/Login/OneTimeForgetPasswordLink?Email=" + objUser.PassengerEmail + "&Key=" + resetPasswordToken + "&GroupType=&UserId=" + userUni.ToString();
                bool IsRequestedForGetForgetPasswordLink = false;

                // Only one outstanding link is allowed. If a request is already recorded, no mail
                // is sent and the localized "already sent" message is returned. Otherwise the
                // encoded token is stored first and then mailed.
                IsRequestedForGetForgetPasswordLink = VALDEDOR.Users.UsersBL.VerifyUserAlreadyRequestedToResetPassword(objUser.UserId);
                //Update Forget Password link in database for user
                if (!IsRequestedForGetForgetPasswordLink)
                {
                    //Update user forget password link in Flag UserForgetPasswordLink table
                    VALDEDOR.Users.UsersBL.UpdateRequestForgetPasswordLink(objUser.UserId, resetPasswordToken);

                    //If not requested for reset password then send mail
                    var MailSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                    var objEmailTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("ForgetPasswordLink");
                    var body = objEmailTemplate.Body;
                    body = body.Replace("#CompanyName#", MailSettings.CompanyName);
                    body = body.Replace("#FullName#", objUser.DisplayName);
                    body = body.Replace("#Link#", callbackUrl);
                    objEmailTemplate.Subject = objEmailTemplate.Subject.Replace("#CompanyName#", MailSettings.CompanyName);
                    Utility.SendMail(body, objUser.PassengerEmail, objEmailTemplate.Subject);

                    return "true";
                }
                else
                {
                    return Resources.GetResourceString("Common.Error.ResetPasswordLinkAlreadySent");
                }
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller; when called from ManageUser they end up as the
                // form's error message.
                throw ex;
            }
        }

        /// <summary>
        /// Creates the Identity account for a new user and puts it in the role named after the
        /// customer type. On success it returns the Identity Id string, which ManageUser stores
        /// with the application record and later parses as a Guid. On failure it throws with
        /// Identity's error descriptions.
        /// </summary>
        public string CreateNewUser(UsersModel objUsersModel, TalviNex.En_CustomerTypes ECT)
        {
            string errors = string.Empty;
            var user = Activator.CreateInstance<CoreIdentityUser>();
            user.PasswordAnswer = "";
            user.PasswordQuestion = "";
            // New accounts are marked approved at creation, with empty password question and
            // answer.
            user.IsApproved = true;
            // Falls back to the email as the user name when UserName is blank.
            string UserName = string.IsNullOrEmpty(objUsersModel.UserName) ? objUsersModel.Email : objUsersModel.UserName;
            userStore.SetUserNameAsync(user, UserName, CancellationToken.None);
            emailStore.SetEmailAsync(user, objUsersModel.Email, CancellationToken.None);

            // CreateAsync runs Identity's user and password validators and hashes the password;
            // .Result blocks until it finishes.
            var result = userManager.CreateAsync(user, objUsersModel.Password).Result;

            if (result.Succeeded)
            {
                // The role name is the enum name; for example, En_CustomerTypes.TAC adds the user
                // to role "TAC", so a role with that exact name must exist.
                result = userManager.AddToRoleAsync(user, ECT.ToString()).Result;
            }
            if (result.Succeeded)
            {
                return user.Id;
            }
            else
            {
                // Error descriptions are joined with no separator. If the result failed without
                // any errors, the generic "Unabled to add user." message is thrown instead.
                foreach (var x in result.Errors)
                {
                    errors = errors + x.Description;
                }
            }
            if (string.IsNullOrEmpty(errors))
            {
                errors = "Unabled to add user.";
            }
            throw new Exception(errors);
        }

        /// <summary>
        /// It returns user for auto complete for creating VHC request and Cost centre resource booking.
        /// </summary>
        /// <param name="term">It holds fragmented user name</param>
        /// <returns>It returns json with list of user</returns>
        [HttpPost]
        public JsonResult GetUserslistForVCCAndCR(string term)
        {
            // Delegates the term-based user search for VHC requests and cost-centre resource
            // booking to UsersBL unchanged.
            return VALDEDOR.Users.UsersBL.FetchUserslistForVCCAndCR(term);
        }
        #endregion
    }
}
