/*
 * Serializes the country code, mobile number and OTP to JSON and sends it through
 * ExecuteApiRequest as "Verify_POS_OTP". Returns "Success" only when the reply's status field
 * converts to true. Serialization and parsing failures, and any reply that does not pass, are
 * rethrown as new exceptions built by ZentaVik.ErrorHandling.CustomErrorMessage.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        #region Methods

        /// <summary>
        /// Verifies the one-time password sent for a points redemption.
        /// </summary>
        public static string VerifyRedemptionOTPAPI(string Countrycode, string Mobilenumber, string OTP)
        {
            string strRequest = string.Empty;
            string strResponse;
            try
            {
                // The em field is always sent as an empty string.
                strRequest = JsonConvert.SerializeObject(new { mobile = Mobilenumber, cc = Countrycode, em = "", otp = OTP });

            }
            catch (Exception eo)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.Arithmetic, MethodBase.GetCurrentMethod(), eo, TalviNex.En_Provider.BounzPoint.ToString()));
            }
            // This call sits outside both try blocks, so its exceptions reach the caller
            // unwrapped.
            strResponse = ExecuteApiRequest("Verify_POS_OTP", strRequest);
            try
            {
                var stuff = JsonConvert.DeserializeObject<dynamic>(strResponse);
                if (stuff != null && (stuff["status"] != null && Convert.ToBoolean(stuff["status"])))
                {
                    return "Success";
                }
                else
                {
                    // A missing, null or false status ends up here, and the catch below wraps this
                    // exception too.
                    throw new Exception("Unexpected error occurred. Please try again later.");
                }

            }
            catch (Exception eo)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.SQL, MethodBase.GetCurrentMethod(), eo, TalviNex.En_Provider.BounzPoint.ToString()));
            }
        }
        #endregion
    }
}
