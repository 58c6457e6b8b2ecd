/*
 * Admin controller actions for manually entered flight templates, groups that pair an outbound and
 * an inbound template, flight price alerts and manual template groups. Most actions hand their
 * work to business-layer classes. Create and edit actions update when the posted id is nonzero and
 * insert when it is zero. Most actions that change data report back either as JSON with Issuccess
 * and Message, or as a plain string that is "true" on success and the exception message otherwise.
 * The cached manual search details in OBVATOStaticData are reloaded after a template delete and in
 * ClearConfig, so that later reads of that cache see the change.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using AdminModel = TalviNex.AdminModel;
using TalviNex.SabreWebservices;
using ZendeFen.Areas.Admin.Classes;
using ObbeMex;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {
        #region Common Functions
        /// <summary>
        /// Builds the fare class dropdown from the common FareClass list. Each item's Text is
        /// looked up under the resource key "flight." plus the raw value. Which "Premium" classes
        /// survive depends on the corporate quotation setting and on which flight suppliers are
        /// switched on.
        /// </summary>
        public static List<SelectListItem> FetchAirFareClass()
        {
            // Only the exact string "1" turns on the corporate filter, which removes every class
            // whose name contains "Premium" before any supplier rule runs.
            string Corp = ObbeMex.Shared.Value("MISC_QuatationinCorporate");

            // A missing or empty setting defaults to "0". The checks below compare exact strings,
            // so a value such as "true" counts as active for Sabre, because it is not "0", but as
            // inactive for Travelport or Amadeus, because it is not "1".
            var IsSabreActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Sabre_IsActive")) ? ObbeMex.Shared.Value("Sabre_IsActive") : "0";

            var IsTravelportActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPort_IsActive")) ? ObbeMex.Shared.Value("TravelPort_IsActive") : "0";

            var IsAmadeusActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Amadeus_IsActive")) ? ObbeMex.Shared.Value("Amadeus_IsActive") : "0";

            List<SelectListItem> lstSelectlistItem = new List<SelectListItem>();

            List<string> lstFareClassList = new List<string>();
            if (Corp == "1")
            {
                lstFareClassList = CommonListsBL.FetchList_String(En_CommonListType.FareClass.ToString()).Where(l => !l.Contains("Premium")).ToList();
            }
            else
            {
                lstFareClassList = CommonListsBL.FetchList_String(En_CommonListType.FareClass.ToString());
            }

            // With Sabre off, Premium classes are trimmed. If Travelport or Amadeus is on, a class
            // such as "PremiumEconomy" is kept and one such as "PremiumFirst" is dropped. If all
            // three suppliers are off, every Premium class is dropped.
            if (IsSabreActive == "0")
            {
                if ((IsTravelportActive == "1") || (IsAmadeusActive == "1"))
                {
                    lstSelectlistItem = lstFareClassList.Select(s => new SelectListItem()
                    {
                        Text = Resources.GetResourceString("flight." + s),
                        Value = s
                    }).Where(s => !s.Value.ToString().Contains("Premium") || (s.Value.ToString().Contains("Premium") && s.Value.ToString().Contains("Economy"))).ToList();
                }
                else
                {
                    lstSelectlistItem = lstFareClassList.Select(s => new SelectListItem()
                    {
                        Text = Resources.GetResourceString("flight." + s),
                        Value = s
                    }).Where(s => !s.Value.ToString().Contains("Premium")).ToList();
                }
            }
            else
            {
                lstSelectlistItem = lstFareClassList.Select(s => new SelectListItem()
                {
                    Text = Resources.GetResourceString("flight." + s),
                    Value = s
                }).ToList();
            }
            return lstSelectlistItem;
        }
        /// <summary>
        /// Extracts the three characters after the first "(". For example, "London (LHR)" has "("
        /// at index 7, so this returns "LHR". It returns "" when there is no "(" or when "(" is the
        /// first character. It throws if fewer than three characters follow "(" or if location is
        /// null.
        /// </summary>
        public string GetlocationCode(string location)
        {
            string locationCode = "";
            int start = location.IndexOf("(");
            if (start > 0)
            {
                locationCode = location.Substring(start + 1, 3);
            }
            return locationCode;
        }
        /// <summary>
        /// Deletes a manual template only when no booking refers to it. It returns "true" on
        /// success, otherwise a localized refusal message or the exception text, so callers must
        /// compare the string.
        /// </summary>
        public string Delete(int SearchId)
        {
            try
            {
                var lst = ManualTemplateBL.GetBookDetailsbyManualid(SearchId);
                if (lst.Count() > 0)
                {
                    return Resources.GetResourceString("Common.Error.DeleteTemplate");
                }
                else
                {
                    ManualTemplateBL.Delete(SearchId);
                    // Reloads the shared manual search cache straight after the delete so the
                    // removed template stops appearing in searches served from that cache.
                    OBVATOStaticData.ObvatoManualSearchDetails = CommonBL.LoadManualSearchDetails();
                    return "true";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region Manual Flight
        /// <summary>
        /// Validates and saves a manual flight template, returning JSON with Issuccess and Message.
        /// A2A templates get cost checks first. For ManualFlight and A2A templates, separately
        /// entered hours and minutes are folded into the departure and arrival dates before insert
        /// or update.
        /// </summary>
        [HttpPost]
        public JsonResult ManageManualFlight(AirSearch objAirSearch)
        {
            bool Issuccess = false;
            string Message = "";
            try
            {
                int width = 0;
                string flightrot = "";
                // Builds a route string only for a new search. The first fare with a departure
                // gives airline-origin-destination, and each later fare with a departure appends
                // its arrival code. For example, fares LHR to DXB and DXB to BOM on airline XX
                // give "XX-LHR-DXB-BOM". The counter advances even for skipped fares.
                if (objAirSearch.ManualSearch == null)
                {
                    foreach (var fare in objAirSearch.FareLocations)
                    {
                        if (width > 0)
                        {
                            if (fare.DepartureLocation != null)
                            {
                                flightrot = flightrot + "-" + GetlocationCode(fare.ArrivalLocation);
                            }
                        }
                        else if (fare.DepartureLocation != null)
                        {
                            flightrot = flightrot + fare.AirLine + "-" + GetlocationCode(fare.DepartureLocation) + "-" + GetlocationCode(fare.ArrivalLocation);
                        }
                        width++;
                    }
                }
                if (objAirSearch.TemplateType == "A2A")
                {
                    // A2A templates need a nonzero total cost and at least one fare leg marked as
                    // a final destination. Either failure returns at once without saving.
                    if (objAirSearch.TotalCost == 0)
                    {
                        Issuccess = false;
                        Message = "Please Add TotalCost";
                        return Json(new { Issuccess, Message });
                    }
                    if (objAirSearch.FareLocations.Any(s => s.ManualFD) == false)
                    {
                        Issuccess = false;
                        Message = "Please select any final destination";
                        return Json(new { Issuccess, Message });
                    }
                    try
                    {
                        // The utilized amount plus the total cost must equal the first passenger
                        // type's fare plus tax, times the maximum passengers. Example: base 100
                        // and tax 20 with 5 passengers gives 600, so utilized 200 plus total 400
                        // passes. A missing base fare or tax counts as 0.
                        decimal TotalCost = objAirSearch.UtilizedAmount + objAirSearch.TotalCost;
                        decimal OutBoundPaxBaseFareTax = ((objAirSearch.PaxType[0].BaseFare.HasValue ? objAirSearch.PaxType[0].BaseFare.Value : 0) + (objAirSearch.PaxType[0].Tax.HasValue ? objAirSearch.PaxType[0].Tax.Value : 0)) * Convert.ToInt32(objAirSearch.ManualMaxPax);
                        if (TotalCost != OutBoundPaxBaseFareTax)
                        {
                            Issuccess = false;
                            Message = Resources.GetResourceString("Admin.Manual.IncorrectAmount", true);
                            return Json(new { Issuccess, Message });
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // When a split is requested with unsold tickets, the credit amount plus
                        // the penalty charges must equal the per-passenger fare plus tax times the
                        // unsold tickets. Example: 120 × 3 = 360, so a credit of 300 plus a
                        // penalty of 60 passes. An exception here also skips the check.
                        if (objAirSearch.SplitPNR && objAirSearch.UnsoldTickets > 0)
                        {
                            decimal SplitPNR = objAirSearch.PaxType.FirstOrDefault().BaseFare.GetValueOrDefault() + objAirSearch.PaxType.FirstOrDefault().Tax.GetValueOrDefault();
                            Decimal? PenaltyChargeAndCreditAmount = SplitPNR * objAirSearch.UnsoldTickets;
                            Decimal? PenaltyChargeandCreditamount = objAirSearch.CreditAmount + objAirSearch.PenaltyCharges;
                            if (!(PenaltyChargeandCreditamount == PenaltyChargeAndCreditAmount))
                            {
                                Issuccess = false;
                                Message = Resources.GetResourceString("Admin.Manual.IncorrectUnsoldAmount", true);
                                return Json(new { Issuccess, Message });
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (objAirSearch.TemplateType == "ManualFlight" || objAirSearch.TemplateType == "A2A")
                {
                    foreach (var fare in objAirSearch.FareLocations)
                    {
                        // Adds the entered hours and minutes to the stored departure date. For
                        // example, a date at midnight with Hrs 14 and Mins 30 becomes 14:30 on
                        // that day. The arrival date is handled the same way with its own hour and
                        // minute fields.
                        if (fare.Hrs != null)
                        {
                            var time = Convert.ToDateTime(fare.DepartureOn);
                            var addhrs = time.AddHours(Convert.ToDouble(fare.Hrs));
                            var addmins = addhrs.AddMinutes(Convert.ToDouble(fare.Mins));
                            fare.DepartureOn = addmins;
                        }
                        if (fare.ArrivalHrs != null)
                        {
                            var time = Convert.ToDateTime(fare.ArrivalDate);
                            var addhrs = time.AddHours(Convert.ToDouble(fare.ArrivalHrs));
                            var addmins = addhrs.AddMinutes(Convert.ToDouble(fare.ArrivalMins));
                            fare.ArrivalDate = addmins;
                        }
                    }
                }
                // A nonzero ManualSearchId means an existing template, so it is updated. Zero
                // inserts a new one.
                if (objAirSearch.ManualSearchId != 0)
                {
                    CommonSearchDetailsBL.UpdateNewManualFlight(objAirSearch);
                    Issuccess = true;
                    Message = "Success";
                }
                else
                {
                    CommonSearchDetailsBL.InsertNewManualFlight(objAirSearch);
                    Issuccess = true;
                    Message = "Success";
                }
            }
            catch (Exception ex)
            {
                Issuccess = false;
                Message = ex.Message;
            }
            return Json(new { Issuccess, Message });
        }
        /// <summary>
        /// Reloads the shared manual search details cache from the data store. The message is also
        /// put in TempData so the next rendered page can show it, and the JSON body carries a tuple
        /// of status 1 and that message.
        /// </summary>
        [AcceptVerbs("Post")]
        public JsonResult ClearConfig()
        {
            OBVATOStaticData.ObvatoManualSearchDetails = VALDEDOR.CommonBL.LoadManualSearchDetails();

            Tuple<int, string> result = new Tuple<int, string>(1, "Cache has been cleared Success.");
            TempData["successmsg"] = "Cache has been cleared Success.";
            return Json(result);
        }
        [HttpPost]

        public JsonResult GetManualFlightList(string DepartureLocation, string ArrivalLocation, string Supplier)
        {
            // Filters templates by departure, arrival and supplier, and returns them as dropdown
            // items whose value is the ManualSearchId as a string.
            var manuallist = ManualTemplateBL.GetManualSearchDetailsforFilterTemplate(DepartureLocation, ArrivalLocation, Supplier);
            var newdata = manuallist.Select(m => new SelectListItem() { Text = m.TemplateName, Value = m.ManualSearchId.ToString() });
            return Json(newdata);
        }
        /// <summary>
        /// Both branches render the PNR entry partial with an empty list. When a template id is
        /// given, it is passed through ViewBag.tId so the view can tie new rows to that template.
        /// </summary>
        public ActionResult AddPNR(int TemplateId = 0)
        {
            if (TemplateId == 0)
            {
                return PartialView("ManualFlight/AddPNR", new List<AddPNR>());
            }
            else
            {
                List<AddPNR> objlst = new List<AddPNR>();
                ViewBag.tId = TemplateId;
                return PartialView("ManualFlight/AddPNR", objlst);
            }
        }

        /// <summary>
        /// Saves each PNR row separately. A row is saved only if it has a nonzero TemplateId and a
        /// non-empty PNR number.
        /// </summary>
        public JsonResult SaveAddPNR(List<AddPNR> AddPNRList)
        {
            bool Issuccess = false;
            string Message = "";
            try
            {
                if (AddPNRList != null && AddPNRList.Count() > 0)
                {
                    // Issuccess and Message are overwritten on every row, so the response reflects
                    // only the last row. Rows before a failing or throwing row have already been
                    // sent to addPNR.
                    foreach (var item in AddPNRList)
                    {
                        if (item.TemplateId != 0 && !string.IsNullOrEmpty(item.PNRNo))
                        {
                            ManualTemplateBL.addPNR(item);
                            Issuccess = true;
                            Message = "Success";
                        }
                        else
                        {
                            Issuccess = false;
                            Message = "Please add details!";
                        }
                    }
                }
                else
                {
                    Issuccess = false;
                    Message = "Please Add PNRs!";
                }
            }
            catch (Exception ex)
            {
                Issuccess = false;
                Message = ex.Message;
            }
            return Json(new { Issuccess, Message });
        }

        /// <summary>
        /// Runs the business-layer export for the given search id and returns "true" or the
        /// exception text.
        /// </summary>
        public string ExportOtherPurchase(int SearchId)
        {
            try
            {
                ManualTemplateBL.ExportOtherPurchaseToSTFS(SearchId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Same string contract as ExportOtherPurchase, for the split export.
        /// </summary>
        public string ExportSplitPNR(int SearchId)
        {
            try
            {
                ManualTemplateBL.ExportSplitPNRToSTFS(SearchId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Returns the remaining seats on a manual template as a string: MaxPax minus adults and
        /// children across all bookings that carry this ManualId. Example: MaxPax 10 with bookings
        /// of 2+1 and 3+0 gives "4". The result can be negative if bookings exceed MaxPax.
        /// </summary>
        public string GetSeatsLeft(int id)
        {
            string seats = "0";
            try
            {
                var template = ManualTemplateBL.GetManualDetailsbyManualSearchId(id);
                if (template != null)
                {
                    int UsedSeats = 0;
                    // Opens its own data context, disposed by the using block, and loads every
                    // matching booking row into memory before summing.
                    using (var db = new MELTAFEN.Data.STPEntities())
                    {
                        var alreadyBooked = db.BookMaster.Where(c => c.ManualId == id).ToList();
                        if (alreadyBooked.Count() > 0)
                        {
                            foreach (var item in alreadyBooked)
                            {
                                UsedSeats = UsedSeats + item.AdultCount;
                                UsedSeats = UsedSeats + item.ChildCount;
                            }
                        }
                    }
                    // If the template has no MaxPax, if it is not found, or if any exception is
                    // raised, the method falls through to "0".
                    if (template.MaxPax.HasValue)
                    {
                        var remainingSeats = template.MaxPax.Value - UsedSeats;
                        return remainingSeats.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return seats;
        }
        #endregion

        #region Manual Flight Group

        public ActionResult ManualFlightGroup()
        {
            return View("ManualFlightGroup/Index");
        }

        /// <summary>
        /// Passes the grid paging and sorting settings to the business layer, which returns the
        /// JSON result directly.
        /// </summary>
        public JsonResult GetManualFlightGroup(GridSettings grid)
        {
            return ManualTemplateBL.GetManualFlightGroup(grid);
        }

        /// <summary>
        /// Sets the active flag of a flight group to Status. Returns "true" or the exception text.
        /// </summary>
        public string ManualFlightGroupActive(int ManualFlightGroupId, bool Status)
        {
            try
            {
                ManualTemplateBL.ManualFlightGroupActive(ManualFlightGroupId, Status);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Opens the flight group editor. Only non-A2A templates are offered as outbound or inbound
        /// choices.
        /// </summary>
        public ActionResult ManageManualFlightGroup(int ManualFlightGroupId = 0)
        {
            var templates = ManualTemplateBL.getTemplateList();
            ViewBag.ManualTemplateData = templates.Where(c => c.TemplateType != "A2A").ToList();
            AdminModel.ManualFlightGroup objModel = new AdminModel.ManualFlightGroup();
            if (ManualFlightGroupId != 0)
            {

                // Reads the nullable ids and flag with .Value, so a stored group missing any of
                // them throws here, with no catch in this action.
                var data = ManualTemplateBL.getManualFlightGroup(ManualFlightGroupId);
                objModel.OutBoundTemplate = data.OutBoundTemplate;
                objModel.InBoundTemplate = data.InBoundTemplate;
                objModel.ManualFlightGroupId = data.ManualFlightGroupId;
                objModel.OutBoundId = data.OutBoundId.Value;
                objModel.InBoundId = data.InBoundId.Value;
                objModel.IsActive = data.IsActive.Value;
            }

            return View("ManualFlightGroup/ManageManualFlightGroup", objModel);
        }

        /// <summary>
        /// Saves a flight group. The template names are looked up from the posted outbound and
        /// inbound ids among non-A2A templates before the insert or update.
        /// </summary>
        [HttpPost]
        public JsonResult AddManualFlightGroup(AdminModel.ManualFlightGroup objManualFlightGroup)
        {
            bool Issuccess = false;
            String Message = "";
            try
            {
                var templates = ManualTemplateBL.getTemplateList().Where(c => c.TemplateType != "A2A").ToList();
                var inbound = templates.Where(m => m.ManualSearchId == objManualFlightGroup.InBoundId).FirstOrDefault();
                var outbound = templates.Where(m => m.ManualSearchId == objManualFlightGroup.OutBoundId).FirstOrDefault();
                // If an id matches no template, or the template has an empty name, the name
                // already on the posted model is kept unchanged.
                if (inbound != null)
                {
                    if (!string.IsNullOrEmpty(inbound.TemplateName))
                    {
                        objManualFlightGroup.InBoundTemplate = inbound.TemplateName;
                    }
                }
                if (outbound != null)
                {
                    if (!string.IsNullOrEmpty(outbound.TemplateName))
                    {
                        objManualFlightGroup.OutBoundTemplate = outbound.TemplateName;
                    }
                }
                if (objManualFlightGroup.ManualFlightGroupId != 0)
                {
                    ManualTemplateBL.UpdateNewFlightGroup(objManualFlightGroup);
                    Issuccess = true;
                    Message = "Success";
                }
                else
                {
                    ManualTemplateBL.AddNewFlightGroup(objManualFlightGroup);
                    Issuccess = true;
                    Message = "Success";
                }
            }
            catch (Exception ex)
            {
                Issuccess = false;
                Message = ex.Message;
            }
            return Json(new { Issuccess, Message });
        }

        public string FlightGroupDelete(int ManualFlightGroupId)
        {
            try
            {
                ManualTemplateBL.FlightGroupDelete(ManualFlightGroupId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region Flight Price Alert
        /// <summary>
        /// Returns the price alert list page, whose grid loads its rows through
        /// GetPriceAlertMaster.
        /// </summary>
        public ActionResult FlightPriceAlert()
        {
            return View("FlightPriceAlert/Index");
        }
        public JsonResult GetPriceAlertMaster(GridSettings grid)
        {
            return VALDEDOR.PriceAlert.PriceAlertBL.FetchPriceAlertMaster(grid);
        }

        /// <summary>
        /// Loads the active flight suppliers for the form. Id 0 gives a blank model. For any other
        /// id, a missing record renders the view with no model.
        /// </summary>
        public ActionResult AddPriceAlertInMaster(int PriceAlertId)
        {
            ViewBag.Supplier = VALDEDOR.ConfigSettingBL.GetActiveSupplier("Flight");
            if (PriceAlertId == 0)
            {
                PriceAlertMaster objpricealert = new PriceAlertMaster();
                return View("FlightPriceAlert/_ManagePriceAlertMaster", objpricealert);
            }
            else
            {
                PriceAlertMaster objpricealert = VALDEDOR.PriceAlert.PriceAlertBL.fetchpricealertbypricealertid(PriceAlertId);
                if (objpricealert != null)
                {
                    return View("FlightPriceAlert/_ManagePriceAlertMaster", objpricealert);
                }
                else
                {
                    return View("FlightPriceAlert/_ManagePriceAlertMaster");
                }
            }
        }

        /// <summary>
        /// Validates and saves a price alert master, returning JSON with Issuccess and Message. The
        /// local named filename only carries status text.
        /// </summary>
        public JsonResult UpdatePriceAlertMaster(PriceAlertMaster priceAlertMaster)
        {
            string filename = string.Empty;

            // Without a specific date, a positive DayFrom and no DayTo give a five-day window. For
            // example, DayFrom 3 sets DayTo to 7.
            if (!priceAlertMaster.SpecificDate.HasValue && priceAlertMaster.DayFrom != null && priceAlertMaster.DayFrom > 0 && priceAlertMaster.DayTo == null)
            {
                priceAlertMaster.DayTo = Convert.ToInt32(priceAlertMaster.DayFrom) + 4;
            }

            // Required fields are checked in a fixed order, and only the first missing one is
            // reported.
            if (priceAlertMaster.RouteType == null)
            {
                filename = "Please select RouteType.";
                return Json(new { Issuccess = false, Message = filename });
            }
            if (priceAlertMaster.RouteDescription == null)
            {
                filename = "Please enter Description.";
                return Json(new { Issuccess = false, Message = filename });
            }
            if (priceAlertMaster.FromAirport == null)
            {
                filename = "Please enter FromAirport.";
                return Json(new { Issuccess = false, Message = filename });
            }
            if (priceAlertMaster.ToAirport == null)
            {
                filename = "Please enter ToAirport.";
                return Json(new { Issuccess = false, Message = filename });
            }
            if (priceAlertMaster.FlightNumber == null)
            {
                filename = "Please enter FlightNumber.";
                return Json(new { Issuccess = false, Message = filename });
            }
            if (priceAlertMaster.Suppliers == null)
            {
                filename = "Please select Suppliers.";
                return Json(new { Issuccess = false, Message = filename });
            }
            // Compares against every other alert, excluding this record by id, so an edit can keep
            // its own description. The match is exact and case-sensitive.
            var lstroutedesc = VALDEDOR.PriceAlert.PriceAlertBL.FetchlstPriceAlertMaster().Where(pm => pm.PricingAlertID != priceAlertMaster.PricingAlertID).ToList();

            if (lstroutedesc != null && lstroutedesc.Count > 0)
            {
                if (lstroutedesc.Any(a => a.RouteDescription == priceAlertMaster.RouteDescription))
                {
                    filename = "Route description already available please insert unique route descreiption.";
                    return Json(new { Issuccess = false, Message = filename });
                }
            }

            if (priceAlertMaster.PricingAlertID == 0)
            {
                // LastModifyTime uses the server's local clock.
                priceAlertMaster.LastModifyTime = DateTime.Now;

                filename = VALDEDOR.PriceAlert.PriceAlertBL.InsertPriceAlertMaster(priceAlertMaster);
            }
            else
            {
                priceAlertMaster.LastModifyTime = DateTime.Now;

                filename = VALDEDOR.PriceAlert.PriceAlertBL.UpdatePriceAlertMaster(priceAlertMaster);
            }
            // The business layer returns a string. Any casing of "success" counts as success, and
            // any other value is passed back to the client as the error message.
            if (filename.ToLower() == "success")
            {
                return Json(new { Issuccess = true, Message = "Price Alert Master Updated Successfully." });
            }
            else
            {
                return Json(new { Issuccess = false, Message = filename });
            }
        }

        /// <summary>
        /// Deletes the price alert and returns "true" or the exception text.
        /// </summary>
        public string DeletePriceAlert(int PriceAlertID)
        {
            try
            {
                VALDEDOR.PriceAlert.PriceAlertBL.DeletePriceAlertMaster(PriceAlertID);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Sets the price alert's active flag to Status. Returns "true" or the exception text.
        /// </summary>
        public string ChangePriceAlertMasterStatus(bool Status, int PriceAlertId)
        {
            try
            {
                VALDEDOR.PriceAlert.PriceAlertBL.ChangePriceAlertActivation(Status, PriceAlertId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }

        #endregion
        #region Manual Template Group
        public ActionResult ManualTemplateGroup()
        {
            return View("ManualTemplateGroup/Index");
        }

        public JsonResult GetManualTemplateGroup(GridSettings grid)
        {
            return VALDEDOR.ManualTemplateGroupBL.GetManualTemplateGroupGrid(grid);
        }

        /// <summary>
        /// Id 0 opens an empty form. Otherwise the group's id, type and name are copied into the
        /// admin model for editing.
        /// </summary>
        public ActionResult ManageManualTemplateGroup(int Id = 0)
        {
            AdminModel.ManualTemplateGroupMaster objModel = new AdminModel.ManualTemplateGroupMaster();
            if (Id != 0)
            {
                var data = VALDEDOR.ManualTemplateGroupBL.GetManualTemplateGroup(Id);
                objModel.ManualTemplateGroupID = data.ManualTemplateGroupID;
                objModel.TemplateType = data.TemplateType;
                objModel.GroupName = data.GroupName;
            }
            return View("ManualTemplateGroup/ManageManualTemplateGroup", objModel);
        }

        /// <summary>
        /// Copies the admin model into the data model. A nonzero ManualTemplateGroupID updates, and
        /// zero adds. Exceptions come back as Issuccess false with the exception message.
        /// </summary>
        [HttpPost]
        public JsonResult AddManualTemplateGroup(AdminModel.ManualTemplateGroupMaster objManualTemplateGroupMaster)
        {
            bool Issuccess = false;
            String Message = "";
            try
            {
                MELTAFEN.Models.ManualTemplateGroup objManTemGroup = new MELTAFEN.Models.ManualTemplateGroup();
                objManTemGroup.ManualTemplateGroupID = objManualTemplateGroupMaster.ManualTemplateGroupID;
                objManTemGroup.TemplateType = objManualTemplateGroupMaster.TemplateType;
                objManTemGroup.GroupName = objManualTemplateGroupMaster.GroupName;

                if (objManTemGroup.ManualTemplateGroupID != 0)
                {
                    VALDEDOR.ManualTemplateGroupBL.Update(objManTemGroup);
                    Issuccess = true;
                    Message = "Success";
                }
                else
                {
                    VALDEDOR.ManualTemplateGroupBL.Add(objManTemGroup);
                    Issuccess = true;
                    Message = "Success";
                }
            }
            catch (Exception ex)
            {
                Issuccess = false;
                Message = ex.Message;
            }
            return Json(new { Issuccess, Message });
        }
        #endregion
    }
}
