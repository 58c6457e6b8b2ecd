/*
 * Looks up a member by mobile number and country code: it serializes both into a JSON request,
 * sends it through ExecuteApiRequest as "Member_Profile" and maps the first entry of the
 * response's values array to a full name and membership number. Failures while building the
 * request and while reading the response are each rethrown with a CustomErrorMessage carrying a
 * different exception type.
 */
#region USING DIRECTIVES

using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#endregion USING DIRECTIVES

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        #region Member Profile

        public static Dictionary<string, string> MemberProfile(string Countrycode, string Mobilenumber)
        {
            string strRequest = string.Empty;
            try
            {
                //Request JSON
                strRequest = JsonConvert.SerializeObject(new { mobile_number = Mobilenumber, country_code = Countrycode });
            }
            catch (Exception ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ERROR_IN_DATA, System.Reflection.MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.BounzPoint.ToString()));
            }

            //Process the api request
            string strResponse = ExecuteApiRequest("Member_Profile", strRequest);

            try
            {
                dynamic obj = JsonConvert.DeserializeObject<dynamic>(strResponse);

                if (obj != null)
                {
                    // A false or missing status, or a missing or empty values array, ends in an
                    // exception, so callers never get a partial dictionary.
                    if (obj["status"] != null && Convert.ToBoolean(obj["status"]))
                    {
                        Dictionary<string, string> result = new Dictionary<string, string>();

                        result.Add("BounzMembershipName", obj["values"][0]["first_name"].ToString() + " " + obj["values"][0]["last_name"].ToString());
                        result.Add("BounzMembershipNo", obj["values"][0]["membership_no"].ToString());

                        return result;
                    }
                }

                // Reached when the parsed response is null or its status is not true; the catch
                // below wraps this message as well.
                throw new Exception("Unexpected error occurred. Please try again later.");
            }
            catch (Exception ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ERROR_PROCESSING_REQUEST, System.Reflection.MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.BounzPoint.ToString()));
            }
        }

        #endregion
    }
}
