/*
 * Takes a posted flight itinerary and passenger list, checks who is calling, runs the stored
 * search again, finds the result whose segments match the request, books it, and returns fare,
 * segment and booking details. Access is checked in layers: two portal settings first, then either
 * a JWT with a mobile-app header or a key, user name and password in headers, then a per-user IP
 * list. After that, the flight HomeController instance runs Search, ReReview, BookTrip,
 * TravellersBooking and two reservation steps in that order, and the code reads each step's
 * outcome back from the HTTP session. Passenger rules, currency and a price comparison are checked
 * between ReReview and booking, and the message of any thrown exception becomes the error text.
 * Every path ends by clearing the session and returning HTTP 200, with StatusCode and IsSuccess in
 * the body carrying the real outcome; most outcomes are also written to a request/response log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZendeFen.Areas.Flight.Controllers;
using ZendeFen.Areas.OrderApprove.Controllers;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Authorization;

namespace ZendeFen.Controllers
{
    public partial class TravelApiController : ControllerBase
    {

        /// <summary>
        /// This is an anonymous POST endpoint, so the caller is checked inside the method from
        /// request headers rather than by the framework. The body's StatusCode values set here are
        /// 404 (API switched off), 111 (login or key failed), 112 (missing headers or no matching
        /// flight), 113 (IP not allowed), 103 (search failed or returned nothing), 104 (an
        /// exception, carrying its message), 115 (price mismatch), 101 (details returned) and 102
        /// (nothing to return).
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult HoldBookingFlight([FromBody] BookFlightRequestApiModel model)
        {
            // The flag is set to "true" for the length of this call and set back to "false" just
            // before the session is cleared at the end, so it only holds while this request runs.
            HttpContext.Session.SetString(En_Session.CheckTravelApiSession.ToString(), "true");
            // The client address is used only by the per-user IP allow-list check further down.
            string visitorIPAddress = Utility.GetClientIPAddress();
            string ActionName = "HoldBookingFlight";
            // The execution time ends up as whole seconds, rounded up from the stopwatch, and is
            // passed to the log call after the main try block.
            int? ExecutionTime = 0;
            Stopwatch stopWatch = new Stopwatch();
            BookFlightResponseApiModel response = new BookFlightResponseApiModel();
            // This dictionary collects the reply's payload under the keys "FlightItineraries",
            // "Bookings" and "TripPlanner". It becomes response.Response, and whether it holds
            // anything decides between 101 and 102 at the end. Dictionary.Add throws on a repeated
            // key, so each key can be added only once per request.
            Dictionary<string, object> BookingDetails = new Dictionary<string, object>();
            List<object> ErrorMessages = new List<object>();
            List<AirResult> airResult = new List<AirResult>();
            // A rate of 1 leaves fare amounts as they are. It is replaced by the session's rate
            // only when the requested currency differs from the fare's own currency and the
            // conversion succeeds.
            decimal rateCurrency = 1;
            string currentCurrency = "";
            // The language id is never changed in this method, so every reply echoes "LanguageId"
            // as "0".
            int languageid = 0;
            // The whole endpoint is gated by WebService_IsActive being exactly "1". Any other
            // value, or a missing setting, gives 404 "URL Not Found." without logging, because the
            // log call sits inside the branch below.
            if (!string.IsNullOrEmpty(ObbeMex.Shared.Value("WebService_IsActive")) && ObbeMex.Shared.Value("WebService_IsActive") == "1")
            {
                // A second switch, WebService_DisableTravelApi set to "1", turns the API off with
                // a 404 and an explanatory message. This path also skips the request log, since
                // logging happens only in the else branch.
                if (!string.IsNullOrEmpty(ObbeMex.Shared.Value("WebService_DisableTravelApi")) && ObbeMex.Shared.Value("WebService_DisableTravelApi") == "1")
                {
                    Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                    response.IsSuccess = false;
                    response.StatusCode = 404;
                    response.Errors = new List<object>();
                    ErrorMessage.Add("ErrorMessage", "TravelApi is disable, Please contact administrator.");
                    response.Errors.Add(ErrorMessage);
                }
                else
                {
                    // This outer try turns any exception thrown during authentication, request
                    // parsing or the search call into 104 with the exception's message. Exceptions
                    // after a successful search are caught first by the inner try, which reports
                    // them the same way.
                    try
                    {
                        stopWatch.Start();
                        HttpContext context = HttpContext;
                        // The traveller id is removed before logging in, so the later check of
                        // CorporateTravellerID in mobile mode only sees a value written during
                        // this request.
                        HttpContext.Session.Remove(En_Session.CorporateTravellerID.ToString());
                        var headers = context.Request.Headers;
                        // Two authentication modes exist. Corporate mobile mode needs a non-empty
                        // JwtToken header and IsCorporateMobileApp exactly "1". For example, a JWT
                        // sent with IsCorporateMobileApp "true" does not count, and the request
                        // must then pass the key, user name and password check instead.
                        string jwtToken = headers["JwtToken"].ToString();
                        bool IsJwtTokenFound = !string.IsNullOrEmpty(jwtToken);
                        bool IsCorporateMobileApp = headers["IsCorporateMobileApp"].ToString() == "1";
                        bool currentCorporateMobileApp = IsJwtTokenFound && IsCorporateMobileApp;
                        // If neither mode's headers are present, the request gets 112 "Invalid
                        // Request". Replies with 112 are kept out of the request log.
                        if (currentCorporateMobileApp || (!string.IsNullOrEmpty(headers["AuthenticationKey"]) && !string.IsNullOrEmpty(headers["UserName"]) && !string.IsNullOrEmpty(headers["Password"])))
                        {
                            UserLogin model1 = new UserLogin();
                            // A LoginController is created with this controller's user manager,
                            // context accessor and sign-in manager, and is given this request's
                            // context before use.
                            LoginController loginController = new LoginController(userManager, httpContextAccessor, signInManager);
                            loginController.InitializeController(context);
                            // Whether login worked is not judged from this returned text. It is
                            // decided below from whether an ActiveUser entry appears in the
                            // session.
                            string jsonData;
                            if (currentCorporateMobileApp)
                            {
                                jsonData = loginController.AuthenticateCorporateUserByJwt(jwtToken, _configuration);
                            }
                            else
                            {
                                model1.UserName = headers["UserName"].ToString();
                                model1.Password = headers["Password"].ToString();
                                model1.Stage = En_UserLoginStage.One;
                                jsonData = loginController.AuthenticateApiUser(model1);
                            }
                            // The session's ActiveUser, written during login, is the only sign of
                            // a successful login here. If it is absent, the reply is 111
                            // "Unauthorized user.".
                            if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUser.ToString()) != null)
                            {
                                vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUser.ToString());
                                // Outside mobile mode, the AuthenticationKey header must equal the
                                // user's stored key exactly, with case sensitivity. A user with no
                                // stored key always fails this check and gets 111.
                                if (currentCorporateMobileApp || (!string.IsNullOrEmpty(user.AuthenticationKey) && user.AuthenticationKey == headers["AuthenticationKey"].ToString()))
                                {
                                    if (currentCorporateMobileApp || (!string.IsNullOrEmpty(ObbeMex.Shared.Value("WebService_DisableIPAddressCheck")) && ObbeMex.Shared.Value("WebService_DisableIPAddressCheck") == "1") || (!string.IsNullOrEmpty(user.WebService_IpAddress) && user.WebService_IpAddress.Split(',').ToList().Any(x => x == visitorIPAddress || x == "255.255.255.255")))
                                    {
                                        // When the body, its itinerary or its passenger list is
                                        // null, no branch below sets a status. The response then
                                        // goes out as constructed, and it is still logged unless
                                        // its StatusCode is 111 or 112.
                                        if (model != null && model.FlightItineraries != null && model.Passengers != null)
                                        {
                                            // A missing SearchId becomes 0. A non-numeric value
                                            // throws FormatException here, which is outside the
                                            // inner catch, so it falls to the outer catch, which
                                            // reports it as 104 with its message.
                                            int searchid = string.IsNullOrEmpty(model.FlightItineraries.SearchId) ? 0 : Convert.ToInt32(model.FlightItineraries.SearchId);
                                            AirSearch search = new AirSearch();
                                            // The AirSearch is rebuilt from the stored search
                                            // details for the given id, so this endpoint searches
                                            // again instead of trusting the prices sent in the
                                            // body.
                                            search = VALDEDOR.CommonSearchDetailsBL.FillAirSearchFromsearchDetails(searchid, "");
                                            string Supplier = "";
                                            string flightNo = "";
                                            string flightclasscode = "";
                                            // The requested supplier code is set as the search's
                                            // selected supplier, and it is also used below to keep
                                            // only that supplier's results.
                                            Supplier = model.FlightItineraries.SuppCode;
                                            // Both STP values default to "" when missing. They
                                            // only narrow the result filter when the supplier is
                                            // the one provider value compared there and both
                                            // values are non-empty.
                                            string STPSuppCode = string.IsNullOrEmpty(model.FlightItineraries.STPSupplier) ? "" : Convert.ToString(model.FlightItineraries.STPSupplier);
                                            string STPURL = string.IsNullOrEmpty(model.FlightItineraries.STPURL) ? "" : Convert.ToString(model.FlightItineraries.STPURL);
                                            search.SelectedSupplier = Supplier;
                                            int outeriterator = 0;
                                            // Two keys are built from the requested segments:
                                            // "FlightNumber-CABIN" values joined by "_", and
                                            // airline codes joined by "_". The outer counter grows
                                            // with every segment and is never reset, so only the
                                            // very first segment has no leading "_". For example,
                                            // segments AA 101 y and BB 202 J give "101-Y_202-J"
                                            // and "AA_BB". A null Cabin throws here, outside the
                                            // inner try, and the outer catch returns it as 104.
                                            foreach (var flight in model.FlightItineraries.Result)
                                            {
                                                int inneriterator = 0;
                                                foreach (var flightSegment in flight.Segments)
                                                {
                                                    flightNo = flightNo + ((inneriterator > 0 || outeriterator > 0) ? "_" : "") + flightSegment.FlightNumber + "-" + flightSegment.Cabin.ToUpper();
                                                    flightclasscode = flightclasscode + ((inneriterator > 0 || outeriterator > 0) ? "_" : "") + flightSegment.AirlineCode;
                                                    inneriterator++;
                                                    outeriterator++;
                                                }
                                            }
                                            // The search is marked as coming from the API before
                                            // it runs.
                                            search.SearchFrom = En_Search_RQ_Type.API.ToString();
                                            // One flight HomeController instance is used for every
                                            // booking step that follows. The code reads each
                                            // step's outcome back from session keys such as
                                            // AirSearchResult and completeDetails, so these calls
                                            // must stay in order on this same instance.
                                            Areas.Flight.Controllers.HomeController HC = new Areas.Flight.Controllers.HomeController();
                                            HC.InitializeController(context);
                                            string Search_Result = "";
                                            // Search is expected to place its results in session
                                            // under AirSearchResult. Any reply other than
                                            // "success" (case ignored) is sent back as 103 with
                                            // the reply as its message.
                                            Search_Result = HC.Search(search);
                                            if (Search_Result.ToLower() == "success")
                                            {
                                                // From here on, every thrown exception, including
                                                // the passenger validation messages below, is
                                                // returned as 104 with its message text. The first
                                                // failing check therefore stops the request before
                                                // anything is booked.
                                                try
                                                {
                                                    // These are the results the Search call left in
                                                    // session. If they are null, the reply is 103
                                                    // "Result not found.".
                                                    List<AirResult> SearchResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirSearchResult.ToString());
                                                    if (SearchResult != null)
                                                    {
                                                        // In mobile mode the results are replaced by the
                                                        // IsInPolicy output for a corporate id. The id comes
                                                        // from RS_FormType for a corporate traveller, or
                                                        // from RSFormCorporateId (0 if empty) for a TC user
                                                        // or corporate admin. Other users keep the plain
                                                        // search results. A non-numeric session value makes
                                                        // Convert.ToInt32 throw, which gives 104.
                                                        if (currentCorporateMobileApp)
                                                        {
                                                            int CorporateId = 0;
                                                            if (HttpContext.Session.GetString(En_Session.RS_FormType.ToString()) != null && VALDEDOR.CommonBL.Is_CorporateTraveler())
                                                            {
                                                                CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.RS_FormType.ToString()));
                                                                SearchResult = VALDEDOR.CommonFilterRuleBL.IsInPolicy(CorporateId);
                                                                // The min/max summary is computed only when no trip
                                                                // planner flight summary is already in session, so
                                                                // an existing summary is not overwritten.
                                                                if (SessionHelper.GetObjectFromJson<TripPlanner_FlightSummary>(En_Session.Trip_Planner_Flight_Summary.ToString()) == null)
                                                                {
                                                                    VALDEDOR.CommonFilterRuleBL.SetMinMaxDetailTPSummary(SearchResult, "Flight");
                                                                }
                                                            }
                                                            else if (VALDEDOR.CommonBL.Is_TCUser() || VALDEDOR.CommonBL.Is_CorporateAdmin())
                                                            {
                                                                if (!string.IsNullOrEmpty(HttpContext.Session.GetString(En_Session.RSFormCorporateId.ToString())))
                                                                {
                                                                    CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.RSFormCorporateId.ToString()));
                                                                }
                                                                SearchResult = VALDEDOR.CommonFilterRuleBL.IsInPolicy(CorporateId);
                                                                if (SessionHelper.GetObjectFromJson<TripPlanner_FlightSummary>(En_Session.Trip_Planner_Flight_Summary.ToString()) == null)
                                                                {
                                                                    VALDEDOR.CommonFilterRuleBL.SetMinMaxDetailTPSummary(SearchResult, "Flight");
                                                                }
                                                            }
                                                        }
                                                        int searchId = 0;
                                                        // This flag becomes true only when the price check
                                                        // below finds the fare's total more than one unit
                                                        // above the requested total. It then selects the 115
                                                        // reply and skips the final 101/102 choice.
                                                        bool isInPolicyBooking = false;
                                                        var aquerySearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.airSearch.ToString());
                                                        if (aquerySearch != null)
                                                        {
                                                            searchId = aquerySearch.SearchId;
                                                        }
                                                        // This list holds at most one result: the first one
                                                        // whose segments match the request.
                                                        List<AirResult> ar = new List<AirResult>();
                                                        // An itinerary with no segments leaves both keys
                                                        // empty, so matching and booking are skipped. The
                                                        // final status then depends on whether
                                                        // BookingDetails holds anything, which gives 102
                                                        // unless mobile mode adds a TripPlanner entry.
                                                        if (!string.IsNullOrEmpty(flightclasscode) && !string.IsNullOrEmpty(flightNo))
                                                        {
                                                            string[] filterAirline;
                                                            string[] flightNos;
                                                            // Each element of the two arrays stands for one
                                                            // requested segment. The number of flight-number
                                                            // entries is the count a candidate result must
                                                            // match.
                                                            if (flightclasscode.Contains('_'))
                                                                filterAirline = flightclasscode.Split('_');
                                                            else
                                                                filterAirline = new string[] { flightclasscode };
                                                            if (flightNo.Contains('_'))
                                                                flightNos = flightNo.Split('_');
                                                            else
                                                                flightNos = new string[] { flightNo };
                                                            List<AirResult> ResultInner = new List<AirResult>();
                                                            // Candidates are limited to the requested supplier.
                                                            // For the one provider value compared here, when
                                                            // both STP values were sent, a result must also have
                                                            // the same STPSuppCode and STPURL.
                                                            if (Supplier == En_Provider.GALAXY.ToString() && !string.IsNullOrEmpty(STPSuppCode) && !string.IsNullOrEmpty(STPURL))
                                                                ResultInner = SearchResult.Where(s => s.Supplier == Supplier && s.STPSuppCode == STPSuppCode && s.STPURL == STPURL).ToList();
                                                            else
                                                                ResultInner = SearchResult.Where(s => s.Supplier == Supplier).ToList();
                                                            // Each candidate's segments are flattened across all
                                                            // of its legs. A segment counts when its airline
                                                            // code is in the airline list and its
                                                            // "FlightNo-CLASS" is in the number list; the two
                                                            // are checked separately, not as pairs, and order is
                                                            // ignored. A candidate is taken when its
                                                            // matching-segment count equals the requested count.
                                                            // For example, if the request is "101-Y_202-J", a
                                                            // result whose segments are AA101 Y and BB202 J
                                                            // gives 2 of 2 and is taken, and extra non-matching
                                                            // segments would not stop it. A null FlightClass
                                                            // throws and gives 104.
                                                            foreach (var item in ResultInner)
                                                            {
                                                                List<FlightDetails> fd = new List<FlightDetails>();
                                                                foreach (var model1inner in item.AirResultFromTo)
                                                                {
                                                                    fd.AddRange(model1inner.FlightDetails);
                                                                }
                                                                List<FlightDetails> filteredAirline = fd.Where(s => filterAirline.Contains(s.AirlineCode) && flightNos.Contains(s.FlightNo + "-" + s.FlightClass.ToUpper())).ToList();
                                                                if (filteredAirline != null && filteredAirline.Count() == flightNos.Count())
                                                                {
                                                                    ar.Add(item);
                                                                    // The session's AirSearchResult is overwritten with
                                                                    // only the matched result, and the loop stops at
                                                                    // this first match. Because of this, the re-read of
                                                                    // AirSearchResult below holds exactly that one
                                                                    // result.
                                                                    SessionHelper.SetObjectAsJson(En_Session.AirSearchResult.ToString(), ar);
                                                                    break;
                                                                }
                                                            }
                                                            if (ar.Count() > 0)
                                                            {
                                                                SearchResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirSearchResult.ToString());
                                                                int searchresultId = 0;
                                                                // The matched result's AirResultId goes to ReReview.
                                                                // Its returned text is not checked; the flow
                                                                // continues only if ReReview has put a
                                                                // completeDetails fare in session. If it has not,
                                                                // nothing is booked and the final status depends on
                                                                // BookingDetails being empty.
                                                                searchresultId = SearchResult[0].AirResultId;
                                                                string ReReviewResult = HC.ReReview(searchresultId, "");
                                                                if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString()) != null)
                                                                {
                                                                    // The completeDetails fare is what the currency and
                                                                    // price checks compare against. BookTrip is called
                                                                    // before the passengers are processed, and its
                                                                    // returned text is not checked.
                                                                    AirResult result = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                    string bookTripResult = HC.BookTrip();
                                                                    PassengerDetailsRequest req = new PassengerDetailsRequest();
                                                                    // This payment type is temporary. It is replaced
                                                                    // with Prepaid before the booking request is saved
                                                                    // to session.
                                                                    req.PaymentType = En_PaymentType.Leter_of_approval;
                                                                    List<PassengerDetails> pd = new List<PassengerDetails>();
                                                                    if (model.Passengers != null)
                                                                    {
                                                                        // The counter is the passenger's 1-based position.
                                                                        // It appears in validation messages, and its value 1
                                                                        // marks the passenger whose email is checked.
                                                                        int emailcount = 1;
                                                                        foreach (PassengerRequestModel item in model.Passengers)
                                                                        {
                                                                            // The first and last names must be present and must
                                                                            // contain no digit at all. For example, "Ann2" fails
                                                                            // with the "Please provide us proper FirstName"
                                                                            // message.
                                                                            if (string.IsNullOrEmpty(item.FirstName))
                                                                            {
                                                                                throw new Exception("Firstname is required for passenger no" + emailcount);
                                                                            }

                                                                            var RegexFirstName = new Regex(@"\d+");
                                                                            Match MatchFirstName = RegexFirstName.Match(item.FirstName);
                                                                            if (MatchFirstName.Success)
                                                                            {
                                                                                throw new Exception("FirstName is required for passenger no " + emailcount + ". Please provide us proper FirstName");
                                                                            }
                                                                            if (string.IsNullOrEmpty(item.SurName))
                                                                            {
                                                                                throw new Exception("SurName is required for passenger no" + emailcount);
                                                                            }
                                                                            var RegexSurName = new Regex(@"\d+");
                                                                            Match MatchSurName = RegexSurName.Match(item.SurName);
                                                                            if (MatchSurName.Success)
                                                                            {
                                                                                throw new Exception("SurName is required for passenger no " + emailcount + ". Please provide us proper SurName");
                                                                            }
                                                                            PassengerDetails passengerdetails = new PassengerDetails();
                                                                            passengerdetails.FirstName = item.FirstName;
                                                                            passengerdetails.SurName = item.SurName;
                                                                            passengerdetails.Title = item.Title;
                                                                            // The passenger type is parsed case-insensitively
                                                                            // into En_PaxType. A null or unknown Type throws,
                                                                            // which gives 104.
                                                                            En_PaxType paxtype = (En_PaxType)Enum.Parse(typeof(En_PaxType), item.Type.ToUpper(), true);
                                                                            passengerdetails.Type = paxtype;
                                                                            passengerdetails.DocumentIssueCountry = item.DocumentIssueCountry;
                                                                            passengerdetails.DocumentNationalityCountry = item.DocumentNationalityCountry;
                                                                            passengerdetails.DocumentNumber = item.DocumentNumber;
                                                                            passengerdetails.DocumentType = item.DocumentType;
                                                                            passengerdetails.DocumentIssueDate = item.DocumentIssueDate;
                                                                            // Loyalty fields are read only outside mobile mode.
                                                                            // If either MembershipID or TravelingCarrierCode is
                                                                            // non-null, both must be non-empty; sending
                                                                            // MembershipID as "" with no carrier code still
                                                                            // counts as supplying one and fails. In mobile mode
                                                                            // both fields are ignored.
                                                                            if (!currentCorporateMobileApp)
                                                                            {
                                                                                if (item.MembershipID != null || item.TravelingCarrierCode != null)
                                                                                {
                                                                                    if (string.IsNullOrEmpty(item.MembershipID))
                                                                                    {
                                                                                        throw new Exception("MembershipId is Null");
                                                                                    }
                                                                                    if (string.IsNullOrEmpty(item.TravelingCarrierCode))
                                                                                    {
                                                                                        throw new Exception("TravelingCarrierCode is Null");
                                                                                    }
                                                                                    passengerdetails.TravelingCarrierCode = item.TravelingCarrierCode;
                                                                                    passengerdetails.MembershipID = item.MembershipID;
                                                                                }
                                                                            }
                                                                            passengerdetails.DocumentExpireDate = item.DocumentExpireDate;
                                                                            passengerdetails.DateOfBirth = item.DateOfBirth;
                                                                            passengerdetails.Gender = item.Gender;
                                                                            passengerdetails.DocumentType = item.DocumentType;
                                                                            if (emailcount == 1)
                                                                            {
                                                                                Regex Match = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.[\w\-]+)*\.(\w){2,})$");
                                                                                Match bookingEmailMatch = Match.Match(item.Email);
                                                                                if (bookingEmailMatch.Success)
                                                                                {
                                                                                    passengerdetails.Email = item.Email;
                                                                                }
                                                                                else
                                                                                {
                                                                                    throw new Exception(item.Email + " is Invalid Email Address");
                                                                                }
                                                                            }
                                                                            // The country code is stored on its own, but how the
                                                                            // phone number is stored depends on the matched
                                                                            // result's supplier. For two supplier values the
                                                                            // number stays bare. Otherwise it becomes
                                                                            // "code-number": for example, "971" and "501234567"
                                                                            // give "971-501234567", while an empty code gives
                                                                            // just "501234567".
                                                                            passengerdetails.Phone_CountryCode = string.IsNullOrEmpty(item.PhoneCountryCode) ? "" : item.PhoneCountryCode;
                                                                            passengerdetails.Phone_PhoneNumber = item.PhoneNumber;
                                                                            if (SearchResult != null && SearchResult.Count > 0 && !string.IsNullOrEmpty(SearchResult.FirstOrDefault().Supplier))
                                                                            {
                                                                                if (SearchResult.FirstOrDefault().Supplier == En_FlightSupplier.SABRE.ToString() || SearchResult.FirstOrDefault().Supplier == En_FlightSupplier.TRAVELPORT.ToString())
                                                                                {
                                                                                    passengerdetails.Phone_PhoneNumber = item.PhoneNumber;
                                                                                }
                                                                                else
                                                                                {
                                                                                    passengerdetails.Phone_PhoneNumber = (string.IsNullOrEmpty(item.PhoneCountryCode) ? "" : item.PhoneCountryCode + "-") + item.PhoneNumber;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                passengerdetails.Phone_PhoneNumber = (string.IsNullOrEmpty(item.PhoneCountryCode) ? "" : item.PhoneCountryCode + "-") + item.PhoneNumber;
                                                                            }
                                                                            pd.Add(passengerdetails);
                                                                            emailcount++;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        throw new Exception("Passengers Details Compulsory");
                                                                    }
                                                                    // The currency check runs only when the first
                                                                    // price's CurrencyCode is non-empty and exactly
                                                                    // three characters long. A code matching the fare's
                                                                    // currency keeps a rate of 1. Any other code is
                                                                    // passed to setCurrentCurrencyByPass, and the rate
                                                                    // and code are then read from session. A missing or
                                                                    // different code throws "Invalid currency.". A code
                                                                    // of another length skips the check, leaving the
                                                                    // rate at 1. An empty Price list makes Price[0]
                                                                    // throw, which gives 104.
                                                                    string result1 = "";
                                                                    if (!string.IsNullOrEmpty(model.FlightItineraries.Price[0].CurrencyCode))
                                                                    {
                                                                        if ((model.FlightItineraries.Price[0].CurrencyCode ?? "").Length == 3)
                                                                        {
                                                                            if (!string.IsNullOrEmpty(result.Currency) && result.Currency == model.FlightItineraries.Price[0].CurrencyCode)
                                                                            {
                                                                                currentCurrency = model.FlightItineraries.Price[0].CurrencyCode;
                                                                                rateCurrency = 1;
                                                                            }
                                                                            else
                                                                            {
                                                                                VALDEDOR.CurrencyMasterBL.setCurrentCurrencyByPass(model.FlightItineraries.Price[0].CurrencyCode);
                                                                                if (HttpContext.Session.GetString(En_Session.CurrrentCurrency.ToString()) != null)
                                                                                {
                                                                                    if (HttpContext.Session.GetString(En_Session.CurrrentCurrencyCode.ToString()) != null)
                                                                                    {
                                                                                        rateCurrency = Convert.ToDecimal(HttpContext.Session.GetString(En_Session.CurrrentCurrency.ToString()));
                                                                                        currentCurrency = HttpContext.Session.GetString(En_Session.CurrrentCurrencyCode.ToString()).ToString();
                                                                                    }
                                                                                }
                                                                                if (string.IsNullOrEmpty(currentCurrency))
                                                                                {
                                                                                    result1 = "Invalid currency.";
                                                                                    throw new Exception(result1);
                                                                                }
                                                                                if (currentCurrency != model.FlightItineraries.Price[0].CurrencyCode)
                                                                                {
                                                                                    result1 = "Invalid currency.";
                                                                                    throw new Exception(result1);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    // The fare's total is the sum of TotalPrice × PaxQty
                                                                    // × rate, and the requested total is the same sum
                                                                    // without the rate. A mismatch is recorded only when
                                                                    // the fare's total exceeds the requested total by
                                                                    // more than 1. For example, 2 × 150 = 300 against a
                                                                    // requested 299.50 passes, while against 298 it
                                                                    // trips. A cheaper fare never trips this check.
                                                                    if (!string.IsNullOrEmpty(model.FlightItineraries.Price[0].CurrencyCode))
                                                                    {
                                                                        decimal apiResultAmount = 0;
                                                                        decimal modelResultAmount = 0;
                                                                        foreach (PriceInfo item in result.PriceInfo)
                                                                        {
                                                                            apiResultAmount = apiResultAmount + (item.TotalPrice * item.PaxQty) * rateCurrency;
                                                                        }
                                                                        foreach (FlightSearchResultPriceApiModel item in model.FlightItineraries.Price)
                                                                        {
                                                                            modelResultAmount = modelResultAmount + (item.TotalPrice * item.PaxQty);
                                                                        }
                                                                        if (apiResultAmount > (modelResultAmount + 1))
                                                                        {
                                                                            isInPolicyBooking = true;
                                                                        }
                                                                    }
                                                                    // Without a price mismatch the booking is placed.
                                                                    // With one, the else branch below returns the
                                                                    // current fare and 115 without booking.
                                                                    if (!isInPolicyBooking)
                                                                    {
                                                                        if (pd.Count() > 0)
                                                                        {
                                                                            string email = "";
                                                                            string phone = "";
                                                                            string ContryISdCode = "";
                                                                            // The contact email and phone come from the first
                                                                            // passenger of type ADT. Since only the first
                                                                            // passenger's email is copied, the contact email is
                                                                            // filled only when an adult is listed first. If
                                                                            // there is no ADT passenger, FirstOrDefault returns
                                                                            // null, this throws, and the reply is 104.
                                                                            email = pd.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Email;
                                                                            phone = pd.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_PhoneNumber;
                                                                            ContryISdCode = string.IsNullOrEmpty(pd.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_CountryCode) ? "" : pd.Where(s => s.Type == En_PaxType.ADT).FirstOrDefault().Phone_CountryCode;
                                                                            req.CountyISd_Code = ContryISdCode;
                                                                            req.Email = email;
                                                                            req.Phone_PhoneNumber = phone;
                                                                            req.PassengerDetails = pd;
                                                                            req.PaymentType = En_PaymentType.Prepaid;
                                                                            // These values act as the posted form for
                                                                            // TravellersBooking. The LPO, remark and reason
                                                                            // fields are added only when the
                                                                            // IsCorporateMobileApp header is "1", without also
                                                                            // requiring a JWT. A reason is added only when both
                                                                            // ReasonForBooking and its remark are present. A
                                                                            // null PaymentInformation throws here, which gives
                                                                            // 104.
                                                                            Dictionary<string, StringValues> visittypecol = new Dictionary<string, StringValues>();
                                                                            if (IsCorporateMobileApp)
                                                                            {
                                                                                req.TripPlannerGoTo = "/OrderApprove/OrderApprove/TripPlanner";
                                                                                if (!string.IsNullOrEmpty(model.PaymentInformation.LPONumber))
                                                                                {
                                                                                    visittypecol.Add("LPONumber", model.PaymentInformation.LPONumber);
                                                                                }
                                                                                if (!string.IsNullOrEmpty(model.PaymentInformation.Remarks))
                                                                                {
                                                                                    visittypecol.Add("Remarks", model.PaymentInformation.Remarks);
                                                                                }
                                                                                if (!string.IsNullOrEmpty(model.PaymentInformation.LPOFileName))
                                                                                {
                                                                                    visittypecol.Add("LPOFileName", model.PaymentInformation.LPOFileName);
                                                                                }
                                                                                if (!string.IsNullOrEmpty(model.PaymentInformation.ReasonForBooking) && !string.IsNullOrEmpty(model.PaymentInformation.ReasonForBookingRemark))
                                                                                {
                                                                                    visittypecol.Add("ReasonForBooking", model.PaymentInformation.ReasonForBooking);
                                                                                    visittypecol.Add("ReasonTypeYourText", model.PaymentInformation.ReasonForBookingRemark);
                                                                                }
                                                                            }
                                                                            // The booking request is saved under
                                                                            // passengerDetailsReq before the booking call. After
                                                                            // the reservation steps it is read back from session
                                                                            // to check IsInsertedInDB.
                                                                            SessionHelper.SetObjectAsJson(En_Session.passengerDetailsReq.ToString(), req);
                                                                            visittypecol.Add("hdnTripPlannerGoTo", "");
                                                                            // Invoice always carries the completeDetails fare's
                                                                            // NetPrice, in the fare's own currency, with no rate
                                                                            // applied.
                                                                            visittypecol.Add("Invoice", result.NetPrice.ToString());
                                                                            IFormCollection formCollection = new FormCollection(visittypecol);
                                                                            VALDEDOR.CommonBL.BlockTickting();
                                                                            // Outside mobile mode the fourth argument is
                                                                            // "Issue"; in mobile mode it is null. The result is
                                                                            // cast to ContentResult, so any other result type
                                                                            // throws an InvalidCastException, which gives 104.
                                                                            var travellerbooking = HC.TravellersBooking(req, formCollection, currentCorporateMobileApp ? null : "Issue", null);
                                                                            var jsonResult = (ContentResult)travellerbooking;
                                                                            var travellerbookingResponce = jsonResult.Content;
                                                                            // Only these three reply texts continue to the
                                                                            // reservation steps. Any other text is thrown as the
                                                                            // exception message, so the caller receives it as a
                                                                            // 104 error.
                                                                            if (travellerbookingResponce == "Success_RedirectToLPO" || travellerbookingResponce == "Success_RedirectToPrePaid" || travellerbookingResponce == "Success_RedirectToReview")
                                                                            {
                                                                                // The two reservation steps run in this order and
                                                                                // only after an accepted booking reply.
                                                                                HC.ReservationProcessing_LPO_OR_PrePaid();
                                                                                HC.Reservation();
                                                                            }
                                                                            else
                                                                            {
                                                                                throw new Exception(travellerbookingResponce);
                                                                            }
                                                                            // The fare and the request are read again from
                                                                            // session after the reservation steps. Details are
                                                                            // returned only when the request is marked
                                                                            // IsInsertedInDB and the fare has a positive
                                                                            // NewBookingId; otherwise BookingDetails stays empty
                                                                            // and the reply becomes 102.
                                                                            result = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                            req = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.passengerDetailsReq.ToString());
                                                                            if (req.IsInsertedInDB == true && result.NewBookingId > 0)
                                                                            {
                                                                                string res = VALDEDOR.PortalSettingsBL.PobedaTermCondition();
                                                                                string test = "";
                                                                                if (!string.IsNullOrEmpty(res))
                                                                                {
                                                                                    // Tags and "&nbsp" are removed and the ";"-separated
                                                                                    // parts are joined with spaces into one line of fare
                                                                                    // rules. The text is attached only for the one
                                                                                    // provider checked further down.
                                                                                    res = Regex.Replace(res, @"<(.|n)*?>", string.Empty).Replace("&nbsp", "");
                                                                                    // The cleaned text is split on ";" and each part has
                                                                                    // its line breaks and tabs removed, followed by a
                                                                                    // space. For example, "a;b\r\n" becomes "a b ", so
                                                                                    // the result always ends with a space.
                                                                                    string[] res1 = res.Split(';');
                                                                                    for (int i = 0; i < res1.Length; i++)
                                                                                    {
                                                                                        test = test + res1[i].Replace("\r\n", "").Replace("\t", "") + " ";
                                                                                    }
                                                                                }
                                                                                // The list is rebuilt to hold only the current
                                                                                // completeDetails fare, so the loop below runs at
                                                                                // most once and the single "FlightItineraries" Add
                                                                                // cannot repeat a key.
                                                                                AirResult re = new AirResult();
                                                                                if (result != null)
                                                                                {
                                                                                    airResult = new List<AirResult>();
                                                                                    re = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                                    airResult.Add(re);
                                                                                }
                                                                                foreach (var item in airResult)
                                                                                {
                                                                                    var result2 = new Dictionary<string, object>();
                                                                                    FlightResultDetailsModel result3 = new FlightResultDetailsModel();
                                                                                    List<FlightSearchResultPriceApiModel> fsr = new List<FlightSearchResultPriceApiModel>();
                                                                                    // Each price row is converted with the rate.
                                                                                    // Basefare includes the service fee: with a rate of
                                                                                    // 0.27, EquivPrice 100 and ServiceFee 10 give 29.7.
                                                                                    // CurrencyCode echoes the request's first code, and
                                                                                    // IsRefundable is true whenever the fare has any
                                                                                    // refund rules text.
                                                                                    foreach (PriceInfo item1 in item.PriceInfo)
                                                                                    {
                                                                                        FlightSearchResultPriceApiModel pi = new FlightSearchResultPriceApiModel();
                                                                                        pi.CurrencyCode = model.FlightItineraries.Price[0].CurrencyCode;
                                                                                        pi.Basefare = (item1.EquivPrice + item1.ServiceFee) * rateCurrency;
                                                                                        pi.Tax = item1.TaxFee * rateCurrency;
                                                                                        pi.YQ = item1.YQ * rateCurrency;
                                                                                        pi.K7 = item1.K7 * rateCurrency;
                                                                                        pi.PaxQty = item1.PaxQty;
                                                                                        pi.PaxType = item1.PaxType;
                                                                                        pi.TotalPrice = item1.TotalPrice * rateCurrency;
                                                                                        pi.IsRefundable = string.IsNullOrEmpty(item.RefundRules) ? false : true;
                                                                                        fsr.Add(pi);
                                                                                    }
                                                                                    result2.Add("Price", fsr);
                                                                                    int emailcount = 0;
                                                                                    int flightdetailscount = 0;
                                                                                    List<FlightSearchResultSegmentList> fs = new List<FlightSearchResultSegmentList>();
                                                                                    foreach (AirResultFromTo item1 in item.AirResultFromTo)
                                                                                    {
                                                                                        FlightSearchResultSegmentList fs1 = new FlightSearchResultSegmentList();
                                                                                        // Duration and DurationInMinutes are filled only
                                                                                        // when the leg has a duration; otherwise both stay
                                                                                        // unset in the reply.
                                                                                        if (!string.IsNullOrEmpty(item1.Duration))
                                                                                        {
                                                                                            fs1.Duration = item1.Duration;
                                                                                            fs1.DurationInMinutes = TimeInMins(item1.Duration).ToString();
                                                                                        }
                                                                                        fs1.Segments = new List<FlightSearchResultSegmentDetailsApiModel>();
                                                                                        foreach (var item2 in item1.FlightDetails)
                                                                                        {
                                                                                            FlightSearchResultSegmentDetailsApiModel model1where = new FlightSearchResultSegmentDetailsApiModel();
                                                                                            model1where.AirlineCode = item2.AirlineCode;
                                                                                            model1where.AircraftCode = string.IsNullOrEmpty(item2.AirCraftCode) ? "" : item2.AirCraftCode;
                                                                                            model1where.ArrivalAirportCode = item2.ArrivalLocation;
                                                                                            model1where.DepartureAirportCode = item2.DepartureLocation;
                                                                                            model1where.OperatingAirlineCode = string.IsNullOrEmpty(item2.OperatingAirlineCode) ? "" : item2.OperatingAirlineCode;
                                                                                            model1where.FlightNumber = item2.FlightNo;
                                                                                            model1where.Cabin = item2.FlightClass;
                                                                                            model1where.DepartureDateTime = item2.DepartureDateTime;
                                                                                            model1where.ArrivalDateTime = item2.ArrivalDateTime;
                                                                                            model1where.FlightDuration = item2.Duration;
                                                                                            model1where.ArrivalTerminal = item2.TP_Destination_Terminal;
                                                                                            model1where.DepartureTerminal = item2.TP_Original_Terminal;
                                                                                            model1where.BaggageAllowance = item2.BaggageAllowance;
                                                                                            model1where.ResBookDesigCode = item2.ResBookDesigCode;
                                                                                            model1where.TimeBetweenFlights = item2.TimeBetweenFlights;
                                                                                            model1where.SeatAvailability = item2.SeatAvailability;
                                                                                            // This booked copy of each segment also carries the
                                                                                            // airline PNR and segment status, which the
                                                                                            // price-mismatch copy below does not include.
                                                                                            model1where.AirlinePNRNo = item2.AirlinePNRNo;
                                                                                            model1where.Status = item2.Status;
                                                                                            fs1.Segments.Add(model1where);
                                                                                            flightNo = flightNo + ((flightdetailscount > 0 || emailcount > 0) ? "_" : "") + item2.FlightNo;
                                                                                            flightclasscode = flightclasscode + ((flightdetailscount > 0 || emailcount > 0) ? "_" : "") + item2.AirlineCode;
                                                                                            flightdetailscount++;
                                                                                        }
                                                                                        fs.Add(fs1);
                                                                                        emailcount++;
                                                                                    }
                                                                                    result2.Add("Result", fs);
                                                                                    result2.Add("FlightType", model.FlightItineraries.FlightType);
                                                                                    result2.Add("Class", model.FlightItineraries.Class);
                                                                                    result2.Add("SuppCode", item.Supplier);
                                                                                    result2.Add("LanguageId", languageid.ToString());
                                                                                    result2.Add("Currency", model.FlightItineraries.Price[0].CurrencyCode);
                                                                                    // SearchId echoes the id parsed from the request, or
                                                                                    // 0 when none was sent.
                                                                                    result2.Add("SearchId", searchid.ToString());
                                                                                    if (!string.IsNullOrEmpty(item.RefundRules))
                                                                                    {
                                                                                        result2.Add("RefundRules", item.RefundRules.Replace("\r\n", " "));
                                                                                    }
                                                                                    // Fare rules text is attached only for the one
                                                                                    // provider value compared here, and only when the
                                                                                    // terms text was non-empty after cleaning.
                                                                                    if (item.Supplier == En_Provider.Pobeda.ToString() && !string.IsNullOrEmpty(test))
                                                                                    {
                                                                                        result2.Add("FareRules", test);
                                                                                    }
                                                                                    BookingDetails.Add("FlightItineraries", result2);
                                                                                }
                                                                                PassengerResponseModel PassengerResponse = new PassengerResponseModel();
                                                                                List<PassengerBookDetailsResponseModel> lstPassengers = new List<PassengerBookDetailsResponseModel>();
                                                                                // Booking and passenger rows are loaded by the new
                                                                                // booking id. If the booking is not found, no
                                                                                // "Bookings" key is added, but the itinerary entry
                                                                                // already present still leads to 101.
                                                                                BookMaster bookingmaster = VALDEDOR.Air.AirBookingsBL.Fetch_Booking_ByBookingId(result.NewBookingId);
                                                                                if (bookingmaster != null)
                                                                                {
                                                                                    List<BookPaxDetails> bookingpaxmaster = VALDEDOR.Air.AirBookingsBL.Fetch_BookPax_ByBookingId(result.NewBookingId);
                                                                                    foreach (var item1 in bookingpaxmaster)
                                                                                    {
                                                                                        PassengerBookDetailsResponseModel PassengerBookings = new PassengerBookDetailsResponseModel();
                                                                                        PassengerBookings.PaxReferenceNo = item1.PaxId;
                                                                                        PassengerBookings.Type = item1.Type;
                                                                                        PassengerBookings.FirstName = item1.FirstName;
                                                                                        PassengerBookings.SurName = item1.LastName;
                                                                                        // Dates use literal "-", "T" and ":" in the format,
                                                                                        // so the output has the same shape under any
                                                                                        // culture. For example, 1 May 1990 becomes
                                                                                        // "1990-05-01T00:00:00". A null value gives an empty
                                                                                        // string.
                                                                                        PassengerBookings.DateOfBirth = string.IsNullOrEmpty(item1.DOB.ToString()) ? "" : Convert.ToDateTime(item1.DOB).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                                                                                        PassengerBookings.Title = item1.Title;
                                                                                        PassengerBookings.Gender = item1.Gender;
                                                                                        PassengerBookings.DocumentNumber = item1.DocumentNumber;
                                                                                        PassengerBookings.DocumentIssueCountry = item1.DocumentCountry;
                                                                                        PassengerBookings.Email = item1.Email;
                                                                                        // The stored phone is split on "-" into code and
                                                                                        // number, so "971-501234567" gives "971" and
                                                                                        // "501234567". With more dashes only the first two
                                                                                        // parts are used: "1-800-555" gives "1" and "800". A
                                                                                        // null phone throws, and the caller gets 104 even
                                                                                        // though the booking has already been stored.
                                                                                        if (item1.Phone.Contains("-"))
                                                                                        {
                                                                                            PassengerBookings.PhoneCountryCode = item1.Phone.Split('-').ToArray()[0];
                                                                                            PassengerBookings.PhoneNumber = item1.Phone.Split('-').ToArray()[1];
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            PassengerBookings.PhoneNumber = item1.Phone;
                                                                                        }
                                                                                        // The stored "carrier-membership" value is split the
                                                                                        // same way, so "XY-12345" gives carrier "XY" and
                                                                                        // membership "12345". Without a dash, both fields
                                                                                        // are left unset.
                                                                                        if (item1.CarrierCode_MembershipID != null && item1.CarrierCode_MembershipID.Contains("-"))
                                                                                        {
                                                                                            PassengerBookings.TravelingCarrierCode = item1.CarrierCode_MembershipID.Split('-').ToArray()[0];
                                                                                            PassengerBookings.MembershipID = item1.CarrierCode_MembershipID.Split('-').ToArray()[1];
                                                                                        }
                                                                                        PassengerBookings.DocumentNationalityCountry = item1.DocumentNationality;
                                                                                        PassengerBookings.DocumentIssueDate = string.IsNullOrEmpty(item1.DocumentIssueDate.ToString()) ? "" : Convert.ToDateTime(item1.DocumentIssueDate).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                                                                                        PassengerBookings.DocumentType = item1.DocumentType;
                                                                                        PassengerBookings.DocumentExpireDate = string.IsNullOrEmpty(item1.DocumentExpireDate.ToString()) ? "" : Convert.ToDateTime(item1.DocumentExpireDate).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                                                                                        PassengerBookings.TicketNo = item1.TicketNo;
                                                                                        PassengerBookings.IsLeadPax = item1.IsMainPerson.HasValue ? item1.IsMainPerson.Value : false;
                                                                                        // Null amounts count as 0, and every amount is
                                                                                        // multiplied by the rate. The service fee is added
                                                                                        // to BaseFare, which matches the Basefare of the
                                                                                        // price rows. For example, BaseFare 100 and
                                                                                        // ServiceFee 10 at rate 1 give 110. YQ is taken from
                                                                                        // the row's Other amount.
                                                                                        PassengerBookings.BaseFare = (item1.BaseFare.HasValue ? item1.BaseFare.Value : 0) * rateCurrency;
                                                                                        PassengerBookings.Tax = (item1.Tax.HasValue ? item1.Tax.Value : 0) * rateCurrency;
                                                                                        PassengerBookings.YQ = (item1.Other.HasValue ? item1.Other.Value : 0) * rateCurrency;
                                                                                        PassengerBookings.Total = (item1.Total.HasValue ? item1.Total.Value : 0) * rateCurrency;
                                                                                        decimal serviceFee = (item1.ServiceFee.HasValue ? item1.ServiceFee.Value : 0) * rateCurrency;
                                                                                        PassengerBookings.BaseFare = PassengerBookings.BaseFare + serviceFee;
                                                                                        // Each passenger's TicketStatus is the booking's
                                                                                        // payment type, not a per-passenger value.
                                                                                        PassengerBookings.TicketStatus = bookingmaster.PaymentType;
                                                                                        lstPassengers.Add(PassengerBookings);
                                                                                    }
                                                                                    PassengerBookResponseModel bookings = new PassengerBookResponseModel();
                                                                                    bookings.BookingRefrenceNo = bookingmaster.BookingId;
                                                                                    bookings.BookDate = bookingmaster.BookDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                                                                                    bookings.RecordLocator = bookingmaster.PNRNo;
                                                                                    bookings.SearchId = bookingmaster.SearchId.HasValue ? bookingmaster.SearchId.Value : 0;
                                                                                    PassengerResponse.BookingInformation = bookings;
                                                                                    PassengerResponse.PassengersDetails = lstPassengers;
                                                                                    Dictionary<string, object> bookingdetails = new Dictionary<string, object>();
                                                                                    BookingDetails.Add("Bookings", PassengerResponse);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // On a price mismatch nothing is booked. The current
                                                                        // fare is returned in the same "FlightItineraries"
                                                                        // shape, with status 115, so the caller can retry
                                                                        // with the new price. completeDetails was non-null
                                                                        // when this branch was entered, so the list holds
                                                                        // one fare.
                                                                        if (result != null)
                                                                        {
                                                                            AirResult re = new AirResult();
                                                                            airResult = new List<AirResult>();
                                                                            re = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString());
                                                                            airResult.Add(re);
                                                                        }
                                                                        string res = VALDEDOR.PortalSettingsBL.PobedaTermCondition();
                                                                        string test = "";
                                                                        if (!string.IsNullOrEmpty(res))
                                                                        {
                                                                            res = Regex.Replace(res, @"<(.|n)*?>", string.Empty).Replace("&nbsp", "");
                                                                            string[] res1 = res.Split(';');
                                                                            for (int i = 0; i < res1.Length; i++)
                                                                            {
                                                                                test = test + res1[i].Replace("\r\n", "").Replace("\t", "") + " ";
                                                                            }
                                                                        }
                                                                        foreach (var item in airResult)
                                                                        {
                                                                            var result2 = new Dictionary<string, object>();
                                                                            FlightResultDetailsModel result3 = new FlightResultDetailsModel();
                                                                            List<FlightSearchResultPriceApiModel> fsr = new List<FlightSearchResultPriceApiModel>();
                                                                            foreach (PriceInfo item1 in item.PriceInfo)
                                                                            {
                                                                                FlightSearchResultPriceApiModel pi = new FlightSearchResultPriceApiModel();
                                                                                pi.CurrencyCode = model.FlightItineraries.Price[0].CurrencyCode;
                                                                                pi.Basefare = (item1.EquivPrice + item1.ServiceFee) * rateCurrency;
                                                                                pi.Tax = item1.TaxFee * rateCurrency;
                                                                                pi.YQ = item1.YQ * rateCurrency;
                                                                                pi.K7 = item1.K7 * rateCurrency;
                                                                                pi.PaxQty = item1.PaxQty;
                                                                                pi.PaxType = item1.PaxType;
                                                                                pi.TotalPrice = item1.TotalPrice * rateCurrency;
                                                                                pi.IsRefundable = string.IsNullOrEmpty(item.RefundRules) ? false : true;
                                                                                fsr.Add(pi);
                                                                            }
                                                                            result2.Add("Price", fsr);
                                                                            int emailcount = 0;
                                                                            int flightdetailscount = 0;
                                                                            List<FlightSearchResultSegmentList> fs = new List<FlightSearchResultSegmentList>();
                                                                            foreach (AirResultFromTo item1 in item.AirResultFromTo)
                                                                            {
                                                                                FlightSearchResultSegmentList fs1 = new FlightSearchResultSegmentList();
                                                                                if (!string.IsNullOrEmpty(item1.Duration))
                                                                                {
                                                                                    fs1.Duration = item1.Duration;
                                                                                    fs1.DurationInMinutes = TimeInMins(item1.Duration).ToString();
                                                                                }
                                                                                fs1.Segments = new List<FlightSearchResultSegmentDetailsApiModel>();
                                                                                foreach (var item2 in item1.FlightDetails)
                                                                                {
                                                                                    FlightSearchResultSegmentDetailsApiModel model1where = new FlightSearchResultSegmentDetailsApiModel();
                                                                                    model1where.AirlineCode = item2.AirlineCode;
                                                                                    model1where.AircraftCode = string.IsNullOrEmpty(item2.AirCraftCode) ? "" : item2.AirCraftCode;
                                                                                    model1where.ArrivalAirportCode = item2.ArrivalLocation;
                                                                                    model1where.DepartureAirportCode = item2.DepartureLocation;
                                                                                    model1where.OperatingAirlineCode = string.IsNullOrEmpty(item2.OperatingAirlineCode) ? "" : item2.OperatingAirlineCode;
                                                                                    model1where.FlightNumber = item2.FlightNo;
                                                                                    model1where.Cabin = item2.FlightClass;
                                                                                    model1where.DepartureDateTime = item2.DepartureDateTime;
                                                                                    model1where.ArrivalDateTime = item2.ArrivalDateTime;
                                                                                    model1where.FlightDuration = item2.Duration;
                                                                                    model1where.ArrivalTerminal = item2.TP_Destination_Terminal;
                                                                                    model1where.DepartureTerminal = item2.TP_Original_Terminal;
                                                                                    model1where.BaggageAllowance = item2.BaggageAllowance;
                                                                                    model1where.ResBookDesigCode = item2.ResBookDesigCode;
                                                                                    model1where.TimeBetweenFlights = item2.TimeBetweenFlights;
                                                                                    model1where.SeatAvailability = item2.SeatAvailability;
                                                                                    fs1.Segments.Add(model1where);
                                                                                    flightNo = flightNo + ((flightdetailscount > 0 || emailcount > 0) ? "_" : "") + item2.FlightNo;
                                                                                    flightclasscode = flightclasscode + ((flightdetailscount > 0 || emailcount > 0) ? "_" : "") + item2.AirlineCode;
                                                                                    flightdetailscount++;
                                                                                }
                                                                                fs.Add(fs1);
                                                                                emailcount++;
                                                                            }
                                                                            result2.Add("Result", fs);
                                                                            result2.Add("FlightType", model.FlightItineraries.FlightType);
                                                                            result2.Add("Class", model.FlightItineraries.Class);
                                                                            result2.Add("SuppCode", item.Supplier);
                                                                            result2.Add("LanguageId", languageid.ToString());
                                                                            result2.Add("Currency", model.FlightItineraries.Price[0].CurrencyCode);
                                                                            result2.Add("SearchId", searchid.ToString());
                                                                            if (!string.IsNullOrEmpty(item.RefundRules))
                                                                            {
                                                                                result2.Add("RefundRules", item.RefundRules.Replace("\r\n", " "));
                                                                            }
                                                                            if (item.Supplier == En_Provider.Pobeda.ToString() && !string.IsNullOrEmpty(test))
                                                                            {
                                                                                result2.Add("FareRules", test);
                                                                            }
                                                                            BookingDetails.Add("FlightItineraries", result2);
                                                                            Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                                            // Status 115 is set inside the loop, which runs once
                                                                            // for the single fare. The closing 101/102 choice is
                                                                            // skipped because the mismatch flag is set, so 115
                                                                            // stays as the final status.
                                                                            response.IsSuccess = false;
                                                                            response.StatusCode = 115;
                                                                            response.Errors = new List<object>();
                                                                            ErrorMessage.Add("ErrorMessage", "Price Mismatch Please try with new Price");
                                                                            response.Errors.Add(ErrorMessage);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                                response.IsSuccess = false;
                                                                response.StatusCode = 112;
                                                                response.Errors = new List<object>();
                                                                ErrorMessage.Add("ErrorMessage", "Flight Not Found.");
                                                                response.Errors.Add(ErrorMessage);
                                                            }
                                                        }
                                                        // Mobile mode always asks for a trip planner with id
                                                        // 0 and attaches it when it has a flight booking.
                                                        // This runs after the matching and booking steps,
                                                        // whatever their outcome.
                                                        if (currentCorporateMobileApp)
                                                        {
                                                            long tripPlanner_Id = 0;
                                                            OrderApproveController ordCtrl = new OrderApproveController(userManager, httpContextAccessor, signInManager);
                                                            ordCtrl.InitializeController(context);
                                                            TripPlanner? triPln = ordCtrl.GetTripPlanner(tripPlanner_Id, true, true);
                                                            int CorportId = 0;
                                                            // IsPolicyActive is set to "true" when no traveller
                                                            // id is in session. Otherwise it reflects whether
                                                            // any activated TP_Version row exists for the
                                                            // corporate id read from CorporateID.
                                                            if (HttpContext.Session.GetString(En_Session.CorporateTravellerID.ToString()) != null)
                                                            {
                                                                CorportId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateID.ToString()));
                                                                STPEntities db = new STPEntities();
                                                                List<TP_Version> tP_version = db.TP_Version.Where(x => x.Corporateid == CorportId && x.IsActivate == true).ToList();
                                                                if (tP_version.Count > 0)
                                                                {
                                                                    HttpContext.Session.SetString("IsPolicyActive", "true");
                                                                }
                                                                else
                                                                {
                                                                    HttpContext.Session.SetString("IsPolicyActive", "false");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                HttpContext.Session.SetString("IsPolicyActive", "true");
                                                            }
                                                            // A null trip planner throws here, and the inner
                                                            // catch turns that into 104.
                                                            if (triPln.FlightBooking != null)
                                                            {
                                                                BookingDetails.Add("TripPlanner", triPln);
                                                            }
                                                        }
                                                        // Unless the price check tripped, the final status
                                                        // is chosen here from whether BookingDetails holds
                                                        // anything, and it replaces any status set earlier
                                                        // in this block. Any itinerary, booking or trip
                                                        // planner entry gives 101; an empty dictionary gives
                                                        // 102 "Unable to process.".
                                                        if (!isInPolicyBooking)
                                                        {
                                                            Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                            if (BookingDetails.Count() > 0)
                                                            {
                                                                response.IsSuccess = true;
                                                                response.StatusCode = 101;
                                                                response.Errors = new List<object>();
                                                                ErrorMessage.Add("ErrorMessage", "");
                                                                response.Errors.Add(ErrorMessage);
                                                            }
                                                            else
                                                            {
                                                                response.IsSuccess = false;
                                                                response.StatusCode = 102;
                                                                response.Errors = new List<object>();
                                                                ErrorMessage.Add("ErrorMessage", "Unable to process.");
                                                                response.Errors.Add(ErrorMessage);
                                                            }
                                                        }
                                                        // The payload is attached for every outcome that
                                                        // reaches this point, including the 115
                                                        // price-mismatch reply, which carries the current
                                                        // fare.
                                                        response.Response = BookingDetails;
                                                    }
                                                    else
                                                    {
                                                        Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                        response.IsSuccess = false;
                                                        response.StatusCode = 103;
                                                        response.Errors = new List<object>();
                                                        ErrorMessage.Add("ErrorMessage", "Result not found.");
                                                        response.Errors.Add(ErrorMessage);
                                                    }
                                                }
                                                catch (Exception EX)
                                                {
                                                    Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                    response.IsSuccess = false;
                                                    response.StatusCode = 104;
                                                    response.Errors = new List<object>();
                                                    ErrorMessage.Add("ErrorMessage", EX.Message);
                                                    response.Errors.Add(ErrorMessage);
                                                }
                                            }
                                            else
                                            {
                                                Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                                response.IsSuccess = false;
                                                response.StatusCode = 103;
                                                response.Errors = new List<object>();
                                                ErrorMessage.Add("ErrorMessage", Search_Result);
                                                response.Errors.Add(ErrorMessage);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                        response.IsSuccess = false;
                                        response.StatusCode = 113;
                                        response.Errors = new List<object>();
                                        ErrorMessage.Add("ErrorMessage", "You are restricted.");
                                        response.Errors.Add(ErrorMessage);
                                    }
                                }
                                else
                                {
                                    Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                    response.IsSuccess = false;
                                    response.StatusCode = 111;
                                    response.Errors = new List<object>();
                                    ErrorMessage.Add("ErrorMessage", "Unauthorized user.");
                                    response.Errors.Add(ErrorMessage);
                                }
                            }
                            else
                            {
                                Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                                response.IsSuccess = false;
                                response.StatusCode = 111;
                                response.Errors = new List<object>();
                                ErrorMessage.Add("ErrorMessage", "Unauthorized user.");
                                response.Errors.Add(ErrorMessage);
                            }
                        }
                        else
                        {
                            Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                            response.IsSuccess = false;
                            response.StatusCode = 112;
                            response.Errors = new List<object>();
                            ErrorMessage.Add("ErrorMessage", "Invalid Request");
                            response.Errors.Add(ErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                        response.IsSuccess = false;
                        response.StatusCode = 104;
                        response.Errors = new List<object>();
                        ErrorMessage.Add("ErrorMessage", ex.Message);
                        response.Errors.Add(ErrorMessage);
                    }
                    // The stopwatch stops after both catch blocks, so failed requests are timed as
                    // well. Rounding up means 0.2 seconds is logged as 1.
                    stopWatch.Stop();
                    ExecutionTime = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                    try
                    {
                        // The request and response are serialized with System.Text.Json and then
                        // re-indented with Newtonsoft. If re-indenting fails, the compact text is
                        // kept.
                        string requestJson = System.Text.Json.JsonSerializer.Serialize(model);
                        string responseJson = System.Text.Json.JsonSerializer.Serialize(response);
                        try
                        {
                            requestJson = Newtonsoft.Json.Linq.JToken.Parse(requestJson).ToString(Formatting.Indented);
                            responseJson = Newtonsoft.Json.Linq.JToken.Parse(responseJson).ToString(Formatting.Indented);
                        }
                        catch (Exception ex)
                        {
                        }
                        // Replies with 111 or 112 are not logged. All other statuses are logged as
                        // Succeeded or Failed based on IsSuccess, with a fixed module and provider
                        // value. An error while logging is swallowed, so the reply is still
                        // returned.
                        if (response.StatusCode != 111 && response.StatusCode != 112)
                        {
                            DBService.GenerateLog(requestJson, responseJson, (int)ExecutionTime, response.IsSuccess ? En_ExecutionStatus.Succeeded.ToString() : En_ExecutionStatus.Failed.ToString(), En_STP_Module.Portal.ToString(), En_Provider.Amadeus.ToString(), ActionName, response.IsSuccess ? "Successful" : "", 0, 0, "", null, "");
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            else
            {
                Dictionary<string, object> ErrorMessage = new Dictionary<string, object>();
                response.IsSuccess = false;
                response.StatusCode = 404;
                response.Errors = new List<object>();
                ErrorMessage.Add("ErrorMessage", "URL Not Found.");
                response.Errors.Add(ErrorMessage);
            }
            // Clearing the session removes the logged-in user, search results, fare and booking
            // request, so nothing from this call carries into the next request. Each call must log
            // in and search again.
            HttpContext.Session.SetString(En_Session.CheckTravelApiSession.ToString(), "false");
            HttpContext.Session.Clear();
            // The HTTP status is always 200. Callers must read IsSuccess and StatusCode in the
            // body to learn the outcome.
            return Ok(response);
        }
    }
        
}
