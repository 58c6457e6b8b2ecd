/*
 * Re-quotes one cached air search result for certain suppliers and reads approval rules from
 * stored procedures. AirResultIdForRule finds the result by id in the session list, sends
 * qualifying results to GetFareQuote, and then converts their currency. The two approval methods
 * each open their own entity context, call a procedure and dispose the context on return.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        #region GetFareQuote
        public static AirResult AirResultIdForRule(int AirResultId)
        {
            AirResult airResult;

            // SingleOrDefault throws when the session list holds more than one result with this
            // id, and yields null when none matches; that null is returned as it is.
            airResult = STPSessionHelper.SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.FareQuoteSessionAirResult.ToString()).Where(w => w.AirResultId == AirResultId).SingleOrDefault();

            // Since && binds tighter than ||, NRSA needs IsLCC true, while AirDubai, AirSial and
            // AirArabia qualify whatever IsLCC holds; any other supplier is returned unquoted.
            if (airResult != null && (airResult.Supplier == En_Provider.NRSA.ToString() && airResult.IsLCC == true || airResult.Supplier == En_Provider.AirDubai.ToString() || airResult.Supplier == En_Provider.AirSial.ToString() || airResult.Supplier == En_Provider.AirArabia.ToString()))
            {
                airResult = ObbeMex.AirServiceWS.GetFareQuote(airResult);
                // The currency helpers take a list, so the quoted result is wrapped in a one-item
                // list.
                List<AirResult> _AirResult = new List<AirResult>();
                _AirResult.Add(airResult);
                airResult = _AirResult[0];
                // This tests the supplier on the quoted result. Those not named get full currency
                // conversion, and the three named get only infant conversion, driven by the
                // reprice flags.
                if (airResult.Supplier != En_Provider.Sabre.ToString() && airResult.Supplier != En_Provider.INDIGO_6E.ToString() && airResult.Supplier != En_Provider.Resfare.ToString())
                {
                    AirSearchBL.SetCurrencyConvertToAirResult(_AirResult, null);
                }
                else
                {
                    //Fare change after fare quote then increase infant fare start
                    if (airResult.AJ_IsINFRePrice)
                    {
                        AirSearchBL.SetCurrencyConvertToAirResultINF(_AirResult);
                    }
                    if (airResult.AkasaAir_IsINFRePrice)
                    {
                        AirSearchBL.SetCurrencyConvertToAirResultINF(_AirResult);
                    }
                    //Fare change after fare quote then increase infant fare end
                }
            }
            return airResult;
        }
        #endregion
        public static string GetApprovalRuleMsg(int UserId, int AirAdult, int AirChild, int TripTypeId, string airLine, string airClass, string from, string to)
        {
            using (MELTAFEN.Data.STPEntities con = new MELTAFEN.Data.STPEntities())
            {
                // SingleOrDefault throws if the procedure returns more than one row.
                var Search = con.Usp_getApprovalrule(UserId, AirAdult, AirChild, TripTypeId, airLine, airClass, from, to, null).SingleOrDefault();
                return Search.msg;
            }
        }
        public static List<Usp_getApprovalruleList_Result> GetApprovalRuleList(int UserId, int AirAdult, int AirChild, int TripTypeId, string airLine, string airClass, string from, string to)
        {
            List<Usp_getApprovalruleList_Result> Search = new List<Usp_getApprovalruleList_Result>();
            using (MELTAFEN.Data.STPEntities con = new MELTAFEN.Data.STPEntities())
            {
                // The list built above is replaced by every row the procedure returns, and an
                // empty result gives an empty list.
                Search = con.Usp_getApprovalruleList(UserId, AirAdult, AirChild, TripTypeId, airLine, airClass, from, to, null).ToList();
                return Search;
            }
        }
    }
}
