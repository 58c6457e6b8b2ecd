/*
 * Talks to a hosted payment page service over JSON. Payment_Request creates an order and returns
 * its reference and payment page URL. Payment_Response later checks that order by the reference
 * kept in the session under OrderRef and turns the answer into a flat result dictionary. Both go
 * through GetResponse, which posts the JSON, logs request and response with the authkey masked,
 * converts the JSON reply to XML, and throws when the reply carries an error element. Store id,
 * auth key, URL, test flag and currency are read from ObbeMex.Shared settings on every call, and
 * the small classes at the end only shape the outgoing JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Xml.Linq;
using System.Linq;
using System.Text.RegularExpressions;
using AutoMapper;
using TalviNex;
using STPSessionHelper;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// Keeps no fields; each call reads settings and the current HTTP context afresh.
    /// </summary>
    public class TelrBL
    {
        #region "Payment_Request"
        /// <summary>
        /// Returns the "ref|url" string that GetResponse produces in create mode, so the caller
        /// must split it on the pipe. amount is passed through PGPaymentCalculation together with
        /// ServiceFee and the module before sending, so the charged figure can differ from amount.
        /// </summary>
        public string Payment_Request(decimal amount,string CartID,string returnURL , decimal ServiceFee = 0 , En_STP_Module en_stp_module = En_STP_Module.None)
        {
            string Valid_RQ = string.Empty;
            string Valid_Response = string.Empty;
            decimal netPrice = amount;
            string decimalFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            // An empty Currency_DecimalDigit_Format setting falls back to two decimals.
            if (string.IsNullOrEmpty(decimalFormat))
            {
                decimalFormat = "0.00";
            }
            // Without a cart id, a random number from 0 to 9998 is used. It also feeds the order
            // description and the error log line.
            if (string.IsNullOrEmpty(CartID))
            {
                Random randomGenerator = new Random();
                int CurAmt = randomGenerator.Next(0, 9999);
                CartID = CurAmt.ToString();
            }
            string Telr_URL = ObbeMex.Shared.Value("Telr_URL");
            // A missing store id setting becomes 0 here instead of failing the conversion.
            int Telr_StoreId = Convert.ToInt32((!string.IsNullOrEmpty(ObbeMex.Shared.Value("Telr_StoreId")) ? ObbeMex.Shared.Value("Telr_StoreId") : "0"));
            string Telr_AuthKey = ObbeMex.Shared.Value("Telr_AuthKey");
            int Telr_IsTest =Convert.ToInt32((string.IsNullOrEmpty(ObbeMex.Shared.Value("Telr_IsTest")) ? "0" : ObbeMex.Shared.Value("Telr_IsTest")));
            int IsPassCorrectTestAmount = Convert.ToInt32((string.IsNullOrEmpty(ObbeMex.Shared.Value("PaymentGateway_TestIsPassCorrectAmount")) ? "0" : ObbeMex.Shared.Value("PaymentGateway_TestIsPassCorrectAmount")));
            // Any positive test setting, for example 5, is sent as 1.
            if (Telr_IsTest > 0)
            {
                Telr_IsTest = 1;
            }
            netPrice = PGPaymentCalculation.GetPGCalculatedAmt(En_PaymentGateWay.TELR.ToString(), amount , ServiceFee,en_stp_module);
            string Currency = ObbeMex.Shared.Value("Currency_Default");

            returnURL = (HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + HttpContextHelper.Current.Request.Path).Replace((string)HttpContextHelper.Current.Request.Path, returnURL);

            // Rounds to the configured format by formatting and parsing back; 123.456 with "0.00"
            // becomes 123.46.
            netPrice = Convert.ToDecimal(netPrice.ToString(decimalFormat));
            Valid_RQ = JsonConvert.SerializeObject(
               new TelrPaymentRequest
               {
                   method= "create",
                   store= Telr_StoreId,
                   authkey= Telr_AuthKey ,
                   order =
                       new order
                       {
                           cartid = CartID,
                           test = Telr_IsTest,
                           amount = netPrice,
                           currency = Currency,
                           description = "Payment for "+ CartID
                       },
                   returnUrl =
                       new returnUrl
                       {
                           authorised = returnURL,
                           declined = returnURL,
                           cancelled = returnURL
                       }
               });
            // The JSON key must be "return", which is a C# keyword. So the property is serialized
            // as returnUrl and renamed in the text afterwards.
            Valid_RQ = Valid_RQ.Replace("returnUrl", "return");
            try
            {
                // Errors reported by the gateway arrive here as exceptions from GetResponse. They
                // are logged with amount, cart and URL, then rethrown to the caller.
                Valid_Response = GetResponse(Valid_RQ, Telr_URL, true);
            }
            catch (Exception Ex)
            {
                ZentaVik.Log.Error($"Error in Payment_Request amount {amount} cart {CartID} URL {returnURL}", Ex);
                throw;
            }
            return Valid_Response;
        }
        #endregion

        #region "Payment_Response"
        
        /// <summary>
        /// Null means either that the session has no OrderRef or that some step of the check
        /// failed. When a result is recognised, ResponseType and PaymentStatus are both set to the
        /// same Success or Failure value.
        /// </summary>
        public Dictionary<string, string> Payment_Response(Dictionary<string, string> PaymentGatway_Response , En_STP_Module Pg_en_stp_module = En_STP_Module.None)
        {
            Dictionary<string, string> Valid_Response = new Dictionary<string, string>();
            string Valid_RQ = string.Empty;
            bool IsPortalBackEndLogin = CommonBL.VerifyPaymentByPassUserId();
            if (HttpContextHelper.Current.Session.GetString("OrderRef") != null)
            {
                string Telr_URL = ObbeMex.Shared.Value("Telr_URL");
                int Telr_StoreId = Convert.ToInt32(ObbeMex.Shared.Value("Telr_StoreId"));
                string Telr_AuthKey = ObbeMex.Shared.Value("Telr_AuthKey");
                Valid_RQ = JsonConvert.SerializeObject(
               new PaymentCheckRequest
               {
                   method = "check",
                   store = Telr_StoreId,
                   authkey = Telr_AuthKey,
                   order =
                       new orderCheck
                       {
                           Orderref = Convert.ToString(HttpContextHelper.Current.Session.GetString("OrderRef"))
                       }
               });
                Valid_RQ = Valid_RQ.Replace("orderResponse", "order");
                // The key must be "ref". The property is named Orderref and renamed in the JSON
                // text after serializing.
                Valid_RQ = Valid_RQ.Replace("Orderref", "ref");

                try
                {
                    // In check mode GetResponse returns the XML of the order element, so the
                    // document parsed below has order as its root.
                    string PG_Response = GetResponse(Valid_RQ, Telr_URL);
                    // When CommonBL.VerifyPaymentByPassUserId is true, the check call is still
                    // made but its reply is not parsed. The result is Success with no message,
                    // reference, amount or card.
                    if(IsPortalBackEndLogin)
                    {
                        Valid_Response.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                        Valid_Response.Add(En_Payment_RS.PaymentStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                    }
                    else
                    { 
                        // If the reply has neither a transaction nor a status element, an empty,
                        // non-null dictionary is returned.
                        XDocument document = XDocument.Parse(PG_Response);
                        if (document.Descendants("transaction").Any())
                        {
                            XElement transactions = document.Descendants("transaction").FirstOrDefault();

                            // A reply with a transaction element is judged by its status; "A" and
                            // "H" are the codes treated as paid here.
                            if (transactions.Element("status").Value.ToString() == "A" || transactions.Element("status").Value.ToString() == "H")
                            {
                                XElement card = document.Descendants("card").FirstOrDefault();

                                Valid_Response.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                                Valid_Response.Add(En_Payment_RS.PaymentStatus.ToString(), En_Payment_ResponseType.Success.ToString());
                                Valid_Response.Add("ResponseMessage", transactions.Element("message").Value.ToString());
                                Valid_Response.Add("TransactionRefNo", transactions.Element("ref").Value.ToString());
                                Valid_Response.Add("PaymentCode", transactions.Element("code").Value.ToString());
                                Valid_Response.Add("Amount", document.Element("order").Element("amount").Value.ToString());
                                try
                                {
                                    // Masks the card as the first word of the type, ten X
                                    // characters, then the last four digits: type "Debit Card"
                                    // with last4 "1234" gives "DebitXXXXXXXXXX1234". If the card
                                    // element or its children are missing, the key is left out and
                                    // only a log line is written.
                                    Valid_Response.Add("CardNo", card.Element("type").Value.ToString().Split(' ').FirstOrDefault().ToString() + "XXXXXXXXXX" + card.Element("last4").Value.ToString());
                                }
                                catch (Exception Ex)
                                {
                                    ZentaVik.Log.Error("Error in Payment_Response", Ex);
                                }
                            }
                            else
                            {
                                Valid_Response.Add("ResponseType", En_Payment_ResponseType.Failure.ToString());
                                Valid_Response.Add(En_Payment_RS.PaymentStatus.ToString(), En_Payment_ResponseType.Failure.ToString());
                                Valid_Response.Add("ResponseMessage", transactions.Element("message").Value.ToString());

                            }

                        }
                        else if (document.Descendants("status").Any())
                        {
                            XElement status = document.Descendants("status").FirstOrDefault();
                            // Without a transaction element, the order status code decides; "2"
                            // and "3" are the codes treated as paid.
                            if (status.Element("code").Value.ToString() == "2" || status.Element("code").Value.ToString() == "3")
                            {
                                try
                                {
                                    Valid_Response.Add("ResponseType", En_Payment_ResponseType.Success.ToString());
                                    Valid_Response.Add(En_Payment_RS.PaymentStatus.ToString(), En_Payment_ResponseType.Success.ToString());

                                    XElement card = document.Descendants("card").FirstOrDefault();
                                    // The fields are added in order inside one try. If one is
                                    // missing, the keys before it stay, the rest are skipped, and
                                    // the result still reports Success.
                                    try
                                    {
                                        Valid_Response.Add("ResponseMessage", status.Element("text") != null ? status.Element("text").Value.ToString() : "");

                                        Valid_Response.Add("TransactionRefNo", document.Element("order").Element("ref").Value.ToString());
                                        Valid_Response.Add("PaymentCode", status.Element("code").Value.ToString());
                                        Valid_Response.Add("Amount", document.Element("order").Element("amount").Value.ToString());
                                    }
                                    catch (Exception Ex)
                                    {

                                        ZentaVik.Log.Error("Error in Payment_Response", Ex);
                                    }
                                    try
                                    {
                                        Valid_Response.Add("CardNo", card.Element("type").Value.ToString().Split(' ').FirstOrDefault().ToString() + "XXXXXXXXXX" + card.Element("last4").Value.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        ZentaVik.Log.Error("Error in Payment_Response", ex);
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    ZentaVik.Log.Error("Error in Payment_Response", Ex);
                                }
                            }
                            else
                            {
                                Valid_Response.Add("ResponseType", En_Payment_ResponseType.Failure.ToString());
                                Valid_Response.Add(En_Payment_RS.PaymentStatus.ToString(), En_Payment_ResponseType.Failure.ToString());

                                // The failure message falls back from a message element to a text
                                // element to a fixed text, so ResponseMessage is always present in
                                // this branch.
                                if ((status.Descendants("message").Any()))
                                {
                                    Valid_Response.Add("ResponseMessage", status.Descendants("message").FirstOrDefault().Value.ToString());
                                }
                                else if (status.Descendants("text").Any())
                                {//if Canceled or other status is come
                                    Valid_Response.Add("ResponseMessage", status.Descendants("text").FirstOrDefault().Value.ToString());
                                }
                                else
                                {
                                    Valid_Response.Add("ResponseMessage", "Error in payment process.");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends here and the whole result becomes null. That includes
                    // gateway errors thrown by GetResponse and a missing status or message
                    // element.
                    ZentaVik.Log.Error("Error in Payment_Response", ex);
                    Valid_Response = null;
                }
            }
            else
            {
                return null;
            }
            return Valid_Response;
        }
        #endregion

        #region "GetResponse"
        /// <summary>
        /// Posts requestData as UTF-8 JSON to url. It returns either "ref|url" when IsCreate is set
        /// or the XML text of the first order element. A reply containing an error element, or any
        /// network or parse failure, is logged and rethrown, so a returned string means no error
        /// element was found.
        /// </summary>
        public static string GetResponse(string requestData, string url, bool IsCreate = false)
        {
            Stopwatch swResponseTime = new Stopwatch();
            String postData = String.Empty;
            HttpWebRequest httpWebRequest = null;
            WebResponse httpWebResponse = null;
            // The authkey value is replaced with *** so that the log lines written from here never
            // carry it; only the raw requestData is sent.
            string logRequestData = requestData == null ? null : Regex.Replace(requestData, "\"authkey\"\\s*:\\s*\"[^\"]*\"", "\"authkey\":\"***\"");
            try
            {
                byte[] input = System.Text.Encoding.UTF8.GetBytes(requestData);

                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";


                try
                {
                    Stream input_stream = httpWebRequest.GetRequestStream();
                    input_stream.Write(input, 0, input.Length);
                    input_stream.Close();
                    swResponseTime.Start();
                    httpWebResponse = httpWebRequest.GetResponse();
                    swResponseTime.Stop();
                    var TimeDifference = swResponseTime.Elapsed;
                    double ResponseTime = Math.Ceiling(TimeDifference.TotalSeconds);

                }
                catch (Exception ex)
                {
                    ZentaVik.Log.Error("Error in GetRespon request " + logRequestData + " URL " + url, ex);
                    // A connection failure is logged here and again by the outer catch, because
                    // the rethrow passes through it.
                    throw;
                }
                var dataStream = httpWebResponse.GetResponseStream();

                // The masked request is logged only after a response arrives, so a failed call
                // leaves only the error log lines.
                ErrorLogBL.MyLog("teler_request", logRequestData, "telr", "Log");
                
                // A null response stream makes the method return the empty string rather than
                // raising.
                if (dataStream == null)
                {
                    return postData;
                }
                System.IO.StreamReader readStream = new System.IO.StreamReader(dataStream);
                postData = readStream.ReadToEnd();

                readStream.Close();
                ErrorLogBL.MyLog("teler_response", postData.ToString(), "telr", "Log");
                // The JSON reply is converted to XML under a root named xml so it can be queried
                // with LINQ to XML. For example, {"order":{"ref":"R1","url":"U1"}} becomes
                // <xml><order><ref>R1</ref><url>U1</url></order></xml>.
                postData = JsonConvert.DeserializeXmlNode(postData, "xml").InnerXml;

                XDocument document = XDocument.Parse(postData);

                // An error element anywhere becomes an exception whose text joins message, note
                // and details with " - ". All three child elements must exist; otherwise a
                // NullReferenceException is thrown instead, which still reaches the outer catch.
                if (document.Descendants("error").Any())
                {

                    XElement error = document.Descendants("error").FirstOrDefault();
                    throw new Exception(error.Element("message").Value.ToString() + " - " + error.Element("note").Value.ToString() + " - " + error.Element("details").Value.ToString());
                }
                // Create replies yield the order reference and payment page URL joined by a pipe,
                // which Payment_Request returns unchanged.
                if (IsCreate)
                {
                    XElement orderElement = document.Descendants("order").FirstOrDefault();
                    return orderElement.Element("ref").Value.ToString() + "|" + orderElement.Element("url").Value.ToString();
                }
                // Check replies return the first order element with its children as XML text,
                // which Payment_Response parses again.
                postData = document.Descendants("order").FirstOrDefault().ToString();


            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in GetRespon request " + logRequestData +" URL " + url, ex);
                throw;
            }
            return postData;
        }
        #endregion
    }
    #region "PG Classes"
    /// <summary>
    /// Property names are lowercase because they become the JSON keys exactly as written. returnUrl
    /// is renamed to return in the serialized text by Payment_Request.
    /// </summary>
    public class TelrPaymentRequest
    {
        public string method { get; set; }
        public int store { get; set; }
        public string authkey { get; set; }
        public order order { get; set; }
        public returnUrl returnUrl { get; set; }
    }
    /// <summary>
    /// Order block of a create request. amount arrives already rounded to the configured format,
    /// and test is set to 1 for any positive setting.
    /// </summary>
    public class order
    {
        public string cartid { get; set; }
        public int test { get; set; }
        public decimal amount { get; set; }
        public string currency { get; set; }
        public string description { get; set; }
    }
    /// <summary>
    /// Payment_Request sets all three outcomes to the same URL. The return page therefore tells
    /// success from decline or cancel only by checking the order afterwards.
    /// </summary>
    public class returnUrl
    {
        public string authorised { get; set; }
        public string declined { get; set; }
        public string cancelled { get; set; }
    }
    /// <summary>
    /// Body of a check request, which Payment_Response sends with method "check".
    /// </summary>
    public class PaymentCheckRequest
    {
        public string method { get; set; }
        public int store { get; set; }
        public string authkey { get; set; }
        public orderCheck order { get; set; }
    }
    /// <summary>
    /// Orderref is serialized under that name and renamed to ref in the JSON text by
    /// Payment_Response.
    /// </summary>
    public class orderCheck
    {
        public string Orderref { get; set; }
    }
    #endregion
}
