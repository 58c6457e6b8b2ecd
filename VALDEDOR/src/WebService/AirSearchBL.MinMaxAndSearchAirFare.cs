using System;
using System.Collections.Generic;
using System.Linq;
using ObbeMex;
using ObbeMex.Air.Almenix;
using ObbeMex.Air.Cockpit;
using ObbeMex.Air.Flybaghdad;
using ObbeMex.Air.GTRSystem;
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
            SessionHelper.SetObjectAsJson(En_Session.SearchCriteria.ToString(), objAirSearch);

            List<AirResult> lstAirResult = new List<AirResult>();
            // Each active supplier (<Supplier>_IsActive 1) is asked in its own protocol; one that
            // fails is logged and the others' results still come back.
            var suppliers = new (string Supplier, Func<List<AirResult>> Search)[]
            {
                ("Kiwi", () => objAirSearch.FlightType == En_FlightType.MultiCity.ToString() ? null : ObbeMex.Air.Kiwi.AirSearchWS.DealsToAirResult(ObbeMex.Air.Kiwi.AirSearchWS.DealsSearchRequest(objAirSearch), objAirSearch)),
                ("Almenix", () => AlmenixCommon.ToAirResult(AlmenixCommon.SearchFlight(objAirSearch))),
                ("Flybaghdad", () => OTA_AirLowFareSearchWS.ToAirResult(OTA_AirLowFareSearchWS.OTA_AirLowFareSearchRQ(objAirSearch))),
                ("GTRSystem", () => GTRSystem_Search.GTRSystem_AirResult(GTRSystem_Search.GTRSystem_SearchRQ(objAirSearch))),
                ("Cockpit", () => Cockpit_Search.Cockpit_SearchRS(Cockpit_Search.Cockpit_SearchRQ(objAirSearch))),
            };
            foreach (var supplier in suppliers.Where(s => Shared.Value(s.Supplier + "_IsActive") == "1"))
            {
                try
                {
                    lstAirResult.AddRange(supplier.Search() ?? new List<AirResult>());
                }
                catch (Exception ex)
                {
                    ZentaVik.Log.Error("Error in SearchAirFare " + supplier.Supplier, ex);
                }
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
