using System.Collections.Generic;
using System.Linq;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.Air;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>The session keys the result page, its filters and the API callers read the search results from.</summary>
        private static readonly En_Session[] SearchResultKeys =
        {
            En_Session.AirSearchResult, En_Session.SearchResult, En_Session.SearchResults, En_Session.AirResultLists, En_Session.AirFare
        };

        /// <summary>
        /// Checks the passenger counts of a search: at least one adult, at most nine seated
        /// travellers (adults and children), and no more infants than adults. Null when fine,
        /// else the message.
        /// </summary>
        public static string CheckForMinMax(AirSearch objAirSearch)
        {
            PaxType[] pax = objAirSearch.PaxType ?? new PaxType[0];
            int adults = pax.Where(p => p.Type == En_PaxType.ADT).Sum(p => p.Qty);
            int children = pax.Where(p => p.Type == En_PaxType.CNN).Sum(p => p.Qty);
            int infants = pax.Where(p => p.Type == En_PaxType.INF).Sum(p => p.Qty);
            if (adults < 1)
            {
                return "At least one adult is required.";
            }
            if (adults + children > 9)
            {
                return "A search can have at most 9 adults and children.";
            }
            if (infants > adults)
            {
                return "The number of infants cannot exceed the number of adults.";
            }
            return null;
        }

        /// <summary>
        /// The air fare search: keeps the search in session, asks the active suppliers, prices the
        /// results (currency, service fee) and keeps them in session under the result keys.
        /// </summary>
        public static List<AirResult> SearchAirFare(AirSearch objAirSearch)
        {
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objAirSearch);
            SessionHelper.SetObjectAsJson(En_Session.airSearch.ToString(), objAirSearch);
            SessionHelper.SetObjectAsJson(En_Session.Air_Search.ToString(), objAirSearch);

            List<AirResult> lstAirResult = new List<AirResult>();
            if (Shared.Value("Kiwi_IsActive") == "1" && objAirSearch.FlightType != En_FlightType.MultiCity.ToString())
            {
                string response = ObbeMex.Air.Kiwi.AirSearchWS.DealsSearchRequest(objAirSearch);
                if (response != null)
                {
                    lstAirResult.AddRange(ObbeMex.Air.Kiwi.AirSearchWS.DealsToAirResult(response, objAirSearch) ?? new List<AirResult>());
                }
            }
            if (Shared.Value("Flybaghdad_IsActive") == "1")
            {
                lstAirResult.AddRange(ObbeMex.Air.Flybaghdad.OTA_AirLowFareSearchWS.ToAirResult(ObbeMex.Air.Flybaghdad.OTA_AirLowFareSearchWS.OTA_AirLowFareSearchRQ(objAirSearch)));
            }
            if (Shared.Value("GTRSystem_IsActive") == "1")
            {
                lstAirResult.AddRange(ObbeMex.Air.GTRSystem.GTRSystem_Search.GTRSystem_AirResult(ObbeMex.Air.GTRSystem.GTRSystem_Search.GTRSystem_SearchRQ(objAirSearch)));
            }
            if (Shared.Value("Cockpit_IsActive") == "1")
            {
                lstAirResult.AddRange(ObbeMex.Air.Cockpit.Cockpit_Search.Cockpit_SearchRS(ObbeMex.Air.Cockpit.Cockpit_Search.Cockpit_SearchRQ(objAirSearch)));
            }
            // Each supplier numbers its own results from 1: the merged list is numbered again so
            // the steps that pick a result by AirResultId find the one chosen.
            for (int i = 0; i < lstAirResult.Count; i++)
            {
                lstAirResult[i].AirResultId = i + 1;
            }
            SetCurrencyConvertToAirResult(lstAirResult);
            lstAirResult = AirServiceRuleBL.ApplyServiceFee(lstAirResult) ?? lstAirResult;
            foreach (En_Session key in SearchResultKeys)
            {
                SessionHelper.SetObjectAsJson(key.ToString(), lstAirResult);
            }
            return lstAirResult;
        }
    }
}
