/*
 * Builds signed requests for the PayFort payment gateway and checks the replies it sends back.
 * Each request method fills a dictionary of gateway fields, mostly from configuration read through
 * Shared.Value, then sorts the keys. It wraps the concatenated key=value pairs in the SHA phrase
 * and adds the SHA-256 hex of that string as signature. The signed fields are then either returned
 * to the caller or posted as JSON. PaymentRequest_Merchant_2_0 reuses merchant_reference and
 * token_name from an earlier tokenization reply, and Payment_Response verifies a callback's
 * signature before letting GetStatus decide the final outcome.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Only Payment_Request uses the sign method inherited from PayFortSecurity; every other
    /// builder here signs with the private ComputeSha256Hash instead.
    /// </summary>
    public class PayFortBL : PayFortSecurity
    {
        /// <summary>
        /// Amount in major currency units, set by the two-argument constructor. Payment_Request
        /// overwrites it with the gateway-adjusted amount and feeds the stored value back in, so a
        /// second call on the same instance starts from the already adjusted figure.
        /// </summary>
        decimal _amount;
        /// <summary>
        /// Set at construction and read only by Payment_Request, to choose the return path.
        /// </summary>
        En_STP_Module _module;
        public string[] MDD = new string[54];

        /// <summary>
        /// Leaves _amount at zero and _module at the enum's zero value, which is enough for the
        /// methods that take amount and module as arguments.
        /// </summary>
        public PayFortBL()
        {
        }
        public PayFortBL(decimal amount, En_STP_Module currentModule)
        {
            _amount = amount;
            _module = currentModule;
        }

        /// <summary>
        /// Builds the older upper-case field set for a hosted-page redirect and signs it with the
        /// inherited sign method. The return path comes from the module given to the constructor,
        /// while the en_stpmodule argument only feeds the fee calculation, so the two can differ.
        /// On an exception it logs and returns whatever had been built, possibly an empty
        /// dictionary.
        /// </summary>
        public IDictionary<string, string> Payment_Request(decimal servicefees = 0, En_STP_Module en_stpmodule = En_STP_Module.Default)
        {
            #region Null_Default_Declaration
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();
            // Stays empty for any module not matched below, so the return URL is then just scheme
            // and host.
            string ReturnUrlPath = string.Empty;
            if (_module == En_STP_Module.Flight)
            {
                ReturnUrlPath = "/Flight/Home/ReservationWaiting";
            }
            if (_module == En_STP_Module.Insurance)
            {
                ReturnUrlPath = "/Insurance/Home/ConfirmationWaiting";
            }
            if (_module == En_STP_Module.Hotel)
            {
                ReturnUrlPath = "/Hotel/Home/ConfirmationWaiting";
            }
            if (_module == En_STP_Module.Visa)
            {
                ReturnUrlPath = "/Visa/Home/ConfirmationWaiting";
            }
            if (_module == En_STP_Module.Package)
            {
                ReturnUrlPath = "/Package/Home/ConfirmationWaiting";
            }
            // Replaces the stored amount with the gateway-adjusted total including servicefees;
            // AMOUNT below is derived from this result.
            _amount = PGPaymentCalculation.GetPGCalculatedAmt(En_PaymentGateWay.Payfort.ToString(), _amount, servicefees, en_stpmodule);

            #endregion Null_Default_Declaration

            try
            {


                // Scheme and host come from the current request, so a live HTTP context is
                // required; the same URL is used for the accept, cancel, decline and exception
                // outcomes.
                string returnURl = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString() + ReturnUrlPath;

                // AMOUNT is in minor units: 250.75 times 100 gives 25075.00, formatted with "0" as
                // 25075. When Migs_IsTest is true the fixed value 100 is sent instead.
                // signed_field_names lists exactly the nine keys present before SHASIGN is added.
                paymentRequest = new Dictionary<string, string>
                {
                    { "ACCEPTURL", returnURl },
                    { "AMOUNT", SabreStaticData.SABRE_LOGINDETAILS.Migs_IsTest == false ? (_amount*100).ToString("0") : "100" },
                    { "CANCELURL", returnURl },
                    { "CURRENCY","AED" },
                    { "DECLINEURL", returnURl },
                    { "EXCEPTIONURL", returnURl },
                    { "LANGUAGE", "en_US" },
                    { "ORDERID", Guid.NewGuid().ToString()},
                    { "PSPID", Shared.Value("Payfort_UserName") },
                    { "signed_field_names", "ACCEPTURL,AMOUNT,CANCELURL,CURRENCY,DECLINEURL,EXCEPTIONURL,LANGUAGE,ORDERID,PSPID"}
                };


                // The signature is computed over the nine fields first and only then added, so
                // SHASIGN is not part of its own input.
                paymentRequest.Add("SHASIGN", this.sign(paymentRequest));

                return paymentRequest;
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Payfort_Payment_Request", "Exception:" + ex.Message, "Payfort", "Log", ex);
                // Callers get an empty or partly filled dictionary here rather than an exception.
                return paymentRequest;
            }

        }
        /// <summary>
        /// Builds a signed PURCHASE field set for a redirect to the gateway's payment page and
        /// returns it without sending it. amount is converted to minor units using the configured
        /// digit format, and PgName can switch on installments or SADAD. LanguageID "2" selects
        /// Arabic; any other value, including the default "en", selects English. On success the
        /// fields are inserted in sorted key order, followed by signature.
        /// </summary>
        public Dictionary<string, string> Payment_RequestV9_4(string PgName, decimal amount, string CartID, string returnURL, decimal ServiceFee = 0, En_STP_Module en_stp_module = En_STP_Module.Default, string email = "", string customerName = "", string LanguageID = "en")
        {
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();
            // returnURL has to be a path beginning with "/", since it is appended directly after
            // the host with no separator.
            string redirectURL = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString() + returnURL; 
            #region CurrencyCalculation

            //No Currency Decimal
            /*
                BHD 
                JPY
            */

            //Only 1 digit after decimal point currency
            /*
                JOD                    
            */

            //(Other Then above )2 digit after decimal point currency
            /*
                AED
                AUD	
                CAD	
                CHF	
                CNY	
                DKK	
                EGP
                EUR	
                GBP	
                HKD	
                INR	
                KWD	
                NZD	
                OMR	
                QAR	
                RON	
                RUB
                SAR	
                SEK	
                SGD	
                THB
                TRY	
                USD	
                ZAR
            */

            //Need to modify the currency value based on currency code (Created this because PayFort not provide Any web Service for get Currency Decimal)

            string strcurrency = Shared.Value("Currency_Default");
            strcurrency = !string.IsNullOrEmpty(strcurrency) ? strcurrency : Shared.Value("Payfort_Currency");

            // A missing or empty setting falls back to "0.00", that is two decimal places.
            string strDecimalDigitFormat = string.IsNullOrEmpty(Shared.Value("Currency_DecimalDigit_Format_Payfort")) ? "0.00" : Shared.Value("Currency_DecimalDigit_Format_Payfort");

            // The amount is first rounded to two places through a string round-trip, then scaled.
            // For example, 123.456 becomes 123.46, times 100 is 12346.00, and it is sent as
            // "12346". Format "0" keeps 123.46, which ToString("0") later rounds to "123". Format
            // "0.0" gives 1234.6, sent as "1235", and "0.000" gives 123460. Any other format
            // string keeps the two-place default.
            decimal RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 100;
            if (strDecimalDigitFormat == "0")
            {
                RealAmount = Convert.ToDecimal(amount.ToString("0.00"));
            }
            else if (strDecimalDigitFormat == "0.0")
            {
                RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 10;
            }else if (strDecimalDigitFormat == "0.000")
            {
                RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 1000;
            }

            #endregion CurrencyCalculation

            try
            {
                // The same phrase is put at both ends of the hashed string; Trim drops surrounding
                // whitespace from the setting, which would otherwise change every signature.
                string SHARequestPhrase = Shared.Value("PayFort_SHARequestPhrase").Trim();
                // The reference is the cart id, an underscore and the first 10 hex digits of a
                // dash-free GUID, for example "C123_3f2a9b0c1d", so repeated attempts for one cart
                // get distinct references.
                string merchant_reference = CartID + "_" + System.Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 10);
                
                paymentRequest.Add("command", "PURCHASE");
                paymentRequest.Add("access_code", Shared.Value("Payfort_AccessCode"));
                paymentRequest.Add("merchant_identifier", Shared.Value("Payfort_MerchantIdentifier"));
                paymentRequest.Add("merchant_reference", merchant_reference);
                paymentRequest.Add("amount", RealAmount.ToString("0"));
                // The currency field always comes from Payfort_Currency; the digit-format setting
                // above has to suit that currency, because nothing in this method ties the two
                // together.
                paymentRequest.Add("currency", Shared.Value("Payfort_Currency"));
                paymentRequest.Add("language", LanguageID == "2" ? "ar" : "en");
                paymentRequest.Add("customer_email", email);
                // Names longer than 30 characters are cut to their first 30. A null customerName
                // makes Length throw, and the catch then returns the unsigned partial dictionary.
                if (customerName.Length > 30)
                {
                    paymentRequest.Add("customer_name", customerName.Substring(0, 30));
                }
                else
                {
                    paymentRequest.Add("customer_name", customerName);
                }
                // Module name plus " Booking", for example "Hotel Booking".
                paymentRequest.Add("order_description", en_stp_module.ToString() + " Booking");
                paymentRequest.Add("return_url", redirectURL);

                // PgName is compared in lower case; any other name sends a plain PURCHASE with
                // neither extra field.
                if (PgName.ToLower() == "payfort_installments")
                {
                    paymentRequest.Add("installments", "STANDALONE");
                }

                if (PgName.ToLower() == "sadad")
                {
                    paymentRequest.Add("payment_option", "SADAD");
                }


                // Keys are sorted with the default string comparer so the hashed string has one
                // fixed order, whatever order the fields were added in.
                var arrRequest = paymentRequest.Keys.ToList();
                arrRequest.Sort();

                StringBuilder sbBefore = new StringBuilder();
                sbBefore.Append(SHARequestPhrase);

                Dictionary<string, string> dictNew = new Dictionary<string, string>();

                // Each pair is appended as key=value with no separator between pairs. For example:
                // phrase + "access_code=A" + "amount=12346" + … + "return_url=…" + phrase. dictNew
                // is filled in the same sorted order.
                foreach (string key in arrRequest)
                {
                    sbBefore.Append(key + "=" + paymentRequest[key]);
                    dictNew.Add(key, paymentRequest[key]);
                }
                sbBefore.Append(SHARequestPhrase);

                //calculate signature

                string strSignature = ComputeSha256Hash(sbBefore.ToString());

                // Added after hashing, so the signature is not part of its own input.
                dictNew.Add("signature", strSignature);

                // Formats the fields as aligned "key: value" lines, with keys padded to 30
                // characters, for the request log.
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> kvp in dictNew)
                {
                    sb.AppendFormat("{0,-30}: {1}", kvp.Key, kvp.Value).AppendLine();
                }

                // Every field of dictNew is written to the log, including the signature.
                DBService.GenerateLog("Payment Request", sb.ToString(), 0, En_ExecutionStatus.Default.ToString(), En_STP_Module.Payment.ToString(), En_Provider.Payfort.ToString(), "Payment_Request");

                return dictNew;
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Payfort_Payment_Request", "Exception:" + ex.Message, "Payfort", "Log", ex);
                // On failure the returned dictionary has no signature key.
                return paymentRequest;
            }

        }
        /// <summary>
        /// Builds a signed TOKENIZATION field set, then adds the card number, expiry and security
        /// code from the session card, so the returned dictionary carries card data for the caller
        /// to submit. Only the five service fields are signed, because the card fields are added
        /// after the signature is computed. No amount is involved in this step.
        /// </summary>
        public Dictionary<string, string> Payment_Token_Request(string PgName, string CartID, string returnURL, En_STP_Module en_stp_module = En_STP_Module.Default, string email = "", string customerName = "", string LanguageID = "en")
        {
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();

            string redirectURL = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString() + returnURL;

            // Logs the full redirect URL before any fields are built.
            ErrorLogBL.MyLog("Payfort_Token_RedirectURL", redirectURL, "Payfort", "_Error_");

            try
            {
                string SHARequestPhrase = Shared.Value("PayFort_SHARequestPhrase").Trim();
                string merchant_reference = CartID + "_" + System.Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 10);

                //--Optional AND command=PURCHASE With token_name On Second Request
                paymentRequest.Add("service_command", "TOKENIZATION");

                paymentRequest.Add("access_code", Shared.Value("Payfort_AccessCode"));
                paymentRequest.Add("merchant_identifier", Shared.Value("Payfort_MerchantIdentifier"));
                paymentRequest.Add("merchant_reference", merchant_reference);
                paymentRequest.Add("language", LanguageID == "2" ? "ar" : "en");
                paymentRequest.Add("return_url", redirectURL);

                var arrRequest = paymentRequest.Keys.ToList();
                arrRequest.Sort();

                StringBuilder sbBefore = new StringBuilder();
                sbBefore.Append(SHARequestPhrase);

                Dictionary<string, string> dictNew = new Dictionary<string, string>();

                foreach (string key in arrRequest)
                {

                    sbBefore.Append(key + "=" + paymentRequest[key]);
                    dictNew.Add(key, paymentRequest[key]);
                }
                sbBefore.Append(SHARequestPhrase);

                //calculate signature
                string strSignature = ComputeSha256Hash(sbBefore.ToString());

                dictNew.Add("signature", strSignature);

                // Reads the card stored in the session under the CC key. A failure in these card
                // steps is caught, and the unsigned service fields are returned without card data.
                CreditCard CC = SessionHelper.GetObjectFromJson<CreditCard>(En_Session.CC.ToString());

                string expiredate = "";
                string expiredmonth = "";

                // Expiry is sent as YYMM. A year "2027" keeps its last two characters, "27", and a
                // month "3" is padded to "03", giving "2703". A year shorter than two characters
                // makes Substring throw.
                expiredate = CC.Expire_Year.Substring(CC.Expire_Year.ToString().Length - 2);
                expiredmonth = CC.Expire_Month.PadLeft(2, '0');

                dictNew.Add("card_number", CC.CardNumber);
                dictNew.Add("expiry_date", expiredate + expiredmonth);
                dictNew.Add("card_security_code", CC.CardSecurityCode);


                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> kvp in dictNew)
                {
                    // In the log text the three card fields are replaced by ****; every other
                    // field, signature included, is logged as it is.
                    string logValue = (kvp.Key == "card_number" || kvp.Key == "expiry_date" || kvp.Key == "card_security_code") ? "****" : kvp.Value;
                    sb.AppendFormat("{0,-30}: {1}", kvp.Key, logValue).AppendLine();
                }

                DBService.GenerateLog("Payment Request", sb.ToString(), 0, En_ExecutionStatus.Default.ToString(), En_STP_Module.Payment.ToString(), En_Provider.Payfort.ToString(), "Payment_Request");

                return dictNew;

            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Payfort_Token_Request", "Exception:" + ex.Message, "Payfort", "Log", ex);
                return paymentRequest;
            }

        }
        /// <summary>
        /// Sends a server-to-server PURCHASE that pays with a token. merchant_reference and
        /// token_name are read from tokenResponse, so both keys must be present, or the indexer
        /// throws and an empty result is returned. The signed fields are posted as JSON to
        /// Payfort_Merchant_Payment_Url, and the reply is parsed into a flat string dictionary. Any
        /// failure, including a network error or a reply that cannot be read as a flat string map,
        /// yields an empty dictionary after logging.
        /// </summary>
        public Dictionary<string, string> PaymentRequest_Merchant_2_0(string PgName, Dictionary<string, string> tokenResponse, decimal amount, string CartID, string returnURL, decimal ServiceFee = 0, En_STP_Module en_stp_module = En_STP_Module.Default, string email = "", string customerName = "", string LanguageID = "en")
        {
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                string redirectURL = STPSessionHelper.HttpContextHelper.Current.Request.Scheme + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString() + returnURL;
                string SHARequestPhrase = Shared.Value("PayFort_SHARequestPhrase").Trim();
                #region CurrencyCalculation
                //No Currency Decimal
                /*
                    BHD 
                    JPY

                */
                //Only 1 digit after decimal point currency
                /*
                    JOD                    
                */
                //(Other Then above )2 digit after decimal point currency
                /*
                    AED
                    AUD	
                    CAD	
                    CHF	
                    CNY	
                    DKK	
                    EGP
                    EUR	
                    GBP	
                    HKD	
                    INR	
                    KWD	
                    NZD	
                    OMR	
                    QAR	
                    RON	
                    RUB
                    SAR	
                    SEK	
                    SGD	
                    THB
                    TRY	
                    USD	
                    ZAR
                */
                //Need to modify the currency value based on currency code (Created this because PayFort not provide Any web Service for get Currency Decimal)
                string strcurrency = Shared.Value("Currency_Default");
                strcurrency = !string.IsNullOrEmpty(strcurrency) ? strcurrency : Shared.Value("Payfort_Currency");

                // Repeats the scaling in Payment_RequestV9_4, so both methods produce the same
                // minor-unit amount for the same input and settings.
                string strDecimalDigitFormat = string.IsNullOrEmpty(Shared.Value("Currency_DecimalDigit_Format_Payfort")) ? "0.00" : Shared.Value("Currency_DecimalDigit_Format_Payfort");

                decimal RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 100;
                if (strDecimalDigitFormat == "0")
                {
                    RealAmount = Convert.ToDecimal(amount.ToString("0.00"));
                }
                else if (strDecimalDigitFormat == "0.0")
                {
                    RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 10;
                }
                else if (strDecimalDigitFormat == "0.000")
                {
                    RealAmount = Convert.ToDecimal(amount.ToString("0.00")) * 1000;
                }
                #endregion CurrencyCalculation

                paymentRequest.Add("command", "PURCHASE");
                paymentRequest.Add("access_code", Shared.Value("Payfort_AccessCode"));
                paymentRequest.Add("merchant_identifier", Shared.Value("Payfort_MerchantIdentifier"));
                // Reuses the reference from the tokenization reply instead of generating a new
                // one, which links this purchase to that token request.
                paymentRequest.Add("merchant_reference", tokenResponse["merchant_reference"].ToString());
                paymentRequest.Add("amount", RealAmount.ToString("0"));
                paymentRequest.Add("currency", Shared.Value("Payfort_Currency"));
                paymentRequest.Add("language", LanguageID == "2" ? "ar" : "en");   
                paymentRequest.Add("customer_email", email);
                // Unlike Payment_RequestV9_4, the name is sent without being cut to 30 characters.
                paymentRequest.Add("customer_name", customerName);
                // The client IP is added as customer_ip and, like every field here, is covered by
                // the signature.
                string clientIpAddress = Utility.GetClientIPAddress();
                paymentRequest.Add("customer_ip", clientIpAddress);
                string tokenName = tokenResponse["token_name"].ToString();
                paymentRequest.Add("token_name", tokenName);
                paymentRequest.Add("order_description", en_stp_module.ToString() + " Booking");
                paymentRequest.Add("return_url", redirectURL);

                var arrRequest = paymentRequest.Keys.ToList();
                arrRequest.Sort();

                StringBuilder sbBefore = new StringBuilder();
                sbBefore.Append(SHARequestPhrase);

                Dictionary<string, string> dictNew = new Dictionary<string, string>();

                foreach (string key in arrRequest)
                {
                    sbBefore.Append(key + "=" + paymentRequest[key]);
                    dictNew.Add(key, paymentRequest[key]);
                }
                sbBefore.Append(SHARequestPhrase);

                //calculate signature
                string strSignature = ComputeSha256Hash(sbBefore.ToString());
                dictNew.Add("signature", strSignature);

                #region REQUEST
                #region NEW_REQUEST

                // Same endpoint setting as PayfortInvoiceServiceCall; only the signed field set
                // differs.
                var addRequest1 = (HttpWebRequest)WebRequest.Create(Shared.Value("Payfort_Merchant_Payment_Url"));
                addRequest1.ContentType = "application/json";
                addRequest1.Method = "POST";
                // Disposing the writer closes the request stream, which has to happen before
                // GetResponse sends the request.
                using (var streamWriter = new StreamWriter(addRequest1.GetRequestStream()))
                {
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(dictNew);
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                // GetResponse throws a WebException for error HTTP statuses; the catch below then
                // returns the still-empty result.
                var httpResponse = (HttpWebResponse)addRequest1.GetResponse();
                string result1 = string.Empty;
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    result1 = streamReader.ReadToEnd();
                }
                // An empty body leaves result empty; a non-empty body is logged under the cart id
                // before parsing.
                if (!String.IsNullOrEmpty(result1))
                {
                    ErrorLogBL.MyLog("Merchant_2_0_" + CartID, result1, PgName, "Log");
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(result1);
                }

                #endregion NEW_REQUEST
                #endregion REQUEST

                return result;
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Payfort_Payment_Request", "Exception:" + ex.Message, "Payfort", "Log", ex);
                return result;
            }
        }
        /// <summary>
        /// Checks a gateway callback by recomputing the SHA-256 signature over every field except
        /// signature, using the response phrase, and comparing it with the received one. On a match
        /// it returns the result of GetStatus, so Value, Type and Status come from the status
        /// query. Otherwise it adds Failed, a detail text and the received status under those three
        /// keys.
        /// </summary>
        public Dictionary<string, string> Payment_Response(Dictionary<string, string> PaymentGatway_Response, En_STP_Module Pg_en_stp_module = En_STP_Module.Default)
        {
            string PaymentGatway_Status = string.Empty;
            Dictionary<string, string> PaymentGatway_Response_new = new Dictionary<string, string>();
            // Starts as Failed, so any path that does not reach GetStatus reports failure.
            string tmp_responseType = En_Payment_ResponseType.Failed.ToString();
            string tmp_sign_Received = "";
            string tmp_details = "";

            try
            {
                if (Pg_en_stp_module.ToString() == En_STP_Module.Flight.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Flight_ReservationRQ.ToString()) != null)
                    {
                        int returnBookingId = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Flight_ReservationRQ.ToString()).SearchId;
                        returnBookingId.ToString();
                    }
                }
                else if (Pg_en_stp_module.ToString() == En_STP_Module.Hotel.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Hotel_ReservationRQ.ToString()) != null)
                    {
                        Hotel_Search_RQ objHotelRQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_ReservationRQ.ToString());

                        if (objHotelRQ != null)
                        {
                            int returnBookingId = objHotelRQ.SearchId;
                            returnBookingId.ToString();
                        }


                    }
                }
                else if (Pg_en_stp_module.ToString() == En_STP_Module.Insurance.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Ins_ReservationRQ.ToString()) != null)
                    {

                        Ins_Search_RQ objHotelRQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.Ins_ReservationRQ.ToString());

                        if (objHotelRQ != null)
                        {
                            int returnBookingId = objHotelRQ.SearchId;
                            returnBookingId.ToString();
                        }


                    }
                }
                else if (Pg_en_stp_module.ToString() == En_STP_Module.MeetGreet.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Mg_ReservationRQ.ToString()) != null)
                    {
                        TalviNex.MeetGreet.MeetGreet_Search_RQ _MeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.Mg_ReservationRQ.ToString());

                        if(_MeetGreet_Search_RQ != null)
                        {
                            int returnBookingId = _MeetGreet_Search_RQ.SearchId;
                            returnBookingId.ToString();

                        }


                        
                    }
                }
                else if (Pg_en_stp_module.ToString() == En_STP_Module.Visa.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Visa_ReservationRQ.ToString()) != null)
                    {
                        TalviNex.Visa.Visa_Search_RQ objVisaRQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_ReservationRQ.ToString());

                        if (objVisaRQ != null)
                        {
                            int returnBookingId = objVisaRQ.SearchId;
                            returnBookingId.ToString();

                        }

                       

                    }


                }
                else if (Pg_en_stp_module.ToString() == En_STP_Module.Package.ToString())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.Package_ReservationRQ.ToString()) != null)
                    {
                        TalviNex.PackageBooking.PackageBooking packageBooking = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PackageBooking>(En_Session.Package_ReservationRQ.ToString());

                        if(packageBooking != null)
                        {
                            int returnBookingId = packageBooking.SearchId;
                            returnBookingId.ToString();
                        }
                    }
                }



                // Callbacks are verified with their own phrase, Payfort_SHAResponsePhrase, not the
                // request phrase.
                string shaRequestPhrase = Shared.Value("Payfort_SHAResponsePhrase").Trim();
                List<string> arrResponse = PaymentGatway_Response.Keys.ToList();
                arrResponse.Sort();

                string received_signature = "";

                StringBuilder sbBefore = new StringBuilder();
                sbBefore.Append(shaRequestPhrase);

                Dictionary<string, string> dictNew = new Dictionary<string, string>();

                // Every key except signature is hashed in sorted order, including any the gateway
                // adds. The callback dictionary must therefore hold exactly the gateway's fields,
                // because one extra or altered entry changes the hash.
                foreach (string key in arrResponse)
                {
                    if (key != "signature")
                    {
                        sbBefore.Append(key + "=" + PaymentGatway_Response[key]);
                        dictNew.Add(key, PaymentGatway_Response[key]);
                    }
                    else if (key == "signature")
                    {
                        received_signature = PaymentGatway_Response[key];
                    }
                }
                sbBefore.Append(shaRequestPhrase);

                string stringFixed = sbBefore.ToString();

                string tmp_searchCartID  = "";
                // merchant_reference is read here only to check that it exists; if it is missing,
                // verification fails.
                if (PaymentGatway_Response.ContainsKey("merchant_reference"))
                {
                    tmp_searchCartID = PaymentGatway_Response["merchant_reference"];
                }
                

                //calculate signature

                string strSignature = ComputeSha256Hash(stringFixed);
                // A missing signature or reference is a failure without any hash comparison. The
                // status field is copied as it is; if it is also missing, the indexer throws and
                // the catch appends the exception message to the detail.
                if (String.IsNullOrEmpty(received_signature) || String.IsNullOrEmpty(tmp_searchCartID))
                {
                    tmp_responseType = En_Payment_ResponseType.Failed.ToString();
                    PaymentGatway_Status = tmp_responseType;
                    tmp_sign_Received = PaymentGatway_Response["status"];
                    tmp_details = "Signature not Tally";
                }
                else
                {
                    // The hex strings are compared exactly, so the received signature has to be
                    // lower-case, like the output of ComputeSha256Hash.
                    if (strSignature != received_signature)
                    {
                        tmp_responseType = En_Payment_ResponseType.Failed.ToString();
                        PaymentGatway_Status = tmp_responseType;
                        tmp_details = "Signature not Tally";
                    }
                    else
                    {
                        //match signature -- You need to get STATucs From Web Service & Proceed Booking 
                        PaymentGatway_Response = GetStatus(PaymentGatway_Response);
                        // Returns at once and skips the three Add calls below, because GetStatus
                        // fills Value, Type and Status itself.
                        return PaymentGatway_Response;
                    }
                }


            }
            catch (Exception ex)
            {
                // An exception rethrown by GetStatus also lands here, so a callback with a valid
                // signature is then reported as Failed with that message.
                tmp_responseType = En_Payment_ResponseType.Failed.ToString();
                PaymentGatway_Status = tmp_responseType;
                tmp_details = tmp_details + " Exception- " + ex.Message;
            }

            // Value holds the outcome, Type the detail text and Status the gateway's status
            // string; these are the same keys GetStatus fills.
            PaymentGatway_Response.Add(En_Payment_RS.Value.ToString(), PaymentGatway_Status);
            PaymentGatway_Response.Add(En_Payment_RS.Type.ToString(), tmp_details);
            PaymentGatway_Response.Add(En_Payment_RS.Status.ToString(), tmp_sign_Received);
            return PaymentGatway_Response;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of strData and returns the 32-byte digest as 64 lower-case hex
        /// characters, two per byte through "x2".
        /// </summary>
        private static string ComputeSha256Hash(string strData)
        {
            using (var sha256 = SHA256.Create())
            {
                byte[] bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(strData));

                StringBuilder sb = new StringBuilder(); //Hex Convert
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString("x2"));
                }

                return sb.ToString();


            }

        }
        /// <summary>
        /// Asks the gateway for an emailed payment link: builds and signs a PAYMENT_LINK request
        /// and posts it as JSON to the merchant payment URL. There is no try block, so
        /// configuration, network and HTTP errors propagate to the caller.
        /// </summary>
        public void PayfortInvoiceServiceCall(string PgName, decimal amount, string CartID, string returnURL, decimal ServiceFee = 0, En_STP_Module en_stp_module = En_STP_Module.Default, string email = "", string customerName = "", string LanguageID = "en")
        {
            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();

            string SHARequestPhrase = Shared.Value("PayFort_SHARequestPhrase").Trim();
            // Same reference scheme as the other builders: cart id, underscore, 10 hex digits.
            string merchant_reference = CartID + "_" + System.Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 10);
            // Start of tomorrow in local time. "s" and "f" print unpadded seconds and tenths, both
            // 0 at midnight, and K adds the local offset, giving a form such as …T00:00:00+04:00.
            string strexpiredate = DateTime.Today.AddDays(1).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'sfK");

            paymentRequest.Add("service_command", "PAYMENT_LINK");
            paymentRequest.Add("request_expiry_date", strexpiredate);
            paymentRequest.Add("notification_type", "EMAIL");

            // Values are trimmed here, unlike in the other builders.
            paymentRequest.Add("access_code", Shared.Value("Payfort_AccessCode").Trim());
            paymentRequest.Add("merchant_identifier", Shared.Value("Payfort_MerchantIdentifier").Trim());
            paymentRequest.Add("merchant_reference", merchant_reference);

            // Sent as it stands, without the digit-format scaling the other purchase builders
            // apply.
            paymentRequest.Add("amount", "1000"); //static
            paymentRequest.Add("currency", Shared.Value("Payfort_Currency").Trim());
            paymentRequest.Add("language", LanguageID == "2" ? "ar" : "en");
            paymentRequest.Add("customer_email", email.Trim());

            var arrRequest = paymentRequest.Keys.ToList();
            arrRequest.Sort();

            StringBuilder sbBefore = new StringBuilder();
            sbBefore.Append(SHARequestPhrase);

            Dictionary<string, string> dictNew = new Dictionary<string, string>();

            foreach (string key in arrRequest)
            {
                sbBefore.Append(key + "=" + paymentRequest[key]);
                dictNew.Add(key, paymentRequest[key]);
            }
            sbBefore.Append(SHARequestPhrase);

            //calculate signature

            string strSignature = ComputeSha256Hash(sbBefore.ToString());

            dictNew.Add("signature", strSignature);

            #region REQUEST
            #region NEW_REQUEST

            string urlNew = Shared.Value("Payfort_Merchant_Payment_Url");

            var addRequest1 = (HttpWebRequest)WebRequest.Create(urlNew);
            addRequest1.ContentType = "application/json";
            addRequest1.Method = "POST";
            using (var streamWriter = new StreamWriter(addRequest1.GetRequestStream()))
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(dictNew);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            var httpResponse = (HttpWebResponse)addRequest1.GetResponse();
            string result1 = string.Empty;
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                result1 = streamReader.ReadToEnd();
            }


            #endregion NEW_REQUEST
            #endregion REQUEST
        }
        /// <summary>
        /// Queries the gateway for a transaction's final state by merchant_reference and records
        /// the outcome in paymentResponse, which is changed in place and returned.
        /// transaction_status "14" means Success; any other status, or a reply with only
        /// response_message, means Failed. Errors while sending or reading are logged and rethrown.
        /// </summary>
        public static Dictionary<string, string> GetStatus(Dictionary<string, string> paymentResponse)
        {
            // Status queries go to their own Payfort_StatusUrl setting but are signed with the
            // request phrase, not the response phrase.
            string url = Shared.Value("Payfort_StatusUrl");
            string SHARequestPhrase = Shared.Value("PayFort_SHARequestPhrase").Trim();

            Dictionary<string, string> paymentRequest = new Dictionary<string, string>();

            paymentRequest.Add("query_command", "CHECK_STATUS");
            paymentRequest.Add("access_code", Shared.Value("Payfort_AccessCode"));
            paymentRequest.Add("merchant_identifier", Shared.Value("Payfort_MerchantIdentifier"));
            // paymentResponse must contain merchant_reference; Payment_Response checks this before
            // calling here.
            paymentRequest.Add("merchant_reference", paymentResponse["merchant_reference"]);
            paymentRequest.Add("language", "en");

            // With sorted keys, the hashed text is phrase + "access_code=A" + "language=en" +
            // "merchant_identifier=M" + "merchant_reference=R" + "query_command=CHECK_STATUS" +
            // phrase.
            var arrRequest = paymentRequest.Keys.ToList();
            arrRequest.Sort();

            StringBuilder sbBefore = new StringBuilder();
            sbBefore.Append(SHARequestPhrase);

            Dictionary<string, string> dictNew = new Dictionary<string, string>();

            foreach (string key in arrRequest)
            {
                sbBefore.Append(key + "=" + paymentRequest[key]);
                dictNew.Add(key, paymentRequest[key]);
            }
            sbBefore.Append(SHARequestPhrase);

            //calculate signature
            string strSignature = ComputeSha256Hash(sbBefore.ToString());

            // The posted body is a separate anonymous object. Its access_code and
            // merchant_identifier come from paymentResponse, whereas the signature was computed
            // over the configured values collected in dictNew, and dictNew itself is not sent.
            string finalJson = Newtonsoft.Json.JsonConvert.SerializeObject(new
            {
                query_command = "CHECK_STATUS",
                merchant_reference = paymentResponse["merchant_reference"],
                access_code = paymentResponse["access_code"],
                merchant_identifier = paymentResponse["merchant_identifier"],
                language = "en",
                signature = strSignature
            });

            var sw = new Stopwatch();
            HttpWebRequest httpWReq = null;
            HttpWebResponse webResponse = null;
            Stream newStream = null;
            string responseData = string.Empty;
            try
            {
                httpWReq = (HttpWebRequest)WebRequest.Create(url);
                httpWReq.Method = "POST";
                httpWReq.ContentType = "application/json";
                // ContentLength is set from the encoded byte count before the body is written to
                // the request stream.
                byte[] data = Encoding.ASCII.GetBytes(finalJson);//params
                httpWReq.ContentLength = data.Length;
                newStream = httpWReq.GetRequestStream();
                newStream.Write(data, 0, data.Length);
                newStream.Close();
                // An error while waiting for the reply is logged here and rethrown to the outer
                // catch, which logs it a second time and rethrows to the caller.
                try
                {
                    sw.Start();
                    webResponse = (HttpWebResponse)httpWReq.GetResponse();
                    sw.Stop();
                    var ts = sw.Elapsed;
                    double tp = (double)(Math.Ceiling(ts.TotalSeconds));
                    newStream.Dispose();
                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("Payfort_GetStatus_response_Error", ex.ToString(), "Payfort", "Log", ex);
                    throw;
                }
                webResponse.GetResponseStream();
                var reader1 = new StreamReader(webResponse.GetResponseStream(), Encoding.Default);
                // The body is read from the response stream and logged together with the request
                // JSON.
                responseData = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                DBService.GenerateLog(finalJson, responseData.ToString(), 0, En_ExecutionStatus.Default.ToString(), En_STP_Module.Payment.ToString(), En_Provider.Payfort.ToString(), "GetStatus");
                // JObject.Parse makes a body that is not a JSON object fail inside the try, so it
                // is logged and rethrown.
                var transactionResult = JObject.Parse(responseData);
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Payfort_GetStatus_response_Error", ex.ToString(), "Payfort", "Log", ex);
                throw;
            }
            // Parsed again as a dynamic JObject, so each field is a JValue whose Value is compared
            // and copied below.
            dynamic transactionResultJson = JsonConvert.DeserializeObject(responseData);

            if (transactionResultJson != null && transactionResultJson["transaction_status"] != null)
            {
                // On status "14" the transaction message fills both Type and Status.
                if (transactionResultJson["transaction_status"].Value == "14")
                {
                    paymentResponse.Add(En_Payment_RS.Value.ToString(), En_Payment_ResponseType.Success.ToString());

                    paymentResponse.Add(En_Payment_RS.Type.ToString(), transactionResultJson["transaction_message"].Value);
                    paymentResponse.Add(En_Payment_RS.Status.ToString(), transactionResultJson["transaction_message"].Value);

                    // fort_id and captured_amount are copied only when the reply has them and the
                    // callback does not, so any value already in the callback is kept.
                    if (transactionResultJson["fort_id"] != null && !paymentResponse.ContainsKey("fort_id"))
                    {
                        paymentResponse.Add("fort_id", transactionResultJson["fort_id"].Value);
                    }

                    if (transactionResultJson["captured_amount"] != null && !paymentResponse.ContainsKey("captured_amount"))
                    {
                        paymentResponse.Add("captured_amount", transactionResultJson["captured_amount"].Value);
                    }
                }
                else
                {
                    // Any other status is a failure. Type takes response_message, and Status
                    // prefers transaction_message, falling back to response_message.
                    paymentResponse.Add(En_Payment_RS.Value.ToString(), En_Payment_ResponseType.Failed.ToString());
                    paymentResponse.Add(En_Payment_RS.Type.ToString(), transactionResultJson["response_message"].Value);
                    if (transactionResultJson["transaction_message"] != null)
                    {
                        paymentResponse.Add(En_Payment_RS.Status.ToString(), transactionResultJson["transaction_message"].Value);
                    }
                    else
                    {
                        paymentResponse.Add(En_Payment_RS.Status.ToString(), transactionResultJson["response_message"].Value);
                    }
                }
            }
            else if (transactionResultJson["response_message"] != null)
            {
                // No transaction_status but a response_message: the same failure mapping as the
                // branch above.
                paymentResponse.Add(En_Payment_RS.Value.ToString(), En_Payment_ResponseType.Failed.ToString());
                paymentResponse.Add(En_Payment_RS.Type.ToString(), transactionResultJson["response_message"].Value);
                if (transactionResultJson["transaction_message"] != null)
                {
                    paymentResponse.Add(En_Payment_RS.Status.ToString(), transactionResultJson["transaction_message"].Value);
                }
                else
                {
                    paymentResponse.Add(En_Payment_RS.Status.ToString(), transactionResultJson["response_message"].Value);
                }


            }
            else
            {
                // Neither field is present, so the result is a failure with the literal text
                // "fail".
                paymentResponse.Add(En_Payment_RS.Value.ToString(), En_Payment_ResponseType.Failed.ToString());
                paymentResponse.Add(En_Payment_RS.Type.ToString(), "fail");
                paymentResponse.Add(En_Payment_RS.Status.ToString(), "fail");
            }

            // Each branch adds the three En_Payment_RS keys to the same dictionary the caller
            // passed in.
            return paymentResponse;
        }
    }
}
