/*
 * Implements the public hotel search web service as one POST action. It checks the WebService
 * switches, authenticates the caller from request headers, validates the request body and
 * translates it into a Hotel_Search_RQ, runs the shared hotel search, and maps the results into
 * HotelSearchResult items. Authentication and search both work through the session:
 * LoginController stores the logged-in user there, and the hotel area's SearchHotels stores the
 * result list and the final request there, which this code then reads back. Every outcome,
 * validation failures included, is returned as HTTP 200 with IsSuccess, a numeric StatusCode and
 * Errors or Warning entries in the body. Unless the service is switched off, each call is logged
 * with its request, response and duration.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using static STPSessionHelper.SessionHelper;
using static TalviNex.Resources;
using STPSessionHelper;
using TalviNex;
using VALDEDOR;
using VALDEDOR.Hotel;
using ZentaVik;
using TalviNex.Hotel;
using TalviNex.Model;
using MELTAFEN.Models;
using TalviNex.TripPlanner;
using ObbeMex;
using ZendeFen.Areas.Hotel.Controllers;
using static ZendeFen.Models.HotelApiModel;
using ZendeFen.Controllers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Text.Json;
using Hotel = TalviNex.Hotel;
using Formatting = Newtonsoft.Json.Formatting;
using JToken = Newtonsoft.Json.Linq.JToken;
using ImageData = ZendeFen.Models.HotelApiModel.ImageData;
using Room = ZendeFen.Models.HotelApiModel.Room;

namespace ZendeFen.Controllers;

public partial class HotelApiController : ControllerBase
{
	/// <summary>
	/// The action is anonymous at the routing level because callers are checked against headers
	/// inside the method. Status codes in the body are: 101 results, 102 no results, 108 null body,
	/// 109 validation, lookup or search failure, 111 unknown user or key mismatch, 112 missing
	/// credential headers, 113 IP refused, and 404 service inactive or hotel API disabled.
	/// </summary>
	[HttpPost, AllowAnonymous]
    public IActionResult HotelSearch(HotelSearchReqModel model)
        {
            // The IsHotelApiRQ flag marks the session as an API request while the search runs; it
            // is set back to "false" just before the response is returned, so every path that
            // reaches the end leaves it false.
            HttpContext.Session.SetString(En_Session.IsHotelApiRQ.ToString(), "true");
            string ServiceName = "HotelSearch";
            int ExecutionTimeSeconds = 0;
            Stopwatch sw = new Stopwatch();
            HotelSearchResultModel result = new HotelSearchResultModel();
            List<object> warnings = new List<object>();
            int languageId = 0;
            // WebService_IsActive must be exactly "1"; any other value answers 404 "URL Not Found"
            // without authentication or logging.
            if (!String.IsNullOrEmpty(Shared.Value("WebService_IsActive")) && Shared.Value("WebService_IsActive") == "1")
            {
                if (!String.IsNullOrEmpty(Shared.Value("WebService_DisableHotelApi")) && Shared.Value("WebService_DisableHotelApi") == "1")
                {
                    // Disabling only the hotel API also gives 404, and this path skips the request
                    // log too.
                    Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                    result.IsSuccess = false;
                    result.StatusCode = 404;
                    result.Errors = new List<object>();
                    _WarningArray.Add("ErrorMessage", "HotelApi is disable, Please contact administrator.");
                    result.Errors.Add(_WarningArray);
                }
                else
                {
                    try
                    {
                        // The stopwatch covers authentication, search and mapping, but not the
                        // logging that follows.
                        sw.Start();
                        HttpContext ctx = HttpContext;
                        // HotelLoghot is cleared at the start of every call, so a value left by an
                        // earlier request in the same session is not carried into this search.
                        ctx.Session.Remove(En_Session.HotelLoghot.ToString());

                        #region Authenticate
                        var headers = ctx.Request.Headers;
                        // The detected client address is used both for the allow-list check and in
                        // the refusal message.
                        string ipAddress = Utility.GetClientIPAddress();
                        string jwtToken = headers["JwtToken"].ToString();
                        // A corporate request needs both a JwtToken header and
                        // IsCorporateMobileApp set to "1"; a token without that flag falls back to
                        // the user name and password path.
                        bool isCorporateLogin = !string.IsNullOrEmpty(jwtToken);
                        bool isCorporateAccess = headers["IsCorporateMobileApp"].ToString() == "1";
                        bool isCorporateApiRQ = isCorporateLogin && isCorporateAccess;
                        // Non-corporate callers must send AuthenticationKey, UserName and Password
                        // headers, all non-empty, or the request ends with status 112.
                        if (isCorporateApiRQ || (!string.IsNullOrEmpty((string)headers["AuthenticationKey"]) && !string.IsNullOrEmpty((string)headers["UserName"]) && !string.IsNullOrEmpty((string)headers["Password"])))
                        {

                        UserLogin _login = new UserLogin();
                        // The login controller is built from this controller's injected services
                        // and bound to the current HttpContext, so the user it signs in is written
                        // to this request's session.
                        LoginController log = new LoginController(userManager, httpContextAccessor, signInManager);
                        //to initilize HttpContext of log controller , and work as same as shared controller
                        log.InitializeController(ctx);
                            string result_ = "";
                            if (isCorporateApiRQ)
                            {
                                result_ = log.AuthenticateCorporateUserByJwt(jwtToken, _configuration);
                            }
                            else
                            {
                                // Header credentials are copied exactly as sent, without trimming.
                                _login.UserName = headers["UserName"].ToString();
                                _login.Password = headers["Password"].ToString();
                                _login.Stage = 0;
                                result_ = log.AuthenticateApiUser(_login);
                            }

                        // Login success is read from the session user: either login path counts as
                        // successful only if it stored a vw_Users there, otherwise the answer is
                        // 111.
                        if (GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                        {
                            vw_Users loginUserModel = GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()); ;
                                // Header logins also need the stored AuthenticationKey to be
                                // non-empty and equal to the header in a case-sensitive string
                                // comparison; the JWT path skips this check and shares status 111
                                // on failure.
                                if (isCorporateApiRQ || (!String.IsNullOrEmpty(loginUserModel.AuthenticationKey) && loginUserModel.AuthenticationKey == headers["AuthenticationKey"].ToString()))
                                {
                                    #region Ip Restriction

                                    if (isCorporateApiRQ || ((!String.IsNullOrEmpty(Shared.Value("WebService_DisableIPAddressCheck")) && Shared.Value("WebService_DisableIPAddressCheck") == "1")
                                        || (!string.IsNullOrEmpty(loginUserModel.WebService_IpAddress) && loginUserModel.WebService_IpAddress.Split(',').ToList().Any(x => x == ipAddress || x == "255.255.255.255"))
                                        ))
                                    {
                                        #endregion

                                        #region Request Parameters
                                        // A body that did not bind to a model gives status 108
                                        // "Invalid request."
                                        if (model != null)
                                        {
                                            // Validation failures are thrown here and turned into
                                            // status 109 by the catch at the end, which carries
                                            // the message text to the caller.
                                            if (String.IsNullOrEmpty(model.DestinationCity) || String.IsNullOrEmpty(model.CountryofResidence) || String.IsNullOrEmpty(model.CountryOfNationality))
                                            {
                                                throw new System.Exception("DestinationCity , CountryofResidence and CountryOfNationality are compulsory. Please provide us valid search details.");
                                            }
                                            else if (model.CheckInDate < DateTime.Now || (model.CheckInDate) > model.CheckOutDate)
                                            {
                                                // Check-in is compared with the current date and
                                                // time. A check-in later than check-out, or earlier
                                                // than now, is refused; equal check-in and check-out
                                                // dates pass.
                                                throw new System.Exception("Please provide us valid CheckIn and CheckOut Date.");
                                            }
                                            else if (model.Room.Count < 0)
                                            {
                                                throw new System.Exception("Please provide us valid RoomDetails.");
                                            }
                                            else
                                            {
                                                // The outgoing search request is filled step by
                                                // step: trip type, resolved codes, rooms, dates,
                                                // search source, then the supplier filter.
                                                Hotel_Search_RQ _searchRq = new Hotel_Search_RQ();

                                                if (isCorporateAccess)
                                                {
                                                    if (!String.IsNullOrEmpty(headers["TripTypeId"].ToString()))
                                                    {
                                                        // TripTypeId is only read for corporate app access;
                                                        // a non-numeric header makes Int32.Parse throw,
                                                        // which ends as status 109.
                                                        _searchRq.TripTypeId = Int32.Parse(headers["TripTypeId"].ToString());
                                                    }
                                                }

                                                //Get Destination DOTW Code
                                                string _desDOTWCode = "";
                                                // A three-character destination is taken as an IATA
                                                // code and resolved to a city through
                                                // FetchCityNameByIata; any other text is passed on
                                                // as the DOTW destination code itself.
                                                if (model.DestinationCity.Length == 3)
                                                {
                                                    _desDOTWCode = HotelCommonBL.FetchCityNameByIata(model.DestinationCity);
                                                }
                                                else
                                                {
                                                    _desDOTWCode = model.DestinationCity;
                                                }

                                                //Get CountryOfResidence DOTW Code
                                                string _countryResDOTWCode = HotelCommonBL.FetchCountryCode_Nationality(model.CountryofResidence);
                                                //Get CountryOfNationality DOTW Code
                                                string _countryOfNATDOTWCode = HotelCommonBL.FetchCountryCode_Nationality(model.CountryOfNationality);

                                                // Lookups that come back empty, or with a "No Match
                                                // Found" text, are rejected in the order
                                                // destination, residence, nationality, so only the
                                                // first failing field is reported.
                                                if (String.IsNullOrEmpty(_desDOTWCode) || _desDOTWCode.Contains("No Match Found"))
                                                {
                                                    throw new System.Exception("Sorry!!. We didn't find this DestinationCity in our system.");
                                                }
                                                else if (String.IsNullOrEmpty(_countryResDOTWCode) || _countryResDOTWCode.Contains("No Match Found"))
                                                {
                                                    throw new System.Exception("Sorry!!. we didn't find CountryofResidence in our system.");
                                                }
                                                else if (String.IsNullOrEmpty(_countryOfNATDOTWCode) || _countryOfNATDOTWCode.Contains("No Match Found"))
                                                {
                                                    throw new System.Exception("Sorry!!. we didn't find CountryOfNationality in our system.");
                                                }

                                                _searchRq.Destination = _desDOTWCode;
                                                _searchRq.CountryOfResidence_DOTWCode = _countryResDOTWCode;
                                                _searchRq.Nationality_DOTWCode = _countryOfNATDOTWCode;
                                                
                                                _searchRq.RoomDetail = new List<Hotel.Room>();
                                                // Each requested room becomes one Hotel.Room with
                                                // its adults, children and child ages, in request
                                                // order; a negative adult count in any room stops
                                                // the whole request.
                                                for (int j = 0; j < model.Room.Count; j++)
                                                {
                                                    if (model.Room[j].NumberOfAdult < 0)
                                                    {
                                                        throw new System.Exception("Please provide us valid RoomDetails.");
                                                    }
                                                    Hotel.Room _room = new Hotel.Room();
                                                    _room.NumberOfAdult = model.Room[j].NumberOfAdult;
                                                    _room.NumberOfChild = model.Room[j].NumberOfChild;
                                                    _room.ChildList = new List<Hotel.Child>();
                                                    if (model.Room[j].NumberOfChild > 0)
                                                    {
                                                        // When ages are supplied, their count must equal
                                                        // NumberOfChild; two children with one age is
                                                        // refused.
                                                        if (model.Room[j].AgeOfChild != null && (model.Room[j].NumberOfChild != model.Room[j].AgeOfChild.Count()))
                                                        {
                                                            throw new System.Exception("Please provide us all child's age.");
                                                        }

                                                        for (int i = 0; i < model.Room[j].AgeOfChild.Count(); i++)
                                                        {
                                                            //using max age of lohkosh if active else taking booking.com else dotw - 23/01/2021
                                                            int IsloghoshActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LOH_IsActive")) ? "0" : Shared.Value("LOH_IsActive"));
                                                            int IsBookingActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Booking_IsActive")) ? "0" : Shared.Value("Booking_IsActive"));

                                                            // The maximum child age depends on which supplier
                                                            // switch is on: 15 when LOH_IsActive is 1, otherwise
                                                            // 17 when Booking_IsActive is 1, otherwise 12. The
                                                            // settings are read again for every child. With LOH
                                                            // active, a child of 16 is refused with "between 0
                                                            // to 15 years".
                                                            int _age = 0;
                                                            if (IsloghoshActive == 1)
                                                            {
                                                                _age = 15;
                                                            }
                                                            else if (IsBookingActive == 1)
                                                            {
                                                                _age = 17;
                                                            }
                                                            else
                                                            {
                                                                _age = 12;
                                                            }

                                                            if (model.Room[j].AgeOfChild[i] > _age)
                                                            {
                                                                throw new System.Exception("Child's age must be between 0 to " + _age + " years.");
                                                            }

                                                            Hotel.Child _child = new Hotel.Child();
                                                            _child.Age = model.Room[j].AgeOfChild[i];
                                                            _room.ChildList.Add(_child);
                                                        }
                                                    }
                                                    _searchRq.RoomDetail.Add(_room);
                                                }
                                                _searchRq.CheckInDate = model.CheckInDate;
                                                _searchRq.CheckOutDate = model.CheckOutDate;
                                                // The IsMobileApp header marks the search as coming
                                                // from the mobile app; the same header later decides
                                                // whether deep links and currency rates are added to
                                                // each result.
                                                if (headers["IsMobileApp"].ToString() == "1")
                                                    _searchRq.SearchFrom = En_Search_RQ_Type.HotelMobileApp.ToString();
                                                else
                                                    _searchRq.SearchFrom = En_Search_RQ_Type.HotelB2BApi.ToString();
                                                
                                                #region Supplier Code

                                                // Hotel details become a supplier filter. Each entry
                                                // with a HotelCode needs a SourceCode, which is
                                                // either a numeric supplier id (looked up and passed
                                                // through SupplierNameCorrection) or a supplier name
                                                // used as given. Entries without a HotelCode are
                                                // ignored.
                                                string _strSuppName = string.Empty;
                                                if (model.HotelDetails != null)
                                                {
                                                    _searchRq.HotelCodeFilter = new List<Dictionary<string, string>>();
                                                    for (int i = 0; i < model.HotelDetails.Count(); i++)
                                                    {
                                                        string _supplierName = string.Empty;
                                                        string _hotelCode = string.Empty;

                                                        if (!string.IsNullOrEmpty(model.HotelDetails[i].HotelCode))
                                                        {
                                                            if (string.IsNullOrEmpty(model.HotelDetails[i].SourceCode))
                                                            {
                                                                throw new System.Exception("Please provide us sourceCode for hotelcode result.");
                                                            }
                                                            int _supplierId = 0;
                                                            bool _statusid = Int32.TryParse(model.HotelDetails[i].SourceCode, out _supplierId);
                                                            if (_statusid)
                                                            {
                                                                _supplierName = CommonBL.FetchById(_supplierId).SupplierName;
                                                                _supplierName = SupplierNameCorrection(_supplierName);
                                                            }
                                                            else
                                                            {
                                                                _supplierName = model.HotelDetails[i].SourceCode;
                                                            }

                                                            // Supplier names are joined with commas in request
                                                            // order, without removing repeats; sources "5" and
                                                            // "ABC" give the name of supplier 5 followed by
                                                            // ",ABC".
                                                            _strSuppName = _strSuppName + (string.IsNullOrEmpty(_strSuppName) ? "" : ",") + _supplierName;
                                                        }

                                                        if (!string.IsNullOrEmpty(model.HotelDetails[i].HotelCode))
                                                        {
                                                            // Each hotel code is stored with its supplier name;
                                                            // results are matched against these pairs after the
                                                            // search.
                                                            Dictionary<string, string> _hotelCodeFilter = new Dictionary<string, string>();
                                                            _hotelCodeFilter.Add("SupplierName", _supplierName);
                                                            _hotelCodeFilter.Add("HotelCode", model.HotelDetails[i].HotelCode);
                                                            _searchRq.HotelCodeFilter.Add(_hotelCodeFilter);
                                                        }
                                                    }

                                                }

                                                // SelectedSupplier is left untouched when no hotel
                                                // code was given, so the search is not narrowed to
                                                // particular suppliers.
                                                if (!string.IsNullOrEmpty(_strSuppName))
                                                {
                                                    _searchRq.SelectedSupplier = _strSuppName;
                                                }

                                                #endregion

                                                #region ForLanguage

                                                // The locale is turned into a language id stored in
                                                // session for the search; without a locale,
                                                // languageId stays 0, and that is also the value
                                                // written into the deep link.
                                                if (model.locale != null)
                                                {
                                                    languageId = CommonBL.GetLanguageIdByCode(model.locale);
                                                    HttpContextHelper.Current.Session.SetString(En_Session.LanguageId.ToString(), languageId.ToString());
                                                }

                                                #endregion

                                                string _svrstatus = "";
                                                string _PolicyMessage = "";
                                                // The hotel area's HomeController is created
                                                // directly here, not through dependency injection,
                                                // and runs in the shared session: PolicyMessage is
                                                // called before SearchHotels, which returns a status
                                                // text. An exception from either call ends as status
                                                // 109.
                                                ZendeFen.Areas.Hotel.Controllers.HomeController hc = new ZendeFen.Areas.Hotel.Controllers.HomeController();
                                                _PolicyMessage = hc.PolicyMessage(_searchRq);
                                                _svrstatus = hc.SearchHotels(_searchRq);

                                                // Results are only read when the status text is
                                                // "success" in any letter case; any other text is
                                                // sent back unchanged as the error message with
                                                // status 109.
                                                if (_svrstatus.ToLower() == "success")
                                                {

                                                    //Retrieve Search Result List from Session and check for Null.
                                                    List<Hotel_Search_Result> _lstResult = GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.SessionHotelResult.ToString());
                                                    // The results and the request as saved by
                                                    // SearchHotels are read back from session. The saved
                                                    // request supplies SearchId, the hotel-code filter
                                                    // and the room count, while the night count comes
                                                    // from the local request.
                                                    Hotel_Search_RQ _searchReq = GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSrchReq.ToString());
                                                        // No result list in session still counts as a
                                                        // success, reported as status 102 with a warning to
                                                        // try another date.
                                                        if (_lstResult != null)
                                                        {
                                                            List<HotelSearchResult> lsHotelSearchResult = new List<HotelSearchResult>();

                                                            #region Policy Checkup

                                                            // Policy marking applies only to corporate JWT
                                                            // requests. A corporate traveler uses the traveler
                                                            // setup id from session; a travel consultant or
                                                            // corporate admin uses the session hotel traveler
                                                            // id, or 0 without one. In both cases
                                                            // IsInPolicyHotel supplies the list that replaces
                                                            // the search results.
                                                            if (isCorporateApiRQ)
                                                            {
                                                                int? TravelerSetupId = 0;
                                                                if (HttpContext.Session.GetString(En_Session.CorporateUserTravelerSetupId.ToString()) != null && CommonBL.Is_CorporateTraveler())
                                                                {
                                                                    TravelerSetupId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateUserTravelerSetupId.ToString()));
                                                                    // The trip planner minimum and maximum prices are
                                                                    // only set from these results when no hotel summary
                                                                    // exists in session yet, so a later search in the
                                                                    // same session does not change them.
                                                                    _lstResult = CommonFilterRuleBL.IsInPolicyHotel((int)TravelerSetupId);

                                                                    //Call CommonMethod for TripPlanner to Set Min, Max Price in TripPlanner Summary
                                                                    if (GetObjectFromJson<TripPlanner_HotelSummary>(En_Session._TripPlanner_HotelSummary.ToString()) == null)
                                                                        CommonFilterRuleBL.SetMinMaxDetailTPSummary(_lstResult, "Hotel");
                                                                }
                                                                else if (CommonBL.Is_TCUser() || CommonBL.Is_CorporateAdmin())
                                                                {
                                                                    // TCUser 
                                                                    if (!String.IsNullOrEmpty(HttpContext.Session.GetString(En_Session.SessionHotelTravelerId.ToString())))
                                                                    {
                                                                        TravelerSetupId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SessionHotelTravelerId.ToString()));
                                                                    }

                                                                    _lstResult = CommonFilterRuleBL.IsInPolicyHotel((int)TravelerSetupId);

                                                                    //Call CommonMethod for TripPlanner to Set Min, Max Price in TripPlanner Summary
                                                                    if (GetObjectFromJson<TripPlanner_HotelSummary>(En_Session._TripPlanner_HotelSummary.ToString()) == null)
                                                                        CommonFilterRuleBL.SetMinMaxDetailTPSummary(_lstResult, "Hotel");
                                                                }
                                                            }

                                                            #endregion

                                                            for (int i = 0; i < _lstResult.Count(); i++)
                                                            {
                                                                // When hotel codes were requested, a result is kept
                                                                // only if its HotelCode equals a requested code and
                                                                // its ServiceType occurs inside that pair's supplier
                                                                // name. The supplier check is a substring test, so
                                                                // ServiceType "Hotel" would match a supplier name
                                                                // "HotelBeds".
                                                                if (_searchReq.HotelCodeFilter != null && _searchReq.HotelCodeFilter.Count() > 0)
                                                                {
                                                                    bool _skip = true;
                                                                    for (int j = 0; j < _searchReq.HotelCodeFilter.Count(); j++)
                                                                    {
                                                                        string sname = _searchReq.HotelCodeFilter[j]["SupplierName"];
                                                                        string hcode = _searchReq.HotelCodeFilter[j]["HotelCode"];

                                                                        if (!string.IsNullOrEmpty(sname) && sname.Contains(_lstResult[i].ServiceType) && !string.IsNullOrEmpty(hcode) && _lstResult[i].HotelCode == hcode)
                                                                        {
                                                                            _skip = false;
                                                                            break;
                                                                        }
                                                                    }

                                                                    if (_skip)
                                                                    {
                                                                        continue;
                                                                    }
                                                                }

                                                                HotelSearchResult _result = new HotelSearchResult();
                                                                // Prices are reported in Currency_Default, or with
                                                                // an empty currency code when that setting is
                                                                // missing.
                                                                string Currency_Default = Shared.Value("Currency_Default") ?? "";
                                                                _result.Searchid = _searchReq.SearchId.ToString();
                                                                var _supp = CommonBL.FetchByName(_lstResult[i].ServiceType);
                                                                // SourceCode is the supplier id when the ServiceType
                                                                // names a known supplier, which matches the numeric
                                                                // SourceCode a caller may send back; otherwise it is
                                                                // the ServiceType text.
                                                                _result.SourceCode = _supp == null ? _lstResult[i].ServiceType : _supp.SupplierId.ToString();
                                                                _result.Refundable = _lstResult[i].Refundable;
                                                                _result.HotelCode = _lstResult[i].HotelCode;
                                                                _result.Meal = _lstResult[i].Meal;
                                                                // The price keeps three decimals using Math.Round's
                                                                // default midpoint-to-even rule, so 12.3456 becomes
                                                                // 12.346.
                                                                _result.Price = Math.Round(_lstResult[i].PriceFrom, 3).ToString();
                                                                _result.CurrencyCode = Currency_Default;
                                                                _result.IsInPolicy = _lstResult[i].Is_InPolicy;

                                                                #region deeplink
                                                                // Deep links are only built for mobile app callers;
                                                                // other callers get no DeepLinkUrl and no
                                                                // requested-currency fields.
                                                                if (headers["IsMobileApp"].ToString() == "1")
                                                                {
                                                                    string _url = "";
                                                                    string hotelRoomUrl = "";
                                                                    string col = "";
                                                                    string childAges = "";
                                                                    string dlr = "";
                                                                    List<int> _roomcount = new List<int>();
                                                                    List<int> childcounts = new List<int>();
                                                                    var sb = new StringBuilder();
                                                                    // Room data is encoded as room-number_value pairs
                                                                    // numbered from 1: two rooms with 2 and 1 adults
                                                                    // give AdultCount "1_2,2_1", and with 1 and 0
                                                                    // children give ChildCount "1_1,2_0".
                                                                    for (int roomIndex = 0; roomIndex < model.Room.Count; roomIndex++)
                                                                    {
                                                                        _roomcount.Add(model.Room[roomIndex].NumberOfAdult);
                                                                        childcounts.Add(model.Room[roomIndex].NumberOfChild);
                                                                    }
                                                                    for (int roomIndex = 0; roomIndex < _roomcount.Count; roomIndex++)
                                                                    {
                                                                        var roomNumber = roomIndex + 1;
                                                                        var adultCount = _roomcount[roomIndex];
                                                                        sb.Append(roomNumber).Append("_").Append(adultCount);
                                                                        if (roomIndex < _roomcount.Count - 1)
                                                                        {
                                                                            sb.Append(",");
                                                                        }
                                                                    }
                                                                    col = sb.ToString();
                                                                    sb.Clear();
                                                                    for (int roomIndex = 0; roomIndex < childcounts.Count; roomIndex++)
                                                                    {
                                                                        var roomNumber = roomIndex + 1;
                                                                        var childCount = childcounts[roomIndex];
                                                                        sb.Append(roomNumber).Append("_").Append(childCount);
                                                                        if (roomIndex < childcounts.Count - 1)
                                                                        {
                                                                            sb.Append(",");
                                                                        }
                                                                    }
                                                                    dlr = sb.ToString();

                                                                    // Child ages are listed per room, with "n_0" for a
                                                                    // room without ages; room 1 with ages 5 and 8 plus
                                                                    // an empty room 2 give "1_5,1_8,2_0".
                                                                    List<string> dataList = new List<string>();
                                                                    for (int roomIndex = 0; roomIndex < model.Room.Count; roomIndex++)
                                                                    {
                                                                        Room rooms = model.Room[roomIndex];
                                                                        List<short> ages = rooms.AgeOfChild ?? new List<short>();

                                                                        for (int j = 0; j < ages.Count; j++)
                                                                        {
                                                                            dataList.Add($"{roomIndex + 1}_{ages[j]}");
                                                                        }
                                                                        if (ages.Count == 0)
                                                                        {
                                                                            dataList.Add($"{roomIndex + 1}_0");
                                                                        }
                                                                    }
                                                                    childAges = String.Join(",", dataList);

                                                                    var _currency = Currency_Default;
                                                                    // A currencyCode header overrides the default
                                                                    // currency in the link.
                                                                    if (!String.IsNullOrEmpty(headers["currencyCode"].ToString()))
                                                                    {
                                                                        _currency = headers["currencyCode"].ToString();
                                                                    }

                                                                    // Without MISC_BookingUrl, the link starts with
                                                                    // "/Hotel/Search" and is relative.
                                                                    string _orgdomain = !String.IsNullOrEmpty(Shared.Value("MISC_BookingUrl")) ? Shared.Value("MISC_BookingUrl") : "";
                                                                    // Check-in and check-out are appended through the
                                                                    // default DateTime string conversion, so their
                                                                    // format follows the server's current culture; city,
                                                                    // nationality and residence use the values given or
                                                                    // resolved above.
                                                                    hotelRoomUrl = _orgdomain + "/" + En_STP_Module.Hotel.ToString() + "/Search?RequestType=" + En_STP_Module.Hotel.ToString() + "&city=" + model.DestinationCity + "&checkin=" + model.CheckInDate
                                                                        + "&checkout=" + model.CheckOutDate + "&ADT=1&INF=2&IsAdvanceSearch=0&IsExternalAccess=1&IsMobile=1&AccessFrom=STBEMobile&LanguageId=" + languageId + "&isAvailableOnly=false&MobileAccess=1&nationality=" + _countryOfNATDOTWCode +
                                                                        "&CountryOfResidence=" + _countryResDOTWCode + "&Rating=&Currency=" + _currency;

                                                                    // The per-hotel part names the supplier by name
                                                                    // rather than by id, and carries the search id and
                                                                    // the room encodings built above.
                                                                    _url = hotelRoomUrl + "&IsSpecialRq=1&HotelCode=" + _lstResult[i].HotelCode + "&SourceCode=" + ((_supp != null) ? _supp.SupplierName.ToString() : _lstResult[i].ServiceType) + "&Searchid=" + _searchReq.SearchId + "&HotelCategory=" + _lstResult[i].HotelCategory
                                                                        + "&RoomCount=" + model.Room.Count + "&AdultCount=" + col + "&AgeOfChild=" + childAges + "&ChildCount=" + dlr;

                                                                    // Every "#N#" token anywhere in the assembled link
                                                                    // is replaced with "0".
                                                                    _url = _url.Replace("#N#", "0");
                                                                    _result.DeepLinkUrl = _url;


                                                                    // RequestedCurrencyRate is the factor from the
                                                                    // default currency to the requested one; Price
                                                                    // itself stays in the default currency. The first
                                                                    // master row whose FromCurrency contains the default
                                                                    // code and whose ToCurrency contains the requested
                                                                    // code supplies the rate, and 1 is used when no row
                                                                    // matches or its Rate is null.
                                                                    if (!String.IsNullOrEmpty(headers["currencyCode"].ToString()))
                                                                    {
                                                                        _result.RequestedCurrency = headers["currencyCode"].ToString();
                                                                        string ToCurrency = headers["currencyCode"].ToString();
                                                                        decimal ex_rate = 1;

                                                                        if (!string.IsNullOrEmpty(ToCurrency) && OBVATOStaticData.ObvatoCurrencyMaster.Any(c => c.FromCurrency.Contains(Currency_Default) && c.ToCurrency.Contains(ToCurrency)))
                                                                        {
                                                                            ex_rate = OBVATOStaticData.ObvatoCurrencyMaster.Where(c => c.FromCurrency.Contains(Currency_Default) && c.ToCurrency.Contains(ToCurrency)).FirstOrDefault().Rate ?? 1;
                                                                        }

                                                                        _result.RequestedCurrencyRate = ex_rate;
                                                                    }
                                                                }
                                                                #endregion


                                                                // PriceIndicator fills the Hotel.PriceforOneRoom
                                                                // text by replacing "1,Room" and "1,Night". Results
                                                                // whose ServiceType is the HotelBeds provider always
                                                                // say 1 Room; others use the room count, so 3 rooms
                                                                // and 2 nights give "3 Room(s)" and "2 Night", while
                                                                // 1 room gives "1 Room".
                                                                string _PriceIndicator = string.Empty;
                                                                if (_lstResult[i].ServiceType == En_Provider.HotelBeds.ToString())
                                                                {
                                                                    _PriceIndicator = Resources.GetResourceString("Hotel.PriceforOneRoom", true, "B2C").Replace("1,Room", "1 Room").Replace("1,Night", Convert.ToString(_searchRq.Night) + " Night");
                                                                }
                                                                else
                                                                {
                                                                    // The room count comes from the request saved in
                                                                    // session, which holds one entry per requested room.
                                                                    string _roomCount = Convert.ToString(_searchReq.RoomDetail.Count());
                                                                    if (Convert.ToInt32(_roomCount) > 1)
                                                                    {
                                                                        _PriceIndicator = Resources.GetResourceString("Hotel.PriceforOneRoom", true, "B2C").Replace("1,Room", _roomCount + " Room(s)").Replace("1,Night", Convert.ToString(_searchRq.Night) + " Night");
                                                                    }
                                                                    else
                                                                    {
                                                                        _PriceIndicator = Resources.GetResourceString("Hotel.PriceforOneRoom", true, "B2C").Replace("1,Room", _roomCount + " Room").Replace("1,Night", Convert.ToString(_searchRq.Night) + " Night");
                                                                    }
                                                                }
                                                                _result.PriceIndicator = _PriceIndicator;

                                                                // Hotel details are copied field by field;
                                                                // ImageCollection is always a list, empty when the
                                                                // search result has no images.
                                                                _result.HotelDetails = new HotelDetailsModel();
                                                                _result.HotelDetails.HotelName = _lstResult[i].HotelName;
                                                                _result.HotelDetails.HotelDescription = _lstResult[i].HotelDescription;
                                                                _result.HotelDetails.HotelChainCode = _lstResult[i].HotelChainCode;
                                                                _result.HotelDetails.HotelChainName = _lstResult[i].HotelChainName;
                                                                _result.HotelDetails.HotelCategory = _lstResult[i].HotelCategory;
                                                                _result.HotelDetails.Latitude = _lstResult[i].Latitude;
                                                                _result.HotelDetails.Longitude = _lstResult[i].Longitude;
                                                                _result.HotelDetails.ThumbImage = _lstResult[i].Thumb_Image;
                                                                _result.HotelDetails.ImageCollection = new List<ImageData>();
                                                                if (_lstResult[i].ImageCollection != null)
                                                                {
                                                                    for (int j = 0; j < _lstResult[i].ImageCollection.Count(); j++)
                                                                    {
                                                                        ImageData _image = new ImageData();
                                                                        _image.URL = _lstResult[i].ImageCollection[j].URL;
                                                                        _image.Alt = _lstResult[i].ImageCollection[j].Alt;
                                                                        _result.HotelDetails.ImageCollection.Add(_image);
                                                                    }
                                                                }
                                                                _result.HotelDetails.AmenitiesList = _lstResult[i].AmenitiesList;
                                                                _result.HotelDetails.AmenitiesWithImageList = _lstResult[i].AmenitiesWithImageList;
                                                                _result.HotelDetails.RoomTypeName = _lstResult[i].RoomTypeName;
                                                                _result.HotelDetails.PropertyType = _lstResult[i].PropertyType;
                                                                _result.HotelDetails.Address = _lstResult[i].Address;
                                                                _result.HotelDetails.Location = _lstResult[i].Location;
                                                                _result.HotelDetails.FirstLocation = _lstResult[i].FirstLocation;
                                                                _result.HotelDetails.HotelCityCode = _lstResult[i].HotelCityCode;
                                                                _result.HotelDetails.HotelCountryCode = _lstResult[i].HotelCountryCode;
                                                                _result.HotelDetails.HotelDestinationCode = _lstResult[i].HotelDestinationCode;

                                                                lsHotelSearchResult.Add(_result);
                                                            }

                                                            // A result list gives status 101 with one empty
                                                            // warning entry, even when the hotel-code filter
                                                            // removed every hotel.
                                                            Dictionary<string, object> _warning = new Dictionary<string, object>();
                                                            result.IsSuccess = true;
                                                            result.StatusCode = 101;
                                                            result.Errors = new List<object>();
                                                            result.Warning = new List<object>();
                                                            result.Warning.Add(_warning);
                                                            result.HotelSearchResult = lsHotelSearchResult;
                                                        }
                                                        else
                                                        {
                                                            Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                                            result.IsSuccess = true;
                                                            result.StatusCode = 102;
                                                            result.Errors = new List<object>();
                                                            _WarningArray.Add("WarningMessage", "Did't get any result please try another date.");
                                                            result.Warning = new List<object>();
                                                            result.Warning.Add(_WarningArray);
                                                        }

                                                }
                                                else
                                                {
                                                    // SearchHotels' own status text is passed to the
                                                    // caller as the error message.
                                                    Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                                    result.IsSuccess = false;
                                                    result.StatusCode = 109;
                                                    result.Errors = new List<object>();
                                                    _WarningArray.Add("ErrorMessage", _svrstatus);
                                                    result.Errors.Add(_WarningArray);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                            result.IsSuccess = false;
                                            result.StatusCode = 108;
                                            result.Errors = new List<object>();
                                            _WarningArray.Add("ErrorMessage", "Invalid request.");
                                            result.Errors.Add(_WarningArray);
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // The refusal message ends with the detected client
                                        // address.
                                        Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                        result.IsSuccess = false;
                                        result.StatusCode = 113;
                                        result.Errors = new List<object>();
                                        _WarningArray.Add("ErrorMessage", "You are restricted."+ ipAddress);
                                        result.Errors.Add(_WarningArray);
                                    }
                                }
                                else
                                {
                                    Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                    result.IsSuccess = false;
                                    result.StatusCode = 111;
                                    result.Errors = new List<object>();
                                    _WarningArray.Add("ErrorMessage", "Unauthorized user.");
                                    result.Errors.Add(_WarningArray);
                                }
                            }
                            else
                            {
                                Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                                result.IsSuccess = false;
                                result.StatusCode = 111;
                                result.Errors = new List<object>();
                                _WarningArray.Add("ErrorMessage", "Unauthorized user.");
                                result.Errors.Add(_WarningArray);
                            }

                        }
                        else
                        {
                            Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                            result.IsSuccess = false;
                            result.StatusCode = 112;
                            result.Errors = new List<object>();
                            _WarningArray.Add("ErrorMessage", "Invalid Request");
                            result.Errors.Add(_WarningArray);
                        }
                        #endregion
                    }
                    catch (System.Exception ex)
                    {
                        // Validation and lookup exceptions thrown above, and any other failure
                        // inside the try, become status 109 with the exception message.
                        Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                        result.IsSuccess = false;
                        result.StatusCode = 109;
                        result.Errors = new List<object>();
                        _WarningArray.Add("ErrorMessage", ex.Message);
                        result.Errors.Add(_WarningArray);
                    }
                    // Execution time is rounded up to whole seconds, so 0.2 s is logged as 1 and
                    // 2.01 s as 3.
                    sw.Stop();
                    ExecutionTimeSeconds = (int)Math.Ceiling(sw.Elapsed.TotalSeconds);
                    try
                    {
                        // The request and response are serialized with System.Text.Json and then
                        // re-indented with Newtonsoft; if re-indenting fails, the compact JSON is
                        // logged instead.
                        string _reqJson = String.Empty, _resJson = String.Empty;
                        _reqJson = JsonSerializer.Serialize<HotelSearchReqModel>(model);
                        _resJson = JsonSerializer.Serialize<HotelSearchResultModel>(result);
                        try
                        {
                            _reqJson = JToken.Parse(_reqJson).ToString(Formatting.Indented);
                            _resJson = JToken.Parse(_resJson).ToString(Formatting.Indented);
                        }
                        catch (Exception) { }

                        // The log is marked Success whenever IsSuccess is true, which includes
                        // status 102; failures inside logging are swallowed, so the response is
                        // still returned.
                        DBService.GenerateLog(_reqJson, _resJson, ExecutionTimeSeconds, result.IsSuccess ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Failed.ToString(), En_STP_Module.Hotel.ToString(), "WebService", ServiceName, result.IsSuccess ? "Successful" : "");
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                Dictionary<string, object> _WarningArray = new Dictionary<string, object>();
                result.IsSuccess = false;
                result.StatusCode = 404;
                result.Errors = new List<object>();
                _WarningArray.Add("ErrorMessage", "URL Not Found.");
                result.Errors.Add(_WarningArray);
            }
            HttpContext.Session.SetString(En_Session.IsHotelApiRQ.ToString(), "false");
            // Ok is returned on every path, so callers must read IsSuccess and StatusCode from the
            // body.
            return Ok(result);
        }

}
