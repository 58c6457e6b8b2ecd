/*
 * Receives the public B2B registration form, checks it, stores it as a B2BRegistration row and
 * mails a notice, and serves the partial views that build that form. The POST action runs the
 * configured captcha checks first. It then copies the posted model into a new entity and rejects
 * duplicate names or emails, using the sub-agency or the corporate business layer depending on
 * RequestFor. For resell requests it may store a PDF attachment, then saves through
 * AddB2BRegistration and mails the filled template. Messages meant for the client come back as a
 * msg string in a JSON result, and the three Load actions rebuild the same title drop-down in
 * ViewBag before returning their partials.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using MELTAFEN.Data;
using System.Linq;
using MELTAFEN.Models;
using ZendeFen.Models;
using TalviNex;
using ObbeMex;
using System.IO;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.Generic;
using ZentaVik;
using VALDEDOR;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Configuration;
using System.Net;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;

namespace ZendeFen.Controllers
{
    public partial class LoginController : Controller
    {
        /// <summary>
        /// Answers with Json(new { msg }). msg is "Success" after a saved and mailed request, the
        /// text of a save exception, or a captcha or duplicate message. The attachment arrives as a
        /// separate IFormFile parameter, bound from the form field named Resell_ServiceAttchment.
        /// </summary>
        [HttpPost]
        public ActionResult TravelAgentRegistration(TravelAgentRegistration travelAgentRegistration, IFormFile Resell_ServiceAttchment)
        {
            B2BRegistration b2BRegistration = new B2BRegistration();
            TravelAgentRegistration travelAgentRegistration1 = new TravelAgentRegistration();
            bool resultData = false; string data = "";
            int B2C_ReSaleHotel = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2C_ReSaleHotel")) ? "0" : Shared.Value("B2C_ReSaleHotel").ToString());
            // Portal settings are loaded up front because the mail step needs the registration
            // inbox, phone, support address, company name and the resell terms from them.
            vw_PortalSettings PortalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
            List<SelectListItem> Titlelst = new List<SelectListItem>();
            List<string> Titles = new List<string>();
            // Title options come from the En_Title_Sabre_TBO enum names. Each name is the option
            // value, and the resource key Common.Title.<name> gives its shown text.
            Titles = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
            Titlelst = Titles.Select(s => new SelectListItem
            {
                Text = (Resources.GetResourceString("Common.Title." + s)),
                Value = (s)
            }).ToList();

            // DR is appended unless Misc_RemoveDrfromTitle is exactly 1. An unset value becomes
            // "0", so DR is offered by default, and a non-numeric value makes Convert.ToInt32
            // throw.
            int RemoveDrfromTitle = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : ObbeMex.Shared.Value("Misc_RemoveDrfromTitle").ToString()); if (RemoveDrfromTitle != 1)
            {
                Titlelst.Add(new SelectListItem
                {
                    Text = (Resources.GetResourceString("Common.Title.DR")),
                    Value = ("DR")
                });
            }
            ViewBag.Titlelst = Titlelst;
            bool isValid = false;
            int GoogleCaptcha_recaptchaV3IsActive = Shared.Value<int>("GoogleCaptcha_recaptchaV3IsActive", "0");
            int GoogleCaptcha_IsActive = Shared.Value<int>("GoogleCaptcha_IsActive", "0");
            var GoogleCaptcha_SecretKey = string.IsNullOrEmpty(Shared.Value("GoogleCaptcha_SecretKey")) ? "" : Shared.Value("GoogleCaptcha_SecretKey");
            // The checkbox captcha is verified whenever a secret key is configured, apart from the
            // GoogleCaptcha_IsActive flags read above. With an empty key this step is skipped.
            if (!string.IsNullOrEmpty(GoogleCaptcha_SecretKey))
            {
                try
                {
                    // The widget's token is read from the posted form field g-recaptcha-response
                    // and sent with the secret to the reCAPTCHA siteverify service.
                    var response = Request.Form["g-recaptcha-response"];
                    var secretKey = GoogleCaptcha_SecretKey;
                    //assess captcha checkbox response
                    var json = new WebClient().DownloadString(string.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", secretKey, response));
                    var result = JObject.Parse(json);
                    // Only the success member of the returned JSON decides the outcome. A false
                    // value ends the action with the captcha error message, and nothing is saved.
                    var status = (bool)result.SelectToken("success");
                    if (!status)
                    {
                        data = (Resources.GetResourceString("Common.CaptchaError"));
                        return Json(new { msg = data });

                    }
                }
                catch (Exception ex)
                {
                    // Errors from the web call or the JSON parse are not turned into a msg; they
                    // leave the action as exceptions.
                    throw ex;
                }
            }
            //Check If Google CaptchaV3 IS Active
            if (GoogleCaptcha_recaptchaV3IsActive == 1)
            {
                // The v3 check is separate and can run in addition to the checkbox check. Its
                // token and action come from the posted model, and the business layer's answer
                // must be the string "True".
                isValid = CommonBL.AuthenticateCaptchaV3(travelAgentRegistration.GoogleCaptchaToken, travelAgentRegistration.GoogleCaptchaAction) == "True" ? true : false;
                if (isValid == false)
                {
                    data = (Resources.GetResourceString("Common.CaptchaError"));
                    return Json(new { msg = data });
                }
            }
            if (travelAgentRegistration != null)
            {
                // Common fields are copied for every request type. CountryCode and CityCode go
                // into CountryID and CityID, and Datetime is stamped with the server's local time.
                b2BRegistration.RequestFor = travelAgentRegistration.RequestFor;
                b2BRegistration.AgencyName = travelAgentRegistration.AgencyName;
                b2BRegistration.Title = travelAgentRegistration.Title;
                b2BRegistration.FirstName = travelAgentRegistration.FirstName;
                b2BRegistration.LastName = travelAgentRegistration.LastName;
                b2BRegistration.Email = travelAgentRegistration.Email;
                b2BRegistration.PhoneNumber = travelAgentRegistration.PhoneNumber;
                b2BRegistration.PricingType = travelAgentRegistration.PricingType;
                b2BRegistration.IATACode = travelAgentRegistration.IATACode;
                b2BRegistration.GDSCode = travelAgentRegistration.GDSCode;
                b2BRegistration.BranchesNo = travelAgentRegistration.BranchesNo;
                b2BRegistration.CountryID = travelAgentRegistration.CountryCode;
                b2BRegistration.CityID = travelAgentRegistration.CityCode;
                b2BRegistration.CompanyRegNo = travelAgentRegistration.CompanyRegNo;
                b2BRegistration.CompanyRegNoExpiryDate = travelAgentRegistration.CompanyRegNoExpiryDate;
                b2BRegistration.Datetime = DateTime.Now;

                // SubAgent, ResellHotel and ResellFlight are validated against sub-agencies. Any
                // other RequestFor value falls to the corporate branch below.
                if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.SubAgent.ToString() || b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellHotel.ToString() || b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellFlight.ToString())
                {
                    resultData = true;
                    if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellHotel.ToString())
                        b2BRegistration.Resell_ServiceType = En_B2BRegistrationRequest.ResellHotel.ToString();

                    if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellFlight.ToString())
                        b2BRegistration.Resell_ServiceType = En_B2BRegistrationRequest.ResellFlight.ToString();

                    // Both lookups pass 0 as the id argument, and a non-null result means a
                    // matching record already exists.
                    var SubAgenteExistsemail = VALDEDOR.Users.SubAgencyBL.checkEmail(0, b2BRegistration.Email);
                    var checkAgencyName = VALDEDOR.Users.SubAgencyBL.checkAgencyName(b2BRegistration.AgencyName, 0);

                    // A taken agency name is rejected for all three sub-agency-side types, before
                    // the email is looked at.
                    if (checkAgencyName != null)
                    {
                        data = ("This Sub Agency Name is already exists.");
                        return Json(new { msg = data });
                    }

                    // The email test differs by type. A SubAgent request with an email already
                    // held by a sub-agency is rejected, while ResellHotel and ResellFlight
                    // requests take the else-if and continue even when the email exists. For
                    // example, ResellFlight with a known email sets resultData true, but SubAgent
                    // with the same email returns "This Email is already exists.".
                    if (resultData == true && SubAgenteExistsemail == null)
                    {
                        resultData = true;
                    }
                    else if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellHotel.ToString() || b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellFlight.ToString())
                    {
                        resultData = true;
                    }
                    else
                    {
                        data = ("This Email is already exists.");
                        return Json(new { msg = data });
                    }

                    if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellHotel.ToString())
                    {
                        if (Resell_ServiceAttchment != null)
                        {
                            // The attachment is kept only when the browser declared it as
                            // application/pdf. Its stored name joins the trimmed agency name, an
                            // underscore, the hotel name with spaces turned to underscores, and
                            // the file name with spaces removed. Agency "Acme", hotel "Sea View"
                            // and file "rate card.pdf" give "Acme_Sea_Viewratecard.pdf".
                            if (Resell_ServiceAttchment.ContentType == "application/pdf")
                            {
                                var ContentName = travelAgentRegistration.AgencyName.Trim() + "_" + travelAgentRegistration.Sell_HotelName.Trim().Replace(" ", "_") + Resell_ServiceAttchment.FileName.Trim().Replace(" ", "");
                                // An empty upload is skipped, so Resell_ServiceAttchment on the
                                // entity stays unset.
                                if (Resell_ServiceAttchment.Length > 0)
                                {
                                    // The folder is ContentRootPath joined directly to wwwroot and
                                    // the Uploads\ResellServices segment; forward slashes in the
                                    // segment are turned into backslashes first.
                                    string path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/ResellServices").Replace("~", "").Replace("/", "\\");
                                    string filePath = path + "\\" + ContentName;
                                    // The composed name comes from posted text, so the file is
                                    // written only when its resolved path stays under the upload
                                    // folder. Otherwise the request still goes on, without an
                                    // attachment.
                                    if (IsPathInsideFolder(path, filePath))
                                    {
                                        // File.Create replaces an existing file of the same name,
                                        // so two requests that produce the same name keep only the
                                        // later upload.
                                        using (FileStream stream = System.IO.File.Create(filePath))
                                        {
                                            Resell_ServiceAttchment.CopyTo(stream);
                                            stream.Flush();
                                        }

                                        // Only the file name, not the folder, is stored on the
                                        // entity.
                                        b2BRegistration.Resell_ServiceAttchment = ContentName;
                                    }
                                }
                            }
                        }
                        // Hotel details are copied whether or not a file was saved. The posted
                        // Sell_HotelCity lands in OpendbHotelCity.
                        b2BRegistration.OpendbHotelCity = travelAgentRegistration.Sell_HotelCity;
                        b2BRegistration.Sell_HotelName = travelAgentRegistration.Sell_HotelName;
                        b2BRegistration.Sell_HotelRoomType = travelAgentRegistration.Sell_HotelRoomType;
                        b2BRegistration.Sell_HotelMealBasis = travelAgentRegistration.Sell_HotelMealBasis;
                        b2BRegistration.Sell_HotelCheckInDate = Convert.ToDateTime(travelAgentRegistration.Sell_HotelCheckInDate);
                        b2BRegistration.Sell_HotelCheckOutDate = Convert.ToDateTime(travelAgentRegistration.Sell_HotelCheckOutDate);
                        b2BRegistration.MinimumSellPrice = travelAgentRegistration.MinimumSellPrice;
                        b2BRegistration.Sell_OtherPricingCondition = travelAgentRegistration.Sell_OtherPricingCondition;
                        b2BRegistration.Sell_MaximumAdult = travelAgentRegistration.Sell_MaximumAdult;
                        b2BRegistration.Sell_MaximumChild = travelAgentRegistration.Sell_MaximumChild;
                        b2BRegistration.Sell_MaxAgeofChildAllowded = travelAgentRegistration.Sell_MaxAgeofChildAllowded;
                        b2BRegistration.Resell_ServiceType = En_B2BRegistrationRequest.ResellHotel.ToString();
                    }

                    // The flight branch follows the same PDF and path rules as the hotel branch,
                    // but builds the name from the airline instead of the hotel name.
                    if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellFlight.ToString())
                    {
                        if (Resell_ServiceAttchment != null && Resell_ServiceAttchment.ContentType == "application/pdf")
                        {
                            var ContentName1 = travelAgentRegistration.AgencyName.Trim() + "_" + travelAgentRegistration.ResellFlight_Airline.Trim().Replace(" ", "_") + Resell_ServiceAttchment.FileName.Trim().Replace(" ", "");
                            if (Resell_ServiceAttchment.Length > 0)
                            {
                                string path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/ResellServices").Replace("~", "").Replace("/", "\\");
                                string filePath1 = path1 + "\\" + ContentName1;
                                if (IsPathInsideFolder(path1, filePath1))
                                {
                                    using (FileStream stream = System.IO.File.Create(filePath1))
                                    {
                                        Resell_ServiceAttchment.CopyTo(stream);
                                        stream.Flush();
                                    }
                                    b2BRegistration.Resell_ServiceAttchment = ContentName1;
                                }
                            }
                        }

                        // int.Parse throws on empty or non-numeric text, so a flight request needs
                        // whole numbers for both the ticket count and the stop count. That
                        // exception is not caught here.
                        b2BRegistration.ResellFlight_NoofTickets = int.Parse(travelAgentRegistration.ResellFlight_NoofTickets);
                        b2BRegistration.ResellFlight_Airline = travelAgentRegistration.ResellFlight_Airline;
                        b2BRegistration.ResellFlight_Class = travelAgentRegistration.ResellFlight_Class;
                        b2BRegistration.ResellFlight_IsRoundtrip = travelAgentRegistration.ResellFlight_IsRoundtrip;
                        b2BRegistration.ResellFlight_Source = travelAgentRegistration.ResellFlight_Source;
                        b2BRegistration.ResellFlight_Destination = travelAgentRegistration.ResellFlight_Destination;
                        b2BRegistration.ResellFlight_DeptDate = Convert.ToDateTime(travelAgentRegistration.ResellFlight_DeptDate);
                        b2BRegistration.ResellFlight_DeptTime = travelAgentRegistration.ResellFlight_DeptTime;
                        b2BRegistration.ResellFlight_ArrivalDate = Convert.ToDateTime(travelAgentRegistration.ResellFlight_ArrivalDate);
                        b2BRegistration.ResellFlight_ArrivalTime = travelAgentRegistration.ResellFlight_ArrivalTime;
                        b2BRegistration.ResellFlight_FlightNo = travelAgentRegistration.ResellFlight_FlightNo;
                        // Return-leg fields are copied only for a round trip. For a one-way
                        // request they keep the entity's defaults.
                        if (b2BRegistration.ResellFlight_IsRoundtrip == true)
                        {
                            b2BRegistration.ResellFlight_ReturnDeptDate = Convert.ToDateTime(travelAgentRegistration.ResellFlight_ReturnDeptDate);
                            b2BRegistration.ResellFlight_ReturnDeptTime = travelAgentRegistration.ResellFlight_ReturnDeptTime;
                            b2BRegistration.ResellFlight_ReturnArrivalDate = Convert.ToDateTime(travelAgentRegistration.ResellFlight_ReturnArrivalDate);
                            b2BRegistration.ResellFlight_ReturnArrivalTime = travelAgentRegistration.ResellFlight_ReturnArrivalTime;
                            b2BRegistration.ResellFlight_ReturnFlightNo = travelAgentRegistration.ResellFlight_ReturnFlightNo;
                        }
                        b2BRegistration.ResellFlight_Baggage = travelAgentRegistration.ResellFlight_Baggage;
                        b2BRegistration.ResellFlight_NoofStop = int.Parse(travelAgentRegistration.ResellFlight_NoofStop);
                        b2BRegistration.MinimumSellPrice = travelAgentRegistration.MinimumSellPrice;
                        b2BRegistration.Sell_OtherPricingCondition = travelAgentRegistration.Sell_OtherPricingCondition;
                        b2BRegistration.Resell_ServiceType = En_B2BRegistrationRequest.ResellFlight.ToString();
                    }
                }
                else
                {
                    // Corporate requests are checked against corporates instead: name first, then
                    // email. Either match returns its message without saving.
                    var Emailcorporatevalidate = VALDEDOR.Users.CorporateBL.checkEmail(0, b2BRegistration.Email);
                    var CorporatecompanyName = VALDEDOR.Users.CorporateBL.checkCorporateName(b2BRegistration.AgencyName, 0);

                    //check for Duplicate Corporate Name 
                    if (CorporatecompanyName != null)
                    {
                        data = ("This Corporate Name is already exists.");
                        return Json(new { msg = data });
                    }
					
                    //check for Duplicate Corporate Email 
                    if (Emailcorporatevalidate == null)
                    {
                        resultData = true;
                    }
                    else
                    {
                        data = ("This Email is already exists.");
                        return Json(new { msg = data });
                    }

                }

                if (resultData)
                {
                    // Resell requests are saved with RequestFor set to SubAgent. The kind of
                    // resell survives only in Resell_ServiceType, which the mail step below tests.
                    if (b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellHotel.ToString() || b2BRegistration.RequestFor == En_B2BRegistrationRequest.ResellFlight.ToString())
                        b2BRegistration.RequestFor = En_B2BRegistrationRequest.SubAgent.ToString();
                    // The save result is a plain string, either "Success" or the exception message
                    // from AddB2BRegistration. Any other string is returned to the client
                    // unchanged.
                    string resultString = AddB2BRegistration(b2BRegistration);
                    if (resultString == "Success")
                    {
                        // The B2BRegistrationRequest template is sent in one mail to two
                        // recipients: the portal's registration inbox and the applicant.
                        var emailTemplate = VALDEDOR.EmailTemplatesBL.FetchByEmailType("B2BRegistrationRequest");
                        string[] TOEmailID = { PortalSettings.Email_UserRegistration, b2BRegistration.Email };
                        string emailbody = emailTemplate.Body;

                        // Placeholders are filled by plain string replacement. Missing IATA, GDS
                        // or branch-count values become empty text, so their markers disappear
                        // from the body.
                        emailbody = emailbody.Replace("#FirstName#", b2BRegistration.FirstName);
                        emailbody = emailbody.Replace("#Email#", b2BRegistration.Email);
                        emailbody = emailbody.Replace("#ContactNumberOfCompany#", PortalSettings.Phone);
                        emailbody = emailbody.Replace("#ContactemailOfCompany#", PortalSettings.Email_Support);
                        emailbody = emailbody.Replace("#CompanyName#", PortalSettings.CompanyName);
                        emailbody = emailbody.Replace("#IATACode#", string.IsNullOrEmpty(b2BRegistration.IATACode) ? "" : b2BRegistration.IATACode);
                        emailbody = emailbody.Replace("#GDSCode#", string.IsNullOrEmpty(b2BRegistration.GDSCode) ? "" : b2BRegistration.GDSCode);
                        emailbody = emailbody.Replace("#BranchesNo#", string.IsNullOrEmpty(b2BRegistration.BranchesNo) ? "" : b2BRegistration.BranchesNo);
                        // The #ResellService# marker in body and subject, and #termsofService# in
                        // the body, are filled only for resell requests, with the portal's flight
                        // or hotel terms.
                        if (b2BRegistration.Resell_ServiceType == En_B2BRegistrationRequest.ResellFlight.ToString() || b2BRegistration.Resell_ServiceType == En_B2BRegistrationRequest.ResellHotel.ToString())
                        {
                            if (b2BRegistration.Resell_ServiceType == En_B2BRegistrationRequest.ResellFlight.ToString())
                            {
                                emailbody = emailbody.Replace("#ResellService#", "Flight");
                                emailTemplate.Subject = emailTemplate.Subject.Replace("#ResellService#", "Flight");
                                emailbody = emailbody.Replace("#termsofService#", PortalSettings.ResellFlight_Terms);
                            }
                            else if (b2BRegistration.Resell_ServiceType == En_B2BRegistrationRequest.ResellHotel.ToString())
                            {
                                emailbody = emailbody.Replace("#ResellService#", "Hotel");
                                emailTemplate.Subject = emailTemplate.Subject.Replace("#ResellService#", "Hotel");
                                emailbody = emailbody.Replace("#termsofService#", PortalSettings.ResellHotel_Terms);
                            }
                        }
                        // The subject is prefixed with the company name and a space: company
                        // "Acme" and subject "Registration" become "Acme Registration".
                        emailTemplate.Subject = (PortalSettings.CompanyName + " " + emailTemplate.Subject);
                        Utility.SendMail(emailbody, TOEmailID, emailTemplate.Subject);
                        data = "Success";
                        // Clearing ModelState drops the posted values and their validation state
                        // after a successful request.
                        this.ModelState.Clear();
                    }
                    else
                    {
                        data = resultString;
                    }
                }
                else
                {
                    data = ("Your account already exists");
                }
            }
            // Duplicate and captcha cases have already returned, so this returns either "Success"
            // or the save error text.
            return Json(new { msg = data });
        }
        /// <summary>
        /// Resolves both paths with Path.GetFullPath and tests whether the file lies below the
        /// folder, ignoring case. The base gets exactly one trailing separator, so a sibling folder
        /// such as ResellServicesOld does not pass. ".." segments are resolved before the test: a
        /// file ...\ResellServices\..\x.pdf resolves outside the folder and returns false.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string filePath)
        {
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Saves one registration in its own STPEntities context and reports the outcome as text:
        /// "Success" after SaveChanges, or the exception's message. Callers test the returned
        /// string rather than catching.
        /// </summary>
        public static string AddB2BRegistration(B2BRegistration b2BRegistration)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    dbContext.B2BRegistration.Add(b2BRegistration);
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "Success";
        }
        /// <summary>
        /// Returns true only when no B2BRegistration row has this email. A found row gives false,
        /// and an exception during the query is swallowed and also gives false.
        /// </summary>
        public bool IsexistB2BRegistrationUser(string paxEmail)
        {
            bool isRegistered = false;
            B2BRegistration tariff = new B2BRegistration();
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    var bookings1 = dbContext.B2BRegistration.Where(c => c.Email == paxEmail).FirstOrDefault();
                    if (bookings1 == null)
                    {
                        isRegistered = true;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return isRegistered;
        }
        /// <summary>
        /// Fills ViewBag.Titlelst with the same title rules as the registration post and returns
        /// the _ResellHotel partial.
        /// </summary>
        public ActionResult LoadResellHotel()
        {
            List<SelectListItem> Titlelst = new List<SelectListItem>();
            List<string> Titles = new List<string>();
            Titles = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
            Titlelst = Titles.Select(s => new SelectListItem
            {
                Text = (Resources.GetResourceString("Common.Title." + s)),
                Value = (s)
            }).ToList();
            int RemoveDrfromTitle = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : ObbeMex.Shared.Value("Misc_RemoveDrfromTitle").ToString()); if (RemoveDrfromTitle != 1)
            {
                Titlelst.Add(new SelectListItem
                {
                    Text = (Resources.GetResourceString("Common.Title.DR")),
                    Value = ("DR")
                });
            }
            ViewBag.Titlelst = Titlelst;
            TravelAgentRegistration travelAgentRegistration = new TravelAgentRegistration();
            return PartialView("_ResellHotel");
        }
        /// <summary>
        /// Builds the same title list as the hotel loader and returns the _ResellFlight partial.
        /// </summary>
        public ActionResult LoadResellFlight()
        {
            List<SelectListItem> Titlelst = new List<SelectListItem>();
            List<string> Titles = new List<string>();
            Titles = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
            Titlelst = Titles.Select(s => new SelectListItem
            {
                Text = (Resources.GetResourceString("Common.Title." + s)),
                Value = (s)
            }).ToList();
            int RemoveDrfromTitle = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : ObbeMex.Shared.Value("Misc_RemoveDrfromTitle").ToString()); if (RemoveDrfromTitle != 1)
            {
                Titlelst.Add(new SelectListItem
                {
                    Text = (Resources.GetResourceString("Common.Title.DR")),
                    Value = ("DR")
                });
            }
            ViewBag.Titlelst = Titlelst;
            TravelAgentRegistration travelAgentRegistration = new TravelAgentRegistration();
            return PartialView("_ResellFlight");
        }
        /// <summary>
        /// Builds the full registration partial. Besides the titles, it puts the country list for
        /// the English language id into ViewBag.Country.
        /// </summary>
        public ActionResult LoadB2BRegistration()
        {
            List<SelectListItem> Titlelst = new List<SelectListItem>();
            List<string> Titles = new List<string>();
            Titles = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
            Titlelst = Titles.Select(s => new SelectListItem
            {
                Text = (Resources.GetResourceString("Common.Title." + s)),
                Value = (s)
            }).ToList();
            int RemoveDrfromTitle = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : ObbeMex.Shared.Value("Misc_RemoveDrfromTitle").ToString()); if (RemoveDrfromTitle != 1)
            {
                Titlelst.Add(new SelectListItem
                {
                    Text = (Resources.GetResourceString("Common.Title.DR")),
                    Value = ("DR")
                });
            }
            ViewBag.Titlelst = Titlelst;
            ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            TravelAgentRegistration travelAgentRegistration = new TravelAgentRegistration();
            return PartialView("_B2BRegistration");
        }
    }
}
