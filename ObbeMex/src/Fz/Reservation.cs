/*
 * Builds reservation requests for the Fz reservation web service, sends them over a
 * BasicHttpBinding client and records each call through DBService.GenerateLog. Every request
 * carries the security GUID (sent as both GUID and token), the login name and the password from
 * the AirSearch object given to the constructor, so all methods work against that one session.
 * retriveSummaryPNR turns passenger details and a priced air result into a summary request with
 * persons, contacts, segments with special services and a zero-amount invoice payment, and it
 * throws when the reply reports an exception code above zero. AssessAgencyTransactionFees and
 * createPnr build smaller requests and pass them to Call, which logs the outcome but returns the
 * reply either way.
 */
#region using

using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using static ZentaVik.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text.RegularExpressions;

using Request = ObbeMex.SalamAirReservation.Request;
using RequestCommon = ObbeMex.SalamAirReservation.Request;
using Response = ObbeMex.SalamAirReservation.Request;

using Client = ObbeMex.SalamAirReservation.Request;

#endregion

namespace ObbeMex.Air.Fz
{
    public class Reservation
    {

        /// <summary>
        /// Session source for every request: its fz member supplies SecurityGUID, LoginName,
        /// LoginPwd and IATAN_No.
        /// </summary>
        private TalviNex.SabreWebservices.AirSearch objSearch;

        /// <summary>
        /// Stores the search object; nothing else is set up here, so each call reads the session
        /// values from it at send time.
        /// </summary>
        public Reservation(ref TalviNex.SabreWebservices.AirSearch objAirSearch)
        {
            objSearch = objAirSearch;
        }

        /// <summary>The agency's transaction fees for the reservation held under the session's security GUID.</summary>
        public Response.ViewPNR AssessAgencyTransactionFees()
        {
            // A missing or empty Currency_Default setting falls back to
            // OBVATOStaticData.Currency_Default.
            string currencyCode = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
            // The Enum.Parse in this initializer is case-sensitive and throws ArgumentException
            // when the currency code matches no enum name. That happens before Call runs, so such
            // a failure is neither logged nor wrapped.
            Request.AssessAgencyTransactionFees objRequest = new Request.AssessAgencyTransactionFees
            {
                SecurityGUID = objSearch.fz.SecurityGUID,
                SecurityToken = objSearch.fz.SecurityGUID,
                CarrierCodes = new RequestCommon.CarrierCode[] { new RequestCommon.CarrierCode { AccessibleCarrierCode = Fz.Shared.CarrierCode } },
                ClientIPAddress = string.Empty,
                HistoricUserName = objSearch.fz.LoginName,
                Currency = (RequestCommon.EnumerationsCurrencyCodeTypes)Enum.Parse(typeof(RequestCommon.EnumerationsCurrencyCodeTypes), currencyCode),
            };
            // Call blocks on the async proxy method through Result.
            return Call(objRequest, c => c.AssessAgencyTransactionFeesAsync(objRequest).Result);
        }

        /// <summary>Commits the reservation held under the session's security GUID (ActionType e.g. "SaveReservation").</summary>
        public Response.ViewPNR createPnr(string ActionType)
        {
            // ActionType must be the exact name of a CreatePNR.ActionTypes member, or Enum.Parse
            // throws before anything is sent or logged.
            Request.CreatePNR objRequest = new Request.CreatePNR
            {
                SecurityGUID = objSearch.fz.SecurityGUID,
                SecurityToken = objSearch.fz.SecurityGUID,
                CarrierCodes = new RequestCommon.CarrierCode[] { new RequestCommon.CarrierCode { AccessibleCarrierCode = Fz.Shared.CarrierCode } },
                ClientIPAddress = string.Empty,
                HistoricUserName = objSearch.fz.LoginName,
                ActionType = (Request.CreatePNR.ActionTypes)Enum.Parse(typeof(Request.CreatePNR.ActionTypes), ActionType),
            };
            // The reply is returned even when it carries an error code, so the caller has to
            // inspect Exceptions itself.
            return Call(objRequest, c => c.CreatePNRAsync(objRequest).Result);
        }

        /// <summary>Sends one request to Fz_ReservationURL and logs it as retriveSummaryPNR does.</summary>
        private Response.ViewPNR Call(object objRequest, Func<Client.ConnectPoint_ReservationClient, Response.ViewPNR> send)
        {
            // Shared send path: it builds a fresh client per call, times only the service call and
            // logs the request and response under the request's type name.
            Stopwatch stopWatch = new Stopwatch();
            Response.ViewPNR objResponse;
            int duration;
            try
            {
                // Timeout comes from MISC_FlightTimeoutSeconds, defaulting to 60 seconds, and is
                // applied through CommonServiceUtility's binding.
                int timeoutSeconds = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
                BasicHttpBinding binding = Air.Fz.CommonServiceUtility.GetBasicHttpBinding(new TimeSpan(0, 0, timeoutSeconds));
                Client.ConnectPoint_ReservationClient objClient = new Client.ConnectPoint_ReservationClient(binding, new EndpointAddress(Shared.Value("Fz_ReservationURL")));
                objClient.ClientCredentials.UserName.UserName = objSearch.fz.LoginName;
                objClient.ClientCredentials.UserName.Password = objSearch.fz.LoginPwd;
                // Timing starts only after the client is built, so setup time is excluded. A
                // failure before this point leaves Elapsed at zero and logs a duration of 0.
                stopWatch.Start();
                objResponse = send(objClient);
                stopWatch.Stop();
                // Seconds are rounded up: a reply after 0.2 s is logged as 1, after 2.01 s as 3.
                duration = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
            }
            catch (Exception ex)
            {
                // Because send uses Task.Result, a service fault usually arrives as an
                // AggregateException, and its message is what gets logged here.
                duration = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                DBService.GenerateLog(objRequest, null, duration, TalviNex.En_ExecutionStatus.General.ToString(), TalviNex.En_STP_Module.Air.ToString(), TalviNex.En_Provider.FlyDubai.ToString(), objRequest.GetType().Name, ex.Message);
                // The failure is rethrown as a plain Exception whose message is built by
                // ErrorHandling with the ApiResponse type, so callers see no typed service fault.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ApiResponse, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.FlyDubai.ToString()));
            }
            // Only the first entry of Exceptions is read; the text takes the form
            // "source,code,description".
            string errorCode = $"{objResponse.Exceptions[0].ExceptionSource},{objResponse.Exceptions[0].ExceptionCode},{objResponse.Exceptions[0].ExceptionDescription}";
            // Status is General when that first code is above zero and Success otherwise. Unlike
            // retriveSummaryPNR, nothing is thrown for an error code.
            DBService.GenerateLog(objRequest, objResponse, duration, (objResponse.Exceptions[0].ExceptionCode > 0 ? TalviNex.En_ExecutionStatus.General : TalviNex.En_ExecutionStatus.Success).ToString(), TalviNex.En_STP_Module.Air.ToString(), TalviNex.En_Provider.FlyDubai.ToString(), objRequest.GetType().Name, objResponse.Exceptions[0].ExceptionCode > 0 ? errorCode : "Successful");
            return objResponse;
        }

        /// <summary>
        /// Works in three stages. The first try builds the request and rewraps any failure as a
        /// Parser error. The second try sends it and rewraps failures as ApiResponse. Finally, a
        /// reply with an error code is logged and thrown as a Concurrency error. As a side effect,
        /// each PassengerDetails in objPax gets its PersonOrgID overwritten.
        /// </summary>
        public Response.ViewPNR retriveSummaryPNR(TalviNex.SabreWebservices.PassengerDetailsRequest objPax, TalviNex.SabreWebservices.AirResult objAirResult)
        {
            int duration = 0;
            string errorCode = "";
            Stopwatch stopWatch = new Stopwatch();
            Request.SummaryPNR objRequest = new Request.SummaryPNR();
            Response.ViewPNR objResponse = new Response.ViewPNR();
            int intTimeout = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
            // When set, this address replaces the passenger's email in each person's email
            // contact, but not in the reservation-level contact.
            string strNotificationEmail = Shared.Value("Fz_NotificationEmail");
            string currencyCode = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
            try
            {
                // Parsed inside the try, so an unknown currency code surfaces as a Parser error
                // rather than an ArgumentException.
                RequestCommon.EnumerationsCurrencyCodeTypes enumerationsCurrencyCode = (RequestCommon.EnumerationsCurrencyCodeTypes)Enum.Parse(typeof(RequestCommon.EnumerationsCurrencyCodeTypes), currencyCode);
                objRequest = new Request.SummaryPNR();
                objRequest.SecurityGUID = objSearch.fz.SecurityGUID;

                RequestCommon.CarrierCode carrierCode = new RequestCommon.CarrierCode();
                carrierCode.AccessibleCarrierCode = Fz.Shared.CarrierCode;
                objRequest.CarrierCodes = new RequestCommon.CarrierCode[] { carrierCode };

                objRequest.ClientIPAddress = string.Empty;
                objRequest.HistoricUserName = objSearch.fz.LoginName;
                objRequest.ActionType = Request.SummaryPNR.ActionTypes.GetSummary;
                objRequest.ReservationInfo = new RequestCommon.ReservationInfo
                {
                    SeriesNumber = "299",
                    ConfirmationNumber = ""
                };
                objRequest.SecurityToken = objSearch.fz.SecurityGUID;
                objRequest.CarrierCurrency = enumerationsCurrencyCode;
                objRequest.DisplayCurrency = enumerationsCurrencyCode;
                objRequest.IATANum = objSearch.fz.IATAN_No;
                objRequest.User = objSearch.fz.LoginName;
                objRequest.ReceiptLanguageID = "1";
                objRequest.PromoCode = string.Empty;
                objRequest.ExternalBookingID = string.Empty;

                // Keeps at most the last 12 characters of the joined phone parts. For example,
                // "001" + "23" + "456789012" is 14 characters and becomes "123456789012", while
                // shorter strings pass through unchanged. A null part counts as empty in the
                // concatenation.
                var phone = objPax.Phone_CountryCode + objPax.Phone_AreaCode + objPax.Phone_PhoneNumber;
                string reversedString = new string(phone.Reverse().Take(12).Reverse().ToArray());

                // Removes every non-digit from the first portal setting's phone, e.g. "+1 (555)
                // 010" becomes "1555010".
                Regex rgx = new Regex("[^0-9]");
                string phone_No = rgx.Replace(OBVATOStaticData.ST_PORTAL_SETTINGS[0].Phone, "");

                // The reservation address is the agency's, from the first portal setting; CityName
                // fills both City and State.
                objRequest.Address = new Request.Address
                {
                    Address1 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                    Address2 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                    City = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    State = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    Postal = OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                    Country = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryName,
                    CountryCode = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode,
                    AreaCode = "na",
                    PhoneNumber = phone_No,
                    Display = "na"
                };

                List<Request.Person> lstPersons = new List<Request.Person>();

                // List order matters. Person IDs, the primary passenger and infant pairing all
                // depend on the position of each passenger in PassengerDetails.
                foreach (PassengerDetails pax in objPax.PassengerDetails)
                {
                    int PTCID;
                    // ADT maps to 1, CHD to 6, and every other type, INF included, to 5. The
                    // infant pairing below relies on these values through the PTC strings "1" and
                    // "5".
                    if (pax.Type == En_PaxType.ADT)
                        PTCID = 1;
                    else if (pax.Type == En_PaxType.CHD)
                        PTCID = 6;
                    else
                        PTCID = 5;

                    Request.Person objPerson = new Request.Person();
                    // Negative IDs count down from -215 (first -215, second -216, …). They are
                    // written back to pax so the special-service loop can attach each service to
                    // the same person, which means this loop must run before the segment loop.
                    objPerson.PersonOrgID = pax.PersonOrgID = -215 - lstPersons.Count;
                    objPerson.FirstName = pax.FirstName;
                    objPerson.MiddleName = string.Empty;
                    objPerson.LastName = pax.SurName;
                    // An unset birth date sends -214. Otherwise age is taken from
                    // DateTimeUtil.YearsDifference measured at the arrival time of the last flight
                    // of the last leg.
                    objPerson.Age = pax.DateOfBirth == default(DateTime) ? -214
                        : DateTimeUtil.YearsDifference(objAirResult.AirResultFromTo.Last().FlightDetails.Last().ArrivalDateTime, pax.DateOfBirth);
                    objPerson.DOB = Shared.FzDate(pax.DateOfBirth);
                    // Compared after ToLower, so "Male" and "MALE" both match; any other text
                    // becomes Unspecified.
                    objPerson.Gender = pax.Gender.ToLower() == "male" ? RequestCommon.EnumerationsGenderTypes.Male
                        : pax.Gender.ToLower() == "female" ? RequestCommon.EnumerationsGenderTypes.Female
                        : RequestCommon.EnumerationsGenderTypes.Unspecified;
                    objPerson.Title = pax.Title;
                    objPerson.NationalityLaguageID = 1;
                    objPerson.RelationType = RequestCommon.EnumerationsRelationshipTypes.Self;
                    objPerson.WBCID = 1;
                    objPerson.PTCID = PTCID;
                    objPerson.PTC = PTCID.ToString();

                    // Each infant goes to an adult already in the list whose ID no earlier "5"
                    // person has claimed. The loop does not break, so the last free adult wins.
                    // With adults -215 and -216, the first infant gets -216 and the second -215.
                    // With no free adult, or when infants come before adults, the value stays
                    // -215.
                    if (pax.Type == En_PaxType.INF)
                    {
                        int TravelwithPersonOrgID = -215;
                        foreach (Request.Person objper in lstPersons.Where(x => x.PTC == "1"))
                        {
                            if (!lstPersons.Any(x => x.PTC == "5" && x.TravelsWithPersonOrgID == objper.PersonOrgID))
                            {
                                TravelwithPersonOrgID = objper.PersonOrgID;
                            }
                        }
                        objPerson.TravelsWithPersonOrgID = TravelwithPersonOrgID;
                    }
                    else
                    {
                        // The first person travels with itself; everyone after travels with the
                        // primary passenger, which is always the first person added.
                        objPerson.TravelsWithPersonOrgID = lstPersons.Count == 0 ? objPerson.PersonOrgID : lstPersons.FirstOrDefault(x => x.IsPrimaryPassenger).PersonOrgID;
                    }
                    objPerson.RedressNumber = "na";
                    objPerson.KnownTravelerNumber ="na";
                    objPerson.MarketingOptIn = true;
                    objPerson.UseInventory = false;
                    objPerson.Address = new Request.Address()
                    {
                        Address1 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                        Address2 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                        City = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                        State = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                        Postal = OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                        Country = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryName,
                        CountryCode = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode,
                        AreaCode = "na",
                        PhoneNumber = phone_No,
                        Display = "na"
                    };

                    objPerson.Company = "na";
                    objPerson.Comments = "na";
                    // Empty passport number or nationality is sent as "na".
                    objPerson.Passport = !string.IsNullOrEmpty(pax.DocumentNumber) ? pax.DocumentNumber : "na";
                    objPerson.Nationality = !string.IsNullOrEmpty(pax.DocumentNationalityCountry) ? pax.DocumentNationalityCountry : "na";

                    if (!string.IsNullOrEmpty(pax.MembershipID))
                    {
                        objPerson.FrequentFlyerNumber = pax.MembershipID;
                    }
                    objPerson.ProfileId = -2147483648;
                    // Set after TravelsWithPersonOrgID is chosen, which is why the first person's
                    // branch above uses its own ID instead of searching the list.
                    objPerson.IsPrimaryPassenger = lstPersons.Count == 0 ? true : false;

                    Request.ContactInfo objEmailContactInfo = new Request.ContactInfo();
                    // Contact IDs are the person ID times ten minus 1, 2 or 3. The first person
                    // gets -2151, -2152 and -2153, the second -2161, -2162 and -2163.
                    objEmailContactInfo.ContactID = ((-215 - lstPersons.Count) * 10) - 1;
                    objEmailContactInfo.PersonOrgID = -215 - lstPersons.Count;
                    objEmailContactInfo.ContactField = !string.IsNullOrEmpty(strNotificationEmail) ? strNotificationEmail : objPax.Email;
                    objEmailContactInfo.ContactType = RequestCommon.EnumerationsContactTypes.Email;
                    objEmailContactInfo.Extension = "na";
                    objEmailContactInfo.CountryCode = "na";
                    objEmailContactInfo.AreaCode = "na";
                    // The trimmed phone also fills the email contact's PhoneNumber.
                    objEmailContactInfo.PhoneNumber = reversedString;
                    objEmailContactInfo.Display = "na";
                    objEmailContactInfo.PreferredContactMethod = true;

                    Request.ContactInfo objMobilContactInfo = new Request.ContactInfo();
                    objMobilContactInfo.ContactID = ((-215 - lstPersons.Count) * 10) - 2;
                    objMobilContactInfo.PersonOrgID = -215 - lstPersons.Count;
                    objMobilContactInfo.ContactField = reversedString;
                    objMobilContactInfo.ContactType = RequestCommon.EnumerationsContactTypes.MobilePhone;
                    objMobilContactInfo.Extension = "na";
                    objMobilContactInfo.CountryCode = objPax.Phone_CountryCode;
                    objMobilContactInfo.AreaCode = objPax.Phone_AreaCode;
                    objMobilContactInfo.PhoneNumber = reversedString;
                    objMobilContactInfo.Display = "na";
                    objMobilContactInfo.PreferredContactMethod = false;

                    Request.ContactInfo objHomePhoneContactInfo = new Request.ContactInfo();
                    objHomePhoneContactInfo.ContactID = ((-215 - lstPersons.Count) * 10) - 3;
                    objHomePhoneContactInfo.PersonOrgID = -215 - lstPersons.Count;
                    objHomePhoneContactInfo.ContactField = reversedString;
                    objHomePhoneContactInfo.ContactType = RequestCommon.EnumerationsContactTypes.HomePhone;
                    objHomePhoneContactInfo.Extension = "na";
                    objHomePhoneContactInfo.CountryCode = objPax.Phone_CountryCode;
                    objHomePhoneContactInfo.AreaCode = objPax.Phone_AreaCode;
                    objHomePhoneContactInfo.PhoneNumber = reversedString;
                    objHomePhoneContactInfo.Display = "na";
                    objHomePhoneContactInfo.PreferredContactMethod = false;

                    // Every person carries three contacts: email (the preferred one), mobile and
                    // home phone.
                    objPerson.ContactInfos = new Request.ContactInfo[] { objEmailContactInfo, objMobilContactInfo, objHomePhoneContactInfo };

                    lstPersons.Add(objPerson);
                }

                objRequest.Passengers = lstPersons.ToArray();

                // With no passengers, FirstOrDefault returns null and the dereference throws,
                // which is reported as a Parser error.
                int PersonOrgID = lstPersons.FirstOrDefault(x => x.IsPrimaryPassenger).PersonOrgID;
                objRequest.ContactInfos = new Request.ContactInfo[] {
                    new Request.ContactInfo {
                        // Appends "1" to the ID's text: -215 becomes "-2151", giving the same
                        // ContactID as the first person's email contact.
                        ContactID = Convert.ToInt32(PersonOrgID.ToString() + "1"),
                        PersonOrgID = PersonOrgID,
                        ContactField = objPax.Email,
                        ContactType = RequestCommon.EnumerationsContactTypes.Email,
                        Extension = "na",
                        CountryCode = "na",
                        AreaCode = "na",
                        PhoneNumber = "na",
                        Display = "na",
                        PreferredContactMethod = true
                    }
                };
                List<Request.Segment> lstSegments = new List<Request.Segment>();

                int tripIndex = 0;
                // One segment is built per leg, in the order of AirResultFromTo, and tripIndex
                // tracks that position.
                foreach (AirResultFromTo objAirResultFromTo in objAirResult.AirResultFromTo)
                {
                    Request.Segment objSegment = new Request.Segment();
                    // -215 is the ID the passenger loop assigned to the first person.
                    objSegment.PersonOrgID = -215;
                    objSegment.FareInformationID = objAirResultFromTo.fzFareInfoId;
                    objSegment.MarketingCode = "na";
                    objSegment.StoreFrontID = "na";

                    var lstssr = new List<Request.SpecialService>();
                    foreach (var pax in objPax.PassengerDetails)
                    {
                        // The first leg uses FzSSRcode1 and every later leg FzSSRcode2, so a third
                        // leg would repeat the second leg's code.
                        string FzSSRCode = tripIndex == 0 ? pax.FzSSRcode1 : pax.FzSSRcode2;
                        if (!string.IsNullOrEmpty(FzSSRCode))
                        {
                            Request.SpecialService objService = new Request.SpecialService();
                            objService.LogicalFlightID = objAirResult.AirResultFromTo[tripIndex].LFID;
                            objService.PersonOrgID = pax.PersonOrgID;
                            objService.SSRCategory = 99;
                            objService.ServiceID = 0;
                            objService.CurrencyCode = enumerationsCurrencyCode;
                            objService.OverrideAmount = true;
                            objService.DepartureDate = Shared.FzDate(objAirResult.AirResultFromTo[tripIndex].DepartureDateTime);
                            // Single throws when the leg's extra services contain no match, or
                            // more than one match, for the code. That aborts the build as a Parser
                            // error.
                            var obj = objAirResult.AirResultFromTo[tripIndex].listExtraServices.Single(s => s.SSRcode == FzSSRCode);
                            objService.Amount = obj.Amount;
                            objService.CodeType = obj.SSRcode;
                            objService.ChargeComment = obj.SSRcode;
                            objService.ServiceID = obj.ServiceID;
                            lstssr.Add(objService);
                        }
                    }
                    objSegment.SpecialServices = lstssr.ToArray();
                    // An empty array is sent rather than null.
                    objSegment.Seats = new Request.Seat[] { };
                    lstSegments.Add(objSegment);
                    tripIndex++;
                }
                objRequest.Segments = lstSegments.ToArray();

                // One invoice-method payment with zero amount, exchange rate 1 and fixed
                // placeholder card fields is always attached.
                Request.Payment objPay = new Request.Payment();
                objPay.ReservationPaymentID = Int32.MinValue;
                objPay.CompanyName = string.Empty;
                // Payer name comes from the first passenger in PassengerDetails, not from the
                // primary-passenger lookup.
                objPay.FirstName = objPax.PassengerDetails[0].FirstName;
                objPay.LastName = objPax.PassengerDetails[0].SurName;
                objPay.CardType = string.Empty;
                objPay.CardHolder = string.Empty;
                objPay.PaymentCurrency = enumerationsCurrencyCode;
                objPay.ISOCurrency = 1;
                objPay.PaymentAmount = decimal.Zero;
                objPay.PaymentMethod = RequestCommon.EnumerationsPaymentMethodTypes.INVC;
                objPay.CardNum = string.Empty;
                objPay.CVCode = string.Empty;
                objPay.ExpirationDate = Shared.FzDate(new DateTime(2013, 01, 01));
                objPay.IsTACreditCard = false;
                objPay.VoucherNum = -2147483648;
                objPay.GcxID = "1";
                objPay.GcxOpt = "1";
                objPay.OriginalCurrency = enumerationsCurrencyCode.ToString();
                objPay.OriginalAmount = decimal.Zero;
                objPay.ExchangeRate = decimal.One;
                objPay.ExchangeRateDate = Shared.FzDate(new DateTime(2013, 01, 01));
                objPay.PaymentComment = string.Empty;
                objPay.BillingCountry = string.Empty;

                objRequest.Payments = new Request.Payment[] { objPay };

            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Parser, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.FlyDubai.ToString()));
            }

            try
            {
                // Same endpoint, credentials and timeout as Call; this path differs only in how
                // the reply is handled.
                string strBindingAddress = Shared.Value("Fz_ReservationURL");
                EndpointAddress objEndpoint = new EndpointAddress(strBindingAddress);

                int timeoutSeconds = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");

                TimeSpan timeout = new TimeSpan(0, 0, timeoutSeconds);

                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                BasicHttpBinding binding = Air.Fz.CommonServiceUtility
                    .GetBasicHttpBinding(
                    timeout);
                EndpointAddress endpoint = new EndpointAddress(strBindingAddress);
                Client.ConnectPoint_ReservationClient objClient = new Client.ConnectPoint_ReservationClient(binding, endpoint);

                objClient.ClientCredentials.UserName.UserName = objSearch.fz.LoginName;
                objClient.ClientCredentials.UserName.Password = objSearch.fz.LoginPwd;

                stopWatch.Start();
                // Blocks on the async proxy, so a fault usually reaches the catch as an
                // AggregateException.
                objResponse = objClient.SummaryPNRAsync(objRequest).Result;
                stopWatch.Stop();
                duration = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);

            }
            catch (Exception ex)
            {
                // When the failure happens before Start, duration is 0.
                duration = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                DBService.GenerateLog(objRequest, null, duration, TalviNex.En_ExecutionStatus.General.ToString(), TalviNex.En_STP_Module.Air.ToString(), TalviNex.En_Provider.FlyDubai.ToString(), objRequest.GetType().Name, ex.Message);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ApiResponse, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.FlyDubai.ToString()));
            }

            // Only the first entry of Exceptions decides success.
            errorCode = $"{objResponse.Exceptions[0].ExceptionSource},{objResponse.Exceptions[0].ExceptionCode},{objResponse.Exceptions[0].ExceptionDescription}";
            if (objResponse.Exceptions[0].ExceptionCode > 0)
            {
                DBService.GenerateLog(objRequest, objResponse, duration, TalviNex.En_ExecutionStatus.General.ToString(), TalviNex.En_STP_Module.Air.ToString(), TalviNex.En_Provider.FlyDubai.ToString(), objRequest.GetType().Name, errorCode);
                // The reply is logged before the throw, so the log keeps the full response even
                // though the caller gets only the formatted error text.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Concurrency, MethodBase.GetCurrentMethod(), new Exception(errorCode), TalviNex.En_Provider.FlyDubai.ToString()));
            }
            // A zero or negative first code counts as success and the reply is returned as-is.
            DBService.GenerateLog(objRequest, objResponse, duration, TalviNex.En_ExecutionStatus.Success.ToString(), TalviNex.En_STP_Module.Air.ToString(), TalviNex.En_Provider.FlyDubai.ToString(), objRequest.GetType().Name, "Successful");
            return objResponse;
        }

    }
}
