/*
 * Resends a redemption OTP for a country code and mobile number, then reads a fixed JSON response
 * and returns its top-level message when status is true. Errors in the request stage are rethrown
 * tagged as data access. Errors in the response stage are rethrown tagged as business logic.
 */
using Newtonsoft.Json;
using System;
using System.Data.SqlTypes;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        #region "ReSendRedemptionOTPAPI"
        public static String ReSendRedemptionOTPAPI(string Countrycode, string Mobilenumber)
        {
            string response = string.Empty;
            try
            {
                //Prepare Request
                var PARAM = new { Mobilenumber, Countrycode, hash = "link" };
                var jsonData = JsonConvert.SerializeObject(PARAM);
            }
            catch (Exception Ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.DataAccess, System.Reflection.MethodBase.GetCurrentMethod(), Ex, TalviNex.En_Provider.BounzPointAward.ToString()));
            }

            // With this text, status is true and the top-level message is Success, so the method
            // returns Success; the nested data message is never read.
            response = "{\r\n                                     \"status\": true,\r\n                                     \"statuscode\": 200,\r\n                                     \"message\": \"Success\",\r\n                                     \"data\": {\r\n                                     \"status\": true,\r\n                                     \"message\": \"OTP Sent Again\",\r\n                                     \"status_code\": \"CC410\"\r\n                                     }\r\n                                    }";

            try
            {
                dynamic bookingResponse = JsonConvert.DeserializeObject(response);
                if (bookingResponse != null)
                {
                    // A missing or false status falls to the generic error below. A value
                    // Convert.ToBoolean cannot read throws and is wrapped by the catch.
                    if (bookingResponse["status"] != null && Convert.ToBoolean(bookingResponse["status"]))
                    {
                        if (!string.IsNullOrEmpty((string)bookingResponse["message"]))
                            return bookingResponse["message"].ToString();
                    }
                }
                // The catch below also catches this exception and rewraps it.
                throw new Exception("Unexpected error occurred. Please try again later.");
            }
            catch (Exception Ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.COM_BusinessLogic, System.Reflection.MethodBase.GetCurrentMethod(), Ex, TalviNex.En_Provider.BounzPointAward.ToString()));
            }
        }
        #endregion


    }



}
