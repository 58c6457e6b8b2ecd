/*
 * Runs one hotel supplier search per method and normalises the results. Each method takes its
 * state as object, casts it to CompositeHotelClass and returns at once when it, its ContextRef or
 * its objSearch is null. It calls the matching Hotel_Search_WS search and stamps each result's
 * ServiceType with the supplier code. Most methods also multiply PriceFrom by an exchange rate and
 * store that rate as a string in the session. They then write the list back into the state object
 * and call Set on one of the s_reset fields. multiThreadTBO splits TBO hotel codes into batches of
 * 99, runs TBOSearch on one thread per batch, polls until all threads end and merges their lists.
 */
using STPSessionHelper;
using ObbeMex;
using TalviNex;
using TalviNex.Hotel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Threading;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using static TalviNex.OBVATOStaticData;
using ObbeMex;
using ObbeMex.Hotel;
using MELTAFEN.Models;
using ZentaVik;
using System.Dynamic;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// Runs the DOTW search with the state object as the only input and output. The converted,
        /// optionally name-filtered results end up in CompositeObj.listResult, and s_reset is set
        /// only on success.
        /// </summary>
        private static void DOTWSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                // An early return here skips the Set call below, as does any exception caught
                // further down, so s_reset is set only when a result list has been stored.
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string DOTWCode = TalviNex.OBVATOStaticData.DOTWCode;

                List<Hotel_Search_Result> listResult = Hotel_Search_WS.Search(CompositeObj.objSearch);
                decimal DotwExcRate = 1;
                // An empty DOTW_Currency_Value setting falls back to ST_DOTW_AED_Currency, so
                // dotwCurr is never empty when the comparisons below run.
                string dotwCurr = string.IsNullOrEmpty(Shared.Value("DOTW_Currency_Value")) ? TalviNex.OBVATOStaticData.ST_DOTW_AED_Currency : Shared.Value("DOTW_Currency_Value");
                // Each of the five literal codes is paired with one currency name whose rate is
                // fetched. Any other value keeps DotwExcRate at 1, which leaves prices unchanged.
                if (dotwCurr == "433")
                {
                    DotwExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("INR");
                }
                else if (dotwCurr == "487")
                {
                    DotwExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("QAR");
                }
                else if (dotwCurr == "366")
                {
                    DotwExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("AED");
                }

                else if (dotwCurr == "769")
                {
                    DotwExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("KWD");
                }
                else if (dotwCurr == "520")
                {
                    DotwExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("USD");


                }


                // The rate is stored before any result is changed, and it is stored even when the
                // list is empty.
                HttpContextHelper.Current.Session.SetString(En_Session.dotwExchangeRate.ToString(), DotwExcRate.ToString());
                // Each price is scaled in place. With a rate of 3.5, a PriceFrom of 100 becomes
                // 350.
                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * DotwExcRate);
                listResult.ForEach(cc => cc.ServiceType = DOTWCode);
                // The hotel name filter runs after conversion and is a case-insensitive substring
                // match: a search for "palm" keeps "The Palm Resort". Results that fail it are
                // dropped from the list, not flagged.
                if (!String.IsNullOrEmpty(CompositeObj.objSearch.HotelName))
                {
                    listResult = listResult.Where(cc => cc.HotelName.ToLower().Contains(CompositeObj.objSearch.HotelName.ToLower())).ToList();
                }

                // The list is assigned before s_reset.Set, so the list is already in place when
                // Set is called.
                CompositeObj.listResult = listResult;
                s_reset.Set();
            }
            catch (Exception ex)
            {
                // The exception is logged and reported through ErrorHandling but not rethrown, so
                // the caller gets no exception and s_reset stays unset.
                Log.Error("Error in DOTWSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                   En_ExceptionType.HotelSearch,
                   MethodBase.GetCurrentMethod(),
                   ex, TalviNex.OBVATOStaticData.DOTWCode), true);
            }
        }


        /// <summary>
        /// Implementing GTA Hotel Search
        /// </summary>
        public static void GTASearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string GTACode = TalviNex.OBVATOStaticData.GTACode;

                // GTA has no conversion step. The rate stays at 1, so the multiplication below
                // leaves every PriceFrom as returned and the session holds "1".
                decimal GTxcRate = 1;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchGTA(CompositeObj.objSearch);






                HttpContextHelper.Current.Session.SetString(En_Session.GTAExchangeRate.ToString(), GTxcRate.ToString());

                listResult.ForEach(cc => cc.ServiceType = GTACode);
                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * GTxcRate);

                CompositeObj.listResult = listResult;
                // GTA signals s_reset2, a different field from DOTW's s_reset.
                s_reset2.Set();
            }
            catch (Exception ex)
            {
                ErrorLogBL.LogError(En_STP_Module.HOTEL, En_ErrorType.OTHER_ERROR, "GTASearch :" + ex.Message, true, ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                 En_ExceptionType.HotelSearch,
                 MethodBase.GetCurrentMethod(),
                 ex, TalviNex.OBVATOStaticData.GTACode), true);

            }
        }

        /// <summary>
        /// Implementing LOH Hotel Search 
        /// </summary>
        public static void LOHSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string LOHCode = TalviNex.OBVATOStaticData.LOHCode;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchLOHV2(CompositeObj.objSearch);
                listResult.ForEach(cc => cc.ServiceType = LOHCode);
                // A missing setting counts as 0. A value that is not an integer makes
                // Convert.ToInt32 throw, and the catch below then handles it, so no results are
                // stored and s_reset3 is not set.
                int LOHDisableDefaultCurrency = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LOH_DisableDefaultCurrency")) ? "0" : Shared.Value("LOH_DisableDefaultCurrency"));

                decimal LohExcRate = 1;
                // Only the value 1 enables conversion. Any other value keeps LohExcRate at 1.
                if ((LOHDisableDefaultCurrency) == 1)
                {
                    // The currency is taken from the first result. An empty result list keeps the
                    // rate at 1.
                    LohExcRate = listResult.Count > 0 ? CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listResult[0].CurrencyCode.ToString()) : LohExcRate;

                }

                HttpContextHelper.Current.Session.SetString(En_Session.LOHExchangeRate.ToString(), LohExcRate.ToString());

                // Prices are scaled after ServiceType is stamped, and the order does not change
                // the outcome. With a rate of 0.27, a PriceFrom of 1000 becomes 270.
                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * LohExcRate);

                CompositeObj.listResult = listResult;
                s_reset3.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in LOHSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                En_ExceptionType.HotelSearch,
                MethodBase.GetCurrentMethod(),
                ex, TalviNex.OBVATOStaticData.LOHCode), true);
            }
        }
        public static void GTESearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string GTECode = TalviNex.OBVATOStaticData.GTECode;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchGTE(CompositeObj.objSearch);
                listResult.ForEach(cc => cc.ServiceType = GTECode);
                // GTE_DisableDefaultCurrency is read the same way as the LOH setting. A value of 1
                // makes the first result's currency set the rate for every GTE result.
                int LOHDisableDefaultCurrency = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("GTE_DisableDefaultCurrency")) ? "0" : Shared.Value("GTE_DisableDefaultCurrency"));

                decimal GTEExcRate = 1;
                if ((LOHDisableDefaultCurrency) == 1)
                {
                    GTEExcRate = listResult.Count > 0 ? CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listResult[0].CurrencyCode.ToString()) : GTEExcRate;

                }

                HttpContextHelper.Current.Session.SetString(En_Session.GTEExchangeRate.ToString(), GTEExcRate.ToString());

                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * GTEExcRate);

                CompositeObj.listResult = listResult;
                // GTESearch signals the same s_reset3 field as LOHSearch and W2MSearch.
                s_reset3.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in GTESearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                En_ExceptionType.HotelSearch,
                MethodBase.GetCurrentMethod(),
                ex, TalviNex.OBVATOStaticData.LOHCode), true);
            }
        }

        public static void W2MSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string W2MCode = TalviNex.OBVATOStaticData.W2MCode;
                // W2M does not take its currency from the results. It comes from the W2M_Currency
                // setting, with "USD" used when that setting is empty.
                string w2mCurrencyCode = string.IsNullOrEmpty(Shared.Value("W2M_Currency")) ? "USD" : Shared.Value("W2M_Currency");
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchW2M(CompositeObj.objSearch);
                listResult.ForEach(cc => cc.ServiceType = W2MCode);

                decimal W2MExcRate = 1;
                // The rate is fetched whether or not any results came back, so the session value
                // is written even for an empty list.
                W2MExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(w2mCurrencyCode);
                HttpContextHelper.Current.Session.SetString(En_Session.W2MExchangeRate.ToString(), W2MExcRate.ToString());

                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * W2MExcRate);

                CompositeObj.listResult = listResult;
                s_reset3.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in W2MSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.HotelSearch, MethodBase.GetCurrentMethod(), ex, TalviNex.OBVATOStaticData.LOHCode), true);
            }
        }

        /// <summary>
        /// Searches TBO by splitting the selected hotel codes into batches of 99 and running
        /// TBOSearch for each batch on its own thread. The method polls until every thread has
        /// ended and appends each batch's list to CompositeObj.listResult. Unlike the other methods
        /// it reads CompositeObj.objSearch without a null check and rethrows any exception.
        /// </summary>
        public static void multiThreadTBO(Object state)
        {
            try
            {

                // Giata lookup is enabled only when Giata_IsActive is exactly 1. A missing setting
                // counts as 0.
                int GiataAdded = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));
                string jsonFilePath =  string.IsNullOrEmpty(Shared.Value("TBOHotel_StaticDataPath")) ? "" : Shared.Value("TBOHotel_StaticDataPath");
                CompositeHotelClass CompositeObj = state as CompositeHotelClass;
                List<TBO_Hotel> TBOHotelDetails = new List<TBO_Hotel>();
                // The static data file is named after the destination code with a .txt extension,
                // placed under the configured folder.
                string jsonVariableFilePath = jsonFilePath +"\\"+CompositeObj.objSearch.TBO_DestinationCode+".txt";
                string jsonStr = string.Empty;
                string TBO = TalviNex.OBVATOStaticData.TBOCode;
                decimal TBOExcRate = 1;

                var jsonsettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore, ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Formatting = Newtonsoft.Json.Formatting.None };

                dynamic staticDatas = new ExpandoObject();
                // The file is read only when the combined path still resolves inside jsonFilePath
                // and the file exists. Otherwise staticDatas stays an empty ExpandoObject, and
                // that empty object is what every batch receives.
                if (IsInsideFolder(jsonFilePath, jsonVariableFilePath) && File.Exists(jsonVariableFilePath))
                {
                    string fileStr = File.ReadAllText(jsonVariableFilePath);
                    staticDatas = JsonConvert.DeserializeObject<dynamic>(fileStr, jsonsettings);
                }

                List<string> hotelCodes = new List<string>();
                var hotelIds = new List<usp_fetchTBOV2HotelDetailsResult>();

                // With a Giata id selected, the search is narrowed to the one TBO code linked to
                // that id. If the linked TBO code is empty, hotelIds stays empty and no hotel
                // codes are collected.
                if (GiataAdded == 1 && !string.IsNullOrEmpty(CompositeObj.objSearch.SelectedGiataId))
                {
                    var GiataDetails = HotelCommonBL.FetchGiataHotelByGiataHotelId(CompositeObj.objSearch.SelectedGiataId);
                    if (!string.IsNullOrEmpty(GiataDetails.TBO))
                    {
                        hotelIds.Add(new usp_fetchTBOV2HotelDetailsResult());
                        hotelIds[0].HotelCode = GiataDetails.TBO;
                        // The destination lookup is used here only to take the image of its first
                        // row for the single Giata hotel.
                        var hotelDetails = HotelCommonBL.GetTBO_hotelWithDetails(CompositeObj.objSearch.TBO_DestinationCode, CompositeObj.objSearch.StarRating, CompositeObj.objSearch.HotelName);
                        if (hotelDetails != null && hotelDetails.Count() > 0)
                        {
                            hotelIds[0].ImgUrl = hotelDetails[0].ImgUrl;
                        }
                        
                    }
                }
                else
                {
                    // Without Giata, every hotel the lookup returns for the destination, star
                    // rating and name becomes a candidate.
                    hotelIds = HotelCommonBL.GetTBO_hotelWithDetails(CompositeObj.objSearch.TBO_DestinationCode, CompositeObj.objSearch.StarRating, CompositeObj.objSearch.HotelName);
                }

                if (hotelIds != null && hotelIds.Count() > 0)
                {
                    foreach (usp_fetchTBOV2HotelDetailsResult hotelCode in hotelIds)
                    {
                        // Entries without a code are left out of the batched request, but they are
                        // still added to TBOHotelDetails below, which every batch receives.
                        if (!string.IsNullOrEmpty(hotelCode.HotelCode))
                        {
                            hotelCodes.Add(hotelCode.HotelCode);
                        }
                        TBO_Hotel obj = new TBO_Hotel()
                        {
                            HotelCode = hotelCode.HotelCode,
                            ImgUrl = hotelCode.ImgUrl
                        };
                        TBOHotelDetails.Add(obj);
                    }
                }

                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> compositeHotelClasses = new List<CompositeHotelClass>();
                // The batch size is 99. For 250 codes, skipNum takes the values 0, 99 and 198, and
                // n takes 99, 198 and 297. The loop stops once n is at least 250, so three threads
                // start.
                var size = 99;
                int n = 0;
                int skipNum = 0;
                List<string> HotelCode = new List<string>();
                // A do-while always runs at least once, so one request with skipNum 0 is built and
                // started even when hotelCodes is empty.
                do
                {
                    Hotel_Search_RQ rQ = new Hotel_Search_RQ(CompositeObj.objSearch);
                    HotelCode = (List<string>)Hotel_Search_WS.GetBatchReadOnly<string>(hotelCodes, skipNum, size);
                    rQ.TBO_Hotel = HotelCode;
                    // Each batch gets its own CompositeHotelClass, so the threads write to
                    // separate listResult fields instead of a shared list.
                    CompositeHotelClass hotelClass = new CompositeHotelClass()
                    {
                        ContextRef = HttpContextHelper.Current,
                        objSearch = rQ,
                        objStaticData= staticDatas,
                        objOtherDetail= TBOHotelDetails
                    };
                    // TBOSearch is started as a ParameterizedThreadStart, which is why the search
                    // methods take their state as object.
                    Thread thread = new Thread(new ParameterizedThreadStart(TBOSearch))
                    {
                        Priority = ThreadPriority.Highest
                    };
                    thread.Start(hotelClass);
                    threads.Add(thread);
                    compositeHotelClasses.Add(hotelClass);
                    n = n + size;
                    skipNum = skipNum + size;

                } while (n < hotelCodes.Count());
                // The loop sleeps one second between checks until no thread is alive, so the
                // method returns no sooner than about one second after the last batch ends.
                do
                {
                    Thread.Sleep(1000);
                } while (!threads.All(c => c.IsAlive == false));

                // Results are merged in batch order into the caller's CompositeObj.listResult,
                // after whatever that list already held.
                foreach (CompositeHotelClass thread in compositeHotelClasses)
                {
                    CompositeObj.listResult.AddRange(thread.listResult);
                }
                // Conversion happens only after merging, and the first merged result's currency
                // sets one rate for all batches. An empty merge skips this block, so no TBO rate
                // is written to the session.
                if (CompositeObj.listResult.Count > 0)
                {
                    TBOExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(CompositeObj.listResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.TBOV2ExchangeRate.ToString(), TBOExcRate.ToString());

                    CompositeObj.listResult.ForEach(cc => cc.ServiceType = TBO);
                    CompositeObj.listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * TBOExcRate);
                    // Results whose price is zero after conversion are removed, and the filtered
                    // list replaces CompositeObj.listResult.
                    CompositeObj.listResult = CompositeObj.listResult.Where(c => c.PriceFrom != 0).ToList();
                }
            }
            catch (Exception)
            {

                // Exceptions propagate unchanged to the caller of multiThreadTBO.
                throw;
            }
        }

        /// <summary>
        /// Tells whether filePath resolves to a location inside baseFolder, comparing the
        /// normalised full paths by prefix and ignoring case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            // The separator is appended before normalising so a sibling folder does not match.
            // With base "C:\data", the root is "C:\data\", so "C:\data2\x.txt" fails the test
            // while "C:\data\x.txt" passes.
            string root = Path.GetFullPath(baseFolder + "\\");
            string full = Path.GetFullPath(filePath);
            // Because GetFullPath resolves ".." segments, "C:\data\..\x.txt" becomes "C:\x.txt"
            // and fails the prefix test.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs one TBO batch. It passes the shared static data and hotel details along with the
        /// batch request, and stores a copy of the returned list. It does not stamp ServiceType or
        /// convert prices, because multiThreadTBO does both after merging.
        /// </summary>
        public static void TBOSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchTBO(CompositeObj.objSearch,CompositeObj.objStaticData,CompositeObj.objOtherDetail);

                CompositeObj.listResult = listResult.ToList();
                // Every batch thread sets the same s_reset7 field. An early return or an exception
                // leaves that batch's listResult as it was.
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in TBOSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                En_ExceptionType.HotelSearch,
                MethodBase.GetCurrentMethod(),
                ex, TalviNex.OBVATOStaticData.TBOCode), true);
            }

        }

        /// <summary>
        /// Runs the Team America search. The rate is always fetched for USD, whatever currency the
        /// results carry, and it is stored in the session before prices are scaled.
        /// </summary>
        public static void TeamAmericSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string TeamAmericaCode = TalviNex.OBVATOStaticData.TeamAmerica;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchTeamAmerica(CompositeObj.objSearch);
                listResult.ForEach(cc => cc.ServiceType = TeamAmericaCode);

                decimal ExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency("USD");
                HttpContextHelper.Current.Session.SetString(En_Session.TeamAmericaExchangeRate.ToString(), ExcRate.ToString());

                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * ExcRate);
                CompositeObj.listResult = listResult;
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                // Exceptions here are only written to the WS_Log log. No ErrorHandling message is
                // raised, nothing is rethrown and s_reset6 is not set.
                WS_Log insObj = new WS_Log();
                insObj.MyLog("HotelSearchBL_TeamAmericSearch", ex.Message, TalviNex.En_Provider.TeamAmerica.ToString(), "_Error_", null);
            }
        }

        /// <summary>
        /// Runs the HotelBeds search. The first result's currency sets the rate for all results,
        /// and that rate is stored in the session before the name filter runs.
        /// </summary>
        public static void HotelBedsSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string HotelBeds = TalviNex.OBVATOStaticData.HotelBeds;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchHotelBeds(CompositeObj.objSearch);
                //curreny conversion
                decimal HBExcRate = 1;
                // As with LOH, an empty HotelBeds result keeps the rate at 1.
                HBExcRate = listResult.Count > 0 ? CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listResult[0].CurrencyCode.ToString()) : HBExcRate;
                HttpContextHelper.Current.Session.SetString(En_Session.HotelBedsExchangeRate.ToString(), HBExcRate.ToString());
                // Filtering comes before stamping and conversion, so only the hotels that match
                // are stamped and scaled. The rate itself was still taken from the unfiltered
                // first result.
                if (!String.IsNullOrEmpty(CompositeObj.objSearch.HotelName))
                {
                    listResult = listResult.Where(cc => cc.HotelName.ToLower().Contains(CompositeObj.objSearch.HotelName.ToLower())).ToList();
                }
                listResult.ForEach(cc => cc.ServiceType = HotelBeds);
                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * HBExcRate);
                CompositeObj.listResult = listResult;
                s_reset6.Set();

            }
            catch (Exception ex)
            {
                // HotelBeds errors go both to WS_Log and to ErrorHandling, and they are not
                // rethrown.
                WS_Log insObj = new WS_Log();
                insObj.MyLog("HotelSearchBL_HotelBedsSearch", ex.Message, TalviNex.En_Provider.HotelBeds.ToString(), "_Error_", null);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(
                En_ExceptionType.HotelSearch,
                MethodBase.GetCurrentMethod(),
                ex, TalviNex.OBVATOStaticData.HotelBeds), true);


            }
        }

        /// <summary>
        /// Runs the HooJooZat search. It converts every price at the rate of the first result's
        /// currency and signals s_reset6.
        /// </summary>
        public static void HooJooZatSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string HooJooZat = TalviNex.OBVATOStaticData.HooJooZat;

                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchHoojooZat(CompositeObj.objSearch);

                //curreny conversion
                decimal HooExcRate = 1;
                // An empty HooJooZat result keeps the rate at 1.
                HooExcRate = listResult.Count > 0 ? CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listResult[0].CurrencyCode.ToString()) : HooExcRate;
                HttpContextHelper.Current.Session.SetString(En_Session.HooJooZatExchangeRate.ToString(), HooExcRate.ToString());

                listResult.ForEach(cc => cc.ServiceType = HooJooZat);
                listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * HooExcRate);


                CompositeObj.listResult = listResult;
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                // Errors are logged to WS_Log only and swallowed, leaving s_reset6 unset.
                WS_Log insObj = new WS_Log();
                insObj.MyLog("HotelSearchBL_HooJooZatSearch", ex.Message, TalviNex.En_Provider.HooJooZat.ToString(), "_Error_", null);
            }
        }

        /// <summary>
        /// Runs the Booking search with no conversion step. Prices stay as the service returned
        /// them, and no exchange rate is written to the session.
        /// </summary>
        public static void BookingSearch(Object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }
                string Booking = TalviNex.OBVATOStaticData.Booking;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchBooking(CompositeObj.objSearch);
                listResult.ForEach(cc => cc.ServiceType = Booking);

                CompositeObj.listResult = listResult;
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                WS_Log insObj = new WS_Log();
                insObj.MyLog("HotelSearchBL_BookingSearch", ex.Message, TalviNex.En_Provider.Booking.ToString(), "_Error_", null);
            }
        }

        /// <summary>
        /// Runs the Restel search. It converts prices at the rate of the first result's currency,
        /// and it sets the session rate only when that conversion runs.
        /// </summary>
        public static void RestelSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                {
                    return;
                }

                string Restel = TalviNex.OBVATOStaticData.Restel;
                decimal RestelExcRate = 1;
                List<Hotel_Search_Result> listResult = Hotel_Search_WS.SearchRestel(CompositeObj.objSearch);
                // Restel skips conversion on an empty result, so it avoids an index error on
                // listResult[0].
                if (listResult.Count > 0)
                {
                    RestelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.RestelExchangeRate.ToString(), RestelExcRate.ToString());
                    // ServiceType is stamped only inside this block. An empty list has nothing to
                    // stamp, so the outcome matches the other methods.
                    listResult.ForEach(cc => cc.ServiceType = Restel);
                    listResult.ForEach(cc => cc.PriceFrom = cc.PriceFrom * RestelExcRate);
                }
                CompositeObj.listResult = listResult;
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in RestelSearch", ex);
                // Unlike most supplier methods here, Restel logs the error and then rethrows it,
                // so the exception reaches whatever started this method and s_reset6 is not set.
                throw;
            }

        }

    }
}
