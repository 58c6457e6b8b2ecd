/*
 * Releases points held under a lock for a membership by sending the membership number, store id
 * and lock id as JSON to the "ReleaseLockedPoints" request. For the Flights module these values
 * come from the AirResult object in the session. A successful "status" in the reply removes the
 * lock key from PgParameters and clears the lock id stored in the session.
 */
using Newtonsoft.Json;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
      
        public static bool ReleaseLockedPoints(string Module, ref Dictionary<string, object> PgParameters)
        {
            string json = string.Empty;
            string memNo = string.Empty;
            string lockId = string.Empty;
            // A missing store id setting becomes an empty string.
            string storeId = string.IsNullOrEmpty(ObbeMex.Shared.Value("BounzPoint_StoreId")) ? "" : ObbeMex.Shared.Value("BounzPoint_StoreId");
            // Only Flights fills membership and lock id; other modules send empty values.
            if (Module == TalviNex.En_STP_Module.Flights.ToString())
            {
                var AirResult = SessionHelper.GetObjectFromJson<AirResult>(TalviNex.En_Session.AirResult.ToString());
                memNo = AirResult.BounzMembershipNo;
                lockId = AirResult.BounzLockID;
            }  
            
            try
            {
                json = Newtonsoft.Json.JsonConvert.SerializeObject(new { Membership = memNo, StoreId = storeId, LockId = lockId });
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.BALError, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.Sabre.ToString()));
            }

            var _Response = ExecuteApiRequest("ReleaseLockedPoints", json);
            try
            {
                var jsonObject = JsonConvert.DeserializeObject<dynamic>(_Response);
                // A missing, null or false "status" returns false and leaves the parameters and
                // session unchanged.
                if (jsonObject != null && jsonObject["status"] != null && Convert.ToBoolean(jsonObject["status"]))
                {
                    PgParameters.Remove("bounzlockpointid");

                    if (Module == TalviNex.En_STP_Module.Flights.ToString())
                        {
                            // The session copy is read again, cleared and written back, so later
                            // reads see no lock id.
                            var AirResult = SessionHelper.GetObjectFromJson<AirResult>(TalviNex.En_Session.AirResult.ToString());
                            AirResult.BounzLockID = string.Empty;
                            SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), AirResult);
                        }

                        return true;
                }
                
                return false;          
            }
            catch (Exception ex)
            {
                // Failures in parsing the reply or converting "status" to a boolean are rethrown
                // as a wrapped exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.ExceptionLogging, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.Sabre.ToString()));
            }
           
        }
     
    }
}
