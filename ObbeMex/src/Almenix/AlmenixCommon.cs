/*
 * Converts between the portal's flight models and the Almenix consolidator web service. Search
 * responses become priced offers. A chosen offer plus the passenger form becomes a pre-booking
 * request. Booking details become the stored itinerary and tickets. ToAirResult sets each offer's
 * ResultIndex to the consolidator FlightId, which PrepareBookFlight later sends back as the flight
 * to book, and both methods read the search criteria from the session for passenger quantities.
 * PrepareBookFlight and RefreshItinery write the updated AirResult back into the session
 * (RefreshItinery also writes the passenger form), and every catch block rethrows a plain
 * exception whose message comes from ErrorHandling.CustomErrorMessage, tagged with a stage such as
 * Build_Data, Communication or Deserialization.
 */
using System.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using TalviNex.SabreWebservices;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Utility;
using System.Reflection;
using TalviNex.SabreWebservices.Air;
using System.Xml.Serialization;
using System.ServiceModel;
using System.IO.Compression;
using ObbeMex.Air.Sabre;
using Microsoft.AspNetCore.Http;

namespace ObbeMex.Air.Almenix
{
    public static partial class AlmenixCommon
    {
        /// <summary>
        /// Builds the consolidator's PrepareBookFlights call from the passenger form and the chosen
        /// result, sends it, and applies any reported price change to objAirResult and the session.
        /// It needs SearchCriteria in the session and at least one passenger.
        /// </summary>
        public static AlmenixWS.PrepareBookFlights PrepareBookFlight(PassengerDetailsRequest objPax, AirResult objAirResult)
        {
            // Supplier cost of the offer before any buffer. With the buffer added it is sent as
            // the confirmed price, and without it it is compared with the price found in a 7001
            // message.
            decimal _totalPrice;
            // Whole seconds spent on the web call. It is passed to each DBService.GenerateLog
            // entry, in both the failure path and the success path.
            int _TimeTakenForEvents = 0;
            string _ExceptionMessage = string.Empty;
            // The timer runs only around the SOAP call. Both the success path and the
            // communication catch read it, so a failed call still logs how long it ran.
            Stopwatch _objEvntTmr = new Stopwatch();

            // Both objects exist from the start so that the logging in the communication catch can
            // read req.Request. req is created again once the request build begins, and res is
            // replaced by the response message.
            AlmenixWS.PrepareBookFlights req = new AlmenixWS.PrepareBookFlights();
            AlmenixWS.PrepareBookFlights res = new AlmenixWS.PrepareBookFlights();

            // The flag is cleared at the start, so it ends up true only when this call finds a
            // price rise.
            objAirResult.TF_IsProcessTermsExecuted = false;

            // The configured account is used both for the request body and for the SOAP client
            // credentials, unless the per-user branch below replaces it.
            var username = Shared.Value("Almenix_UserName");
            // The configured password is held encrypted in settings and is decrypted here with
            // Encryptions.Decrypt_AESString.
            var password = Encryptions.Decrypt_AESString(Shared.Value("Almenix_Password"));

            // Only the exact text "1" switches to the logged-in user's credentials.
            var _Consolidator_Application = Shared.Value("Consolidator_Application");

            _totalPrice = 0;
            // If the setting is missing it becomes "0", so no buffer is added. A value that is not
            // a number throws, and the error surfaces as a Build_Data error.
            var _BufferAmt = decimal.Parse(Shared.Value("Almenix_BufferAmt") ?? "0");
            // Buffered total that is sent as ConfirmedPrice after passing through PriceMultiply.
            decimal _BufferAmtTotal = 0;

            // Read from the session only after the request is built. It supplies the passenger
            // quantities used to share out a 7001 price difference.
            AirSearch _AirSearch;

            try
            {
                // INS lines count at NetPrice, and every other line counts at base fare plus tax.
                // Each is multiplied by PaxQty.
                objAirResult.PriceInfo.ToList().ForEach(x => { _totalPrice += (x.PaxType == En_PaxType.INS.ToString() ? x.NetPrice : x.OriginalBaseFare + x.OriginalTaxFare) * x.PaxQty; });
                // The buffer is added once per passenger for each leg. For example, a total of
                // 500, 2 passengers, a buffer of 5 and 2 legs gives 500 + 2*5*2 = 520.
                _BufferAmtTotal = _totalPrice + (objPax.PassengerDetails.Count * _BufferAmt) * objAirResult.AirResultFromTo.Count;

                req = new AlmenixWS.PrepareBookFlights();
                // When the consolidator application setting is "1" and a user is logged in, that
                // user's own credentials replace the configured ones, and they may be empty. The
                // same username and password are also used for the client credentials below.
                if (_Consolidator_Application == "1")
                {
                    // The logged-in user is read from the session twice. The second read fills
                    // _vw_Users with the same stored value.
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserLogin.ToString()) != null)
                    {
                        username = password = "";
                        MELTAFEN.Models.vw_Users _vw_Users = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserLogin.ToString());
                        if (_vw_Users != null)
                        {
                            username = _vw_Users.Almenix_Username;
                            password = _vw_Users.Almenix_Password;
                        }
                    }
                }
                // The body credentials and the client credentials always match, because both come
                // from the same two variables.
                req.Username = username;
                req.Password = password;

                req.LanguageCode = AlmenixWS.LanguageCode.EN;
                AlmenixWS.PrepareBookFlightsRequest parametrs = new AlmenixWS.PrepareBookFlightsRequest();

                // ResultIndex holds the FlightId that ToAirResult copied from the search response,
                // so the offer must come from that mapping.
                parametrs.FlightId = objAirResult.ResultIndex;
                parametrs.ClientIP = string.Empty;
                // The buffered total passes through PriceMultiply before it is sent. Prices read
                // back from the consolidator in this class pass through PriceDevide instead.
                parametrs.ConfirmedPrice = PriceMultiply(_BufferAmtTotal);
                // Enum.Parse here is case-sensitive, so Currency_Default must match a CurrencyCode
                // member exactly. Otherwise it throws, and the error surfaces as Build_Data.
                parametrs.ConfirmedCurrency = (AlmenixWS.CurrencyCode)Enum.Parse(typeof(AlmenixWS.CurrencyCode), Shared.Value("Currency_Default"));
                parametrs.ConfirmPossibleDuplicate = true;
                Regex rgx = new Regex("[^0-9]");


               // Every character that is not a digit is removed from the portal phone number
               // before it is sent.
               string dPhoneNo= rgx.Replace(TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Phone, "");
                // The customer is the first passenger in the form combined with the first portal
                // settings entry. An empty passenger list or an empty settings list throws here.
                // Gender is compared after ToLower, any value other than "female" becomes Male,
                // and a null gender throws.
                parametrs.CustomerInfo = new AlmenixWS.CustomerInfo
                {
                    CustomerId = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CompanyId.ToString(),
                    Sex = (objPax.PassengerDetails[0].Gender.ToLower() == "male" ? AlmenixWS.Sex.Male : (objPax.PassengerDetails[0].Gender.ToLower() == "female" ? AlmenixWS.Sex.Female : AlmenixWS.Sex.Male)),
                    FirstName = objPax.PassengerDetails[0].FirstName,
                    LastName = objPax.PassengerDetails[0].SurName,
                    CompanyName = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CompanyName,
                    Street = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                    Zip = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                    City = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    CountryCode = GetCountryCode(TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode),
                    PhoneCountry = "1",
                    PhoneArea = "234",
                    PhoneNumber = dPhoneNo,
                        Email = objPax.Email,
                    HouseNo = Shared.Value("Almenix_HouseNo") ?? ""
                };

                // The payment details come entirely from settings, not from the passenger form.
                AlmenixWS.PaymentInfo paymentinfo = new AlmenixWS.PaymentInfo();
                // This parse ignores case. A null setting value throws when ToString is called,
                // and that failure is reported as Build_Data.
                paymentinfo.PaymentCode = (AlmenixWS.PaymentCode)Enum.Parse(typeof(AlmenixWS.PaymentCode), Shared.Value("Almenix_Card_PaymentCode").ToString(), true);
                paymentinfo.Holder = Shared.Value("Almenix_Card_HolderName");
                paymentinfo.Number = Shared.Value("Almenix_Card_Number");
                paymentinfo.CVC = Shared.Value("Almenix_Card_CVC");
                // The setting key itself contains the text "(MM/YY)". The value is passed through
                // unchanged.
                paymentinfo.Expiry = Shared.Value("Almenix_Card_Expiry(MM/YY)");
                AlmenixWS.BillingAddress bAdd = new AlmenixWS.BillingAddress();
                // The billing country is a fixed enum member. It is not taken from the portal
                // settings or from the passenger.
                bAdd.CountryCode = AlmenixWS.CountryCode.AF;
                paymentinfo.BillingAddress = bAdd;
                parametrs.PaymentInfo = paymentinfo;

                int i = 0;
                List<AlmenixWS.Passenger> lstadult = new List<AlmenixWS.Passenger>();

                // Each form passenger becomes one Passenger in the same order, so PassengerInfo
                // lines up index by index with objPax.PassengerDetails.
                foreach (var item in objPax.PassengerDetails)
                {
                    AlmenixWS.Passenger passengeData = new AlmenixWS.Passenger();

                    // Types that are neither ADT nor CNN are sent as INFANT. This includes INS.
                    if (item.Type == En_PaxType.ADT)
                    { passengeData.Type = AlmenixWS.PaxType.ADULT; }
                    else if (item.Type == En_PaxType.CNN)
                    { passengeData.Type = AlmenixWS.PaxType.CHILD; }
                    else
                    { passengeData.Type = AlmenixWS.PaxType.INFANT; }

                    // Unlike the customer record above, here every gender other than "male"
                    // becomes Female.
                    passengeData.Sex = item.Gender.ToLower() == "male" ? AlmenixWS.Sex.Male : AlmenixWS.Sex.Female;
                    passengeData.FirstName = item.FirstName;
                    passengeData.LastName = item.SurName;
                    // Birth, issue and expiry dates all go through AlmenixDateFormat, so the three
                    // fields share one format.
                    passengeData.Birthday = AlmenixDateFormat(item.DateOfBirth);

                    // Only the first baggage entry is read. An empty, non-null list throws here.
                    if (item.PaxBaggage != null && item.PaxBaggage[0].BaggCode != "No Bag")
                    {
                        passengeData.BaggageCode = item.PaxBaggage[0].BaggCode.ToString();
                    }
                    // The document number goes into PassportNumber, while the dates, country and
                    // city go into PassportDetails, whose PassType is fixed to Passport.
                    passengeData.PassportNumber = item.DocumentNumber;
                    AlmenixWS.PassportDetails pasDetail = new AlmenixWS.PassportDetails();
                    pasDetail.PassType = AlmenixWS.PassType.Passport;
                    pasDetail.IssueDate = AlmenixDateFormat(item.DocumentIssueDate);
                    pasDetail.ExpiryDate = AlmenixDateFormat(item.DocumentExpireDate);
                    // GetCountryCode turns the form's nationality code into the service's
                    // CountryCode value. The same helper converts the portal country above.
                    pasDetail.CountryCode = GetCountryCode(item.DocumentNationalityCountry);
                    pasDetail.IssueCity = item.DocumentIssueCity;

                    passengeData.PassportDetails = pasDetail;
                    lstadult.Add(passengeData);
                    i++;
                }

                parametrs.PassengerInfo = lstadult.ToArray();

                req.Request = parametrs;
            }
            catch (Exception ex)
            {
                // Any failure while building is rethrown with the Build_Data tag, and nothing is
                // sent or logged. This includes missing settings, empty lists or bad enum text.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Build_Data, MethodBase.GetCurrentMethod(), ex, En_Provider.Almenix.ToString()));
            }

            // If no search criteria are stored, this is null. Only the 7001 path reads PaxType, so
            // only it fails on a null value, and that failure is reported as Deserialization.
            _AirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.SearchCriteria.ToString());
            try
            {
                // Timeout in seconds from settings, 60 when the setting is absent. It becomes the
                // TimeSpan given to the binding.
                int _FlightTimeoutSeconds = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
                TimeSpan tm = new TimeSpan(0, 0, _FlightTimeoutSeconds);

                BasicHttpBinding basicbinding = new BasicHttpBinding();
                // The binding the client actually uses comes from CommonServiceUtility and carries
                // the timeout.
                var BasicHttpBinding = CommonServiceUtility.GetBasicHttpBinding(tm);

                EndpointAddress ea = new EndpointAddress(Shared.Value("Almenix_URL"));

                // A new SOAP client is created for each call, pointed at the Almenix_URL endpoint.
                AlmenixWS.WebServiceSoapClient ServiceClient = new AlmenixWS.WebServiceSoapClient(BasicHttpBinding, ea);

                ServiceClient.ClientCredentials.UserName.UserName = username;
                ServiceClient.ClientCredentials.UserName.Password = password;
                _objEvntTmr.Start();



                // The request object is wrapped in the generated PrepareBookFlightsRequest1
                // message before the async call.
                Task<AlmenixWS.PrepareBookFlightsResponse1> eventResponse = ServiceClient.PrepareBookFlightsAsync(new AlmenixWS.PrepareBookFlightsRequest1(req));
                // This blocks on the async call. A fault shows up inside an AggregateException and
                // is logged as a Communication failure.
                var PrepareBookFlightsResponse = eventResponse.Result;

                // The timer stops only on success. The catch reads the elapsed time of a failed
                // call directly.
                _objEvntTmr.Stop();

                // The time is rounded up to whole seconds, so any call that takes time logs at
                // least 1.
                _TimeTakenForEvents = (int)Math.Ceiling(_objEvntTmr.Elapsed.TotalSeconds);

                // Only the SoapMessage payload is kept. The wrapper response is not used further.
                res = PrepareBookFlightsResponse.SoapMessage;
            }
            catch (Exception ex)
            {
                // The elapsed time is still logged for a failed call, and the log gets null in
                // place of a response.
                _TimeTakenForEvents = (int)Math.Ceiling(_objEvntTmr.Elapsed.TotalSeconds);
                DBService.GenerateLog(req.Request, null, _TimeTakenForEvents, En_ExecutionStatus.Failed.ToString(), En_STP_Module.Realtime.ToString(), En_Provider.Almenix.ToString(), req.GetType().Name, ex.Message, "", "", "");

                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Communication, MethodBase.GetCurrentMethod(), ex, En_Provider.Almenix.ToString()));
            }





            // Only a positive ErrorCode that also carries a message counts as an error; zero or a
            // null message continues as success.
            if (res.ErrorCode > 0 && res.ErrorMessage != null)
            {
                // Codes 4000 and 7001 are not treated as failures here; 7001 goes on to the
                // price-change handling below.
                if (res.ErrorCode != 4000 && res.ErrorCode != 7001)
                {
                    // IsFailed is set on the caller's object before logging and throwing, so the
                    // caller sees the flag even after catching the exception.
                    objAirResult.IsFailed = true;
                    // The logged and thrown text has the form "code,message", for example
                    // "1234,Some text".
                    _ExceptionMessage = string.Format("{0},{1}", res.ErrorCode, res.ErrorMessage);
                    DBService.GenerateLog(req.Request, res, _TimeTakenForEvents, En_ExecutionStatus.Failed.ToString(), En_STP_Module.Realtime.ToString(), En_Provider.Almenix.ToString(), req.GetType().Name, _ExceptionMessage, "", "", "");

                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Response, MethodBase.GetCurrentMethod(), new Exception(_ExceptionMessage), En_Provider.Almenix.ToString()));
                }
            }


            // This success log is written before any price handling. It covers responses with no
            // error, code 4000 and code 7001.
            DBService.GenerateLog(req.Request, res, _TimeTakenForEvents, En_ExecutionStatus.Successful.ToString(), En_STP_Module.Realtime.ToString(), En_Provider.Almenix.ToString(), req.GetType().Name, "Successful", "", "", "");


            try
            {
                // For every other non-failing code, the session is not touched and res is returned
                // as is.
                if (res.ErrorCode == 7001)
                {
                    // For 7001 the new price is taken from the next-to-last bracketed part of the
                    // message. Splitting "a [x] b [y]" on '[' gives "a ", "x] b ", "y]", so the
                    // element taken is "x] b ", and the trim leaves "x  b". A message with no '['
                    // leaves a single element, so the index becomes -1 and throws.
                    var x = res.ErrorMessage.ToString().Split('[');
                    string str = x[x.Length - 2];
                    var concatStr = str.Replace(']', ' ').Replace('[', ' ').Trim();
                    // The parsed price is compared with the total computed at the start, which
                    // covers all passenger types; the buffer is not part of this comparison.
                    if (PriceDevide(concatStr) != _totalPrice)
                    {
                        decimal difference = 0;
                        decimal dividedprice;
                        // The two checks leave difference as the absolute gap. For example, totals
                        // of 500 and 530 give 30 whichever one is larger.
                        if (PriceDevide(concatStr) > _totalPrice)
                        {
                            difference = PriceDevide(concatStr) - _totalPrice;
                        }
                        if (PriceDevide(concatStr) < _totalPrice)
                        {
                            difference = _totalPrice - PriceDevide(concatStr);
                        }
                        // The difference is split by the number of passengers of the types that
                        // have a non-zero quantity. For example, a difference of 30 with two
                        // adults and one child gives 10 per passenger.
                        var _totqty = _AirSearch.PaxType.Where(x => x.Type != En_PaxType.INS && x.Qty > 0).Sum(x => x.Qty);
                        // A _totqty of zero makes this decimal division throw, which is reported
                        // as Deserialization. This happens, for example, when every non-INS
                        // quantity is zero.
                        dividedprice = difference / _totqty;
                        // Price lines for INS and CHD_18_42 are not adjusted, yet they still count
                        // toward _totqty when they appear in the search with a quantity above
                        // zero.
                        foreach (var item in objAirResult.PriceInfo.Where(x => x.PaxType != En_PaxType.INS.ToString() && x.PaxType != En_PaxType.CHD_18_42.ToString() && x.PaxQty > 0))
                        {
                            // On a rise, the share is added to the line's price fields and the
                            // terms flag is set. On a drop, it is moved into markup and service
                            // fees, so the portal's price stays the same.
                            if (PriceDevide(concatStr) > _totalPrice)
                            {
                                // The flag is set on a rise as soon as any line is adjusted, so it
                                // stays true for the rest of the call.
                                objAirResult.TF_IsProcessTermsExecuted = true;
                                // Per-passenger fields rise by one share each, while NetPrice,
                                // which covers the whole line, rises by the share times PaxQty.
                                // With a share of 10 and PaxQty 2, EquivPrice, TotalPrice and
                                // OriginalBaseFare each gain 10 and NetPrice gains 20.
                                item.EquivPrice = item.EquivPrice + dividedprice;
                                item.OriginalEquivPrice = item.OriginalEquivPrice + dividedprice;
                                item.NetPrice = item.NetPrice + dividedprice * item.PaxQty;
                                item.TotalPrice = item.TotalPrice + dividedprice;
                                item.OriginalBaseFare = item.OriginalBaseFare + dividedprice;
                            }
                            if (PriceDevide(concatStr) < _totalPrice)
                            {
                                // On a drop, TotalPrice and NetPrice are left alone. For example,
                                // EquivPrice 100 with a share of 10 becomes 90, while MarkupFee
                                // and ServiceFee each become 10 higher.
                                item.EquivPrice = item.EquivPrice - dividedprice;
                                item.MarkupFee = item.MarkupFee + dividedprice;
                                item.ServiceFee = item.ServiceFee + dividedprice;
                            }
                        }
                        // The totals are rebuilt from the adjusted lines. Each line is added once
                        // per passenger in PaxQty, so a line with PaxQty 3 counts three times.
                        // NetPrice already covers PaxQty, so it is added once per line.
                        objAirResult.TaxFee = decimal.Zero;
                        // All five totals are zeroed before the rebuild, so earlier values on
                        // objAirResult do not carry over.
                        objAirResult.EquivPrice = decimal.Zero;
                        objAirResult.ServiceFee = decimal.Zero;
                        objAirResult.NetPrice = decimal.Zero;
                        objAirResult.TotalPrice = decimal.Zero;
                        // Every line of PriceInfo is included, INS and CHD_18_42 lines too, even
                        // though those were not adjusted.
                        objAirResult.PriceInfo.ToList().ForEach(x =>
                        {
                            // For example, a line with PaxQty 2 and TotalPrice 130 adds 260 to
                            // TotalPrice. A line with PaxQty 0 adds nothing to these four totals
                            // but still adds its NetPrice.
                            for (int j = 0; j < x.PaxQty; j++)
                            {
                                objAirResult.TaxFee += x.TaxFee;
                                objAirResult.EquivPrice += x.EquivPrice;
                                objAirResult.ServiceFee += x.ServiceFee;
                                objAirResult.TotalPrice += x.TotalPrice;

                            }
                            objAirResult.NetPrice += x.NetPrice;

                        });

                        // The payment-gateway service fee goes on top only after NetPrice has been
                        // rebuilt, so it is counted once.
                        if (objAirResult.PG_ServiceFee > 0)
                        {
                            objAirResult.NetPrice = objAirResult.NetPrice + objAirResult.PG_ServiceFee;
                        }


                        string _GroupType = "";
                        // The agent group is read only when a session agent is stored; otherwise
                        // _GroupType stays empty.
                        if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Consolidator_SessionAgent.ToString())))
                        {
                            var jsonStr = HttpContextHelper.Current.Session.GetString(En_Session.Consolidator_SessionAgent.ToString());
                            dynamic agentDetails = JsonConvert.DeserializeObject(jsonStr);
                            // The session value is parsed as dynamic JSON, and a missing GroupType
                            // key throws here.
                            _GroupType = agentDetails["GroupType"].Value;
                        }

                        // The adjusted result is stored in the session before the throw below, so
                        // a caller that catches the price-rise error can still read the new fares.
                        SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                        if (PriceDevide(concatStr) > _totalPrice)
                        {
                            string _ErrorTravelFusion = "";
                            // The agent group decides whether the B2B or the B2C re-issue message
                            // is shown. When there is no agent in the session, _GroupType stays
                            // empty and the B2C text is used.
                            if (_GroupType.ToUpper() == "SA" || _GroupType.ToUpper() == "TAC" || _GroupType.ToUpper() == "TAM" || _GroupType.ToUpper() == "SAC" || _GroupType.ToUpper() == "CRT" || _GroupType.ToUpper() == "CRA" || _GroupType.ToUpper() == "SAA" || _GroupType.ToUpper() == "CRC")
                                _ErrorTravelFusion = TalviNex.Resources.GetErrorResourceString("Error.TravelFusionReIssueMessage_B2B", true, objAirResult.Supplier);
                            else
                                _ErrorTravelFusion = TalviNex.Resources.GetErrorResourceString("Error.TravelFusionReIssueMessage_B2C", true, objAirResult.Supplier);

                            // The thrown error carries the resource text for the price rise and is
                            // tagged with the TravelPort provider name. The outer catch wraps it
                            // again.
                            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Response, MethodBase.GetCurrentMethod(), new Exception(_ErrorTravelFusion), En_Provider.TravelPort.ToString()));

                        }


                    }
                    // For 7001 with the same price or a drop, the result is stored in the session
                    // here. On a drop, it holds the shifted fees.
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                }
                // The returned response still carries ErrorCode 7001 or 4000 when those codes came
                // back, so a caller can inspect them.
                return res;

            }
            catch (Exception ex)
            {
                // Every exception in this block is wrapped together with its original exception,
                // so the price-rise message thrown above reaches the caller.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Deserialization, MethodBase.GetCurrentMethod(), ex, En_Provider.Almenix.ToString()));
            }
        }

        /// <summary>
        /// Maps search results to AirResult offers, one per flight, with ResultIndex set to the
        /// consolidator FlightId. If ErrorCode is 4000, an empty list is returned; if a non-4000
        /// response has no flights, null is returned.
        /// </summary>
        public static List<AirResult> ToAirResult(AlmenixWS.SearchFlights QuoteRS)
        {
            try
            {
                // The search criteria supply the passenger quantities for each fare line. If they
                // are missing, the first quantity lookup throws and is reported as
                // Deserialization.
                AirSearch _AirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.SearchCriteria.ToString());
                List<AirResult> lstAir = new List<AirResult>();
                var Response = QuoteRS.Response;
                string _Airlines_Name = "";
                // With code 4000 no flight is read at all, so the empty list goes straight to the
                // return.
                if (QuoteRS.ErrorCode != 4000)
                {
                    // Each flight becomes one offer. A null Response or a null Flights throws
                    // here.
                    foreach (var item in QuoteRS.Response.Flights.ToArray())
                    {
                        _Airlines_Name = "";
                        // AirResultId counts from 1 in response order. TBOSessionId keeps the
                        // consolidator's SearchFlightId on every offer of this search.
                        AirResult objAirResult = new AirResult()
                        {
                            AirResultId = lstAir.Count + 1,
                            TF_IsProcessTermsExecuted = false,
                            fzFareTypeId = 0,
                            fzFareType = "",
                            ClassList = new List<string>(),
                            Is_Refundable = false,
                            TBOSessionId = QuoteRS.Response.SearchFlightId,
                            Supplier = En_Provider.Almenix.ToString(),
                            Is_UCCF_Supported = false
                        };

                        #region Outbound

                        // Each offer gets its own list of directions: outbound first, then inbound
                        // when present.
                        objAirResult.AirResultFromTo = new List<AirResultFromTo>();
                        // The GMT times come from ToUniversalTime, which treats a time of
                        // unspecified kind as server local time.
                        AirResultFromTo _AirResultFromTo = new AirResultFromTo()
                        {
                            DepartureLocation = item.Outbound.DepCode,
                            DepartureDateTime = item.Outbound.DepDateTime,
                            DepartureDateTimeGMT = Convert.ToDateTime(item.Outbound.DepDateTime).ToUniversalTime(),
                            ArrivalLocation = item.Outbound.DestCode,
                            ArrivalDateTime = item.Outbound.ArrDateTime,
                            ArrivalDateTimeGMT = Convert.ToDateTime(item.Outbound.ArrDateTime).ToUniversalTime()
                        };
                        // Duration is expected as "H:M". A value without a colon throws an index
                        // error.
                        string[] str = item.Outbound.Duration.Split(':');
                        // For "2:35", both helpers receive 2 and 35. Convert.ToInt32 throws on
                        // parts that are not numbers.
                        _AirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]), "");
                        _AirResultFromTo.TimeInMins = DateTimeUtil.TimeInMin(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]), "");
                        // This is overwritten below by the comma-joined list of leg carriers.
                        _AirResultFromTo.AirlineCode = item.Outbound.CarCode;
                        var _Cabin = item.Outbound.FareClass;
                        // One cabin is worked out per direction from its FareClass and given to
                        // every leg in that direction.
                        var _SabreCabin = Shared.StpCabin(_Cabin.ToString());
                        _AirResultFromTo.FlightDetails = new List<FlightDetails>();
                        // Legs are kept in response order, which the connection time below relies
                        // on.
                        foreach (var stop in item.Outbound.Legs)
                        {
                            FlightDetails _FlightDetails = new FlightDetails()
                            {
                                DepartureLocation = stop.DepCode,
                                DepartureDateTime = stop.DepDateTime,
                                DepartureDateTimeGMT = Convert.ToDateTime(stop.DepDateTime).ToUniversalTime(),
                                ArrivalLocation = stop.DestCode,
                                ArrivalDateTime = stop.ArrDateTime,
                                ArrivalDateTimeGMT = Convert.ToDateTime(stop.ArrDateTime).ToUniversalTime()

                            };
                            if (_AirResultFromTo.FlightDetails != null && _AirResultFromTo.FlightDetails.Count > 0)
                            {
                                // The gap runs from the previous leg's arrival to this leg's
                                // departure, so the first leg has none.
                                _FlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(_AirResultFromTo.FlightDetails[_AirResultFromTo.FlightDetails.Count - 1].ArrivalDateTime, stop.DepDateTime);
                            }
                            _FlightDetails.FlightNo = stop.FlightNo;
                            // The booking class is fixed to "Y" for outbound legs. Inbound legs do
                            // not set it.
                            _FlightDetails.ResBookDesigCode = "Y";
                            _FlightDetails.AirlineCode = stop.CarCode.Trim(); ;
                            _FlightDetails.TP_Original_Terminal = "";
                            _FlightDetails.TP_Destination_Terminal = "";
                            _FlightDetails.FlightClass = _SabreCabin;
                            // ClassList keeps each distinct cabin once across both directions.
                            if (!objAirResult.ClassList.Contains(_SabreCabin))
                            {
                                objAirResult.ClassList.Add(_SabreCabin);
                            }
                            // This is a substring check on a comma-joined list, so a code that is
                            // contained in one already listed is skipped.
                            if (!_Airlines_Name.Contains(stop.CarCode.Trim()))
                            {
                                _Airlines_Name = _Airlines_Name + (string.IsNullOrEmpty(_Airlines_Name) ? "" : ",") + stop.CarCode.Trim();
                            }
                            _AirResultFromTo.FlightDetails.Add(_FlightDetails);
                        }
                        // For legs flown by "AB" and "CD", the list is "AB,CD", which marks the
                        // direction as multi-airline.
                        _AirResultFromTo.HasMultipleAirlines = _Airlines_Name.Contains(",");
                        _AirResultFromTo.AirlineCode = _Airlines_Name;

                        objAirResult.AirResultFromTo.Add(_AirResultFromTo);
                        // FareId is kept separately for each direction.
                        _AirResultFromTo.FareId = item.Outbound.FareId.ToString();

                        // Outbound fare lines are kept separate so they can be added to the
                        // inbound lines later.
                        List<PriceInfo> lstPriceinfo = new List<PriceInfo>();
                        // Taxes are split across all passengers except INS, infants included. If
                        // that count is zero, the decimal division throws.
                        int _TotalFareQty = _AirSearch.PaxType.Where(c => c.Type != En_PaxType.INS).Sum(x => x.Qty);
                        // For example, taxes of 90 after PriceDevide with two adults and one child
                        // give 30 on each fare line.
                        decimal dividedTaxes = PriceDevide(item.Outbound.Taxes) / _TotalFareQty;

                        // A line is added only for a fare above zero, in the order adult, child,
                        // infant.
                        if (item.Outbound.FareADT > 0)
                        {
                            PriceInfo _PriceInfo = new PriceInfo();
                            _PriceInfo.EquivPrice = PriceDevide(item.Outbound.FareADT);
                            _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                            // ServiceFee is set to the same tax share as TaxFee.
                            _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                            // This is the per-passenger total: a fare of 100 with a tax share of
                            // 30 gives 130.
                            _PriceInfo.TotalPrice = PriceDevide(item.Outbound.FareADT) + dividedTaxes;
                            _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                            _PriceInfo.OriginalTaxFare = dividedTaxes;
                            _PriceInfo.PaxType = En_PaxType.ADT.ToString();
                            // Single requires exactly one ADT entry in the search criteria. Zero
                            // entries or a duplicate throws.
                            _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.ADT).Qty;
                            // NetPrice covers the whole line, so 130 with PaxQty 2 gives 260.
                            _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                            lstPriceinfo.Add(_PriceInfo);
                            // PriceInfo is reassigned after each fare type is added, so it always
                            // holds every line so far.
                            objAirResult.PriceInfo = lstPriceinfo.ToArray();
                        }
                        if (item.Outbound.FareCHD > 0)
                        {
                            PriceInfo _PriceInfo = new PriceInfo();
                            _PriceInfo.EquivPrice = PriceDevide(item.Outbound.FareCHD);
                            _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                            _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                            _PriceInfo.TotalPrice = PriceDevide(item.Outbound.FareCHD) + dividedTaxes;
                            _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                            _PriceInfo.OriginalTaxFare = dividedTaxes;
                            _PriceInfo.PaxType = En_PaxType.CNN.ToString();
                            // Like the adult line, this requires exactly one CNN entry in the
                            // search criteria.
                            _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.CNN).Qty;
                            _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                            lstPriceinfo.Add(_PriceInfo);
                            objAirResult.PriceInfo = lstPriceinfo.ToArray();
                        }
                        if (item.Outbound.FareINF > 0)
                        {
                            PriceInfo _PriceInfo = new PriceInfo();
                            _PriceInfo.EquivPrice = PriceDevide(item.Outbound.FareINF);
                            _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                            _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                            _PriceInfo.TotalPrice = PriceDevide(item.Outbound.FareINF) + dividedTaxes;
                            _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                            _PriceInfo.OriginalTaxFare = dividedTaxes;
                            _PriceInfo.PaxType = En_PaxType.INF.ToString();
                            // Exactly one INF entry must exist. INS passengers, whom the tax split
                            // skips, get no fare line of their own.
                            _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.INF).Qty;
                            _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                            lstPriceinfo.Add(_PriceInfo);
                            objAirResult.PriceInfo = lstPriceinfo.ToArray();
                        }
                        #endregion

                        #region Inbound
                        // A one-way flight has no Inbound, and its outbound lines stand as the
                        // offer's prices.
                        if (item.Inbound != null)
                        {
                            // The carrier list restarts so that each direction gets its own
                            // AirlineCode.
                            _Airlines_Name = "";
                            _AirResultFromTo = new AirResultFromTo()
                            {
                                DepartureLocation = item.Inbound.DepCode,
                                DepartureDateTime = item.Inbound.DepDateTime,
                                DepartureDateTimeGMT = Convert.ToDateTime(item.Inbound.DepDateTime).ToUniversalTime(),
                                ArrivalLocation = item.Inbound.DestCode,
                                ArrivalDateTime = item.Inbound.ArrDateTime,
                                ArrivalDateTimeGMT = Convert.ToDateTime(item.Inbound.ArrDateTime).ToUniversalTime()
                            };
                            // The inbound duration needs the same "H:M" format as the outbound
                            // one.
                            string[] outstr = item.Inbound.Duration.Split(':');
                            _AirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(Convert.ToInt32(outstr[0]), Convert.ToInt32(outstr[1]), "");
                            _AirResultFromTo.TimeInMins = DateTimeUtil.TimeInMin(Convert.ToInt32(outstr[0]), Convert.ToInt32(outstr[1]), "");

                            // Overwritten below by the joined carrier list, as for outbound.
                            _AirResultFromTo.AirlineCode = item.Inbound.CarCode;
                             _Cabin = item.Inbound.FareClass;
                            _SabreCabin = Shared.StpCabin(_Cabin.ToString());
                            _AirResultFromTo.FlightDetails = new List<FlightDetails>();

                            foreach (var startOut in item.Inbound.Legs)
                            {
                                FlightDetails _FlightDetails = new FlightDetails()
                                {
                                    DepartureLocation = startOut.DepCode,
                                    DepartureDateTime = startOut.DepDateTime,
                                    DepartureDateTimeGMT = Convert.ToDateTime(startOut.DepDateTime).ToUniversalTime(),
                                    ArrivalLocation = startOut.DestCode,
                                    ArrivalDateTime = startOut.ArrDateTime,
                                    ArrivalDateTimeGMT = Convert.ToDateTime(startOut.ArrDateTime).ToUniversalTime()
                                };
                                if (_AirResultFromTo.FlightDetails != null && _AirResultFromTo.FlightDetails.Count > 0)
                                {
                                    _FlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(_AirResultFromTo.FlightDetails[_AirResultFromTo.FlightDetails.Count - 1].ArrivalDateTime, startOut.DepDateTime);
                                }
                                _FlightDetails.FlightNo = startOut.FlightNo;
                                _FlightDetails.AirlineCode = startOut.CarCode.Trim();
                                _FlightDetails.TP_Original_Terminal = "";
                                _FlightDetails.TP_Destination_Terminal = "";
                                _FlightDetails.FlightClass = _SabreCabin;

                                if (!objAirResult.ClassList.Contains(_SabreCabin))
                                {
                                    objAirResult.ClassList.Add(_SabreCabin);
                                }
                                if (!_Airlines_Name.Contains(startOut.CarCode.Trim()))
                                {
                                    _Airlines_Name = _Airlines_Name + (string.IsNullOrEmpty(_Airlines_Name) ? "" : ",") + startOut.CarCode.Trim();
                                }
                                _AirResultFromTo.FlightDetails.Add(_FlightDetails);
                            }
                            _AirResultFromTo.HasMultipleAirlines = _Airlines_Name.Contains(",");
                            _AirResultFromTo.AirlineCode = _Airlines_Name;

                            objAirResult.AirResultFromTo.Add(_AirResultFromTo);
                            _AirResultFromTo.FareId = item.Inbound.FareId.ToString();
                            // Inbound lines are built the same way, from the inbound fares and
                            // taxes.
                            List<PriceInfo> lstPriceinfoIn = new List<PriceInfo>();
                            // The count and tax split match the outbound ones, using the inbound
                            // taxes.
                            _TotalFareQty = _AirSearch.PaxType.Where(c => c.Type != En_PaxType.INS).Sum(x => x.Qty);
                            dividedTaxes = PriceDevide(item.Inbound.Taxes) / _TotalFareQty;

                            if (item.Inbound.FareADT > 0)
                            {
                                PriceInfo _PriceInfo = new PriceInfo();
                                _PriceInfo.EquivPrice = PriceDevide(item.Inbound.FareADT);
                                _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                                _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                                _PriceInfo.TotalPrice = _PriceInfo.EquivPrice + dividedTaxes;
                                _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                                _PriceInfo.OriginalTaxFare = dividedTaxes;
                                _PriceInfo.PaxType = En_PaxType.ADT.ToString();
                                _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.ADT).Qty;
                                _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                                lstPriceinfoIn.Add(_PriceInfo);
                                // Until the merge below, PriceInfo holds only inbound lines.
                                objAirResult.PriceInfo = lstPriceinfoIn.ToArray();
                            }
                            if (item.Inbound.FareCHD > 0)
                            {
                                PriceInfo _PriceInfo = new PriceInfo();
                                _PriceInfo.EquivPrice = PriceDevide(item.Inbound.FareCHD);
                                _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                                _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                                _PriceInfo.TotalPrice = PriceDevide(item.Inbound.FareCHD) + dividedTaxes;
                                _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                                _PriceInfo.OriginalTaxFare = dividedTaxes;
                                _PriceInfo.PaxType = En_PaxType.CNN.ToString();
                                _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.CNN).Qty;
                                _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                                lstPriceinfoIn.Add(_PriceInfo);
                                objAirResult.PriceInfo = lstPriceinfoIn.ToArray();
                            }
                            if (item.Inbound.FareINF > 0)
                            {
                                PriceInfo _PriceInfo = new PriceInfo();
                                _PriceInfo.EquivPrice = PriceDevide(item.Inbound.FareINF);
                                _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                                _PriceInfo.TaxFee = _PriceInfo.ServiceFee = dividedTaxes;
                                _PriceInfo.TotalPrice = PriceDevide(item.Inbound.FareINF) + dividedTaxes;
                                _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                                _PriceInfo.OriginalTaxFare = dividedTaxes;
                                _PriceInfo.PaxType = En_PaxType.INF.ToString();
                                _PriceInfo.PaxQty = _AirSearch.PaxType.Single(c => c.Type == En_PaxType.INF).Qty;
                                _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                                lstPriceinfoIn.Add(_PriceInfo);
                                objAirResult.PriceInfo = lstPriceinfoIn.ToArray();
                            }
                            // Outbound and inbound lines are summed by position. This assumes both
                            // directions produced the same fare types in the same order; otherwise
                            // the indexing throws or pairs lines of different types.
                            List<PriceInfo> lstPriceins = new List<PriceInfo>();
                            // If the outbound produced no lines, the loop does not run and
                            // PriceInfo keeps the inbound-only lines.
                            for (int j = 0; j < lstPriceinfo.Count; j++)
                            {
                                PriceInfo _PriceInfo = new PriceInfo();
                                // For example, outbound adult 100 with tax 30 and inbound adult 80
                                // with tax 20 give EquivPrice 180, TaxFee 50 and TotalPrice 230.
                                // With PaxQty 2, NetPrice is 460.
                                _PriceInfo.EquivPrice = lstPriceinfo[j].EquivPrice + lstPriceinfoIn[j].EquivPrice;
                                _PriceInfo.OriginalEquivPrice = _PriceInfo.EquivPrice;
                                _PriceInfo.TaxFee = _PriceInfo.ServiceFee = lstPriceinfo[j].TaxFee + lstPriceinfoIn[j].TaxFee;
                                _PriceInfo.TotalPrice = _PriceInfo.EquivPrice + _PriceInfo.TaxFee;
                                _PriceInfo.OriginalBaseFare = _PriceInfo.EquivPrice;
                                _PriceInfo.OriginalTaxFare = lstPriceinfo[j].TaxFee + lstPriceinfoIn[j].TaxFee;
                                _PriceInfo.PaxType = lstPriceinfo[j].PaxType;
                                // Type and quantity come from the outbound line at the same index.
                                _PriceInfo.PaxQty = lstPriceinfo[j].PaxQty;
                                _PriceInfo.NetPrice = _PriceInfo.TotalPrice * _PriceInfo.PaxQty;
                                lstPriceins.Add(_PriceInfo);
                                objAirResult.PriceInfo = lstPriceins.ToArray();
                            }
                        }
                        #endregion
                        // PrepareBookFlight sends this value back as FlightId.
                        objAirResult.ResultIndex = item.FlightId;
                        lstAir.Add(objAirResult);
                    }
                    if (lstAir.Count == 0)
                    {
                        return null;
                    }
                }
                return lstAir;
            }
            catch (Exception ex)
            {
                // Any mapping error is rethrown tagged as Deserialization.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Deserialization, MethodBase.GetCurrentMethod(), ex, En_Provider.Almenix.ToString()));
            }
        }
        /// <summary>
        /// Rebuilds the itinerary, the passengers and, unless IsOrderOnly is set, the tickets from
        /// the booking details, then stores both in the session. The passengers returned by the
        /// consolidator fill the entries already in the session, in order, and are added beyond them.
        /// </summary>
        public static void RefreshItinery(AlmenixWS.GetBookingDetails CommitResult, AirResult AirResult, bool IsOrderOnly)
        {
            try
            {
                // The stored form can be null. It is then created from scratch when the first
                // response passenger is read.
                PassengerDetailsRequest objPax = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                // Booked passenger count from the response's search parameters. It bounds how far
                // new form entries are added.
                int totalPax = CommitResult.Response.SearchFlightParams.NumADT + CommitResult.Response.SearchFlightParams.NumCHD + CommitResult.Response.SearchFlightParams.NumINF;
                // Index shared between the response passengers and the form entries.
                int j = 0;
                // The outbound booking status is used for every outbound leg and for every
                // passenger.
                string _BookingStatus = CommitResult.Response.BookFlightsResult.Outbound.BookingStatus.ToString();
                string _BookingCodeIN = "";
                string _BookingCodeOUT = CommitResult.Response.BookFlightsResult.Outbound.BookingCode;

                // The supplier and the airline name and code for each leg are fixed values here,
                // not read from the response.
                AirResult.Supplier = En_FlightSupplier.Lumo.ToString();
                // PNRNo is the outbound booking code even when an inbound booking code exists.
                AirResult.PNRNo = CommitResult.Response.BookFlightsResult.Outbound.BookingCode;
                // The itinerary is replaced, not merged, so earlier directions on AirResult are
                // dropped.
                AirResult.AirResultFromTo = new List<AirResultFromTo>();

                #region Outbound
                // Outbound details must exist. A response without them throws here, and the error
                // is reported as Deserialization.
                AlmenixWS.FlightDetail OutBoundFlight = CommitResult.Response.FlightDetails.Outbound;

                AirResultFromTo _AirResultFromTo = new AirResultFromTo()
                {
                    DepartureLocation = OutBoundFlight.DepCode,
                    DepartureDateTime = OutBoundFlight.DepDateTime,
                    DepartureDateTimeGMT = Convert.ToDateTime(OutBoundFlight.DepDateTime).ToUniversalTime(),
                    ArrivalLocation = OutBoundFlight.DestCode,
                    ArrivalDateTime = OutBoundFlight.ArrDateTime,
                    ArrivalDateTimeGMT = Convert.ToDateTime(OutBoundFlight.ArrDateTime).ToUniversalTime()
                };
                // Duration is split on ':' here too, so the "H:M" format is required.
                string[] _outDuration = OutBoundFlight.Duration.Split(':');
                _AirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(Convert.ToInt32(_outDuration[0]), Convert.ToInt32(_outDuration[1]), "");
                _AirResultFromTo.TimeInMins = DateTimeUtil.TimeInMin(Convert.ToInt32(_outDuration[0]), Convert.ToInt32(_outDuration[1]), "");
                // This value is overwritten just below by the fixed "PN".
                _AirResultFromTo.AirlineCode = OutBoundFlight.CarCode;

                var _Cabin = OutBoundFlight.FareClass;
                string _SabreCabin = Shared.StpCabin(_Cabin.ToString());

                _AirResultFromTo.AirlineName = "Almenix";
                _AirResultFromTo.AirlineCode = "PN";

                _AirResultFromTo.FlightDetails = new List<FlightDetails>();

                // Each leg gets the outbound booking code as both its system PNR and its airline
                // PNR.
                foreach (AlmenixWS.Leg outflights in OutBoundFlight.Legs)
                {
                    FlightDetails _FlightDetails = new FlightDetails()
                    {
                        DepartureLocation = outflights.DepCode,
                        DepartureDateTime = outflights.DepDateTime,
                        DepartureDateTimeGMT = Convert.ToDateTime(outflights.DepDateTime).ToUniversalTime(),
                        ArrivalLocation = outflights.DestCode,
                        ArrivalDateTime = outflights.ArrDateTime,
                        ArrivalDateTimeGMT = Convert.ToDateTime(outflights.ArrDateTime).ToUniversalTime(),
                        SystemPNRNo = _BookingCodeOUT,
                        AirlinePNRNo = _BookingCodeOUT
                    };
                    if (_AirResultFromTo.FlightDetails != null && _AirResultFromTo.FlightDetails.Count > 0)
                    {
                        _FlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(_AirResultFromTo.FlightDetails[_AirResultFromTo.FlightDetails.Count - 1].ArrivalDateTime, outflights.DepDateTime);
                    }
                    _FlightDetails.FlightNo = outflights.FlightNo;
                    _FlightDetails.AirlineCode = outflights.CarCode.Trim();
                    _FlightDetails.TP_Original_Terminal = "";
                    _FlightDetails.TP_Destination_Terminal = "";
                    _FlightDetails.FlightClass = _SabreCabin;
                    // Status and StatusCode both hold the booking status text.
                    _FlightDetails.Status = _BookingStatus;
                    _FlightDetails.StatusCode = _BookingStatus;

                    _AirResultFromTo.FlightDetails.Add(_FlightDetails);
                }

                // Because AirlineCode was just fixed to "PN", this is false.
                _AirResultFromTo.HasMultipleAirlines = _AirResultFromTo.AirlineCode.Contains(",");
                AirResult.AirResultFromTo.Add(_AirResultFromTo);
                #endregion

                #region Inbound

                // When inbound details exist, BookFlightsResult.Inbound must exist too, or reading
                // its booking code throws.
                if (CommitResult.Response.FlightDetails.Inbound != null)
                {
                    _BookingCodeIN = CommitResult.Response.BookFlightsResult.Inbound.BookingCode;
                    string _InBookingStatus = CommitResult.Response.BookFlightsResult.Inbound.BookingStatus.ToString();
                    // Inbound legs carry the inbound booking code and status instead of the
                    // outbound ones.
                    AlmenixWS.FlightDetail InBoundFlight = CommitResult.Response.FlightDetails.Inbound;
                    _AirResultFromTo = new AirResultFromTo()
                    {
                        DepartureLocation = InBoundFlight.DepCode,
                        DepartureDateTime = InBoundFlight.DepDateTime,
                        DepartureDateTimeGMT = Convert.ToDateTime(InBoundFlight.DepDateTime).ToUniversalTime(),
                        ArrivalLocation = InBoundFlight.DestCode,
                        ArrivalDateTime = InBoundFlight.ArrDateTime,
                        ArrivalDateTimeGMT = Convert.ToDateTime(InBoundFlight.ArrDateTime).ToUniversalTime()
                    };
                    string[] _InDuration = InBoundFlight.Duration.Split(':');
                    _AirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(Convert.ToInt32(_InDuration[0]), Convert.ToInt32(_InDuration[1]), "");
                    _AirResultFromTo.TimeInMins = DateTimeUtil.TimeInMin(Convert.ToInt32(_InDuration[0]), Convert.ToInt32(_InDuration[1]), "");
                    _AirResultFromTo.AirlineCode = InBoundFlight.CarCode;

                    _Cabin = InBoundFlight.FareClass;
                    _SabreCabin = Shared.StpCabin(_Cabin.ToString());
                    _AirResultFromTo.AirlineName = "Almenix";
                    _AirResultFromTo.AirlineCode = "PN";

                    _AirResultFromTo.FlightDetails = new List<FlightDetails>();

                    foreach (AlmenixWS.Leg inflights in InBoundFlight.Legs)
                    {
                        FlightDetails _FlightDetails = new FlightDetails()
                        {
                            DepartureLocation = inflights.DepCode,
                            DepartureDateTime = inflights.DepDateTime,
                            DepartureDateTimeGMT = Convert.ToDateTime(inflights.DepDateTime).ToUniversalTime(),
                            ArrivalLocation = inflights.DestCode,
                            ArrivalDateTime = inflights.ArrDateTime,
                            ArrivalDateTimeGMT = Convert.ToDateTime(inflights.ArrDateTime).ToUniversalTime(),
                            SystemPNRNo = _BookingCodeIN,
                            AirlinePNRNo = _BookingCodeIN
                        };
                        if (_AirResultFromTo.FlightDetails != null && _AirResultFromTo.FlightDetails.Count > 0)
                        {
                            _FlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(_AirResultFromTo.FlightDetails[_AirResultFromTo.FlightDetails.Count - 1].ArrivalDateTime, inflights.DepDateTime);
                        }
                        _FlightDetails.FlightNo = inflights.FlightNo;
                        _FlightDetails.AirlineCode = inflights.CarCode.Trim();
                        _FlightDetails.TP_Original_Terminal = "";
                        _FlightDetails.TP_Destination_Terminal = "";
                        _FlightDetails.FlightClass = _SabreCabin;
                        _FlightDetails.Status = _InBookingStatus;
                        _FlightDetails.StatusCode = _InBookingStatus;

                        _AirResultFromTo.FlightDetails.Add(_FlightDetails);
                    }

                    _AirResultFromTo.HasMultipleAirlines = _AirResultFromTo.AirlineCode.Contains(",");
                    AirResult.AirResultFromTo.Add(_AirResultFromTo);
                }
                #endregion

                // Response passengers are read in order and written over the form entries at the
                // same index.
                foreach (AlmenixWS.Passenger item in CommitResult.Response.PassengerInfo)
                {
                    if (objPax == null)
                    {
                        objPax = new PassengerDetailsRequest();
                    }
                    if (objPax.PassengerDetails == null)
                    {
                        objPax.PassengerDetails = new List<PassengerDetails>();
                    }
                    // A new entry is added only while j is under the booked passenger count.
                    // Beyond that, index j must already exist in the list, or an exception is
                    // thrown.
                    if (j <= totalPax - 1)
                    {
                        // When the form has no entry at index j yet, a blank one is added and
                        // filled below.
                        if (j >= objPax.PassengerDetails.Count)
                        {
                            objPax.PassengerDetails.Add(new PassengerDetails());
                        }
                        // The value "Almenix" here is temporary. AirLines is replaced by the
                        // joined carrier codes at the end.
                        objPax.AirLines = "Almenix";
                    }
                    // GetPaxType maps the service's type name back to the portal's passenger type.
                    objPax.PassengerDetails[j].Type = GetPaxType(item.Type.ToString());
                    // Title is cleared for every response passenger, so the names built below
                    // carry no title.
                    objPax.PassengerDetails[j].Title = "";
                    objPax.PassengerDetails[j].FirstName = item.FirstName.Trim();
                    objPax.PassengerDetails[j].SurName = item.LastName.Trim();
                    // DateOfBirth is parsed with Convert.ToDateTime from the service value.
                    objPax.PassengerDetails[j].DateOfBirth = Convert.ToDateTime(item.Birthday);
                    objPax.PassengerDetails[j].Gender = item.Sex.ToString();
                    // With IsOrderOnly set, only the type, names, birthday and gender are updated,
                    // and no ticket data is written.
                    if (IsOrderOnly == false)
                    {
                        // eTicketId counts from 1 in response order. Unlike the ticket number, it
                        // is not renumbered after the sort.
                        objPax.PassengerDetails[j].eTicketId = j + 1;
                        // The ticket number is the outbound booking code followed by a 1-based
                        // passenger index, for example "ABC-1". It is overwritten below after
                        // sorting.
                        objPax.PassengerDetails[j].eTicketNumber = (CommitResult.Response.BookFlightsResult.Outbound.BookingCode + "-" + (j + 1).ToString());
                        // Each passenger gets the outbound booking status.
                        objPax.PassengerDetails[j].StatusCode = _BookingStatus;
                        objPax.PassengerDetails[j].IATA_Number = "";
                        if (item.PassportDetails != null)
                        {
                            if (!string.IsNullOrEmpty(item.PassportDetails.CountryCode.ToString()))
                            {
                                objPax.PassengerDetails[j].DocumentNationalityCountry = item.PassportDetails.CountryCode.ToString();
                            }

                        }
                    }
                    j++;
                }

                // countADT drives the ticket numbers below.
                int countADT = 0;
                int countCHD = 0;
                // Passengers are sorted by the name of their type, so numbering follows that order
                // and not the order of the response.
                objPax.PassengerDetails = objPax.PassengerDetails.OrderBy(x => x.Type.ToString()).ToList();
                if (IsOrderOnly == false)
                {
                    int i;
                    foreach (var item in objPax.PassengerDetails)
                    {
                        // Numbering uses countADT, which rises once per passenger of any type.
                        // This gives "CODE-1", "CODE-2" and so on across everyone.
                        item.eTicketNumber = CommitResult.Response.BookFlightsResult.Outbound.BookingCode + "-" + (i = countADT + 1);
                        // DateOfIssue is the server's current time.
                        item.DateOfIssue = DateTime.Now;

                        item.IATA_Number = "";
                        // Existing tickets on the passenger are kept and the new one is appended,
                        // so running this again adds another ticket.
                        List<Ticket> lstTicket = item.PNR_Ticket_List != null ? item.PNR_Ticket_List : new List<Ticket>();

                        Ticket _Ticket = new Ticket();

                        // TicketNo is built the same way as eTicketNumber, so the two match for
                        // each passenger.
                        _Ticket.TicketNo = CommitResult.Response.BookFlightsResult.Outbound.BookingCode + "-" + (i = countADT + 1);
                        // The name is "Surname/Given" followed by the title, which is empty for
                        // passengers taken from the response.
                        _Ticket.PaxName = item.SurName + "/" + item.FirstName + item.Title;
                        _Ticket.Status = CommitResult.Response.BookFlightsResult.Outbound.BookingStatus.ToString();
                        // The issue date is today in the format TBODateFormat produces. It is
                        // copied into the ticket details below.
                        _Ticket.DateOfIssue = TBOUtility.TBODateFormat(Convert.ToDateTime(DateTime.Now));
                        if (_Ticket.TicketDetails == null)
                        {
                            // The details take the passenger's names and an empty flight list,
                            // which the segments below fill.
                            _Ticket.TicketDetails = new Ticket_Detail
                            {
                                FirstName = item.FirstName + " " + item.Title,
                                LastName = item.SurName,
                                Issue_Date = _Ticket.DateOfIssue,
                                IATA_Number = "",
                                Flight_List = new List<Flight>()
                            };
                        }
                        else
                        {
                            _Ticket.TicketDetails = _Ticket.TicketDetails;

                            _Ticket.TicketDetails.Flight_List = _Ticket.TicketDetails.Flight_List;
                        }

                        List<Flight> lstFlight = new List<Flight>();

                        // The outbound segments are built first and the inbound ones are appended,
                        // with true passed for outbound and false for inbound.
                        lstFlight = GetAlmenixFlightList(CommitResult.Response.FlightDetails.Outbound, CommitResult, item, true);

                        if (CommitResult.Response.FlightDetails.Inbound != null)
                        {
                            lstFlight.AddRange(GetAlmenixFlightList(CommitResult.Response.FlightDetails.Inbound, CommitResult, item, false));
                        }




                        // With more than one flight, segments that have no baggage take the first
                        // baggage value found, so each segment shows a baggage allowance.
                        if (lstFlight != null && lstFlight.Count > 0)
                        {
                            // The fill runs only with two or more segments, since a single segment
                            // has nothing to copy from.
                            if (lstFlight.Count > 1)
                            {
                                //To Set Baggage string
                                if (lstFlight.Where(p => p.baggage != null).Any())
                                {
                                    // The first non-null baggage value in segment order is copied
                                    // into every segment whose baggage is null or empty.
                                    string baggagetype = lstFlight.Where(q => q.baggage != null).FirstOrDefault().baggage;
                                    lstFlight.Where(r => string.IsNullOrEmpty(r.baggage)).ToList().ForEach(p => { p.baggage = baggagetype; });
                                }

                            }
                            // Segments are added to the ticket only when at least one exists.
                            _Ticket.TicketDetails.Flight_List.AddRange(lstFlight);
                        }

                        lstTicket.Add(_Ticket);
                        item.PNR_Ticket_List = lstTicket;
                        // countADT moves on once per passenger, so the next ticket gets the next
                        // number.
                        countADT++;
                        countCHD++;
                    }
                }
                List<string> lstAirlines1 = new List<string>();
                // The carrier codes of all segments are collected without duplicates into one
                // comma-separated string.
                AirResult.AirResultFromTo.ForEach(x => { x.FlightDetails.ForEach(y => { if (!lstAirlines1.Contains(y.AirlineCode.ToString())) { lstAirlines1.Add(y.AirlineCode); } }); });
                // This replaces the earlier "Almenix" value with the distinct segment carriers,
                // for example "AB,CD".
                objPax.AirLines = string.Join(",", lstAirlines1);

                // Both the passenger form and the itinerary are written back, so the session then
                // holds the rebuilt values.
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPax);
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), AirResult);
            }
            catch (Exception ex)
            {

                // Any error is rethrown tagged as Deserialization, including missing booking or
                // inbound data.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Deserialization, MethodBase.GetCurrentMethod(), ex, En_Provider.Almenix.ToString()));
            }
        }
    }
}
