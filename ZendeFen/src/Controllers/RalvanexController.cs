/*
 * Answers flight search requests posted to api/Ralvanex/{action}. It maps the request's legs,
 * cabin and passenger counts onto an AirSearch and runs it through a HomeController from the
 * Flight area that this controller creates itself. FlightV1 first checks a disable switch, a time
 * window (isRalvanexAccess) and supplier route rules. It then runs the search and reads the
 * results back from session, where the search left them. Each result becomes a dictionary with a
 * converted price, its legs and two booking deeplinks. Session keys link the steps: SearchResults
 * is cleared before searching, RalvanexSupplier and LocaleLanguageID are set before it, AirSearch
 * and the currency keys are read after it, and FlightV1 clears the whole session before it
 * returns.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Areas.Flight.Controllers;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using HomeController = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// Each public action's name becomes part of its path, for example POST api/Ralvanex/FlightV1.
    /// Under [ApiController], a complex parameter such as FlightModel is bound from the request
    /// body by default.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class RalvanexController : ControllerBase
    {
        /// <summary>
        /// Returns a fixed two-element array and reads no request, session or setting.
        /// </summary>
        [HttpGet]
        public IEnumerable<String> Test()
        {
            return new String[] { "value1", "value2" };
        }

        /// <summary>
        /// Runs a simpler search than FlightV1 with the same leg and passenger mapping. It has no
        /// disable switch, access window, supplier rules, locale handling or currency conversion.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult Flight(FlightModel model)
        {
            try
            {
                // A null model, null legs or zero legs skips the search entirely and goes straight
                // to the final return.
                if (model == null || model.legs == null || model.legs.Count() == 0)
                {

                }
                else
                {
                    string flightType = "";
                    // Flight type comes from the leg count alone: 1 is OneWay, 2 is Return and 3
                    // or more is MultiStops. Unlike FlightV1, two legs always count as Return,
                    // even when the second leg does not reverse the first.
                    if (model.legs.Count() == 1) { flightType = En_FlightType.OneWay.ToString(); }
                    else if (model.legs.Count() == 2) { flightType = En_FlightType.Return.ToString(); }
                    else if (model.legs.Count() > 2) { flightType = En_FlightType.MultiStops.ToString(); }
                    // Holds the live HttpContext so that the HomeController created below works on
                    // this request's session.
                    var context = HttpContext;

                    // Removing earlier results first means that what is read back after Search can
                    // only come from this search.
                    HttpContext.Session.Remove(En_Session.SearchResults.ToString());
                    AirSearch airSearch = new AirSearch();
                    airSearch.FareLocations = new List<FareLocation>();
                    airSearch.Class = model.cabin;
                    airSearch.FlightType = flightType;
                    // Each leg becomes one FareLocation. The model carries one date per leg, so
                    // ArrivalOn gets the same outboundDate as DepartureOn.
                    foreach (var leg in model.legs)
                    {
                        FareLocation fareLocation = new FareLocation();
                        fareLocation.DepartureLocation = leg.departureCode;
                        fareLocation.ArrivalLocation = leg.arrivalCode;
                        fareLocation.DepartureOn = leg.outboundDate;
                        fareLocation.ArrivalOn = leg.outboundDate;
                        fareLocation.Segment = airSearch.Class;
                        airSearch.FareLocations.Add(fareLocation);
                    }
                    // All three passenger types are always sent, in the order ADT, CHD, INF, even
                    // when a count is zero.
                    List<PaxType> passenger = new List<PaxType>();
                    PaxType adultPass = new PaxType();
                    adultPass.Type = En_PaxType.ADT;
                    adultPass.Qty = model.adultsCount;
                    passenger.Add(adultPass);

                    PaxType childPass = new PaxType();
                    childPass.Type = En_PaxType.CHD;
                    childPass.Qty = model.childrenCount;
                    passenger.Add(childPass);

                    PaxType infantPass = new PaxType();
                    infantPass.Type = En_PaxType.INF;
                    infantPass.Qty = model.infantsCount;
                    passenger.Add(infantPass);

                    airSearch.PaxType = passenger.ToArray();
                    string ReturnResult = "";
                    // This HomeController is created with new rather than by the framework. It is
                    // given this request's context before Search is called.
                    Areas.Flight.Controllers.HomeController flightHome = new Areas.Flight.Controllers.HomeController();
                    flightHome.InitializeController(context);
                    // Search stores its results in session under SearchResults, which the block
                    // below reads back. The returned text is its outcome.
                    ReturnResult = flightHome.Search(airSearch);
                    List<FlightResultDetailsModel> flightdetails = new List<FlightResultDetailsModel>();
                    try
                    {
                        // Reads and deserializes the session entry; a null result means the search
                        // stored nothing and the loop is skipped.
                        List<AirResult> flightResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchResults.ToString());
                        if (flightResult != null)
                        {
                            foreach (var result in flightResult)
                            {
                                FlightResultDetailsModel fightModel = new FlightResultDetailsModel();
                                FlightResultPriceModel flightPrice = new FlightResultPriceModel();

                                //Price
                                var priceInfoAdult = result.PriceInfo.Where(s => s.PaxType == En_PaxType.ADT.ToString()).FirstOrDefault();
                                if (priceInfoAdult != null)
                                {
                                    flightPrice.pricePerAdult = priceInfoAdult.NetPrice;
                                    flightPrice.adultsCount = priceInfoAdult.PaxQty;
                                }

                                var priceInfoChild = result.PriceInfo.Where(s => s.PaxType == En_PaxType.CHD.ToString()).FirstOrDefault();
                                if (priceInfoChild != null)
                                {
                                    flightPrice.pricePerChild = priceInfoChild.NetPrice;
                                    flightPrice.childrenCount = priceInfoChild.PaxQty;
                                }

                                var priceInfoInfant = result.PriceInfo.Where(s => s.PaxType == En_PaxType.INF.ToString()).FirstOrDefault();
                                if (priceInfoInfant != null)
                                {
                                    flightPrice.pricePerInfant = priceInfoInfant.NetPrice;
                                    flightPrice.infantsCount = priceInfoInfant.PaxQty;
                                }
                                // The total is the result's own NetPrice and is not rebuilt from
                                // the per-passenger prices.
                                flightPrice.totalAmount = result.NetPrice;
                                fightModel.price = flightPrice;
                                foreach (var fromTo in result.AirResultFromTo)
                                {

                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {

            }
            return Ok(null);
        }



        /// <summary>
        /// Builds the response envelope in errModel. It always answers HTTP 200, and the outcome is
        /// carried in IsSuccess and StatusCode. The codes are: 101 results found, 102 search
        /// succeeded with no itineraries, 103 no results in session, 104 failure while building
        /// results (including currency errors), 105 search returned a non-success text, 106 empty
        /// legs, 107 null legs, 108 null model, 109 feed disabled or unexpected failure, 110 access
        /// refused by isRalvanexAccess.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult FlightV1(FlightModel model)
        {
            // errModel is the only response object. Every branch sets IsSuccess and StatusCode and
            // a new Errors list holding one dictionary under the key ErrorMessage.
            FlightResultDicModel errModel = new FlightResultDicModel();
            var flightItineraries = new List<Object>();
            // A factor of 1 leaves prices unchanged whenever no three-letter currency code is
            // requested.
            decimal currencyFactor = decimal.One;
            string sCurrentCurrencyCode = "";
            int selectedLanguageId = 0;
            // supplierCode ends up empty, "AllSupplierAllow", or a comma-separated list of
            // supplier codes built in the route loop.
            string supplierCode = string.Empty;
            // The switch is checked before everything else; only the exact value "1" disables the
            // endpoint, and then no search runs.
            if (!string.IsNullOrEmpty(Shared.Value("WebService_DisableRalvanex")) && Shared.Value("WebService_DisableRalvanex") == "1")
            {
                var errors = new Dictionary<string, Object>();
                errModel.IsSuccess = false;
                errModel.StatusCode = 109;
                errModel.Errors = new List<object>();
                errors.Add("ErrorMessage", "RalvanexApi is disable, Please contact administrator.");
                errModel.Errors.Add(errors);
            }
            else
            {
                try
                {
                    // A false result from the access check goes to the 110 branch at the end.
                    if (isRalvanexAccess())
                    {

                        // The request is checked in this order: null model (108), null legs (107),
                        // zero legs (106). Only the first failure is reported.
                        if (model == null)
                        {
                            var errors = new Dictionary<string, Object>();
                            errModel.IsSuccess = false;
                            errModel.StatusCode = 108;
                            errModel.Errors = new List<object>();
                            errors.Add("ErrorMessage", "Invalid request.");
                            errModel.Errors.Add(errors);
                        } else {
                            if (model.legs == null)
                            {
                                var errors = new Dictionary<string, Object>();
                                errModel.IsSuccess = false;
                                errModel.StatusCode = 107;
                                errModel.Errors = new List<object>();
                                errors.Add("ErrorMessage", "Legs can't be blank.");
                                errModel.Errors.Add(errors);
                            } else {
                                if (model.legs.Count() == 0)
                                {
                                    var errors = new Dictionary<string, Object>();
                                    errModel.IsSuccess = false;
                                    errModel.StatusCode = 106;
                                    errModel.Errors = new List<object>();
                                    errors.Add("ErrorMessage", "Invalid legs.");
                                    errModel.Errors.Add(errors);
                                } else {
                                    // isValidLocation becomes true when any leg matches a rule.
                                    // hasUnmatchedLeg becomes true when a leg matches neither an
                                    // open rule nor a supplier rule. The check after the loop
                                    // rejects the request if either flag says so.
                                    bool isValidLocation = false;
                                    bool hasUnmatchedLeg = false;
                                    string locationString = string.Empty;
                                    var locations = OBVATOStaticData.WebServiceSupplierWiseLocation;
                                    List<String> suppliers = new List<String>();
                                    // With no supplier-location rules loaded, the loop is skipped
                                    // and isValidLocation stays false, so every request is
                                    // rejected by the route check.
                                    if (locations != null && locations.Count() > 0)
                                    {
                                        foreach (ZendeFen.Models.FareLocationModel leg in model.legs)
                                        {
                                            // A leg missing either code is skipped. It sets
                                            // neither flag and is not added to the log text.
                                            if (leg.arrivalCode != null && leg.departureCode != null)
                                            {
                                                // Builds the log text as "arrival - departure" pairs
                                                // joined by " / ". For example, legs DXB→LHR and
                                                // LHR→DXB give "LHR - DXB / DXB - LHR".
                                                locationString += (!string.IsNullOrEmpty(locationString) ? " / " : "") + leg.arrivalCode + " - " + leg.departureCode;
                                                // A rule with a blank Supplier matches when its
                                                // origin text contains either leg code and its
                                                // destination text also contains either leg code,
                                                // ignoring case. Contains is a substring test, so an
                                                // origin of "DXB,AUH" matches DXB. Direction is not
                                                // enforced, so a DXB/LHR rule matches both DXB→LHR
                                                // and LHR→DXB.
                                                bool isAnySupplier = locations.Any(c => string.IsNullOrEmpty(c.Supplier) && !string.IsNullOrEmpty(c.OriginAirport) && !string.IsNullOrEmpty(c.DestinationAirport) && ( c.OriginAirport.ToUpper().Contains(leg.arrivalCode.ToUpper()) || c.OriginAirport.ToUpper().Contains(leg.departureCode.ToUpper())) && (c.DestinationAirport.ToUpper().Contains(leg.arrivalCode.ToUpper()) || c.DestinationAirport.ToUpper().Contains(leg.departureCode.ToUpper())));
                                                if (isAnySupplier)
                                                {
                                                    // Once supplierCode is "AllSupplierAllow", the
                                                    // appending loop below adds nothing to it for later
                                                    // legs.
                                                    supplierCode = "AllSupplierAllow";
                                                    isValidLocation = true;
                                                }
                                                else
                                                {
                                                    // Supplier rules use the same match test but need a
                                                    // non-blank Supplier. The list is replaced for each
                                                    // leg that reaches this branch, so after the loop it
                                                    // holds the last such leg's suppliers, and
                                                    // SelectedSupplier is later built from it.
                                                    suppliers = locations.Where(c => !string.IsNullOrEmpty(c.Supplier) && !string.IsNullOrEmpty(c.OriginAirport) && !string.IsNullOrEmpty(c.DestinationAirport) && (c.OriginAirport.ToUpper().Contains(leg.arrivalCode.ToUpper()) || c.OriginAirport.ToUpper().Contains(leg.departureCode.ToUpper())) && (c.DestinationAirport.ToUpper().Contains(leg.arrivalCode.ToUpper()) || c.DestinationAirport.ToUpper().Contains(leg.departureCode.ToUpper()))).Select(c => c.Supplier).Distinct().ToList();
                                                    if (suppliers.Count() == 0) { hasUnmatchedLeg = true; }
                                                    // Reads the active flight suppliers again for every
                                                    // leg that reaches this branch.
                                                    List<string> AllSuppliers = ConfigSettingBL.GetActiveSupplier("Flight");
                                                    if (suppliers.Count() > 0)
                                                    {
                                                        isValidLocation = true;
                                                        // supplierCode collects the active flight suppliers
                                                        // that are not tied to this route, comma-separated.
                                                        // For example, with active A, B, C and route
                                                        // suppliers B, the result is "A,C". It is stored in
                                                        // session under RalvanexSupplier; how it is used there
                                                        // is decided by the search code.
                                                        AllSuppliers = AllSuppliers.Except(suppliers).ToList();
                                                    }
                                                    // If every active supplier is a route supplier,
                                                    // Except leaves nothing and supplierCode becomes
                                                    // "AllSupplierAllow". For example, active A,B with
                                                    // route suppliers A,B gives "AllSupplierAllow".
                                                    if (AllSuppliers.Count() > 0)
                                                    {
                                                        foreach (var value in AllSuppliers)
                                                        {
                                                            // Codes add up across legs, and nothing removes
                                                            // repeats. For example, one leg leaving "A,C" and a
                                                            // later leg leaving A gives "A,C,A".
                                                            if (!string.IsNullOrEmpty(supplierCode))
                                                            {
                                                                if (supplierCode != "AllSupplierAllow")
                                                                {
                                                                    supplierCode = supplierCode + "," + value.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                supplierCode = value.ToString();
                                                            }
                                                        }
                                                    } else {
                                                        supplierCode = "AllSupplierAllow";
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    // The route check runs before any search. A request with any
                                    // leg that matches no rule throws here, and the outer catch reports it as
                                    // 109 with the resource text for no results.
                                    if (!isValidLocation || hasUnmatchedLeg)
                                    {
                                        // Logging happens only when the setting is exactly "1"; a
                                        // missing or empty setting counts as "0".
                                        var log = string.IsNullOrEmpty(Shared.Value("Ralvanex_SupplierLocationErrorsLog")) ? "0" : Shared.Value("Ralvanex_SupplierLocationErrorsLog");
                                        if (log == "1")
                                        {
                                            // Any failure while writing the log is swallowed, so
                                            // the request still fails with the route error rather
                                            // than a file error.
                                            try
                                            {
                                                // The path is plain string joining: "wwwroot"
                                                // follows ContentRootPath with no separator added,
                                                // then "\ServiceRQRS\RalvanexErrorLogs" after ~ is
                                                // dropped and / becomes a backslash.
                                                var dirPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + @"~/ServiceRQRS/RalvanexErrorLogs".Replace("~", "").Replace("/", @"\");
                                                if (!Directory.Exists(dirPath))
                                                {
                                                    Directory.CreateDirectory(dirPath);
                                                }
                                                // The name is the local time as day-month-year,
                                                // 12-hour hour, minutes, seconds and ten-thousandths
                                                // of a second, then "_" and a random number from 100
                                                // to 998. Random.Next's upper bound is exclusive.
                                                var fileName = Path.Combine(dirPath, DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + "_" + new Random().Next(100, 999).ToString() + ".txt");
                                                // When no leg had both codes, locationString is
                                                // empty and a fixed message is written instead.
                                                System.IO.File.WriteAllText(fileName, !string.IsNullOrEmpty(locationString) ? locationString : "SupplierWiseLocation entry not found for webservice. if already added please refresh wegosupplierlocation.");
                                            }
                                            catch { }
                                        }

                                        // The message is built by ErrorHandling.CustomErrorMessage
                                        // from the "Flight.NoResult" resource. The outer catch
                                        // places it in the response under 109.
                                        throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.FormError, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetResourceString("Flight.NoResult")), ""));
                                    }

                                    // Stored before the search so the search can read it during
                                    // this request. The Session.Clear at the end removes it again.
                                    if (!string.IsNullOrEmpty(supplierCode))
                                    {
                                        HttpContext.Session.SetString(En_Session.RalvanexSupplier.ToString(), supplierCode.ToString());
                                    }
                                    int flightSearchId = 0;
                                    string flightType = "";
                                    string backFlightType = "";
                                    string bookingUrl = "";
                                    // backFlightType is the one-letter FlightType value for the
                                    // deeplink: O one-way, R return, M multi-stop.
                                    if (model.legs.Count() == 1) { flightType = En_FlightType.OneWay.ToString(); backFlightType = "O"; }
                                    else if (model.legs.Count() == 2) {
                                        // Two legs are Return only when the second exactly
                                        // reverses the first, using case-sensitive string
                                        // equality. DXB→LHR then LHR→DXB is Return; DXB→LHR then
                                        // LHR→CDG is MultiStops.
                                        if (model.legs[0].arrivalCode == model.legs[1].departureCode && model.legs[0].departureCode == model.legs[1].arrivalCode) {
                                            {
                                                flightType = En_FlightType.Return.ToString();
                                                backFlightType = "R";
                                            }
                                        } else {
                                            {
                                                flightType = En_FlightType.MultiStops.ToString();
                                                backFlightType = "M";
                                            }
                                        }
                                    }
                                    else if (model.legs.Count() > 2) { flightType = En_FlightType.MultiStops.ToString(); backFlightType = "M"; }

                                    var context = HttpContext;
                                    // Removing earlier results first means that what is read back
                                    // after Search can only come from this search.
                                    HttpContext.Session.Remove(En_Session.SearchResults.ToString());
                                    {

                                        // "en" gives language 1, "ar" gives 2, and any other
                                        // non-null value gives 1, compared in lower case. A null
                                        // locale leaves selectedLanguageId at 0, which still goes
                                        // into the deeplink's LanguageId.
                                        if (model.locale != null)
                                        {
                                            if (model.locale.ToLower() == "en")
                                            {
                                                selectedLanguageId = 1;
                                                HttpContext.Session.SetString(En_Session.LocaleLanguageID.ToString(), selectedLanguageId.ToString());
                                            }
                                            else if (model.locale.ToLower() == "ar")
                                            {
                                                selectedLanguageId = 2;
                                                HttpContext.Session.SetString(En_Session.LocaleLanguageID.ToString(), selectedLanguageId.ToString());
                                            }
                                            else
                                            {
                                                selectedLanguageId = 1;
                                                HttpContext.Session.SetString(En_Session.LocaleLanguageID.ToString(), selectedLanguageId.ToString());
                                            }
                                        }
                                        AirSearch airSearch = new AirSearch();
                                        airSearch.FareLocations = new List<FareLocation>();
                                        // A null or empty cabin becomes "Any"; the deeplink uses
                                        // the same default.
                                        if (model.cabin != null && model.cabin != "")
                                        {
                                            airSearch.Class = model.cabin;
                                        }
                                        else
                                        {
                                            airSearch.Class = "Any";
                                        }

                                        airSearch.FlightType = flightType;
                                        // Marks the request as coming from this endpoint for the
                                        // search code.
                                        airSearch.SearchFrom = En_Search_RQ_Type.Ralvanex.ToString();
                                        var reportIndex = 1;

                                        string bookingUrlOutputString = "";
                                        // Multi-stop searches send every leg and number the URL
                                        // parameters from 1. Legs A→B then B→C give
                                        // "&origin_1=A&Dest_1=B&deptdate_1=…&retdate=&origin_2=B&Dest_2=C&deptdate_2=…",
                                        // with an empty retdate only after the first leg.
                                        if (flightType == En_FlightType.MultiStops.ToString())
                                        {
                                            foreach (var leg in model.legs)
                                            {
                                                FareLocation fareLocation = new FareLocation();
                                                fareLocation.DepartureLocation = leg.departureCode;
                                                fareLocation.ArrivalLocation = leg.arrivalCode;
                                                fareLocation.DepartureOn = leg.outboundDate;
                                                fareLocation.ArrivalOn = leg.outboundDate;
                                                fareLocation.Segment = airSearch.Class;
                                                airSearch.FareLocations.Add(fareLocation);
                                                // "dd-MMM-yyyy" writes the day, the abbreviated
                                                // month name in the current culture and a four-digit
                                                // year.
                                                bookingUrlOutputString = bookingUrlOutputString + "&origin_" + reportIndex + "=" + leg.departureCode + "&Dest_" + reportIndex + "=" + leg.arrivalCode + "&deptdate_" + reportIndex + "=" + leg.outboundDate.ToString("dd-MMM-yyyy");
                                                if (reportIndex == 1)
                                                {
                                                    bookingUrlOutputString = bookingUrlOutputString + "&retdate=";
                                                }
                                                reportIndex++;
                                            }
                                        }
                                        else
                                        {
                                            // One-way and return searches send a single
                                            // FareLocation built from the first leg. For Return,
                                            // the second leg supplies only ArrivalOn and the
                                            // retdate value; one-way sends an empty retdate.
                                            bookingUrlOutputString = bookingUrlOutputString + "&origin_1=" + model.legs[0].departureCode + "&Dest_1=" + model.legs[0].arrivalCode + "&deptdate_1=" + model.legs[0].outboundDate.ToString("dd-MMM-yyyy");
                                            FareLocation fareLocation = new FareLocation();
                                            fareLocation.DepartureLocation = model.legs[0].departureCode;
                                            fareLocation.ArrivalLocation = model.legs[0].arrivalCode;
                                            fareLocation.DepartureOn = model.legs[0].outboundDate;
                                            if (flightType == En_FlightType.Return.ToString())
                                            {
                                                fareLocation.ArrivalOn = model.legs[1].outboundDate;
                                                bookingUrlOutputString = bookingUrlOutputString + "&retdate=" + model.legs[1].outboundDate.ToString("dd-MMM-yyyy");
                                            }
                                            else
                                            {
                                                bookingUrlOutputString = bookingUrlOutputString + "&retdate=";
                                            }
                                            fareLocation.Segment = airSearch.Class;
                                            airSearch.FareLocations.Add(fareLocation);
                                        }

                                        List<PaxType> passenger = new List<PaxType>();
                                        PaxType adultPass = new PaxType();
                                        adultPass.Type = En_PaxType.ADT;
                                        adultPass.Qty = model.adultsCount;
                                        passenger.Add(adultPass);

                                        PaxType childPass = new PaxType();
                                        childPass.Type = En_PaxType.CHD;
                                        childPass.Qty = model.childrenCount;
                                        passenger.Add(childPass);

                                        PaxType infantPass = new PaxType();
                                        infantPass.Type = En_PaxType.INF;
                                        infantPass.Qty = model.infantsCount;
                                        passenger.Add(infantPass);

                                        airSearch.PaxType = passenger.ToArray();
                                        // A supplier restriction is passed only when route rules
                                        // named suppliers and no open rule or full match set
                                        // "AllSupplierAllow". The codes are joined with commas.
                                        if (supplierCode != "AllSupplierAllow" && suppliers != null && suppliers.Count() > 0)
                                        {
                                            airSearch.SelectedSupplier = string.Join(',', suppliers);
                                        }
                                        string ReturnResult = "";
                                        string ReturnString = "";
                                        Areas.Flight.Controllers.HomeController flightHome = new Areas.Flight.Controllers.HomeController();
                                        // This HomeController is created with new rather than by
                                        // the framework. It is given this request's context before
                                        // any call on it.
                                        flightHome.InitializeController(context);
                                        // The policy message call runs before Search, and only
                                        // when this setting is exactly "1".
                                        if (!string.IsNullOrEmpty(Shared.Value("WebService_IsActivePolicyMSG")) && Shared.Value("WebService_IsActivePolicyMSG") == "1")
                                        {
                                            var messages = flightHome.PolicyMessage(airSearch);
                                        }
                                        ReturnResult = flightHome.Search(airSearch);
                                        // The outcome text is compared ignoring case; any other
                                        // text is returned as the 105 message. A null outcome
                                        // would throw here and be reported by the outer catch as
                                        // 109.
                                        if (ReturnResult.ToLower() == "success")
                                        {
                                            List<FlightResultDetailsModel> flightdetails = new List<FlightResultDetailsModel>();
                                            // A trailing slash is added when missing. An empty
                                            // setting gives an empty char array, and Last() then
                                            // throws; this happens outside the inner try, so the
                                            // outer catch reports it as 109.
                                            bookingUrl = (!string.IsNullOrEmpty(Shared.Value("MISC_BookingUrl")) ? Shared.Value("MISC_BookingUrl") : "");
                                            if (bookingUrl.ToCharArray().Last() != '/')
                                            {
                                                bookingUrl += "/";
                                            }

                                            try
                                            {
                                                // Reads the itineraries that Search stored in
                                                // session for this request.
                                                List<AirResult> flightResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchResults.ToString());
                                                if (flightResult != null) {
                                                    string errorMesssage = "";
                                                    // The AirSearch that the search stored in session
                                                    // supplies SearchId for the deeplinks; without it
                                                    // SearchId stays 0.
                                                    var object2 = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                                                    if (object2 !=null)
                                                    {
                                                        flightSearchId = object2.SearchId;
                                                    }
                                                    // Conversion applies only to a code of exactly three
                                                    // characters. Any other value, null included, keeps
                                                    // the factor at 1 and is still copied into the price
                                                    // model and the URL.
                                                    if ((model.currencyCode ?? "").Length == 3)
                                                    {
                                                        CurrencyMasterBL.setCurrentCurrencyByPass(model.currencyCode);
                                                        // Factor and code are taken only when both session
                                                        // keys exist; otherwise sCurrentCurrencyCode stays
                                                        // empty and the request fails below.
                                                        if (HttpContext.Session.GetString(En_Session.ralvanexCurrencyFactor.ToString()) != null)
                                                        {
                                                            if (HttpContext.Session.GetString(En_Session.ralvanexCurrencyCode.ToString()) != null)
                                                            {
                                                                // Convert.ToDecimal parses with the current culture;
                                                                // a value that won't parse throws into the inner
                                                                // catch and comes back as 104.
                                                                currencyFactor = Convert.ToDecimal(HttpContext.Session.GetString(En_Session.ralvanexCurrencyFactor.ToString()));
                                                                sCurrentCurrencyCode = HttpContext.Session.GetString(En_Session.ralvanexCurrencyCode.ToString()).ToString();
                                                            }
                                                        }
                                                        // A missing or different stored code throws "Invalid
                                                        // currency.", which the inner catch returns as 104
                                                        // before any itinerary is built. The comparison is
                                                        // exact and case-sensitive.
                                                        if (String.IsNullOrEmpty(sCurrentCurrencyCode))
                                                        {
                                                            errorMesssage = "Invalid currency.";
                                                            throw new Exception(errorMesssage);
                                                        }
                                                        else
                                                        {
                                                            if (sCurrentCurrencyCode != model.currencyCode)
                                                            {
                                                                errorMesssage = "Invalid currency.";
                                                                throw new Exception(errorMesssage);
                                                            }
                                                        }

                                                    }


                                                    // Each result becomes one dictionary with the keys
                                                    // "price", "leg1" to "legN", "deeplinkUrl" and
                                                    // "mobileDeeplinkUrl".
                                                    foreach (var result in flightResult)
                                                    {
                                                        var deeplinkUrl = "";
                                                        var mobileDeeplinkUrl = "";
                                                        var outputString = "";
                                                        var flightNo = "";
                                                        var airline = "";
                                                        var mapDic = new Dictionary<string, Object>();
                                                        FlightResultDetailsModel fightModel = new FlightResultDetailsModel();
                                                        FlightResultPriceModel flightPrice = new FlightResultPriceModel();
                                                        //Price
                                                        var priceInfoAdult = result.PriceInfo.Where(s => s.PaxType == En_PaxType.ADT.ToString()).FirstOrDefault();
                                                        if (priceInfoAdult != null)
                                                        {
                                                            // Every price is multiplied by the factor with no
                                                            // rounding. For example, a NetPrice of 100 with a
                                                            // factor of 3.67 gives 367.00.
                                                            flightPrice.pricePerAdult = priceInfoAdult.NetPrice * currencyFactor;
                                                            flightPrice.adultsCount = priceInfoAdult.PaxQty;
                                                        }

                                                        var priceInfoChild = result.PriceInfo.Where(s => s.PaxType == En_PaxType.CHD.ToString()).FirstOrDefault();
                                                        if (priceInfoChild != null)
                                                        {
                                                            flightPrice.pricePerChild = priceInfoChild.NetPrice * currencyFactor;
                                                            flightPrice.childrenCount = priceInfoChild.PaxQty;
                                                        }

                                                        var priceInfoInfant = result.PriceInfo.Where(s => s.PaxType == En_PaxType.INF.ToString()).FirstOrDefault();
                                                        if (priceInfoInfant != null)
                                                        {
                                                            flightPrice.pricePerInfant = priceInfoInfant.NetPrice * currencyFactor;
                                                            flightPrice.infantsCount = priceInfoInfant.PaxQty;
                                                        }
                                                        flightPrice.totalAmount = result.NetPrice * currencyFactor;
                                                        flightPrice.currencyCode = model.currencyCode;

                                                        // Any non-empty RefundRules text marks the fare
                                                        // refundable; null or empty marks it non-refundable.
                                                        flightPrice.isRefundable = (String.IsNullOrEmpty(result.RefundRules) ? 0 : 1) == 0 ? false : true;

                                                        fightModel.price = flightPrice;

                                                        mapDic.Add("price", flightPrice);
                                                        // legReportIndex numbers the legs of one result.
                                                        // subIndex spans all its legs, so flight numbers and
                                                        // airline codes from every segment join with "_":
                                                        // flights 101 and 202 on airline XX give "101_202"
                                                        // and "XX_XX".
                                                        int legReportIndex = 1;
                                                        int subIndex = 0;
                                                        foreach (var fromTo in result.AirResultFromTo)
                                                        {
                                                            FlightResultSegmentList segment = new FlightResultSegmentList();
                                                            segment.segments = new List<FlightResultSegmentDetailsModel>();
                                                            foreach (var data in fromTo.FlightDetails)
                                                            {
                                                                var flightDetail = new FlightResultSegmentDetailsModel();
                                                                flightDetail.airlineCode = data.AirlineCode;
                                                                flightDetail.aircraftCode = string.IsNullOrEmpty(data.AirCraftCode) ? "" : data.AirCraftCode;
                                                                flightDetail.arrivalAirportCode = data.ArrivalLocation;
                                                                flightDetail.departureAirportCode = data.DepartureLocation;
                                                                flightDetail.operatingAirlineCode = string.IsNullOrEmpty(data.OperatingAirlineCode) ? "" : data.OperatingAirlineCode;
                                                                flightDetail.flightNumber = data.FlightNo;
                                                                flightDetail.cabin = data.FlightClass;
                                                                flightDetail.departureDateTime = data.DepartureDateTime;
                                                                flightDetail.arrivalDateTime = data.ArrivalDateTime;
                                                                segment.segments.Add(flightDetail);
                                                                flightNo = flightNo + (subIndex > 0 ? "_" : "") + data.FlightNo;
                                                                airline = airline + (subIndex > 0 ? "_" : "") + data.AirlineCode;
                                                                subIndex++;
                                                            }
                                                            // Keys are numbered from 1 and rise per leg, so
                                                            // Dictionary.Add never meets a duplicate key here.
                                                            mapDic.Add("leg" + legReportIndex.ToString(), segment);

                                                            legReportIndex++;
                                                        }
                                                        // "#N#" marks where MobileAccess goes, so one
                                                        // template serves both links. The query repeats the
                                                        // search: type letter, cabin, passenger counts, leg
                                                        // parameters, currency and language.
                                                        outputString = bookingUrl + En_STP_Module.Flight.ToString() + "/Search?RequestType=" + En_STP_Module.Flight.ToString() + "&FlightType=" + backFlightType + "&Class=" + (model.cabin != null && model.cabin != "" ? model.cabin : "Any") + "&DirectFlight=0&ADT=" + model.adultsCount + "&CHD=" + model.childrenCount + "&INF=" + model.infantsCount + bookingUrlOutputString + "&Currency=" + model.currencyCode + "&LanguageId=" + selectedLanguageId + "&MobileAccess=#N#&IsAdvanceSearch=0&IsExternalAccess=1&IsSpecialRq=1";
                                                        // Adds this itinerary's flight numbers, the search
                                                        // id, its airline codes and its supplier so the
                                                        // booking site can find the same fare.
                                                        outputString = outputString + "&FlightNo=" + flightNo + "&SearchId=" + flightSearchId + "&AirlineCode=" + airline + "&SuppCode=" + result.Supplier;

                                                        // The desktop link gets MobileAccess=0 and the
                                                        // mobile link gets MobileAccess=1; nothing else
                                                        // differs.
                                                        deeplinkUrl = outputString.Replace("#N#", "0");
                                                        mobileDeeplinkUrl = outputString.Replace("#N#", "1");


                                                        mapDic.Add("deeplinkUrl", deeplinkUrl);
                                                        mapDic.Add("mobileDeeplinkUrl", mobileDeeplinkUrl);
                                                        flightItineraries.Add(mapDic);
                                                    }
                                                    var success = new Dictionary<string, Object>();
                                                    // A successful search with results is 101 and with
                                                    // no results is 102. The itinerary list is attached
                                                    // in both cases, empty for 102.
                                                    if (flightItineraries.Count() > 0)
                                                    {
                                                        errModel.IsSuccess = true;
                                                        errModel.StatusCode = 101;
                                                        errModel.Errors = new List<object>();
                                                        success.Add("ErrorMessage", "");
                                                        errModel.Errors.Add(success);
                                                    }
                                                    else
                                                    {
                                                        errModel.IsSuccess = false;
                                                        errModel.StatusCode = 102;
                                                        errModel.Errors = new List<object>();
                                                        success.Add("ErrorMessage", "Unable to process.");
                                                        errModel.Errors.Add(success);
                                                    }
                                                    errModel.flightItineraries = flightItineraries;
                                                }
                                                else
                                                {
                                                    // The search reported success but left nothing in
                                                    // session under SearchResults.
                                                    var errors = new Dictionary<string, Object>();
                                                    errModel.IsSuccess = false;
                                                    errModel.StatusCode = 103;
                                                    errModel.Errors = new List<object>();
                                                    errors.Add("ErrorMessage", "Result not found.");
                                                    errModel.Errors.Add(errors);
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                // Currency errors and any failure while building
                                                // itineraries end here as 104 with the exception's
                                                // message.
                                                var errors = new Dictionary<string, Object>();
                                                errModel.IsSuccess = false;
                                                errModel.StatusCode = 104;
                                                errModel.Errors = new List<object>();
                                                errors.Add("ErrorMessage", ex.Message);
                                                errModel.Errors.Add(errors);
                                            }
                                        }
                                        else
                                        {
                                            // The search's own outcome text is returned as the
                                            // error message.
                                            var errors = new Dictionary<string, Object>();
                                            errModel.IsSuccess = false;
                                            errModel.StatusCode = 105;
                                            errModel.Errors = new List<object>();
                                            errors.Add("ErrorMessage", ReturnResult);
                                            errModel.Errors.Add(errors);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every false result from isRalvanexAccess gives this code and text.
                        var errors = new Dictionary<string, Object>();
                        errModel.IsSuccess = false;
                        errModel.StatusCode = 110;
                        errModel.Errors = new List<object>();
                        errors.Add("ErrorMessage", "request in restriction time");
                        errModel.Errors.Add(errors);
                    }
                }
                catch (Exception ex)
                {
                    // The route check's exception and any failure outside the inner try, such as a
                    // bad settings value, are reported as 109 with the exception message.
                    var errors = new Dictionary<string, Object>();
                    errModel.IsSuccess = false;
                    errModel.StatusCode = 109;
                    errModel.Errors = new List<object>();
                    errors.Add("ErrorMessage", ex.Message);
                    errModel.Errors.Add(errors);
                }
            }
            // Clearing the whole session after every call removes SearchResults, RalvanexSupplier,
            // LocaleLanguageID and the currency keys, so nothing carries over to the next request
            // on the same session.
            HttpContext.Session.Clear();
            return Ok(errModel);
        }
        /// <summary>
        /// Returns false when "Ralvanex_IsActive" is missing, empty or "0". It also returns false
        /// inside the blocked window, or when either window bound fails to parse. The caller
        /// reports every false result as status 110, "request in restriction time", even when the
        /// feed is only switched off. Convert.ToInt32 throws on a non-numeric setting, and the
        /// caller's outer catch turns that into status 109.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public static bool isRalvanexAccess()
        {
            // A missing or empty setting counts as "0"; any non-zero number switches the feed on.
            var Ralvanex_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Ralvanex_IsActive")) ? "0" : Shared.Value("Ralvanex_IsActive"));
            if (Ralvanex_IsActive == 0)
            {
                return false;
            }
            var isRalvanexAccess = true;
            // Both bounds must be set for a window to apply; if either is empty, access stays
            // open.
            var restrictStartTime = string.IsNullOrEmpty(Shared.Value("Ralvanex_RestrictStartTime")) ? "" : Shared.Value("Ralvanex_RestrictStartTime");
            var restrictEndTime = string.IsNullOrEmpty(Shared.Value("Ralvanex_RestrictEndTime")) ? "" : Shared.Value("Ralvanex_RestrictEndTime");
            var currentTime = DateTime.Now;
            if (!string.IsNullOrEmpty(restrictStartTime) && !string.IsNullOrEmpty(restrictEndTime))
            {
                try
                {
                    // Only the time of day is used from each parsed value, so a setting such as
                    // "01:00" works. A value that won't parse lands in the catch below.
                    var fromTime = DateTime.Parse(restrictStartTime);
                    var toTime = DateTime.Parse(restrictEndTime);
                    // TimeSpan.Compare returns -1, 0 or 1. Access is blocked only when start < now
                    // < end, both strict, on the server's local clock. With 01:00 to 03:00, 02:00
                    // is blocked but exactly 01:00 is not. With a start later than the end, no
                    // time of day passes both tests, so access stays open.
                    int fromTimerestriction = TimeSpan.Compare(fromTime.TimeOfDay, currentTime.TimeOfDay);
                    int toTimerestriction = TimeSpan.Compare(toTime.TimeOfDay, currentTime.TimeOfDay);

                    if (fromTimerestriction == -1 && toTimerestriction == 1)
                    {
                        isRalvanexAccess = false;
                    }
                }
                catch
                {
                    isRalvanexAccess = false;
                }
            }
            return isRalvanexAccess;
        }
    }



}
