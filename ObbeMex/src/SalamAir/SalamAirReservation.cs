/*
 * Builds SOAP requests for SalamAir's reservation service, sends each through a
 * ConnectPoint_ReservationClient using basic-auth credentials read from per-supplier settings, and
 * logs every exchange with DBService.GenerateLog. A transport failure, or a reply whose first
 * exception entry has a code above zero, is logged and rethrown as a wrapped Exception.
 * retriveSummaryPNR assembles a complete summary request (passengers, contacts, segments with
 * baggage services, an invoice payment) and does its own sending. RetrievePnr and createPnr
 * instead share FillRequest for the common header and Call for sending, logging and error
 * handling. RefreshItinery copies a retrieved reservation onto the search result and the session's
 * CompletedPaxDetails, using AssignAirLinePNRModification for each passenger's flights and
 * baggage. RetrievePnr stores the reservation cabin in a shared value that
 * AssignAirLinePNRModification falls back on, so it should run before RefreshItinery.
 */
using Microsoft.AspNetCore.Http;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Utility;
using ObbeMex.Hotel;
using ObbeMex.SalamAirReservation.Request;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Web;

namespace ObbeMex.Air.SalamAir;

public class SalamAirReservation
{
    #region Retrieve Summary PNR
    /// <summary>
    /// Builds and sends a GetSummary request for a booking that has no confirmation number yet, and
    /// returns SalamAir's priced view of it. Any failure while building is rethrown as a WS_REQUEST
    /// error before anything is sent or logged.
    /// </summary>
    public static ObbeMex.SalamAirReservation.Request.ViewPNR retriveSummaryPNR(TalviNex.SabreWebservices.PassengerDetailsRequest objPax, TalviNex.SabreWebservices.AirResult objAirResult)
    {
        int intTimeTaken = 0;
        string strMessage = "";
        string strHistoricUsername = Shared.Value("SalamAir_TA_Username", objAirResult.MultiSupplierId);
        string strLogonID = Shared.Value("SalamAir_LogonID", objAirResult.MultiSupplierId);
        string strPassword = Shared.Value("SalamAir_Password", objAirResult.MultiSupplierId);
        string strReservationURL = Shared.Value("SalamAir_ReservationURL", objAirResult.MultiSupplierId);
        string strIataNumber = Shared.Value("SalamAir_IATANum");
        string strCarrierCode = Shared.Value("SalamAir_CarrierCode");
        string strCurrency = Shared.Value("SalamAir_Currency", objAirResult.MultiSupplierId);
        string strSalamAirIPAddress = Shared.Value("SalamAir_IPAddress", objAirResult.MultiSupplierId);
        string strMultisupplierName = objAirResult.MultiSupplierName;
        string securityToken = "";
        // The logon token is read from the session. If none is stored, empty strings are sent as
        // both SecurityGUID and SecurityToken.
        if (HttpContextHelper.Current.Session.GetString(En_Session.SalamAir_LogOnTokenSTP.ToString()) != null)
        {
            securityToken = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.SalamAir_LogOnTokenSTP.ToString()));
        }
        Stopwatch stopWatch = new Stopwatch();
        // The supplier's currency setting is used when present, otherwise the portal default. The
        // chosen text must name a member of EnumerationsCurrencyCodeTypes, or the Enum.Parse below
        // throws inside the try.
        string strRequestedCurrency = string.IsNullOrEmpty(strCurrency) ? Shared.Value("Currency_Default") : strCurrency;
        ObbeMex.SalamAirReservation.Request.SummaryPNR objRequest = new ObbeMex.SalamAirReservation.Request.SummaryPNR();
        ObbeMex.SalamAirReservation.Request.ViewPNR objResponse = new ObbeMex.SalamAirReservation.Request.ViewPNR();
        try
        {
            EnumerationsCurrencyCodeTypes _currencyCode = (EnumerationsCurrencyCodeTypes)Enum.Parse(typeof(EnumerationsCurrencyCodeTypes), strRequestedCurrency);
            // Request Envelope
            objRequest.SecurityGUID = securityToken;
            objRequest.CarrierCodes = new CarrierCode[] { new CarrierCode() { AccessibleCarrierCode = strCarrierCode } };
            objRequest.ClientIPAddress = strSalamAirIPAddress;
            objRequest.HistoricUserName = strHistoricUsername;
            objRequest.ActionType = ObbeMex.SalamAirReservation.Request.SummaryPNR.ActionTypes.GetSummary;
            objRequest.ReservationInfo = new ReservationInfo() { SeriesNumber = "299", ConfirmationNumber = "" };
            objRequest.SecurityToken = securityToken;
            objRequest.CarrierCurrency = _currencyCode;
            objRequest.DisplayCurrency = _currencyCode;
            objRequest.IATANum = strIataNumber;
            objRequest.User = strHistoricUsername;
            objRequest.ReceiptLanguageID = "1";
            objRequest.PromoCode = string.Empty;
            objRequest.ExternalBookingID = string.Empty;
            // Keeps only the last 12 characters of country code + area code + number. For example,
            // "00971" + "50" + "1234567" (14 characters) becomes "971501234567". Shorter input is
            // kept whole.
            string strPhoneNumberTransaction = new string((objPax.Phone_CountryCode + objPax.Phone_AreaCode + objPax.Phone_PhoneNumber).Reverse().Take(12).Reverse().ToArray());
            Regex regex = new Regex("[^0-9]");
            // Removes every non-digit from the first portal setting's phone, so "+971 4 123"
            // becomes "9714123". The same value is used for the booking address and for every
            // passenger address.
            string phone = regex.Replace(TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Phone, "");
            objRequest.Address = new Address()
            {
                Address1 = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                Address2 = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                City = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                State = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                Postal = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                Country = "AE",
                CountryCode = string.Empty,
                AreaCode = "na",
                PhoneNumber = phone,
                Display = "na"
            };

            // 2+ B2. Personal Summary
            List<Person> objPersons = new List<Person>();
            // Each passenger becomes one Person with three contact entries. Persons are numbered
            // by their position in the list, and that numbering also drives the IDs of the contact
            // entries.
            foreach (TalviNex.SabreWebservices.PassengerDetails objPassengerDetails in objPax.PassengerDetails)
            {
                int paxTypeCode;
                // Adults map to type code 1 and children to 6. Every other type, infants included,
                // maps to 5. The infant pairing below searches by the strings "1" and "5".
                if (objPassengerDetails.Type == En_PaxType.ADT)
                {
                    paxTypeCode = 1;
                }
                else if (objPassengerDetails.Type == En_PaxType.CHD)
                {
                    paxTypeCode = 6;
                }
                else
                {
                    paxTypeCode = 5;
                }
                Person objPerson = new Person();
                // Assigns descending negative IDs: the first passenger gets -2141, the second
                // -2142, and so on. The ID is also written back onto the incoming passenger,
                // because the segment loop below reads objPassenger.PersonOrgID to attach baggage
                // services.
                objPerson.PersonOrgID = objPassengerDetails.PersonOrgID = -2141 - objPersons.Count;
                objPerson.FirstName = objPassengerDetails.FirstName;
                objPerson.MiddleName = string.Empty;
                objPerson.LastName = objPassengerDetails.SurName;
                // Age is taken from DateTimeUtil.YearsDifference between the arrival of the last
                // leg of the last segment and the date of birth. An unset date of birth sends
                // -214.
                objPerson.Age = objPassengerDetails.DateOfBirth == default ? -214 : DateTimeUtil.YearsDifference(objAirResult.AirResultFromTo.Last().FlightDetails.Last().ArrivalDateTime, objPassengerDetails.DateOfBirth);
                objPerson.DOB = objPassengerDetails.DateOfBirth;
                // Gender is matched case-insensitively against "male" and "female"; anything else
                // is sent as NotSpecified.
                objPerson.Gender = objPassengerDetails.Gender.ToLower() == "male" ? EnumerationsGenderTypes.Male : objPassengerDetails.Gender.ToLower() == "female" ? EnumerationsGenderTypes.Female : EnumerationsGenderTypes.NotSpecified;
                objPerson.Title = objPassengerDetails.Title;
                objPerson.NationalityLaguageID = 1;
                objPerson.RelationType = EnumerationsRelationshipTypes.Self;
                objPerson.WBCID = 1;
                objPerson.PTCID = paxTypeCode;
                objPerson.PTC = paxTypeCode.ToString();
                // An infant is tied to an adult that no earlier infant is already tied to; when
                // several qualify, the last such adult wins. The infant being built is not in
                // objPersons yet. An infant listed before any adult keeps -2141, the first
                // passenger's ID.
                if (objPassengerDetails.Type == En_PaxType.INF)
                {
                    int travelsWithPersonOrgID = -2141;
                    foreach (var objper in objPersons.Where(x => x.PTC == "1"))
                    {
                        if (!objPersons.Any(x => x.PTC == "5" && x.TravelsWithPersonOrgID == objper.PersonOrgID))
                        {
                            travelsWithPersonOrgID = objper.PersonOrgID;
                        }
                    }
                    objPerson.TravelsWithPersonOrgID = travelsWithPersonOrgID;
                }
                else
                {
                    // Passengers other than infants get int.MinValue as their
                    // TravelsWithPersonOrgID.
                    objPerson.TravelsWithPersonOrgID = int.MinValue;
                }
                objPerson.RedressNumber = "na";
                objPerson.KnownTravelerNumber = "na";
                objPerson.MarketingOptIn = true;
                objPerson.UseInventory = false;
                objPerson.Address = new Address()
                {
                    Address1 = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                    Address2 = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                    City = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    State = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    Postal = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                    Country = "AE",
                    CountryCode = string.Empty,
                    AreaCode = "na",
                    PhoneNumber = phone,
                    Display = "na"
                };
                objPerson.Company = "na";
                objPerson.Comments = "na";
                // An empty or null document number or nationality is sent as "na" instead of being
                // left blank.
                objPerson.Passport = objPassengerDetails.DocumentNumber != null && objPassengerDetails.DocumentNumber != "" ? objPassengerDetails.DocumentNumber : "na";
                objPerson.Nationality = objPassengerDetails.DocumentNationalityCountry != null && objPassengerDetails.DocumentNationalityCountry != "" ? objPassengerDetails.DocumentNationalityCountry : "na";
                if (!string.IsNullOrEmpty(objPassengerDetails.MembershipID))
                {
                    objPerson.FrequentFlyerNumber = objPassengerDetails.MembershipID;
                }
                objPerson.ProfileId = int.MinValue;
                objPerson.IsPrimaryPassenger = objPersons.Count == 0;
                ContactInfo objEmailContactInfo = new ContactInfo();
                // Contact IDs are unique per passenger and per kind. For passenger 0: email -2151,
                // mobile -2152, home -2153. For passenger 1: -2161, -2162, -2163.
                objEmailContactInfo.ContactID = (-215 - objPersons.Count) * 10 - 1;
                objEmailContactInfo.PersonOrgID = -2141 - objPersons.Count;
                objEmailContactInfo.ContactField = objPax.Email;
                objEmailContactInfo.ContactType = EnumerationsContactTypes.Email;
                objEmailContactInfo.Extension = "na";
                objEmailContactInfo.CountryCode = string.Empty;
                objEmailContactInfo.AreaCode = "na";
                objEmailContactInfo.PhoneNumber = strPhoneNumberTransaction;
                objEmailContactInfo.Display = "na";
                objEmailContactInfo.PreferredContactMethod = true;
                ContactInfo objMPContactInfo = new ContactInfo();
                objMPContactInfo.ContactID = (-215 - objPersons.Count) * 10 - 2;
                objMPContactInfo.PersonOrgID = -2141 - objPersons.Count;
                objMPContactInfo.ContactField = strPhoneNumberTransaction;
                objMPContactInfo.ContactType = EnumerationsContactTypes.MobilePhone;
                objMPContactInfo.Extension = "na";
                objMPContactInfo.CountryCode = string.Empty;
                objMPContactInfo.AreaCode = objPax.Phone_AreaCode;
                objMPContactInfo.PhoneNumber = strPhoneNumberTransaction;
                objMPContactInfo.Display = "na";
                objMPContactInfo.PreferredContactMethod = false;
                ContactInfo objHPContactInfo = new ContactInfo();
                objHPContactInfo.ContactID = (-215 - objPersons.Count) * 10 - 3;
                objHPContactInfo.PersonOrgID = -2141 - objPersons.Count;
                objHPContactInfo.ContactField = strPhoneNumberTransaction;
                objHPContactInfo.ContactType = EnumerationsContactTypes.HomePhone;
                objHPContactInfo.Extension = "na";
                objHPContactInfo.CountryCode = string.Empty;
                objHPContactInfo.AreaCode = objPax.Phone_AreaCode;
                objHPContactInfo.PhoneNumber = strPhoneNumberTransaction;
                objHPContactInfo.Display = "na";
                objHPContactInfo.PreferredContactMethod = false;
                objPerson.ContactInfos = new ContactInfo[]
                {
                    objEmailContactInfo,
                    objMPContactInfo,
                    objHPContactInfo
                };
                objPersons.Add(objPerson);
            }
            objRequest.Passengers = objPersons.ToArray();
            int primaryPersonOrgID = objPersons.FirstOrDefault(x => x.IsPrimaryPassenger).PersonOrgID;
            objRequest.ContactInfos = new ContactInfo[]
            {
                new ContactInfo()
                {
                    // This is string concatenation, not addition. A primary ID of -2141 gives
                    // "-21411", which converts to -21411. With no passengers, FirstOrDefault
                    // returns null and the .PersonOrgID access throws, which surfaces as a
                    // WS_REQUEST error.
                    ContactID = Convert.ToInt32(primaryPersonOrgID + "1"),
                    PersonOrgID = primaryPersonOrgID,
                    ContactField = objPax.Email,
                    ContactType = EnumerationsContactTypes.Email,
                    Extension = "na",
                    CountryCode = string.Empty,
                    AreaCode = "na",
                    PhoneNumber = "na",
                    Display = "na",
                    PreferredContactMethod = true
                }
            };

            // 2+ B3. Segments
            List<ObbeMex.SalamAirReservation.Request.Segment> objSegments = new List<ObbeMex.SalamAirReservation.Request.Segment>();
            // i advances in step with the foreach, so AirResultFromTo[i] is always the current
            // objSegment.
            int i = 0;
            foreach (AirResultFromTo objSegment in objAirResult.AirResultFromTo)
            {
                ObbeMex.SalamAirReservation.Request.Segment objSegmentObj = new ObbeMex.SalamAirReservation.Request.Segment();
                // Every segment is attached to -2141, the first passenger's ID.
                objSegmentObj.PersonOrgID = -2141;
                objSegmentObj.FareInformationID = objSegment.SalamAir_FareInfoId;
                objSegmentObj.MarketingCode = "na";
                objSegmentObj.StoreFrontID = "na";

                // Special Service
                List<ObbeMex.SalamAirReservation.Request.SpecialService> lstSpecialService = new List<ObbeMex.SalamAirReservation.Request.SpecialService>();
                // Each segment gets one service for every passenger and every leg of that segment
                // with a baggage allowance. LogicalFlightID and DepartureDate are taken from the
                // current segment (index i).
                foreach (TalviNex.SabreWebservices.PassengerDetails objPassenger in objPax.PassengerDetails)
                {
                    // The inner loop runs over a one-element array, so only the current segment's
                    // legs are visited. A segment therefore gets one service per passenger per leg
                    // with a baggage allowance. For example, 2 passengers and 2 such legs give 4
                    // services, all carrying this segment's LFID and departure time.
                    foreach (AirResultFromTo objSegment1 in new AirResultFromTo[] { objSegment })
                    {
                        foreach (TalviNex.SabreWebservices.FlightDetails objLegs in objSegment1.FlightDetails)
                        {
                            if (objLegs.BaggageAllowance != null)
                            {
                                string strSSRCode = objLegs.SalamAir_SSRCode.ToString();
                                if (strSSRCode != null)
                                {
                                    // For Bag Charges
                                    ObbeMex.SalamAirReservation.Request.SpecialService _object = new ObbeMex.SalamAirReservation.Request.SpecialService();
                                    _object.LogicalFlightID = objAirResult.AirResultFromTo[i].LFID;
                                    _object.PersonOrgID = objPassenger.PersonOrgID;
                                    // Category and service IDs are stored on the leg and converted
                                    // to int here. The code type comes from the leg's
                                    // SalamAir_SSRCode.
                                    _object.SSRCategory = Hotel_Search_WS.ToInt(objLegs.SalamAir_CategoryID);
                                    _object.ServiceID = Hotel_Search_WS.ToInt(objLegs.SalamAir_ServiceID);
                                    _object.CurrencyCode = _currencyCode;
                                    _object.OverrideAmount = false;
                                    _object.DepartureDate = objAirResult.AirResultFromTo[i].DepartureDateTime;
                                    _object.CodeType = strSSRCode;
                                    _object.ChargeComment = string.Empty;

                                    lstSpecialService.Add(_object);
                                }
                            }
                        }
                    }
                }
                objSegmentObj.SpecialServices = lstSpecialService.ToArray();

                objSegments.Add(objSegmentObj);
                i += 1;
            }

            objRequest.Segments = objSegments.ToArray();

            // 2+ B4. Payment and ReservationPaymentID
            Payment objPayment = new Payment();
            objPayment.ReservationPaymentID = int.MinValue;
            objPayment.CompanyName = string.Empty;
            objPayment.FirstName = objPax.PassengerDetails[0].FirstName;
            objPayment.LastName = objPax.PassengerDetails[0].SurName;
            objPayment.CardType = string.Empty;
            objPayment.CardHolder = string.Empty;
            objPayment.PaymentCurrency = _currencyCode;
            objPayment.ISOCurrency = 1;
            objPayment.PaymentAmount = default(decimal);
            objPayment.PaymentMethod = EnumerationsPaymentMethodTypes.INVC;
            objPayment.CardNum = string.Empty;
            objPayment.CVCode = string.Empty;
            objPayment.ExpirationDate = new DateTime(2013, 1, 1);
            objPayment.IsTACreditCard = false;
            objPayment.VoucherNum = int.MinValue;
            objPayment.GcxID = "1";
            objPayment.GcxOpt = "1";
            objPayment.OriginalCurrency = _currencyCode.ToString();
            objPayment.OriginalAmount = default(decimal);
            objPayment.ExchangeRate = default(decimal) + 1;
            objPayment.ExchangeRateDate = new DateTime(2013, 1, 1);
            objPayment.PaymentComment = string.Empty;
            objPayment.BillingCountry = string.Empty;

            objRequest.Payments = new Payment[]
            {
                objPayment
            };
        }
        catch (Exception ex)
        {
            // Wraps any build-time error, such as a bad currency or a missing passenger field,
            // with the WS_REQUEST type. Nothing is logged in this case.
            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_REQUEST, MethodBase.GetCurrentMethod(), ex, En_Provider.ST_SalamAir.ToString()));
        }

        try
        {
            // The timeout comes from MISC_FlightTimeoutSeconds and falls back to "60" when the
            // setting is not found.
            int ws_Timeout = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
            TimeSpan response_Timeout = new TimeSpan(0, 0, ws_Timeout);
            BasicHttpBinding BHB = CommonServiceUtility.GetBasicHttpBinding(response_Timeout);
            EndpointAddress objAddress = new EndpointAddress(strReservationURL);
            ObbeMex.SalamAirReservation.Request.ConnectPoint_ReservationClient objReservation = new ObbeMex.SalamAirReservation.Request.ConnectPoint_ReservationClient(BHB, objAddress);
            // Creadentials for Basic Authentication
            objReservation.ClientCredentials.UserName.UserName = strLogonID;
            // The stored password is AES-encrypted and is decrypted only for the client
            // credentials.
            objReservation.ClientCredentials.UserName.Password = Encryptions.Decrypt_AESString(strPassword);
            stopWatch.Start();
            // Blocks on the async call with .Result, so a fault arrives wrapped in the task's
            // exception and is caught below.
            objResponse = objReservation.SummaryPNRAsync(objRequest).Result;
            stopWatch.Stop();
            // Elapsed time is rounded up to whole seconds, so 0.2 s is logged as 1 and 3.01 s as
            // 4.
            intTimeTaken = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
        }
        catch (Exception ex)
        {
            intTimeTaken = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
            // A failed call is logged with a null response before being rethrown as WS_RESPONESE.
            DBService.GenerateLog(objRequest, null, intTimeTaken, En_ExecutionStatus.Error.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, ex.Message, "", "", strMultisupplierName);
            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_RESPONESE, MethodBase.GetCurrentMethod(), ex, En_Provider.ST_SalamAir.ToString()));
        }
        // The first exception entry is read as "source,code,description" whether or not it signals
        // an error. The reply is expected to always carry at least one entry.
        strMessage = string.Format("{0},{1},{2}", objResponse.Exceptions[0].ExceptionSource, objResponse.Exceptions[0].ExceptionCode, objResponse.Exceptions[0].ExceptionDescription);
        // Only a code above zero counts as an airline error. Zero or a negative code is logged as
        // OK and the response is returned.
        if (objResponse.Exceptions[0].ExceptionCode > 0)
        {
            DBService.GenerateLog(objRequest, objResponse, intTimeTaken, En_ExecutionStatus.Error.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, strMessage, "", "", strMultisupplierName);
            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_ENDWITH_ERROR, MethodBase.GetCurrentMethod(), new Exception(strMessage), En_Provider.ST_SalamAir.ToString()));
        }
        DBService.GenerateLog(objRequest, objResponse, intTimeTaken, En_ExecutionStatus.OK.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, "Successful", "", "", strMultisupplierName);
        return objResponse;
    }
    #endregion

    #region AssignAirLinePNRModification
    /// <summary>
    /// Adds one Flight to the ticket for every physical flight of every logical flight, in
    /// logical-flight order and by departure within each. It fills in booking class and a combined
    /// baggage text for the passenger matched by name.
    /// </summary>
    private static void AssignAirLinePNRModification(TalviNex.SabreWebservices.Air.Ticket objTicket, ObbeMex.SalamAirReservation.Request.LogicalFlight[] argLogicalFlights, TalviNex.SabreWebservices.PassengerDetails objPax)
    {
        int intBag = 0;
        argLogicalFlights.ToList().ToList().ForEach(b =>
        {
            List<TalviNex.SabreWebservices.Air.Flight> lstPhysicalFlights = new List<TalviNex.SabreWebservices.Air.Flight>();
            // Physical flights are sorted by departure date, so the ticket lists the legs of each
            // logical flight in flying order.
            b.PhysicalFlights.OrderBy(LF => LF.DepartureDate).ToList().ForEach(c =>
            {
                // The cabin is taken from the first customer's first airline person, not from the
                // matched passenger.
                string cabin = c.Customers[0].AirlinePersons[0].Cabin.ToString();
                var cultureInfo = new System.Globalization.CultureInfo("en-US", false);
                var textInfo = cultureInfo.TextInfo;

                // The departure text is split at 'T': the part before becomes day plus abbreviated
                // month ("ddMMM") and the part after becomes 24-hour "HH:mm". If no 'T' is
                // present, both parts are the whole text.
                TalviNex.SabreWebservices.Air.Flight objFlight = new TalviNex.SabreWebservices.Air.Flight()
                {
                    Marketing_Airline = c.CarrierCode.Trim().ToString(),
                    FlightNumber = c.FlightNumber.Trim().ToString(),
                    deptdate = Convert.ToDateTime(c.DepartureTime.ToString().Split('T').FirstOrDefault()).ToString("ddMMM"),
                    Origin_Location = c.Origin.Trim().ToString(),
                    Destination_Location = c.Destination.Trim().ToString(),
                    depttime = Convert.ToDateTime(c.DepartureTime.ToString().Split('T').LastOrDefault()).ToString("HH:mm"),
                    CodedStatus = "",
                    StatusCode = objTicket.Status,
                    BookingClass = !string.IsNullOrEmpty(cabin) ? textInfo.ToTitleCase(cabin.ToLower()) : Retrieve_PNR_Airline_R10.RetrievePNRResult.Cabin
                };
                List<ObbeMex.SalamAirReservation.Request.AirlinePerson> lstAirlinePax = c.Customers.ToList().FirstOrDefault().AirlinePersons.ToList();
                // The passenger is matched by exact, case-sensitive first and last name. With no
                // match, the flight is still added but gets no baggage.
                ObbeMex.SalamAirReservation.Request.AirlinePerson objAirlinePax = lstAirlinePax.Where(AP => AP.FirstName == objPax.FirstName && AP.LastName == objPax.SurName).FirstOrDefault();

                if (objAirlinePax is not null)
                {
                    if (objAirlinePax.Charges is not null)
                    {
                        // Each distinct SSR code type among the passenger's charges is handled
                        // once, even if several charges share it.
                        string[] codeType = objAirlinePax.Charges.Where(x => x.IsSSR).Select(x => x.CodeType.Trim()).Distinct().ToArray();
                        for (int i = 0; i < codeType.Length; i++)
                        {
                            string _bagCode = codeType[i];
                            // These steps turn a null or empty allowance and baggage into an empty
                            // string. The passenger's BaggageAllowance is changed as a side
                            // effect.
                            if (string.IsNullOrEmpty(objPax.BaggageAllowance))
                            {
                                objPax.BaggageAllowance = "";
                            }
                            if (string.IsNullOrEmpty(objFlight.baggage))
                            {
                                objFlight.baggage = "";
                            }
                            string _bg = string.Empty;
                            // Takes the first word of the description of the first SSR charge with
                            // this code. For example, a description of "20 KG Bag" yields "20".
                            _bg = objAirlinePax.Charges.Where(x => x.IsSSR && x.CodeType.Trim() == _bagCode.Trim()).FirstOrDefault().Description.Split(' ').FirstOrDefault();
                            if (!string.IsNullOrEmpty(_bg))
                            {
                                // If the first word is the code itself,
                                // Fz.FlyDubaiUtility.GetFzBaggageWeight supplies the value.
                                // Otherwise "kg" is appended when missing, so "20" becomes "20kg"
                                // and "30kg" stays as is.
                                if (_bagCode == _bg)
                                {
                                    _bg = Fz.FlyDubaiUtility.GetFzBaggageWeight(_bg);
                                }
                                else
                                {
                                    if (!_bg.ToLower().Contains("kg"))
                                    {
                                        _bg = _bg + "kg";
                                    }
                                    _bg = _bg.Replace(" kg", "kg"); // Hardcode Case
                                }
                                _bg.Replace("kg", "");
                                // Only values containing a digit are kept. Several codes are
                                // joined with " + ", for example "20kg + 5kg".
                                if (_bg.Any(char.IsDigit))
                                {
                                    objFlight.baggage = objFlight.baggage + (string.IsNullOrEmpty(objFlight.baggage) ? _bg : " + " + _bg);
                                }
                            }
                        }
                    }
                }

                lstPhysicalFlights.Add(objFlight);

                intBag += 1;

            });
            if (lstPhysicalFlights != null && lstPhysicalFlights.Count > 0)
            {
                // When a logical flight has more than one physical flight, legs with null or empty
                // baggage get the baggage of the first leg whose baggage is non-null. For example,
                // legs "20kg" and "" both end up as "20kg".
                if (lstPhysicalFlights.Count > 1)
                {
                    if (lstPhysicalFlights.Where(p => p.baggage != null).Any())
                    {
                        var _bg = lstPhysicalFlights.Where(q => q.baggage != null).FirstOrDefault().baggage;
                        lstPhysicalFlights.Where(r => string.IsNullOrEmpty(r.baggage)).ToList().ForEach(p => { p.baggage = _bg; });
                    }
                }
                // Every logical flight appends to the same Flight_List, so the list collects the
                // legs of the whole reservation.
                objTicket.TicketDetails.Flight_List.AddRange(lstPhysicalFlights);
            }
        });
    }
    #endregion
    #region Retrieve, refresh and commit the PNR
    /// <summary>Reads the reservation PNRNo from SalamAir_ReservationURL; its cabin is kept for the itinerary refresh.</summary>
    public static ObbeMex.SalamAirReservation.Request.ViewPNR RetrievePnr(string PNRNo, TalviNex.SabreWebservices.AirResult objAirResult)
    {
        // FillRequest supplies only the token, carrier, IP and user; currency and other fields are
        // left at their defaults.
        RetrievePNR objRequest = new RetrievePNR();
        FillRequest(objRequest, objAirResult.MultiSupplierId);
        objRequest.ActionType = RetrievePNR.ActionTypes.GetReservation;
        // Unlike the summary request, this one carries the confirmation number so the existing
        // reservation can be looked up.
        objRequest.ReservationInfo = new ReservationInfo() { SeriesNumber = "299", ConfirmationNumber = PNRNo };
        ObbeMex.SalamAirReservation.Request.ViewPNR objResponse = Call(objRequest, objAirResult.MultiSupplierId, objAirResult.MultiSupplierName, c => c.RetrievePNRAsync(objRequest).Result);
        // The cabin is stored in a shared value that AssignAirLinePNRModification reads whenever a
        // flight's own cabin is empty. RefreshItinery therefore relies on this call having run for
        // the same reservation.
        Retrieve_PNR_Airline_R10.RetrievePNRResult.Cabin = objResponse.Cabin;
        return objResponse;
    }

    /// <summary>
    /// Puts the retrieved reservation on the booking: its confirmation number as PNR of the result
    /// and its flights, and on each passenger of the session's completed details a ticket with the
    /// reservation's flights and baggage. An order-only booking gets no e-ticket numbers.
    /// </summary>
    public static void RefreshItinery(ObbeMex.SalamAirReservation.Request.ViewPNR objRetrievePNR, TalviNex.SabreWebservices.AirResult objAirResult, bool OrderOnly)
    {
        // The confirmation number is written onto the result and onto every leg of every segment.
        // The caller keeps the changed objAirResult.
        objAirResult.PNRNo = objRetrievePNR.ConfirmationNumber;
        objAirResult.AirResultFromTo.ForEach(f => f.FlightDetails.ForEach(d => d.AirlinePNRNo = objRetrievePNR.ConfirmationNumber));
        TalviNex.SabreWebservices.PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
        // Flattens the logical flights of all airlines in the reply into one array, shared by
        // every passenger's ticket.
        ObbeMex.SalamAirReservation.Request.LogicalFlight[] logicalFlights = objRetrievePNR.Airlines.SelectMany(a => a.LogicalFlight).ToArray();
        int paxCount = 0;
        foreach (TalviNex.SabreWebservices.PassengerDetails objPax in objPaxReq.PassengerDetails)
        {
            paxCount++;
            if (!OrderOnly)
            {
                // Ticket numbers are the confirmation number plus the passenger's position:
                // "ABC123-1", "ABC123-2". For an order-only booking, the passenger's existing
                // eTicketNumber is kept.
                objPax.eTicketNumber = objRetrievePNR.ConfirmationNumber + "-" + paxCount;
            }
            TalviNex.SabreWebservices.Air.Ticket objTicket = new TalviNex.SabreWebservices.Air.Ticket();
            objTicket.TicketNo = objPax.eTicketNumber;
            // The name is built as surname, "/", then first name with the title appended directly,
            // with no separator between them.
            objTicket.PaxName = objPax.SurName + "/" + objPax.FirstName + objPax.Title;
            // An empty confirmation number marks the ticket Failed; any other value marks it
            // Confirm.
            objTicket.Status = !string.IsNullOrEmpty(objRetrievePNR.ConfirmationNumber) ? En_HotelBookingStatus.Confirm.ToString() : En_HotelBookingStatus.Failed.ToString();
            objTicket.TicketDetails = new TalviNex.SabreWebservices.Air.Ticket_Detail()
            {
                FirstName = objPax.FirstName + " " + objPax.Title,
                LastName = objPax.SurName,
                IATA_Number = objRetrievePNR.IATANumber,
                Flight_List = new List<TalviNex.SabreWebservices.Air.Flight>(),
            };
            AssignAirLinePNRModification(objTicket, logicalFlights, objPax);
            // Replaces any earlier ticket list with this single ticket.
            objPax.PNR_Ticket_List = new List<TalviNex.SabreWebservices.Air.Ticket>() { objTicket };
        }
        // The passenger details were read from session JSON. Writing them back under the same key
        // makes the new tickets and numbers visible to later session reads.
        SessionHelper.SetObjectAsJson(En_Session.CompletedPaxDetails.ToString(), objPaxReq);
    }

    /// <summary>Commits the reservation held under the session token (ActionType e.g. "SaveReservation"); true when SalamAir reports no error.</summary>
    public static bool createPnr(string ActionType)
    {
        // When no search result is stored in the session, supplier 0 and a null supplier name are
        // used.
        TalviNex.SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.Air_SearchResults.ToString());
        int multiSupplierId = objAirResult == null ? 0 : objAirResult.MultiSupplierId;
        CreatePNR objRequest = new CreatePNR();
        FillRequest(objRequest, multiSupplierId);
        // ActionType must name a member of CreatePNR.ActionTypes. Otherwise Enum.Parse throws
        // here, unwrapped and unlogged, before any call is made.
        objRequest.ActionType = (CreatePNR.ActionTypes)Enum.Parse(typeof(CreatePNR.ActionTypes), ActionType);
        objRequest.ReservationInfo = new ReservationInfo() { SeriesNumber = "299", ConfirmationNumber = "" };
        ObbeMex.SalamAirReservation.Request.ViewPNR objResponse = Call(objRequest, multiSupplierId, objAirResult?.MultiSupplierName, c => c.CreatePNRAsync(objRequest).Result);
        // Call already throws for codes above zero, so false is returned only when the first
        // exception code is negative.
        return objResponse.Exceptions[0].ExceptionCode == 0;
    }

    /// <summary>
    /// Sets the header fields shared by the retrieve and create requests. The session token is used
    /// for both SecurityGUID and SecurityToken.
    /// </summary>
    private static void FillRequest(ReservationRequestBase objRequest, int MultiSupplierId)
    {
        // Convert.ToString passes a null string through as null, and the ?? turns a missing token
        // into an empty string.
        string securityToken = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.SalamAir_LogOnTokenSTP.ToString())) ?? "";
        objRequest.SecurityGUID = securityToken;
        objRequest.SecurityToken = securityToken;
        objRequest.CarrierCodes = new CarrierCode[] { new CarrierCode() { AccessibleCarrierCode = Shared.Value("SalamAir_CarrierCode") } };
        objRequest.ClientIPAddress = Shared.Value("SalamAir_IPAddress", MultiSupplierId);
        objRequest.HistoricUserName = Shared.Value("SalamAir_TA_Username", MultiSupplierId);
    }

    /// <summary>Sends one request to SalamAir_ReservationURL, logs it, and raises the airline's error as retriveSummaryPNR does.</summary>
    private static ObbeMex.SalamAirReservation.Request.ViewPNR Call(ReservationRequestBase objRequest, int MultiSupplierId, string MultisupplierName, Func<ConnectPoint_ReservationClient, ObbeMex.SalamAirReservation.Request.ViewPNR> send)
    {
        Stopwatch stopWatch = new Stopwatch();
        ObbeMex.SalamAirReservation.Request.ViewPNR objResponse;
        int intTimeTaken;
        try
        {
            int ws_Timeout = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
            ConnectPoint_ReservationClient objReservation = new ConnectPoint_ReservationClient(CommonServiceUtility.GetBasicHttpBinding(new TimeSpan(0, 0, ws_Timeout)), new EndpointAddress(Shared.Value("SalamAir_ReservationURL", MultiSupplierId)));
            objReservation.ClientCredentials.UserName.UserName = Shared.Value("SalamAir_LogonID", MultiSupplierId);
            objReservation.ClientCredentials.UserName.Password = Encryptions.Decrypt_AESString(Shared.Value("SalamAir_Password", MultiSupplierId));
            stopWatch.Start();
            objResponse = send(objReservation);
            stopWatch.Stop();
            intTimeTaken = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
        }
        catch (Exception ex)
        {
            // A failure before the stopwatch starts, for example while building the client, is
            // logged with 0 seconds.
            intTimeTaken = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
            DBService.GenerateLog(objRequest, null, intTimeTaken, En_ExecutionStatus.Error.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, ex.Message, "", "", MultisupplierName);
            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_RESPONESE, MethodBase.GetCurrentMethod(), ex, En_Provider.ST_SalamAir.ToString()));
        }
        string strMessage = string.Format("{0},{1},{2}", objResponse.Exceptions[0].ExceptionSource, objResponse.Exceptions[0].ExceptionCode, objResponse.Exceptions[0].ExceptionDescription);
        // As in retriveSummaryPNR, only a first exception code above zero is treated as an airline
        // error; otherwise the exchange is logged as successful.
        if (objResponse.Exceptions[0].ExceptionCode > 0)
        {
            DBService.GenerateLog(objRequest, objResponse, intTimeTaken, En_ExecutionStatus.Error.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, strMessage, "", "", MultisupplierName);
            throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WS_ENDWITH_ERROR, MethodBase.GetCurrentMethod(), new Exception(strMessage), En_Provider.ST_SalamAir.ToString()));
        }
        DBService.GenerateLog(objRequest, objResponse, intTimeTaken, En_ExecutionStatus.OK.ToString(), En_STP_Module.ST_Flights.ToString(), En_Provider.ST_SalamAir.ToString(), objRequest.GetType().Name, "Successful", "", "", MultisupplierName);
        return objResponse;
    }
    #endregion
}
