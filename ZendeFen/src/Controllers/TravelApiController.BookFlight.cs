/*
 * Exposes a partner endpoint that books a flight from start to finish by driving the site's own
 * login, flight search, review, traveller and reservation steps inside one HTTP session.
 * Credentials arrive as headers and are checked through LoginController, and the result is read
 * back from the UserSession session entry. The flight Home controller then reruns the stored
 * search. The request's segments are matched against the fresh results, and the chosen result is
 * reviewed, priced against the caller's totals and issued through TravellersBooking. Every outcome
 * becomes one BookFlightResponseApiModel with a status code, most outcomes are logged, and the
 * session is wiped before returning.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Areas.Flight.Controllers;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using static VALDEDOR.CommonBL;
using static STPSessionHelper.SessionHelper;

namespace ZendeFen.Controllers
{
    public partial class TravelApiController : ControllerBase
    {

        #region BookFlight
        /// <summary>
        /// Books one flight itinerary for a partner caller in a single request. The checks run in
        /// this order: the web service switch, the three credential headers, the user's key, the
        /// allowed IP address, the rerun search, the match on the chosen itinerary, passenger
        /// checks, the currency and price checks, and finally issuing. Each failure sets IsSuccess
        /// to false, a numeric StatusCode and an ErrorMessage entry, and the method still returns
        /// HTTP 200. The steps pass data to each other through session keys, so the order of the
        /// session reads and writes below matters.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult BookFlight(BookFlightRequestApiModel model)
        {
            // The flag is "true" only while this call runs; it is set to "false" and the session
            // is cleared before the method returns.
            HttpContext.Session.SetString(En_Session.TravelPortalWebservice.ToString(), "true");
            // The address is read once and is later compared as an exact string with each
            // comma-separated entry of the user's WebService_IpAddress.
            string ipAddress = Utility.GetClientIPAddress();
            // This name is used only as the method label in the log entry written at the end.
            string methodName = "BookFlight";
            // Stays 0 until the stopwatch stops. It then holds whole seconds and is passed only to
            // the log.
            int executionTime = 0;
            // The stopwatch starts inside the try below, so the two 404 paths are never timed.
            // Timing covers everything from the header checks to the end of processing.
            Stopwatch sw = new Stopwatch();
            BookFlightResponseApiModel response = new BookFlightResponseApiModel();
            // Collects the payload returned in Response. It holds "FlightItineraries" and, after a
            // saved booking, "Bookings". Whether it is empty decides between status 101 and 102
            // when prices match.
            Dictionary<string, object> dr2 = new Dictionary<string, object>();
            List<object> objsList = new List<object>();
            // The multiplier from the supplier's currency into the caller's currency. It stays 1
            // when the currencies already agree or no valid three-letter code is sent. The same
            // value scales the price check, the returned prices and the per-passenger amounts.
            decimal usdrates = 1;
            // Filled only by the currency step. An empty value after a conversion attempt fails
            // the request with "Invalid currency."
            string CurrentCurrency = "";
            // Nothing in this method changes this value, so every returned itinerary carries
            // LanguageId "0".
            int Otherlanguge = 0;
            // This is the master switch for the web service. Any value other than "1" answers 404
            // "URL Not Found." and skips logging.
            if (!string.IsNullOrEmpty(Shared.Value("WebService_IsActive"))
                && (Shared.Value("WebService_IsActive") == "1"))
            {
                // Setting "1" here turns off this API alone and returns 404 before any credentials
                // are read.
                if (!string.IsNullOrEmpty(Shared.Value("WebService_DisableTravelApi"))
                && (Shared.Value("WebService_DisableTravelApi") == "1"))
                {
                    // This branch lies outside the try and the logging block, so a disabled API
                    // answers 404 without timing or a log entry.
                    Dictionary<string, object> dr = new Dictionary<string, object>();
                    response.IsSuccess = false;
                    response.StatusCode = 404;
                    response.Errors = new List<object>();
                    dr.Add("ErrorMessage", "TravelApi is disable, Please contact administrator.");
                    response.Errors.Add(dr);
                }
                else
                {
                try
                {
                    sw.Start();
                    // The same context object is handed to both child controllers, so their
                    // session reads and writes share this request's session with the code here.
                    var _httpContext = HttpContext;
                    // The language stored by an earlier call is dropped, so results are built
                    // without it.
                    _httpContext.Session.Remove(En_Session.CurrentLanguage.ToString());
                    // A missing header converts to null and an empty one to an empty string.
                    // Either way the check fails and the request ends with 112.
                    var headers = _httpContext.Request.Headers;
                    // All three credential headers must be present, or the request fails with 112
                    // "Invalid Request".
                    if (!string.IsNullOrEmpty(headers["AuthenticationKey"])
                        && !string.IsNullOrEmpty(headers["UserName"])
                        && !string.IsNullOrEmpty(headers["Password"]))
                    {

                        // The login object is filled straight from the header values. A header
                        // sent more than once is turned into a single comma-joined string by
                        // ToString.
                        UserLogin objData = new UserLogin();
                        objData.UserName = headers["UserName"].ToString();
                        objData.Password = headers["Password"].ToString();
                        objData.Stage = En_UserLoginStage.Step1;
                        // The child controller is built with this controller's userManager,
                        // httpContextAccessor and signInManager. InitializeController binds it to
                        // the current context so that the UserSession it writes is visible below.
                        LoginController loginController = new LoginController(userManager, httpContextAccessor, signInManager);
                        loginController.InitializeController(_httpContext);
                        // The outcome of the login is read from the UserSession session entry below,
                        // not from the string returned here.
                        var UserAuthenticationString = loginController.AuthenticateApiUser(objData);

                        if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                        {
                            // The entry is deserialized a second time here. The copy tested above
                            // is not kept.
                            vw_Users dt = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                            // A user whose record has no AuthenticationKey is refused with 111
                            // even though the login produced a session.
                            if (!string.IsNullOrEmpty(dt.AuthenticationKey))
                            {
                                // The key is compared exactly and with case taken into account.
                                if (dt.AuthenticationKey == headers["AuthenticationKey"].ToString())
                                {
                                    if ((!string.IsNullOrEmpty(Shared.Value("WebService_DisableIPAddressCheck"))
                                        && (Shared.Value("WebService_DisableIPAddressCheck") == "1"))
                                        || ((!string.IsNullOrEmpty(dt.WebService_IpAddress) && dt.WebService_IpAddress.Split(',').ToList().Any(x => x == ipAddress || x == "255.255.255.255"))))
                                    {

                                        // When the model, its itineraries or its passenger list is
                                        // null, no status field is set on this path. The response
                                        // then returns with the values BookFlightResponseApiModel
                                        // starts with, and because that code is neither 111 nor
                                        // 112, it is logged.
                                        if (model != null && model.FlightItineraries != null && model.Passengers != null)
                                        {
                                            #region Price Missmatch check

                                            // Only the price comparison sets this flag. It chooses
                                            // between issuing and the 115 path, and it also
                                            // decides whether the closing 101/102 block runs.
                                            bool IsPriceMissmatch = false;
                                            // An empty SearchId becomes 0. A non-numeric value
                                            // throws before the search reruns.
                                            int SearchId = (string.IsNullOrEmpty(model.FlightItineraries.SearchId) ? 0 : Convert.ToInt32(model.FlightItineraries.SearchId));
                                            // This empty instance is replaced at once by the
                                            // search rebuilt from the stored SearchId.
                                            AirSearch objAirSearch = new AirSearch();
                                            // The stored search is loaded again so it can be rerun
                                            // with the current prices and availability.
                                            objAirSearch = VALDEDOR.CommonSearchDetailsBL.FillAirSearchFromsearchDetails(SearchId, "");
                                            // Filled from SuppCode just below. It is used to
                                            // filter the fresh results and to choose the narrower
                                            // Galileo filter.
                                            string Supplier = "";
                                            #endregion

                                            string FlightNumber = "";
                                            string AirLine = "";
                                            string FareId = "";
                                            // The requested supplier code is placed on the rerun
                                            // search as SelectedSupplier and is also used
                                            // afterwards to filter the results.
                                            Supplier = model.FlightItineraries.SuppCode;
                                            // STPSupplier and STPURL are optional and default to
                                            // empty. Only when both are set and the supplier is
                                            // Galileo do they narrow the results further.
                                            string STPSuppCode = (string.IsNullOrEmpty(model.FlightItineraries.STPSupplier) ? "" : Convert.ToString(model.FlightItineraries.STPSupplier));
                                            string STPURL = (string.IsNullOrEmpty(model.FlightItineraries.STPURL) ? "" : Convert.ToString(model.FlightItineraries.STPURL));
                                            objAirSearch.SelectedSupplier = Supplier;
                                            // Counts segments across every leg, which is why only
                                            // the very first segment of the request has no leading
                                            // separator.
                                            int iCountPer = 0;
                                            // A null Result or Segments list throws here, before
                                            // the inner try. The outer catch then reports it as
                                            // 104 with the exception message.
                                            foreach (FlightSearchResultSegmentList flSegment in model.FlightItineraries.Result)
                                            {
                                                int SegmentCount = 0;
                                                foreach (FlightSearchResultSegmentDetailsApiModel Segments in flSegment.Segments)
                                                {
                                                    // Builds one key per segment in the form
                                                    // FlightNumber-CABIN and joins all the keys with
                                                    // "_". iCountPer is never reset between legs, so the
                                                    // separator also goes between the last segment of
                                                    // one leg and the first segment of the next. For
                                                    // example, legs [101 Y] and [202 Y] give
                                                    // "101-Y_202-Y". The matching at 196 depends on this
                                                    // exact shape, and the cabin is uppercased on both
                                                    // sides.
                                                    FlightNumber = FlightNumber + ((SegmentCount > 0 || iCountPer > 0 ? "_" : "") + Segments.FlightNumber + "-" + Segments.Cabin.ToUpper());
                                                    // Fare names are joined in the same segment order. A
                                                    // null FareName adds nothing but keeps its
                                                    // separator, so fares A, null and B give "A__B" and
                                                    // a three-entry array holding an empty middle entry.
                                                    FareId = FareId + ((SegmentCount > 0 || iCountPer > 0 ? "_" : "") + Segments.FareName);
                                                    // Airline codes are joined the same way. After the
                                                    // split they form a set of allowed airlines, checked
                                                    // apart from the flight keys.
                                                    AirLine = AirLine + ((SegmentCount > 0 || iCountPer > 0 ? "_" : "") + Segments.AirlineCode);
                                                    SegmentCount = SegmentCount + 1;
                                                    iCountPer = iCountPer + 1;
                                                }
                                            }


                                            // Marks the rerun search as coming from outside the
                                            // site.
                                            objAirSearch.SearchFrom = En_Search_RQ_Type.External.ToString();
                                            // A single flight HomeController instance is bound to
                                            // this context and reused for search, review, booking
                                            // and reservation. Each step reads what the previous
                                            // one left in the shared session.
                                            Areas.Flight.Controllers.HomeController homeController = new Areas.Flight.Controllers.HomeController();
                                            homeController.InitializeController(_httpContext);
                                            string strErrMsgSerach = "";
                                            // Search returns a status text. Any text other than
                                            // "success" goes back to the caller unchanged as the
                                            // ErrorMessage, with status 103.
                                            strErrMsgSerach = homeController.Search(objAirSearch);
                                            // The search reports success with the text "success",
                                            // and the comparison ignores case.
                                            if (strErrMsgSerach.ToLower() == "success")
                                            {
                                                // Exceptions from matching, passenger checks,
                                                // currency, pricing and issuing all land in the
                                                // catch below as 104. On that path response.Response
                                                // is never assigned, so only the error is returned.
                                                try
                                                {
                                                    // Search reads its results from the session rather
                                                    // than from a return value.
                                                    List<AirResult> resultAData = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchResult.ToString());
                                                    if (resultAData != null)
                                                    {
                                                        int searchId = 0;
                                                        bool IsValidSearchId = false;
                                                        AirSearch objSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.objAirSearch.ToString());
                                                        if (objSearch != null)
                                                        {
                                                            searchId = objSearch.SearchId;
                                                        }
                                                        // Ends with at most one entry, because the scan
                                                        // below stops at the first full match.
                                                        List<AirResult> resultData = new List<AirResult>();
                                                        // When the request listed no segments, both keys are
                                                        // empty and this block is skipped. resultData is
                                                        // never filled, and the call ends with 102 "Unable
                                                        // to process." rather than "Flight Not Found."
                                                        if (!string.IsNullOrEmpty(AirLine) && !string.IsNullOrEmpty(FlightNumber))
                                                        {
                                                            string[] filterAirline;
                                                            string[] flightNos;
                                                            string[] fareNames;
                                                            // A single value without "_" is wrapped into a
                                                            // one-element array, so the matching code always
                                                            // works on arrays.
                                                            if (AirLine.Contains('_'))
                                                            {
                                                                filterAirline = AirLine.Split('_');
                                                            }
                                                            else
                                                            {
                                                                filterAirline = new string[] { AirLine };

                                                            }
                                                            if (FlightNumber.Contains('_'))
                                                            {
                                                                flightNos = FlightNumber.Split('_');
                                                            }
                                                            else
                                                            {
                                                                flightNos = new string[] { FlightNumber };
                                                            }
                                                            // A fare name that itself contains "_" is split into
                                                            // separate entries. It can then match only a flight
                                                            // whose fare field equals one of the pieces.
                                                            if (FareId.Contains('_'))
                                                            {
                                                                fareNames = FareId.Split('_');
                                                            }
                                                            else
                                                            {
                                                                fareNames = new string[] { FareId };
                                                            }
                                                            // Holds the fresh results from the requested
                                                            // supplier that are tested against the requested
                                                            // segments.
                                                            List<AirResult> supplierResults = new List<AirResult>();

                                                            //For Travelport Coupon Term and Condition diff for each supplier
                                                            if (Supplier == En_Provider.Galileo.ToString() && !string.IsNullOrEmpty(STPSuppCode) && !string.IsNullOrEmpty(STPURL))
                                                            {
                                                                // For Galileo with both optional values sent, a
                                                                // result must agree on supplier, STPSuppCode and
                                                                // STPURL. All three comparisons are exact and
                                                                // case-sensitive.
                                                                supplierResults = resultAData.Where(s =>s.Supplier == Supplier && s.STPSuppCode == STPSuppCode && s.STPURL==STPURL).ToList();
                                                            }
                                                            else
                                                            {
                                                                // For every other case only the supplier code
                                                                // filters, and STPSuppCode and STPURL are ignored.
                                                                supplierResults = resultAData.Where(s => s.Supplier == Supplier).ToList();
                                                            }
                                                            // Results are scanned in the order the search
                                                            // returned them. The first one that fully matches is
                                                            // kept, and the break stops the scan.
                                                            foreach (AirResult resultItems in supplierResults)
                                                            {
                                                                // The flights of all legs are flattened into one
                                                                // list. A requested key can therefore match a flight
                                                                // on any leg, and leg order is not checked.
                                                                List<FlightDetails> flightDetails = new List<FlightDetails>();
                                                                foreach (AirResultFromTo listResult in resultItems.AirResultFromTo)
                                                                {
                                                                    // The flights of each leg are appended in the order
                                                                    // the supplier returned them.
                                                                    flightDetails.AddRange(listResult.FlightDetails);
                                                                }
                                                                // The key is rebuilt from FlightNo, "-" and the
                                                                // uppercased FlightClass so it matches the keys
                                                                // built at 119. The airline list and the flight list
                                                                // are checked separately, so the airline is not tied
                                                                // to a particular flight number.
                                                                List<FlightDetails> filFlights = flightDetails.Where(s => filterAirline.Contains(s.AirlineCode) && flightNos.Contains(s.FlightNo + "-" + s.FlightClass.ToUpper())).ToList();
                                                                // A result with no flight that passes both the
                                                                // airline and key checks is skipped at once, without
                                                                // the fare filter.
                                                                if (filFlights != null && filFlights.Count > 0)
                                                                {
                                                                    // Split and the single-value wrap both produce at
                                                                    // least one entry, so this filter always runs. When
                                                                    // no fare names were sent, FareId is empty, and only
                                                                    // flights whose fare field is an empty string
                                                                    // survive.
                                                                    if (fareNames != null && fareNames.Length > 0)
                                                                    {
                                                                        // Each supplier keeps the requested fare name in a
                                                                        // different field: Haites uses BrandName; Travelco,
                                                                        // Galileo, Sabre and Nipponia use
                                                                        // Rule_TP_FareInfoRef; all other suppliers use
                                                                        // SupplierFareName. A fare name sent against the
                                                                        // wrong field removes the flight and leads to
                                                                        // "Flight Not Found."
                                                                        if (resultItems.Supplier == En_FlightSupplier.Haites.ToString())
                                                                        {
                                                                            filFlights = filFlights.Where(s => fareNames.Contains(s.BrandName)).ToList();
                                                                        }
                                                                        else if (resultItems.Supplier == En_FlightSupplier.Travelco.ToString()
                                                                            || resultItems.Supplier == En_FlightSupplier.Galileo.ToString()
                                                                            || resultItems.Supplier == En_FlightSupplier.Sabre.ToString()
                                                                            || resultItems.Supplier == En_FlightSupplier.Nipponia.ToString())
                                                                        {
                                                                            filFlights = filFlights.Where(s => fareNames.Contains(s.Rule_TP_FareInfoRef)).ToList();
                                                                        }
                                                                        else
                                                                        {
                                                                            filFlights = filFlights.Where(s => fareNames.Contains(s.SupplierFareName)).ToList();
                                                                        }
                                                                    }
                                                                    // A supplier result is accepted only when the number
                                                                    // of flights left after filtering equals the number
                                                                    // of requested segment keys. For example, the keys
                                                                    // "101-Y_202-Y" give two entries, and a result
                                                                    // qualifies only if both flights survive the
                                                                    // airline, flight and fare filters. A partial match
                                                                    // is skipped.
                                                                    if (filFlights.Count() == flightNos.Count())
                                                                    {
                                                                        // The matched result is the only one kept. Its
                                                                        // position in the fresh list no longer matters after
                                                                        // this point.
                                                                        resultData.Add(resultItems);
                                                                        // The session search result is replaced by the
                                                                        // single matched result. The read at 228 depends on
                                                                        // this: resultAData[0] is then the chosen itinerary,
                                                                        // and its AirResultId is passed to ReReview.
                                                                        SessionHelper.SetObjectAsJson(En_Session.SearchResult.ToString(), resultData);
                                                                        // Later results are not examined once one result
                                                                        // matches every requested segment.
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // An empty resultData means no supplier result
                                                            // matched every segment.
                                                            if (resultData.Count() > 0)
                                                            {
                                                                // The list is read back from session, so it now
                                                                // holds only the matched result as stored in JSON,
                                                                // and index 0 is that result.
                                                                resultAData = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchResult.ToString());
                                                                int FlightResultId = 0;
                                                                // This id selects the matched result for ReReview.
                                                                // It belongs to the fresh search, not to anything
                                                                // the caller sent.
                                                                FlightResultId = resultAData[0].AirResultId;

                                                                // ReReview has to run first because it fills
                                                                // completeDetails, which is read next and is
                                                                // required before BookTrip. If completeDetails
                                                                // stays empty, the method ends without setting an
                                                                // error, and the final status then depends on
                                                                // whether dr2 holds anything.
                                                                string strErrMsgRevew = homeController.ReReview(FlightResultId, "");
                                                                // completeDetails is read twice, once here to test
                                                                // for null and once below for use. Both reads come
                                                                // from the entry ReReview just wrote.
                                                                if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString()) != null)
                                                                {
                                                                    AirResult objairResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                    // BookTrip runs after the review has filled
                                                                    // completeDetails and before the passenger request
                                                                    // is built and stored.
                                                                    string strbooktrip = homeController.BookTrip();
                                                                    #region passanger details object 
                                                                    // The payment type is set to Card here and set again
                                                                    // just before the request is stored, so the stored
                                                                    // request always carries Card.
                                                                    PassengerDetailsRequest objpasData = new PassengerDetailsRequest();
                                                                    objpasData.PaymentType = En_PaymentType.Card;
                                                                    List<PassengerDetails> bokking_pasData = new List<PassengerDetails>();

                                                                    if (model.Passengers != null)
                                                                    {

                                                                        // Numbers passengers from 1 in request order. It
                                                                        // appears in every validation message and marks the
                                                                        // first passenger, whose email is required.
                                                                        int count = 1;
                                                                        // Passengers are checked one at a time. The first
                                                                        // failing passenger throws, which stops the whole
                                                                        // booking, so no passenger is booked at all.
                                                                        foreach (var pass in model.Passengers)
                                                                        {
                                                                            // The message has no space before the number. A
                                                                            // second passenger without a first name gives
                                                                            // "Firstname is required for passenger no2".
                                                                            if (string.IsNullOrEmpty(pass.FirstName))
                                                                            {
                                                                                throw new Exception("Firstname is required for passenger no" + count.ToString());
                                                                            }
                                                                            else
                                                                            {
                                                                                // A first name containing any digit is rejected. The
                                                                                // "passenger no" number is 1-based and follows the
                                                                                // order of the passengers in the request.
                                                                                Regex reg = new Regex(@"\d+");
                                                                                // Any digit anywhere fails the name, so "Anna2" is
                                                                                // rejected. Letters, spaces, hyphens and apostrophes
                                                                                // pass, as in "Jean-Luc".
                                                                                Match match = reg.Match(pass.FirstName);
                                                                                if (match.Success == true)
                                                                                {
                                                                                    throw new Exception("FirstName is required for passenger no " + count.ToString() + ". Please provide us proper FirstName");
                                                                                }
                                                                            }

                                                                            // An empty surname gives "SurName is required for
                                                                            // passenger no" followed directly by the passenger
                                                                            // number.
                                                                            if (string.IsNullOrEmpty(pass.SurName))
                                                                            {
                                                                                throw new Exception("SurName is required for passenger no" + count.ToString());
                                                                            }
                                                                            else
                                                                            {
                                                                                // The same rule applies to surnames: any digit fails
                                                                                // the request.
                                                                                Regex reg = new Regex(@"\d+");
                                                                                Match match = reg.Match(pass.SurName);
                                                                                if (match.Success == true)
                                                                                {
                                                                                    throw new Exception("SurName is required for passenger no " + count.ToString() + ". Please provide us proper SurName");
                                                                                }
                                                                            }
                                                                            // One booking passenger is built per request
                                                                            // passenger and takes the names that passed the
                                                                            // checks above.
                                                                            PassengerDetails pasData = new PassengerDetails();
                                                                            pasData.FirstName = pass.FirstName;
                                                                            pasData.SurName = pass.SurName;
                                                                            // Title and the document fields below are copied
                                                                            // exactly as sent, with no checks.
                                                                            pasData.Title = pass.Title;

                                                                            // The passenger type is parsed without regard to
                                                                            // case. An unknown type throws here, and the catch
                                                                            // at 805 reports it as status 104 with the exception
                                                                            // message.
                                                                            TalviNex.En_PaxType val2 = (TalviNex.En_PaxType)Enum.Parse(typeof(TalviNex.En_PaxType), pass.Type.ToUpper(), true);
                                                                            // The parsed type decides later which passenger
                                                                            // provides the contact email and phone, because only
                                                                            // ADT passengers are used for that.
                                                                            pasData.Type = val2;

                                                                            pasData.DocumentIssueCountry = pass.DocumentIssueCountry;
                                                                            pasData.DocumentNationalityCountry = pass.DocumentNationalityCountry;
                                                                            pasData.DocumentNumber = pass.DocumentNumber;
                                                                            pasData.DocumentType = pass.DocumentType;
                                                                            pasData.DocumentIssueDate = pass.DocumentIssueDate;

                                                                            // Loyalty data is all-or-nothing. If either
                                                                            // MembershipID or TravelingCarrierCode is sent, both
                                                                            // must be non-empty.
                                                                            if (pass.MembershipID != null || pass.TravelingCarrierCode != null)
                                                                            {
                                                                                // Empty strings count as sent. A passenger with
                                                                                // MembershipID "" and no carrier code fails with
                                                                                // "MembershipId is Null". One with MembershipID
                                                                                // "12345" and no carrier code fails with
                                                                                // "TravelingCarrierCode is Null".
                                                                                if (string.IsNullOrEmpty(pass.MembershipID))
                                                                                {
                                                                                    throw new Exception("MembershipId is Null");
                                                                                }

                                                                                if (string.IsNullOrEmpty(pass.TravelingCarrierCode))
                                                                                {
                                                                                    throw new Exception("TravelingCarrierCode is Null");
                                                                                }
                                                                                pasData.TravelingCarrierCode = pass.TravelingCarrierCode;
                                                                                pasData.MembershipID = pass.MembershipID;
                                                                            }

                                                                            // The expiry date, birth date and gender are also
                                                                            // copied without checks. The document type is
                                                                            // assigned a second time with the same value.
                                                                            pasData.DocumentExpireDate = pass.DocumentExpireDate;
                                                                            pasData.DateOfBirth = pass.DateOfBirth;
                                                                            pasData.Gender = pass.Gender;
                                                                            pasData.DocumentType = pass.DocumentType;
                                                                            // Only the first passenger's email is checked and
                                                                            // stored. Emails of later passengers are not copied
                                                                            // into the booking data.
                                                                            if (count == 1)
                                                                            {
                                                                                // The email must be word characters, dots or
                                                                                // hyphens, then "@", then a domain whose last
                                                                                // part is at least two characters long. A null
                                                                                // email fails here as well.
                                                                                Regex reg = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.[\\w\\-]+)*\\.(\\w){2,})$");
                                                                                Match match = reg.Match(pass.Email);
                                                                                if (match.Success == true)
                                                                                {
                                                                                    // Later passengers never get an Email set, even when
                                                                                    // they send one.
                                                                                    pasData.Email = pass.Email;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // The rejected address is part of the message that
                                                                                    // reaches the caller with status 104.
                                                                                    throw new Exception(pass.Email + " is Invalid Email Address");

                                                                                }
                                                                            }
                                                                            // The country code and the number are also joined as
                                                                            // "code-number" into Phone_PhoneNumber below.
                                                                            // Reading the stored phone back at 590 splits it on
                                                                            // the first "-".
                                                                            pasData.Phone_CountryCode = (string.IsNullOrEmpty(pass.PhoneCountryCode) ? "" : pass.PhoneCountryCode);
                                                                            // This value is overwritten in every branch below.
                                                                            // The number stored in the end comes from those
                                                                            // branches.
                                                                            pasData.Phone_PhoneNumber = pass.PhoneNumber;
                                                                            // resultAData holds only the matched result at this
                                                                            // point, so the first entry's supplier is the
                                                                            // supplier of the itinerary being booked.
                                                                            if (resultAData != null && resultAData.Count > 0 && !string.IsNullOrEmpty(resultAData.FirstOrDefault().Supplier))
                                                                            {
                                                                                if (resultAData.FirstOrDefault().Supplier == TalviNex.En_FlightSupplier.Amadeus1A.ToString())
                                                                                {
                                                                                    if (resultAData.FirstOrDefault().Supplier == TalviNex.En_FlightSupplier.Amadeus1AWQ.ToString())
                                                                                    {
                                                                                        pasData.Phone_PhoneNumber = pass.PhoneNumber;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        pasData.Phone_PhoneNumber = (string.IsNullOrEmpty(pass.PhoneCountryCode) ? "" : pass.PhoneCountryCode + "-") + pass.PhoneNumber;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // A country code "971" and number "501234567" give
                                                                                    // "971-501234567". With no code, the number is
                                                                                    // stored alone.
                                                                                    pasData.Phone_PhoneNumber = (string.IsNullOrEmpty(pass.PhoneCountryCode) ? "" : pass.PhoneCountryCode + "-") + pass.PhoneNumber;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                pasData.Phone_PhoneNumber = (string.IsNullOrEmpty(pass.PhoneCountryCode) ? "" : pass.PhoneCountryCode + "-") + pass.PhoneNumber;
                                                                            }
                                                                            // Booking passengers keep the order of the request,
                                                                            // so the first adult in request order becomes the
                                                                            // contact below.
                                                                            bokking_pasData.Add(pasData);
                                                                            count = count + 1;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        throw new Exception("Passengers Details Compulsory");
                                                                    }
                                                                    #endregion

                                                                    #region Currency

                                                                    // Price[0] is read here and in several places below.
                                                                    // A null or empty Price list throws, and the caller
                                                                    // gets 104 with the exception message.
                                                                    string msgErrorCurrency = "";
                                                                    // The currency check runs only when the first price
                                                                    // entry carries a three-letter code. Otherwise
                                                                    // usdrates stays 1 and CurrentCurrency stays empty.
                                                                    if (!string.IsNullOrEmpty(model.FlightItineraries.Price[0].CurrencyCode)
                                                                        && !string.IsNullOrEmpty(model.FlightItineraries.Price[0].CurrencyCode)
                                                                              && (model.FlightItineraries.Price[0].CurrencyCode ?? "").Length == 3)
                                                                    {
                                                                        // When the result has no top-level currency, the
                                                                        // currency of its first PriceInfo entry is used
                                                                        // instead.
                                                                        if (string.IsNullOrEmpty(objairResult.Currency))
                                                                            objairResult.Currency = objairResult.PriceInfo.FirstOrDefault().Currency;
                                                                        // When the result is already in the requested
                                                                        // currency, no conversion is needed and the rate is
                                                                        // set to 1.
                                                                        if (!string.IsNullOrEmpty(objairResult.Currency)
                                                                    && objairResult.Currency == model.FlightItineraries.Price[0].CurrencyCode)
                                                                        {
                                                                            // When the currencies already agree, no session
                                                                            // lookup happens and the requested code becomes
                                                                            // CurrentCurrency directly.
                                                                            CurrentCurrency = model.FlightItineraries.Price[0].CurrencyCode;
                                                                            usdrates = 1;
                                                                        }
                                                                        else
                                                                        {
                                                                            // This call is expected to write CurrencyUSDRate and
                                                                            // CurrentCurrency into the session, and those values
                                                                            // are read right after. If either key is missing,
                                                                            // CurrentCurrency stays empty and the request fails
                                                                            // with "Invalid currency."
                                                                            VALDEDOR.CurrencyMasterBL.setCurrentCurrencyByPass(model.FlightItineraries.Price[0].CurrencyCode);

                                                                            // Both session keys must be present before either
                                                                            // value is used. Convert.ToDecimal parses the rate
                                                                            // using the current culture's number format.
                                                                            if (HttpContext.Session.GetString(En_Session.CurrencyUSDRate.ToString()) != null)
                                                                            {
                                                                                if (HttpContext.Session.GetString(En_Session.CurrentCurrency.ToString()) != null)
                                                                                {
                                                                                    usdrates = Convert.ToDecimal(HttpContext.Session.GetString(En_Session.CurrencyUSDRate.ToString()));
                                                                                    // The currency code the session reports after the
                                                                                    // conversion call is taken as the code actually in
                                                                                    // effect.
                                                                                    CurrentCurrency = HttpContext.Session.GetString(En_Session.CurrentCurrency.ToString()).ToString();
                                                                                }
                                                                            }
                                                                            if (string.IsNullOrEmpty(CurrentCurrency))
                                                                            {
                                                                                msgErrorCurrency = "Invalid currency.";
                                                                                throw new Exception(msgErrorCurrency);
                                                                            }
                                                                            else if (CurrentCurrency != model.FlightItineraries.Price[0].CurrencyCode)
                                                                            {
                                                                                msgErrorCurrency = "Invalid currency.";
                                                                                throw new Exception(msgErrorCurrency);
                                                                            }
                                                                        }
                                                                    }
                                                                    #endregion

                                                                    #region Flight Price
                                                                    // This check needs only a non-empty code, while the
                                                                    // currency step also needs three letters. A code
                                                                    // such as "EU" therefore skips conversion, keeps
                                                                    // usdrates at 1, and still compares prices.
                                                                    if (!string.IsNullOrEmpty(model.FlightItineraries.Price[0].CurrencyCode))
                                                                    {
                                                                        decimal totalInUsAir = 0;
                                                                        decimal totalInUsAPI = 0;
                                                                        // Each PriceInfo entry's TotalPrice is multiplied by
                                                                        // its PaxQty and then by the rate. Two adults at 100
                                                                        // and one child at 80 at rate 1 give 280.
                                                                        foreach (PriceInfo pasFare in objairResult.PriceInfo)
                                                                        {
                                                                            // The supplier totals are multiplied by usdrates so
                                                                            // they are in the caller's currency. The caller's
                                                                            // prices at 408 are used exactly as sent, with no
                                                                            // conversion.
                                                                            totalInUsAir = totalInUsAir + (pasFare.TotalPrice * pasFare.PaxQty * usdrates);
                                                                        }
                                                                        // The caller's total is built the same way from its
                                                                        // own price lines, TotalPrice times PaxQty, in
                                                                        // whatever currency it sent.
                                                                        foreach (FlightSearchResultPriceApiModel flightPriceApi in model.FlightItineraries.Price)
                                                                        {
                                                                            totalInUsAPI = totalInUsAPI + (flightPriceApi.TotalPrice * flightPriceApi.PaxQty);
                                                                        }

                                                                        // A booking is rejected only when the supplier
                                                                        // total, converted into the requested currency, is
                                                                        // more than 1 unit above the caller's total. A lower
                                                                        // supplier price still books. For example, a
                                                                        // supplier price of 100 × 2 passengers × rate 1
                                                                        // gives 200; a caller total of 199.50 passes, and a
                                                                        // caller total of 198.50 is a mismatch.
                                                                        if (totalInUsAir > totalInUsAPI + 1)
                                                                        {
                                                                            // Setting the flag sends the flow to the branch that
                                                                            // returns the current itinerary with status 115
                                                                            // instead of issuing.
                                                                            IsPriceMissmatch = true;
                                                                        }
                                                                    }
                                                                    #endregion

                                                                    #region Booking Flight
                                                                    if (IsPriceMissmatch == false)
                                                                    {
                                                                        // An empty passenger list books nothing. dr2 stays
                                                                        // empty and the call ends with 102.
                                                                        if (bokking_pasData.Count() > 0)
                                                                        {
                                                                            string MsgDEmail = "";
                                                                            string MsgDMobileNumber = "";
                                                                            string MsgDCountryCode = "";
                                                                            // The contact email and phone are taken from the
                                                                            // first adult (ADT) passenger. If no adult is
                                                                            // present, FirstOrDefault returns null, and the
                                                                            // exception is reported through the catch at 805 as
                                                                            // status 104.
                                                                            MsgDEmail = bokking_pasData.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Email;
                                                                            MsgDMobileNumber = bokking_pasData.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_PhoneNumber;
                                                                            MsgDCountryCode = string.IsNullOrEmpty(bokking_pasData.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_CountryCode) ? "" : bokking_pasData.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_CountryCode;

                                                                            // The contact email and phone on the request come
                                                                            // from the first adult, while PassengerDetails holds
                                                                            // every passenger in request order.
                                                                            objpasData.Email = MsgDEmail;
                                                                            objpasData.Phone_PhoneNumber = MsgDMobileNumber;
                                                                            objpasData.PassengerDetails = bokking_pasData;
                                                                            objpasData.PaymentType = TalviNex.En_PaymentType.Card;
                                                                            objpasData.CountyISd_Code = MsgDCountryCode;
                                                                            // Stored under PassengerDetailsRequest because
                                                                            // TravellersBooking and the reservation steps read
                                                                            // the request from the session, not only from the
                                                                            // argument.
                                                                            SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objpasData);
                                                                            // These form values stand in for the web form that
                                                                            // TravellersBooking normally receives. Invoice
                                                                            // carries the net price of the selected result.
                                                                            var controlValues = new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>()
                                                                            {
                                                                                {
                                                                                    "hdnTripPlannerGoTo",
                                                                                    ""
                                                                                },
                                                                                { "Invoice",objairResult.NetPrice.ToString() }
                                                                            };
                                                                            // The form collection lets TravellersBooking read
                                                                            // hdnTripPlannerGoTo and Invoice as if they had been
                                                                            // posted.
                                                                            var fc = new FormCollection(controlValues);
                                                                            // This call runs immediately before
                                                                            // TravellersBooking is asked to issue.
                                                                            VALDEDOR.CommonBL.BlockTickting();

                                                                            // The same passenger request that was just stored is
                                                                            // passed directly as well. "Issue" is the mode
                                                                            // argument given to TravellersBooking.
                                                                            var actionResult = homeController.TravellersBooking(objpasData, fc, "Issue");
                                                                            // The cast assumes TravellersBooking returns a
                                                                            // ContentResult. Any other result type throws and is
                                                                            // reported as status 104.
                                                                            var contentResult = (ContentResult)actionResult;
                                                                            // The content text is the only signal of the booking
                                                                            // outcome that is read here.
                                                                            string resultmsg = contentResult.Content;

                                                                            // Only these three content strings mean the booking
                                                                            // went ahead. Any other content is passed back to
                                                                            // the caller as the error message.
                                                                            if (resultmsg == "Success_RedirectToLPO" || resultmsg == "Success_RedirectToPrePaid" || resultmsg == "Success_RedirectToReview")
                                                                            {
                                                                                // These two steps run in this order, after a
                                                                                // successful issue, to finish the reservation.
                                                                                homeController.ReservationProcessing_LPO_OR_PrePaid();
                                                                                homeController.Reservation();
                                                                            }
                                                                            else
                                                                            {
                                                                                // Throwing here routes the text through the inner
                                                                                // catch, so it reaches the caller as the
                                                                                // ErrorMessage under status 104.
                                                                                throw new Exception(resultmsg);
                                                                            }
                                                                            // completeDetails and PassengerDetailsRequest are
                                                                            // read again from the session because the booking
                                                                            // steps above update them, including NewBookingId
                                                                            // and IsInsertedInDB.
                                                                            objairResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                            // The re-read request carries IsInsertedInDB as the
                                                                            // booking steps left it, and the re-read result
                                                                            // carries NewBookingId.
                                                                            objpasData = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());

                                                                            // Itinerary and passenger details are returned only
                                                                            // when the booking was saved and has a positive id.
                                                                            // Otherwise dr2 stays empty, and 773 reports status
                                                                            // 102.
                                                                            if (objpasData.IsInsertedInDB == true && objairResult.NewBookingId > 0)
                                                                            {
                                                                                // The terms text is fetched only after a saved
                                                                                // booking. The mismatch branch fetches it
                                                                                // separately.
                                                                                string terms = VALDEDOR.PortalSettingsBL.PobedaTermCondition();
                                                                                string termsandcondition = "";
                                                                                if (!string.IsNullOrEmpty(terms))
                                                                                {
                                                                                    // The terms text has its markup tags and "&nbsp"
                                                                                    // removed. It is then split on ";" and rejoined with
                                                                                    // spaces, without line breaks or tabs. These terms
                                                                                    // are attached only to Pobeda results, at 560.
                                                                                    terms = Regex.Replace(terms, "<(.|n)*?>", string.Empty).Replace("&nbsp", "");
                                                                                    // Each piece is followed by a space. "Line
                                                                                    // one;\r\nLine two" becomes "Line one Line two "
                                                                                    // with a trailing space.
                                                                                    string[] test = terms.Split(';');
                                                                                    for (int i = 0; i < test.Length; i++)
                                                                                    {
                                                                                        termsandcondition = termsandcondition + (test[i].Replace("\r\n", "").Replace("\t", "")) + " ";
                                                                                    }
                                                                                }

                                                                                // airResult is also used in the passenger loop,
                                                                                // where its supplier decides the TULIP ticket
                                                                                // status.
                                                                                AirResult airResult = new AirResult();
                                                                                // The response lists only the selected result, not
                                                                                // the earlier search list.
                                                                                if (objairResult != null)
                                                                                {
                                                                                    // resultAData is replaced by a new list holding
                                                                                    // completeDetails as re-read after issuing, so the
                                                                                    // response reflects the booked state.
                                                                                    resultAData = new List<AirResult>();
                                                                                    airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                                    resultAData.Add(airResult);
                                                                                }
                                                                                foreach (AirResult l1 in resultAData)
                                                                                {
                                                                                    // Each result gets its own dictionary of response
                                                                                    // fields. With a single result, exactly one
                                                                                    // itinerary is returned.
                                                                                    Dictionary<string, object> dr = new Dictionary<string, object>();
                                                                                    FlightResultDetailsModel FlightItineraries = new FlightResultDetailsModel();
                                                                                    List<FlightSearchResultPriceApiModel> pricelist = new List<FlightSearchResultPriceApiModel>();

                                                                                    foreach (PriceInfo priceInfos in l1.PriceInfo)
                                                                                    {
                                                                                        FlightSearchResultPriceApiModel price = new FlightSearchResultPriceApiModel();
                                                                                        // Every price line carries the requested code,
                                                                                        // whether or not a conversion happened.
                                                                                        price.CurrencyCode = model.FlightItineraries.Price[0].CurrencyCode;
                                                                                        // The returned base fare includes the service fee,
                                                                                        // and every amount is converted with usdrates. For
                                                                                        // example, EquivPrice 100 plus ServiceFee 5 at a
                                                                                        // rate of 3.75 gives 393.75.
                                                                                        price.Basefare = (priceInfos.EquivPrice + priceInfos.ServiceFee) * usdrates;
                                                                                        // The rate applies to every amount field but not to
                                                                                        // PaxQty. A TotalPrice of 120 at rate 3.75 is
                                                                                        // returned as 450 per line, with PaxQty sent
                                                                                        // alongside.
                                                                                        price.Tax = (priceInfos.TaxFee) * usdrates;
                                                                                        price.YQ = (priceInfos.YQ) * usdrates;
                                                                                        price.K7 = (priceInfos.K7) * usdrates;
                                                                                        price.PaxQty = (priceInfos.PaxQty);
                                                                                        price.PaxType = (priceInfos.PaxType);
                                                                                        price.TotalPrice = (priceInfos.TotalPrice) * usdrates;
                                                                                        // A fare is reported as refundable exactly when the
                                                                                        // result has refund rules text.
                                                                                        price.IsRefundable = (string.IsNullOrEmpty(l1.RefundRules) ? 0 : 1) == 0 ? false : true;
                                                                                        // Price lines follow the order of the result's
                                                                                        // PriceInfo entries, one line per entry.
                                                                                        pricelist.Add(price);
                                                                                    }
                                                                                    dr.Add("Price", pricelist);
                                                                                    // SegmentCount counts legs and DcountPer counts
                                                                                    // flights. They only decide whether a separator is
                                                                                    // added in the concatenation below.
                                                                                    int SegmentCount = 0;
                                                                                    int DcountPer = 0;
                                                                                    List<FlightSearchResultSegmentList> dataList = new List<FlightSearchResultSegmentList>();
                                                                                    foreach (AirResultFromTo flightsgmentdata in l1.AirResultFromTo)
                                                                                    {
                                                                                        // One segment list is built per leg, so the returned
                                                                                        // Result keeps the supplier's leg grouping.
                                                                                        FlightSearchResultSegmentList seg = new FlightSearchResultSegmentList();
                                                                                        if (!string.IsNullOrEmpty(flightsgmentdata.Duration))
                                                                                        {

                                                                                            seg.Duration = flightsgmentdata.Duration;
                                                                                            // DurationInMinutes is set only when the leg has a
                                                                                            // duration string.
                                                                                            seg.DurationInMinutes = TimeInMins(flightsgmentdata.Duration).ToString();
                                                                                        }
                                                                                        seg.Segments = new List<FlightSearchResultSegmentDetailsApiModel>();
                                                                                        foreach (FlightDetails flightsdata in flightsgmentdata.FlightDetails)
                                                                                        {
                                                                                            FlightSearchResultSegmentDetailsApiModel segment = new FlightSearchResultSegmentDetailsApiModel();
                                                                                            segment.AirlineCode = flightsdata.AirlineCode;
                                                                                            // Only the aircraft and operating airline codes are
                                                                                            // defaulted to empty strings. The other fields are
                                                                                            // copied as they are and may be null.
                                                                                            segment.AircraftCode = (string.IsNullOrEmpty(flightsdata.AirCraftCode) ? "" : flightsdata.AirCraftCode);
                                                                                            segment.ArrivalAirportCode = flightsdata.ArrivalLocation;
                                                                                            segment.DepartureAirportCode = flightsdata.DepartureLocation;
                                                                                            segment.OperatingAirlineCode = (string.IsNullOrEmpty(flightsdata.OperatingAirlineCode) ? "" : flightsdata.OperatingAirlineCode);
                                                                                            segment.FlightNumber = flightsdata.FlightNo;
                                                                                            segment.Cabin = flightsdata.FlightClass;
                                                                                            segment.DepartureDateTime = flightsdata.DepartureDateTime;
                                                                                            segment.ArrivalDateTime = flightsdata.ArrivalDateTime;
                                                                                            segment.FlightDuration = flightsdata.Duration;
                                                                                            // The arrival terminal comes from
                                                                                            // TP_Destination_Terminal and the departure terminal
                                                                                            // from TP_Original_Terminal.
                                                                                            segment.ArrivalTerminal = flightsdata.TP_Destination_Terminal;
                                                                                            segment.DepartureTerminal = flightsdata.TP_Original_Terminal;
                                                                                            segment.BaggageAllowance = flightsdata.BaggageAllowance;
                                                                                            segment.ResBookDesigCode = flightsdata.ResBookDesigCode;
                                                                                            segment.TimeBetweenFlights = flightsdata.TimeBetweenFlights;
                                                                                            segment.SeatAvailability = flightsdata.SeatAvailability;
                                                                                            // AirlinePNRNo and Status are filled only on this
                                                                                            // booked path. The mismatch branch leaves them
                                                                                            // unset.
                                                                                            segment.AirlinePNRNo = flightsdata.AirlinePNRNo;
                                                                                            segment.Status = flightsdata.Status;

                                                                                            seg.Segments.Add(segment);
                                                                                            FlightNumber = FlightNumber + ((DcountPer > 0 || SegmentCount > 0 ? "_" : "") + flightsdata.FlightNo);
                                                                                            AirLine = AirLine + ((DcountPer > 0 || SegmentCount > 0 ? "_" : "") + flightsdata.AirlineCode);
                                                                                            DcountPer = DcountPer + 1;
                                                                                        }
                                                                                        // The leg is added even when it has no duration.
                                                                                        // Duration and DurationInMinutes then stay unset.
                                                                                        dataList.Add(seg);
                                                                                        SegmentCount = SegmentCount + 1;
                                                                                    }

                                                                                    // FlightType and Class below echo the request,
                                                                                    // SuppCode comes from the booked result, and
                                                                                    // SearchId is the one the caller sent, not the id of
                                                                                    // the rerun search.
                                                                                    dr.Add("Result", dataList);
                                                                                    dr.Add("FlightType", model.FlightItineraries.FlightType);
                                                                                    dr.Add("Class", model.FlightItineraries.Class);
                                                                                    dr.Add("SuppCode", l1.Supplier);
                                                                                    dr.Add("LanguageId", Otherlanguge.ToString());
                                                                                    dr.Add("Currency", model.FlightItineraries.Price[0].CurrencyCode);
                                                                                    dr.Add("SearchId", SearchId.ToString());
                                                                                    if (!string.IsNullOrEmpty(l1.RefundRules))
                                                                                    {
                                                                                        // Line breaks in the refund rules become single
                                                                                        // spaces in the response.
                                                                                        dr.Add("RefundRules", l1.RefundRules.Replace("\r\n", " "));
                                                                                    }
                                                                                    // FareRules is attached only to Pobeda results, and
                                                                                    // only when the processed terms text is not empty.
                                                                                    if (l1.Supplier == En_Provider.Pobeda.ToString())
                                                                                    {
                                                                                        if (!string.IsNullOrEmpty(termsandcondition))
                                                                                        {
                                                                                            dr.Add("FareRules", termsandcondition);
                                                                                        }
                                                                                    }
                                                                                    // This key is added once per result, and a second
                                                                                    // Add with the same key would throw. resultAData
                                                                                    // holds a single result here.
                                                                                    dr2.Add("FlightItineraries", dr);
                                                                                }

                                                                                PassengerResponseModel response1 = new PassengerResponseModel();
                                                                                List<PassengerBookDetailsResponseModel> objpass = new List<PassengerBookDetailsResponseModel>();

                                                                                // When no booking row comes back, "Bookings" is left
                                                                                // out, but dr2 already has the itinerary and the
                                                                                // call still ends with 101.
                                                                                var bookingdata = VALDEDOR.Air.AirBookingsBL.Fetch_Booking_ByBookingId(objairResult.NewBookingId);
                                                                                if (bookingdata != null)
                                                                                {
                                                                                    // Passengers come from storage, so the response
                                                                                    // shows what was saved, including ticket numbers and
                                                                                    // stored amounts.
                                                                                    List<MELTAFEN.Models.BookPaxDetails> paxdata = VALDEDOR.Air.AirBookingsBL.Fetch_BookPax_ByBookingId(objairResult.NewBookingId);
                                                                                    foreach (var pax in paxdata)
                                                                                    {
                                                                                        PassengerBookDetailsResponseModel pass = new PassengerBookDetailsResponseModel();
                                                                                        // The stored PaxId is returned as each passenger's
                                                                                        // reference number.
                                                                                        pass.PaxReferenceNo = pax.PaxId;
                                                                                        pass.Type = pax.Type;
                                                                                        pass.FirstName = pax.FirstName;
                                                                                        pass.SurName = pax.LastName;
                                                                                        // Dates are written as year-month-day, "T", then
                                                                                        // hours, minutes and seconds, with no time zone. A
                                                                                        // null date becomes an empty string.
                                                                                        pass.DateOfBirth = (pax.DOB == null ? "" : Convert.ToDateTime(pax.DOB).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
                                                                                        pass.Title = pax.Title;
                                                                                        pass.Gender = pax.Gender;
                                                                                        pass.DocumentNumber = pax.DocumentNumber;
                                                                                        pass.DocumentIssueCountry = pax.DocumentCountry;
                                                                                        pass.Email = pax.Email;
                                                                                        // The stored phone uses the "code-number" format
                                                                                        // written at 334. The part before the first "-"
                                                                                        // becomes the country code and the next part becomes
                                                                                        // the number. A phone without "-" goes entirely into
                                                                                        // PhoneNumber.
                                                                                        if (pax.Phone.Contains("-"))
                                                                                        {
                                                                                            // A stored "971-501234567" is returned as country
                                                                                            // code "971" and number "501234567".
                                                                                            pass.PhoneCountryCode = pax.Phone.Split('-').ToArray()[0];
                                                                                            pass.PhoneNumber = pax.Phone.Split('-').ToArray()[1];
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            pass.PhoneNumber = pax.Phone;
                                                                                        }
                                                                                        // The loyalty data is stored as "carrier-membership"
                                                                                        // and is split the same way.
                                                                                        if (pax.CarrierCode_MembershipID != null && pax.CarrierCode_MembershipID.Contains("-"))
                                                                                        {
                                                                                            // A stored "EK-123456" gives carrier "EK" and
                                                                                            // membership "123456". A value without "-" leaves
                                                                                            // both fields unset.
                                                                                            pass.TravelingCarrierCode = pax.CarrierCode_MembershipID.Split('-').ToArray()[0];
                                                                                            pass.MembershipID = pax.CarrierCode_MembershipID.Split('-').ToArray()[1];
                                                                                        }
                                                                                        pass.DocumentNationalityCountry = pax.DocumentNationality;
                                                                                        // An issue date of 4 May 2020 is returned as
                                                                                        // "2020-05-04T00:00:00". Expiry dates use the same
                                                                                        // format.
                                                                                        pass.DocumentIssueDate = (pax.DocumentIssueDate == null ? "" : Convert.ToDateTime(pax.DocumentIssueDate).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
                                                                                        pass.DocumentType = pax.DocumentType;
                                                                                        pass.DocumentExpireDate = (pax.DocumentExpireDate == null ? "" : Convert.ToDateTime(pax.DocumentExpireDate).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
                                                                                        pass.TicketNo = pax.TicketNo;
                                                                                        // A null IsMainPerson is reported as not the lead
                                                                                        // passenger.
                                                                                        pass.IsLeadPax = (pax.IsMainPerson == null ? false : (bool)pax.IsMainPerson);
                                                                                        // The pax amounts are converted with the same rate
                                                                                        // used for the price check. A null amount counts as
                                                                                        // 0.
                                                                                        pass.BaseFare = (pax.BaseFare == null ? 0 : (decimal)pax.BaseFare) * usdrates;
                                                                                        pass.Tax = (pax.Tax == null ? 0 : (decimal)pax.Tax) * usdrates;
                                                                                        // The stored Other amount is returned under YQ,
                                                                                        // converted by the same rate.
                                                                                        pass.YQ = (pax.Other == null ? 0 : (decimal)pax.Other) * usdrates;
                                                                                        pass.Total = (pax.Total == null ? 0 : (decimal)pax.Total) * usdrates;
                                                                                        // With BaseFare 100, ServiceFee 5 and rate 1, the
                                                                                        // passenger's BaseFare is returned as 105.
                                                                                        decimal ServiceFee = (pax.ServiceFee == null ? 0 : (decimal)pax.ServiceFee) * usdrates;
                                                                                        // The service fee is included in the base fare here,
                                                                                        // matching the itinerary price at 494.
                                                                                        pass.BaseFare = pass.BaseFare + ServiceFee;
                                                                                        // A voided passenger is always reported as "Void".
                                                                                        // For TULIP, or for any passenger with a ticket
                                                                                        // number, the status is OnRequest; otherwise it is
                                                                                        // OnhHold.
                                                                                        if (pax.VoidedBy != null)
                                                                                        {
                                                                                            pass.TicketStatus = "Void";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // The supplier is taken from the result re-read
                                                                                            // after issuing, and it overrides the ticket-number
                                                                                            // rule.
                                                                                            if (airResult.Supplier == En_Provider.TULIP.ToString())
                                                                                            {
                                                                                                pass.TicketStatus = En_HotelBookingStatus.OnRequest.ToString();

                                                                                            }
                                                                                            else if (!string.IsNullOrEmpty(pax.TicketNo))
                                                                                            {
                                                                                                pass.TicketStatus = En_HotelBookingStatus.OnRequest.ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                pass.TicketStatus = En_HotelBookingStatus.OnhHold.ToString();
                                                                                            }
                                                                                        }
                                                                                        objpass.Add(pass);
                                                                                    }
                                                                                    PassengerBookResponseModel book = new PassengerBookResponseModel();
                                                                                    // The stored booking id is the reference the caller
                                                                                    // gets back, and RecordLocator carries the stored
                                                                                    // PNR number.
                                                                                    book.BookingRefrenceNo = bookingdata.BookingId;
                                                                                    // The booking date uses the same year-month-day "T"
                                                                                    // hours-minutes-seconds pattern as the passenger
                                                                                    // dates, with no time zone.
                                                                                    book.BookDate = bookingdata.BookDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                                                                                    book.RecordLocator = bookingdata.PNRNo;
                                                                                    // A booking without a SearchId is reported with
                                                                                    // SearchId 0.
                                                                                    book.SearchId = (bookingdata.SearchId == null ? 0 : (int)bookingdata.SearchId);
                                                                                    response1.BookingInformation = book;
                                                                                    response1.PassengersDetails = objpass;
                                                                                    var dictionary = new Dictionary<string, object>();
                                                                                    // After this, dr2 holds both entries,
                                                                                    // FlightItineraries and Bookings.
                                                                                    dr2.Add("Bookings", response1);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // On a price mismatch, the itinerary is still built
                                                                        // from the current supplier data so the caller sees
                                                                        // the new price, and no booking is made.
                                                                        if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString()) != null)
                                                                        {
                                                                            // The current supplier data replaces the earlier
                                                                            // list, so the caller sees the repriced itinerary
                                                                            // instead of the search list.
                                                                            AirResult airResult = new AirResult();
                                                                            resultAData = new List<AirResult>();
                                                                            airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                            resultAData.Add(airResult);
                                                                        }
                                                                        // The terms are processed the same way as on the
                                                                        // booked path: tags removed, split on ";", and
                                                                        // rejoined with spaces.
                                                                        string tems = VALDEDOR.PortalSettingsBL.PobedaTermCondition();
                                                                        string tersandcondition = "";
                                                                        if (!string.IsNullOrEmpty(tems))
                                                                        {
                                                                            tems = Regex.Replace(tems, "<(.|n)*?>", string.Empty).Replace("&nbsp", "");
                                                                            string[] test = tems.Split(';');
                                                                            for (int i = 0; i < test.Length; i++)
                                                                            {
                                                                                tersandcondition = tersandcondition + (test[i].Replace("\r\n", "").Replace("\t", "")) + " ";
                                                                            }
                                                                        }
                                                                        // The mapping matches the booked path except that
                                                                        // AirlinePNRNo and Status are not filled.
                                                                        foreach (AirResult l1 in resultAData)
                                                                        {
                                                                            Dictionary<string, object> dr = new Dictionary<string, object>();
                                                                            FlightResultDetailsModel FlightItineraries = new FlightResultDetailsModel();
                                                                            List<FlightSearchResultPriceApiModel> pricelist = new List<FlightSearchResultPriceApiModel>();

                                                                            foreach (PriceInfo priceInfos in l1.PriceInfo)
                                                                            {
                                                                                FlightSearchResultPriceApiModel price = new FlightSearchResultPriceApiModel();
                                                                                price.CurrencyCode = model.FlightItineraries.Price[0].CurrencyCode;
                                                                                // As on the booked path, the service fee is included
                                                                                // in the base fare and every amount is converted
                                                                                // with the same rate used in the failed comparison.
                                                                                price.Basefare = (priceInfos.EquivPrice + priceInfos.ServiceFee) * usdrates;
                                                                                price.Tax = (priceInfos.TaxFee) * usdrates;
                                                                                price.YQ = (priceInfos.YQ) * usdrates;
                                                                                price.K7 = (priceInfos.K7) * usdrates;
                                                                                price.PaxQty = (priceInfos.PaxQty);
                                                                                price.PaxType = (priceInfos.PaxType);
                                                                                price.TotalPrice = (priceInfos.TotalPrice) * usdrates;
                                                                                price.IsRefundable = (string.IsNullOrEmpty(l1.RefundRules) ? 0 : 1) == 0 ? false : true;
                                                                                pricelist.Add(price);
                                                                            }
                                                                            dr.Add("Price", pricelist);
                                                                            int SegmentCount = 0;
                                                                            int DcountPer = 0;
                                                                            List<FlightSearchResultSegmentList> dataList = new List<FlightSearchResultSegmentList>();
                                                                            foreach (AirResultFromTo flightsgmentdata in l1.AirResultFromTo)
                                                                            {
                                                                                FlightSearchResultSegmentList seg = new FlightSearchResultSegmentList();
                                                                                if (!string.IsNullOrEmpty(flightsgmentdata.Duration))
                                                                                {

                                                                                    seg.Duration = flightsgmentdata.Duration;
                                                                                    seg.DurationInMinutes = TimeInMins(flightsgmentdata.Duration).ToString();
                                                                                }
                                                                                seg.Segments = new List<FlightSearchResultSegmentDetailsApiModel>();
                                                                                foreach (FlightDetails flightsdata in flightsgmentdata.FlightDetails)
                                                                                {
                                                                                    FlightSearchResultSegmentDetailsApiModel segment = new FlightSearchResultSegmentDetailsApiModel();
                                                                                    segment.AirlineCode = flightsdata.AirlineCode;
                                                                                    segment.AircraftCode = (string.IsNullOrEmpty(flightsdata.AirCraftCode) ? "" : flightsdata.AirCraftCode);
                                                                                    segment.ArrivalAirportCode = flightsdata.ArrivalLocation;
                                                                                    segment.DepartureAirportCode = flightsdata.DepartureLocation;
                                                                                    segment.OperatingAirlineCode = (string.IsNullOrEmpty(flightsdata.OperatingAirlineCode) ? "" : flightsdata.OperatingAirlineCode);
                                                                                    segment.FlightNumber = flightsdata.FlightNo;
                                                                                    segment.Cabin = flightsdata.FlightClass;
                                                                                    segment.DepartureDateTime = flightsdata.DepartureDateTime;
                                                                                    segment.ArrivalDateTime = flightsdata.ArrivalDateTime;
                                                                                    segment.FlightDuration = flightsdata.Duration;
                                                                                    segment.ArrivalTerminal = flightsdata.TP_Destination_Terminal;
                                                                                    segment.DepartureTerminal = flightsdata.TP_Original_Terminal;
                                                                                    segment.BaggageAllowance = flightsdata.BaggageAllowance;
                                                                                    segment.ResBookDesigCode = flightsdata.ResBookDesigCode;
                                                                                    segment.TimeBetweenFlights = flightsdata.TimeBetweenFlights;
                                                                                    segment.SeatAvailability = flightsdata.SeatAvailability;
                                                                                    seg.Segments.Add(segment);
                                                                                    FlightNumber = FlightNumber + ((DcountPer > 0 || SegmentCount > 0 ? "_" : "") + flightsdata.FlightNo);
                                                                                    AirLine = AirLine + ((DcountPer > 0 || SegmentCount > 0 ? "_" : "") + flightsdata.AirlineCode);
                                                                                    DcountPer = DcountPer + 1;
                                                                                }
                                                                                dataList.Add(seg);
                                                                                SegmentCount = SegmentCount + 1;
                                                                            }
                                                                            dr.Add("Result", dataList);
                                                                            dr.Add("FlightType", model.FlightItineraries.FlightType);
                                                                            dr.Add("Class", model.FlightItineraries.Class);
                                                                            dr.Add("SuppCode", l1.Supplier);
                                                                            dr.Add("LanguageId", Otherlanguge.ToString());
                                                                            dr.Add("Currency", model.FlightItineraries.Price[0].CurrencyCode);
                                                                            dr.Add("SearchId", SearchId.ToString());
                                                                            if (!string.IsNullOrEmpty(l1.RefundRules))
                                                                            {
                                                                                dr.Add("RefundRules", l1.RefundRules.Replace("\r\n", " "));
                                                                            }

                                                                            if (l1.Supplier == En_Provider.Pobeda.ToString())
                                                                            {
                                                                                if (!string.IsNullOrEmpty(tersandcondition))
                                                                                {
                                                                                    dr.Add("FareRules", tersandcondition);
                                                                                }
                                                                            }
                                                                            // The repriced itinerary is added to dr2, so the 115
                                                                            // response still carries it in Response.
                                                                            dr2.Add("FlightItineraries", dr);
                                                                            var dictionary = new Dictionary<string, object>();
                                                                            // Status 115 is set here. The IsPriceMissmatch check
                                                                            // at 773 keeps this status from being overwritten by
                                                                            // 101 or 102.
                                                                            response.IsSuccess = false;
                                                                            // 115 is the only failure status that still returns
                                                                            // an itinerary payload.
                                                                            response.StatusCode = 115;
                                                                            response.Errors = new List<object>();
                                                                            // The caller is expected to resend with the new
                                                                            // prices from the returned itinerary.
                                                                            dictionary.Add("ErrorMessage", "Price Mismatch Please try with new Price");
                                                                            response.Errors.Add(dictionary);
                                                                        }
                                                                    }
                                                                    #endregion
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Dictionary<string, object> dr = new Dictionary<string, object>();
                                                                response.IsSuccess = false;
                                                                response.StatusCode = 112;
                                                                response.Errors = new List<object>();
                                                                dr.Add("ErrorMessage", "Flight Not Found.");
                                                                response.Errors.Add(dr);
                                                            }
                                                        }
                                                        // When there is no mismatch, the outcome depends
                                                        // only on whether dr2 gained any entry: 101 means
                                                        // success and 102 means "Unable to process.". This
                                                        // also covers 112 "Flight Not Found.", which is
                                                        // replaced here by 102 because dr2 is empty.
                                                        if (IsPriceMissmatch == false)
                                                        {
                                                            Dictionary<string, object> dictionary = new Dictionary<string, object>();
                                                            if (dr2.Count() > 0)
                                                            {
                                                                // Success still carries one Errors entry with an
                                                                // empty ErrorMessage, so Errors is never empty in
                                                                // the response.
                                                                response.IsSuccess = true;
                                                                response.StatusCode = 101;
                                                                response.Errors = new List<object>();
                                                                dictionary.Add("ErrorMessage", "");
                                                                response.Errors.Add(dictionary);
                                                            }
                                                            else
                                                            {
                                                                // 102 covers an empty segment list, no matching
                                                                // result, no completeDetails after review, no
                                                                // passengers, and a booking that was not saved.
                                                                response.IsSuccess = false;
                                                                response.StatusCode = 102;
                                                                response.Errors = new List<object>();
                                                                dictionary.Add("ErrorMessage", "Unable to process.");
                                                                response.Errors.Add(dictionary);
                                                            }
                                                        }
                                                        // Response holds dr2 in every path that reaches this
                                                        // point, including the mismatch path.
                                                        response.Response = dr2;
                                                    }
                                                    else
                                                    {
                                                        // A search that reported success but left no results
                                                        // in the session ends here with status 103.
                                                        Dictionary<string, object> dr = new Dictionary<string, object>();
                                                        // 103 here has the fixed text "Result not found.",
                                                        // while the search-error branch also uses 103 but
                                                        // returns the search's own text.
                                                        response.IsSuccess = false;
                                                        response.StatusCode = 103;
                                                        response.Errors = new List<object>();
                                                        dr.Add("ErrorMessage", "Result not found.");
                                                        response.Errors.Add(dr);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // dr2 may already hold entries when an exception
                                                    // lands here, but Response is not assigned, so the
                                                    // caller sees only the error.
                                                    Dictionary<string, object> dr = new Dictionary<string, object>();
                                                    response.IsSuccess = false;
                                                    response.StatusCode = 104;
                                                    response.Errors = new List<object>();
                                                    dr.Add("ErrorMessage", ex.Message);
                                                    response.Errors.Add(dr);
                                                }
                                            }
                                            else
                                            {
                                                // Any non-success text from Search is passed through
                                                // as the message under 103.
                                                Dictionary<string, object> dr = new Dictionary<string, object>();
                                                response.IsSuccess = false;
                                                response.StatusCode = 103;
                                                response.Errors = new List<object>();
                                                dr.Add("ErrorMessage", strErrMsgSerach);
                                                response.Errors.Add(dr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Status 113 means the key matched but the caller's IP is
                                        // not allowed.
                                        Dictionary<string, object> dr = new Dictionary<string, object>();
                                        // 113 is reached only after the login and the key have
                                        // both been accepted.
                                        response.IsSuccess = false;
                                        response.StatusCode = 113;
                                        response.Errors = new List<object>();
                                        dr.Add("ErrorMessage", "You are restricted.");
                                        response.Errors.Add(dr);
                                    }
                                }
                                else
                                {
                                    // Status 111 is used for a wrong key, for a user with no key,
                                    // and for a failed login.
                                    Dictionary<string, object> dr = new Dictionary<string, object>();
                                    response.IsSuccess = false;
                                    response.StatusCode = 111;
                                    response.Errors = new List<object>();
                                    dr.Add("ErrorMessage", "Unauthorized user.");
                                    response.Errors.Add(dr);
                                }
                            }
                            else
                            {

                                // A user session that exists but has no key ends here with 111.
                                Dictionary<string, object> dr = new Dictionary<string, object>();
                                response.IsSuccess = false;
                                response.StatusCode = 111;
                                response.Errors = new List<object>();
                                dr.Add("ErrorMessage", "Unauthorized user.");
                                response.Errors.Add(dr);
                            }
                        }
                        else
                        {
                            // No UserSession after AuthenticateApiUser ends here with 111,
                            // whatever text the login returned.
                            Dictionary<string, object> dr = new Dictionary<string, object>();
                            response.IsSuccess = false;
                            response.StatusCode = 111;
                            response.Errors = new List<object>();
                            dr.Add("ErrorMessage", "Unauthorized user.");
                            response.Errors.Add(dr);
                        }
                    }
                    else
                    {
                        // Status 112 here means one of the three credential headers is missing.
                        Dictionary<string, object> dr = new Dictionary<string, object>();
                        // The missing-header case shares code 112 with "Flight Not Found.", but
                        // that later 112 is replaced before the response is returned.
                        response.IsSuccess = false;
                        response.StatusCode = 112;
                        response.Errors = new List<object>();
                        dr.Add("ErrorMessage", "Invalid Request");
                        response.Errors.Add(dr);
                    }
                }
                catch (Exception ex)
                {
                    // This catches failures outside the inner try, such as a non-numeric SearchId,
                    // a null segment list, or errors thrown during login or search. It reports
                    // them as 104.
                    Dictionary<string, object> dr = new Dictionary<string, object>();
                    response.IsSuccess = false;
                    response.StatusCode = 104;
                    response.Errors = new List<object>();
                    dr.Add("ErrorMessage", ex.Message);
                    response.Errors.Add(dr);
                }
                // The stopwatch stops after both catches, so time spent in a failing path is
                // included in the logged time.
                sw.Stop();
                // The time is rounded up to whole seconds, so 0.2 s is logged as 1.
                executionTime = (int)Math.Ceiling(sw.Elapsed.TotalSeconds);
                // Logging sits in its own try, so a failure while serializing or writing the log
                // never changes the response.
                try
                {
                    // The request model and the response are serialized with System.Text.Json for
                    // the log.
                    var request = JsonSerializer.Serialize(model);
                    // The response is serialized with its final status, so the log records what
                    // the caller receives.
                    var result = JsonSerializer.Serialize(response);
                    try
                    {
                        // The JSON is re-indented for readability. If parsing fails, the compact
                        // text is logged instead.
                        request = Newtonsoft.Json.Linq.JToken.Parse(request).ToString(Newtonsoft.Json.Formatting.Indented);
                        // Each text is parsed and re-indented separately. If the second parse
                        // fails, the first text keeps its indentation and the second stays
                        // compact.
                        result = Newtonsoft.Json.Linq.JToken.Parse(result).ToString(Newtonsoft.Json.Formatting.Indented);
                    }
                    catch (Exception ex) { }
                    // Calls ending in 111 or 112 are not logged. Those codes cover authentication
                    // failures, missing headers and "Flight Not Found."
                    if (response.StatusCode != 111 && response.StatusCode != 112)
                    {
                        // The log entry records Success or Error from IsSuccess, the TravelApi
                        // module, the API provider and the method name. The "Successful" note is
                        // written only for successful calls.
                        ObbeMex.DBService.GenerateLog(request, result, executionTime, (response.IsSuccess ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Error.ToString()), En_STP_Module.TravelApi.ToString(), En_Provider.API.ToString(), methodName, (response.IsSuccess ? "Successful" : ""), 0, 0, "", null, "");
                    }
                }
                catch (Exception ex) { }
                }
            }
            else
            {
                // Answers 404 when the WebService_IsActive setting is missing or not "1". This
                // path is neither timed nor logged.
                Dictionary<string, object> dr1 = new Dictionary<string, object>();
                response.IsSuccess = false;
                response.StatusCode = 404;
                response.Errors = new List<object>();
                dr1.Add("ErrorMessage", "URL Not Found.");
                response.Errors.Add(dr1);
            }
            // Every path reaches this point, because both catch blocks handle their exceptions, so
            // the reset and the session clear run after every call.
            HttpContext.Session.SetString(En_Session.TravelPortalWebservice.ToString(), "false");
            // The whole session is cleared at the end of every call, so no login, search or
            // booking data carries over into the next request.
            HttpContext.Session.Clear();
            // The HTTP status is always 200. The caller has to read IsSuccess and StatusCode in
            // the body to learn the outcome.
            return Ok(response);
        }

        #endregion
    }
}
