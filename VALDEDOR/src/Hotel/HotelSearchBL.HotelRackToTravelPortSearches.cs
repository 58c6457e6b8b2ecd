/*
 * Runs hotel searches for several suppliers by splitting a list of hotel codes, read from the
 * database, into fixed-size batches and starting one high-priority thread per batch. Each batch
 * thread gets its own CompositeHotelClass holding a new request. Each multiThread method builds
 * the code list, starts workers such as HotelRackSearch or SbravetecSearch, polls once a second
 * until every thread has ended, and then appends each worker's listResult to the caller's
 * CompositeHotelClass. Results are tagged with a service type, and PriceFrom is multiplied by the
 * conversion rate for the first result's currency. That rate is also stored in the session. Worker
 * exceptions are logged and reported but not rethrown, while dispatcher exceptions are rethrown to
 * the caller.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using MELTAFEN.Models;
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
using System.Xml.Linq;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        #region "Hotelrack"

        /// <summary>
        /// Dispatcher for the HotelRack search. The state must be a CompositeHotelClass whose
        /// objSearch carries the destination, star rating, hotel name and optional Giata id. The
        /// call blocks until all batch threads end, then leaves converted, tagged results in that
        /// object's listResult.
        /// </summary>
        public static void multiThreadHotelRack(Object state)
        {
            try
            {
                // An empty or missing Giata_IsActive setting is treated as "0", so the Giata
                // lookup is off by default; a non-numeric value makes Convert.ToInt32 throw.
                int Giata_IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));
                // With no HotelRack_StaticDataPath configured the path below becomes a bare "\"
                // plus the file name, which normally does not exist, so the workers get an empty
                // ExpandoObject.
                string StaticDownloadFilePath = String.IsNullOrEmpty(Shared.Value("HotelRack_StaticDataPath")) ? "" : Shared.Value("HotelRack_StaticDataPath");
                CompositeHotelClass objCompositeHotelClass = state as CompositeHotelClass;

                // Static data is kept per destination, for example destination code "ABC" reads
                // "ABC.txt" in the configured folder.
                string path = StaticDownloadFilePath + "\\" + objCompositeHotelClass.objSearch.HotelRack_DestinationCode + ".txt";
                dynamic staticExpObj = new System.Dynamic.ExpandoObject();
                if (System.IO.File.Exists(path))
                {
                    // The file is read as JSON into a dynamic object that is passed unchanged to
                    // every batch worker, so all threads share one instance.
                    staticExpObj = JsonConvert.DeserializeObject<dynamic>(System.IO.File.ReadAllText(path));

                }

                //to fetch negotiated or preffered hotels

                List<string> NegotiatedHotelCode = new List<string>();

                //to fetch preffered or neogitated hotels from database
                List<usp_fetchHotelRackHotelDetailsResult> HotelCodesList = new List<usp_fetchHotelRackHotelDetailsResult>();
                // When Giata is enabled and a Giata hotel was selected, only that one hotel's
                // HotelRack code is searched. Otherwise every matching hotel for the destination
                // is fetched by star rating and name.
                if (Giata_IsActive == 1 && !String.IsNullOrEmpty(objCompositeHotelClass.objSearch.SelectedGiataId))
                {
                    var hotelCode = HotelCommonBL.FetchGiataHotelByGiataHotelId(objCompositeHotelClass.objSearch.SelectedGiataId);

                    if (!String.IsNullOrEmpty(hotelCode.HotelRack))
                    {
                        // A single placeholder row is created just to carry the mapped code, so
                        // the merge loop below can treat both branches the same way.
                        HotelCodesList.Add(new usp_fetchHotelRackHotelDetailsResult());

                        HotelCodesList[0].HotelCode = hotelCode.HotelRack;
                    }
                }
                else
                {
                    HotelCodesList = HotelCommonBL.GetHotelRack_hotelWithDetails(objCompositeHotelClass.objSearch.HotelRack_DestinationCode, objCompositeHotelClass.objSearch.StarRating, objCompositeHotelClass.objSearch.HotelName);
                }

                //add negotiated or preffered hotel code to favourite list if it doesnt exists
                if (HotelCodesList != null && HotelCodesList.Count() > 0)
                {
                    foreach (var item in HotelCodesList)
                    {
                        if (!string.IsNullOrEmpty(item.HotelCode))
                        {
                            // A HotelCode field may hold several comma-separated codes, for
                            // example "A1,B2" adds two entries. Duplicates across rows are not
                            // removed.
                            NegotiatedHotelCode.AddRange(item.HotelCode.Split(",").ToList());
                        }
                    }
                }

                List<System.Threading.Thread> threads = new List<System.Threading.Thread>();
                List<CompositeHotelClass> chotels = new List<CompositeHotelClass>();
                // skipRecord and iterator move together by takeRecord. iterator is the start
                // offset passed to GetBatchReadOnly, and skipRecord decides when to stop.
                int skipRecord = 0;
                int takeRecord = 50;
                int iterator = 0;
                List<string> Hotel = new List<string>();

                // The do-while runs at least once, so even an empty code list starts one worker.
                // For example, 120 codes give three threads with offsets 0, 50 and 100.
                do
                {
                    // Each batch gets a new request built from the original search, and only that
                    // request's HotelRack_Hotel is set to the batch, so the threads do not share
                    // the code list they search.
                    TalviNex.Hotel.Hotel_Search_RQ b = new TalviNex.Hotel.Hotel_Search_RQ(objCompositeHotelClass.objSearch);
                    Hotel = Hotel_Search_WS.GetBatchReadOnly(NegotiatedHotelCode, iterator, takeRecord).ToList();

                    b.HotelRack_Hotel = Hotel;

                    // ContextRef captures the HTTP context on the dispatching thread. The worker
                    // returns without searching if it is missing.
                    CompositeHotelClass databaseHotels = new CompositeHotelClass()
                    {
                        ContextRef = STPSessionHelper.HttpContextHelper.Current,
                        objSearch = b,
                        objStaticData = staticExpObj
                    };
                    System.Threading.Thread thread = new System.Threading.Thread(HotelRackSearch);
                    thread.Priority = System.Threading.ThreadPriority.Highest;
                    // The batch object is kept in chotels as well, because the worker writes its
                    // results back into that same object.
                    thread.Start(databaseHotels);
                    threads.Add(thread);
                    chotels.Add(databaseHotels);
                    skipRecord = skipRecord + takeRecord;
                    iterator = iterator + takeRecord;
                } while (skipRecord < NegotiatedHotelCode.Count());
                //retrive thread status
                do
                {
                    // This blocks the calling thread, checking once a second, until no worker is
                    // alive. It does not time out, so one hung search holds up the whole result.
                    System.Threading.Thread.Sleep(1000);
                } while (!threads.All(c => !c.IsAlive));

                //compile all the thread result
                foreach (CompositeHotelClass chotel in chotels)
                {
                    // Results are merged in batch order, not in the order the threads finished.
                    objCompositeHotelClass.listResult.AddRange(chotel.listResult);
                }

                if (objCompositeHotelClass.listResult.Count > 0)
                {
                    decimal HotelRackExcRate = decimal.One;
                    // The rate is looked up once, for the first result's CurrencyCode, and applied
                    // to every result. All HotelRack results are therefore treated as sharing one
                    // currency.
                    HotelRackExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(objCompositeHotelClass.listResult[0].CurrencyCode.ToString());
                    // The rate is kept in the session as a string under the HotelRack rate key, so
                    // later steps can read the same factor.
                    HttpContextHelper.Current.Session.SetString(En_Session.En_HotelRackExcRate.ToString(), HotelRackExcRate.ToString());

                    objCompositeHotelClass.listResult.ForEach(cc =>
                    {
                        cc.ServiceType = OBVATOStaticData.HotelRack;
                    });
                    objCompositeHotelClass.listResult.ForEach(cc =>
                    {
                        // Example: PriceFrom 100 with a rate of 1.2 becomes 120.
                        cc.PriceFrom = cc.PriceFrom * HotelRackExcRate;
                    });
                    // Results whose converted price is zero are dropped, whether the source price
                    // or the rate was zero. The Sbravetec, WithinEarth and Fly4AllHotel workers
                    // keep such results.
                    objCompositeHotelClass.listResult = objCompositeHotelClass.listResult.Where(c => c.PriceFrom != decimal.Zero).ToList();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Worker for one HotelRack batch. It writes the raw supplier results into the
        /// CompositeHotelClass it was given, and the dispatcher then converts prices and tags the
        /// merged list.
        /// </summary>
        public static void HotelRackSearch(Object state)
        {
            // A state that is not a CompositeHotelClass gives null here and is handled by the
            // guard below.
            CompositeHotelClass CH = state as CompositeHotelClass;
            try
            {
                //Verify params
                if (CH == null || CH.ContextRef == null || CH.objSearch == null)
                    return;
                // The batch request and the shared JSON static data go to the web-service search,
                // and the list it returns is stored as this batch's result.
                List<Hotel_Search_Result> databaseHotels = Hotel_Search_WS.SearchHotelRack(CH.objSearch, CH.objStaticData);
                CH.listResult = databaseHotels;

                //notify about completion via static AutoResetEvent object
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a user-friendly message but not rethrown, so
                // the thread still ends and the dispatcher's polling loop can finish.
                Log.Error("Error in HotelRackSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.User_Friendly, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.HotelRack), true);

            }

        }

        #endregion "Hotelrack"

        #region "Sbravetec"

        /// <summary>
        /// Entry point for the Sbravetec search. It works like HotelRack but uses batches of 99
        /// codes and XML static data, and each worker converts its own prices.
        /// </summary>
        public static void multiThreadSbravetec(Object state)
        {
            try
            {
                // An unset Sbravetec_StaticDataPath becomes an empty string, which the check below
                // uses to skip the file read.
                string StaticDownloadFilePath = String.IsNullOrEmpty(Shared.Value("Sbravetec_StaticDataPath")) ? "" : Shared.Value("Sbravetec_StaticDataPath");
                CompositeHotelClass objCompositeHotelClass = state as CompositeHotelClass;

                XDocument staticExpObj = new XDocument();
                // Sbravetec only reads the file when a path is configured. Otherwise the workers
                // get an empty XDocument.
                if (!string.IsNullOrEmpty(StaticDownloadFilePath))
                {
                    string path = StaticDownloadFilePath + "\\" + objCompositeHotelClass.objSearch.Sbravetec_DestinationCode + ".txt";
                    if (File.Exists(path))
                    {
                        // The file text has its namespaces removed and each "&amp;amp;" reduced to
                        // "&amp;" before parsing, so the parsed value reads as "&". Malformed XML
                        // throws here and is rethrown by the catch below.
                        staticExpObj = XDocument.Parse(HotelWs.SbravetecRemoveNamespace(File.ReadAllText(path)).Replace("&amp;amp;", "&amp;"));
                    }
                }


                List<string> PreferredHotelCode = new List<string>();

                List<usp_fetchSbraveTecHotelDetailsResult> PreferredHotelCodeList = new List<usp_fetchSbraveTecHotelDetailsResult>();
                // Codes are fetched by destination, star rating and hotel name. This path has no
                // Giata lookup.
                PreferredHotelCodeList = HotelCommonBL.GetSbravetec_hotelWithDetails(objCompositeHotelClass.objSearch.Sbravetec_DestinationCode, objCompositeHotelClass.objSearch.StarRating, objCompositeHotelClass.objSearch.HotelName);
                if (PreferredHotelCodeList != null && PreferredHotelCodeList.Count() > 0)
                {
                    foreach (var item in PreferredHotelCodeList)
                    {
                        if (!string.IsNullOrEmpty(item.HotelCode))
                        {
                            // As in the HotelRack path, each row's HotelCode is split on commas
                            // and duplicates are kept.
                            PreferredHotelCode.AddRange(item.HotelCode.Split(",").ToList());
                        }
                    }
                }
                List<System.Threading.Thread> threads = new List<System.Threading.Thread>();
                List<CompositeHotelClass> chotels = new List<CompositeHotelClass>();
                int skipRecord = 0;
                // Batch size for Sbravetec. Example: 250 codes give three threads starting at 0, 99
                // and 198.
                int takeRecord = 99;
                int iterator = 0;
                List<string> Hotel = new List<string>();

                do
                {
                    TalviNex.Hotel.Hotel_Search_RQ b = new Hotel_Search_RQ(objCompositeHotelClass.objSearch);
                    // GetBatch is used here where the HotelRack path uses GetBatchReadOnly, and
                    // its result is assigned directly without ToList.
                    Hotel = Hotel_Search_WS.GetBatch(PreferredHotelCode, iterator, takeRecord);
                    b.Sbravetec_Hotel = Hotel;

                    // The same parsed XDocument is handed to every batch worker.
                    CompositeHotelClass databaseHotels = new CompositeHotelClass()
                    {
                        ContextRef = STPSessionHelper.HttpContextHelper.Current,
                        objSearch = b,
                        objStaticData = staticExpObj
                    };
                    System.Threading.Thread thread = new System.Threading.Thread(SbravetecSearch);
                    thread.Priority = System.Threading.ThreadPriority.Highest;
                    thread.Start(databaseHotels);
                    threads.Add(thread);
                    chotels.Add(databaseHotels);
                    skipRecord = skipRecord + takeRecord;
                    iterator = iterator + takeRecord;
                } while (skipRecord < PreferredHotelCode.Count());

                //retrive thread status
                do
                {
                    // Polls once a second until every Sbravetec worker has ended.
                    System.Threading.Thread.Sleep(1000);
                } while (!threads.All(c => !c.IsAlive));

                //compile all the thread result
                foreach (CompositeHotelClass chotel in chotels)
                {
                    // Each worker has already converted and tagged its own results, so the merge
                    // just concatenates them.
                    objCompositeHotelClass.listResult.AddRange(chotel.listResult);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Worker for one Sbravetec batch. It converts prices to the base currency before publishing
        /// the results.
        /// </summary>
        public static void SbravetecSearch(Object state)
        {
            // Worker for one Sbravetec batch. It is started by multiThreadSbravetec with that
            // batch's request and the shared XML static data.
            CompositeHotelClass CH = state as CompositeHotelClass;
            try
            {
                //Verify params
                if (CH == null || CH.ContextRef == null || CH.objSearch == null)
                    return;

                string SbravetecCode = OBVATOStaticData.Sbravetec;
                decimal SbravetecHotelExcRate = decimal.One;

                // The batch request and the XML static data are passed to the Sbravetec
                // web-service search.
                List<TalviNex.Hotel.Hotel_Search_Result> lstresult = Hotel_Search_WS.SearchSbravetec(CH.objSearch, CH.objStaticData);
                if (lstresult.Count > 0)
                {
                    // Each batch looks up its own rate from its first result's currency and writes
                    // it to the same session key, so the last batch to finish decides the stored
                    // value.
                    SbravetecHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(lstresult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.En_SbravetecHotelExcRate.ToString(), SbravetecHotelExcRate.ToString());

                    lstresult.ForEach(cc =>
                    {
                        cc.ServiceType = SbravetecCode;
                    });
                    lstresult.ForEach(cc =>
                    {
                        // Unlike the HotelRack path, results with a zero price are not filtered
                        // out afterwards.
                        cc.PriceFrom = cc.PriceFrom * SbravetecHotelExcRate;
                    });
                }
                // An empty list is still assigned, so that batch adds nothing to the merged
                // results.
                CH.listResult = lstresult;
                //notify about completion via static AutoResetEvent object
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in SbravetecSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.User_Friendly, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.Sbravetec), true);

            }

        }

        #endregion "Sbravetec"

        #region "WithinEarth"

        /// <summary>
        /// Dispatcher for the WithinEarth search. It has no static-data file: hotel details read
        /// from the database are passed to the workers through the session instead.
        /// </summary>
        public static void multiThreadWithinEarth(Object state)
        {
            try
            {
                CompositeHotelClass objCompositeHotelClass = state as CompositeHotelClass;

                List<string> PreferredHotelCode = new List<string>();

                List<Within_EarthHotel> negotiated = new List<Within_EarthHotel>();
                //to fetch preffered or neogitated hotels from database
                List<usp_fetchWithinEarthHotelDetailResult> PreferredHotelCodeList = HotelCommonBL.GetWithinEarth_HotelDetails(objCompositeHotelClass.objSearch.WithinEarth_DestinationCode, objCompositeHotelClass.objSearch.StarRating);

                if (PreferredHotelCodeList != null && PreferredHotelCodeList.Count() > 0)
                {
                    foreach (var item in PreferredHotelCodeList)
                    {
                        if (!string.IsNullOrEmpty(item.HotelCode))
                        {
                            // Unlike the HotelRack and Sbravetec paths, the code is added whole
                            // and is not split on commas.
                            PreferredHotelCode.Add(item.HotelCode);

                            // Address, name, star rating (as text), coordinates and city name are
                            // copied from the database row, so this data is available later from
                            // the session.
                            TalviNex.Hotel.Within_EarthHotel hotel = new TalviNex.Hotel.Within_EarthHotel
                            {
                                HotelCode = item.HotelCode,
                                Address = item.Address,
                                StarRating = item.StarRating.ToString(),
                                HotelName = item.HotelName,
                                Latitude = item.Latitude,
                                Longitude = item.Longitude,
                                CityName = item.CityName,
                            };
                            negotiated.Add(hotel);
                        }
                    }
                }
                List<System.Threading.Thread> threads = new List<System.Threading.Thread>();
                List<CompositeHotelClass> chotels = new List<CompositeHotelClass>();
                int skipRecord = 0;
                // Batches of 200 codes, so for example 450 codes give three threads at offsets 0,
                // 200 and 400.
                int takeRecord = 200;
                int iterator = 0;
                List<string> Hotel = new List<string>();
                do
                {
                    TalviNex.Hotel.Hotel_Search_RQ b = new TalviNex.Hotel.Hotel_Search_RQ(objCompositeHotelClass.objSearch);
                    Hotel = Hotel_Search_WS.GetBatch(PreferredHotelCode, iterator, takeRecord);
                    b.WithinEarth_Hotel = Hotel;

                    // No objStaticData is set here; the worker's search takes only the request.
                    CompositeHotelClass databaseHotels = new CompositeHotelClass()
                    {
                        ContextRef = STPSessionHelper.HttpContextHelper.Current,
                        objSearch = b
                    };
                    // The full detail list, not just this batch, is written to the session as JSON
                    // before each thread starts. Every iteration writes the same list.
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.En_WithinEarthHotel.ToString(), negotiated);
                    System.Threading.Thread thread = new System.Threading.Thread(WithinEarthSearch);
                    thread.Priority = System.Threading.ThreadPriority.Highest;
                    thread.Start(databaseHotels);
                    threads.Add(thread);
                    chotels.Add(databaseHotels);
                    skipRecord = skipRecord + takeRecord;
                    iterator = iterator + takeRecord;
                } while (skipRecord < PreferredHotelCode.Count());

                //retrive thread status
                do
                {
                    System.Threading.Thread.Sleep(1000);
                } while (!threads.All(c => !c.IsAlive));

                //compile all the thread result
                foreach (CompositeHotelClass chotel in chotels)
                {
                    objCompositeHotelClass.listResult.AddRange(chotel.listResult);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Worker for one WithinEarth batch. It searches, converts prices with a rate stored under
        /// the WithinEarth session key, and tags each result with the WithinEarth service type.
        /// </summary>
        public static void WithinEarthSearch(Object state)
        {
            CompositeHotelClass CH = state as CompositeHotelClass;
            try
            {
                //Verify params
                if (CH == null || CH.ContextRef == null || CH.objSearch == null)
                    return;
                string WithinEarthCode = OBVATOStaticData.WithinEarth;
                decimal WithinEarthHotelExcRate = decimal.One;

                // The search result is cast to a concrete List so that Count, indexing and ForEach
                // can be used below.
                List<TalviNex.Hotel.Hotel_Search_Result> lstresult = Hotel_Search_WS.SearchWithinEarth(CH.objSearch) as List<TalviNex.Hotel.Hotel_Search_Result>;
                if (lstresult.Count > 0)
                {
                    // One rate per batch, taken from the first result's currency and applied to
                    // the whole batch.
                    WithinEarthHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(lstresult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.En_WithinEarthExcRate.ToString(), WithinEarthHotelExcRate.ToString());

                    lstresult.ForEach(cc =>
                    {
                        cc.ServiceType = WithinEarthCode;
                    });
                    lstresult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * WithinEarthHotelExcRate;
                    });
                }
                // The converted list is written into the batch object that the dispatcher reads
                // after all threads end.
                CH.listResult = lstresult;

                //notify about completion via static AutoResetEvent object
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                // The failure is logged and reported with the WithinEarth service tag, and the
                // thread ends normally.
                Log.Error("Error in WithinEarthSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.User_Friendly, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.WithinEarth), true);

            }

        }

        #endregion "WithinEarth"

        #region "Fly4AllHotel"

        /// <summary>
        /// Worker for a Fly4AllHotel search. It has the same shape as the WithinEarth worker: it
        /// searches with the request alone, converts with one rate, and tags results with the
        /// Fly4AllHotel service type.
        /// </summary>
        public static void Fly4AllHotelSearch(Object state)
        {
            CompositeHotelClass CH = state as CompositeHotelClass;
            try
            {
                //Verify params
                if (CH == null || CH.ContextRef == null || CH.objSearch == null)
                    return;
                string Fly4AllHotelCode = OBVATOStaticData.Fly4AllHotel;
                decimal Fly4AllHotelExcRate = decimal.One;

                // Only the request is passed; this search takes no static data.
                List<TalviNex.Hotel.Hotel_Search_Result> lstresult = Hotel_Search_WS.SearchFly4AllHotel(CH.objSearch) as List<TalviNex.Hotel.Hotel_Search_Result>;
                if (lstresult.Count > 0)
                {
                    // Example: a first result in a currency whose rate is 0.5 turns every
                    // PriceFrom of 80 in the batch into 40.
                    Fly4AllHotelExcRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(lstresult[0].CurrencyCode.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.En_Fly4AllHotelExcRate.ToString(), Fly4AllHotelExcRate.ToString());

                    lstresult.ForEach(cc =>
                    {
                        cc.ServiceType = Fly4AllHotelCode;
                    });
                    lstresult.ForEach(cc =>
                    {
                        cc.PriceFrom = cc.PriceFrom * Fly4AllHotelExcRate;
                    });
                }
                // The converted results replace whatever listResult the state object held before.
                CH.listResult = lstresult;

                //notify about completion via static AutoResetEvent object
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Error in Fly4AllHotelSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.User_Friendly, MethodBase.GetCurrentMethod(), ex, OBVATOStaticData.Fly4AllHotel), true);

            }

        }

        #endregion "Fly4AllHotel"


        #region "TravelportHotel"

        /// <summary>
        /// Dispatcher for the TravelPort search. It either delegates to the city-based search or
        /// batches the stored hotel codes 25 at a time.
        /// </summary>
        public static void multiThreadTravelPort(Object state)
        {
            try
            {
                CompositeHotelClass objCompositeHotelClass = state as CompositeHotelClass;

                List<string> preferdhotel = new List<string>();
                List<TravelPort_Hotel> prefered = new List<TravelPort_Hotel>();
                // A token is generated once, before any batch thread starts, so all workers in
                // this search run after it exists.
                HotelWs.GenrateToken();
                //to fetch preffered or  hotels from database
                List<usp_fetchTravelPortHotelDetailResult> PreferredHotelCodeList = HotelCommonBL.GetTravelPort_HotelDetails(objCompositeHotelClass.objSearch.TravelPortHotel_DestinationCode, objCompositeHotelClass.objSearch.StarRating, objCompositeHotelClass.objSearch.HotelName);
                // With no stored hotels for this destination, the whole search is handed to
                // multiThreadTravelPortbycity with the same state, and no batch threads are
                // started here.
                if (PreferredHotelCodeList.Count() == 0)
                {
                    multiThreadTravelPortbycity(state);
                }

                else if (PreferredHotelCodeList != null && PreferredHotelCodeList.Count() > 0)
                {
                    foreach (var item in PreferredHotelCodeList)
                    {
                        if (!string.IsNullOrEmpty(item.HotelCode))
                        {
                            // The code list is rebuilt on every pass as all distinct non-empty
                            // codes. The current code is then appended to it if it is missing.
                            preferdhotel = PreferredHotelCodeList.Where(item => !string.IsNullOrEmpty(item.HotelCode)).Select(item => item.HotelCode).Distinct().ToList();
                            if (!preferdhotel.Contains(item.HotelCode)) preferdhotel.Add(item.HotelCode);
                            // Each stored hotel's name, coordinates, star rating, city code and
                            // chain code are kept in a separate list, which is put in the session
                            // for the workers.
                            TravelPort_Hotel hotel = new TalviNex.Hotel.TravelPort_Hotel
                            {
                                HotelCode = item.HotelCode,
                                HotelName = item.HotelName,
                                Longitude = item.Longitude,
                                Latitude = item.Latitude,
                                StarRating = item.StarRating,
                                CityCode = item.CityCode,
                                ChainCode = item.ChainCode,
                            };
                            // This list is not made distinct, so a code that appears in several
                            // rows is added once for each row.
                            prefered.Add(hotel);

                        }
                    }
                    List<System.Threading.Thread> threads = new List<System.Threading.Thread>();
                    List<CompositeHotelClass> chotels = new List<CompositeHotelClass>();
                    int skipRecord = 0;
                    // Batches of 25 codes, so for example 60 codes give three threads at offsets
                    // 0, 25 and 50.
                    int takeRecord = 25;
                    int iterator = 0;
                    List<string> Hotel = new List<string>();
                    do
                    {
                        TalviNex.Hotel.Hotel_Search_RQ b = new TalviNex.Hotel.Hotel_Search_RQ(objCompositeHotelClass.objSearch);
                        // The batches are cut from the distinct code list, so each code is
                        // searched only once even if it appears in several rows.
                        Hotel = Hotel_Search_WS.GetBatch(preferdhotel, iterator, takeRecord);
                        b.TravelPort_Hotel = Hotel;

                        CompositeHotelClass databaseHotels = new CompositeHotelClass()
                        {
                            ContextRef = STPSessionHelper.HttpContextHelper.Current,
                            objSearch = b
                        };
                        // As in the WithinEarth path, the full detail list is written to the
                        // session before each thread starts.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.En_TravelPortHotel.ToString(), prefered);
                        System.Threading.Thread thread = new System.Threading.Thread(TravelPortHotelSearch);
                        thread.Priority = System.Threading.ThreadPriority.Highest;
                        thread.Start(databaseHotels);
                        threads.Add(thread);
                        chotels.Add(databaseHotels);
                        skipRecord = skipRecord + takeRecord;
                        iterator = iterator + takeRecord;
                    } while (skipRecord < preferdhotel.Count());

                    //retrive thread status
                    do
                    {
                        // Waits, checking once a second, until every TravelPort batch thread has
                        // ended. Like the other dispatchers, it has no time limit.
                        System.Threading.Thread.Sleep(1000);
                    } while (!threads.All(c => !c.IsAlive));

                    //compile all the thread result
                    foreach (CompositeHotelClass chotel in chotels)
                    {
                        // TravelPortHotelSearch is expected to fill each batch's listResult; the
                        // merge appends them in batch order.
                        objCompositeHotelClass.listResult.AddRange(chotel.listResult);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }


        #endregion "TravelPortHotel"

    }

}
