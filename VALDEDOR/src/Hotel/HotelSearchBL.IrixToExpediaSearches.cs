/*
 * Runs hotel availability searches against individual suppliers. Most methods are thread entry
 * points that take a CompositeHotelClass as state, call the matching Hotel_Search_WS search, tag
 * each result with a supplier code and, for some suppliers, convert PriceFrom with a rate fetched
 * for the first result's currency and also kept in session. Each worker writes its list back to
 * listResult on the same object and then signals one of the shared reset events (s_reset4 to
 * s_reset8), so a waiting caller knows that supplier has finished. Two fan-out methods split long
 * hotel-code lists into batches, start one thread per batch, poll until every batch thread has
 * ended and merge the batch results into the parent object. Most errors are logged and swallowed,
 * which leaves listResult unchanged and the event unsignalled.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using ObbeMex.Hotel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        #region Multireisen Hotel On Work Travel Hotel Search
        #region Irix Search

        /// <summary>
        /// Thread entry point. The state must be a CompositeHotelClass with ContextRef and
        /// objSearch set; otherwise the method returns without touching listResult or s_reset6.
        /// </summary>
        public static void IrixSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                // A missing composite, context or request ends the search silently, so a caller
                // waiting on s_reset6 gets no signal from this call.
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string IrixCode = OBVATOStaticData.IrixCode;
                // Starts at one and is replaced only when at least one result exists, so an empty
                // list never triggers a rate lookup.
                decimal IrixHotelExcRate = decimal.One;
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchIrix(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    // The rate is looked up once, from the first result's CurrencyCode, and then
                    // applied to every result. The whole list is therefore treated as priced in
                    // that one currency.
                    IrixHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    // The rate is stored as a string under the Irix session key, so the same
                    // conversion factor can be read back from session later in the request.
                    HttpContextHelper.Current.Session.SetString(En_Session.IrixExcRate.ToString(), IrixHotelExcRate.ToString());

                    listHsr.ForEach(cc => cc.ServiceType = IrixCode);
                    // Converts each PriceFrom in place. For example, a PriceFrom of 200 with a
                    // rate of 1.1 becomes 220.
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * IrixHotelExcRate);
                }
                // Assigned even when the list is empty, so the caller gets an empty list rather
                // than whatever the property held before.
                CompositeObj.listResult = listHsr;
                // Signalled only after listResult is assigned, so a waiter that wakes on s_reset6
                // reads the finished list.
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                // The failure is logged but not rethrown. listResult keeps its earlier value and
                // s_reset6 is not signalled on this path.
                WS_Log objErrorLog = new WS_Log();
                objErrorLog.MyLog("HotelSearchBL_IrixSearch", ex.Message, En_Provider.Irix.ToString(), "_Error_", null);
            }
        }
        #endregion
        #region Manual Search

        /// <summary>
        /// Follows IrixSearch without currency conversion, so manual results keep the prices
        /// returned by SearchManual.
        /// </summary>
        public static void ManualSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string ManualBooking = OBVATOStaticData.ManualBooking_Hotel;
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchManual(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    // Only the supplier code is stamped, which lets later code tell manual offers
                    // apart by ServiceType.
                    listHsr.ForEach(cc => cc.ServiceType = ManualBooking);
                }
                CompositeObj.listResult = listHsr;
                // Shares s_reset6 with IrixSearch and RatesProSearch.
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                WS_Log objErrorLog = new WS_Log();
                objErrorLog.MyLog("HotelSearchBL_ManualSearch", ex.Message, En_Provider.Manual.ToString(), "_Error_", null);
            }
        }
        #endregion
        #region RatesPro Search

        public static void RatesProSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string RatesPro = OBVATOStaticData.RatesPro;
                decimal RatesProExcRate = decimal.One;
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchRatesPro(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    // Same rate rule as the Irix search: the first result's currency sets the
                    // factor for the whole list.
                    RatesProExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.RatesProExcRate.ToString(), RatesProExcRate.ToString());

                    listHsr.ForEach(cc => cc.ServiceType = RatesPro);
                    // Prices are multiplied after the ServiceType stamp. Both passes run over the
                    // same list objects, so their order does not affect the outcome.
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * RatesProExcRate);
                }
                CompositeObj.listResult = listHsr;
                s_reset6.Set();
            }
            catch (Exception ex)
            {
                WS_Log objErrorLog = new WS_Log();
                // The error is logged under the RatesPro provider and swallowed. No result is
                // assigned and s_reset6 stays unsignalled.
                objErrorLog.MyLog("HotelSearchBL_RatesProSearch", ex.Message, En_Provider.RatesPro.ToString(), "_Error_", null);
            }
        }
        #endregion
        #region DOTW Search
        //Thread Search DOTW
        public static void DWTSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string DWTCode = OBVATOStaticData.DWT;
                decimal DWTExcRate = decimal.One;

                // The DOTW request goes out with only objSearch. Conversion below happens only if
                // this list is non-empty.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchDWT(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    // The rate comes from the first result's currency and is kept in session under
                    // the DWT key.
                    DWTExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.DWTExcRate.ToString(), DWTExcRate.ToString());

                    listHsr.ForEach(cc => cc.ServiceType = DWTCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * DWTExcRate);
                }
                CompositeObj.listResult = listHsr;
                // Signals s_reset7. TravelGateX, Multireisen, IrixHotel, RezLive, OBVATO, 24x7
                // batch and Expedia searches in this file signal the same event.
                s_reset7.Set();
            }
            catch (Exception e)
            {
                // The exception is logged, then handed to ErrorHandling as a WebService error
                // together with the current method. It is not rethrown.
                Log.Error("Error in DWTSearch", e);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.DWT), true);
            }
        }
        #endregion
        #region TravelGateX Search

        public static void TravelGateXSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string TravelGateXCode = OBVATOStaticData.TravelGateX;
                decimal TGXHotelExcRate = decimal.One;

                // Same shape as the DOTW search: fetch, stamp, convert with the first result's
                // currency rate, assign, signal s_reset7.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchTravelGateX(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    TGXHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    // The rate is kept in session under the TravelGateX key, separate from the
                    // other suppliers' rates.
                    HttpContextHelper.Current.Session.SetString(En_Session.TGXHotelExcRate.ToString(), TGXHotelExcRate.ToString());

                    listHsr.ForEach(cc => cc.ServiceType = TravelGateXCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * TGXHotelExcRate);
                }
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in TravelGateXSearch", e);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.DWT), true);
            }
        }
        #endregion
        #region Multireisen Search

        public static void MultireisenSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string MultireisenCode = OBVATOStaticData.MultireisenHotel;
                decimal MultireisenHotelExcRate = decimal.One;
                // Multireisen results go through the same conversion and session-storage steps as
                // the other priced suppliers.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchMultireisen(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    MultireisenHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.MultireisenHotelExcRate.ToString(), MultireisenHotelExcRate.ToString());
                    listHsr.ForEach(cc => cc.ServiceType = MultireisenCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * MultireisenHotelExcRate);
                }
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in MultireisenSearch", e);
                // The error is reported with the Multireisen code, logged and swallowed.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.MultireisenHotel), true);
            }
        }
        #endregion
        #endregion
        #region Irix Hotel Search

        /// <summary>
        /// Needs an OAuth access token before any search. The token is requested on every call from
        /// the configured IrixHotel_URL.
        /// </summary>
        public static void IrixHotelSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string IrixHotelCode = OBVATOStaticData.IrixHotel;
                decimal IrixHotelHotelExcRate = decimal.One;
                //Get AccessToken
                string BaseURL = Shared.Value("IrixHotel_URL") + "/reseller/oauth2/token";
                String AccessToken = HotelWs.IrixHotel_GetAccessToken("AccessToken", BaseURL);
                // Without a token, neither listResult nor s_reset7 is touched, so this supplier
                // adds nothing to the search.
                if (!string.IsNullOrEmpty(AccessToken))
                {
                    // The token is stored in session before the search call. SearchIrixHotel
                    // receives only objSearch, so the token is not handed to it directly.
                    HttpContextHelper.Current.Session.SetString(En_Session.IrixHotelAccessToken.ToString(), AccessToken);
                    List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchIrixHotel(CompositeObj.objSearch);
                    if (listHsr.Count > 0)
                    {
                        // Conversion follows the same first-result rule. It is reached only when a
                        // token was obtained and results came back.
                        IrixHotelHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.IrixHotelExcRate.ToString(), IrixHotelHotelExcRate.ToString());
                        listHsr.ForEach(cc => cc.ServiceType = IrixHotelCode);
                        listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * IrixHotelHotelExcRate);
                    }
                    CompositeObj.listResult = listHsr;
                    s_reset7.Set();
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in IrixHotelSearch", e);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.IrixHotel), true);
            }
        }
        #endregion
        #region RezLive Search
        public static void RezLiveSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string RezLiveCode = OBVATOStaticData.RezLive;
                decimal RezLiveHotelExcRate = decimal.One;
                // RezLive results are fetched first. The name filter below narrows them only after
                // price conversion.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchRezLive(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    RezLiveHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.RezLiveHotelExcRate.ToString(), RezLiveHotelExcRate.ToString());
                    listHsr.ForEach(cc => cc.ServiceType = RezLiveCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * RezLiveHotelExcRate);

                    // The filter runs only when the request carries a HotelName and the list is
                    // non-empty. An empty name keeps every result.
                    if (!String.IsNullOrEmpty(CompositeObj.objSearch.HotelName))
                    {
                        // Case-insensitive substring match. For example, a requested name of
                        // "plaza" keeps "Grand Plaza Hotel" and drops "Harbour Inn".
                        listHsr = listHsr.Where(cc => cc.HotelName.ToLower().Contains(CompositeObj.objSearch.HotelName.ToLower())).ToList();
                    }
                }
                // listResult receives the filtered list, which may be empty if no hotel name
                // matched.
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in RezLiveSearch", e);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.RezLive), true);
            }
        }
        #endregion
        #region OBVATOHotel Search

        public static void OBVATOSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string OBVATOHotelCode = OBVATOStaticData.OBVATOHotel;
                decimal OBVATOHotelExcRate = decimal.One;
                // The OBVATO search goes through the same fetch, convert and signal steps as the
                // other priced suppliers.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchOBVATO(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    OBVATOHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    // The OBVATO rate is kept in session under its own key.
                    HttpContextHelper.Current.Session.SetString(En_Session.OBVATOHotelExcRate.ToString(), OBVATOHotelExcRate.ToString());
                    listHsr.ForEach(cc => cc.ServiceType = OBVATOHotelCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * OBVATOHotelExcRate);
                }
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in OBVATOSearch", e);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.DWT), true);
            }
        }
        #endregion
        #region Self Hotel on Sabre Red - WTS Search
        /// <summary>
        /// There is no currency conversion and no empty-list check here; ForEach on an empty list
        /// does nothing.
        /// </summary>
        public static void WTSSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string WTSCode = OBVATOStaticData.WTSCode;
                // The raw WTS results are used with prices as returned.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchWTS(CompositeObj.objSearch);
                listHsr.ForEach(cc => cc.ServiceType = WTSCode);
                CompositeObj.listResult = listHsr;
                // Signals s_reset4, which no other method in this file sets.
                s_reset4.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in WTSSearch", e);
                // Unlike most searches here, the exception is rethrown after logging, so it
                // propagates out of the thread method.
                throw;
            }
        }
        #endregion
        #region ELPHotel Search

        /// <summary>
        /// Prices are left as returned. This search shares s_reset5 with SBRSearch.
        /// </summary>
        public static void ELPSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string ELPCode = OBVATOStaticData.ELPCode;
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchELP(CompositeObj.objSearch);
                listHsr.ForEach(cc => cc.ServiceType = ELPCode);
                CompositeObj.listResult = listHsr;
                s_reset5.Set();
            }
            catch (Exception e)
            {
                // Reported only through ErrorHandling, with no separate Log.Error call, and then
                // swallowed.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.ELPCode), true);
            }
        }
        #endregion
        #region SBR Search

        public static void SBRSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string SBRCode = OBVATOStaticData.SABRECode;
                // Passes a fixed false and the composite's IsTripBasket flag through to SearchSBR
                // along with the request.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchSBR(CompositeObj.objSearch, false, CompositeObj.IsTripBasket);
                listHsr.ForEach(cc => cc.ServiceType = SBRCode);
                CompositeObj.listResult = listHsr;
                // Signals s_reset5 once the stamped list is stored.
                s_reset5.Set();
            }
            catch (Exception e)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e,
                                    OBVATOStaticData.SABRECode), true);
            }
        }
        #endregion
        #region 24x7 Search
        /// <summary>
        /// Fans out the 24x7 search. It loads hotel codes for the destination, star rating and
        /// hotel name, runs one _24x7Search thread per batch of 100 codes, waits for all of them,
        /// and appends every batch's results to the parent's listResult.
        /// </summary>
        public static void multiThread_24x7(object state)
        {
            try
            {
                CompositeHotelClass parentCompositeObj = state as CompositeHotelClass;
                List<string> HotelList = new List<string>();
                // The lookup is filtered by the request's destination code, star rating and hotel
                // name.
                List<MELTAFEN.Models.usp_fetch24x7HotelDetailsResult> lstHotelCode = HotelCommonBL.Get_24x7_HotelDetails(parentCompositeObj.objSearch._24x7_DestinationCode, parentCompositeObj.objSearch.StarRating, parentCompositeObj.objSearch.HotelName);
                if (lstHotelCode != null && lstHotelCode.Count() > 0)
                {
                    foreach (var x in lstHotelCode)
                    {
                        // Null or empty hotel codes are dropped, so batches hold only usable
                        // codes.
                        if (!string.IsNullOrEmpty(x.HotelCode))
                            HotelList.Add(x.HotelCode);
                    }
                }
                List<Thread> threadList_24x7 = new List<Thread>();
                List<CompositeHotelClass> lCompositeClass_24x7 = new List<CompositeHotelClass>();
                int total = 0;
                int add = 100;
                int skip = 0;
                List<string> _24x7hotels = new List<string>();
                // Because this is a do-while, at least one batch thread starts even when HotelList
                // is empty. Example: with 250 codes, batches are requested with skip 0, 100 and
                // 200; total reaches 300 and the loop stops after three threads.
                do
                {
                    // Each batch gets a new Hotel_Search_RQ built from the parent request, and
                    // only that new object's _24x7_Hotel is set.
                    Hotel_Search_RQ objSearchRq = new Hotel_Search_RQ(parentCompositeObj.objSearch);
                    _24x7hotels = Hotel_Search_WS.GetBatch(HotelList, skip, add);
                    objSearchRq._24x7_Hotel = _24x7hotels;
                    // The child composite carries the current HttpContext, so it passes the
                    // ContextRef guard in _24x7Search.
                    CompositeHotelClass compositeObj = new CompositeHotelClass
                    {
                        ContextRef = HttpContextHelper.Current,
                        objSearch = objSearchRq,
                    };
                    Thread t1 = new Thread(new ParameterizedThreadStart(_24x7Search));
                    t1.Priority = ThreadPriority.Highest;
                    t1.Start(compositeObj);
                    threadList_24x7.Add(t1);
                    // The composite is kept in the same order as its thread, so results can be
                    // merged after the threads end.
                    lCompositeClass_24x7.Add(compositeObj);
                    total += add;
                    skip += add;
                } while (total < HotelList.Count());
                do
                {
                    // Polls once a second instead of joining. The loop exits only when no batch
                    // thread is still alive.
                    Thread.Sleep(1000);
                } while (!threadList_24x7.All(c => !c.IsAlive));
                // Merged in batch order by appending. The parent's listResult must already hold a
                // list for AddRange to work.
                foreach (var i in lCompositeClass_24x7)
                {
                    parentCompositeObj.listResult.AddRange(i.listResult);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Per-batch worker that searches only the codes in objSearch._24x7_Hotel, stamps the 24x7
        /// code and signals s_reset7.
        /// </summary>
        public static void _24x7Search(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string _24x7Code = OBVATOStaticData._24x7Code;
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.Search24x7(CompositeObj.objSearch);
                listHsr.ForEach(cc => cc.ServiceType = _24x7Code);
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                // A failing batch is reported and swallowed, so the parent merge sees whatever
                // listResult that batch's composite already held.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData._24x7Code), true);
            }
        }
        #endregion
        #region Yalago Search

        public static void YalagoSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string Yalago = OBVATOStaticData.YalagoCode;
                // Yalago results get only the supplier code; prices stay as returned.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchYalago(CompositeObj.objSearch);
                listHsr.ForEach(cc => cc.ServiceType = Yalago);
                CompositeObj.listResult = listHsr;
                // Signals s_reset8, which YalagoSearch shares with ViaComSearch.
                s_reset8.Set();
            }
            catch (Exception e)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.YalagoCode), true);
            }
        }
        #endregion
        #region ViaCom Search

        public static void ViaComSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;

                string ViaCom = OBVATOStaticData.ViaComCode;
                // ViaCom results get only the supplier code; prices stay as returned.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchViaCom(CompositeObj.objSearch);
                listHsr.ForEach(cc => cc.ServiceType = ViaCom);
                CompositeObj.listResult = listHsr;
                s_reset8.Set();
            }
            catch (Exception e)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.ViaComCode), true);
            }
        }
        #endregion
        #region DidaTravel search
        /// <summary>
        /// Same fan-out as multiThread_24x7 but with batches of 50. It also loads the destination's
        /// static data file once and gives the parsed data to every batch.
        /// </summary>
        public static void multiThreadDidaTravel(object state)
        {
            try
            {
                // A missing or empty setting becomes an empty string, so the path below is built
                // from "" rather than null.
                string StaticDataPath = string.IsNullOrEmpty(Shared.Value("DidaTravel_StaticDataPath")) ? "": Shared.Value("DidaTravel_StaticDataPath");
                CompositeHotelClass compositeObj = state as CompositeHotelClass;
                // filePath receives the text of the destination's static data file, read from the
                // path that DidaTravelStaticDataFile checked. An ArgumentException from that check
                // reaches the catch and is rethrown.
                var filePath = System.IO.File.ReadAllText(DidaTravelStaticDataFile(StaticDataPath, compositeObj.objSearch.DidaTravel_DestinationCode));

                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    Formatting = Formatting.None
                };

                // Parsed once into an untyped object. Every batch composite below holds a
                // reference to this same instance as objStaticData.
                var jsondata = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(filePath, settings);
                // The hotel list for batching comes from HotelCommonBL by destination code,
                // separately from the static data file.
                List<string> lHotelList = HotelCommonBL.GetDidaTravel_hotel(compositeObj.objSearch.DidaTravel_DestinationCode);
                List<Thread> threadList_DidaTravel = new List<Thread>();
                List<CompositeHotelClass> lCompositeClass_DidaTravel = new List<CompositeHotelClass>();

                int total = 0;
                int add = 50;
                int skip = 0;
                List<string> _DidaTravelHotels = new List<string>();
                // Example: with 120 hotel codes, batches are requested with skip 0, 50 and 100,
                // giving three DidaTravelSearch threads.
                do
                {
                    Hotel_Search_RQ objSearchRq = new Hotel_Search_RQ(compositeObj.objSearch);
                    _DidaTravelHotels = Hotel_Search_WS.GetBatch(lHotelList, skip, add);
                    objSearchRq.DidaTravel_Hotel = _DidaTravelHotels;
                    CompositeHotelClass compositeObj_DidaTravel = new CompositeHotelClass
                    {
                        ContextRef = HttpContextHelper.Current,
                        objSearch = objSearchRq,
                        objStaticData = jsondata
                    };
                    Thread t1 = new Thread(new ParameterizedThreadStart(DidaTravelSearch));
                    t1.Priority = ThreadPriority.Highest;
                    t1.Start(compositeObj_DidaTravel);
                    threadList_DidaTravel.Add(t1);
                    lCompositeClass_DidaTravel.Add(compositeObj_DidaTravel);
                    total += add;
                    skip += add;
                } while (total < lHotelList.Count());
                do
                {
                    // Waits by polling every second until no DidaTravel batch thread is alive,
                    // then merges.
                    Thread.Sleep(1000);
                } while (!threadList_DidaTravel.All(c => !c.IsAlive));
                foreach (var i in lCompositeClass_DidaTravel)
                {
                    // Appends each batch's listResult to the parent composite, in the order the
                    // batches were started.
                    compositeObj.listResult.AddRange(i.listResult);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the path of the destination's .txt file in the static data folder and rejects any
        /// destination code whose resolved path falls outside that folder.
        /// </summary>
        private static string DidaTravelStaticDataFile(string staticDataPath, string destinationCode)
        {
            // The trailing separator lets the prefix check below match only paths inside the
            // folder, so a sibling folder such as Data2 does not pass as Data.
            string baseFolder = Path.GetFullPath(staticDataPath + "\\");
            string file = Path.GetFullPath(staticDataPath + "\\" + destinationCode + ".txt");
            // Case-insensitive prefix check. Example: with folder C:\Data, code DXB resolves to
            // C:\Data\DXB.txt and passes, while a code with a leading parent-folder step resolves
            // outside C:\Data and throws.
            if (!file.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid destination code.", nameof(destinationCode));
            return file;
        }
        #endregion
        #region Expedia Search
        public static void ExpediaSearch(object state)
        {
            CompositeHotelClass CompositeObj = state as CompositeHotelClass;
            try
            {
                if (CompositeObj == null || CompositeObj.ContextRef == null || CompositeObj.objSearch == null)
                    return;
                string ExpediaCode = OBVATOStaticData.Expedia;
                decimal ExpediaHotelExcRate = decimal.One;
                // Expedia results go through the same fetch, convert and signal steps as the other
                // priced suppliers.
                List<Hotel_Search_Result> listHsr = Hotel_Search_WS.SearchExpedia(CompositeObj.objSearch);
                if (listHsr.Count > 0)
                {
                    ExpediaHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(listHsr[0].CurrencyCode.ToString());
                    // The rate is kept in session under the Expedia key. It is derived from the
                    // first result's CurrencyCode and applied to the whole list.
                    HttpContextHelper.Current.Session.SetString(En_Session.ExpediaExcRate.ToString(), ExpediaHotelExcRate.ToString());
                    listHsr.ForEach(cc => cc.ServiceType = ExpediaCode);
                    listHsr.ForEach(cc => cc.PriceFrom = cc.PriceFrom * ExpediaHotelExcRate);
                }
                CompositeObj.listResult = listHsr;
                s_reset7.Set();
            }
            catch (Exception e)
            {
                Log.Error("Error in ExpediaSearch", e);
                // Logged and reported with the Expedia code. Nothing is rethrown, and s_reset7 is
                // not signalled on this path.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebService, MethodBase.GetCurrentMethod(), e, OBVATOStaticData.Expedia), true);
            }
        }
        #endregion
    }
}
