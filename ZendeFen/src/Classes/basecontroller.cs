/*
 * Gates requests to derived controllers in OnActionExecuting and supplies shared helpers for
 * views, mail text and card payments. The gate reads session values, configuration settings and
 * static portal settings, then either lets the action run or sets a redirect as the filter result.
 * Anonymous visitors and WLK group members take one branch: address blocking, country-based
 * redirection, B2C gating and product access checks. Other group users take a second branch:
 * single-login enforcement, two-factor redirection and per-group product rights. StartCardPayment
 * stores the chosen gateway under "currentpaymentgateway" before calling GetPaymentParameters,
 * which reads that key back, and then saves the result as "pg_parameters".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Newtonsoft.Json;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Filters;
using Newtonsoft.Json.Linq;
using TalviNex.Classes;
using TalviNex.Comman;

namespace ZendeFen.Classes
{
    /// <summary>
    /// The class declares no fields. All state it uses lives in the session, ViewBag, configuration
    /// or the static portal settings, so behaviour changes with those stores and not with the
    /// controller instance.
    /// </summary>
    public class BaseController : Controller
    {

        /// <summary>
        /// Any branch that sets filterContext.Result stops the action; a branch that leaves Result
        /// null lets the action run. Checks run in a fixed order: the admin check, then
        /// password-reset enforcement, then the visitor branch or the group-user branch. Early
        /// returns skip every later check, and within each long else-if chain only the first
        /// matching rule sets a redirect.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // userType stays empty when the session holds no user type, so the ToLower call below
            // has a string to work on. groupType can later become null if the session group has no
            // GroupType.
            string userType = string.Empty;
            string groupType = string.Empty;
            if (HttpContextHelper.Current.Session.GetString(En_Session.En_Session_UserType.ToString()) != null)
                userType = HttpContextHelper.Current.Session.GetString(En_Session.En_Session_UserType.ToString()).ToString();

            // A session user type of "admin", in any letter case, is sent to ~/Login before any
            // other check runs. No action of a derived controller executes for such a session.
            if (userType.ToLower() == "admin")
            {
                filterContext.Result = new RedirectResult("~/Login");
                base.OnActionExecuting(filterContext);
                return;
            }
            else
            {
                // These null checks guard every later use of the request. If any of them fails,
                // none of the rules run and only base.OnActionExecuting is called at the end.
                if ((filterContext != null) && (filterContext.HttpContext != null) && (filterContext.HttpContext.Request != null))
                {
                    string currentpagepath = filterContext.HttpContext.Request.Path.ToString();

                    #region also add keywords in HomeController> Logiff
                    // Only non-AJAX requests update the last-navigated time, so AJAX calls do not
                    // move it forward. The value is stored as DateTime.Now text in the server's
                    // culture.
                    if (!ZentaVik.Utility.IsAjaxRequest())
                        HttpContext.Session.SetString(En_Session.En_Session_LastNavigatedTime.ToString(), DateTime.Now.ToString());
                    #endregion
                    CommonBL.RefreshSession();

                    //PADSS_EnforcePwdChangeOptional
                    int is_PWDChangeOptional = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("PADSS_EnforcePwdChangeOptional")) ? "0" : ObbeMex.Shared.Value("PADSS_EnforcePwdChangeOptional"));
                    // is_PWDChangeOptional is 0 when the setting is empty, so the forced change
                    // applies unless the setting is exactly 1. The reset flag is parsed with
                    // Convert.ToBoolean, so it must be "True" or "False" text; any other text
                    // throws.
                    if (HttpContext.Session.GetString(En_Session.En_Session_IsPasswordReset.ToString()) != null)
                    {
                        if (Convert.ToBoolean(HttpContext.Session.GetString(En_Session.En_Session_IsPasswordReset.ToString())) && is_PWDChangeOptional != 1)
                        {
                            // With the reset flag set, every path except the reports filter and
                            // ProfileChangePassword is redirected to ProfileChangePassword.
                            // Leaving the target page out of the redirect keeps the user from
                            // bouncing back to it endlessly. The comparisons are exact and
                            // case-sensitive.
                            if (filterContext.HttpContext.Request.Path.ToString() != "/Reports/Home/DEReportsFilter")
                                if (filterContext.HttpContext.Request.Path.ToString() != null && filterContext.HttpContext.Request.Path.ToString() != "/Home/ProfileChangePassword")
                                    if (filterContext.HttpContext.Request.Path.ToString() != "/Home/ProfileChangePassword")
                                    {
                                        filterContext.Result = new RedirectResult("~/Home/ProfileChangePassword");
                                        base.OnActionExecuting(filterContext);
                                        return;
                                    }
                        }
                    }
                    bool isAjaxRequest = ZentaVik.Utility.IsAjaxRequest();

                    #region Check user belongs to agency
                    // groupType is read from the session UserGroup only when
                    // CommonBL.IsUsergroup() is true. Otherwise it keeps its empty default, and
                    // the isGroupUser test below is already false through IsUsergroup.
                    if (CommonBL.IsUsergroup())
                    {
                        UserGroup group = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                        groupType = group.GroupType;
                    }

                    // isGroupUser needs all of these: an authenticated principal, a vw_Users and a
                    // UserGroup in session, IsUsergroup true, and a group type other than "WLK".
                    // Example: a logged-in user whose group type is "WLK" gets false and goes
                    // through the visitor checks. An anonymous request also gets false.
                    bool isGroupUser = (HttpContextHelper.Current.User != null) && HttpContextHelper.Current.User.Identity.IsAuthenticated && ((SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null) && CommonBL.IsUsergroup()) && (
                        (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null)
                        &&
                        (
                            (groupType == null) || (groupType != "WLK")
                        )
                       );
                    #endregion

                    // Visitors take this branch, in order: address blocking, country redirection,
                    // one exact-path early exit, then B2C gating and product checks. Group users
                    // take the else branch further down.
                    if (!isGroupUser)
                    {
                        // The blocked-address lookup runs only while the TerrorCheck session value
                        // is empty. The value set inside is a different key, Site_Terror, and the
                        // group-user branch checks that key. The redirect Result set there ends the
                        // filter, so the code below does not run for a blocked address.
                        if (
                            string.IsNullOrEmpty(
                                HttpContext.Session.GetString(En_Session.En_Session_Site_TerrorCheck.ToString())
                            )
                            &&
                            (IPAddressRuleBL.Is_IPAddress_Blocked(ZentaVik.Utility.GetClientIPAddress()))
                        )
                        {
                            HttpContext.Session.SetString(En_Session.En_Session_Site_Terror.ToString(), "1");
                            filterContext.Result = new RedirectResult("http://www.google.co.in/");
                            base.OnActionExecuting(filterContext);
                            return;
                        }

                        // The country redirect is considered only for full page loads whose
                        // lower-cased scheme, host and path text does not contain "localhost". The
                        // segment tests below work on that same lower-cased text. For example, a
                        // path of /Hotel/Search becomes "/hotel/search" and matches "/hotel".
                        if (!((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("localhost"))
                            &&
                            !ZentaVik.Utility.IsAjaxRequest()
                        )
                        {
                            // These are substring matches, so longer segments also match. For
                            // example, "/hotelpackages" matches "/hotel" and "/flightdeals"
                            // matches "/flight".
                            if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/cms") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/flight") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotel") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/insurance") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/meetgreet") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/visa") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/sitemap") ||
                                (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/deals") ||
                                ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/flightdeals") &&
                                 !(Request.Path.ToString().ToLower().Contains("/manualservice")) &&
                                 !(Request.Path.ToString().ToLower().Contains("/paymentrequest"))))
                            {
                                //To Enable or Disable GEO Location functionality
                                string isenable = string.IsNullOrEmpty(ObbeMex.Shared.Value("GeoLocation_API_IsEnable")) ? "0" : (ObbeMex.Shared.Value("GeoLocation_API_IsEnable"));
                                string indian_url;
                                // The lookup runs only when GeoLocation_API_IsEnable is exactly
                                // "1" and Misc_IndianClientRedirectURL is not empty.
                                // GeoLocation.VerifyRequestRedirectionGEOLocation receives the
                                // host, the client address and the country code "IN", and returns
                                // whether to redirect.
                                if (isenable == "1")
                                {//Start: Indian client Redirection
                                    indian_url = string.IsNullOrEmpty(ObbeMex.Shared.Value("Misc_IndianClientRedirectURL")) ? "" : (ObbeMex.Shared.Value("Misc_IndianClientRedirectURL"));
                                    if (!string.IsNullOrEmpty(indian_url))
                                    {
                                        bool isIndiancountry = false;
                                        string ClientIP = Utility.GetClientIPAddress();
                                        string HostFromURL = Request.Host.ToString();
                                        isIndiancountry = GeoLocation.VerifyRequestRedirectionGEOLocation(HostFromURL, ClientIP, "IN");
                                        if (isIndiancountry)
                                        {
                                            string urimain = indian_url;
                                            // The Location header is added by hand, and
                                            // RedirectResult is also built with permanent set to
                                            // true. A permanent redirect answers with status 301,
                                            // which browsers may cache for later visits to the
                                            // same URL.
                                            Response.Headers.Add("Location", urimain);
                                            filterContext.Result = new RedirectResult(urimain, true);
                                            base.OnActionExecuting(filterContext);
                                            return;
                                        }
                                    }
                                }//End: Indian client Redirection
                            }
                        }

                        // This exact, case-sensitive path ends the visitor checks early, before
                        // the B2C gating below, and returns without calling
                        // base.OnActionExecuting.
                        if (currentpagepath == "/OrderApprove/OrderApprove/OrderAppFront")
                        {
                            var queryString = filterContext.HttpContext.Request.Query.FirstOrDefault(); // full of Query
                            RedirectToAction("~/" + filterContext.HttpContext.Request.Path.ToString() + "/" + queryString.ToString()); //redirect your page
                            return;
                        }
                        bool isUsergroup = CommonBL.IsUsergroup();
                        bool isAjax = ZentaVik.Utility.IsAjaxRequest();

                        #region Check Allow B2C functionality

                        // B2C_IsActive counts as 0 when it is empty, and a non-numeric value makes
                        // Convert.ToInt32 throw. While it is 0, visitors are sent to login, except
                        // on the listed payment-request, payment-gateway and visa-mail paths,
                        // which stay reachable without a login.
                        int is_B2C_Active = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_IsActive")) ? "0" : ObbeMex.Shared.Value("B2C_IsActive"));
                        if (is_B2C_Active == 0)
                        {
                            // The path is compared in lower case, so "/Login" in any casing goes
                            // to plain ~/Login. The other paths carry a ReturnUrl.
                            if (Request.Path.ToString().ToLower() != "/login")
                            {
                                if (Request.Path.ToString().ToLower() != "/paymentrequest/home" &&
                                    Request.Path.ToString().ToLower() != "/paymentrequest/home/processforpayment" &&
                                    Request.Path.ToString().ToLower() != "/paymentgateway/service" &&
                                    Request.Path.ToString().ToLower() != "/paymentrequest/home/receipt" &&
                                    Request.Path.ToString().ToLower() != "/paymentrequest/home/index" &&
                                    Request.Path.ToString().ToLower() != "/paymentgateway/setgateway" &&
                                    Request.Path.ToString().ToLower() != "/paymentrequest/home/confirmationprocessing" &&
                                    Request.Path.ToString().ToLower() != "/paymentrequest/home/confirmationtopdf" &&
                                    Request.Path.ToString().ToLower() != "/visa/home/createsendvisaemail" &&
                                    Request.Path.ToString().ToLower() != "/paymentgateway/confirmationwaiting" &&
                                    Request.Path.ToString().ToLower() != "/paymentgateway/tokenwaiting")
                                {
                                    // The path is URL-encoded before it is added as ReturnUrl. For
                                    // example, "/Flight/Home" becomes "%2FFlight%2FHome", so its
                                    // slashes stay inside the one query value. ViewBag also
                                    // receives the encoded value.
                                    var path = Request.Path.ToString();
                                    path = WebUtility.UrlEncode(path);
                                    ViewBag.ReturnUrl = path;
                                    filterContext.Result = new RedirectResult("~/Login?ReturnUrl=" + path);
                                }
                            }
                            else
                            {
                                filterContext.Result = new RedirectResult("~/Login");
                            }
                        }
                        else if (!((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/flight") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotel") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/insurance") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/meetgreet") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/itinerary") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/paymentgateway") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/cms") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/visa") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/tour") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/sitemap") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/deals") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/flightdeals") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/paymentrequest") ||
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/package")
                            ))
                        {
                            // With B2C active, a visitor URL that contains none of the listed
                            // product segments goes to login. URLs that do contain one fall
                            // through to the product rules in the final else.
                            if (Request.Path.ToString().ToLower() != "/login")
                            {
                                var path = Request.Path.ToString();
                                path = WebUtility.UrlEncode(path);
                                ViewBag.ReturnUrl = path;
                                filterContext.Result = new RedirectResult("~/Login?ReturnUrl=" + path);
                            }
                            else
                            {
                                filterContext.Result = new RedirectResult("~/Login");
                            }
                        }
                        else
                        {
                            // MeetGreet_IsActive and B2C_CmsSearchPage_IsDisable both count as 0
                            // when empty. groupWLK is the first group of type "WLK", or null. When
                            // it is null, the group-right rules are skipped, and only the portal
                            // hide flags and settings can deny access.
                            int is_MeetGreet_Active = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MeetGreet_IsActive")) ? "0" : ObbeMex.Shared.Value("MeetGreet_IsActive"));
                            UserGroup groupWLK = VALDEDOR.Users.UserGroupBL.FetchGroupByGroupType("WLK").FirstOrDefault();
                            int B2CAllowReportingPage = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_CmsSearchPage_IsDisable")) ? "0" : ObbeMex.Shared.Value("B2C_CmsSearchPage_IsDisable"));
                            // Each product is checked twice: first the portal-wide B2C hide flag
                            // from ST_PORTAL_SETTINGS[0], then the WLK group's book and issue
                            // rights. The first match redirects to Error/AccessDenied. Example: a
                            // WLK group with FlightBook and FlightBookIssue both false is denied
                            // on "/flightdeals", because that text contains "/flight".
                            if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHideB2C && (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToLower().Contains("/flight"))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/flight") && groupWLK != null && !(groupWLK.FlightBookIssue || groupWLK.FlightBook))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHideB2C && (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotel")
                                && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotelpackages")) && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("cms/hotel"))
                                )
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotel")
                                && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/hotelpackages"))
                                && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("cms/hotel")) && groupWLK != null && !(groupWLK.HotelIssue || groupWLK.HotelBook))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHideB2C && (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/insurance"))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/insurance") && groupWLK != null && !(groupWLK.InsuranceBook || groupWLK.InsuranceIssue))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/meetgreet") &&
                                is_MeetGreet_Active == 0
                                )
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Visa_IsHideB2C && (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/visa")
                                && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("cms/visa")))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if ((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/visa") && groupWLK != null && !(groupWLK.VisaBook || groupWLK.Visaissue)
                                && !((this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("cms/visa")))
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                            else if (B2CAllowReportingPage == 1 && Request.Path.ToString().ToLower() == "/cms")
                            {
                                filterContext.Result = new RedirectResult(Url.Action("AccessDenied", "Error", new { fromWhere = "" }));
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region QC_Check_Atrribute authorizations Start
                        // When MISC_DonotAllowUsersMultilogin is 1, each full page load by a
                        // non-superadmin group user calls LogOutIfUserNotSet. A true result sends
                        // the user to ~/Login. Otherwise UpdateActiveSession("", true) runs;
                        // UpdateStep calls it with false.
                        if (!ZentaVik.Utility.IsAjaxRequest() && !CommonBL.Is_Superadmin() && ObbeMex.Shared.Value<int>("MISC_DonotAllowUsersMultilogin", "0") == 1)
                        {
                            if (CommonBL.LogOutIfUserNotSet())
                            {
                                filterContext.Result = new RedirectResult("~/Login");
                                base.OnActionExecuting(filterContext);
                                return;
                            }
                            CommonBL.UpdateActiveSession("", true);
                        }

                        #region 2 Factor Authenticator
                        // Both flags come from AppSettings. Is2FactorAuthenticator must parse as a
                        // boolean, or Convert.ToBoolean throws. The user list is upper-cased, so
                        // "b2b" matches "B2B". The redirect happens only when a
                        // VerificationViewModel is in session with IsVerify2FA false; with no
                        // model in session, the user passes. /Authentication itself is exempt,
                        // which avoids a redirect loop.
                        bool Is2FactorAuthenticator = false;
                        string Is2FactorAuthenticator_User = "";
                        if (ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator").Value))
                            Is2FactorAuthenticator = Convert.ToBoolean(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator").Value);
                        if (ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User").Value))
                            Is2FactorAuthenticator_User = ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User").Value.ToUpper();
                        if (Is2FactorAuthenticator && Is2FactorAuthenticator_User.Contains("B2B"))
                        {
                            if (SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.En_Session_VeifyAuth.ToString()) != null)
                            {
                                VerificationViewModel model = SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.En_Session_VeifyAuth.ToString());
                                if (!model.IsVerify2FA && (filterContext.HttpContext.Request.Path != "/Authentication"))
                                {
                                    filterContext.Result = new RedirectResult("~/Authentication");
                                    base.OnActionExecuting(filterContext);
                                    return;
                                }
                            }
                        }
                        #endregion
                        // CurrentPath keeps the original casing for the exact list match below.
                        // currentActionName is the last '/' segment of the lower-cased URL. For
                        // example, "/Flight" gives "flight", while "/Flight/Home/Index" gives
                        // "index", which none of the product names below match.
                        string CurrentPath = (string)(Request.Path);
                        string currentActionName = (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Split('/').Last();
                        if (currentActionName.Contains("flight") || currentActionName.Contains("hotel") || currentActionName.Contains("insurance") || currentActionName.Contains("visa"))
                        {
                            // The itinerary session is verified only when the last segment
                            // contains one of these four product names.
                            CommonBL.VerifyRetriveItienerarySession();
                        }
                        UserGroup groupObj = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                        // Activity time is stamped for users with a group in session on every path
                        // except ones whose last segment contains "checksessionalive". Polling
                        // that endpoint therefore does not refresh the time.
                        if (!currentActionName.Contains("checksessionalive") && groupObj != null)
                        {
                            HttpContext.Session.SetString(En_Session.En_Session_ActivityTime.ToString(), DateTime.Now.ToString());
                        }
                        vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        // These exact, case-sensitive paths skip the group-right checks below, but
                        // only while a UserGroup is in session. A path with different casing, such
                        // as "/flight/home/userchange", gets no exemption.
                        List<string> list = new List<string>()
                    {
                        "/Flight/Home/FetchAutocmpleteCorporate",
                        "/Flight/Home/ManageMyProfile",
                        "/Flight/Home/SaveMyProfile",
                        "/Flight/Home/FetchAutocmpleteSubajency",
                        "/Flight/Home/UserChange",
                        "/Flight/Home/GetQCAttribute",
                        "/Flight/Home/QCCheckAttributeSave" ,
                        "/Flight/Home/Response"
                    };
                        //Added to allow Corporate Travel Request	
                        int corpTravelReqWithoutAirBook = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_CBRAsTravelRequest")) ? "0" : ObbeMex.Shared.Value("MISC_CBRAsTravelRequest"));

                        #region Check the Cross sessions
                        // Site_Terror is set by the visitor branch for a blocked address and stays
                        // in the session after login. A group user whose session carries "1" is
                        // sent to the same external page. The redirect is written to Response
                        // directly and also set as the filter result.
                        if ((HttpContext.Session.GetString(En_Session.En_Session_Site_Terror.ToString()) != null) &&
                            (HttpContext.Session.GetString(En_Session.En_Session_Site_Terror.ToString()).ToString() == "1"))
                        {
                            this.Response.Redirect("http://www.google.co.in/");
                            filterContext.Result = new RedirectResult("http://www.google.co.in/".ToString());
                            base.OnActionExecuting(filterContext);
                            return;
                        }


                        #endregion
                        // The right checks apply unless the user is a superadmin or devadmin, or a
                        // group is in session and the path is on the exempt list. With no group in
                        // session, only the final hide-flag clause can match, because every other
                        // clause needs groupObj.
                        if ((groupObj == null || !list.Contains(CurrentPath)) &&
                            !CommonBL.Is_Superadmin() &&
                            !CommonBL.Is_DevAdmin())
                        {

                            // Each product rule needs three things: the product visible
                            // portal-wide, a last segment containing the product name, and a group
                            // lacking both book and issue rights. A match redirects to
                            // ErrorPage404.cshtml under the site root. Products hidden portal-wide
                            // are handled by the final clause instead.
                            if ((groupObj != null) && ((!TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHide) && currentActionName.Contains("flight") && (!groupObj.FlightBook && !groupObj.FlightBookIssue)))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if (
                                groupObj != null &&
                                (groupObj.GroupType == "CRT" ||
                                groupObj.GroupType == "CRC") &&
                                currentActionName.ToLower() == "flight" &&
                                corpTravelReqWithoutAirBook == 1)
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if (
                                groupObj != null &&
                                CurrentPath.ToLower().Contains("saptravelrequest") &&
                                corpTravelReqWithoutAirBook != 1)
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && ((!TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHide) && (!groupObj.HotelBook && !groupObj.HotelIssue) &&
                                currentActionName.Contains("hotel")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && ((!TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHide) &&
                                                           (!groupObj.InsuranceBook && !groupObj.InsuranceIssue) && currentActionName.Contains("insurance")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && ((!TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Car_IsHide) &&
                                                           (!groupObj.CarBook && (!groupObj.Carissue)) &&
                                                           currentActionName.Contains("car") && !currentActionName.Contains("viewvccgeneratedcardrequest")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && ((TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Visa_IsHide == false) && (!groupObj.VisaBook &&
                                                           (!groupObj.Visaissue)) && currentActionName.Contains("visa") && !currentActionName.Contains("visastatus")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && ((!groupObj.MnABook && !groupObj.MnAIssue) && currentActionName.Contains("meetgreet")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && (!groupObj.ItinearyReport &&
                            (this.Request.Scheme + "://" + this.Request.Host + ((Request.Path.ToString()))).ToString().ToLower().Contains("/itinerary/home")))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && groupObj.DSRReports == false && currentActionName == "booking")
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && groupObj.QuoteReport == false && currentActionName.Contains("quotations"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && groupObj.ProfileReport == false && currentActionName.Contains("profile"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && groupObj.EMD == false && currentActionName.Contains("emds"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && groupObj.CRVoucher == false && currentActionName.Contains("crvoucher"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && !groupObj.ManualBook && !groupObj.ManualIssue && currentActionName.ToLower().Contains("manualservices"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());

                            }
                            else if ((groupObj != null) && !groupObj.ItinearyReport && CurrentPath.ToLower().Contains("templates/home"))
                            {
                                filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());
                            }
                            else
                                if ((TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_IsHide == true && currentActionName.Contains("hotel")) ||
                                TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Visa_IsHide == true && currentActionName.Contains("visa") ||
                                TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Flight_IsHide == true && currentActionName.Contains("flight") ||
                                TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Insurance_IsHide == true && currentActionName.Contains("insurance") ||
                                TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Car_IsHide == true && currentActionName.Contains("car") &&
                                !currentActionName.Contains("viewpnr?pnr") && !currentActionName.Contains("pnr") &&
                                 !currentActionName.Contains("viewvccgeneratedcardrequest")
                                )
                                {
                                    filterContext.Result = new RedirectResult(ZentaVik.Utility.GetSiteRoot() + "ErrorPage404.cshtml".ToString());
                                }


                        }
                        #endregion
                    }
                }
            }
            // Reached when no branch returned early. Any Result set by the chains above still
            // stops the action.
            base.OnActionExecuting(filterContext);
        }

        /// <summary>
        /// Picks the "lorradex" variant of a view or the plain one. A missing IsLorradexActive flag is first
        /// set to "0". Visitors see the plain view only with a payment request in session, on the
        /// PaymentRequest folder, or when B2C is active. Otherwise they are logged off.
        /// </summary>
        public ActionResult RenderView(string folderName, string viewName, object model = null)
        {
            if (HttpContext.Session.GetString(En_Session.En_Session_IsLorradexActive.ToString()) == null)
            {
                HttpContext.Session.SetString(En_Session.En_Session_IsLorradexActive.ToString(), "0");
            }
            // The folder and view names are written through Log.Error on every call, even though
            // nothing has failed.
            Log.Error("RenderView folderName " + folderName + " viewName " + viewName);
            var r = HttpContext.Request; // Check your expected Request
            // The session flag is parsed with Convert.ToInt32, so it must hold numeric text. The
            // block above stores "0" when the flag is missing, so this branch is the default.
            if (Convert.ToInt32(HttpContext.Session.GetString(En_Session.En_Session_IsLorradexActive.ToString())) == 0)
            {
                // Listed roles with a user group, or the TripPlanner view for anyone, get the
                // "lorradex" view under the folder.
                if ((CommonBL.IsUsergroup() && (CommonBL.Is_DevAdmin() || CommonBL.Is_Superadmin() || CommonBL.Is_GSAAdmin() || CommonBL.Is_TCUser() || CommonBL.Is_Subagenct() || CommonBL.Is_CorporateAdmin() || CommonBL.Is_SubagencyAdmin() || CommonBL.Is_CorporateTraveler() || CommonBL.Is_TAA())) || viewName == "TripPlanner")
                {
                    Log.Error($"RenderView folderName {folderName} viewName {viewName} Role: {CommonBL.GetRolename()}");
                    return View(folderName + "/lorradex/" + viewName, model);
                }
                // B2C_IsActive counts as 0 when empty. The checks below then return the plain view
                // for three cases, in this order: a payment request in session, the PaymentRequest
                // folder, or B2C being active.
                int is_B2C_Active = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_IsActive")) ? "0" : ObbeMex.Shared.Value("B2C_IsActive"));
                Log.Error($"RenderView folderName {folderName} viewName {viewName} Role: {CommonBL.GetRolename()} IsB2CActive: {is_B2C_Active}");
                PaymentRequestModel paymentRequest = SessionHelper.GetObjectFromJson<PaymentRequestModel>(En_Session.En_Session_PaymentRequest.ToString());
                if (paymentRequest != null)
                { return View(folderName + "/" + viewName, model); }
                if (folderName == "PaymentRequest")
                { return View(folderName + "/" + viewName, model); }
                if (is_B2C_Active == 1)
                { return View(folderName + "/" + viewName, model); }
                return RedirectToAction("LogOff", "Home", new { area = "", fromWhere = "" });
            }
            else
            {
                // On the first Reservation or Confirmation render while the LORRADEX flag is set, the
                // LORRADEX and transaction flags are reset and RenderWithoutLORRADEX is marked. Later
                // requests then take the non-LORRADEX branch. The path match is case-sensitive.
                if (r.Path.ToString().Contains("Reservation") || r.Path.ToString().Contains("Confirmation"))
                {
                    if (HttpContext.Session.GetString(En_Session.En_Session_RenderWithoutLORRADEX.ToString()) == null)
                    {
                        HttpContext.Session.SetString(En_Session.En_Session_IsLorradexActive.ToString(), "0");
                        HttpContext.Session.SetString(En_Session.En_Session_TransactionSaveInDB.ToString(), "0");
                        HttpContext.Session.SetString(En_Session.En_Session_RenderWithoutLORRADEX.ToString(), "1");
                        return View(folderName + "/" + viewName, model);
                    }
                    else { return View(folderName + "/" + viewName, model); }
                }
                // Paths without "Reservation" or "Confirmation" also get the plain view, and the
                // LORRADEX flag stays set for them.
                return View(folderName + "/" + viewName, model);
            }




        }

        /// <summary>
        /// Without an IsLorradexActive session value, this always returns the plain partial. The role
        /// list here differs from RenderView: it has no DevAdmin, Superadmin or TAA, and no
        /// usergroup check.
        /// </summary>
        public PartialViewResult RenderPartialView(string folderName, string viewName, object model = null)
        {
                // The IsLORRADEXActive setting is only logged here. The choice below depends on
                // the session flag alone.
                string isLorradexActive = ObbeMex.Shared.Value("IsLORRADEXActive");
                Log.Error($"RenderPartialView folderName {folderName} viewName {viewName} IsLORRADEXActive: {isLorradexActive}");

                if (HttpContext.Session.GetString(En_Session.En_Session_IsLorradexActive.ToString()) != null)
                {
                    // With the session flag at 0, the listed roles get the partial under
                    // "lorradex/" and other users get the plain partial. A non-numeric flag makes
                    // Convert.ToInt32 throw.
                    if (Convert.ToInt32(HttpContext.Session.GetString(En_Session.En_Session_IsLorradexActive.ToString())) == 0)
                    {
                        if (CommonBL.Is_TCUser() || CommonBL.Is_GSAAdmin() || CommonBL.Is_Subagenct() || CommonBL.Is_CorporateAdmin() || CommonBL.Is_SubagencyAdmin() || CommonBL.Is_CorporateTraveler())
                        {
                            Log.Error($"RenderPartialView folderName {folderName} viewName {viewName} RoleName: {CommonBL.GetRolename()}");
                            return PartialView(folderName + "/lorradex/" + viewName, model);
                        }
                        return PartialView(folderName + "/" + viewName, model);
                    }
                }
                return PartialView(folderName + "/" + viewName, model);
         
        }

        /// <summary>
        /// The model is assigned to the controller's ViewData, so it stays there for the rest of
        /// the request. An empty or null path falls back to the current action name. Failures come
        /// back as returned text ("A view with the name ..." or "Failed - ..."), not as exceptions,
        /// so callers must inspect the string.
        /// </summary>
        public string RenderViewToString(object obj, string viewNamePath)
        {
            ViewData.Model = obj;
            if (string.IsNullOrEmpty(viewNamePath))
            {
                viewNamePath = ControllerContext.ActionDescriptor.ActionName;
            }
            using (StringWriter writer = new StringWriter())
            {
                try
                {
                    ICompositeViewEngine viewResult = HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                    ViewEngineResult viewResultV2 = null;
                    // A name ending in ".cshtml" is treated as a path and resolved with GetView.
                    // Other names are found relative to the controller with FindView. Both lookups
                    // pass isMainPage false, so the view is resolved as a partial.
                    if (viewNamePath.EndsWith(".cshtml"))
                        viewResultV2 = viewResult.GetView(viewNamePath, viewNamePath, false);
                    else
                        viewResultV2 = viewResult.FindView(ControllerContext, viewNamePath, false);

                    if (!viewResultV2.Success)
                    {
                        return "A view with the name '" + viewNamePath + "' could not be found";
                    }
                    ViewContext viewContext = new ViewContext(ControllerContext, viewResultV2.View, ViewData,
                                                    TempData, writer, new Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelperOptions());
                    // The asynchronous render is blocked on with GetAwaiter().GetResult(), so the
                    // calling thread waits until the writer holds the full HTML.
                    viewResultV2.View.RenderAsync(viewContext).GetAwaiter().GetResult();
                    return writer.GetStringBuilder().ToString();
                }
                catch (Exception ex)
                {
                    Log.Error("RenderViewToString ViewPathName: " + viewNamePath, ex);
                    return "Failed - " + ex.Message;
                }
            }
        }

        /// <summary>
        /// NonAction keeps this public method from being routed as an action. It stores stepNo
        /// under the given session key and then calls UpdateActiveSession("", false).
        /// </summary>
        [NonAction]
        public void UpdateStep(string step_SessionName, string stepNo)
        {
            Log.Error("UpdateStep step_SessionName: " + step_SessionName + "  stepNo " + stepNo);
            HttpContextHelper.Current.Session.SetString(step_SessionName, stepNo);
            CommonBL.UpdateActiveSession("", false);

        }

        /// <summary>
        /// Exceptions are mapped through CommonBL.GetAirErrorMessage. Technical errors return the
        /// marker "Error_RedirectToSearch", message-only errors return their text, and every other
        /// type returns the exception's own message.
        /// </summary>
        public string SabreServiceException(Exception ex)
        {
            Log.Error("SabreServiceException", ex);
            OBVATOError error = CommonBL.GetAirErrorMessage(ex);
            if (error.Type == En_ErrorType.TechnicalError)
            {
                return "Error_RedirectToSearch";
            }
            if (error.Type == En_ErrorType.MessageOnly)
            {
                return error.Message;
            }
            return ex.Message;
        }

        /// <summary>
        /// For users, everything from "#CreditCardDetail_Start#" through the end of
        /// "#CreditCardDetail_End#" is removed. Example:
        /// "A#CreditCardDetail_Start#X#CreditCardDetail_End#B" has start 1 and end 26, so the
        /// length is 26+22-1=47 and the result is "AB". Both markers must be present with end after
        /// start, or Substring throws. For non-users, only the markers are removed and the card
        /// text stays.
        /// </summary>
        public string MailBody(string emailBody, bool isUser = true)
        {
            if (isUser)
            {
                emailBody = emailBody.Replace(emailBody.Substring(emailBody.IndexOf("#CreditCardDetail_Start#"), emailBody.IndexOf("#CreditCardDetail_End#") + "#CreditCardDetail_End#".Length - emailBody.IndexOf("#CreditCardDetail_Start#")), "");
            }
            else
            {
                emailBody = emailBody.Replace("#CreditCardDetail_Start#", "").Replace("#CreditCardDetail_End#", "");
            }
            return emailBody;
        }

        /// <summary>
        /// The same marker-bounded block is removed when PaymentDetail is null or empty. Otherwise
        /// the markers are stripped and each "#CreditCardDetail#" placeholder is replaced with
        /// PaymentDetail. Replace removes every copy of the cut text, not only the first one.
        /// </summary>
        public string MailBody(string emailBody, string PaymentDetail)
        {
            if (string.IsNullOrEmpty(PaymentDetail))
            {
                emailBody = emailBody.Replace(emailBody.Substring(emailBody.IndexOf("#CreditCardDetail_Start#"), emailBody.IndexOf("#CreditCardDetail_End#") + "#CreditCardDetail_End#".Length - emailBody.IndexOf("#CreditCardDetail_Start#")), "");
            }
            else
            {
                emailBody = emailBody.Replace("#CreditCardDetail_Start#", "").Replace("#CreditCardDetail_End#", "").Replace("#CreditCardDetail#", PaymentDetail);
            }
            return emailBody;
        }

        /// <summary>
        /// The gateway saved in session under "currentpaymentgateway" wins. Otherwise the first
        /// configured gateway is used, and First throws on an empty list. ViewBag receives both the
        /// chosen gateway and the full list for the view.
        /// </summary>
        public PaymentGateway GetPaymentGateway()
        {
            List<PaymentGateway> allPaymentGatewaylist = ObbeMex.Shared.GetPaymentGatewayList();
            PaymentGateway mcurrentGateway = new PaymentGateway();
            if (SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway") != null)
            {
                mcurrentGateway = SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway");
            }
            else
            {
                mcurrentGateway = allPaymentGatewaylist.First();
            }
            ViewBag.mcurrentGateway = mcurrentGateway;
            ViewBag.mAallPaymentGatewaylist = allPaymentGatewaylist;
            return mcurrentGateway;
        }

        /// <summary>
        /// Every key starts with a default value, and the defaults point at the hotel module and
        /// hotel redirect URLs. Callers overwrite the keys with the indexer, which also adds new
        /// keys such as "Email". Add throws on a duplicate key, so each default name must appear
        /// only once.
        /// </summary>
        public Dictionary<string, object> GetPaymentParameters()
        {
            Dictionary<string, object> dicPGOptions = new Dictionary<string, object>();
            #region ... Place-Order parameters ...
            CreditCard UccfCreditCard = new CreditCard();
            dicPGOptions.Add("paymentgatewayname", "");
            dicPGOptions.Add("nettotal", 0);
            dicPGOptions.Add("servicefees", 0);
            dicPGOptions.Add("en_stp_module", TalviNex.En_STP_Module.Hotel);
            dicPGOptions.Add("redirecturl", "/Hotel/Home/ConfirmationWaiting");
            dicPGOptions.Add("pgurl", "");
            dicPGOptions.Add("is_migs_sf_apply", true);
            dicPGOptions.Add("cartid", "");
            dicPGOptions.Add("servicecode", "");
            dicPGOptions.Add("en_provider", "");
            dicPGOptions.Add("is_uccf_supported", false);
            dicPGOptions.Add("pg_hotel_uccf_redirecturl", "/Hotel/Home/Reservation_Redirect_UCCF");
            dicPGOptions.Add("uccf_creditcard", UccfCreditCard);
            dicPGOptions.Add("PgfeesType", "");
            dicPGOptions.Add("pg_paidAmount", 0);
            dicPGOptions.Add("TopUpDescription", "");
            dicPGOptions.Add("TopUpPG_TransactionNo", "");
            dicPGOptions.Add("TopUpChek", "");
            dicPGOptions.Add("myfatoorah_PaymentId", 0);
            dicPGOptions.Add("myfatoorah_PaymentType", "");
            dicPGOptions.Add("Ngenius_orderReference", "");
            dicPGOptions.Add("Credimax_RedirectCheck", "0");

            dicPGOptions.Add("Pesapal_order_tracking_id", "");
            dicPGOptions.Add("Pesapal_merchant_reference", "");
            ///<summary>
            /// Cybersource Unified Checkout & Device Fingerprinting 
            ///</summary>
            for (int i = 1; i <= 51; i++)
            {
                dicPGOptions.Add("cybersource" + i.ToString(), "");
            }
            #endregion
            // The gateway is read from "currentpaymentgateway". StartCardPayment sets that key
            // just before calling this method, so the mapping below follows the newly chosen
            // gateway.
            PaymentGateway mcurrentGateway = new PaymentGateway();
            if (SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway") != null)
            {
                mcurrentGateway = SessionHelper.GetObjectFromJson<PaymentGateway>("currentpaymentgateway");
            }

            // "myfatoorah" is matched in any case, but the method names after it are
            // case-sensitive. The else-if chain takes the first match. The OMAN and Saudi checks
            // are separate ifs that overwrite earlier results. Example: a name containing "KNET"
            // and "OMAN" ends with id 10 and type OMN. "debitcreditcards" changes only the type to
            // BNF and keeps the id.
            if (mcurrentGateway.PaymentGatewayName.ToLower().Contains("myfatoorah"))
            {
                if (mcurrentGateway.PaymentGatewayName.Contains("KNET"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 1;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.CRDN.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("VISAMASTER"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 2;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.VISA.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("AMEX"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 3;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.AMEX.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("SADAD"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 4;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.SADAD.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("BENEFIT"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 5;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.BNF.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("MADA"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 6;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.MADA.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("DCUAE"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 7;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.DCUAE.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("QDC"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 8;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.QPAY.ToString();
                }
                else if (mcurrentGateway.PaymentGatewayName.Contains("APPLEPAY"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 9;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.APPLEPAY.ToString();
                }
                if (mcurrentGateway.PaymentGatewayName.Contains("OMAN"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 10;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.OMN.ToString();
                }
                if (mcurrentGateway.PaymentGatewayName.Contains("Saudi"))
                {
                    dicPGOptions["myfatoorah_PaymentId"] = 4;
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.SADAD.ToString();
                }

                if (mcurrentGateway.PaymentGatewayName.ToLower().Contains("debitcreditcards"))
                {
                    dicPGOptions["myfatoorah_PaymentType"] = TalviNex.En_MyFatoorah_PaymentMethod.BNF.ToString();
                }
            }
            return dicPGOptions;
        }

        /// <summary>
        /// A travellers step's card payment: the gateway the form names (hdfCurrentPaymentGateWay,
        /// else the portal's PG_Provider) is kept as currentpaymentgateway and the booking's
        /// pg_parameters (its total, the gateway's fee, the module) for /PaymentGateway/Service,
        /// which returns to /PaymentGateway/ConfirmationWaiting; the answer the page follows.
        /// </summary>
        [NonAction]
        public JsonResult StartCardPayment(IFormCollection fc, decimal nettotal, En_STP_Module module, string email, string cartid, string provider = "")
        {
            // The form's hdfCurrentPaymentGateWay value is lower-cased. When it is empty, the
            // portal's PG_Provider is used instead, so the form can override the portal default.
            string gateway = Convert.ToString(!string.IsNullOrEmpty((string)fc["hdfCurrentPaymentGateWay"]) ? (string)fc["hdfCurrentPaymentGateWay"] : "").ToLower();
            if (string.IsNullOrEmpty(gateway))
            {
                gateway = OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider.ToLower();
            }
            // Names are compared in lower case on both sides. The chosen name must match a
            // configured gateway, because the lines below read the result's properties without a
            // null check.
            PaymentGateway objPaymentParam = ObbeMex.Shared.GetPaymentGatewayList().Where(p => p.PaymentGatewayName.ToLower() == gateway).FirstOrDefault();
            SessionHelper.SetObjectAsJson("currentpaymentgateway", objPaymentParam);
            Dictionary<string, object> PaymentParameters = GetPaymentParameters();
            PaymentParameters["paymentgatewayname"] = objPaymentParam.PaymentGatewayName.ToLower();
            PaymentParameters["nettotal"] = nettotal;
            PaymentParameters["servicefees"] = objPaymentParam.ServiceFees;
            PaymentParameters["en_stp_module"] = module;
            PaymentParameters["redirecturl"] = "/PaymentGateway/ConfirmationWaiting";
            PaymentParameters["Email"] = email;
            PaymentParameters["cartid"] = cartid;
            PaymentParameters["en_provider"] = provider;
            // The filled dictionary is saved as "pg_parameters". The JSON reply gives the client
            // the next URL to follow, and the flow continues from that session state.
            SessionHelper.SetObjectAsJson("pg_parameters", PaymentParameters);
            return Json(new { msg = "SuccessPaymentGateWayUrl", UrlRedirect = "/PaymentGateway/Service" });
        }

        /// <summary>
        /// Countries are filtered by the current language. They are sorted by DisplayNo, with null
        /// counted as 9999, and then by display text. Example: a country with DisplayNo 1 comes
        /// first, and unnumbered countries follow in alphabetical order of "Name (code)".
        /// </summary>
        public List<SelectListItem> GetCountryIsd_Code()
        {
            int LanguageId = CommonBL.GetLanguageId();
            List<SelectListItem> Country = new List<SelectListItem>();
            using (STPEntities stp = new STPEntities())
            {
                Country = ((from s in stp.Country
                            where s.LanguageId == LanguageId
                            orderby (s.DisplayNo != null ? s.DisplayNo : 9999), (s.CountryName + " " + "(" + s.ISD_Code + ")")
                            select new SelectListItem()
                            {
                                Text = s.CountryName + " " + "(" + s.ISD_Code + ")",
                                Value = s.ISD_Code
                            })).ToList();
                // ToList has already run the query, so returning inside the using block is fine:
                // the context is disposed after the list exists.
                return Country;
            }
        }
    }
}
