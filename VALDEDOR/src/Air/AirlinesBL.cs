/*
 * Serves airline reference data from the Air_Airlines table, along with lists built from flight
 * search results kept in the session. Read methods open a fresh STPEntities context per call, or
 * go through FetchAll, which builds a code-to-name map once and keeps it in the static cache under
 * the Air_Airline_Code key; most edit methods remove that key so the next FetchAll rebuilds it.
 * Airline rows exist once per LanguageId, so each lookup does one of three things: filters to the
 * session language (falling back to English when it reads 0), filters to English only, or takes
 * any language while preferring the English row. The search-result helpers take a list of
 * AirResult or, when passed null, read the list stored in the session under En_Session.AirResult,
 * then walk results, legs and flight segments. Edits stamp ModifiedOn, ModifiedBy and
 * ModifiedIPAddress from the current HTTP request, so they must run inside one.
 */
#region Directives
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

namespace VALDEDOR.Air
{
    /// <summary>
    /// Stateless apart from the shared static cache entry; every method opens and disposes its own
    /// database context, so results never share tracked entities across calls.
    /// </summary>
    public static class AirlinesBL
    {
        /// <summary>
        /// Returns the cached code-to-name map, building it from the database on the first call or
        /// after an edit method has removed the key.
        /// </summary>
        public static Dictionary<string, string> FetchAll()
        {
            // A miss here is a null Get, which happens on first use and after any of the Change
            // methods that call Remove on the same key.
            if (CacheManager.CacheFactory.Instance.StaticCache
                                                   .Get(En_CacheKEY.Air_Airline_Code.ToString()) == null)
            {
                using (STPEntities ctx = new STPEntities())
                {
                    // Rows are grouped by AirlineCode, so a code stored in more than one language
                    // row gives one entry, with the English name when present. The cached map holds
                    // every code regardless of LanguageId.
                    CacheManager.CacheFactory.Instance.StaticCache.Add(En_CacheKEY.Air_Airline_Code.ToString(),
                                                                       ctx.Air_Airlines
                                                                          .Select(s => new
                                                                          {
                                                                              s.AirlineCode,
                                                                              s.AirlineName,
                                                                              s.LanguageId
                                                                          }
                                                                                 )
                                                                          .AsEnumerable()
                                                                          .GroupBy(s => s.AirlineCode)
                                                                          .ToDictionary(g => g.Key, g => g.OrderByDescending(s => s.LanguageId == OBVATOStaticData.ST_Language_English_Id).First().AirlineName)
                                                                          );
                }
            }

            // The map is read back from the cache rather than returned directly, so both the build
            // path and the hit path return the same cached instance; the as cast yields null if
            // something other than this dictionary type sits under the key.
            return CacheManager.CacheFactory.Instance.StaticCache
                                                     .Get(En_CacheKEY.Air_Airline_Code.ToString())
                                                     as Dictionary<string, string>;
        }

        /// <summary>
        /// Exact, case as stored by the database, match on CountryCode; an unknown code gives an
        /// empty list rather than null.
        /// </summary>
        public static List<City> FethAllCoutryCode(string CountryCode)
        {
            using (STPEntities ctx = new STPEntities())
            {
                return ctx.City.Where(c => c.CountryCode == CountryCode).ToList();
            }
        }
        /// <summary>
        /// Filters the cached FetchAll map to names whose first letter matches alphabet, ignoring
        /// case, and returns them sorted by name; for example 'b' keeps both "British" and "bmi".
        /// The database context opened here is not used by the query.
        /// </summary>
        public static Dictionary<string, string> FetchByAlphabet(char alphabet)
        {
            using (STPEntities ctx = new STPEntities())
            {
                return FetchAll().Where(c => c.Value.ToLower().StartsWith(alphabet.ToString().ToLower()))
                                 .OrderBy(c => c.Value)
                                 .ToDictionary(s => s.Key, s => s.Value);
            }
        }

        /// <summary>
        /// Collects each distinct airline code across every result, leg and segment, keyed by code
        /// with the airline name from the first segment that carried it. With a null argument and
        /// nothing in the session, it returns an empty dictionary; any exception yields null, so
        /// callers must handle both.
        /// </summary>
        public static Dictionary<string, string> FetchAirlinesFromSearchResult(List<AirResult> objAirResult = null)
        {
            try
            {
                Dictionary<string, string> AirlinesList = new Dictionary<string, string>();

                if (objAirResult == null)
                {
                    // Falls back to the search results stored in the session as JSON, so callers
                    // on the results page can pass nothing.
                    objAirResult = SessionHelper.GetObjectFromJson<List<AirResult>>(TalviNex.En_Session.AirResult.ToString());
                }
                if (objAirResult != null)
                {

                    for (int i = 0; i < objAirResult.Count; i++)
                    {

                        for (int j = 0; j < objAirResult[i].AirResultFromTo.Count; j++)
                        {
                            for (int k = 0; k < objAirResult[i].AirResultFromTo[j].FlightDetails.Count; k++)
                            {
                                // First occurrence wins: if two segments carry the same code with
                                // different names, the name from the earlier result or leg is
                                // kept.
                                if (!AirlinesList.ContainsKey(objAirResult[i].AirResultFromTo[j].FlightDetails[k].AirlineCode))
                                {
                                    AirlinesList.Add(objAirResult[i].AirResultFromTo[j].FlightDetails[k].AirlineCode,
                                                     objAirResult[i].AirResultFromTo[j].FlightDetails[k].AirlineName);
                                }
                            }
                        }
                    }
                }

                // The sorted copy is built from a name-ordered sequence; an empty dictionary skips
                // the sort and is returned as is.
                return AirlinesList.Count() > 0 ? (AirlinesList.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value)) : AirlinesList;



            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #region Get Airport name and code from search result
        /// <summary>
        /// Builds one entry per distinct departure or arrival location of every leg, so a round
        /// trip A to B and back gives two keys, A and B.
        /// </summary>
        public static Dictionary<string, string> FetchAirPortFromSearchResult(List<AirResult> objAirResult = null)
        {
            try
            {
                Dictionary<string, string> AirPort = new Dictionary<string, string>();
                if (objAirResult == null)
                {
                    objAirResult = SessionHelper.GetObjectFromJson<List<AirResult>>(TalviNex.En_Session.AirResult.ToString());
                }
                if (objAirResult != null)
                {

                    for (int i = 0; i < objAirResult.Count; i++)
                    {

                        for (int j = 0; j < objAirResult[i].AirResultFromTo.Count; j++)
                        {
                            // Reset for each leg; they only carry values inside the branches that
                            // add a new key.
                            string DepCity = "";
                            string DepCityCode = "";
                            string ArrCity = "";
                            string ArrCityCode = "";
                            if (!AirPort.ContainsKey(objAirResult[i].AirResultFromTo[j].DepartureLocation))
                            {
                                // The "C" lookup supplies the text before the parenthesis and the
                                // "A" lookup the text inside it; with lookups returning X and Y
                                // for location Z, the stored value is "X(Y -Z)".
                                DepCity = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].DepartureLocation, "C");
                                DepCityCode = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].DepartureLocation, "A");
                                AirPort.Add(objAirResult[i].AirResultFromTo[j].DepartureLocation, DepCity + "(" + DepCityCode + " -" + objAirResult[i].AirResultFromTo[j].DepartureLocation + ")");
                            }

                            // Checked separately from departure, so a location seen first as an
                            // arrival is still added once and its later appearance as a departure
                            // is skipped.
                            if (!AirPort.ContainsKey(objAirResult[i].AirResultFromTo[j].ArrivalLocation))
                            {
                                ArrCity = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].ArrivalLocation, "C");
                                ArrCityCode = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].ArrivalLocation, "A");
                                AirPort.Add(objAirResult[i].AirResultFromTo[j].ArrivalLocation, ArrCity + "(" + ArrCityCode + " -" + objAirResult[i].AirResultFromTo[j].ArrivalLocation + ")");
                            }
                        }
                    }
                }
                return AirPort;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAirPortFromSearchResult", ex);
                // Errors are logged and surfaced to the caller as null, not as an empty
                // dictionary.
                return null;
            }
        }

        #endregion
        #region Get Airport code from search result
        /// <summary>
        /// Collects connecting airports: for each leg with two or more segments, the departure
        /// location of every segment after the first, which is where a connection is made. A
        /// nonstop leg contributes nothing.
        /// </summary>
        public static Dictionary<string, string> FetchViaAirPortFromAirResult(List<AirResult> objAirResult = null)
        {
            try
            {
                Dictionary<string, string> AirPort = new Dictionary<string, string>();
                if (objAirResult == null)
                {
                    objAirResult = SessionHelper.GetObjectFromJson<List<AirResult>>(TalviNex.En_Session.AirResult.ToString());
                }
                if (objAirResult != null)
                {

                    for (int i = 0; i < objAirResult.Count; i++)
                    {

                        for (int j = 0; j < objAirResult[i].AirResultFromTo.Count; j++)
                        {
                            if (objAirResult[i].AirResultFromTo[j].FlightDetails.Count > 1)
                            {
                                // Starts at 1 because segment 0 departs from the leg's own origin,
                                // which is not a via point; for segments A-B, B-C, C-D the keys
                                // added are B and C.
                                for (int k = 1; k < objAirResult[i].AirResultFromTo[j].FlightDetails.Count; k++)
                                {
                                    string ViaCity = "";
                                    if (!AirPort.ContainsKey(objAirResult[i].AirResultFromTo[j].FlightDetails[k].DepartureLocation))
                                    {
                                        ViaCity = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].FlightDetails[k].DepartureLocation, "C");
                                        string ViaCityCode = TalviNex.Resources.GetCityNameByLanguage(objAirResult[i].AirResultFromTo[j].FlightDetails[k].DepartureLocation, "A");
                                        // Unlike FetchAirPortFromSearchResult, the value is the
                                        // "C" lookup alone, with no code in parentheses.
                                        AirPort.Add(objAirResult[i].AirResultFromTo[j].FlightDetails[k].DepartureLocation, ViaCity);
                                    }
                                }

                            }
                        }
                    }
                }
                return AirPort;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAirPortFromSearchResult", ex);
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Returns rows for every language, sorted by name, so each airline code may appear several
        /// times; a database error is swallowed and yields an empty list.
        /// </summary>
        public static List<Air_Airlines> FetchAirlinesList_New()
        {
            List<Air_Airlines> Airlines = new List<Air_Airlines>();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    Airlines = ctx.Air_Airlines
                                  .OrderBy(c => c.AirlineName)
                                  .ToList();
                }
            }
            catch (Exception ex)
            {

            }
            return Airlines;
        }
        /// <summary>
        /// Read from the session of the current request on each use. A missing or empty session
        /// value, or no current request, converts to 0, which the readers below treat as "use English".
        /// </summary>
        public static int languageId => Convert.ToInt32(HttpContextHelper.Current?.Session?.GetString(En_Session.GlobalLanguageId.ToString()));
        /// <summary>
        /// Returns only rows in the session language, or English rows when languageId reads 0;
        /// sorted by name, and an empty list on any exception.
        /// </summary>
        public static List<Air_Airlines> FetchAirlinesList()
        {
            List<Air_Airlines> Airlines = new List<Air_Airlines>();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    // languageId is read from the session again inside the query below; both reads
                    // come from the same request, so they agree.
                    if (AirlinesBL.languageId != 0)
                    {
                        Airlines = ctx.Air_Airlines.Where(c => c.LanguageId == languageId)
                                 .OrderBy(c => c.AirlineName)
                                 .ToList();
                    }
                    else
                    {
                        Airlines = ctx.Air_Airlines.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                                 .OrderBy(c => c.AirlineName)
                                 .ToList();
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return Airlines;
        }
        /// <summary>
        /// Same unfiltered, name-sorted list as FetchAirlinesList_New, but database errors
        /// propagate to the caller.
        /// </summary>
        public static List<Air_Airlines> FetchAirlinesStaticDataList()
        {
            using (STPEntities ctx = new STPEntities())
            {
                return ctx.Air_Airlines.OrderBy(c => c.AirlineName)
                                       .ToList();
            }
        }
        /// <summary>
        /// Resolves the commission percentage: a commission already applied to the outbound fare in
        /// the session wins; otherwise the English row's domestic or international commission is
        /// used, with a null column giving 0. An empty or null code returns 0 before either source
        /// is consulted.
        /// </summary>
        public static decimal Fetch_Commision(string airlinecode, bool is_domestic)
        {
            // Read before the code check, so the session is deserialised even when the method then
            // returns 0 for an empty code.
            AirResult ofareDetails = SessionHelper.GetObjectFromJson<AirResult>(En_Session.OutBoundFareDetails.ToString());
            if (airlinecode == "" || airlinecode == null)
            {
                return 0;
            }
            using (STPEntities ctx = new STPEntities())
            {
                // Example: an outbound fare with IsCommissionApplied true and
                // Commission_Percentage 5 returns 5 for any non-empty code, ignoring is_domestic.
                if (ofareDetails != null && ofareDetails.IsCommissionApplied)
                {
                    return ofareDetails.Commission_Percentage;
                }
                // SingleOrDefault throws if the table holds two English rows with the same code,
                // and that exception is not caught here.
                var Airline_Commission = ctx.Air_Airlines.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id
                                                                && c.AirlineCode == airlinecode
                                                               ).SingleOrDefault();
                if (Airline_Commission == null)
                {
                    return 0;
                }
                if (is_domestic)
                    return Convert.ToDecimal(Airline_Commission.Commision_Domestic ?? 0);
                else
                    return Convert.ToDecimal(Airline_Commission.Commision_International ?? 0);
            }
        }
        /// <summary>
        /// Produces the jqGrid-style JSON for the admin airline grid, for one language only. The
        /// rows come from GridCommonSettings, which also reports the unpaged count through
        /// totalRecords.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, int LanguageId)
        {
            using (STPEntities ctx = new STPEntities())
            {
                int totalRecords;
                var data = ctx.Air_Airlines
                              .Where(c => c.LanguageId == LanguageId)
                              .AsQueryable()
                              .GridCommonSettings(grid, out totalRecords);

                // total is the page count rounded up; for example 45 records with PageSize 20
                // gives ceil(2.25) = 3.
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = data.Select(host => new
                    {
                        host.AirlineId,
                        host.LanguageId,
                        host.AirlineCode,
                        host.AirlineName,
                        host.ArabicName,
                        host.UccfSupportOn,
                        host.IsMealNotOffer,
                        host.Commision_Domestic,
                        host.Commision_International,
                        host.Check_in_URL,
                        host.RBD,
                        host.RefundRemark,
                        host.NumericAirlineCode
                    }).ToArray(),
                };
                return new JsonResult(jsonData);
            }
        }
        /// <summary>
        /// AirLinesCodelist is split on commas with no trimming, so "AB,CD" matches both codes
        /// while "AB, CD" looks for " CD" and misses it; a null list throws at Split.
        /// </summary>
        public static List<Air_Airlines> GetSelectedAirLinesList(string AirLinesCodelist)
        {
            using (STPEntities ctx = new STPEntities())
            {
                var airLinesList = AirLinesCodelist.Split(',').ToList<string>();

                // Uses the session language when it is set, otherwise English, mirroring
                // FetchAirlinesList.
                if (AirlinesBL.languageId != 0)
                {
                    return ctx.Air_Airlines.Where(i => airLinesList.Contains(i.AirlineCode) && i.LanguageId == languageId)
                            .AsNoTracking()
                            .ToList<Air_Airlines>();
                }

                // Reached only when languageId reads 0.
                return ctx.Air_Airlines.Where(i => airLinesList.Contains(i.AirlineCode) && i.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                                       .AsNoTracking()
                                       .ToList<Air_Airlines>();
            }
        }
        /// <summary>
        /// Matches across all languages; when the code exists in more than one language row, the
        /// English row is preferred.
        /// </summary>
        public static string FetchbyCode(string AirLinesCode)
        {
            // The result has the form "Name(CODE)", and is null when no row has the code.
            using (STPEntities ctx = new STPEntities())
            {
                return ctx.Air_Airlines
                          .Where(c => c.AirlineCode == AirLinesCode)
                          .OrderByDescending(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                          .Select(c => c.AirlineName + "(" + c.AirlineCode + ")")
                          .FirstOrDefault();
            }
        }
        /// <summary>
        /// No ordering is applied, so when a code exists in several languages the row returned is
        /// whichever the database yields first; the entity is detached and edits to it are not
        /// saved by this context.
        /// </summary>
        public static Air_Airlines FetchAir_AirlinesbyCode(string AirLinesCode)
        {
            using (STPEntities ctx = new STPEntities())
            {
                return ctx.Air_Airlines
                          .AsNoTracking() //not to track the result 
                          .Where(c => c.AirlineCode == AirLinesCode)
                          .FirstOrDefault();
            }
        }

        /// <summary>
        /// Despite its parameter, this takes a comma-separated list of airline codes and returns
        /// "Name(CODE)" entries joined by commas, in input order. A code present in two language
        /// rows produces two entries, so "AB,CD" could give "N1(AB),N2(AB),M(CD)"; a repeated code
        /// repeats its entries, and null or empty input returns "".
        /// </summary>
        public static string FetchbyId(string AirLinesCode)
        {
            using (STPEntities ctx = new STPEntities())
            {
                List<string> airlines = new List<string>();
                if (!string.IsNullOrEmpty(AirLinesCode))
                {
                    string[] AirlinesCodes = AirLinesCode.Split(',');

                    // Loads the whole table once so that each code in the loop is matched in
                    // memory instead of by a separate query.
                    List<Air_Airlines> airlinesAll = ctx.Air_Airlines.ToList();

                    foreach (string Id in AirlinesCodes)
                    {
                        foreach (Air_Airlines item in airlinesAll.Where(c => c.AirlineCode == Id))
                        {
                            airlines.Add(item.AirlineName + "(" + item.AirlineCode + ")");
                        }
                    }
                }
                return string.Join(",", airlines);
            }
        }

        /// <summary>
        /// Prefix search on name or code in the current language, returning at most six
        /// "Name(CODE)" strings. No ordering is applied before Take, so which six come back when
        /// more match is up to the database.
        /// </summary>
        public static JsonResult FetchAirlinesAutocomplete(string searchtext)
        {
            using (STPEntities ctx = new STPEntities())
            {
                List<string> Airlines = new List<string>();
                int languageid = VALDEDOR.CommonBL.GetLanguageId();
                Airlines = ctx.Air_Airlines
                               .Where(c => c.AirlineName.StartsWith(searchtext) || c.AirlineCode.StartsWith(searchtext))
                               .Where(c => c.LanguageId == languageid)
                               .Take(6)
                               .Select(c => c.AirlineName + "(" + c.AirlineCode + ")")
                               .ToList();

                // An empty result is replaced by a single "No Match Found" entry, so the client
                // always receives at least one item.
                if (Airlines.Count == 0)
                {
                    Airlines = new List<string>();
                    Airlines.Add("No Match Found");
                }
                return new JsonResult(Airlines.ToList());
            }
        }

        /// <summary>
        /// Delegates the search to Usp_Air_Line_List with the text and the language id narrowed to
        /// short, and returns only its Location column; no placeholder is added when nothing
        /// matches.
        /// </summary>
        public static JsonResult FetchAirlinesAutocompleteSP(string searchtext)
        {
            using (STPEntities ctx = new STPEntities())
            {
                short languageid = (short)VALDEDOR.CommonBL.GetLanguageId();
                return new JsonResult(ctx.Usp_Air_Line_List(searchtext, languageid)
                              .Select(s => s.Location).ToList().ToList());
            }
        }

        /// <summary>
        /// Same search as FetchAirlinesAutocomplete, but limited to rows whose code equals
        /// AirlineCode, so the text only confirms the one airline.
        /// </summary>
        public static JsonResult FetchAirlinesAutocompletebyAirlineCode(string searchtext, string AirlineCode)
        {
            using (STPEntities ctx = new STPEntities())
            {
                List<string> Airlines = new List<string>();
                int languageid = VALDEDOR.CommonBL.GetLanguageId();
                Airlines = ctx.Air_Airlines.Where(c => (c.AirlineName.StartsWith(searchtext) || c.AirlineCode.StartsWith(searchtext)) && c.AirlineCode == AirlineCode)
                                          .Where(c => c.LanguageId == languageid)
                                          .Take(6)
                                          .Select(c => c.AirlineName + "(" + c.AirlineCode + ")")
                                          .ToList();

                if (Airlines.Count == 0)
                {
                    Airlines = new List<string>();
                    Airlines.Add("No Match Found");
                }
                return new JsonResult(Airlines.ToList());
            }
        }

        #region  GetStop From Search
        /// <summary>
        /// Returns the sorted distinct total stop counts (Stops plus FlightStops) of all legs. As a
        /// side effect it appends each leg's pair to FlightStopForMinPrice on the AirResult objects
        /// passed in or read from the session.
        /// </summary>
        public static List<int> FetchStopFromSearchResult(List<AirResult> objAirResult = null)
        {
            try
            {
                List<int> Stop = new List<int>();
                if (objAirResult == null)
                {
                    objAirResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResult.ToString());
                }
                if (objAirResult != null)
                {

                    for (int i = 0; i < objAirResult.Count; i++)
                    {

                        for (int j = 0; j < objAirResult[i].AirResultFromTo.Count; j++)
                        {
                            {
                                // Appends Stops and FlightStops as digits, joined to earlier legs
                                // with "|"; a result with legs of (1,0) and (0,0) ends up with
                                // "10|00". Because it appends, calling the method twice on the
                                // same objects doubles the string.
                                objAirResult[i].FlightStopForMinPrice =
                                    objAirResult[i].FlightStopForMinPrice +
                                    (!string.IsNullOrEmpty(objAirResult[i].FlightStopForMinPrice) ? "|" : "") +
                                    objAirResult[i].AirResultFromTo[j].Stops.ToString() +
                                    objAirResult[i].AirResultFromTo[j].FlightStops.ToString();
                            }
                            // The sum counts both kinds of stop; a leg with Stops 1 and
                            // FlightStops 1 adds the value 2.
                            if (!Stop.Contains(objAirResult[i].AirResultFromTo[j].Stops + objAirResult[i].AirResultFromTo[j].FlightStops))
                            {
                                Stop.Add
                                    (
                                        objAirResult[i].AirResultFromTo[j].Stops
                                        +
                                        objAirResult[i].AirResultFromTo[j].FlightStops
                                    );
                            }

                        }
                    }

                }
                Stop.Sort();
                // An empty or missing search result gives an empty list, while an exception gives
                // null.
                return Stop.Distinct().ToList();
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchStopFromSearchResult", ex);
                return null;
            }
        }
        #endregion

        #region Fetch Alliance from Search 
        /// <summary>
        /// Builds a new three-entry dictionary of alliance codes on every call, so a caller may
        /// modify its copy without affecting others.
        /// </summary>
        public static Dictionary<string, string> ferchAlliance()
        {
            try
            {
                Dictionary<string, string> Alliance = new Dictionary<string, string>()
                {
                    {"*A","Star Alliance" },
                    {"*O","One World"},
                    {"*S","Sky Team"},
                };

                return Alliance;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in ferchAlliance", ex);
                return null;
            }
        }
        #endregion

        # region UCCF Support
        /// <summary>
        /// Updates the UCCF flag on every language row with this code; any error is logged and
        /// rethrown. The airline cache is cleared even when no row matched.
        /// </summary>
        public static void ChangeUCCFSupport(string AirlinesCode, bool Status)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    // The foreach has no braces, so its body is only the if block below: each
                    // matching row is updated and saved in turn, and the cache removal runs once
                    // after the loop.
                    foreach (Air_Airlines Data in ctx.Air_Airlines.Where(a => a.AirlineCode == AirlinesCode).ToList())

                    if (Data != null)
                    {
                        Data.UccfSupportOn = Status;
                        Data.ModifiedOn = System.DateTime.Now;
                        // Requires a current request with a user; with none, this throws, and the
                        // catch logs and rethrows.
                        Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                        Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                        ctx.Air_Airlines.Update(Data);
                        ctx.SaveChanges();
                    }
                    CacheManager.CacheFactory.Instance.StaticCache
                                                      .Remove(En_CacheKEY.Air_Airline_Code.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in ChangeUCCFSupport " +
                          "AirlinesCode " + AirlinesCode + " " +
                          "Status " + Status, ex);
                throw;
            }
        }

        #endregion

        # region Is Meal Not Offer
        /// <summary>
        /// Sets the meal flag on every language row with the code, saving row by row, and logs and
        /// rethrows any error. It leaves the cached airline map alone; that map holds only names.
        /// </summary>
        public static void ChangeIsMealNotOffer(string AirlinesCode, bool Status)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    // Braceless foreach as in ChangeUCCFSupport: only the if block below repeats
                    // per row.
                    foreach (Air_Airlines Data in ctx.Air_Airlines.Where(a => a.AirlineCode == AirlinesCode).ToList())

                    if (Data != null)
                    {
                        Data.IsMealNotOffer = Status;
                        Data.ModifiedOn = System.DateTime.Now;
                        Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                        Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                        ctx.Air_Airlines.Update(Data);
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in ChangeIsMealNotOffer " +
                          "AirlinesCode " + AirlinesCode + " " +
                           "Status " + Status, ex);
                throw;
            }
        }

        #endregion
        /// <summary>
        /// Reads the English row only, so a UCCF flag set on another language row alone is ignored;
        /// a null code, a missing row or a null flag all give false.
        /// </summary>
        public static bool Is_UCCF_Supported(string airLinesCode)
        {
            if (airLinesCode == null) return false;
            using (STPEntities ctx = new STPEntities())
            {
                // SingleOrDefault throws if two English rows share the code.
                Air_Airlines Data = ctx.Air_Airlines
                                       .Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id
                                                && c.AirlineCode == airLinesCode)
                                       .SingleOrDefault();
                if (Data != null)
                {
                    return Convert.ToBoolean(Data.UccfSupportOn);
                }
                return false;
            }
        }
        /// <summary>
        /// Returns null when no row has the code; the English row is preferred when several do.
        /// </summary>
        public static string FetchAirlineName(string AirlineCode)
        {
            using (STPEntities ctx = new STPEntities())
            {

                return ctx.Air_Airlines.Where(c => c.AirlineCode == AirlineCode)
                                       .OrderByDescending(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                                       .Select(c => c.AirlineName).FirstOrDefault();
            }
        }
        #region EditAirlines
        /// <summary>
        /// Updates one row by its AirlineId. A missing id changes nothing and raises no error, but
        /// the cache entry is still removed, so the next FetchAll rebuilds it.
        /// </summary>
        public static void ChangeCommision_Domestic(int AirlinesId, decimal Commision_Domestic)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.Commision_Domestic = Commision_Domestic;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                              .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Same pattern as ChangeCommision_Domestic for the international rate.
        /// </summary>
        public static void ChangeCommision_International(int AirlinesId, decimal Commision_International)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);
                if (Data != null)
                {
                    Data.Commision_International = Commision_International;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Renames a single language row. Removing the cache entry is what makes FetchAll show the
        /// new name, since the cached map is code to name.
        /// </summary>
        public static void ChangeAirlinesName(int AirlinesId, string AirlineName)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.AirlineName = AirlineName;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Updates the Arabic name column on the row with this id, with the same audit stamping and
        /// cache removal as the other edits.
        /// </summary>
        public static void ChangeAirlinesArabicName(int AirlinesId, string ArabicName)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.ArabicName = ArabicName;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Updates the check-in URL read by FetchCheckInURLByAirlineCode; only the row with this id
        /// changes, so other language rows for the code keep their value.
        /// </summary>
        public static void ChangeCheckinURL(int AirlinesId, string Check_in_URL)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.Check_in_URL = Check_in_URL;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Stores RBD as given on the single row with this id; no parsing or validation is done
        /// here.
        /// </summary>
        public static void ChangeRBD(int AirlinesId,string RBD)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.RBD = RBD;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Stores the refund remark on the single row with this id.
        /// </summary>
        public static void ChangeRefundRemark(int AirlinesId, string RefundRemark)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.RefundRemark = RefundRemark;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        /// <summary>
        /// Updates the numeric code that GetIATAAirlinecodeFromAirline returns; since that reader
        /// takes the first row for a code, other language rows may still hold the old value.
        /// </summary>
        public static void ChangeNumericAirlineCode(int AirlinesId, string NumericAirlineCode)
        {
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines.SingleOrDefault(a => a.AirlineId == AirlinesId);

                if (Data != null)
                {
                    Data.NumericAirlineCode = NumericAirlineCode;
                    Data.ModifiedOn = System.DateTime.Now;
                    Data.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    ctx.Air_Airlines.Update(Data);
                    ctx.SaveChanges();
                }
                CacheManager.CacheFactory.Instance.StaticCache
                                                  .Remove(En_CacheKEY.Air_Airline_Code.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Returns null when the code is not found; the English row is preferred when several have it.
        /// </summary>
        public static string FetchCheckInURLByAirlineCode(string AirlineCode)
        {
            // The empty default is overwritten by FirstOrDefault, which yields null when nothing
            // matches.
            string CheckinUrl = "";
            using (STPEntities ctx = new STPEntities())
            {
                CheckinUrl = ctx.Air_Airlines.Where(c => c.AirlineCode == AirlineCode)
                                             .OrderByDescending(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                                             .Select(c => c.Check_in_URL).FirstOrDefault();
            }
            return CheckinUrl;
        }

        /// <summary>
        /// Unlike Is_UCCF_Supported, the caller chooses the language, so the flag comes from that
        /// language's row. A null code or a missing row gives false, and two rows with the same
        /// code and language make SingleOrDefault throw.
        /// </summary>
        public static bool getMealStutes(string airLinesCode, int langaugeId)
        {
            if (airLinesCode == null) return false;
            using (STPEntities ctx = new STPEntities())
            {
                Air_Airlines Data = ctx.Air_Airlines
                                       .Where(c => c.LanguageId == langaugeId
                                                && c.AirlineCode == airLinesCode)
                                       .SingleOrDefault();
                if (Data != null)
                {
                    return Convert.ToBoolean(Data.IsMealNotOffer);
                }
                return false;
            }
        }
        /// <summary>
        /// Refreshes only the audit columns of the row with this id, without touching the cache. A
        /// missing id makes FirstOrDefault return null, so the next assignment throws.
        /// </summary>
        public static void UpdateModifyTableMark(int AirlinesId)
        {
            using (STPEntities ctx = new STPEntities())
            {
                var airlines = new Air_Airlines();
                airlines = ctx.Air_Airlines.Where(x => x.AirlineId == AirlinesId).FirstOrDefault();
                airlines.ModifiedOn = DateTime.Now;
                airlines.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                airlines.ModifiedIPAddress = Utility.GetClientIPAddress();
                ctx.Air_Airlines.Update(airlines);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the NumericAirlineCode of the first row with this code in any language. The
        /// result is "" when no row exists or any exception occurs, and can be null if the column
        /// is null.
        /// </summary>
        public static string GetIATAAirlinecodeFromAirline(string airlinecode)
        {
            string IATAAirlinecode = "";
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var data = ctx.Air_Airlines.Where(x => x.AirlineCode == airlinecode).FirstOrDefault();
                    if (data != null)
                    {
                        IATAAirlinecode = data.NumericAirlineCode;
                    }
                    return IATAAirlinecode;
                }
            }
            catch
            {
                return IATAAirlinecode;
            }
        }
    }
}
