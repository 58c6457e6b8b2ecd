/*
 * Serves dashboard data for the logged-in agency user, taken from session state: a JSON count of
 * new dynamic-package bookings, a partial view of advance RV rows fetched as XML from the back
 * office, a guarantor profile partial, and the guarantor's passenger bookings grid. Each action
 * reads its scope from session keys rather than from parameters. The Corporate key takes
 * precedence over the SubAgency key, and the held guarantor filter takes precedence over the plain
 * guarantor filter. The actions do not depend on each other, but the guarantor dashboard and the
 * bookings grid only show the same guarantor when both read the same HoldGurantorFilterId session
 * value.
 */
using VALDEDOR.Users;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using ObbeMex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.BackOffice;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Identity;
using System.Security.Claims;
using MELTAFEN;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;


namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        public static string ActiveServices = "";
        /// <summary>
        /// Counts dynamic-package bookings that have a master PNR and either no status or status
        /// NEW, narrowed by the session user's group type, and returns the total as
        /// NewPackageCount; the count is 0 when there is no session user, no matching booking, or
        /// any exception.
        /// </summary>
        public JsonResult ShowNewDynamicPackageCount()
        {
            bool success = false;
            int NewPackageCount = 0;
            try
            {
                // The corporate session id wins over the sub-agency one; ApplyToId stays 0 when
                // neither key is set, and a non-numeric value throws and ends in a zero count.
                int ApplyToId = 0;
                if (HttpContext.Session.GetString(En_Session.Corporate.ToString()) != null)
                {
                    ApplyToId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.Corporate.ToString()));
                }
                else if (HttpContext.Session.GetString(En_Session.SubAgency.ToString()) != null)
                {
                    ApplyToId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubAgency.ToString()));
                }
                var LoginUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                int Userid = 0;
                if (LoginUser != null)
                {
                    Userid = LoginUser.UserId;
                }
                using (var _context = new STPEntities())
                {
                    // The Any pre-check skips all filtering when nothing qualifies, which leaves
                    // the count at 0.
                    if (_context.BookMaster.Any(b => b.MasterPNRNo > 0
                    && b.BookingType == En_BookingType.DynamicPackage.ToString()
                    && (string.IsNullOrEmpty(b.DynamicPackageStatus) || (!string.IsNullOrEmpty(b.DynamicPackageStatus) && b.DynamicPackageStatus == "NEW"))))
                    {
                        var query = _context.BookMaster.Where(b => b.MasterPNRNo > 0
                        && b.BookingType == En_BookingType.DynamicPackage.ToString()
                        && (string.IsNullOrEmpty(b.DynamicPackageStatus) || (!string.IsNullOrEmpty(b.DynamicPackageStatus) && b.DynamicPackageStatus == "NEW")));
                        // Anonymous callers never get a count; the group filters below only run
                        // for a logged-in user.
                        if (Userid != 0)
                        {
                            var BranchId = 0;
                            var SubagencyId = Convert.ToInt32(LoginUser.SubAgencyId);
                            var CorporateId = Convert.ToInt32(LoginUser.CorporateId);
                            if (LoginUser != null)
                            {
                                BranchId = Convert.ToInt32(LoginUser.Branchid);
                            }
                            if (query != null && query.Count() > 0)
                            {
                                // TAC, SAC and CRT users only see bookings they made themselves.
                                if (LoginUser.GroupType == "TAC" || LoginUser.GroupType == "SAC" || LoginUser.GroupType == "CRT")
                                {
                                    query = query.Where(x => x.UserId == Userid);
                                }
                            }
                            if (query != null && query.Count() > 0 && LoginUser.GroupType == "SAA")
                            {
                                // SAA users see every booking of the session agency; with no
                                // Corporate key and a SubAgency session value of 42, only rows
                                // whose SubAgencyId is 42 are counted.
                                query = query.Where(x => x.SubAgencyId == ApplyToId);
                            }
                            if (query != null && query.Count() > 0 && LoginUser.GroupType == "CRC")
                            {
                                // CRC users see every booking of the session corporate; any other
                                // group type keeps the unfiltered status query.
                                query = query.Where(x => x.CorporateId == ApplyToId);
                            }
                            NewPackageCount = query.Count();
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Any failure, including a bad session id, is reported as a count of 0 rather than
                // as an error.
                NewPackageCount = 0;
            }
            var obj = new
            {
                success = success,
                NewPackageCount = NewPackageCount
            };
            return Json(obj);
        }
        /// <summary>
        /// Builds the advance RV list for the current customer and guarantor by calling the
        /// back-office GetAdvancedRV endpoint and reading each AdvancedRV element of the XML reply
        /// into an AdvanceRVModel, then renders the list in the _AdvanceRVData partial.
        /// </summary>
        public ActionResult GetAdvanceRVData()
        {
            List<AdvanceRVModel> list = new List<AdvanceRVModel>();
            try
            {                
                var LoginUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                vw_Corporate objCorp = new vw_Corporate();
                vw_SubAgency objSubAgency = new vw_SubAgency();
                string CustomerId = "";
                string GuarantorID = "";
                int ApplyToId = 0;
                // CustomerId is the GL account number of the session corporate, or else of the
                // session sub-agency; it stays empty when there is no session user, when neither
                // key is set, or when the account number is blank.
                if (LoginUser != null)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Corporate.ToString()) != null)
                    {
                        ApplyToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Corporate.ToString()));
                        objCorp = CorporateBL.FetchCorporateListAutocompleteById(ApplyToId);
                        if (objCorp != null && !string.IsNullOrEmpty(objCorp.GLAccountNo))
                        {
                            CustomerId = objCorp.GLAccountNo;
                        }
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgency.ToString()) != null)
                    {
                        ApplyToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgency.ToString()));
                        objSubAgency = SubAgencyBL.FetchByIdFromView(ApplyToId);
                        if (objSubAgency != null && !string.IsNullOrEmpty(objSubAgency.GLAccountNo))
                        {
                            CustomerId = objSubAgency.GLAccountNo;
                        }
                    }
                }

                // A held guarantor filter overrides the general one.
                if (HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString()) != null)
                {
                    GuarantorID = HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString());
                }
                else if (HttpContext.Session.GetString(En_Session.GuarantorFilterId.ToString()) != null)
                {
                    GuarantorID = HttpContext.Session.GetString(En_Session.GuarantorFilterId.ToString());
                }
                // The value "0" means no guarantor was chosen, so it is sent as an empty
                // GuarantorID.
                if(GuarantorID == "0")
                {
                    GuarantorID = "";
                }
                string AccessCode = Shared.Value("BackOffice_AccessCode");
                string CreditLimitURL = Shared.Value("BackOffice_CreditLimitURL");
                string uRL = CreditLimitURL + "/GetAdvancedRV";
                // The parameters travel as a form-style key=value string; the base URL and the
                // access code come from the BackOffice_ settings.
                string strXMLInput = "CustomerId=" + CustomerId + "&GuarantorID=" + GuarantorID + "&SIRAccessCode=" + AccessCode;
                string xdoc = BackOfficeBL.STBEToStaxAPI(strXMLInput, uRL, "AdvancedRVXML");

                // A reply that is not well-formed XML makes Parse throw, so the action fails
                // instead of rendering an empty list.
                XDocument objResponse = XDocument.Parse(xdoc);
                // Every element name below is qualified with this namespace, so elements in any
                // other namespace are not found.
                XNamespace ns = "http://tempuri.org/";

                if (objResponse != null)
                {
                    // Without the ArrayOfAdvancedRV root element, the partial is rendered with an
                    // empty list.
                    if (objResponse.Element(ns + "ArrayOfAdvancedRV") != null)
                    {
                        foreach (var arvrv in objResponse.Element(ns + "ArrayOfAdvancedRV").Elements(ns + "AdvancedRV"))
                        {
                            AdvanceRVModel obj = new AdvanceRVModel();
                            if(arvrv != null)
                            {
                                // Missing child elements become empty strings, so each AdvancedRV
                                // element yields one row even when it is partly empty.
                                obj.Source = arvrv.Element(ns + "Source") != null ? arvrv.Element(ns + "Source").Value.ToString() : "";
                                obj.SourceDate = arvrv.Element(ns + "SourceDate") != null ? arvrv.Element(ns + "SourceDate").Value.ToString() : "";
                                obj.GLID = arvrv.Element(ns + "GLID") != null ? arvrv.Element(ns + "GLID").Value.ToString() : "";
                                obj.CRAmount = arvrv.Element(ns + "CRAmount") != null ? arvrv.Element(ns + "CRAmount").Value.ToString() : "";
                                list.Add(obj);
                            }                            
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return PartialView("LORRADEX/_AdvanceRVData",list);
        }
        /// <summary>
        /// Renders the guarantor profile partial for the given user id, or for the held guarantor
        /// in session when no positive id is passed; with neither, it answers 400 with the
        /// localized visa.error.selectguarantor text.
        /// </summary>
        public ActionResult LoadGuarantorDashboard(int? UserId)
        {
            GuarantorDashboard.GuarantorDashboardVM obj = new GuarantorDashboard.GuarantorDashboardVM();
            int GuarantorId = 0;
            if (UserId.HasValue && UserId > 0)
            {
                GuarantorId = UserId.Value;
            }
            else
            {
                GuarantorId = HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString()) != null ? Convert.ToInt32(HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString())) : 0;
            }
            if (GuarantorId <= 0)
            {
                return BadRequest(Resources.GetResourceString("visa.error.selectguarantor", true, "B2B"));
            }
            try
            {
                // If the lookup throws or returns no user, the exception is caught and the caller
                // gets a 500 whose text ends with the exception message.
                var Gurantor = UsersBL.FetchUserByUserId(GuarantorId);
                obj.Profile = new GuarantorDashboard.GuarantorProfile();
                obj.Profile.UserId = Gurantor.UserId;
                obj.Profile.DisplayName = Gurantor.DisplayName;
                obj.Profile.DocumentNumber = Gurantor.DocumentNumber;
                obj.Profile.DocumentExpiryDate = Gurantor.DocumentExpireDate;
                obj.Profile.FirstName = Gurantor.FirstName;
                obj.Profile.LastName = Gurantor.LastName;
                obj.Profile.Email = Gurantor.Email;
                // Mobile joins the dial code and the number with one space, so "+1" and "5550100"
                // give "+1 5550100".
                obj.Profile.Mobile = Gurantor.Country_Dial_Code + " " + Gurantor.Mobile;
               return PartialView("LORRADEX/_GuarantorDashboard", obj);
            }
            catch (Exception ex)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, "An error occurred while loading guarantor dashboard. " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns the held guarantor's passenger bookings for the grid, filtered by issue date
        /// range, visa filter and free text; the guarantor id is 0 when no guarantor is held.
        /// </summary>
        public JsonResult GetGuarantorPaxBookings(GridSettings grid, string IssueFromDate = null, string IssueToDate = null,
            string visaFiltration = null, string searchText = null)
        {
            var GuarantorId = HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString()) != null ? Convert.ToInt32(HttpContext.Session.GetString(En_Session.HoldGurantorFilterId.ToString())) : 0;
            DateTime? IssueFrom = null;
            DateTime? IssueTo = null;
            // Blank or whitespace-only dates mean no bound; any other text must parse as a date,
            // or Convert.ToDateTime throws before the fetch runs.
            if (!string.IsNullOrEmpty(IssueFromDate))
            {
                IssueFromDate = IssueFromDate.Trim();
                if (!string.IsNullOrEmpty(IssueFromDate))
                {
                    IssueFrom = Convert.ToDateTime(IssueFromDate);
                }
            }
            if (!string.IsNullOrEmpty(IssueToDate))
            {
                IssueToDate = IssueToDate.Trim();
                if (!string.IsNullOrEmpty(IssueToDate))
                {
                    IssueTo = Convert.ToDateTime(IssueToDate);
                }
            }
            // The trimmed date strings, not the parsed values, are passed on together with the
            // grid settings, and the business layer's JsonResult is returned unchanged.
            return CommonBL.FetchGuarantorPaxBooking(grid, GuarantorId, IssueFromDate, IssueToDate, visaFiltration, searchText);
        }
    }
}
