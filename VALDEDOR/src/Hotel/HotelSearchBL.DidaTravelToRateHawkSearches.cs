/*
 * Runs hotel supplier searches as thread callbacks that each receive a CompositeHotelClass state.
 * Each supplier method checks the state, calls the supplier search, fetches an exchange rate for
 * the supplier currency and stores it in the session, tags and converts every result's PriceFrom,
 * writes the list to obj.listResult, and then sets s_reset7. The Tripathon and RateHawk
 * multi-thread methods collect hotel codes, split them into batches and start one thread per batch
 * running TripathonSearch or RateHawkSearch. They then poll until every thread has ended and
 * append each batch's results to the parent's listResult. Exceptions in the per-supplier methods
 * are formatted and not rethrown, so s_reset7 is only set on the success path.
 */
using System;
using System.Collections.Generic;
using TalviNex;
using TalviNex.Hotel;
using Microsoft.AspNetCore.Http;
using System.Threading;
using ObbeMex.Hotel;
using System.Linq;
using MELTAFEN.Models;
using System.IO;
using Newtonsoft.Json;
using System.Dynamic;
using ZentaVik;
using System.Reflection;
using STPSessionHelper;
using ObbeMex;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        //For Dida Travel
        public static void DidaTravelSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                // A state of the wrong type, or one missing its context or search, returns at once
                // without setting s_reset7 or touching listResult.
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;

                string BaseCurrency;
                string hCode = OBVATOStaticData.DidaTravel;
                decimal hotelExchangeRate = 1;
                string DidaTravelCurrency;
                #region Currency

                // An empty setting falls back to the OBVATOStaticData default, and an empty
                // DidaTravel_Currency then falls back to this base currency. For example, with
                // DidaTravel_Currency empty and Currency_Default "X", the rate is fetched for "X".
                BaseCurrency = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
                DidaTravelCurrency = string.IsNullOrEmpty(Shared.Value("DidaTravel_Currency")) ? BaseCurrency : Shared.Value("DidaTravel_Currency");
                #endregion

                // Unlike the other suppliers here, DidaTravel also receives the static data
                // carried in the state.
                List<Hotel_Search_Result> events = Hotel_Search_WS.SearchDidaTravel(obj.objSearch,
                    obj.objStaticData);

                // With no results the rate stays 1, so nothing is fetched, nothing is written to
                // the session and no prices change.
                if (events.Count > 0)
                {
                    hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(DidaTravelCurrency);
                    // Each search overwrites this supplier's session key with the latest rate, as
                    // a string.
                    HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.DidaTravelLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                    events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                    // Every price is multiplied by the same rate. For example, PriceFrom 100 at
                    // rate 0.27 becomes 27.
                    events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                }

                // This is assigned even when the list is empty, so a caller sees an empty list and
                // not an earlier value.
                obj.listResult = events;

                // The event is set only after listResult is assigned, so whatever wakes on
                // s_reset7 sees this supplier's results already stored.
                s_reset7.Set();
            }
            catch (Exception exp)
            {
                Log.Error("Error in DidaTravelSearch", exp);
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), exp, OBVATOStaticData.DidaTravel);
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }

        //For I Trip
        public static void ITripSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;

                string BaseCurrency;
                string hCode = OBVATOStaticData.ITrip;
                decimal hotelExchangeRate = 1;
                #region Currency

                BaseCurrency = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
                #endregion
                var events = Hotel_Search_WS.SearchITrip(obj.objSearch);

                if (events.Count > 0)
                {
                    // The currency of the first result sets the rate that is applied to every
                    // result in the list.
                    hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(events.FirstOrDefault().CurrencyCode);
                    HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.ITripLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                    events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                    events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                }

                obj.listResult = events;

                s_reset7.Set();
            }
            catch (Exception exp)
            {
                Log.Error("Error in ITripSearch", exp);
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), exp, OBVATOStaticData.ITrip);
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }

        //For Hotelaat
        public static void HotelaatSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;

                string hCode = OBVATOStaticData.Hotelaat;
                decimal hotelExchangeRate = 1;
                // The Hotelaat bearer token comes from a separate call to the token endpoint that
                // is built on the configured base URL.
                string tokenPath = Shared.Value("Hotelaat_URL") + "/reseller/oauth2/token";
                string bearerToken = HotelWs.Hotelaat_GetAccessToken("AccessToken", tokenPath);
                // With no token the search is skipped entirely, listResult is left unchanged and
                // s_reset7 is not set.
                if (!string.IsNullOrEmpty(bearerToken))
                {
                    // The token is written to the session before the search call runs.
                    HttpContextHelper.Current.Session.SetString(En_Session.HotelaatAccessToken.ToString(), bearerToken);
                    var events = Hotel_Search_WS.SearchHotelaat(obj.objSearch);

                    if (events.Count > 0)
                    {
                        hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(events[0].CurrencyCode.ToString());
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.HotelaatLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                        events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                        events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                    }
                    obj.listResult = events;
                    s_reset7.Set();
                }
            }
            catch (Exception exp)
            {
                Log.Error("Error in HotelaatSearch", exp);
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), exp, OBVATOStaticData.Hotelaat);
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }

        //For Bondai
        public static void BondaiSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;

                string hCode = OBVATOStaticData.Bondai;
                decimal hotelExchangeRate = 1;
                string signInUrl = Shared.Value("Bondai_URL") + "/api/v1/users/sign-in";
                // As with Hotelaat, an empty token from the sign-in call means no search runs, no
                // results are stored and s_reset7 is not set.
                string bearerToken = HotelWs.Bondai_GetAccessToken("sign-in", signInUrl);
                if (!string.IsNullOrEmpty(bearerToken))
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.BondaiBearerToken.ToString(), bearerToken);
                    var events = Hotel_Search_WS.SearchBondai(obj.objSearch);

                    if (events.Count > 0)
                    {
                        hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(events[0].CurrencyCode.ToString());
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.BondaiLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                        events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                        events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                    }
                    obj.listResult = events;
                    s_reset7.Set();
                }
            }
            catch (Exception exp)
            {
                Log.Error("Error in BondaiSearch", exp);
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), exp, OBVATOStaticData.Bondai);
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }

        //Multi-Threading-Tripathon
        public static void multiThreadTripathon(object state)
        {
            try
            {
                // There is no null check here, so a null state or objSearch throws, and the catch
                // below rethrows it.
                CompositeHotelClass obj = state as CompositeHotelClass;

                List<string> lstTripathonHotel = new List<string>();
                var HotelIDs = HotelCommonBL.GetTripathon_HotelDetails(obj.objSearch.Tripathon_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                if (HotelIDs != null && HotelIDs.Count() > 0)
                {
                    foreach (var r in HotelIDs)
                    {
                        // Entries without a hotel code are skipped.
                        if (!string.IsNullOrEmpty(r.HotelCode))
                        {
                            lstTripathonHotel.Add(r.HotelCode);
                        }

                    }
                }
                List<Thread> dynamicThreads = new List<Thread>();
                List<CompositeHotelClass> dynamicThreadResults = new List<CompositeHotelClass>();

                int iHotelCount = 0;
                // The do-while runs at least once, so with zero hotel codes one thread still
                // starts with an empty batch. With 250 codes the skips are 0, 99 and 198, which
                // gives three threads handling 99, 99 and 52 codes. The loop stops when
                // iHotelCount reaches 297.
                int batchSize = 99;
                int skip = 0;
                List<string> lstTripathonBatch = new List<string>();
                do
                {
                    // Each batch gets its own request built from the parent search, with only its
                    // Tripathon hotel list replaced.
                    Hotel_Search_RQ objTrip = new Hotel_Search_RQ(obj.objSearch);
                    lstTripathonBatch = Hotel_Search_WS.GetBatch(lstTripathonHotel, skip, batchSize);
                    objTrip.Tripathon_Hotel = lstTripathonBatch;
                    // The current HttpContext is passed as ContextRef so the child's null check
                    // passes.
                    CompositeHotelClass objData = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objTrip };
                    Thread dynamicThread1 = new Thread(TripathonSearch);
                    dynamicThread1.Priority = ThreadPriority.Highest;
                    dynamicThread1.Start(objData);
                    dynamicThreads.Add(dynamicThread1);
                    // The child state objects are kept so their listResult values can be gathered
                    // once the threads finish.
                    dynamicThreadResults.Add(objData);
                    iHotelCount = iHotelCount + batchSize;
                    skip = skip + batchSize;
                } while (iHotelCount < lstTripathonHotel.Count);

                do
                {
                    // This polls once per second until no thread is alive, so merging can start up
                    // to one second after the last batch ends.
                    Thread.Sleep(1000);
                } while (!dynamicThreads.All(c => !c.IsAlive));

                foreach (var possibleCombination in dynamicThreadResults)
                {
                    // Results are appended in batch order, not in the order the threads finished.
                    // The parent obj.listResult must already be a list.
                    obj.listResult.AddRange(possibleCombination.listResult);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }

        }

        public static void TripathonSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;
                string hCode = OBVATOStaticData.Tripathon;
                decimal hotelExchangeRate = 1;
                var events = Hotel_Search_WS.SearchTripathon(obj.objSearch);

                if (events.Count > 0)
                {
                    hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(events[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.TripathonLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                    events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                    events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                }

                obj.listResult = events;

                s_reset7.Set();
            }
            catch (Exception exp)
            {

                // Unlike the other supplier searches, this catch does not call Log.Error before
                // formatting the message.
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), exp, OBVATOStaticData.Tripathon);
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }

        //Multi-Threading
        public static void multiThreadRateHawk(object state)
        {
            try
            {
                // An empty Giata_IsActive setting counts as "0". A non-numeric value makes
                // Convert.ToInt32 throw, and the catch below rethrows that exception.
                int isGiataEnable = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));
                string staticFilesPath = string.IsNullOrEmpty(Shared.Value("RateHawk_StaticDataPath")) ? "" : Shared.Value("RateHawk_StaticDataPath");

                CompositeHotelClass obj = state as CompositeHotelClass;
                // The file name is the destination code plus ".txt" inside the configured folder.
                // With an empty folder setting the path begins with a backslash.
                string path = staticFilesPath + "\\" + obj.objSearch.RateHawk_DestinationCode + ".txt";
                dynamic data = new ExpandoObject();
                // The static file is read only when the destination code passes the name check and
                // the file exists. Otherwise data stays an empty ExpandoObject.
                if (IsPlainDestinationFileName(obj.objSearch.RateHawk_DestinationCode) && File.Exists(path))
                {
                    string allText = File.ReadAllText(path);
                    JsonSerializerSettings settings = new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        DefaultValueHandling = DefaultValueHandling.Ignore,
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        Formatting = Formatting.None
                    };

                    // The parsed JSON becomes the static data that every batch thread receives.
                    data = JsonConvert.DeserializeObject<dynamic>(allText, settings);
                }
                #region rateHawk NEW

                List<string> lstRateHawkHotel = new List<string>();
                List<usp_fetchRateHawkHotelDetailsResult> lstRateHawkDestinationHotelCode = new List<usp_fetchRateHawkHotelDetailsResult>();

                // When Giata is active and a Giata hotel is selected, only that hotel's RateHawk
                // code is searched. If it has no RateHawk mapping the list stays empty, and the
                // destination lookup below is not used.
                if (isGiataEnable == 1 && !string.IsNullOrEmpty(obj.objSearch.SelectedGiataId))
                {
                    var GiataHotel = HotelCommonBL.FetchGiataHotelByGiataHotelId(obj.objSearch.SelectedGiataId);
                    if (!string.IsNullOrEmpty(GiataHotel.RateHawk))
                    {
                        lstRateHawkDestinationHotelCode.Add(new usp_fetchRateHawkHotelDetailsResult());
                        lstRateHawkDestinationHotelCode[0].HotelCode = GiataHotel.RateHawk;
                    }
                }
                else
                {
                    lstRateHawkDestinationHotelCode = HotelCommonBL.GetRateHawk_hotelWithDetails(obj.objSearch.RateHawk_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName, obj.objSearch.SelectedHotelCategory);
                }

                if (lstRateHawkDestinationHotelCode != null && lstRateHawkDestinationHotelCode.Count() > 0)
                {
                    foreach (var r in lstRateHawkDestinationHotelCode)
                    {
                        if (!string.IsNullOrEmpty(r.HotelCode))
                        {
                            // One HotelCode entry can hold several comma-separated codes. For
                            // example, "a,b" adds two codes. Split does not trim, so any spaces
                            // stay in the codes.
                            lstRateHawkHotel.AddRange(r.HotelCode.Split(",").ToList());
                        }
                    }
                }

                #endregion

                List<Thread> dynamicThreads = new List<Thread>();
                List<CompositeHotelClass> dynamicThreadResults = new List<CompositeHotelClass>();

                int iHotelCount = 0;
                // With 600 codes the skips are 0, 298 and 596, which gives three threads, the last
                // one with 4 codes. Zero codes still start one thread, because the loop is a
                // do-while.
                int batchSize = 298;
                int skip = 0;
                List<string> lstBatchSize = new List<string>();
                do
                {
                    Hotel_Search_RQ objTrip = new Hotel_Search_RQ(obj.objSearch);
                    lstBatchSize = Hotel_Search_WS.GetBatch(lstRateHawkHotel, skip, batchSize);

                    objTrip.RateHawk_Hotel = lstBatchSize;
                    // The same static data object is handed by reference to every batch thread.
                    CompositeHotelClass objData = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objTrip, objStaticData = data };
                    Thread dynamicThread1 = new Thread(RateHawkSearch);
                    dynamicThread1.Priority = ThreadPriority.Highest;
                    dynamicThread1.Start(objData);
                    dynamicThreads.Add(dynamicThread1);
                    dynamicThreadResults.Add(objData);
                    iHotelCount = iHotelCount + batchSize;
                    skip = skip + batchSize;
                } while (iHotelCount < lstRateHawkHotel.Count);

                do
                {
                    // This waits until every batch thread has ended before merging, as in the
                    // Tripathon method.
                    Thread.Sleep(1000);
                } while (!dynamicThreads.All(c => !c.IsAlive));

                foreach (var possibleCombination in dynamicThreadResults)
                {
                    // The parent's listResult must be non-null here. Batches are appended in the
                    // order they were started.
                    obj.listResult.AddRange(possibleCombination.listResult);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Accepts only a name with no invalid file-name characters and no slash of either kind, so
        /// the resulting path names one file directly inside the static data folder. The explicit
        /// checks cover both slashes whatever the platform's invalid-character set. A null or empty
        /// name returns true.
        /// </summary>
        private static bool IsPlainDestinationFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return true;
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOf('\\') < 0
                && name.IndexOf('/') < 0;
        }

        public static void RateHawkSearch(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                    return;

                string hCode = OBVATOStaticData.RateHawk;
                decimal hotelExchangeRate = 1;
                List<Hotel_Search_Result> events = Hotel_Search_WS.SearchRateHawk(obj.objSearch, obj.objStaticData);

                if (events.Count > 0)
                {
                    // The rate comes from the first result whose CurrencyCode is not null. If
                    // every currency is null, null is passed to the rate lookup.
                    hotelExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(
                        events.Where(c => c.CurrencyCode != null)
                                .Select(s => s.CurrencyCode)

                                .FirstOrDefault());
                    HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.RateHawkLastSearchExcRate.ToString(), hotelExchangeRate.ToString());
                    events.ForEach((Hotel_Search_Result cc) => cc.ServiceType = hCode);
                    events.ForEach((Hotel_Search_Result cc) => cc.PriceFrom = cc.PriceFrom * hotelExchangeRate);
                }

                // Results priced at zero are dropped after conversion. A zero price stays zero at
                // any rate, so the filter gives the same outcome before or after conversion.
                obj.listResult = events.Where(c => c.PriceFrom != 0).ToList();

                s_reset7.Set();
            }
            catch (Exception ex)
            {
                string strMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.SearchFailure, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.RateHawk);
                // The failure is reported through role-wise error handling and is not rethrown, so
                // this batch's listResult keeps whatever value it was created with.
                ErrorHandling.ErrorMessageRoleWise(strMessage, true);
            }
        }



    }
}
