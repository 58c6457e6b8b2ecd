/*
 * Runs hotel availability searches against several suppliers. Each coordinator method splits one
 * supplier's hotel codes into batches and starts one highest-priority thread per batch. It then
 * polls until every thread has ended and appends each batch's results to the caller's
 * CompositeHotelClass.listResult. Each coordinator hands its paired worker method, through a
 * ParameterizedThreadStart, a fresh CompositeHotelClass holding that batch's own Hotel_Search_RQ.
 * The worker methods here tag their results with a supplier code, multiply PriceFrom by a rate
 * looked up for the first result's currency, store that rate in session and call Set on the shared
 * s_reset7. For Ibyta, the coordinator does the tagging, conversion and a zero-price filter itself
 * after merging, and IsPlainFileName vets the static data file name it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Http;
using System.Dynamic;
using System.Net.Http;
using STPSessionHelper;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using ZentaVik;
using ObbeMex;
using ObbeMex.Hotel;
using System.Reflection;
namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// Coordinator for TravelPort city searches, which runs TravelPortHotelSearchCity workers
        /// over batches of 25 codes. The state must be a CompositeHotelClass whose listResult is
        /// already a list, because AddRange runs on it after the wait.
        /// </summary>
        public static void multiThreadTravelPortbycity(object state)
        {
            try
            {
                // The as cast yields null for any other state type; the member access on the next
                // lines then throws NullReferenceException, which the catch rethrows.
                CompositeHotelClass obj = state as CompositeHotelClass;
                List<string> travelportHotelCodes = new List<string>();
                ObbeMex.Hotel.Hotel_Search_WS.SearchTravelPortHotelbyCity(obj.objSearch);

                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();

                var batchCounter = 0;
                var imagesPerBatch = 25;
                int i = 0;
                List<string> travelportHotels = new List<string>();
                // The do-while tests its condition after the body, so at least one batch worker
                // starts even when the code list is empty. With 60 codes, slices start at 0, 25
                // and 50, and the loop stops once the counter reaches 75.
                do
                {
                    // Each batch gets a new request object built from the caller's. Assigning
                    // TravelPort_Hotel below therefore sets the list only on this batch's request.
                    Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                    travelportHotels = Hotel_Search_WS.GetBatch(travelportHotelCodes, i, imagesPerBatch);
                    objSearch.TravelPort_Hotel = travelportHotels;

                    // ContextRef captures HttpContextHelper.Current on the coordinator's thread;
                    // the worker returns without searching when it is null.
                    CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch };
                    Thread thTravelPort = new Thread(new ParameterizedThreadStart(TravelPortHotelSearchCity));
                    thTravelPort.Priority = ThreadPriority.Highest;
                    thTravelPort.Start(objCompositeHotel);

                    // The thread and its CompositeHotelClass are kept in parallel lists, so the
                    // wait loop can watch the threads and the merge can read each batch's
                    // listResult afterwards.
                    threads.Add(thTravelPort);
                    listCompositeHotel.Add(objCompositeHotel);
                    batchCounter += imagesPerBatch;
                    i += imagesPerBatch;
                } while (batchCounter < travelportHotelCodes.Count());


                // Polls once a second until no thread is alive. There is no timeout, so a worker
                // that never ends keeps the coordinator blocked, and merging can start up to a
                // second after the last worker finishes.
                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }

                // Batch results are appended in batch order. A worker that threw or returned early
                // leaves its listResult as the empty list it started with, so that batch adds nothing.
                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }
            }
            catch (Exception e)
            {
                // The bare throw passes the exception to the caller with its original stack trace;
                // nothing is logged at this level.
                throw;
            }
        }
        /// <summary>
        /// Worker for one TravelPort search. It returns silently, leaving listResult as it was,
        /// when the state, its context or its request is null; otherwise it searches, tags,
        /// converts, stores the list and signals.
        /// </summary>
        public static void TravelPortHotelSearch(object state)
        {
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }

                string TravelPortHotelCode = OBVATOStaticData.TravelPortHotel;
                decimal TravelPortHotelExcRate = decimal.One;

                List<Hotel_Search_Result> TravelportHotelResult = Hotel_Search_WS.SearchTravelPortHotel(obj.objSearch);

                if (TravelportHotelResult.Count > 0)
                {


                    // Every result in the list is multiplied by the rate for the first result's
                    // currency. For example, a rate of 3.5 turns a PriceFrom of 200 into 700.
                    TravelPortHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(TravelportHotelResult[0].CurrencyCode.ToString());
                    // The rate is stored as a string under the TravelPortHotelExcRate session key.
                    // Each worker that finds results writes the same key, so whichever writes last
                    // leaves its value.
                    HttpContextHelper.Current.Session.SetString(En_Session.TravelPortHotelExcRate.ToString(), TravelPortHotelExcRate.ToString());
                    TravelportHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = TravelPortHotelCode;
                    });
                    TravelportHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * TravelPortHotelExcRate;
                    });

                }

                // An empty result list is stored as it is, without fetching a rate or writing to
                // the session.
                obj.listResult = TravelportHotelResult;
                // s_reset7 is signaled only on this success path; the early return and any
                // exception skip the Set call.
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                // The exception is logged and passed to ErrorHandling but not rethrown, so the
                // thread ends normally and the coordinator's wait still completes.
                Log.Error("Error in TravelPortHotelSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.TravelPortHotel));
            }
        }



        /// <summary>
        /// Same steps as TravelPortHotelSearch, but fetches through SearchTravelportNextPage using
        /// the batch request that carries TravelPort_Hotel. Its error log uses the
        /// TravelPortHotelSearch message text.
        /// </summary>
        public static void TravelPortHotelSearchCity(object state)
        {
      
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }

                string TravelPortHotelCode = OBVATOStaticData.TravelPortHotel;
                decimal TravelPortHotelExcRate = decimal.One;

                List<Hotel_Search_Result> TravelportHotelResult = Hotel_Search_WS.SearchTravelportNextPage(obj.objSearch);

                if (TravelportHotelResult.Count > 0)
                {


                    TravelPortHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(TravelportHotelResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.TravelPortHotelExcRate.ToString(), TravelPortHotelExcRate.ToString());
                    TravelportHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = TravelPortHotelCode;
                    });
                    TravelportHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * TravelPortHotelExcRate;
                    });

                }

                // The list stored here is what the coordinator appends for this batch after all
                // threads end.
                obj.listResult = TravelportHotelResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in TravelPortHotelSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.TravelPortHotel));
            }


        }







        /// <summary>
        /// RateTiger coordinator. It gathers codes from the database rows, skipping blank HotelCode
        /// values, and sends all of them to a single RateTigerSearch thread without batching, then
        /// waits and merges like the batched coordinators.
        /// </summary>
        public static void multiThreadRateTiger(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                List<string> rateTigerHotelCodes = new List<string>();
                List<usp_fetchRateTigerHotelDetailsResult> objRateTigerHotelResult = HotelCommonBL.GetRateTiger_HotelDetails(obj.objSearch.RateTiger_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                // A null or empty row list leaves rateTigerHotelCodes empty, and the worker still
                // starts with that empty list.
                if (objRateTigerHotelResult != null && objRateTigerHotelResult.Count() > 0)
                {
                    foreach (var val in objRateTigerHotelResult)
                    {
                        if (!string.IsNullOrEmpty(val.HotelCode))
                        {
                            rateTigerHotelCodes.Add(val.HotelCode);
                        }
                    }
                }
                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();

                Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                objSearch.RateTiger_Hotel = rateTigerHotelCodes;

                CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch };
                Thread thRateTiger = new Thread(new ParameterizedThreadStart(RateTigerSearch));
                thRateTiger.Priority = ThreadPriority.Highest;
                thRateTiger.Start(objCompositeHotel);

                threads.Add(thRateTiger);
                listCompositeHotel.Add(objCompositeHotel);

                // With only one thread, this is a one-second polling wait on that thread.
                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }

                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// RateTiger worker with the same null guards, tagging with OBVATOStaticData.RateTiger,
        /// conversion by the first result's currency rate and storage under the
        /// RateTigerHotelExcRate session key.
        /// </summary>
        public static void RateTigerSearch(object state)
        {
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }
                string RateTigerCode = OBVATOStaticData.RateTiger;
                decimal RateTigerHotelExcRate = decimal.One;
                List<Hotel_Search_Result> rateTigerHotelResult = Hotel_Search_WS.SearchRateTiger(obj.objSearch);
                if (rateTigerHotelResult.Count > 0)
                {
                    RateTigerHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(rateTigerHotelResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.RateTigerHotelExcRate.ToString(), RateTigerHotelExcRate.ToString());
                    rateTigerHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = RateTigerCode;

                    });
                    rateTigerHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * RateTigerHotelExcRate;

                    });
                }
                obj.listResult = rateTigerHotelResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in RateTigerSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.RateTiger));
            }
        }

        /// <summary>
        /// Lemonde coordinator. Its codes come directly from GetLemonde_HotelDetails with no blank
        /// filtering, and it runs LemondeSearch over slices of 99 codes.
        /// </summary>
        public static void multiThreadLemonde(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;
                List<string> tLemondeHotelCodes = HotelCommonBL.GetLemonde_HotelDetails(obj.objSearch.Lemonde_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();
                var batchCounter = 0;
                var imagesPerBatch = 99;
                int i = 0;
                List<string> lemondeHotels = new List<string>();
                do
                {
                    Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                    lemondeHotels = Hotel_Search_WS.GetBatch(tLemondeHotelCodes, i, imagesPerBatch);
                    objSearch.Lemonde_Hotel = lemondeHotels;

                    CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch };
                    Thread thGRN = new Thread(new ParameterizedThreadStart(LemondeSearch));
                    thGRN.Priority = ThreadPriority.Highest;
                    thGRN.Start(objCompositeHotel);
                    threads.Add(thGRN);
                    listCompositeHotel.Add(objCompositeHotel);
                    // The counter and the slice start both advance by 99. For
                    // example, 250 codes give slices at 0, 99 and 198, and the loop stops once the
                    // counter reaches 297.
                    batchCounter += imagesPerBatch;
                    i += imagesPerBatch;

                    // Pauses five seconds after every thread start, including the last one. N
                    // batches therefore add N times five seconds before the wait begins; 250 codes
                    // give three batches and fifteen seconds.
                    Thread.Sleep(5000);
                } while (batchCounter < tLemondeHotelCodes.Count());

                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }

                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Lemonde worker. Its catch reports through ErrorHandling only and makes no Log.Error
        /// call, unlike the other workers in this class.
        /// </summary>
        public static void LemondeSearch(object state)
        {
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }
                string LemondeCode = OBVATOStaticData.Lemonde;
                decimal LemondeHotelExcRate = decimal.One;
                List<Hotel_Search_Result> LemondeHotelResult = Hotel_Search_WS.SearchLemonde(obj.objSearch);
                if (LemondeHotelResult.Count > 0)
                {
                    LemondeHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(LemondeHotelResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.LemondeHotelExcRate.ToString(), LemondeHotelExcRate.ToString());
                    LemondeHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = LemondeCode;

                    });
                    LemondeHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * LemondeHotelExcRate;

                    });
                }
                obj.listResult = LemondeHotelResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.Lemonde));
            }
        }



        /// <summary>
        /// GRN coordinator. It filters out blank codes like RateTiger, then runs GRNSearch over
        /// batches of 80. For example, 170 codes give slices at 0, 80 and 160, and the counter
        /// stops at 240.
        /// </summary>
        public static void multiThreadGRN(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;

                List<string> grnHotelCodes = new List<string>();
                List<usp_fetchGRNHotelDetailsResult> objGRNHotelResult = HotelCommonBL.GetGRN_HotelDetails(obj.objSearch.GRN_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                if (objGRNHotelResult != null && objGRNHotelResult.Count() > 0)
                {
                    foreach (var val in objGRNHotelResult)
                    {
                        if (!string.IsNullOrEmpty(val.HotelCode))
                        {
                            grnHotelCodes.Add(val.HotelCode);
                        }
                    }
                }
                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();

                var batchCounter = 0;
                var imagesPerBatch = 80;
                int i = 0;
                List<string> grnHotels = new List<string>();
                do
                {
                    Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                    grnHotels = Hotel_Search_WS.GetBatch(grnHotelCodes, i, imagesPerBatch);
                    objSearch.GRN_Hotel = grnHotels;

                    CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch };
                    Thread thGRN = new Thread(new ParameterizedThreadStart(GRNSearch));
                    thGRN.Priority = ThreadPriority.Highest;
                    thGRN.Start(objCompositeHotel);
                    threads.Add(thGRN);
                    listCompositeHotel.Add(objCompositeHotel);
                    batchCounter += imagesPerBatch;
                    i += imagesPerBatch;
                } while (batchCounter < grnHotelCodes.Count());

                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }

                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// GRN worker, tagging with OBVATOStaticData.GRN and storing its rate under the
        /// GRNHotelExcRate session key; failures are logged, reported and swallowed.
        /// </summary>
        public static void GRNSearch(object state)
        {
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }
                string GRNCode = OBVATOStaticData.GRN;
                decimal GRNHotelExcRate = decimal.One;
                List<Hotel_Search_Result> GRNHotelResult = Hotel_Search_WS.SearchGRN(obj.objSearch);
                if (GRNHotelResult.Count > 0)
                {
                    GRNHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(GRNHotelResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.GRNHotelExcRate.ToString(), GRNHotelExcRate.ToString());
                    GRNHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = GRNCode;

                    });
                    GRNHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * GRNHotelExcRate;

                    });
                }
                obj.listResult = GRNHotelResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in GRNSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.GRN));
            }
        }



        /// <summary>
        /// Almosafer coordinator. It filters out blank codes and runs AlmosaferSearch over batches
        /// of 250; 600 codes give slices at 0, 250 and 500, with the counter stopping at 750.
        /// </summary>
        public static void multiThreadAlmosafer(object state)
        {
            try
            {
                CompositeHotelClass obj = state as CompositeHotelClass;

                List<string> almosaferHotelCodes = new List<string>();
                List<usp_fetchAlmosaferHotelDetailsResult> objAlmosaferHotelResult = HotelCommonBL.GetAlmosafer_HotelDetails(obj.objSearch.Almosafer_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                if (objAlmosaferHotelResult != null && objAlmosaferHotelResult.Count() > 0)
                {
                    foreach (var val in objAlmosaferHotelResult)
                    {
                        if (!string.IsNullOrEmpty(val.HotelCode))
                        {
                            almosaferHotelCodes.Add(val.HotelCode);
                        }
                    }
                }
                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();



                var batchCounter = 0;
                var imagesPerBatch = 250;
                int i = 0;
                List<string> almosaferHotels = new List<string>();
                do
                {
                    Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                    almosaferHotels = Hotel_Search_WS.GetBatch(almosaferHotelCodes, i, imagesPerBatch);
                    objSearch.Almosafer_Hotel = almosaferHotels;

                    CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch };
                    Thread thAlmosafer = new Thread(new ParameterizedThreadStart(AlmosaferSearch));
                    thAlmosafer.Priority = ThreadPriority.Highest;
                    thAlmosafer.Start(objCompositeHotel);
                    threads.Add(thAlmosafer);
                    listCompositeHotel.Add(objCompositeHotel);
                    batchCounter += imagesPerBatch;
                    i += imagesPerBatch;
                } while (batchCounter < almosaferHotelCodes.Count());

                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }

                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Almosafer worker, tagging with OBVATOStaticData.Almosafer and storing its rate under the
        /// AlmosaferHotelExcRate session key.
        /// </summary>
        public static void AlmosaferSearch(object state)
        {
            CompositeHotelClass obj = state as CompositeHotelClass;
            try
            {
                if (obj == null || obj.ContextRef == null || obj.objSearch == null)
                {
                    return;
                }
                string AlmosaferCode = OBVATOStaticData.Almosafer;
                decimal AlmosaferHotelExcRate = decimal.One;
                List<Hotel_Search_Result> AlmosaferHotelResult = Hotel_Search_WS.SearchAlmosafer(obj.objSearch);
                if (AlmosaferHotelResult.Count > 0)
                {
                    AlmosaferHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(AlmosaferHotelResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.AlmosaferHotelExcRate.ToString(), AlmosaferHotelExcRate.ToString());
                    AlmosaferHotelResult.ForEach(cc =>
                    {
                        cc.ServiceType = AlmosaferCode;

                    });
                    AlmosaferHotelResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * AlmosaferHotelExcRate;

                    });
                }
                obj.listResult = AlmosaferHotelResult;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in AlmosaferSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ADM_TSA_Serivce, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.Almosafer));
            }
        }


        /// <summary>
        /// Ibyta coordinator. It loads optional static data for the destination, collects hotel
        /// codes either from one Giata record or from a destination lookup, and runs IbytaSearch
        /// over batches of 50. After merging, it converts prices and filters the merged list
        /// itself.
        /// </summary>
        public static void multiThreadIbyta(object state)
        {
            try
            {
                // A missing or empty Giata_IsActive setting counts as 0. A non-numeric value makes
                // Convert.ToInt32 throw, and the catch below rethrows it.
                int GiataIsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));

                string staticDatapath = string.IsNullOrEmpty(Shared.Value("Ibyta_StaticDataPath")) ? "" : Shared.Value("Ibyta_StaticDataPath");
                CompositeHotelClass obj = state as CompositeHotelClass;
                // The path is the configured folder, a backslash, the destination code and ".txt";
                // for example, folder Static and code 1234 give Static\1234.txt.
                string strFilename = staticDatapath + "\\" + obj.objSearch.Ibyta_DestinationCode + ".txt";
                // expObj stays an empty ExpandoObject unless the name passes IsPlainFileName and
                // the file exists, in which case it becomes the parsed JSON. The same object is
                // handed to every batch.
                dynamic expObj = new ExpandoObject();
                if (IsPlainFileName(obj.objSearch.Ibyta_DestinationCode) && System.IO.File.Exists(strFilename))
                {
                    expObj = Newtonsoft.Json.JsonConvert.DeserializeObject(System.IO.File.ReadAllText(strFilename));
                }
                List<string> ibytaHotelCodes = new List<string>();
                List<usp_fetchIbytaHotelDetailsResult> objIbytaHotelResult = new List<usp_fetchIbytaHotelDetailsResult>();
                // When Giata is active and a Giata id is selected, the destination lookup is
                // skipped entirely and the only code source is that record's Ibyta field. An empty
                // field yields no codes.
                if (GiataIsActive == 1 && (!string.IsNullOrEmpty(obj.objSearch.SelectedGiataId)))
                {
                    var objGiata = HotelCommonBL.FetchGiataHotelByGiataHotelId(obj.objSearch.SelectedGiataId);
                    if (!string.IsNullOrEmpty(objGiata.Ibyta))
                    {
                        // A single row is built from the Giata value so the extraction loop below
                        // treats both branches the same way.
                        objIbytaHotelResult.Add(new usp_fetchIbytaHotelDetailsResult());
                        objIbytaHotelResult[0].HotelCode = objGiata.Ibyta;
                    }
                }
                else
                {
                    objIbytaHotelResult = HotelCommonBL.GetIbyta_hotelWithDetails(obj.objSearch.Ibyta_DestinationCode, obj.objSearch.StarRating, obj.objSearch.HotelName);
                }
                if (objIbytaHotelResult != null && objIbytaHotelResult.Count() > 0)
                {
                    foreach (var val in objIbytaHotelResult)
                    {
                        if (!string.IsNullOrEmpty(val.HotelCode))
                        {
                            // One HotelCode can hold several codes separated by commas, so "A1,B2"
                            // adds two entries. Split keeps empty pieces here, so "A1,,B2" also
                            // adds an empty string.
                            ibytaHotelCodes.AddRange(val.HotelCode.Split(",").ToList());
                        }
                    }
                }

                List<Thread> threads = new List<Thread>();
                List<CompositeHotelClass> listCompositeHotel = new List<CompositeHotelClass>();



                var batchCounter = 0;
                // With 120 codes, slices start at 0, 50 and 100, and the counter stops at 150.
                var imagesPerBatch = 50;
                int i = 0;
                List<string> IbytaHotelCodes = new List<string>();

                do
                {
                    Hotel_Search_RQ objSearch = new Hotel_Search_RQ(obj.objSearch);
                    // ToList builds a new list from the batch, so each request gets its own list
                    // instance.
                    IbytaHotelCodes = Hotel_Search_WS.GetBatchReadOnly(ibytaHotelCodes, i, imagesPerBatch).ToList();
                    objSearch.Ibyta_Hotel = IbytaHotelCodes;

                    // objStaticData carries the shared parsed static data to each worker alongside
                    // its request.
                    CompositeHotelClass objCompositeHotel = new CompositeHotelClass() { ContextRef = HttpContextHelper.Current, objSearch = objSearch, objStaticData = expObj };
                    Thread thIbyta = new Thread(new ParameterizedThreadStart(IbytaSearch));
                    thIbyta.Priority = ThreadPriority.Highest;
                    thIbyta.Start(objCompositeHotel);
                    threads.Add(thIbyta);
                    listCompositeHotel.Add(objCompositeHotel);
                    batchCounter += imagesPerBatch;
                    i += imagesPerBatch;
                } while (batchCounter < ibytaHotelCodes.Count());

                while (!threads.All(c => !c.IsAlive))
                {
                    Thread.Sleep(1000);
                }
                foreach (CompositeHotelClass CompositeHotel in listCompositeHotel)
                {
                    obj.listResult.AddRange(CompositeHotel.listResult);
                }

                // Tagging and conversion run once here over the merged list, using the rate for
                // the first merged result's currency, rather than per batch.
                if (obj.listResult.Count > 0)
                {
                    decimal IbytaExcRate = decimal.One;
                    IbytaExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(obj.listResult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.IbytaHotelExcRate.ToString(), IbytaExcRate.ToString());
                    obj.listResult.ForEach(cc =>
                    {
                        cc.ServiceType = OBVATOStaticData.Ibyta;

                    });
                    obj.listResult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * IbytaExcRate;

                    });
                    // Results whose converted PriceFrom is zero are removed. A price of zero
                    // before conversion stays zero, and a rate of zero would remove every result.
                    obj.listResult = obj.listResult.Where(c => c.PriceFrom != decimal.Zero).ToList();
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Null or empty counts as plain. Otherwise it rejects any name containing a character from
        /// GetInvalidFileNameChars or either slash, so the destination code cannot add a folder
        /// part to the path. Both slashes are checked explicitly because the invalid-character set
        /// differs between platforms.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return string.IsNullOrEmpty(name)
                || (name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0
                    && name.IndexOfAny(new[] { '\\', '/' }) < 0);
        }
    }
}
