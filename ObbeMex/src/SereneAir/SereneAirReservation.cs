/*
 * Builds a SereneAir summary request from the passenger form and the chosen flight result, sends
 * it to the reservation SOAP service, and returns the priced summary. retriveSummaryPNR works in
 * three stages, and each stage fails its own way. Building the request wraps any error as a
 * general error. The service call logs the request and wraps the error as a webservice error. The
 * provider's first reported exception decides between a business failure and a logged success.
 * Credentials, endpoint, carrier and currency come from configuration on every call, and the
 * security token comes from the current HTTP session.
 */
using log4net;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using STPSessionHelper;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using ObbeMex.SalamAirReservation.Request;
using Segment = ObbeMex.SalamAirReservation.Request.Segment;
using System.Text.RegularExpressions;

namespace ObbeMex.Air.SereneAir
{
    public class SereneAirReservation
    {
        /// <summary>
        /// Caller precondition: objPax.PassengerDetails must hold at least one passenger. Infants
        /// should come after the adults they travel with, because each infant can only link to an
        /// adult already added. As a side effect, each passenger's PersonOrgID is written back into
        /// objPax.
        /// </summary>
        public static ViewPNR retriveSummaryPNR(PassengerDetailsRequest objPax, AirResult objAirResult)
        {
            #region Variable
            int intExtime = 0;
            string strErrorMsg = "";
            string strLogonID = Shared.Value("SereneAir_LogonID");
            string strPassword = Encryptions.Decrypt_AESString(Shared.Value("SereneAir_Password"));
            string strBaseURL = Shared.Value("SereneAir_ReservationURL");
            string strIATANum = Shared.Value("SereneAir_IATANum");
            string strCarrierCode = Shared.Value("SereneAir_CarrierCode");
            string strCurrency = Shared.Value("SereneAir_Currency");
            string secureToken = "";
            // When the session holds no token, secureToken stays empty and the request goes out
            // with an empty security GUID and token.
            if (HttpContextHelper.Current.Session.GetString(En_Session.CurrentToken.ToString()) != null)
            {
                secureToken = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.CurrentToken.ToString()));
            }
            Stopwatch stopWatch = new Stopwatch();
            // A blank provider currency falls back to the portal default, so the Enum.Parse below
            // always gets some currency code.
            string strCurr = string.IsNullOrEmpty(strCurrency) ? Shared.Value("Currency_Default") : strCurrency;
            SummaryPNR request = new SummaryPNR();
            ViewPNR response = new ViewPNR();
            #endregion

            #region Request
            try
            {
                // Enum.Parse throws if the configured code does not match a member name exactly.
                // Because that happens inside this try, a bad currency setting surfaces as a
                // general error before any service call.
                EnumerationsCurrencyCodeTypes objcurr = (EnumerationsCurrencyCodeTypes)Enum.Parse(typeof(EnumerationsCurrencyCodeTypes), strCurr);

                request.SecurityGUID = secureToken;
                request.CarrierCodes = new CarrierCode[] { new CarrierCode { AccessibleCarrierCode = strCarrierCode } };

                request.ClientIPAddress = Utility.GetClientIPAddress();
                request.HistoricUserName = strLogonID;
                request.ActionType = SummaryPNR.ActionTypes.GetSummary;

                request.ReservationInfo = new ReservationInfo() { SeriesNumber = "299", ConfirmationNumber = "" };
                request.SecurityToken = secureToken;
                request.CarrierCurrency = objcurr;
                request.DisplayCurrency = objcurr;
                request.IATANum = strIATANum;
                request.User = strLogonID;
                request.ReceiptLanguageID = "1";
                request.PromoCode = string.Empty;
                request.ExternalBookingID = string.Empty;
                // Keeps only the last 12 characters of country, area and number joined together.
                // For example, "968" + "" + "12345678" gives "96812345678", 11 characters, which
                // is kept whole. A 14-character join would lose its first two characters.
                string stploginMObile = new string((objPax.Phone_CountryCode + objPax.Phone_AreaCode + objPax.Phone_PhoneNumber).Reverse().Take(12).Reverse().ToArray());
                Regex rgx = new Regex("[^0-9]");
                // Strips every non-digit from the portal phone, so "+968 2412-3456" becomes
                // "96824123456".
                string StrPortalPhone = rgx.Replace(OBVATOStaticData.ST_PORTAL_SETTINGS[0].Phone, "");

                request.Address = new ObbeMex.SalamAirReservation.Request.Address()
                {
                    Address1 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                    Address2 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                    City = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    State = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                    Postal = OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                    Country = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryName,
                    CountryCode = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode,
                    AreaCode = "na",
                    PhoneNumber = StrPortalPhone,
                    Display = "na",
                };
                // Passenger IDs are negative and count down from -215 by list position. Contact
                // IDs, infant links and the segment's PersonOrgID all depend on this numbering.
                List<Person> persons = new List<Person>();
                foreach (PassengerDetails passengerDetails in objPax.PassengerDetails)
                {
                    // The type codes are 1 for adult, 6 for child and 5 for any other type. The
                    // infant pairing below searches for codes "1" and "5", so these values must
                    // stay in step with it.
                    int pTCID;
                    if (passengerDetails.Type == En_PaxType.ADULT)
                    {
                        pTCID = 1;
                    }
                    else if (passengerDetails.Type == En_PaxType.CHILD)
                    {
                        pTCID = 6;
                    }
                    else
                    {
                        pTCID = 5;
                    }
                    Person persondetails = new Person();

                    // The assignment also stores the ID on the caller's PassengerDetails. The
                    // special-service loop later reads it back through item.PersonOrgID, so it
                    // must run before the segments are built.
                    persondetails.PersonOrgID = passengerDetails.PersonOrgID = -215 - persons.Count();
                    persondetails.FirstName = passengerDetails.FirstName;
                    persondetails.MiddleName = string.Empty;
                    persondetails.LastName = passengerDetails.SurName;
                    // Age is counted up to the arrival time of the last flight of the last
                    // journey, not up to today. An unset date of birth gets the fixed value -214.
                    persondetails.Age = passengerDetails.DateOfBirth == default(DateTime) ? -214 : Utility.DateTimeUtil.YearsDifference(objAirResult.AirResultFromTo.Last().FlightDetails.Last().ArrivalDateTime, passengerDetails.DateOfBirth);
                    persondetails.DOB = passengerDetails.DateOfBirth;
                    // Only "male" and "female", compared case-insensitively, map to a gender. Any
                    // other text becomes Unknown.
                    persondetails.Gender = passengerDetails.Gender.ToLower() == "male" ? EnumerationsGenderTypes.Male : passengerDetails.Gender.ToLower() == "female" ? EnumerationsGenderTypes.Female : EnumerationsGenderTypes.Unknown;
                    persondetails.Title = passengerDetails.Title;
                    persondetails.NationalityLaguageID = 1;
                    persondetails.RelationType = EnumerationsRelationshipTypes.Self;
                    persondetails.WBCID = 1;
                    persondetails.PTCID = pTCID;
                    persondetails.PTC = pTCID.ToString();
                    if (passengerDetails.Type == En_PaxType.INFANT)
                    {
                        int personOrgID = -215;
                        // Walks every adult already added and keeps the last one that no infant
                        // has claimed yet, since the loop does not stop at the first match. With
                        // adults -215 and -216, the first infant links to -216 and the second to
                        // -215. If no adult is free, the link stays at -215.
                        foreach (var objper in persons.Where(x => x.PTC == "1"))
                        {
                            if (!persons.Any(x => x.PTC == "5" && x.TravelsWithPersonOrgID == objper.PersonOrgID))
                            {
                                personOrgID = objper.PersonOrgID;
                            }
                        }
                        persondetails.TravelsWithPersonOrgID = personOrgID;
                    }
                    else
                    {
                        // Non-infants travel with the primary passenger. The first person has no
                        // primary yet, so it links to itself.
                        persondetails.TravelsWithPersonOrgID = persons.Count == 0 ? persondetails.PersonOrgID : persons.FirstOrDefault(x => x.IsPrimaryPassenger).PersonOrgID;
                    }
                    persondetails.RedressNumber = "na";
                    persondetails.KnownTravelerNumber = "na";
                    persondetails.MarketingOptIn = true;
                    persondetails.UseInventory = false;

                    persondetails.Address = new ObbeMex.SalamAirReservation.Request.Address()
                    {
                        Address1 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1,
                        Address2 = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address2,
                        City = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                        State = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName,
                        Postal = OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode,
                        Country = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryName,
                        CountryCode = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode,
                        AreaCode = "na",
                        PhoneNumber = StrPortalPhone,
                        Display = "na",
                    };
                    persondetails.Company = "na";
                    persondetails.Comments = "na";
                    // When document number or nationality is empty, "na" is sent in its place.
                    persondetails.Passport = (!string.IsNullOrEmpty(passengerDetails.DocumentNumber)) ? passengerDetails.DocumentNumber : "na";
                    persondetails.Nationality = (!string.IsNullOrEmpty(passengerDetails.DocumentNationalityCountry)) ? passengerDetails.DocumentNationalityCountry.ToString() : "na";
                    if (!string.IsNullOrEmpty(passengerDetails.MembershipID))
                    {
                        persondetails.FrequentFlyerNumber = passengerDetails.MembershipID;
                    }
                    persondetails.ProfileId = -2147483648;
                    persondetails.IsPrimaryPassenger = persons.Count == 0 ? true : false;
                    ContactInfo contact1 = new ContactInfo();
                    // Contact IDs are the passenger ID times ten minus 1, 2 or 3. For passenger
                    // -215 they are -2151, -2152 and -2153, so they stay unique across passengers.
                    contact1.ContactID = (-215 - persons.Count()) * 10 + -1;
                    contact1.PersonOrgID = -215 - persons.Count();
                    contact1.ContactField = objPax.Email;
                    contact1.ContactType = EnumerationsContactTypes.Email;
                    contact1.Extension = "na";
                    contact1.CountryCode = "na";
                    contact1.AreaCode = "na";
                    contact1.PhoneNumber = stploginMObile;
                    contact1.Display = "na";
                    contact1.PreferredContactMethod = true;

                    ContactInfo contact2 = new ContactInfo();
                    contact2.ContactID = (-215 - persons.Count()) * 10 + -2;
                    contact2.PersonOrgID = -215 - persons.Count();
                    contact2.ContactField = stploginMObile;
                    contact2.ContactType = EnumerationsContactTypes.MobilePhone;
                    contact2.Extension = "na";
                    contact2.CountryCode = objPax.Phone_CountryCode;
                    contact2.AreaCode = objPax.Phone_AreaCode;
                    contact2.PhoneNumber = stploginMObile;
                    contact2.Display = "na";
                    contact2.PreferredContactMethod = false;

                    ContactInfo contact3 = new ContactInfo();
                    contact3.ContactID = (-215 - persons.Count()) * 10 + -3;
                    contact3.PersonOrgID = -215 - persons.Count();
                    contact3.ContactField = stploginMObile;
                    contact3.ContactType = EnumerationsContactTypes.HomePhone;
                    contact3.Extension = "na";
                    contact3.CountryCode = objPax.Phone_CountryCode;
                    contact3.AreaCode = objPax.Phone_AreaCode;
                    contact3.PhoneNumber = stploginMObile;
                    contact3.Display = "na";
                    contact3.PreferredContactMethod = false;
                    persondetails.ContactInfos = new ContactInfo[] { contact1, contact2, contact3 };
                    persons.Add(persondetails);
                }
                request.Passengers = persons.ToArray();
                // This is a null dereference if no passenger was added, which is why at least one
                // passenger is required.
                int iPersonOrgIDContact = persons.FirstOrDefault(x => x.IsPrimaryPassenger).PersonOrgID;
                request.ContactInfos = new ContactInfo[]
                {
                        new ContactInfo()
                        {
                         ContactID = Convert.ToInt32(iPersonOrgIDContact.ToString() + "1"),
                         PersonOrgID = iPersonOrgIDContact ,
                         ContactField = objPax.Email,
                         ContactType = EnumerationsContactTypes.Email,
                         Extension = "na",
                         CountryCode = "na",
                         AreaCode = "na",
                         PhoneNumber = "na",
                         Display = "na",
                         PreferredContactMethod = true
                        }
                };
                List<Segment> objSegments = new List<Segment>();
                // sector is a hand-kept index that matches the foreach position. It lets the inner
                // loop reach the same journey through objAirResult.AirResultFromTo[sector].
                int sector = 0;
                foreach (AirResultFromTo airresult in objAirResult.AirResultFromTo)
                {
                    Segment objsegment = new Segment();
                    // The segment carries the first passenger's ID (-215) instead of one ID per
                    // passenger.
                    objsegment.PersonOrgID = -215;
                    // Each journey is sent by its SereneAir fare information ID, with one segment
                    // per AirResultFromTo entry.
                    objsegment.FareInformationID = airresult.SereneAir_FareInfoId;
                    objsegment.MarketingCode = "na";
                    objsegment.StoreFrontID = "na";
                    List<SpecialService> specialServiceslst = new List<SpecialService>();


                    foreach (PassengerDetails item in objPax.PassengerDetails)
                    {
                        string SereneAirSSRCode = "";
                        if (!string.IsNullOrEmpty(SereneAirSSRCode))
                        {
                            SpecialService specialService = new SpecialService();
                            specialService.LogicalFlightID = objAirResult.AirResultFromTo[sector].LFID;
                            specialService.PersonOrgID = item.PersonOrgID;
                            specialService.SSRCategory = 99;
                            specialService.ServiceID = 0;
                            specialService.CurrencyCode = objcurr;
                            specialService.OverrideAmount = true;
                            specialService.DepartureDate = objAirResult.AirResultFromTo[sector].DepartureDateTime;

                            // Single throws if the journey's extra-service list has no entry with
                            // that SSR code, or more than one. The error would then surface as a
                            // general error from this try.
                            Air_ExtraService objExSer = objAirResult.AirResultFromTo[sector].listExtraServices.Single(s => s.SSRcode == SereneAirSSRCode);

                            specialService.Amount = objExSer.Amount;
                            specialService.CodeType = objExSer.SSRcode;
                            specialService.ChargeComment = objExSer.SSRcode;
                            specialService.ServiceID = objExSer.ServiceID;
                            specialServiceslst.Add(specialService);
                        }
                    }

                    objsegment.SpecialServices = specialServiceslst.ToArray();
                    // Every segment is sent with an empty seat array.
                    objsegment.Seats = new Seat[0];
                    objSegments.Add(objsegment);
                    sector++;
                }

                request.Segments = objSegments.ToArray();

                // Payment is sent as invoice with zero amount and no card data. The payer names
                // come from the first passenger in the form.
                Payment paymentDetails = new Payment();
                paymentDetails.ReservationPaymentID = int.MinValue;
                paymentDetails.CompanyName = string.Empty;
                paymentDetails.FirstName = objPax.PassengerDetails[0].FirstName;
                paymentDetails.LastName = objPax.PassengerDetails[0].SurName;
                paymentDetails.CardType = string.Empty;
                paymentDetails.CardHolder = string.Empty;
                paymentDetails.PaymentCurrency = objcurr;
                paymentDetails.ISOCurrency = 1;
                paymentDetails.PaymentAmount = 0;
                paymentDetails.PaymentMethod = EnumerationsPaymentMethodTypes.INVC;

                paymentDetails.CardNum = string.Empty;
                paymentDetails.CVCode = string.Empty;
                paymentDetails.ExpirationDate = new DateTime(2013, 01, 01);
                paymentDetails.IsTACreditCard = false;
                paymentDetails.VoucherNum = -2147483648;
                paymentDetails.GcxID = "1";
                paymentDetails.GcxOpt = "1";
                paymentDetails.OriginalCurrency = objcurr.ToString();
                paymentDetails.OriginalAmount = 0;
                paymentDetails.ExchangeRate = 1;
                paymentDetails.ExchangeRateDate = new DateTime(2013, 01, 01);
                paymentDetails.PaymentComment = string.Empty;
                paymentDetails.BillingCountry = string.Empty;
                request.Payments = new Payment[] { paymentDetails };
            }
            catch (Exception ex)
            {
                // Every failure while building the request is rethrown with the provider name and
                // error type attached. No log entry is written at this stage.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.GeneralError, MethodBase.GetCurrentMethod(), ex, En_Provider.SereneAir.ToString()));
            }
            #endregion

            #region WebService
            try
            {
                // The timeout is read in seconds from configuration and defaults to 60. It is
                // turned into the TimeSpan that the shared binding helper applies to the client.
                int webservicetimeout = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
                TimeSpan SabreClientTimeout = new TimeSpan(0, 0, webservicetimeout);
                BasicHttpBinding objBinding = new BasicHttpBinding();
                BasicHttpBinding EndPoint = CommonServiceUtility.GetBasicHttpBinding(SabreClientTimeout);
                EndpointAddress serviceAddress = new EndpointAddress(strBaseURL);
                ConnectPoint_ReservationClient client = new ConnectPoint_ReservationClient(EndPoint, serviceAddress);
                // The client sends the configured logon ID and the password decrypted at the top
                // of the method as username credentials.
                client.ClientCredentials.UserName.UserName = strLogonID;
                client.ClientCredentials.UserName.Password = strPassword;

                stopWatch.Start();
                // Blocking on .Result makes the call synchronous. A fault therefore arrives
                // wrapped in an AggregateException and goes to the catch below.
                response = client.SummaryPNRAsync(request).Result;
                stopWatch.Stop();
                // Elapsed time is rounded up to whole seconds, so a 0.2-second call logs as 1.
                intExtime = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
            }
            catch (Exception ex)
            {
                // Elapsed time is read even when the call fails partway, so the failure log still
                // records how long the service was tried. No response exists at this point, so
                // null is logged in its place.
                intExtime = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                //update obvatoLog and ErrorLog
                DBService.GenerateLog(request, null, intExtime, En_ExecutionStatus.Failed.ToString(), En_STP_Module.BookFlight.ToString(), En_Provider.SereneAir.ToString(), request.GetType().Name, ex.Message);

                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebserviceError, MethodBase.GetCurrentMethod(), ex, En_Provider.SereneAir.ToString()));
            }

            // Only the first exception entry is read, formatted as "source,code,description". This
            // assumes the service always returns at least one entry, even on success.
            strErrorMsg = string.Format("{0},{1},{2}", response.Exceptions[0].ExceptionSource, response.Exceptions[0].ExceptionCode, response.Exceptions[0].ExceptionDescription);
            // A code greater than zero counts as a business failure: the request, the response and
            // the formatted message are logged before throwing. A code of zero or less is logged
            // as successful.
            if (response.Exceptions[0].ExceptionCode > 0)
            {
                DBService.GenerateLog(request, response, intExtime, En_ExecutionStatus.Failed.ToString(), En_STP_Module.BookFlight.ToString(), En_Provider.SereneAir.ToString(), request.GetType().Name, strErrorMsg);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Business, MethodBase.GetCurrentMethod(), new Exception(strErrorMsg), En_Provider.SereneAir.ToString()));
            }
            else
            {
                DBService.GenerateLog(request, response, intExtime, En_ExecutionStatus.Successful.ToString(), En_STP_Module.BookFlight.ToString(), En_Provider.SereneAir.ToString(), request.GetType().Name, "Successful");
            }
            #endregion

            // The response is returned as the service sent it, after the request and response were
            // logged under the BookFlight module.
            return response;
        }
    }
}
