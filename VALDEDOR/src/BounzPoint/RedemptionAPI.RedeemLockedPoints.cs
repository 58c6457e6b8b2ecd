/*
 * Redeems loyalty points that were locked earlier. For the Airs module it reads the membership
 * number, points, amount and lock id from the session's air result and serializes them, with
 * configured store and activity codes, into a JSON request named "RedeemLockedPoints" for
 * ExecuteApiRequest. When the response's "status" is true, it writes the redeem flag back into the
 * session air result and returns true; otherwise it returns false.
 */
using Newtonsoft.Json;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Net.Http;

using TalviNex.SabreWebservices;
using System.Reflection;
using static ZentaVik.ErrorHandling;

namespace VALDEDOR.BounzPoint
{
    #region RedemptionAPI
    public partial class RedemptionAPI
    {
        public static bool RedeemLockedPoints(string Module)
        {
            string rawData = string.Empty;
            string membershipId = "";
            decimal bounzPointsRedeemed = 0;
            decimal bounzConversionAmount = 0;
            string processingFee = string.Empty;
            string responseData = string.Empty;
            // Activity code and store id fall back to an empty string when the shared setting is
            // null or empty, so the payload never holds null for them.
            string activityCode = string.IsNullOrEmpty(ObbeMex.Shared.Value(En_Provider.BounzPoint_ActivityCode.ToString())) ? "" : ObbeMex.Shared.Value(En_Provider.BounzPoint_ActivityCode.ToString());
            string storeId = string.IsNullOrEmpty(ObbeMex.Shared.Value(En_Provider.BounzPoint_StoreId.ToString())) ? "" : ObbeMex.Shared.Value(En_Provider.BounzPoint_StoreId.ToString());
            string transactionId = "";

            // Only Airs fills the request fields; for any other module they stay empty or zero,
            // yet the request is still sent.
            if (Module == En_STP_Module.Airs.ToString())
            {
                #region Airs2
                AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResultObject.ToString());
                AirSearch airSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearchObject.ToString());
                membershipId = airResult.BounzMembershipNo;
                bounzPointsRedeemed = airResult.BounzAppliedPoint;
                bounzConversionAmount = airResult.BounzAppliedAmount;
                // Search id 42 gives "BOUNZ_42", which is sent both as transactionId and as
                // bookingId.
                transactionId = "BOUNZ_" + airSearch.SearchId.ToString();
                // processingFee holds the lock id and is sent as lockId.
                processingFee = airResult.BounzLockID;
                #endregion Airs2
            }

            try
            {
                rawData = JsonConvert.SerializeObject(new
                {
                    membershipId = membershipId,
                    membershipType = "",
                    pin = "",
                    storeId = storeId,
                    transactionId = transactionId,
                    bounzPointsRedeemed = bounzPointsRedeemed,
                    bounzConversionAmount = bounzConversionAmount,
                    lockId = processingFee,
                    activityCode = activityCode,
                    bookingId = transactionId
                });
            }
            catch (Exception error)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ParseError, MethodInfo.GetCurrentMethod(), error, En_Provider.BounzPoint.ToString()));
            }

            // The call sits outside both try blocks, so its exceptions propagate unwrapped.
            responseData = ExecuteApiRequest("RedeemLockedPoints", rawData) ;
                        
            try
            {
                dynamic d = JsonConvert.DeserializeObject(responseData);

                if (d != null)
                {
                    // A missing or false status falls through to return false.
                    if (d["status"] != null
                    && Convert.ToBoolean(d["status"]))
                    {

                        if (Module == En_STP_Module.Airs.ToString())
                        {
                            #region Airs5
                            // The air result is read from the session again, updated, and saved
                            // back so the redeem flag persists.
                            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResultObject.ToString());
                            airResult.BounzRedeemStatus = Convert.ToBoolean(d["status"]);
                            SessionHelper.SetObjectAsJson(En_Session.AirResultObject.ToString(), airResult);
                            #endregion Airs5
                        }
                        return true;
                    }
                }
                // A null deserialization result also returns false.
                return false;
            }
            catch (Exception error)
            {
                // Any failure here, including a status that cannot convert to boolean, is rethrown
                // as a ProcessError.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ProcessError, MethodInfo.GetCurrentMethod(), error, En_Provider.BounzPoint.ToString()));
            }
        }
    }
    #endregion RedemptionAPI
}
