/*
 * Asks the BounzPoint service to send a redemption OTP for a mobile number, posting a JSON body
 * through ExecuteApiRequest and returning the service's message when the reply reports success.
 * Any failure is rethrown as an exception whose text comes from
 * ZentaVik.ErrorHandling.CustomErrorMessage.
 */
using ObbeMex;
using System;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Web;
using Newtonsoft.Json;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        public static string SendRedemptionOTPAPI(string Countrycode, string Mobilenumber)
        {
            string request = string.Empty;
            // An unset or empty BounzPoint_Channel setting is sent as an empty channel.
            string Channel = !string.IsNullOrEmpty(Shared.Value("BounzPoint_Channel")) ? Shared.Value("BounzPoint_Channel") : "";
            try
            {
                request = Newtonsoft.Json.JsonConvert.SerializeObject(new { mobile = Mobilenumber, country_code = Countrycode, customer_reference = "", channel = Channel, passcode = "lock" });
            }
            catch (Exception ex)
            {
                // Serialization failures are tagged OTP_Verificaiton, while reply failures below
                // are tagged OTP_Generation.
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.OTP_Verificaiton, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.BounzPoint.ToString()));
            }
            // This call sits outside both try blocks, so its exceptions reach the caller without
            // wrapping.
            string response = ExecuteApiRequest("Generate_POS_OTP", request);

            try
            {
                dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(response);
                if (result != null)
                {
                    if (result["status"] != null && Convert.ToBoolean(result["status"]))
                    {
                        if (result["message"] != null)
                        {
                            return result["message"].ToString();
                        }
                    }
                }
                // Reached for a null reply, a missing or false status, or a missing message; the
                // catch below then wraps it.
                throw new Exception("Unexpected error occurred. Please try again later.");
            }
            catch (Exception ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.OTP_Generation, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.BounzPoint.ToString()));
            }
        }
    }
}
