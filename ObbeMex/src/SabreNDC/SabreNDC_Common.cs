/*
 * Posts one request to the Sabre NDC service and returns the response body as text.
 * "SessionCreate" and "SessionClose" go as SOAP XML to the session URL. Every other request name
 * is sent as re-indented JSON to GetURL(requestName), with a bearer token taken from the session's
 * ConnectionId. The response is reformatted, or unpacked from a base64 gzip field, and then
 * scanned for error messages. The call is then either logged through DBService or only counted
 * through WSSqlDb, and any errors found are thrown as an exception after that.
 */
using Microsoft.AspNetCore.Http;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using TalviNex;

namespace ObbeMex.Air.SabreNDC
{
    public partial class SabreNDC_Common
    {
        /// <summary>
        /// IsCompression matters only for non-session request names. The method throws both when
        /// the transport fails and when the response carries error messages.
        /// </summary>
        public static string PostMethodGetResponse(string requestName, string requestData, bool IsCompression = false)
        {
            string SessionId = string.Empty;
            string UserName = Shared.Value("SabreNDC_UserName");
            string Password = Shared.Value("SabreNDC_Password");
            string Url = Shared.Value("SabreNDC_URL");
            string SessionUrl = Shared.Value("SabreNDC_Session_URL");
            // The stored search is read only to decide below whether logging is suppressed.
            var searchObj = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());


            int TimeElapsed = 0;
            string ErrorMsg = "";

            Stopwatch stopwatch = new Stopwatch();

            // With no ConnectionId in session, SessionId stays empty, so the Authorization header
            // becomes just "Bearer ".
            if (HttpContextHelper.Current.Session.GetString(En_Session.ConnectionId.ToString()) != null)
            {
                SessionId = HttpContextHelper.Current.Session.GetString(En_Session.ConnectionId.ToString());
            }

            string test = string.Empty;

            HttpWebRequest ServicePointManager = null;
            WebResponse webResponse = null;

            // JToken.Parse throws on invalid JSON before any request is created. The indented form
            // is what gets sent and logged.
            if (requestName != "SessionCreate" && requestName != "SessionClose")
                requestData = Newtonsoft.Json.Linq.JToken.Parse(requestData)
                    .ToString(Newtonsoft.Json.Formatting.Indented);


            string URL = GetURL(requestName);

            byte[] requestInBytes = Encoding.UTF8.GetBytes(requestData);

            // GetURL is still called for session names, but its result is replaced here.
            if (requestName == "SessionCreate" || requestName == "SessionClose")
                URL = SessionUrl;


            ServicePointManager = (HttpWebRequest)System.Net.WebRequest.Create(URL);


            ServicePointManager.Method = "POST";


            // The SOAPAction header is the request name with "RQ" appended, and only these two
            // names get one.
            if (requestName == "SessionCreate" || requestName == "SessionClose")
            {
                ServicePointManager.ContentType = "text/xml; charset=utf-8";
                ServicePointManager.Accept = "text/xml";


                if (requestName == "SessionCreate")
                    ServicePointManager.Headers.Add("SOAPAction", "SessionCreateRQ");
                else if (requestName == "SessionClose")
                    ServicePointManager.Headers.Add("SOAPAction", "SessionCloseRQ");
            }
            else
            {
                ServicePointManager.ContentType = "application/json";
                ServicePointManager.Accept = "application/json";

                ServicePointManager.Headers.Add("Authorization", @"Bearer " + SessionId);
            }

            bool IsExecuteLog = true;

            try
            {
                // Logging is turned off only when the setting is "1" and the stored search came
                // from SearchWithMultipleType. Any exception while checking leaves logging on.
                if ((string.IsNullOrEmpty(Shared.Value("Ralvanex_IsDisable_WebServiceLog")) ? "0" : Shared.Value("Ralvanex_IsDisable_WebServiceLog")) == "1")
                {
                    if (searchObj != null)
                    {
                        if (searchObj.SearchFrom == En_Search_RQ_Type.SearchWithMultipleType.ToString())
                        {
                            IsExecuteLog = false;
                        }
                    }
                }

            }
            catch (Exception)
            {


            }


            try
            {
                var dataStream = ServicePointManager.GetRequestStream();
                dataStream.Write(requestInBytes, 0, requestInBytes.Length);
                dataStream.Close();


                // -1 means no timeout, so GetResponse waits as long as the server takes.
                ServicePointManager.Timeout = -1;
                stopwatch.Start();
                webResponse = ServicePointManager.GetResponse();
                stopwatch.Stop();


                // The elapsed time is rounded up to whole seconds, so 0.2 s logs as 1 and 3.01 s
                // logs as 4.
                TimeElapsed = (int)Math.Ceiling(stopwatch.Elapsed.TotalSeconds);
            }
            catch (Exception ex)
            {
                // If writing the request stream failed, the stopwatch never started and this is 0.
                // This failure log is written even when IsExecuteLog is false, and it is always
                // tagged with the Search module.
                TimeElapsed = (int)Math.Ceiling(stopwatch.Elapsed.TotalSeconds);
                DBService.GenerateLog(requestData, null, TimeElapsed, En_ExecutionStatus.Failed.ToString(),
                        En_STP_Module.Search.ToString(), En_Provider.SabreNDC.ToString(), requestName, ex.Message);

                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionMsg, MethodBase.GetCurrentMethod(), ex, En_Provider.SabreNDC.ToString()));
            }

            var responsestream = webResponse.GetResponseStream();
            // A null stream returns an empty string and skips the logging step below.
            if (responsestream == null)
            {
                return test;
            }
            else
            {
                using (var reader = new StreamReader(responsestream))
                {
                    test = reader.ReadToEnd();

                    if (requestName == "SessionCreate" || requestName == "SessionClose")
                    {
                        // Every single quote in the body becomes a double quote, including any
                        // inside text content, before the XML is parsed and re-serialized.
                        test = Convert.ToString(System.Xml.Linq.XDocument.Parse(test.Replace("'", "\"")));
                    }
                    else if (IsCompression)
                    {
                        // The compressedResponse field is base64-decoded, gunzipped and read as
                        // UTF-8. If that field is missing or empty, the raw body is returned
                        // unchanged. No error scan runs on this path.
                        Newtonsoft.Json.Linq.JObject responseResult = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(test);
                        if (responseResult["compressedResponse"] != null && !string.IsNullOrEmpty(responseResult["compressedResponse"].ToString()))
                        {
                            using (MemoryStream compressedStream = new MemoryStream(Convert.FromBase64String(responseResult["compressedResponse"].ToString())))
                            {
                                using (System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
                                {
                                    using (MemoryStream uncompressedStream = new MemoryStream())
                                    {
                                        gzipStream.CopyTo(uncompressedStream);
                                        test = System.Text.Encoding.UTF8.GetString(uncompressedStream.ToArray());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Uncompressed JSON is re-indented and then checked in two ways for
                        // errors.
                        test = Newtonsoft.Json.Linq.JToken.Parse(test)
                            .ToString(Newtonsoft.Json.Formatting.Indented);

                        dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(test);
                        var messages = result["groupedItineraryResponse"]?["messages"];
                        var itineraryCount = result["groupedItineraryResponse"]?["statistics"]?["itineraryCount"]?.Value;

                        // The first check applies only when messages exist and itineraryCount is
                        // 0. Each message with severity "Error" contributes its value, or its text
                        // if value is missing. For example, errors "A" and "B" become "A | B".
                        if (messages != null && itineraryCount == 0)
                        {
                            var errmsg = new List<string>();
                            foreach (var message in messages)
                            {
                                if (message["severity"]?.ToString() == "Error")
                                    errmsg.Add(message["value"]?.ToString() ?? message["text"]?.ToString());
                            }

                            ErrorMsg = string.Join(" | ", errmsg);
                        }
                        else if(result["errors"] != null)
                        {
                            var errmsg = new List<string>();
                            foreach (var message in result["errors"])
                            {
                                errmsg.Add(message["message"]?.ToString());
                            }

                            ErrorMsg = string.Join(" | ", errmsg);
                        }
                    }
                }
            }

            // The status is Success only when no error text was collected. When logging is
            // suppressed, the call is still counted per supplier and customer.
            if (IsExecuteLog)
            {

                DBService.GenerateLog(requestData, test, TimeElapsed, string.IsNullOrEmpty(ErrorMsg) ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Failed.ToString(),
                        En_STP_Module.Search.ToString(), En_Provider.SabreNDC.ToString(), requestName, string.IsNullOrEmpty(ErrorMsg) ? "Successful" : ErrorMsg);
            }
            else
            {
                WSSqlDb.UpdateSearchDetailOnWSCallSupplier(En_STP_Module.Search.ToString(), En_Provider.SabreNDC.ToString());
                WSSqlDb.InsertCustomerWiseWebServiceCall(En_STP_Module.Search.ToString(), En_Provider.SabreNDC.ToString(), requestName);
            }

            webResponse.Close();

            // The error is thrown only after logging and closing the response, so the failed
            // response is already recorded but never returned to the caller.
            if (!string.IsNullOrEmpty(ErrorMsg))
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WarningMsg, MethodBase.GetCurrentMethod(), new Exception(ErrorMsg), En_Provider.SabreNDC.ToString()));

            // What is returned is the reformatted XML, the decompressed JSON, the raw body when
            // the compressed field is empty, or the indented JSON.
            return test;
        }
    }
}
