/*
 * Exposes the site's CMS and lookup data as POST actions that read form-encoded fields. Each
 * action queries the STPEntities database directly or through business-layer classes, then returns
 * a list, a string or a loosely typed dictionary. Stored image file names become absolute URLs:
 * the current request's scheme and host, an Uploads folder and a size prefix such as Origin_ or
 * Small_ are put in front. Many list actions change reply shape by outcome: the data on success, a
 * localized message string when empty, and a dictionary with IsSuccess only on error. Only the
 * newsletter action authenticates, and the enquiry and contact actions send mail built from stored
 * email templates.
 */
using Mapster;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using VALDEDOR;
using VALDEDOR.CMS;
using VALDEDOR.TripType;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using ZendeFen.Models;
using System.Text.RegularExpressions;
using System.Text.Json;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Routing;
using System.Net.Http.Json;
using static Microsoft.IdentityModel.Tokens.CollectionUtilities;

namespace ZendeFen.Controllers.Api
{
    /// <summary>
    /// Both templates reach the same actions, so each action answers under api/CmsApi/{action} and
    /// under Cms_WebService.asmx/{action}. Renaming an action changes both paths at once.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [Route("Cms_WebService.asmx/[action]")]

    [ApiController]
    public class CmsApiController : ControllerBase
    {
        /// <summary>
        /// The three identity services are held only so NewsLatter can build a LoginController with
        /// the same dependencies; no other action in this controller reads them.
        /// </summary>
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;

        public CmsApiController(UserManager<CoreIdentityUser> userManager, IHttpContextAccessor httpContextAccessor,
            SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }

        #region CompanyConfiguration Fetch Records

        /// <summary>
        /// Returns one portal setting as text for the requested language. Every settings row is
        /// loaded, the rows are filtered in memory by LanguageId, and the first match is read by
        /// reflection, using the posted Name as a property name. Name "Address" is special:
        /// Address1, Address2, CityName and CountryName are joined with single spaces, so the
        /// values A, B, C and D give "A B C D". Any of these throws and is rethrown unchanged: no
        /// row for the language, a property name the row type lacks, or a null property value.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string CompanyConfig([FromForm] Cms_Config_ApiModel cmsApiModel)
        {
            var result = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = VALDEDOR.PortalSettingsBL.FetchAll().ToList();
                    data = data.Where(m => m.LanguageId == cmsApiModel.LanguageId).ToList();
                    if (cmsApiModel.Name == "Address")
                    {
                        result = data[0].GetType().GetProperty("Address1").GetValue(data[0], null).ToString() + " " + data[0].GetType().GetProperty("Address2").GetValue(data[0], null).ToString() + " " + data[0].GetType().GetProperty("CityName").GetValue(data[0], null).ToString() + " " + data[0].GetType().GetProperty("CountryName").GetValue(data[0], null).ToString();
                    }
                    else
                    {
                        result = data[0].GetType().GetProperty(cmsApiModel.Name).GetValue(data[0], null).ToString();
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        #endregion

        #region Page Come Response

        /// <summary>
        /// Returns every active CMS page whose PageName and LanguageId both equal the posted
        /// values. The list is empty, not null, when none match. ToList runs the query before the
        /// using block disposes the context.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<Cms_Pages> Pages([FromForm] Cms_Pages_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = contex.Cms_Pages.Where(c => c.PageName == cmsApiModel.PageName && c.IsActive == true && c.LanguageId == cmsApiModel.LanguageId).ToList();
                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Slider Come Response

        /// <summary>
        /// Returns the visible slider entries for the language. Each non-null ImageFile is
        /// rewritten in place from a bare file name to
        /// {scheme}://{host}/Uploads/CMS_Image/Slider/Origin_{file}. Entries with a null ImageFile
        /// keep null, so callers must handle a missing image.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<Cms_Slider> HomeSlider([FromForm] Cms_CommonLanguage_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new HomeSliderBAL().FetchAllVisible(cmsApiModel.LanguageId);
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].ImageFile != null)
                        {
                            // Scheme and host come from the incoming request, so the URL follows
                            // whatever host name the caller used to reach the API.
                            data[i].ImageFile = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + "/Uploads/CMS_Image/Slider/Origin_" + data[i].ImageFile;
                        }
                    }

                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region New and Partner Come Response

        /// <summary>
        /// TypeId 1 selects the top news banners; every other value, including 0, selects the top
        /// partner banners. Either way the reply is a dictionary with IsSuccess always true, a
        /// Message naming the branch, the echoed LanguageId, and Images holding absolute Origin_
        /// URLs under CMS_Image/Banner. Banners with a null or empty Image are dropped, so three
        /// banners with one blank image give two URLs.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public Dictionary<string, object> GetNewsAndPartnerImages([FromForm] Cms_PackagesCategory_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            try
            {
                using (STPEntities context = new STPEntities())
                {
                    if (cmsApiModel.TypeId == 1)
                    {
                        var banners = new PackageBAL().SelectTopNews(cmsApiModel.LanguageId);

                        var images = banners
                            .Where(banner => !string.IsNullOrEmpty(banner.Image))
                            .Select(banner =>$"{HttpContextHelper.Current.Request.Scheme}://{HttpContextHelper.Current.Request.Host}/Uploads/CMS_Image/Banner/Origin_{banner.Image}")
                            .ToList();

                        result.Add("IsSuccess", true);
                        result.Add("Message", "News");
                        result.Add("LanguageId", cmsApiModel.LanguageId);
                        result.Add("Images", images);

                        return result;
                    }
                    else
                    {
                        // The partner lookup takes an int, hence the conversion of LanguageId
                        // here; the news branch passes LanguageId as it is.
                        var banners = new PackageBAL().SelectTopPartners(Convert.ToInt32(cmsApiModel.LanguageId));

                        var images = banners
                            .Where(banner => !string.IsNullOrEmpty(banner.Image))
                            .Select(banner => $"{HttpContextHelper.Current.Request.Scheme}://{HttpContextHelper.Current.Request.Host}/Uploads/CMS_Image/Banner/Origin_{banner.Image}")
                            .ToList();

                        result.Add("IsSuccess", true);
                        result.Add("Message", "Partners");
                        result.Add("LanguageId", cmsApiModel.LanguageId);
                        result.Add("Images", images);

                        return result;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region QuickNewsLetter

        /// <summary>
        /// Subscribes a person to the newsletter after a chain of checks. Every outcome is a
        /// dictionary with IsSuccess, Message and LanguageId. The checks run in order: the
        /// AuthenticationKey, UserName and Password headers are present; the login places a user in
        /// the session; that user's AuthenticationKey equals the header; the client IP is on the
        /// user's list; the required fields are filled. Each failed check and any exception returns
        /// a reply instead of throwing.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public Dictionary<string, object> NewsLatter([FromForm] TalviNex.NewsLetterMetadata objNews)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            var headers = HttpContext;
            // The client address is read once here and compared later against the comma-separated
            // WebService_IpAddress list of the authenticated user.
            var ipAddress = Utility.GetClientIPAddress();
            var getHeaderKeyValues = headers.Request.Headers;
            try
            {
                // All three headers must be non-empty. If any is missing, authentication is
                // skipped and the Invalid Request reply at the bottom is returned.
                if (!string.IsNullOrEmpty((System.String)getHeaderKeyValues["AuthenticationKey"])
            && !string.IsNullOrEmpty((System.String)getHeaderKeyValues["UserName"])
            && !string.IsNullOrEmpty((System.String)getHeaderKeyValues["Password"]))
                {
                    UserLogin userLogin = new UserLogin();
                    userLogin.UserName = getHeaderKeyValues["UserName"].ToString();
                    userLogin.Password = getHeaderKeyValues["Password"].ToString();
                    userLogin.Stage = En_UserLoginStage.EnterUserName; // for authentication 
                    // A new LoginController is built with this controller's services and given the
                    // current HttpContext. Its session writes therefore land in the same session
                    // this action reads right after the login call.
                    LoginController objLoginController = new LoginController(userManager, httpContextAccessor, signInManager);
                    objLoginController.InitializeController(headers);
                    var authUser = objLoginController.AuthenticateApiUser(userLogin);
                    // The outcome is judged from the session, not from authUser: the user stored
                    // under CliectSecretKey after the login call drives the checks that follow.
                    // With no stored user, the In valid Authentication reply is returned.
                    if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CliectSecretKey.ToString()) != null)
                    {
                        vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CliectSecretKey.ToString());

                        // check for authentication key
                        if (!string.IsNullOrEmpty(user.AuthenticationKey))
                        {
                            if (user.AuthenticationKey == getHeaderKeyValues["AuthenticationKey"].ToString())
                            {
                                // check for valid ip address
                                if (!string.IsNullOrEmpty(user.WebService_IpAddress) && user.WebService_IpAddress.Split(',').ToList().Any(x => x == ipAddress || x == "255.255.255.255"))
                                {
                                    // check for null 
                                    if (objNews.FirstName.IsNullOrEmpty()
                                    || objNews.LastName.IsNullOrEmpty()
                                    || objNews.Counrty.IsNullOrEmpty()
                                    || objNews.PhoneNo.IsNullOrEmpty())
                                    {
                                        // Reached when FirstName, LastName, Counrty or PhoneNo is
                                        // null or empty. SubscriberEmail is not required here,
                                        // although the duplicate check below matches on it.
                                        result.Add("IsSuccess", false);
                                        result.Add("Message", "Please Enter Details !!");
                                        result.Add("LanguageId", objNews.LanguageId);
                                        return result;
                                    }

                                    try
                                    {
                                        bool hasDuplicateRecords;
                                        using (STPEntities contex = new STPEntities())
                                        {
                                            // A subscriber is a duplicate only on an exact
                                            // SubscriberEmail match. This context is disposed
                                            // before anything is written, so the check and the
                                            // later insert are separate steps.
                                            hasDuplicateRecords = contex.Cms_NewsLetter.Any(nl => nl.SubscriberEmail == objNews.SubscriberEmail);
                                        }

                                        if (hasDuplicateRecords)
                                        {
                                            result.Add("IsSuccess", false);
                                            result.Add("Message", "Already Subcribed");
                                            result.Add("LanguageId", objNews.LanguageId);
                                        }
                                        else
                                        {
                                            // LanguageId is replaced by the session value,
                                            // overriding the posted one; when the session has no
                                            // value, Convert.ToInt32 of null gives 0.
                                            objNews.LanguageId = Convert.ToInt32(HttpContext.Session.GetString("LanguageId"));
                                            Cms_NewsLetter objCmsParagraph = new Cms_NewsLetter();
                                            // Mapster builds a new Cms_NewsLetter from properties
                                            // whose names match, so renaming a property on either
                                            // type silently stops it being copied.
                                            objCmsParagraph = objNews.Adapt<Cms_NewsLetter>();
                                            // Only a SubscriberId of 0 inserts a row. Any other
                                            // value saves nothing and returns a dictionary with no
                                            // keys.
                                            if (objNews.SubscriberId == 0)
                                            {
                                                new NewsSubscriberBAL().Add(objCmsParagraph);
                                                result.Add("IsSuccess", true);
                                                result.Add("Message", "Success Fully Added !!");
                                                result.Add("LanguageId", objNews.LanguageId);
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // Lookup, mapping or insert failures are reported with the
                                        // exception message rather than thrown, echoing LanguageId
                                        // as it stands at that point.
                                        result.Add("IsSuccess", false);
                                        result.Add("Message", ex.Message);
                                        result.Add("LanguageId", objNews.LanguageId);
                                        return result;
                                    }

                                    return result;
                                }
                                else
                                {
                                    result.Add("IsSuccess", false);
                                    result.Add("Message", " Unauthorized User !!");
                                    result.Add("LanguageId", objNews.LanguageId);
                                    return result;
                                }

                            }

                        }
                        result.Add("IsSuccess", false);
                        result.Add("Message", "In valid Authentication key !!");
                        result.Add("LanguageId", objNews.LanguageId);
                        return result;
                    }
                    result.Add("IsSuccess", false);
                    result.Add("Message", "In valid Authentication !!");
                    result.Add("LanguageId", objNews.LanguageId);
                    return result;
                }
                result.Add("IsSuccess", false);
                result.Add("Message", "Invalid Request !!");
                result.Add("LanguageId", objNews.LanguageId);
                return result;
            }
            catch (Exception ex)
            {
                // Any other exception in the checks above is reported the same way, so callers of
                // this action always receive the three-key dictionary shape.
                result.Add("IsSuccess", false);
                result.Add("Message", ex.Message);
                result.Add("LanguageId", objNews.LanguageId);
                return result;
            }
        }
      
        #endregion

        #region Package

        #region Package Gallery

        /// <summary>
        /// Returns the gallery rows for the posted package. Each non-null Image is rewritten in
        /// place to an absolute Origin_ URL under CMS_Image/Package before the list is returned.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<Cms_Gallery> PackageGallery([FromForm] Cms_PackageDetails_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new PackageBAL().FetchPackageGallery(cmsApiModel.packageid);
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].Image != null)
                        {
                            data[i].Image = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + "/Uploads/CMS_Image/Package/Origin_" + data[i].Image;
                        }
                    }


                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Package Image

        /// <summary>
        /// Returns the Small_ URL of the first visible gallery image for the package, ordered by
        /// DisplayOrder, matching ImageTypeId against packageid. No visible row, or an empty file
        /// name, gives an empty string. A null file name is not equal to the empty string, so it
        /// passes the check and yields a URL ending in Small_.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string PackageImage([FromForm] Cms_PackageDetails_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = contex.Cms_Gallery.Where(m => m.ImageTypeId == cmsApiModel.packageid && m.Visible == true).OrderBy(c => c.DisplayOrder).FirstOrDefault();
                    if (data != null && data.Image != "")
                    {
                        return HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + "/Uploads/CMS_Image/Package/Small_" + data.Image;
                    }

                    return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
        #endregion

        #region Content Fetch by Parapraph key

        /// <summary>
        /// Returns the whole paragraph record for keyName in the given language. The sibling action
        /// below returns only its Content text.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public ContentParagraph ContentFetchByParagraphKey([FromForm] Cms_Paragraph_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = VALDEDOR.Cms_WebServiceBL.FetchContentByKey_Cms(cmsApiModel.keyName, cmsApiModel.LanguageId);
                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns only the Content text of the same lookup. A null result from the lookup makes
        /// reading Content throw, and the catch rethrows it.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string ContentFetchByParagraphKey1([FromForm] Cms_Paragraph_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = VALDEDOR.Cms_WebServiceBL.FetchContentByKey_Cms(cmsApiModel.keyName, cmsApiModel.LanguageId);
                    return data.Content;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region PackagesCategoryList

        /// <summary>
        /// The reply shape depends on the outcome. A non-empty result is a list of anonymous
        /// objects with categoryid, title, Description and Image. An empty result is the localized
        /// cms.nopackageavailable text as a plain string. Only after an exception is it a
        /// dictionary with Message Error Occur and IsSuccess false. Callers must check the reply's
        /// type before reading it.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object PackagesCategoryList([FromForm] Cms_PackagesCategory_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new CategoryBAL().PackageCategory(cmsApiModel.LanguageId, cmsApiModel.TypeId).Select(s =>
                                   new
                                   {
                                       categoryid = s.Categoryid,
                                       title = s.title,
                                       Description = s.Description,
                                       Image = s.Image,
                                   }).ToList();

                    // Both branches return from inside the try, so the IsSuccess entry added after
                    // the catch appears only on the exception path.
                    if (data.Count <= 0)
                    {
                        Message = Resources.GetCustomLanguageResourceString("cms.nopackageavailable", cmsApiModel.LanguageId);
                        return Message;
                    }
                    else
                    {
                        result.Add("Data", data);
                        isSuccess = true;
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is caught and not rethrown. Execution falls out of the try to add
                // IsSuccess, which is still false here.
                result.Add("Message", "Error Occur");
            }
            result.Add("IsSuccess", isSuccess);
            return result;
        }
        #endregion

        #region PackagesDestinationList

        /// <summary>
        /// Follows the same three reply shapes as PackagesCategoryList, with DestinationId, Title
        /// and ShortDescription per destination. The empty-list message reuses the
        /// cms.nopackageavailable resource key.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object PackagesDestinationList([FromForm] Cms_CommonLanguage_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new DestinationBAL().DestinationKeyValue(cmsApiModel.LanguageId).Select(s =>
                                   new
                                   {
                                       DestinationId = s.DestinationId,
                                       Title = s.Title,
                                       ShortDescription = s.ShortDescription
                                   }).ToList();

                    if (data.Count <= 0)
                    {
                        Message = Resources.GetCustomLanguageResourceString("cms.nopackageavailable", cmsApiModel.LanguageId);
                        return Message;
                    }
                    else
                    {
                        result.Add("Data", data);
                        isSuccess = true;
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add("Message", "Error Occur");
            }
            result.Add("IsSuccess", isSuccess);
            return result;
        }
        #endregion

        #region getAllSpecialPackage

        /// <summary>
        /// Returns the top visible packages, limited by Take, in the posted language and currency,
        /// with the same three reply shapes as the category list. Unlike the other package lists,
        /// the business-layer rows are returned as they are, without projection or image URL
        /// rewriting.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object GetAllSpecialPackage([FromForm] Cms_SpecialPackage_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new PackageBAL().SelectTopVisiblePackages(cmsApiModel.Take, cmsApiModel.LanguageId, cmsApiModel.Currency);


                    if (data.Count <= 0)
                    {
                        Message = Resources.GetCustomLanguageResourceString("cms.nopackageavailable", cmsApiModel.LanguageId);
                        return Message;
                    }
                    else
                    {
                        result.Add("Data", data);
                        isSuccess = true;
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add("Message", "Error Occur");
            }
            result.Add("IsSuccess", isSuccess);
            return result;
        }
        #endregion


        /// <summary>
        /// Searches hotel locations by name through a stored procedure and returns only the
        /// Location column, in a dictionary with IsSuccess, LanguageId, Message and Data.
        /// LocalDataBase defaults to false when the form omits it. No match still returns Data, as
        /// an empty sequence, with IsSuccess false and No Destinations. An exception returns its
        /// message without Data.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object GetHotelCity([FromForm] Int16 LanguageId, [FromForm] String cityName, [FromForm] Boolean LocalDataBase = false)
        {

            Dictionary<string, object> result = new Dictionary<string, object>();
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    // Data stays a deferred query rather than a list. Count enumerates it once,
                    // and serializing the reply enumerates it again after the using block has
                    // ended.
                    var data = contex.Usp_Hotel_SearchLocation_List(cityName, LanguageId, LocalDataBase).AsQueryable().Select(x => x.Location).AsQueryable();

                    if (data.Count() != 0)
                    {
                        result.Add("IsSuccess", true);
                        result.Add("LanguageId", LanguageId);
                        result.Add("Message", "Success");
                        result.Add("Data", data);
                        return result;
                    }
                    else
                    {
                        result.Add("IsSuccess", false);
                        result.Add("LanguageId", LanguageId);
                        result.Add("Message", "No Destinations");
                        result.Add("Data", data);
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add("IsSuccess", false);
                result.Add("LanguageId", LanguageId);
                result.Add("Message", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Returns the active CMS top destinations for the language, with Image made into a webp
        /// URL and travel dates moved so that none lies in the past. The rows are entities changed
        /// only in memory; this action never calls SaveChanges, so the changes shape the reply
        /// alone. The reply is always a dictionary with IsSuccess, LanguageId and Message, plus
        /// Data except after an exception.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object GetTopDestinations([FromForm] Int32 LanguageId)
        {
            List<string> alert = new List<string>();
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities context = new STPEntities())
                {

                    // DestinationFor is upper-cased before the comparison, so any casing of CMS
                    // matches.
                    var data = context.TopDestinations.Where(d => d.IsActive == true && d.LanguageId == LanguageId && d.DestinationFor.ToUpper() == "CMS").ToList();

                    if (data.Count != 0)
                    {
                        foreach (var item in data)
                        {
                            // SearchUrl is blanked for every row. The stored Image name gets the
                            // DeepLink/webp/Origin_ prefix and a .webp suffix, so a stored name
                            // paris becomes .../Origin_paris.webp.
                            item.SearchUrl = "";
                            item.Image = $"{HttpContextHelper.Current.Request.Scheme}://{HttpContextHelper.Current.Request.Host.ToString()}/Uploads/CMS_Image/DeepLink/webp/Origin_{item.Image}.webp";
                            // The current time is taken per row. AddDays defaults to 0, so a null
                            // offset leaves moved dates at now instead of failing the double.Parse
                            // calls below.
                            var curentdate = DateTime.Now;
                            item.AddDays = item.AddDays ?? 0;
                            // A past departure, or none, becomes now plus AddDays; a future
                            // departure is kept. With AddDays 5 and a departure last week, the new
                            // departure is five days from now.
                            if (item.DeptDate != null)
                            {
                                if (item.DeptDate < curentdate)
                                {
                                    item.DeptDate = curentdate.AddDays(double.Parse(item.AddDays.ToString()));
                                }
                            }
                            else
                            {
                                item.DeptDate = curentdate.AddDays(double.Parse(item.AddDays.ToString()));
                            }

                            // Applied after the departure is settled. A past return date earlier
                            // than the new departure becomes departure plus 2 days. Any other past
                            // return becomes now plus AddDays. A future return is pushed AddDays
                            // further out, and no return becomes departure plus AddDays. With
                            // AddDays of 0 or more, a past return is always earlier than the new
                            // departure, so the +2 case applies. With AddDays 5 and no return, the
                            // return becomes now plus 10.
                            if (item.ReturnDate != null)
                            {
                                if (item.ReturnDate < curentdate)
                                {
                                    if (item.ReturnDate < item.DeptDate)
                                    {
                                        item.ReturnDate = item.DeptDate.Value.AddDays(2);
                                    }
                                    else
                                    {
                                        item.ReturnDate = curentdate.AddDays(double.Parse(item.AddDays.ToString()));
                                    }
                                }
                                else
                                {
                                    item.ReturnDate = item.ReturnDate.Value.AddDays(double.Parse(item.AddDays.ToString()));
                                }
                            }
                            else
                            {
                                item.ReturnDate = item.DeptDate.Value.AddDays(double.Parse(item.AddDays.ToString()));
                            }
                        }

                        result.Add("IsSuccess", true);
                        result.Add("LanguageId", LanguageId);
                        result.Add("Message", "Success");
                        result.Add("Data", data);
                        return result;
                    }
                    else
                    {
                        isSuccess = false;
                        result.Add("IsSuccess", isSuccess);
                        result.Add("LanguageId", LanguageId);
                        result.Add("Message", "No Destinations");
                        result.Add("Data", data);
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                result.Add("IsSuccess", isSuccess);
                result.Add("LanguageId", LanguageId);
                result.Add("Message", ex.Message);
                return result;
            }

        }

        /// <summary>
        /// Returns packages for a category, language, type and currency, projected into PackageList
        /// with ID copied from PackageId. Each non-null Image is rewritten to a Small_ URL under
        /// CMS_Image/Package. The reply is the list, the no-package message string, or the error
        /// dictionary after an exception.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object GetAllPackagesByCategory([FromForm] Cms_PackagesByCategory_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new PackageBAL().FetchAllPackagesByCategory(cmsApiModel.categoryId, cmsApiModel.LanguageId, cmsApiModel.TypeId, cmsApiModel.Currency)
                                    .Select(x => new PackageList
                                    {
                                        ID = x.PackageId,
                                        PackageId = x.PackageId,
                                        DestinationId = x.DestinationId,
                                        Title = x.Title,
                                        ShortDescription = x.ShortDescription,
                                        FieldDescription = x.FieldDescription,
                                        Duration = x.Duration,
                                        Price = x.Price,
                                        Tab1Name = x.Tab1Name,
                                        Tab1Description = x.Tab1Description,
                                        Tab1IsVisible = x.Tab1IsVisible,
                                        Tab2Name = x.Tab2Name,
                                        Tab2Description = x.Tab2Description,
                                        Tab2IsVisible = x.Tab2IsVisible,
                                        Tab3Name = x.Tab3Name,
                                        Tab3Description = x.Tab3Description,
                                        Tab3IsVisible = x.Tab3IsVisible,
                                        Tab4Name = x.Tab4Name,
                                        Tab4Description = x.Tab4Description,
                                        Tab4IsVisible = x.Tab4IsVisible,
                                        Image = x.Image
                                    }).ToList();
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].Image != null)
                        {
                            data[i].Image = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + "/Uploads/CMS_Image/Package/Small_" + data[i].Image;
                        }
                    }

                    if (data.Count <= 0)
                    {
                        Message = Resources.GetCustomLanguageResourceString("cms.nopackageavailable", cmsApiModel.LanguageId);
                        return Message;
                    }
                    else
                    {
                        result.Add("Data", data);
                        isSuccess = true;
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add("Message", "Error Occur");
            }
            result.Add("IsSuccess", isSuccess);
            return result;
        }

        /// <summary>
        /// Follows the same flow as the category version, filtered by destinationid. The projection
        /// leaves Image unset, and it is filled afterwards from CommonBL.PackageImage, so the URL
        /// form is whatever that helper returns.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public object GetAllPackagesByDestination([FromForm] Cms_PackagesByDestination_ApiModel cmsApiModel)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            bool isSuccess = false;
            string Message = "";
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = new PackageBAL().FetchAllPackageByDestination(cmsApiModel.destinationid, cmsApiModel.LanguageId, cmsApiModel.TypeId, cmsApiModel.Currency)
                        .Select(x => new PackageList
                        {
                            ID = x.PackageId,          
                            PackageId = x.PackageId,
                            DestinationId = x.DestinationId,
                            Title = x.Title,
                            ShortDescription = x.ShortDescription,
                            FieldDescription = x.FieldDescription,
                            Duration = x.Duration,
                            Price = x.Price,
                            Tab1Name = x.Tab1Name,
                            Tab1Description = x.Tab1Description,
                            Tab1IsVisible = x.Tab1IsVisible,
                            Tab2Name = x.Tab2Name,
                            Tab2Description = x.Tab2Description,
                            Tab2IsVisible = x.Tab2IsVisible,
                            Tab3Name = x.Tab3Name,
                            Tab3Description = x.Tab3Description,
                            Tab3IsVisible = x.Tab3IsVisible,
                            Tab4Name = x.Tab4Name,
                            Tab4Description = x.Tab4Description,
                            Tab4IsVisible = x.Tab4IsVisible
                        }).ToList();

                    for (int i = 0; i < data.Count; i++)
                    {
                        // The image lookup runs once per row, so a destination with 40 packages
                        // makes 40 separate calls.
                        data[i].Image = CommonBL.PackageImage(data[i].PackageId);
                    }

                    if (data.Count <= 0)
                    {
                        Message = Resources.GetCustomLanguageResourceString("cms.nopackageavailable", cmsApiModel.LanguageId);
                        return Message;
                    }
                    else
                    {
                        result.Add("Data", data);
                        isSuccess = true;
                        return data;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add("Message", "Error Occur");
            }
            result.Add("IsSuccess", isSuccess);
            return result;
        }


        /// <summary>
        /// Returns the currency list from the business layer unchanged; exceptions are rethrown to
        /// the framework.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<Sp_GetCurrencyList_Result> GetCurrencyList()
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = CurrencyMasterBL.GetCurrencyList().ToList();
                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the AppSettings:IsMultiCurrency value as raw text, so a configured True or 1 is
        /// passed on unparsed. A missing or empty setting gives the string false.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string IsMultiCurrency()
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {

                    if ((ConfigurationAccessor.Configurations.GetSection("AppSettings:IsMultiCurrency") != null)
                        && (!string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:IsMultiCurrency").Value)))
                    {
                        return ConfigurationAccessor.Configurations.GetSection("AppSettings:IsMultiCurrency").Value;
                    }
                    else
                    {
                        return "false";
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Content Fetch by Email Type

        /// <summary>
        /// Returns the stored email template for the posted type as it is, with its placeholders
        /// not yet replaced.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public EmailTemplates EmailFetchByEmailType([FromForm] Cms_EmailType_ApiModel cmsApiModel)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = VALDEDOR.EmailTemplatesBL.FetchByEmailType(cmsApiModel.EmailType);
                    return data;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Save Package Enquiry

        /// <summary>
        /// Stores a package enquiry, mails it to the recipients on the PackageBooking template, and
        /// returns a Result whose Message is the localized Package_Booking paragraph. The booking
        /// is saved before the template is read. A later failure in templating or mail therefore
        /// leaves the row in the database while the reply reports Error with the exception message.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public Result SavePackageEnquiry([FromForm] Cms_SavePackageEnquiry_ApiModel cmsApiModel)
        {
            try
            {
                Cms_UserBooking objPackage = new Cms_UserBooking();
                objPackage.LanguageId = cmsApiModel.LanguageId;
                objPackage.PackageId = cmsApiModel.PackageId;
                objPackage.PackageName = cmsApiModel.PackageName;
                objPackage.FirstName = cmsApiModel.FirstName;
                objPackage.LastName = cmsApiModel.LastName;
                objPackage.Address = cmsApiModel.Address;
                objPackage.City = cmsApiModel.City;
                objPackage.Country = cmsApiModel.Country;
                objPackage.Nationality = cmsApiModel.Nationality;
                objPackage.Infants = cmsApiModel.Infants;
                objPackage.Child = cmsApiModel.Child;
                objPackage.Adult = cmsApiModel.Adult;
                objPackage.Email = cmsApiModel.Email;
                objPackage.Telephone = cmsApiModel.Telephone;
                objPackage.Mobile = cmsApiModel.Mobile;
                objPackage.HotelPreference = cmsApiModel.HotelPreference;
                objPackage.TravelDate = cmsApiModel.TravelDate;
                objPackage.ReturnDate = cmsApiModel.ReturnDate;
                objPackage.AdditionalRequirements = cmsApiModel.AdditionalRequirements;
                objPackage.Notes = cmsApiModel.Notes;

                new VALDEDOR.CMS.UserBookingBAL().Add(objPackage);


                // Placeholders are plain #Token# texts replaced one at a time. A token absent from
                // the template is skipped. A null field value removes the token, because
                // string.Replace treats a null replacement as empty.
                EmailTemplates objCms = VALDEDOR.EmailTemplatesBL.FetchByEmailType("PackageBooking");
                var Body = objCms.Body;
                Body = Body.Replace("#PackageName#", objPackage.PackageName);
                Body = Body.Replace("#FirstName#", objPackage.FirstName);
                Body = Body.Replace("#LastName#", objPackage.LastName);
                Body = Body.Replace("#Address#", objPackage.Address);
                Body = Body.Replace("#City#", objPackage.City);
                Body = Body.Replace("#Country#", objPackage.Country);
                Body = Body.Replace("#Nationality#", objPackage.Nationality);
                Body = Body.Replace("#Email#", objPackage.Email);
                Body = Body.Replace("#Mobile#", objPackage.Mobile);
                Body = Body.Replace("#Phone#", objPackage.Telephone);
                // ToShortDateString follows the server's current culture, so the date text changes
                // with it. Token spellings such as #HotelPreferance# and #Childrens# must match
                // the template text exactly.
                Body = Body.Replace("#TravelDate#", objPackage.TravelDate.ToShortDateString());
                Body = Body.Replace("#ReturnDate#", objPackage.ReturnDate.ToShortDateString());
                Body = Body.Replace("#HotelPreferance#", objPackage.HotelPreference);
                Body = Body.Replace("#Adults#", objPackage.Adult.ToString());
                Body = Body.Replace("#Childrens#", objPackage.Child.ToString());
                Body = Body.Replace("#Infants#", objPackage.Infants.ToString());
                Body = Body.Replace("#Message#", objPackage.AdditionalRequirements);
                // Mail is sent only when the template lists recipients. They are split on commas
                // without trimming, so a space after a comma stays part of the next address.
                if (!string.IsNullOrEmpty(objCms.ReceipientMail))
                {
                    string[] listMail = objCms.ReceipientMail.Split(',');
                    CommonFunctions.SendMail(Body, listMail, objCms.Subject);
                }

                var result = new Result();
                result.Status = "Success";
                // The success text comes from the CMS paragraph Package_Booking in the enquiry's
                // language, not from a fixed string.
                result.Message = VALDEDOR.CommonBL.ContentFetchByParagraphKey1(cmsApiModel.LanguageId, "Package_Booking");
                return result;
            }
            catch (Exception ex)
            {
                var result = new Result();
                result.Status = "Error";
                result.Message = ex.Message.ToString();
                return result;
            }
        }

        #endregion

        #region Save Contact Us

        /// <summary>
        /// Fills the ContactUs template with the posted name, email, phone, subject and message,
        /// and mails it to the template's recipients; nothing is stored. A successful Result
        /// carries no Message. Any failure, including a template whose recipient list is null,
        /// comes back as an Error result with the exception text.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public Result SaveContactUs([FromForm] Cms_SaveContactUs_ApiModel cmsApiModel)
        {
            try
            {
                EmailTemplates objCms = VALDEDOR.EmailTemplatesBL.FetchByEmailType("ContactUs");
                var Body = objCms.Body;
                Body = Body.Replace("#Name#", cmsApiModel.Name);
                Body = Body.Replace("#Email#", cmsApiModel.Email);
                Body = Body.Replace("#Phone#", cmsApiModel.PhoneNumber);
                Body = Body.Replace("#Subject#", cmsApiModel.Subject);
                Body = Body.Replace("#Message#", cmsApiModel.Message);

                string[] listMail = objCms.ReceipientMail.Split(',');
                CommonFunctions.SendMail(Body, listMail, objCms.Subject);
                var result = new Result();
                result.Status = "Success";
                return result;
            }
            catch (Exception ex)
            {
                var result = new Result();
                result.Status = "Error";
                result.Message = ex.Message.ToString();
                return result;
            }
        }

        #endregion

        #region GeoCountry Fetch Records

        /// <summary>
        /// Replaces any posted IPAddress with the result of CommonBL.getExternalIp and returns that
        /// value as text.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string GeoCountry([FromForm] Cms_GeoCountry_ApiModel cmsApiModel)
        {
            try
            {
                cmsApiModel.IPAddress = CommonBL.getExternalIp();
                return cmsApiModel.IPAddress.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calls the same external IP lookup and returns no body, so only an exception from the
        /// lookup is visible to the caller.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public void GeoIP()
        {
            try
            {
                string ipAddress = CommonBL.getExternalIp();
            }
            catch (Exception)
            {
                throw;
            }

        }

        #endregion

        #region GetCouponCodeList
        /// <summary>
        /// Returns coupon names matching the posted prefix and service type through the
        /// Sp_SearchCouponCode stored procedure. It uses plain ADO.NET with the STPEntities
        /// connection string rather than the entity context, and reads only the first column of
        /// each row. When nothing matches, the list holds the single entry No Match Found. Callers
        /// therefore never get an empty list and must not treat that entry as a coupon.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<string> GetCouponCodeList([FromForm] Cms_CouponCode_ApiModel cmsApiModel)
        {
            try
            {
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                using (SqlConnection con = new SqlConnection())
                {
                    // The configured connection string goes through
                    // ConnectionStringProtector.Decrypt before SqlConnection uses it.
                    String _constr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
                    con.ConnectionString = _constr;
                    using (SqlCommand cmd1 = new SqlCommand())
                    {
                        cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd1.CommandText = "Sp_SearchCouponCode";
                        cmd1.Parameters.AddWithValue("@CouponName", cmsApiModel.prefix);
                        cmd1.Parameters.AddWithValue("@ServiceType", cmsApiModel.servicetype);
                        cmd1.Connection = con;
                        con.Open();
                        // CloseConnection makes disposing the reader close the connection as well.
                        using (SqlDataReader reader = cmd1.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                list.Add(reader[0].ToString());
                            }
                        }
                    }
                }
                if (list.Count == 0)
                {
                    list.Add("No Match Found");
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion


        #region GetAirlinesList

        /// <summary>
        /// Follows the coupon search pattern, calling Usp_Air_Line_List with the search term and
        /// language. It returns the first-column values, or the single No Match Found entry when
        /// there are none.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public List<string> GetAirlinesList([FromForm] Cms_Airlines_ApiModel cmsApiModel)
        {
            try
            {
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                using (SqlConnection con = new SqlConnection())
                {
                    String _constr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"));
                    con.ConnectionString = _constr;
                    using (SqlCommand cmd1 = new SqlCommand())
                    {
                        cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd1.CommandText = "Usp_Air_Line_List";
                        cmd1.Parameters.AddWithValue("@AirlineName", cmsApiModel.term);
                        cmd1.Parameters.AddWithValue("@LanguageId", cmsApiModel.LanguageId);
                        cmd1.Connection = con;
                        con.Open();
                        using (SqlDataReader reader = cmd1.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                list.Add(reader[0].ToString());
                            }
                        }
                    }
                }
                if (list.Count == 0)
                {
                    list.Add("No Match Found");
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        #region Air
        /// <summary>
        /// Loads every airline row, with no language filter, and copies each into
        /// Cms_All_Airlines_ApiModel, mapping the name columns to EnlishName, ArName, ChName and
        /// KuName. Both outcomes return HTTP 200, with OK or NotFound carried in the body's Status
        /// field, so callers must read the body rather than the response code. An empty table gives
        /// the NotFound body with the Common.Error resource text; exceptions are rethrown.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public IActionResult GetAllAirlines()
        {
            try
            {
                Dictionary<string, object> reply = new Dictionary<string, object>();
                System.Collections.Generic.List<Cms_All_Airlines_ApiModel> objAirlines = new System.Collections.Generic.List<Cms_All_Airlines_ApiModel>();
                using (STPEntities contex = new STPEntities())
                {
                    var airlineList = contex.Air_Airlines.ToList();
                    for (int i = 0; i < airlineList.Count; i++)
                    {
                        Cms_All_Airlines_ApiModel cms_All_Airlines_ApiModel = new Cms_All_Airlines_ApiModel();
                        cms_All_Airlines_ApiModel.AirlineId = airlineList[i].AirlineId;
                        cms_All_Airlines_ApiModel.LanguageId = airlineList[i].LanguageId;
                        cms_All_Airlines_ApiModel.EnlishName = airlineList[i].AirlineName;
                        cms_All_Airlines_ApiModel.ArName = airlineList[i].ArabicName;
                        cms_All_Airlines_ApiModel.AirlineCode = airlineList[i].AirlineCode;
                        cms_All_Airlines_ApiModel.ChName = airlineList[i].ChineseName;
                        cms_All_Airlines_ApiModel.KuName = airlineList[i].KurdishName;
                        objAirlines.Add(cms_All_Airlines_ApiModel);

                    }

                    if (objAirlines.Count != 0)
                    {
                        reply.Add("Status", HttpStatusCode.OK.ToString());
                        reply.Add("Result", Reply.Success.ToString());
                        reply.Add("Response", objAirlines);
                        return Ok(reply);
                    }
                    else
                    {
                        reply.Add("Status", HttpStatusCode.NotFound.ToString());
                        reply.Add("Result", Reply.ErrorException.ToString());
                        reply.Add("Message", Resources.GetResourceString("Common.Error"));
                        return Ok(reply);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        
        #region GetTripTypeByCorporate

        /// <summary>
        /// Returns the trip types configured for the corporate id in a 200 body with Status OK and
        /// Result Success. An empty list is still reported as success; exceptions are rethrown.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public IActionResult GetTripTypeByCorporate([FromForm] int CorporateId)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            try
            {

                var objTripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporate(CorporateId);

                reply.Add("Status", HttpStatusCode.OK.ToString());
                reply.Add("Result", Reply.Success.ToString());
                reply.Add("TripTypes", objTripType);

                return Ok(reply);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        

        #region GetOutOfPolicyReasonByCorporate

        /// <summary>
        /// Returns the out-of-policy booking reasons for the corporate id in the same 200 body
        /// shape as the trip type action, reported as success even when empty.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public IActionResult GetOutOfPolicyReasonByCorporate([FromForm] int CorporateId)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();

            try
            {
                var objReason = CommonBL.FetchReasonForBooking(CorporateId);
                reply.Add("Status", HttpStatusCode.OK.ToString());
                reply.Add("Result", Reply.Success.ToString());
                reply.Add("OutOfPolicyReasons", objReason);

                return Ok(reply);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region GetB2BTermAndCondition

        /// <summary>
        /// Open to anonymous callers and, unlike the other actions, not limited to form-urlencoded
        /// bodies. The ids 1, 2 and 6 become the En_Language names English, Arabic and Kurdish
        /// before the settings lookup; any other text passes through unchanged. Found terms give
        /// 200 with Hotel_Terms and Terms, and none give 200 with NotFound in the body. An
        /// exception gives 400 with its message.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetB2BTermAndCondition([FromForm] string LanguageId)
        {

            try
            {
                if (LanguageId == "1")
                {
                    LanguageId = En_Language.English.ToString();
                }
                if (LanguageId == "2")
                {
                    LanguageId = En_Language.Arabic.ToString();
                }
                if (LanguageId == "6")
                {
                    LanguageId = En_Language.Kurdish.ToString();
                }
                using (STPEntities contex = new STPEntities())
                {
                    // The settings are fetched twice, once for each field. The reply counts as
                    // found when either field is non-empty, so the other field may still be null
                    // or empty.
                    var Hotel_Terms = VALDEDOR.PortalSettingsBL.PortalSettings_User(LanguageId).Hotel_Terms;
                    var Terms = VALDEDOR.PortalSettingsBL.PortalSettings_User(LanguageId).Terms;

                    if (!string.IsNullOrEmpty(Hotel_Terms) || (!string.IsNullOrEmpty(Terms)))
                    {
                        return Ok(new { Status = HttpStatusCode.OK.ToString(), Result = Reply.Success.ToString(), LanguageId = LanguageId, Message = "Term And Conditions Found!", Hotel_Terms, Terms });
                    }
                    else
                    {
                        return Ok(new { Status = HttpStatusCode.NotFound.ToString(), LanguageId = LanguageId, Result = Reply.ErrorException.ToString(), Message = "No Terms And Condition found!" });
                    }
                }
            }
            catch (Exception ex)
            {
                return BadRequest(new { Status = HttpStatusCode.BadRequest.ToString(), LanguageId = LanguageId, Result = Reply.ErrorException.ToString(), Message = "Exception: " + ex.Message });
            }
        }
        #endregion

        #region FetchActiveLanguages

        /// <summary>
        /// Returns the published languages as a JSON string serialized here with Newtonsoft. Each
        /// entry holds LanguageId, Name, Published and DisplayOrder, so callers receive text they
        /// must parse themselves.
        /// </summary>
        [HttpPost]
        [Consumes("application/x-www-form-urlencoded")]
        public string FetchActiveLanguages()
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    var data = contex.Language.Where(c => c.Published == true).Select(s => new
                    {
                        s.LanguageId,
                        s.Name,
                        s.Published,
                        s.DisplayOrder
                    }).ToList();
                    return Newtonsoft.Json.JsonConvert.SerializeObject(data);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Hidden from API descriptions. Returns true when every character passes char.IsNumber,
        /// which accepts Unicode numeric characters, not only 0 to 9. An empty string returns true
        /// because All holds on no elements, and a null value throws.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public bool IsNumeric([FromForm] Cms_IsNumeric_ApiModel cmsApiModel)
        {
            return cmsApiModel.value.All(char.IsNumber);
        }
        /// <summary>
        /// Hidden from API descriptions. Returns false for null or empty text. Otherwise it returns
        /// whether DateTime.TryParse accepts the text under the server's current culture, so the
        /// same text can pass on one server culture and fail on another.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public bool IsDateTime([FromForm] Cms_IsDateTime_ApiModel cmsApiModel)
        {
            DateTime tempDate;
            bool validatedDate = false;
            if (string.IsNullOrEmpty(cmsApiModel.text))
            {
                return false;
            }
            validatedDate = DateTime.TryParse(cmsApiModel.text, out tempDate);
            return validatedDate;
        }
        #endregion
    }
}
