/*
 * Static air-search helpers: a lookup of service rule types, pass-through calls to
 * ObbeMex.AirServiceWS, fare-rule filtering against the active rule titles, a check of supplier
 * names against a set of providers, and re-sorting of the air results held in session.
 * FetchSortingResult takes its list either straight from session JSON or by re-running
 * FilterAirFare with the filter saved in session, so that filter must be stored under
 * FilterAirResultLists before sorting. Failures in FetchAirFareRules are logged and rethrown.
 * Failures in the other calls reach the caller unlogged.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        public static List<MELTAFEN.Models.Air_ServiceRuleTypes> FetchAll()
        {
            // ToList reads all the rows while the context is still open. The using block then
            // disposes the context when the method returns.
            using (STPEntities objDbContext = new STPEntities())
            {
                return objDbContext.Air_ServiceRuleTypes.ToList<MELTAFEN.Models.Air_ServiceRuleTypes>();
            }
        }

        public static bool IsPartialTicketing()
        {
            // The method returns true whatever this call does. Only an exception thrown by the
            // call reaches the caller.
            ObbeMex.AirServiceWS.PartialTicketing();
            return true;
        }

        public static void GetPreferencesList()
        {
            ObbeMex.AirServiceWS.GetPreferencesList();
        }

        public static List<TalviNex.SabreWebservices.AirFareRule> FetchAirFareRules(TalviNex.SabreWebservices.AirFareRulesRequest objAirFareRulesRequest)
        {
            List<TalviNex.SabreWebservices.AirFareRule> lstFareRulesResult = null;

            try
            {
                lstFareRulesResult = ObbeMex.AirServiceWS.GetAirFareRules(objAirFareRulesRequest, true);

                if (lstFareRulesResult != null)
                {
                    // This stays null if loading the active rules fails, because that exception is
                    // swallowed. The unfiltered result is then returned instead of failing the
                    // request.
                    List<string> FareRuleLists = null;

                    try
                    {
                        FareRuleLists = VALDEDOR.Air.AirFareRulesBL.FetchActiveFareRules();
                    }
                    catch
                    { }

                    bool isMatch = false;

                    // With no active titles, either null or empty, every fetched rule is kept.
                    if (FareRuleLists != null && FareRuleLists.Count > 0)
                    {
                        // The loop walks backwards so that RemoveAt never shifts an index that has
                        // not been visited yet. Example: rules [A, B, C] with active [B] gives
                        // i=2, where C is removed, then i=1, where B is kept, then i=0, where A is
                        // removed, leaving [B].
                        for (int i = lstFareRulesResult.Count - 1; i >= 0; i--)
                        {
                            isMatch = false;

                            for (int y = 0; y < FareRuleLists.Count; y++)
                            {
                                // Titles must match exactly, using case-sensitive ordinal string
                                // equality.
                                if (lstFareRulesResult[i].RuleTitle == FareRuleLists[y])
                                {
                                    isMatch = true;
                                    break;
                                }
                            }

                            if (!isMatch)
                                lstFareRulesResult.RemoveAt(i);
                        }
                    }
                }

                return lstFareRulesResult;
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAirFareRules", ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Returns the input string unchanged when it parses to one of the En_Provider members
        /// listed below. Otherwise it returns an empty string.
        /// </summary>
        public static string getSupplier(string supplier)
        {
            string sup = String.Empty;

            En_Provider provider;
            // Enum.TryParse with no ignoreCase argument is case-sensitive. It also accepts numeric
            // strings, so a number that maps to a listed member passes, and the numeric text
            // itself is returned.
            if (Enum.TryParse<En_Provider>(supplier, out provider))
            {
                switch (provider)
                {
                    case En_Provider.SabreAir:
                    case En_Provider.AmereusAir:
                    case En_Provider.TravelNextAir:
                    case En_Provider.FareRadarAir:
                    case En_Provider.ParamountAir:
                    case En_Provider.FareFluxAir:
                    case En_Provider.AeroflotAir:
                    case En_Provider.AegeanAirlineAir:
                    case En_Provider.AirCanadaAir:
                    case En_Provider.AirFranceAir:
                    case En_Provider.BRAir:
                    case En_Provider.ArgentinairAir:
                    case En_Provider.AusAir:
                    case En_Provider.CetraAir:
                    case En_Provider.EthiopianAir:
                    case En_Provider.FinnairAir:
                    case En_Provider.FlyDubaiAir:
                    case En_Provider.HainanAir:
                    case En_Provider.IberiaAir:
                    case En_Provider.KuwaitAir:
                    case En_Provider.LufthansaAir:
                    case En_Provider.MaltaAir:
                    case En_Provider.OmanAir:
                    case En_Provider.QatarAir:
                    case En_Provider.RoyalAir:
                    case En_Provider.SaudiAir:
                    case En_Provider.SingaporeAir:
                    case En_Provider.SriLankanAir:
                    case En_Provider.SwissAir:
                    case En_Provider.TunisianAir:
                    case En_Provider.TurkIsAir:
                    case En_Provider.WestAir:
                    case En_Provider.VirginAir:
                    case En_Provider.EasyJetAir:
                    case En_Provider.MacawAirEG:
                    case En_Provider.DMBS:
                    case En_Provider.RwandAir:
                    case En_Provider.CZechAir:

                    case En_Provider.EnovaAir:
                    case En_Provider.PegasusAir:
                    case En_Provider.TigeaAir:
                    case En_Provider.TorchAir:
                    case En_Provider.EgyptAir:
                    case En_Provider.RampageAir:
                    case En_Provider.PostNordAir:
                    case En_Provider.French_blueAir:
                    case En_Provider.Kenyaair:
                    case En_Provider.Vuelin:
                    case En_Provider.Kivaair:
                        {
                            // The caller's original text is returned here, not
                            // provider.ToString().
                            sup = supplier;
                        }
                        break;

                }
            }


            // This is empty when parsing fails or the provider is not in the case list.
            return sup;
        }

        public static List<TalviNex.SabreWebservices.AirResult> FetchSortingResult(string SortOrder,string SortColum)
        {
            List<TalviNex.SabreWebservices.AirResult> lstAirResult = new List<TalviNex.SabreWebservices.AirResult>();
           
            // A missing filter entry in session means no filter has been applied, so the full
            // stored result list is sorted.
            if(HttpContextHelper.Current.Session.GetString(En_Session.FilterAirResultLists.ToString())==null)
            {
                lstAirResult= SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.AirResultLists.ToString());
            }
            else
            {
                // The saved filter is applied again to produce the list, so the sort works on the
                // currently filtered view.
                lstAirResult = AirSearchBL.FilterAirFare(SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearchFilter>(En_Session.FilterAirResultLists.ToString()), null);
            }

            // SortOrder must be exactly "desc" to sort descending. Any other value sorts
            // ascending.
            if(SortColum==En_AirResultSorting.Amount.ToString())
            {
                if (SortOrder == "desc")
                {
                    lstAirResult = lstAirResult.OrderByDescending(c=>c.NetPrice).ToList();   
                }
                else
                {
                    lstAirResult = lstAirResult.OrderBy(c => c.NetPrice).ToList();
                }
            }
            else if (SortColum == En_FlightSortOrderColumn.FlightNo.ToString() || SortColum==En_AirResultSorting.FlightRanking.ToString())
            {
                // FlightNo and FlightRanking both sort by PreferedNo.
                if (SortOrder == "desc")
                {
                    lstAirResult = lstAirResult.OrderByDescending(c => c.PreferedNo).ToList();
                }
                else
                {
                    lstAirResult = lstAirResult.OrderBy(c => c.PreferedNo).ToList();
                }
            }
            else if (SortColum==En_FlightSortOrderColumn.FlightTime.ToString())
            {
                if (SortOrder == "desc")
                {
                    // Among results with equal elapsed time, those with a null ParentAirResultId
                    // get key 1 and sort ahead of those with a parent, which get key 2. Example:
                    // two 300-minute results, one without a parent, put the parentless one first.
                    lstAirResult = lstAirResult.OrderByDescending(c => c.TotalFlightElapsedTime).ThenBy(p=>p.ParentAirResultId==null?1:2).ToList();
                }
                else
                {
                    lstAirResult = lstAirResult.OrderBy(c => c.TotalFlightElapsedTime).ThenBy(p => p.ParentAirResultId == null ? 1 : 2).ToList();
                }
            }
            else if(SortColum==En_FlightSortOrderColumn.DepartureTime.ToString())
            {
                if (SortOrder == "desc")
                {
                    // Only the first leg's departure time is used, through FirstOrDefault on
                    // AirResultFromTo. Later legs do not affect the order.
                    lstAirResult = lstAirResult.OrderByDescending(c => c.AirResultFromTo.FirstOrDefault().DepartureDateTime).ThenBy(p => p.ParentAirResultId == null ? 1 : 2).ToList();
                }
                else
                {
                    lstAirResult = lstAirResult.OrderBy(c => c.AirResultFromTo.FirstOrDefault().DepartureDateTime).ThenBy(p => p.ParentAirResultId == null ? 1 : 2).ToList();
                }
            }
            else if(SortColum == En_FlightSortOrderColumn.ArrivalTime.ToString())
            {
                if (SortOrder == "desc")
                {
                    // Arrival is likewise taken from the first leg only, not from the final leg.
                    lstAirResult = lstAirResult.OrderByDescending(c => c.AirResultFromTo.FirstOrDefault().ArrivalDateTime).ThenBy(p => p.ParentAirResultId == null ? 1 : 2).ToList();
                }
                else
                {
                    lstAirResult = lstAirResult.OrderBy(c => c.AirResultFromTo.FirstOrDefault().ArrivalDateTime).ThenBy(p => p.ParentAirResultId == null ? 1 : 2).ToList();
                }
            }
            


            // A column name that matches none of the branches returns the list in the order it
            // came from session or FilterAirFare.
            return lstAirResult;

        }

    }
}
