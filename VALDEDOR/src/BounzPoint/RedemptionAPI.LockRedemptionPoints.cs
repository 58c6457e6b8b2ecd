/*
 * Locks Bounz loyalty points ahead of payment for a flight booking. The membership number, points
 * and amount come from the flight revalidation result held in session. They are serialized with
 * configured partner, store and activity values and sent through ExecuteApiRequest as a
 * "LockPoints" request. On success, the returned lock id goes into the payment parameters and is
 * also saved onto the session's revalidation result.
 */
using Newtonsoft.Json;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Reflection;
using static ZentaVik.ErrorHandling;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        /// <summary>
        /// PgParameters is passed by ref so the caller's dictionary receives the "bounzlockpointid"
        /// entry.
        /// </summary>
        public static void LockRedemptionPoints(string Module, ref Dictionary<string, object> PgParameters)
        {
            // A null or empty setting becomes "", so the request always carries a string for these
            // fields.
            string storeId = string.IsNullOrEmpty(Shared.Value("BounzPoint_StoreId")) ? "" : Shared.Value("BounzPoint_StoreId");
            string partnerId = string.IsNullOrEmpty(Shared.Value("BounzPoint_PartnerId")) ? "" : Shared.Value("BounzPoint_PartnerId"); ;
            string actCode = string.IsNullOrEmpty(Shared.Value("BounzPoint_ActivityCode")) ? "" : Shared.Value("BounzPoint_ActivityCode"); ; ;
            string jsonRequestParams = string.Empty;
            string mobileNumber = string.Empty;
            decimal pointsToRedeem = 0;
            decimal amountToRedeem = 0;

            // Only the Flight module fills in the redemption values; any other module leaves the
            // points at zero.
            if (Module == En_STP_Module.Flight.ToString())
            {
                AirResult air_revalidateResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.s_FlightRevalidateResult.ToString());
                mobileNumber = air_revalidateResult.BounzMembershipNo;
                pointsToRedeem = air_revalidateResult.BounzAppliedPoint;
                amountToRedeem = air_revalidateResult.BounzAppliedAmount;
            }

            // With zero points nothing is locked and PgParameters is left untouched.
            if (pointsToRedeem == decimal.Zero)
            {
                return;
            }
            try
            {
                jsonRequestParams = JsonConvert.SerializeObject(new
                {
                    mobileNo = mobileNumber,
                    pin = "",
                    otp = "",
                    storeId = partnerId,
                    refId = storeId,
                    pointsToRedeem = pointsToRedeem,
                    amountToRedeem = amountToRedeem,
                    actCode = actCode
                });
            }
            catch (Exception ex)
            {
                throw new Exception(CustomErrorMessage(En_ExceptionType.Api, MethodBase.GetCurrentMethod(), ex, En_Provider.Bounz.ToString()));
            }

            // This call sits outside both try blocks, so its exceptions reach the caller without
            // the Bounz wrapping.
            string lockPointsApiResult = ExecuteApiRequest("LockPoints", jsonRequestParams);

            try
            {
                dynamic ExecuteLockPointResult = JsonConvert.DeserializeObject<dynamic>(lockPointsApiResult);
                if (ExecuteLockPointResult != null)
                {
                    // A missing or false status throws the response message, which the catch below
                    // rewraps as a Module error.
                    if (ExecuteLockPointResult["status"] != null
                        && Convert.ToBoolean(ExecuteLockPointResult["status"]))
                    {
                        PgParameters["bounzlockpointid"] = ExecuteLockPointResult["values"]["lock_point_id"].ToString();
                    }
                    else
                    {
                        throw new Exception(ExecuteLockPointResult["message"].ToString());
                    }
                }
                if (Module == En_STP_Module.Flight.ToString())
                {
                    AirResult air_revalidateResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.s_FlightRevalidateResult.ToString());
                    // The lock id is read back from the entry set above.
                    air_revalidateResult.BounzLockID = (string)PgParameters["bounzlockpointid"];
                    // The session holds the result as JSON, so the lock id persists only once it
                    // is written back here.
                    SessionHelper.SetObjectAsJson(En_Session.s_FlightRevalidateResult.ToString(), air_revalidateResult);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(CustomErrorMessage(En_ExceptionType.Module, MethodBase.GetCurrentMethod(), ex, En_Provider.Bounz.ToString()));
            }
        }

    }
}
