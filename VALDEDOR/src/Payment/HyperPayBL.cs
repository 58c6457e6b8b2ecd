/*
 * Starts a hosted card checkout with the payment gateway, then later asks the gateway for that
 * checkout's final result. Checkout_Request reads the payer's email and names from the session
 * object of the booking module being paid for. It builds a form-encoded body with the configured
 * amount format, currency and entity, and POSTs it. HyperpayCheckout turns the gateway's JSON
 * reply into a PaymentStatus flag and the checkout id. GetPaymentStatus takes that dictionary
 * back, GETs the payment result for the id, and adds status, message, amount and reference entries
 * to the same dictionary. Both calls must pick the same entity, so callers pass the same provider
 * string to each.
 */
using Newtonsoft.Json;
using TalviNex;
using SabreWebservices = TalviNex.SabreWebservices;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;

namespace VALDEDOR.Payment
{
    public class HyperPayBL
    {
        #region Execute Web Request

        ///<summary>Get content from the url</summary>
        ///<param name="PgParameters">payment gateway parameters</param>
        ///<returns>Result of response content</returns>
        public static string Checkout_Request(Dictionary<string, dynamic> PgParameters, string provider)
        {
            string strUrl = "";
            string strResponse = string.Empty;
            string entityId;
            try
            {
                Stopwatch sw;
                sw = new Stopwatch();
                string strPGRef = PgParameters["cartid"];

                // The module value is cast to the enum and compared by name against each branch. A
                // module matching no branch leaves email and names empty, and they are sent as
                // empty fields.
                string _en_obvato_module = Convert.ToString((En_STP_Module)PgParameters["en_obvato_module"]);
                string strEmail = ""; string strFirstName = ""; string strLastName = "";

                if (_en_obvato_module == Convert.ToString(En_STP_Module.Hotel))
                {
                    TalviNex.Hotel.Hotel_Search_RQ objSearch = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Searched_Object.ToString());
                    TalviNex.Hotel.PassengerDetailsRequest objCustomerInfo = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
                    // Each passenger-based module takes the contact email and the first
                    // passenger's names from its own session key, so the passenger list must hold
                    // at least one entry. The search objects read alongside are not used to build
                    // the request.
                    strEmail = objCustomerInfo.Email.Trim(); strFirstName = objCustomerInfo.PassengerDetails[0].FirstName.Trim(); strLastName = objCustomerInfo.PassengerDetails[0].SurName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.Flight))
                {
                    SabreWebservices.AirResult obj = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.Flight_OW_Selected_Obj.ToString());
                    SabreWebservices.AirSearch objSearch = SessionHelper.GetObjectFromJson<SabreWebservices.AirSearch>(En_Session.Flight_OW_Searched_Obj.ToString());
                    SabreWebservices.PassengerDetailsRequest objCustomerInfo = SessionHelper.GetObjectFromJson<SabreWebservices.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    strEmail = objCustomerInfo.Email.Trim(); strFirstName = objCustomerInfo.PassengerDetails[0].FirstName.Trim(); strLastName = objCustomerInfo.PassengerDetails[0].SurName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.Insurance))
                {
                    TalviNex.Insurance.Ins_Search_RQ objSearch = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()); //return the object after deserialization
                    TalviNex.Insurance.PassengerDetailsRequest objCustomerInfo = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString()); //casting string to the Customer Type 
                    strEmail = objCustomerInfo.Email.Trim(); strFirstName = objCustomerInfo.PassengerDetails[0].FirstName.Trim(); strLastName = objCustomerInfo.PassengerDetails[0].SurName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.MeetGreet))
                {
                    TalviNex.MeetGreet.MeetGreet_Search_RQ objSearch = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Searched_Object.ToString());
                    TalviNex.MeetGreet.PassengerDetailsRequest objCustomerInfo = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());
                    strEmail = objCustomerInfo.Email.Trim(); strFirstName = objCustomerInfo.PassengerDetails[0].FirstName.Trim(); strLastName = objCustomerInfo.PassengerDetails[0].SurName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.Visa))
                {
                    TalviNex.Visa.Visa_Search_RQ objSearch = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Searched_Object.ToString());
                    TalviNex.Visa.PassengerDetailsRequest objCustomerInfo = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    strEmail = objCustomerInfo.Email.Trim(); strFirstName = objCustomerInfo.PassengerDetails[0].FirstName.Trim(); strLastName = objCustomerInfo.PassengerDetails[0].SurName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.Packages))
                {
                    TalviNex.PackageBooking.PassengerDetails objPAX = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.Package_BookingCustomer.ToString());
                    // Packages store one customer record rather than a passenger list, so the
                    // names are read directly from it.
                    strEmail = objPAX.Email.Trim(); strFirstName = objPAX.FirstName; strLastName = objPAX.LastName;
                }
                else if (_en_obvato_module == Convert.ToString(En_STP_Module.Corporate_Booking))
                {
                   TalviNex.Model.PaymentRequestModel objPAX = SessionHelper.GetObjectFromJson<TalviNex.Model.PaymentRequestModel>(En_Session.CMD_PaymentResponse.ToString());
                    // Only one pax name is stored for this module, so it is sent as both given
                    // name and surname.
                    strEmail = objPAX.Email.Trim(); strFirstName = objPAX.PaxName; strLastName = objPAX.PaxName;
                }


                // The amount must already be boxed as a decimal, because the cast unboxes it and
                // does not convert it.
                decimal PG_Amount = (decimal)PgParameters["pg_ConvertedpaidAmount"];

                //Portal Settings
                string COnversionDecimalDigitFormatSettings = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
                if (string.IsNullOrEmpty(COnversionDecimalDigitFormatSettings)) COnversionDecimalDigitFormatSettings = "0.00";
                // The amount is rounded by formatting it and parsing it back. With the default
                // "0.00" pattern, 99.5 becomes "99.50" and then 99.50m. The decimal keeps that
                // scale, so the body later carries "99.50".
                PG_Amount = Convert.ToDecimal(PG_Amount.ToString(COnversionDecimalDigitFormatSettings));

                //Hyperpay settings
                string _HyperPayUrl = ObbeMex.Shared.Value("Hyperpay_URL");
                string _HyperpayAuthorization = ObbeMex.Shared.Value("Hyperpay_Authorization");
                // A provider containing the checked substring uses a separate entity id.
                // GetPaymentStatus repeats this choice, so the status query uses the same entity
                // as the checkout.
                if (provider.Contains("mada"))
                {
                    entityId = ObbeMex.Shared.Value("Hyperpay_Mada_EntityId");
                }
                else
                {
                    entityId = ObbeMex.Shared.Value("Hyperpay_EntityId");
                }
                // A currency set for the gateway takes precedence; otherwise the portal's default
                // currency is used.
                string _HyperpayCurrency = (!String.IsNullOrEmpty(ObbeMex.Shared.Value("Hyperpay_Currency")) ? ObbeMex.Shared.Value("Hyperpay_Currency") : ObbeMex.Shared.Value("Currency_Default"));

                // paymentType is always DB here, and the cart id becomes the merchant transaction
                // id that the status call later returns as merchant_transaction_id. Email and
                // names are percent-escaped so that spaces, ampersands and non-ASCII letters
                // neither break the form fields nor get lost in the ASCII encoding below. The
                // billing address fields come from the first portal settings row and are appended
                // as stored.
                strUrl = "entityId=" + entityId +
                                    "&amount=" + PG_Amount.ToString() +
                                    "&currency=" + _HyperpayCurrency +
                                    "&paymentType=DB" +
                                    "&merchantTransactionId=" + strPGRef +
                                    "&customer.email=" + Uri.EscapeDataString(strEmail ?? "") +
                                    "&billing.street1=" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1.ToString() +
                                    "&billing.city=" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName.ToString() +
                                    "&billing.country=" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode.ToString() +
                                    "&billing.postcode=" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode.ToString() +
                                    "&customer.givenName=" + Uri.EscapeDataString(strFirstName ?? "") +
                                    "&customer.surname=" + Uri.EscapeDataString(strLastName ?? "");



                // The full request body is written to the log before sending.
                ErrorLogBL.MyLog("Hyperpay_Checkout_Request", strUrl, "Hyperpay", "Log");
                byte[] bytes = System.Text.ASCIIEncoding.ASCII.GetBytes(strUrl);

                var request = (HttpWebRequest)WebRequest.Create(_HyperPayUrl);
                request.Method = "POST";
                // The gateway authenticates with a bearer token taken from configuration.
                request.Headers["Authorization"] = "Bearer " + _HyperpayAuthorization;
                request.ContentType = "application/x-www-form-urlencoded";
                try
                {
                    // The body must be fully written and the stream closed before GetResponse is
                    // called, or the request is not completed.
                    Stream stream = request.GetRequestStream();
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();

                    // A value of -1 means no timeout. It is set after the body is written, so it
                    // governs the wait for the response.
                    request.Timeout = -1;
                    sw.Start();
                    // GetResponse throws for non-success HTTP statuses. Such a failure skips the
                    // response log and reaches the catch, which logs it and rethrows.
                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        var responseStream = response.GetResponseStream();
                        var reader = new StreamReader(responseStream);
                        strResponse = reader.ReadToEnd();
                        reader.Close();
                        responseStream.Close();
                    }
                    sw.Stop();
                    // The elapsed time is rounded up to whole seconds.
                    var elapsedSeconds = Math.Ceiling(sw.Elapsed.TotalSeconds);

                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("Hyperpay_Checkout_Error", "Exception-" + ex.Message, "Hyperpay", "Log", ex);
                    throw;
                }
                // The raw reply is logged only when the exchange succeeded.
                ErrorLogBL.MyLog("Hyperpay_Checkout_Response", strResponse, "Hyperpay", "Log");
            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Hyperpay_Checkout_Error", "Exception-" + ex.Message, "Hyperpay", "Log", ex);
                throw;
            }
            return strResponse;
        }
        #endregion

        /// <summary>
        /// Get Hyperpay payment page
        /// </summary>
        /// <param name="PgParameters">PgParameters</param>
        public static Dictionary<string, string> HyperpayCheckout(Dictionary<string, dynamic> PgParameters, string provider)
        {
            Dictionary<string, string> paymentResponse = new Dictionary<string, string>();
            try
            {
                var jsonResponse = Checkout_Request(PgParameters, provider);
                // The reply is deserialized into a dictionary of dynamic values, so nested members
                // such as result.code are read through indexers.
                Dictionary<string, dynamic> response = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(jsonResponse);
                string status = "";
                if (response != null)
                {

                    if (response["result"] != null)
                    {
                        if (response["result"]["code"] != null)
                        {
                            // Only the literal code "000.200.100" counts as a successful checkout
                            // creation; any other code, or a missing code or result, marks it
                            // Failed.
                            if (response["result"]["code"].ToString() == "000.200.100")
                            {
                                status = "Success";

                            }
                            else
                            {

                                status = "Failed";
                            }
                        }
                        else
                        {
                            status = "Failed";
                        }
                    }
                    else
                    {
                        status = "Failed";
                    }
                }

                // PaymentStatus stays an empty string if the reply deserialized to null.
                paymentResponse.Add("PaymentStatus", status);
                if (response["id"] != null)
                {
                    // The id is stored even when the status is Failed, so the caller can still
                    // look the attempt up.
                    paymentResponse["id"] = response["id"].ToString();
                }


            }
            catch (Exception ex)
            {
                ErrorLogBL.MyLog("Hyperpay_Checkout_Error", "Exception-" + ex.Message, "Hyperpay", "Log", ex);
                throw;
            }

            return paymentResponse;
        }

        #region Get Final Status
        /// <summary>
        /// Get Hyperpay payment status
        /// </summary>
        /// <param name="paymentResponse">paymentResponse</param>
        public static Dictionary<string, string> GetPaymentStatus(Dictionary<string, string> paymentResponse, string provider)
        {
            try
            {
                string id = "";
                string _HyperPayUrl = ObbeMex.Shared.Value("Hyperpay_URL"); ;
                string _HyperpayAuthorization = ObbeMex.Shared.Value("Hyperpay_Authorization");
                // An optional configured success code is checked in addition to the fixed one
                // below.
                string _HyperpaySuccessCode = ObbeMex.Shared.Value("Hyperpay_SuccessCode");
                string entityId;
                if (provider.Contains("mada"))
                {
                    entityId = ObbeMex.Shared.Value("Hyperpay_Mada_EntityId");
                }
                else
                {
                    entityId = ObbeMex.Shared.Value("Hyperpay_EntityId");
                }
                // The id is used only when it is non-empty; otherwise an empty id segment goes
                // into the URL.
                if (!string.IsNullOrEmpty(paymentResponse["id"].ToString()))
                {
                    id = paymentResponse["id"].ToString() ;
                }
                Stopwatch sw;
                sw = new Stopwatch();
                string strResponse = string.Empty;

                string strUrl = "entityId=" + entityId;

                // For id "abc" and entity "E", this yields the base URL followed by
                // "/abc/payment?entityId=E". The id is escaped so that it always forms a single
                // path segment.
                string strRequestURL = _HyperPayUrl + "/" + Uri.EscapeDataString(id) + "/payment" + "?" + strUrl;
                ErrorLogBL.MyLog("Hyperpay_PaymentStatus_Request", strRequestURL, "Hyperpay", "Log");
                // This flag is read before the request and decides the outcome only when the
                // gateway reports a non-success code.
                bool pgRequestByPassForTesting = CommonBL.VerifyPaymentByPassUserId();

                var request = (HttpWebRequest)WebRequest.Create(strRequestURL);
                request.Method = "GET";
                request.Headers["Authorization"] = "Bearer " + _HyperpayAuthorization;
                Dictionary<string, dynamic> loGetResultResults;
                try
                {
                    // The status query has no timeout, like the checkout call. A failed request is
                    // logged under the status error tag and rethrown.
                    request.Timeout = -1;
                    sw.Start();
                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        var responseStream = response.GetResponseStream();
                        var reader = new StreamReader(responseStream);
                        strResponse = reader.ReadToEnd();
                        reader.Close();
                        responseStream.Close();
                    }
                    sw.Stop();
                    var elapsedSeconds = Math.Ceiling(sw.Elapsed.TotalSeconds);

                }
                catch (Exception ex)
                {
                    ErrorLogBL.MyLog("Hyperpay_PaymentStatus_Error", "Exception-" + ex.Message, "Hyperpay", "Log", ex);
                    throw;
                }
                ErrorLogBL.MyLog("Hyperpay_PaymentStatus_Response", strResponse, "Hyperpay", "Log");
                // If the reply is null or lacks a result code, no status entries are added and the
                // dictionary comes back with only its original keys.
                loGetResultResults = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(strResponse);
                if (loGetResultResults != null)
                {
                    if (loGetResultResults["result"] != null)
                    {
                        if (loGetResultResults["result"]["code"] != null)
                        {
                            // Because && binds tighter than ||, this reads as "the configured code
                            // is set and matches, or the code is 000.000.000". The fixed code is
                            // therefore accepted even when no success code is configured.
                            if (!string.IsNullOrEmpty(_HyperpaySuccessCode) && loGetResultResults["result"]["code"].ToString() == _HyperpaySuccessCode ||
                                loGetResultResults["result"]["code"].ToString() == "000.000.000")
                            {

                                paymentResponse.Add(En_Payment_RS.Status.ToString(), En_Payment_ResponseType.Success.ToString());
                                paymentResponse.Add(En_Payment_RS.Description.ToString(), "Successful");
                                paymentResponse.Add(En_Payment_RS.Message.ToString(), loGetResultResults["result"]["description"].ToString());
                                // On success the amount comes from the gateway's reply, not from
                                // the amount sent at checkout.
                                paymentResponse.Add("PG_Amount", loGetResultResults["amount"].ToString());
                                paymentResponse.Add("PaymentId", loGetResultResults["id"].ToString());
                                paymentResponse.Add("merchant_transaction_id", loGetResultResults["merchantTransactionId"].ToString());
                            }
                            else
                            {
                                if (pgRequestByPassForTesting)
                                {
                                    // When the bypass flag is set, a non-success result is
                                    // reported as Success with only the Status entry added. No
                                    // description, amount or ids are included.
                                    paymentResponse.Add(En_Payment_RS.Status.ToString(), En_Payment_ResponseType.Success.ToString());

                                }
                                else
                                {
                                    // A genuine failure still records the gateway description and
                                    // both ids, so the attempt can be matched to its cart.
                                    paymentResponse.Add(En_Payment_RS.Status.ToString(), En_Payment_ResponseType.Failed.ToString());
                                    paymentResponse.Add(En_Payment_RS.Description.ToString(), "Failed");
                                    paymentResponse.Add(En_Payment_RS.Message.ToString(), loGetResultResults["result"]["description"].ToString());
                                    paymentResponse.Add("PaymentId", loGetResultResults["id"].ToString());
                                    paymentResponse.Add("merchant_transaction_id", loGetResultResults["merchantTransactionId"].ToString());
                                }
                            }
                        }

                    }

                }
            }

            catch (Exception ex)
            {
                // Errors from parsing or from adding duplicate keys land here too, and are logged
                // and rethrown like request errors.
                ErrorLogBL.MyLog("Hyperpay_PaymentStatus_Error", "Exception-" + ex.Message, "Hyperpay", "Log", ex);
                throw;
            }

            return paymentResponse;
        }


        #endregion

    }
}
