/*
 * Creates and checks hosted card payments with a payment gateway over HTTPS. Token_Request gets a
 * short-lived bearer token. OrderCreate_Request and OrderStatus_Request each call it again,
 * because no token is cached between calls. OrderCreate_Request turns the paid amount into the
 * gateway currency and an integer amount, takes the lead traveller from session state, and posts a
 * SALE order. It returns the gateway's payment page link and the order reference.
 * OrderStatus_Request later fetches that order by reference and writes a ResponseType and the
 * payment details into the caller's dictionary.
 */
using Newtonsoft.Json.Linq;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using TalviNex.PackageBooking;
using TalviNex.SabreWebservices;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Claims;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Holds only static methods and no fields. Every value comes from ObbeMex.Shared.Value
    /// lookups, the current HTTP context or session, or the arguments.
    /// </summary>
    public class NGeniusBL
    {
        /// <summary>
        /// Posts the realm name as a small JSON body with a Basic Authorization header and returns
        /// the access_token field of the JSON reply. Any failure is logged and rethrown, so callers
        /// never receive an empty token from a failed call.
        /// </summary>
        public static string Token_Request()
        {
            // When the NGenius_realmName lookup is null or empty, the literal default is used
            // instead. The value goes into the body without JSON escaping.
            string realmName = string.IsNullOrEmpty(ObbeMex.Shared.Value("NGenius_realmName")) ? "networkinternational" : ObbeMex.Shared.Value("NGenius_realmName");
            String storeOutput = "";
            String AccessToken = "";
            string reqBody = "{\"realmName\":\"" + realmName + "\"}";

            string Auth_URL = ObbeMex.Shared.Value("NGenius_TokenURL");
            string AuthorizationKey = ObbeMex.Shared.Value("NGenius_AuthorizationKey");

            Stopwatch stopWatch = new Stopwatch();
            HttpWebRequest _WebRequest = null;
            HttpWebResponse _WebResponse = null;
            Stream requestStream = null;
            try
            {
                ErrorLogBL.MyLog("Token_Request", reqBody, "ngenius", "Log", null);
                _WebRequest = (HttpWebRequest)WebRequest.Create(Auth_URL);
                // The key from NGenius_AuthorizationKey is placed after "Basic " exactly as
                // stored; no encoding is applied here.
                _WebRequest.Headers["Authorization"] = "Basic " + AuthorizationKey;
                _WebRequest.Method = "POST";
                _WebRequest.ContentType = "application/vnd.ni-identity.v1+json";
                // The body is encoded as ASCII, and ContentLength must be set before
                // GetRequestStream or the write cannot start. Non-ASCII characters become '?'.
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(reqBody);
                _WebRequest.ContentLength = bytes.Length;
                requestStream = _WebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();

                try
                {
                    stopWatch.Start();
                    _WebResponse = (HttpWebResponse)_WebRequest.GetResponse();
                    stopWatch.Stop();
                    TimeSpan timeSpan = stopWatch.Elapsed;
                    double seconds = Math.Ceiling(timeSpan.TotalSeconds);
                    requestStream.Dispose();
                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("Token_Request", "Exception-" + ex.Message, "ngenius", "Log", ex);
                    // The rethrow reaches the outer catch, so a failed call is logged twice: once
                    // as Token_Request and once as Request_eroor.
                    throw;

                }
                Stream objStream = _WebResponse.GetResponseStream();
                storeOutput = new StreamReader(_WebResponse.GetResponseStream(), System.Text.Encoding.Default).ReadToEnd();
                ErrorLogBL.MyLog("Token_Response", storeOutput, "ngenius", "Log", null);

                JObject jObject = JObject.Parse(storeOutput);
                // If the reply has no access_token, the indexer yields null and ToString throws.
                // That is caught, logged and rethrown.
                AccessToken = jObject["access_token"].ToString();

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Request_eroor", "Exception-" + ex.Message, "ngenius", "Log", ex);
                throw;
            }
            return AccessToken;
        }

        /// <summary>
        /// Expects PgParameters to hold "en_obvato_module" as an En_STP_Module, "pg_paidAmount",
        /// "redirecturl" (a path appended to the current host) and "cartid". The direct cast and
        /// the indexer throw if the module entry is missing or of another type. It returns a new
        /// dictionary with "PaymentRedirct_URL" and "Ngenius_orderReference".
        /// </summary>
        public static Dictionary<string, string> OrderCreate_Request(Dictionary<string, object> PgParameters)
        {
            TalviNex.En_STP_Module module = (TalviNex.En_STP_Module)PgParameters["en_obvato_module"];
            String storeOutput = "";
            String AccessToken = "";
            String Email_Address = "";
            String Fname = "";
            String Lname = "";
            string Phone_CountryCode = "";
            string Address = "";
            string City = "";
            decimal currencyRate = 1;
            // The source currency falls back to OBVATOStaticData.Currency_Default when no
            // Currency_Default value is found.
            string gstCurrencyCode = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : OBVATOStaticData.Currency_Default;
            string DefaultNbgCurrencyCode = !string.IsNullOrEmpty(ObbeMex.Shared.Value("NGenius_Currency")) ? ObbeMex.Shared.Value("NGenius_Currency") : "";

            decimal Booking_Amount = Convert.ToDecimal(PgParameters["pg_paidAmount"]);
            // This format string chooses how many decimal places are kept before scaling to an
            // integer. It defaults to "0.00", which means two minor digits.
            string decimalDigit = string.IsNullOrEmpty(ObbeMex.Shared.Value("NGenius_Currency_DecimalDigit_Format")) ? "0.00" : ObbeMex.Shared.Value("NGenius_Currency_DecimalDigit_Format");

            // Conversion happens only when NGenius_Currency is set. A rate of 0 is treated as 1.
            // For example, 50 paid with rate 3.5 becomes 175. The sent currency code switches to
            // the gateway currency whenever NGenius_Currency is set.
            if (!string.IsNullOrEmpty(DefaultNbgCurrencyCode))
            {
                CurrencyMaster master = CurrencyMasterBL.GetCurrency(gstCurrencyCode, DefaultNbgCurrencyCode);
                if (master != null)
                {
                    currencyRate = Convert.ToDecimal(master.Rate) == 0 ? 1 : Convert.ToDecimal(master.Rate);
                    Booking_Amount = Booking_Amount * Convert.ToDecimal(currencyRate);
                }
                gstCurrencyCode = DefaultNbgCurrencyCode;
            }

            // Rounds to the chosen decimals through a string round trip and then multiplies to
            // minor units. For example, 100.456 with "0.00" gives "100.46", and 100.46 × 100 =
            // 10046; with "0" it gives 100. Any other format string leaves the amount unscaled.
            // The round trip uses the current culture for both formatting and parsing.
            switch (decimalDigit)
            {
                case "0":
                    Booking_Amount = Convert.ToDecimal(Booking_Amount.ToString(decimalDigit));
                    break;
                case "0.0":
                    Booking_Amount = Convert.ToDecimal(Booking_Amount.ToString(decimalDigit)) * 10;
                    break;
                case "0.00":
                    Booking_Amount = Convert.ToDecimal(Booking_Amount.ToString(decimalDigit)) * 100;
                    break;
                case "0.000":
                    Booking_Amount = Convert.ToDecimal(Booking_Amount.ToString(decimalDigit)) * 1000;
                    break;
                default:
                    break;

            }

            // The gateway value must be a whole number. Math.Round on a decimal with 0 digits uses
            // banker's rounding, so an unscaled 100.5 becomes 100.
            Booking_Amount = Math.Round(Booking_Amount, 0);

            // Scheme and host are taken from the incoming request, so the return URL points back
            // at whatever host the user reached. The same URL is sent as both redirectUrl and
            // cancelUrl.
            var baseURL = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString();

            var redirecturl = baseURL + Convert.ToString(PgParameters["redirecturl"]);

            Dictionary<string, string> OrderCreateResponse = new Dictionary<string, string>();

            String Reedemlink = "";
            // Next(1000000000) + 1 lies in 1..1000000000, and the cart id is prefixed with a
            // hyphen. For example, cart "C12" and draw 48212 give "C12-48213". A fresh Random per
            // call means two orders for one cart can still collide.
            string InvoiceNumber = ((new Random().Next(1000000000)) + 1).ToString();
            InvoiceNumber = Convert.ToString(PgParameters["cartid"]) + "-" + InvoiceNumber;


            // Each module reads its own session keys and takes names from the first entry of
            // PassengerDetails. An empty passenger list throws, and so does a null Email because
            // of Trim. Modules not listed leave the name, email and phone fields empty. The search
            // objects read in some branches are not used afterwards.
            if (module == TalviNex.En_STP_Module.Hotel)
            {

                Hotel_Search_RQ hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
                TalviNex.Hotel.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());

                Email_Address = passengerDetailsRequest.Email.Trim();
                Fname = passengerDetailsRequest.PassengerDetails[0].FirstName;
                Lname = passengerDetailsRequest.PassengerDetails[0].SurName;
                Phone_CountryCode = passengerDetailsRequest.CountyISd_Code;
            }
            else if (module == TalviNex.En_STP_Module.Flight)
            {

                AirResult airResultOneWay = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Air_Search_OneWay.ToString());
                AirSearch searchAirOneWay = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Air_Search.ToString());

                TalviNex.SabreWebservices.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Passenger_Details.ToString());
                Email_Address = passengerDetailsRequest.Email.Trim();
                Fname = passengerDetailsRequest.PassengerDetails[0].FirstName;
                Lname = passengerDetailsRequest.PassengerDetails[0].SurName;
                Phone_CountryCode = passengerDetailsRequest.CountyISd_Code;
            }
            else if (module == TalviNex.En_STP_Module.Insurance)
            {


                Ins_Search_RQ Ins_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                TalviNex.Insurance.PassengerDetailsRequest booking_general = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());

                Email_Address = booking_general.Email.Trim();
                Fname = booking_general.PassengerDetails[0].FirstName;
                Lname = booking_general.PassengerDetails[0].SurName;
                Phone_CountryCode = booking_general.CountyISd_Code;
            }
            else if (module == TalviNex.En_STP_Module.Meet_Greet)
            {


                MeetGreet_Search_RQ airportTransferSearchRequest = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreetSearchRequest.ToString());
                TalviNex.MeetGreet.PassengerDetailsRequest booking_general = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.Booking_General.ToString());

                Email_Address = booking_general.Email.Trim();
                Fname = booking_general.PassengerDetails[0].FirstName;
                Lname = booking_general.PassengerDetails[0].SurName;
                Phone_CountryCode = booking_general.Phone_CountryCode;
            }
            else if (module == TalviNex.En_STP_Module.Visa)
            {

                Visa_Search_RQ visaSearchRequest = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.VisaSearchRequest.ToString());
                TalviNex.Visa.PassengerDetailsRequest booking_general = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.Visa_Booking_General.ToString());

                Email_Address = booking_general.Email.Trim();
                Fname = booking_general.PassengerDetails[0].FirstName;
                Lname = booking_general.PassengerDetails[0].SurName;
                Phone_CountryCode = booking_general.CountyISd_Code;
            }
            else if (module == TalviNex.En_STP_Module.Package)
            {

                // Package bookings store one PassengerDetails object rather than a list, so the
                // names come directly from it and use LastName instead of SurName.
                TalviNex.PackageBooking.PassengerDetails customerdetails = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.Package_PassengerDetails.ToString());
                Email_Address = customerdetails.Email.Trim();
                Fname = customerdetails.FirstName;
                Lname = customerdetails.LastName;
                Phone_CountryCode = customerdetails.CountyISd_Code;
            }

            // The billing address and city come from the portal settings, not from the traveller.
            vw_PortalSettings portalSettings = PortalSettingsBL.PortalSettings_User("");
            Address = portalSettings.Address1;
            City = portalSettings.CityName;

            String Hold_responseFromServer = "";

            // A new token is fetched for every order.
            AccessToken = Token_Request();
            String reqBody = "";
            reqBody = "{\"action\":\"SALE\"";
            // The JSON is built by concatenation, so none of the values are escaped.
            // skipConfirmationPage is true and skip3DS is false. The amount is written through
            // decimal's default ToString, for example 10046.
            reqBody = reqBody + ",\"amount\":{\"currencyCode\":\"" + gstCurrencyCode + "\",\"value\":" + Booking_Amount + "},\"emailAddress\":\"" + Email_Address + "\",\"language\":\"en\",\"merchantAttributes\":{\"redirectUrl\":\"" + redirecturl + "\",\"skipConfirmationPage\":true,\"skip3DS\":false,\"cancelUrl\":\"" + redirecturl + "\"},\"merchantOrderReference\":\"" + InvoiceNumber + "\",\"billingAddress\":{\"firstName\":\"" + Fname + "\",\"lastName\":\"" + Lname + "\",\"address1\":\"" + Address + "\",\"city\":\"" + City + "\",\"countryCode\":\"" + Phone_CountryCode + "\"}}";

            String Cart_URL = ObbeMex.Shared.Value("NGenius_OrderURL");
            string OutletRef = ObbeMex.Shared.Value("NGenius_OutletRef");

            // For example, an order URL value plus outlet "X" gives ".../X/orders".
            Cart_URL = Cart_URL + "/" + OutletRef + "/orders";

            ErrorLogBL.MyLog("OrderCreate_Request", reqBody, "ngenius", "Log", null);

            string AuthorizationKey = ObbeMex.Shared.Value("NGenius_AuthorizationKey");

            Stopwatch stopWatch = new Stopwatch();
            HttpWebRequest _WebRequest = null;
            HttpWebResponse _WebResponse = null;
            Stream requestStream = null;
            try
            {
                _WebRequest = (HttpWebRequest)WebRequest.Create(Cart_URL);
                // The order call uses the bearer token from Token_Request, not the Basic key read
                // above. The ni-payment v2 media type is sent both as the content type and as
                // Accept.
                _WebRequest.Headers["Authorization"] = "Bearer " + AccessToken;
                _WebRequest.Method = "POST";
                _WebRequest.ContentType = "application/vnd.ni-payment.v2+json";
                _WebRequest.Accept = "application/vnd.ni-payment.v2+json";
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes(reqBody);
                _WebRequest.ContentLength = bytes.Length;
                requestStream = _WebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();

                try
                {
                    stopWatch.Start();
                    _WebResponse = (HttpWebResponse)_WebRequest.GetResponse();
                    stopWatch.Stop();
                    TimeSpan timeSpan = stopWatch.Elapsed;
                    double seconds = Math.Ceiling(timeSpan.TotalSeconds);
                    requestStream.Dispose();
                }
                catch (Exception ex)
                {
                    string responseFromServer1 = "";
                    if (ex is WebException && ((WebException)ex).Response != null)
                    {
                        // The error body, with whitespace stripped, is read from the WebException
                        // response when there is one. Only ex.Message reaches the log below.
                        using (var reader = new StreamReader(((WebException)ex).Response.GetResponseStream()))
                        {
                            responseFromServer1 = reader.ReadToEnd().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("\t", "");
                        }
                    }
                    responseFromServer1 = responseFromServer1 + ex.Message;
                    ErrorLogBL.MyLog("OrderCreate_Request", "Exception-" + ex.Message, "ngenius", "Log", ex);
                    throw;
                }

                Stream objStream = _WebResponse.GetResponseStream();
                Hold_responseFromServer = new StreamReader(_WebResponse.GetResponseStream(), System.Text.Encoding.Default).ReadToEnd();
                ErrorLogBL.MyLog("OrderCreate_Response", Hold_responseFromServer, "ngenius", "Log", null);

                JObject jObject = JObject.Parse(Hold_responseFromServer);
                // A reply without _links.payment.href or without reference throws here and is
                // logged as OrderCreate_eroor. In that case no partial dictionary is returned.
                Reedemlink = jObject["_links"]["payment"]["href"].ToString();

                String Authorize_PaymentreferenceId = jObject["reference"].ToString();

                OrderCreateResponse.Add("PaymentRedirct_URL", Reedemlink);
                OrderCreateResponse.Add("Ngenius_orderReference", Authorize_PaymentreferenceId);
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("OrderCreate_eroor", "Exception-" + ex.Message, "ngenius", "Log", ex);
                throw;
            }

            return OrderCreateResponse;

        }

        /// <summary>
        /// Reads the gateway order reference from paymentResponse["ref"], which must exist, and
        /// adds its results to the same dictionary it returns. Dictionary.Add throws if any result
        /// key is already present, so calling twice with one dictionary fails. When no ResponseType
        /// key is added, the payment was neither successful nor pending.
        /// </summary>
        public static Dictionary<string, string> OrderStatus_Request(Dictionary<string, string> paymentResponse)
        {
            string responseFromServer = "";
            string Status_URL = ObbeMex.Shared.Value("NGenius_OrderURL");
            string AuthorizationKey = ObbeMex.Shared.Value("NGenius_AuthorizationKey");
            string OutletRef = ObbeMex.Shared.Value("NGenius_OutletRef");

            // When this flag is true, states outside the success set are still reported as
            // Success, with no other details added.
            bool VerifyPaymentByPassUserId = CommonBL.VerifyPaymentByPassUserId();

            var Current_orderReference = paymentResponse["ref"];

            // For example, outlet "X" and ref "R1" give ".../X/orders/R1".
            Status_URL = Status_URL + "/" + OutletRef + "/orders/" + Current_orderReference;

            string AccessToken = Token_Request();

            ErrorLogBL.MyLog("OrderStatus_Request", Status_URL ?? "", "ngenius", "Log", null);
            Stopwatch stopWatch = new Stopwatch();
            HttpWebRequest _WebRequest = null;
            HttpWebResponse _WebResponse = null;
            try
            {
                _WebRequest = (HttpWebRequest)WebRequest.Create(Status_URL);
                _WebRequest.Headers["Authorization"] = "Bearer " + AccessToken;
                _WebRequest.Method = "GET";

                try
                {
                    stopWatch.Start();
                    _WebResponse = (HttpWebResponse)_WebRequest.GetResponse();
                    stopWatch.Stop();
                    TimeSpan timeSpan = stopWatch.Elapsed;
                    double seconds = Math.Ceiling(timeSpan.TotalSeconds);

                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("OrderStatus_Request_Error", "Exception-" + ex.Message, "ngenius", "Log", ex);
                    throw;
                }

                Stream objStream = _WebResponse.GetResponseStream();
                responseFromServer = new StreamReader(_WebResponse.GetResponseStream(), System.Text.Encoding.Default).ReadToEnd();
                ErrorLogBL.MyLog("OrderStatus_Response", responseFromServer, "ngenius", "Log", null);

                JObject jObject = JObject.Parse(responseFromServer);

                // Only the first entry of _embedded.payment is checked. A reply without _embedded
                // adds nothing. A present _embedded with an empty payment array throws, and the
                // exception is logged and rethrown.
                if (jObject != null && jObject["_embedded"] != null)
                {
                    // AUTHORISED, CAPTURED and PURCHASED are compared after ToUpper, so a
                    // lower-case state also matches.
                    if (jObject["_embedded"]["payment"][0]["state"].ToString().ToUpper() == "AUTHORISED" || jObject["_embedded"]["payment"][0]["state"].ToString().ToUpper() == "CAPTURED" || jObject["_embedded"]["payment"][0]["state"].ToString().ToUpper() == "PURCHASED")
                    {
                        // A JSON boolean true turns into "True" through ToString, which is why
                        // that exact casing is compared. Result code "00" is also required. A
                        // success-set state that fails this check adds nothing, and the bypass
                        // branch is not reached.
                        if (jObject["_embedded"]["payment"][0]["authResponse"]["success"].ToString() == "True" && jObject["_embedded"]["payment"][0]["authResponse"]["resultCode"].ToString() == "00")
                        {
                            paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.Success.ToString());

                            paymentResponse.Add(En_Payment_RS.Status.ToString(), (string)jObject["_embedded"]["payment"][0]["state"]);
                            paymentResponse.Add(En_Payment_RS.Error.ToString(), (string)jObject["_embedded"]["payment"][0]["authResponse"]["resultMessage"]);
                            paymentResponse.Add("CustomerReference", (string)jObject["_embedded"]["payment"][0]["merchantOrderReference"]);
                            paymentResponse.Add("InvoiceId", (string)jObject["reference"]);
                            // The amount is returned in the gateway's integer minor units as
                            // created by OrderCreate_Request, for example "10046" rather than
                            // 100.46.
                            paymentResponse.Add("PG_Amount", (string)jObject["_embedded"]["payment"][0]["amount"]["value"]);
                            paymentResponse.Add("InvoiceReference", (string)jObject["_embedded"]["payment"][0]["authResponse"]["authorizationCode"]);
                            paymentResponse.Add("ReferenceId", (string)jObject["_embedded"]["payment"][0]["authResponse"]["mid"]);
                            paymentResponse.Add("TrackId", (string)jObject["_embedded"]["payment"][0]["authResponse"]["rrn"]);
                            paymentResponse.Add("PaymentId", (string)jObject["outletId"]);
                            paymentResponse.Add("AuthorizationId", (string)jObject["_embedded"]["payment"][0]["_id"]);
                        }
                    }
                    else if (VerifyPaymentByPassUserId)
                    {
                        paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.Success.ToString());
                    }
                    else if (jObject["_embedded"]["payment"][0]["state"].ToString().ToUpper() == "STARTED")
                    {
                        paymentResponse.Add(En_Payment_RS.ResponseType.ToString(), En_Payment_ResponseType.Waiting.ToString());

                        paymentResponse.Add(En_Payment_RS.Status.ToString(), (string)jObject["_embedded"]["payment"][0]["state"]);
                        paymentResponse.Add(En_Payment_RS.Error.ToString(), " ");
                        paymentResponse.Add("CustomerReference", (string)jObject["_embedded"]["payment"][0]["merchantOrderReference"]);
                        paymentResponse.Add("InvoiceId", (string)jObject["reference"]);
                        paymentResponse.Add("PaymentId", (string)jObject["outletId"]);
                        paymentResponse.Add("PG_Amount", (string)jObject["_embedded"]["payment"][0]["amount"]["value"]);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("OrderStatus_eroor", "Exception-" + ex.Message, "ngenius", "Log", ex);
                throw;
            }
            // The same dictionary that was passed in is returned, including its original "ref"
            // entry.
            return paymentResponse;
        }
    }
}
