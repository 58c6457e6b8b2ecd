/*
 * Sends a GET request to the given URL, reads the whole response body as a string and returns it,
 * while recording the call. A logging flag starts true and becomes false only when a configured
 * setting equals "1" and the session's search came from the main search. While the flag stays
 * true, the JSON body is checked for a failure field and the call is logged with its timing and
 * status. Otherwise two search-tracking database updates run instead. Connection failures are
 * logged and rethrown as a wrapped exception.
 */
using TalviNex;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Net;
using Microsoft.AspNetCore.Http;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using Newtonsoft.Json;
namespace ObbeMex.Air
{
    public static class CTN_Ticketing
    {
        //Description: To generate web response
        public static string GetResponse(string Request, string RQRSName)
        {
            int iExecationTime = 0;
            string Response = string.Empty;
            string strErrorMessage = "";
            string _RQRSName = "";
            HttpWebRequest requestSession = null;
            WebResponse responseSession = null;
            // Starts true, so detailed logging happens unless the block below turns it off; an
            // exception while reading the session or the setting leaves it true.
            bool IsDisable_WebServiceLog = true;
            _RQRSName = RQRSName;

            try
            {
                var searchFrom =  SessionHelper.GetObjectFromJson<AirSearch>(En_Session.htlSearch.ToString()).SearchFrom;

                // A missing or empty setting is treated as "0", which keeps detailed logging on.
                var env_IsWebLoggingDisabled = string.IsNullOrEmpty(Shared.Value("Ralvanex_IsDisable_WebServiceLog")) ? "0" : Shared.Value("Ralvanex_IsDisable_WebServiceLog");

                if (env_IsWebLoggingDisabled == "1")
                {
                    if (searchFrom == En_Search_RQ_Type.Main.ToString())
                        IsDisable_WebServiceLog = false;
                }
                    
            }
            catch (Exception ex)
            {

              // ignored

            }


            Stopwatch sw = new Stopwatch();
            requestSession = (HttpWebRequest)HttpWebRequest.Create(Request);
            requestSession.Method = "Get";
            requestSession.KeepAlive = true;
            requestSession.Accept = "*/*";


            try
            {
                sw.Start();
                responseSession = requestSession.GetResponse();
                sw.Stop();
                // Elapsed time is rounded up to whole seconds, so 0.2 s becomes 1 and 1.01 s
                // becomes 2.
                iExecationTime = (int)Math.Ceiling(sw.Elapsed.TotalSeconds);
            }
            catch (Exception ex)
            {
                // The stopwatch is not stopped on this path, so the time is read while it is still
                // running.
                iExecationTime = (int)Math.Ceiling(sw.Elapsed.TotalSeconds);
                DBService.GenerateLog(Request, null, iExecationTime, En_ExecutionStatus.Fail.ToString(), En_STP_Module.Air_search.ToString(), En_Provider.RALVANEX.ToString(), _RQRSName, ex.Message, PassengerPriceID: 0, AirResultCount: 0);
                // Rethrowing ends the method before any response stream is read.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebConnectionForRS, MethodBase.GetCurrentMethod(), ex, En_Provider.RALVANEX.ToString()));
            }

            using (var sr = new StreamReader(responseSession.GetResponseStream()))
            {
                Response = sr.ReadToEnd();
                sr.Close();
            }

            if (IsDisable_WebServiceLog)
            {
                try
                {

                dynamic jsonResp = JsonConvert.DeserializeObject<dynamic>(Response);
                // This check applies only to the "CTN_Ticketing" request name: a "success" value
                // other than "true", compared case-insensitively, takes "error_desc" as the
                // message.
                if (_RQRSName == "CTN_Ticketing" && jsonResp["success"] != null && jsonResp["success"].Value != null && jsonResp["success"].Value.ToString().ToLower() != "true")
                {
                        strErrorMessage = jsonResp["error_desc"].Value.ToString();
                }
                // For "CTN_Login" the field checked is "status" instead of "success".
                if (_RQRSName == "CTN_Login" && jsonResp["status"] != null && jsonResp["status"].Value != null && jsonResp["status"].Value.ToString().ToLower() != "true")
                {
                        strErrorMessage = jsonResp["error_desc"].Value.ToString();
                }
                if (!string.IsNullOrEmpty(strErrorMessage))
                {
                    // Storing the message in the session under "CTN_Error" lets later code in the
                    // same session read it.
                    HttpContextHelper.Current.Session.SetString("CTN_Error", strErrorMessage);
                }

            }
                catch (Exception ex)
                {
                    
                }
                // This also runs when parsing fails; if that happens before a message is found,
                // strErrorMessage stays empty and the call is logged as successful.
                DBService.GenerateLog(Request.ToString(), Response, iExecationTime, (string.IsNullOrEmpty(strErrorMessage) ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Fail.ToString()), En_STP_Module.Air_search.ToString(), En_Provider.RALVANEX.ToString(), _RQRSName, (string.IsNullOrEmpty(strErrorMessage) ? "Successful" : strErrorMessage), PassengerPriceID: 0, AirResultCount: 0);
            }
            else
            {
                // When detailed logging is off, these two calls record the supplier call against
                // the search and the customer instead.
                WSSqlDb.UpdateSearchDetailOnWSCallSupplier(En_STP_Module.Air_search.ToString(), En_Provider.RALVANEX.ToString());

                WSSqlDb.InsertCustomerWiseWebServiceCall(En_STP_Module.Air_search.ToString(), En_Provider.RALVANEX.ToString(), RQRSName);
            }

            return Response;
        }
    }
}
