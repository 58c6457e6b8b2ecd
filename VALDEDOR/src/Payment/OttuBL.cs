/*
 * Builds and sends checkout requests to the Ottu payment service and records the payment results
 * it returns. Payment_Request reads gateway settings through ObbeMex.Shared.Value and pulls the
 * customer name and phone for the booking module from session. It serialises a JSON body whose
 * shape depends on the Ottu_IsNewVersion setting and hands it to Ottu_Request, which makes the
 * HTTP call and returns the raw response text. add_PG_Receipt parses an Ottu result JSON using the
 * same version switch, maps it onto a PG_Receipt row and saves it. The order_no written at request
 * time is parsed back into SearchId, so both sides must agree on its format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Http;
using ZentaVik;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Web;
using System.Diagnostics;
namespace VALDEDOR.Payment
{
    public class OttuBL
    {
        /// <summary>
        /// Returns the raw Ottu response body for a new payment transaction. PgParameters must hold
        /// pg_paidAmount, Email and cartid, and also en_stp_module on the new version; a missing
        /// key throws KeyNotFoundException. url is the site's base address, prefixed to both
        /// callback paths, and ismethod is passed through to Ottu_Request to choose POST.
        /// </summary>
        public static string Payment_Request(string url, bool ismethod, Dictionary<string, dynamic> PgParameters)
        {
            // Only the exact string "1" selects the new request format; any other value, including
            // empty, uses the older flat body.
            string isNewVersion = ObbeMex.Shared.Value("Ottu_IsNewVersion");
            string Ottu_URL = ObbeMex.Shared.Value("Ottu_URL");
            string Billing_gateway_code = ObbeMex.Shared.Value("Ottu_GatewayCode");
            string Currency_Default = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? ObbeMex.Shared.Value("Currency_Default") : TalviNex.OBVATOStaticData.Currency_Default;
            string strAmt = Convert.ToString(PgParameters["pg_paidAmount"]);
            string billing_gateway_code = Billing_gateway_code;
            string order_no = "";
            string custEmail = PgParameters["Email"];
            string disclosure_url = "/PaymentGateway/Ottu_FeedbackWaiting";
            string redirect_url = "/PaymentGateway/ConfirmationWaiting";
            // A non-empty Ottu_Currency setting wins; otherwise the Currency_Default setting is
            // used.
            string currency_code = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Ottu_Currency")) ? ObbeMex.Shared.Value("Ottu_Currency") : ObbeMex.Shared.Value("Currency_Default");
            // The amount is rounded to two decimals before being sent as a string. Math.Round on
            // decimal rounds midpoints to even, so 12.345 becomes 12.34. A non-numeric amount
            // throws FormatException here.
            strAmt = Convert.ToString(Math.Round(Convert.ToDecimal(strAmt), 2));
            Random random = new Random();
            // random.Next(1000000000) yields 0 to 999,999,999, so the suffix ranges from 1 to
            // 1,000,000,000.
            int randomNumber = random.Next(1000000000) + 1;
            // order_no has the form cartid_suffix, for example 4512_73829104. add_PG_Receipt
            // converts the part before the first underscore back to an integer, so cartid must be
            // numeric and free of underscores.
            order_no = PgParameters["cartid"] + "_" + randomNumber;
            string RequestData = "";
            if (isNewVersion == "1")
            {
                // The module value is cast to the enum and compared by name, so each branch below
                // reads the passenger request stored in session under that module's own key.
                string en_stp_module = Convert.ToString((TalviNex.En_STP_Module)PgParameters["en_stp_module"]);
                string MobileNo = "";
                string first_name = "";
                string last_name = "";
                string CountyISd_Code = "";
                if (en_stp_module == TalviNex.En_STP_Module.Hotel.ToString())
                {
                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.Hotel_Search_RQ.ToString());
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(TalviNex.En_Session.guestBookingModel.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    // Name and phone come from the first passenger. An empty PassengerDetails list
                    // throws, and Trim throws when the phone or first name is null.
                    var FirstName = objBookingRequest.PassengerDetails[0].FirstName.Trim();
                    var SurName = objBookingRequest.PassengerDetails[0].SurName;
                    var MobileISd_Code = objBookingRequest.CountyISd_Code;

                    MobileNo = MobileTelephone;
                    first_name = FirstName;
                    last_name = SurName;
                    // Only the hotel branch sets the ISD code. For every other module
                    // CountyISd_Code stays empty, so the phone sent is "+" followed directly by
                    // the mobile number.
                    CountyISd_Code = MobileISd_Code;
                }
                else if (en_stp_module == TalviNex.En_STP_Module.AIR.ToString())
                {
                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AirBookingSelect_Selected.ToString());
                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(TalviNex.En_Session.AirBookingSearch.ToString());
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(TalviNex.En_Session.AirBookingRequest.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    var FirstName = objBookingRequest.PassengerDetails[0].FirstName.Trim();
                    var SurName = objBookingRequest.PassengerDetails[0].SurName;
                    MobileNo = MobileTelephone;
                    first_name = FirstName;
                    last_name = SurName;
                }
                else if (en_stp_module == TalviNex.En_STP_Module.Insurance.ToString())
                {
                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(TalviNex.En_Session.InsSearchRQ.ToString());
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(TalviNex.En_Session.PassengerDetailRequest.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    var FirstName = objBookingRequest.PassengerDetails[0].FirstName.Trim();
                    var SurName = objBookingRequest.PassengerDetails[0].SurName;
                    MobileNo = MobileTelephone;
                    first_name = FirstName;
                    last_name = SurName;
                }
                else if (en_stp_module == TalviNex.En_STP_Module.MeetGreet.ToString())
                {

                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(TalviNex.En_Session.MeetGreet_Search_RQ.ToString());
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(TalviNex.En_Session.MGBookingRequest.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    var FirstName = objBookingRequest.PassengerDetails[0].FirstName.Trim();
                    var SurName = objBookingRequest.PassengerDetails[0].SurName;
                    MobileNo = MobileTelephone;
                    first_name = FirstName;
                    last_name = SurName;

                }
                else if (en_stp_module == TalviNex.En_STP_Module.Visa.ToString())
                {
                    STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(TalviNex.En_Session.Visa_Search_RQ.ToString());
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(TalviNex.En_Session.VisaBookingRequest.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    var FirstName = objBookingRequest.PassengerDetails[0].FirstName.Trim();
                    var SurName = objBookingRequest.PassengerDetails[0].SurName;
                    MobileNo = MobileTelephone;
                    first_name = FirstName;
                    last_name = SurName;
                }
                else if (en_stp_module == TalviNex.En_STP_Module.Package.ToString())
                {
                    // Package bookings store a single PassengerDetails object rather than a list,
                    // so the name fields are read straight from it.
                    var objBookingRequest = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(TalviNex.En_Session.PACKAGE_BOOKING_PAX_PARAM.ToString());
                    var Email = objBookingRequest.Email.Trim();
                    first_name = objBookingRequest.FirstName;
                    last_name = objBookingRequest.LastName;
                    var MobileTelephone = objBookingRequest.Phone_PhoneNumber.Trim();
                    MobileNo = MobileTelephone;
                }
                // The new format sends source e_commerce, a one-item gateway_codes list, and the
                // customer's name and phone. When no module branch matched, these stay empty,
                // giving customer_name " " and customer_phone_number "+". customer_email always
                // comes from PgParameters["Email"], never from the session request.
                RequestData = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = "e_commerce", gateway_codes = new List<string>() { Billing_gateway_code }, amount = strAmt, currency_code, order_no, customer_name = first_name + " " + last_name, customer_email = custEmail, customer_phone_number = "+" + CountyISd_Code + MobileNo, disclosure_url = url + disclosure_url, redirect_url = url + redirect_url }, Newtonsoft.Json.Formatting.Indented);
            }
            else
            {
                // The older format sends a single gateway_code and no customer name or phone.
                RequestData = Newtonsoft.Json.JsonConvert.SerializeObject(new { amount = strAmt, currency_code, gateway_code = billing_gateway_code, order_no, disclosure_url = url + disclosure_url, redirect_url = url + redirect_url, customer_email = custEmail });
            }
            // The transaction path is appended to the configured base, so a base ending in "/"
            // produces a doubled slash before checkout.
            Ottu_URL = Ottu_URL + "/checkout/v1/pymt-txn/";
            return Ottu_Request(Ottu_URL, ismethod, RequestData);
        }
        /// <summary>
        /// Parses an Ottu payment JSON payload, stores it as a new PG_Receipt row and returns that
        /// row. Any failure, such as invalid JSON, a non-numeric order prefix or a database error,
        /// is logged with the full payload and rethrown, so nothing is returned.
        /// </summary>
        public static PG_Receipt add_PG_Receipt(string JsonData)
        {
            PG_Receipt objPGReceipt = new PG_Receipt();
            string isNewVersion = ObbeMex.Shared.Value("Ottu_IsNewVersion");
            try
            {
                Newtonsoft.Json.Linq.JObject jsonVal = Newtonsoft.Json.Linq.JObject.Parse(JsonData);
                if (isNewVersion == "1")
                {
                    // The new version stores order_no as the receipt number and the gateway
                    // payment_id as the track id. The old branch below reverses this, storing
                    // paymentid as the receipt number and order_no as the track id.
                    string OmniReceiptNo = jsonVal["order_no"] != null ? (string)jsonVal["order_no"] : "";
                    objPGReceipt.PG_ReceiptNo = OmniReceiptNo;
                    objPGReceipt.PG_Amount = jsonVal["amount"] != null ? Convert.ToDecimal(jsonVal["amount"]) : 0;
                    // The null-conditional chain yields null when any level is missing, so absent
                    // nested fields become empty strings instead of throwing.
                    objPGReceipt.PG_TrackID = jsonVal["pg_params"]?["payment_id"]?["value"] != null ? jsonVal["pg_params"]["payment_id"]["value"].ToString() : "";
                    objPGReceipt.PG_Status = jsonVal["result"] != null ? jsonVal["result"].ToString() : "";
                    objPGReceipt.PG_ReferenceID = jsonVal["reference_number"] != null ? jsonVal["reference_number"].ToString() : "";
                    // SearchId is the cart id echoed back in order_no; "4512_73829104" gives 4512.
                    // A missing order_no leaves an empty string, which makes Convert.ToInt32 throw
                    // FormatException.
                    objPGReceipt.SearchId = Convert.ToInt32(OmniReceiptNo.Split('_').FirstOrDefault());
                    objPGReceipt.Provider = "ottu";
                    objPGReceipt.PG_TransactionNo = jsonVal["pg_params"]?["transaction_id"]?["value"] != null ? jsonVal["pg_params"]["transaction_id"]["value"].ToString() : "";
                    // PG_AuthCode is set only when the 3-D Secure authentication token is present;
                    // otherwise it keeps its default.
                    if (jsonVal["gateway_response"]?["authentication"]?["3ds"]?["authenticationToken"] != null)
                    {
                        objPGReceipt.PG_AuthCode = jsonVal["gateway_response"]["authentication"]["3ds"]["authenticationToken"].ToString();
                    }
                    objPGReceipt.CurrencyCode = jsonVal["amount_details"]?["currency_code"] != null ? jsonVal["amount_details"]["currency_code"].ToString() : "";
                    objPGReceipt.EmailAddress = jsonVal["customer_email"] != null ? (string)jsonVal["customer_email"] : "";
                    objPGReceipt.MainPersonName = jsonVal["pg_params"]?["card_holder"]?["value"] != null ? jsonVal["pg_params"]["card_holder"]["value"].ToString() : "";
                }
                else
                {
                    objPGReceipt.PG_ReceiptNo = jsonVal["gateway_response"]?["paymentid"] != null ? jsonVal["gateway_response"]["paymentid"].ToString() : "";
                    objPGReceipt.PG_Amount = jsonVal["amount"] != null ? Convert.ToDecimal(jsonVal["amount"]) : 0;
                    string OmniReceiptNo = jsonVal["order_no"] != null ? (string)jsonVal["order_no"] : "";
                    objPGReceipt.PG_TrackID = OmniReceiptNo;
                    objPGReceipt.PG_Status = jsonVal["result"] != null ? jsonVal["result"].ToString() : "";
                    objPGReceipt.PG_ReferenceID = jsonVal["reference_number"] != null ? jsonVal["reference_number"].ToString() : "";
                    objPGReceipt.SearchId = Convert.ToInt32(OmniReceiptNo.Split('_').FirstOrDefault());
                    objPGReceipt.Provider = "ottu";
                    // The old payload carries currency_code at the top level, while the new one
                    // nests it under amount_details.
                    objPGReceipt.CurrencyCode = jsonVal["currency_code"] != null ? jsonVal["currency_code"].ToString() : "";
                    objPGReceipt.EmailAddress = jsonVal["customer_email"] != null ? (string)jsonVal["customer_email"] : "";
                }
                // Only the exact result "success" marks the payment successful. Any other value,
                // including empty or a different letter case, is recorded as failed.
                if (objPGReceipt.PG_Status == "success")
                {
                    objPGReceipt.PaymentStatus = TalviNex.En_Payment_ResponseType.success.ToString();
                }
                else
                {
                    objPGReceipt.PaymentStatus = TalviNex.En_Payment_ResponseType.failed.ToString();
                }
                // Client IP, device, session id and local time are captured just before saving.
                // SessionId is empty when there is no current HTTP context.
                using (STPEntities _dbContext = new STPEntities())
                {
                    objPGReceipt.IPAddress = Utility.GetClientIPAddress();
                    objPGReceipt.BookingDevice = CommonBL.GetRequestDevice();
                    objPGReceipt.SessionId = STPSessionHelper.HttpContextHelper.Current != null ? STPSessionHelper.HttpContextHelper.Current.Session.Id : "";
                    objPGReceipt.CollectedOn = DateTime.Now;
                    _dbContext.PG_Receipt.Add(objPGReceipt);
                    _dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in add_PG_Receipt JsonData " + JsonData, ex);
                throw;
            }
            return objPGReceipt;
        }
        /// <summary>
        /// Sends RequestData to Ottu_URL and returns the whole response body as text. When ismethod
        /// is true, the body is POSTed as JSON, with an Api-Key Authorization header on the new
        /// version. When it is false, no body is written and HttpWebRequest's default GET is used.
        /// Failures are logged under Response_error and rethrown.
        /// </summary>
        public static string Ottu_Request(string Ottu_URL, bool ismethod, string RequestData)
        {
            string isNewVersion = ObbeMex.Shared.Value("Ottu_IsNewVersion");
            string strResponse = "";
            Stopwatch stopwatch = new Stopwatch();
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            Stream newStream = null;
            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(Ottu_URL);
                if (ismethod)
                {
                    byte[] byteArray;
                    if (isNewVersion == "1")
                    {
                        string Ottu_ApiKey = ObbeMex.Shared.Value("Ottu_ApiKey");
                        webRequest.Headers["Authorization"] = "Api-Key " + Ottu_ApiKey;
                    }
                    webRequest.Method = "POST";
                    webRequest.ContentType = "application/json";
                    byteArray = Encoding.ASCII.GetBytes(RequestData);
                    // ContentLength is set from the encoded byte count and must be assigned before
                    // the request stream is opened.
                    webRequest.ContentLength = byteArray.Length;
                    newStream = webRequest.GetRequestStream();
                    newStream.Write(byteArray, 0, byteArray.Length);
                    // The body is written and its stream closed before GetResponse, so the full
                    // request is sent before the response is awaited.
                    newStream.Close();
                }
                try
                {
                    stopwatch.Start();
                    // GetResponse throws WebException for error HTTP status codes. Such a failure
                    // is logged and rethrown by the inner catch, then logged again by the outer
                    // catch.
                    webResponse = (HttpWebResponse)webRequest.GetResponse();
                    stopwatch.Stop();
                    TimeSpan timeSpan = stopwatch.Elapsed;
                    // Elapsed time is rounded up to whole seconds, so 1.2 seconds gives 2.
                    int ElapsedSeconds = (int)Math.Ceiling(timeSpan.TotalSeconds);
                    if (ismethod)
                    {
                        newStream.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("Response_error", "Exception-" + ex.Message, "Ottu", "Log", ex);
                    throw;
                }
                // The request body is logged only after a response arrives, so a failed call
                // leaves just the error entries.
                ErrorLogBL.MyLog("Ottu_Request", RequestData, "Ottu", "Log", null);
                webResponse.GetResponseStream();
                // The response is decoded with Encoding.Default, the platform's default encoding.
                StreamReader stmRead = new StreamReader(webResponse.GetResponseStream(), Encoding.Default);
                strResponse = stmRead.ReadToEnd();
                ErrorLogBL.MyLog("Ottu_Response", strResponse, "Ottu", "Log", null);
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Response_error", "Exception-" + ex.Message, "Ottu", "Log", ex);
                throw;
            }
            return strResponse;
        }
    }
}
