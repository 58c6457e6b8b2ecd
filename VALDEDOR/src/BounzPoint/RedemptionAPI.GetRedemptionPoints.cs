/*
 * Requests a member's point details from the "GetPoints" endpoint and returns the four entries
 * under "values" as strings, or throws a wrapped error.
 */
using Newtonsoft.Json;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.Reflection;
using System.Security.Policy;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        public static Dictionary<string, string> GetRedemptionPoints(string membership_no)
        {
            // This call sits outside the try, so its exceptions propagate without the custom
            // wrapping below.
            string respString = ExecuteApiRequest("GetPoints", membership_no);
            try
            {
                dynamic data = JsonConvert.DeserializeObject<dynamic>(respString);
                // A missing or false status skips the dictionary and reaches the throw below.
                if (data != null && data["status"] != null && Convert.ToBoolean(data["status"]))
                {
                    Dictionary<string, string> resp = new Dictionary<string, string>();
                    // A missing "values" object or key fails here and is wrapped by the catch.
                    resp.Add("point_balance", data["values"]["point_balance"].ToString());
                    resp.Add("point_rate", data["values"]["point_rate"].ToString());
                    resp.Add("min_points_allowed", data["values"]["min_points_allowed"].ToString());
                    resp.Add("max_points_allowed", data["values"]["max_points_allowed"].ToString());

                    return resp;
                }
                // This exception is caught below too, so callers only see the wrapped message.
                throw new Exception("Unexpected error occurred. Please try again later.");
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.API, MethodInfo.GetCurrentMethod(), ex, En_Provider.BounzPoint.ToString()));
            }
        }
    }
}
