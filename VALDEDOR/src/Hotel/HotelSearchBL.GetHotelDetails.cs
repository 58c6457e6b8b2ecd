/*
 * Fetches room and rate details for the selected hotel and leaves the priced result in the session
 * entry Rooms_Hotel. It reads on/off flags from shared settings and then takes one of three
 * routes. The first runs room searches for several suppliers at once on worker threads and merges
 * their results; this needs the Giata_Status flag on, more than one matching search result, and a
 * qualifying user group. The second calls the one supplier routine whose code matches
 * CurrentServiceCode, and the third builds rooms locally for manual and data-entry hotels. All
 * routes meet at one label, where original prices are recorded, service, sub-agent and VAT amounts
 * are worked into each rate and night, and amenity icons are attached. Session is the shared
 * state: search results, user group, VAT settings and an "amount" entry are read from it, and
 * Rooms_Hotel is written several times, so ApplyServiceFee2 must run after the write it reads.
 */
using System.Collections.Generic;
using System.Linq;
using TalviNex;
using System;
using System.Threading;
using ZentaVik;
using System.Reflection;
using TalviNex.Hotel;
using STPSessionHelper;
using ObbeMex;
using ObbeMex.Hotel;
using TalviNex.Model;
using MELTAFEN.Models;
using System.Security;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// Takes the search request and, optionally, the search results that carry the selected
        /// hotel across suppliers. Nothing is returned; the output is the Rooms_Hotel session
        /// entry. Passing null, or a list with a single item, keeps the request off the
        /// multi-supplier path, because that path needs more than one entry.
        /// </summary>
        public static void GetHotelDetails(Hotel_Search_RQ objHotel_Search_RQ, List<Hotel_Search_Result> Giata_ObjHotel_Search_Result = null)
        {
            // Every step sits inside this try, so failures in settings parsing, session reads,
            // supplier calls and the price loops all end in the catch at the bottom. That catch
            // logs and rethrows. The inner catches of the two local branches wrap once, and the
            // outer catch wraps their exception a second time.
            try
            {
                // Starts as an empty result. Only the merged multi-supplier search and the three
                // supplier branches that keep a return value replace it. After skipRoomsData, the
                // merged post-processing runs only when its hotel_RoomDetail_Results has more than
                // one entry. In every other case the rooms are reloaded from session instead.
                Hotel_RoomDetail_Result objHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                // A supplier counts as on only when its setting parses to exactly 1. A missing or
                // empty setting takes a default: "1" for this first flag, so it is on unless
                // configured otherwise, and "0" for every later one. A value such as 2 counts as
                // off, because the branches compare with == 1. A non-numeric value makes
                // Convert.ToInt32 throw FormatException before any supplier is called, and the
                // outer catch wraps it.
                int dotwStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DOTW_IsActive")) ? "1" : ObbeMex.Shared.Value("DOTW_IsActive"));
                int gtaStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GTA_IsActive")) ? "0" : ObbeMex.Shared.Value("GTA_IsActive"));
                int lohStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LOH_IsActive")) ? "0" : ObbeMex.Shared.Value("LOH_IsActive"));
                int wtsStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("WTS_IsActive")) ? "0" : ObbeMex.Shared.Value("WTS_IsActive"));
                int elpStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ELP_IsActive")) ? "0" : ObbeMex.Shared.Value("ELP_IsActive"));
                int sabreHotelStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("SabreHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("SabreHotel_IsActive"));
                int TwentyFour_Seven_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("24x7_IsActive")) ? "0" : ObbeMex.Shared.Value("24x7_IsActive"));
                int YalagoStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Yalago_IsActive")) ? "0" : ObbeMex.Shared.Value("Yalago_IsActive"));
                int ViaCom_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ViaCom_IsActive")) ? "0" : ObbeMex.Shared.Value("ViaCom_IsActive"));
                int strTBOHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TBOHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("TBOHotel_IsActive"));
                int strHotelBeds_Isactive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HotelBeds_Isactive")) ? "0" : ObbeMex.Shared.Value("HotelBeds_Isactive"));
                int strTeamAmerica_Isactive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TeamAmerica_Isactive")) ? "0" : ObbeMex.Shared.Value("TeamAmerica_Isactive"));
                int strHooJooZat_Isactive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HooJooZat_Isactive")) ? "0" : ObbeMex.Shared.Value("HooJooZat_Isactive"));
                int BookingStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Booking_IsActive")) ? "0" : ObbeMex.Shared.Value("Booking_IsActive"));
                int GTEStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GTE_IsActive")) ? "0" : ObbeMex.Shared.Value("GTE_IsActive"));
                int RestelStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Restel_IsActive")) ? "0" : ObbeMex.Shared.Value("Restel_IsActive"));
                int W2MStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("W2M_IsActive")) ? "0" : ObbeMex.Shared.Value("W2M_IsActive"));
                int IrixStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Irix_IsActive")) ? "0" : ObbeMex.Shared.Value("Irix_IsActive"));
                // The manual flag only opens its branch when the request is also not marked
                // IsDataEntry_Hotel; data-entry requests are left for the separate data-entry
                // branch.
                int Manual_HotelStatus = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelsell_IsActive")) ? "0" : ObbeMex.Shared.Value("Hotelsell_IsActive"));
                int RatesPro_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RatesPro_IsActive")) ? "0" : ObbeMex.Shared.Value("RatesPro_IsActive"));
                int DWT_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DWT_IsActive")) ? "0" : ObbeMex.Shared.Value("DWT_IsActive"));
                int STPHotel_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("STPHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("STPHotel_IsActive"));
                int TravelGateX_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelGateX_IsActive")) ? "0" : ObbeMex.Shared.Value("TravelGateX_IsActive"));
                int Multireisen_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("MultireisenHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("MultireisenHotel_IsActive"));
                int IrixHotel_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("IrixHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("IrixHotel_IsActive"));
                // Opens the data-entry branch, which is selected by IsDataEntry_Hotel alone and
                // not by a service code.
                int Data_Entry_Manual_Hotel_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DataEntry_ManualHotel")) ? "0" : ObbeMex.Shared.Value("DataEntry_ManualHotel"));
                int RezLive_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RezLive_IsActive")) ? "0" : ObbeMex.Shared.Value("RezLive_IsActive"));
                int Expedia_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Expedia_IsActive")) ? "0" : ObbeMex.Shared.Value("Expedia_IsActive"));
                int DidaTravel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DidaTravel_IsActive")) ? "0" : ObbeMex.Shared.Value("DidaTravel_IsActive"));
                int ITrip_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("ITrip_IsActive")) ? "0" : ObbeMex.Shared.Value("ITrip_IsActive"));
                int Hotelaat_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Hotelaat_IsActive")) ? "0" : ObbeMex.Shared.Value("Hotelaat_IsActive"));
                int Bondai_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Bondai_IsActive")) ? "0" : ObbeMex.Shared.Value("Bondai_IsActive"));
                int Tripathon_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Tripathon_IsActive")) ? "0" : ObbeMex.Shared.Value("Tripathon_IsActive"));
                int HotelRack_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("HotelRack_IsActive")) ? "0" : ObbeMex.Shared.Value("HotelRack_IsActive"));
                int RateHawk_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RateHawk_IsActive")) ? "0" : ObbeMex.Shared.Value("RateHawk_IsActive"));
                int Sbravetec_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Sbravetec_IsActive")) ? "0" : ObbeMex.Shared.Value("Sbravetec_IsActive"));
                int strWithinEarth_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("WithinEarth_IsActive")) ? "0" : ObbeMex.Shared.Value("WithinEarth_IsActive"));
                int Fly4All_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Fly4AllHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("Fly4AllHotel_IsActive"));
                // Gates both the parallel multi-supplier search and the merged post-processing
                // after skipRoomsData. With this flag at 0, every request goes through the
                // single-supplier chain.
                int Giata_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Giata_IsActive")) ? "0" : ObbeMex.Shared.Value("Giata_IsActive"));
                int TravelPort_Status = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPortHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("TravelPortHotel_IsActive"));
                int RateTiger_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("RateTiger_IsActive")) ? "0" : ObbeMex.Shared.Value("RateTiger_IsActive"));
                int Lemonde_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Lemonde_IsActive")) ? "0" : ObbeMex.Shared.Value("Lemonde_IsActive"));
                int GRN_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("GRN_IsActive")) ? "0" : ObbeMex.Shared.Value("GRN_IsActive"));
                int Almosafer_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Almosafer_IsActive")) ? "0" : ObbeMex.Shared.Value("Almosafer_IsActive"));
                int Ibyta_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Ibyta_IsActive")) ? "0" : ObbeMex.Shared.Value("Ibyta_IsActive"));
                // Besides widening which user groups may use the merged path, this flag decides
                // whether later suppliers' room types are appended to the first supplier's rooms
                // during merging.
                int Giata_IsDisplayRowWiseRoom = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Giata_IsDisplayRowWiseRoom")) ? "0" : ObbeMex.Shared.Value("Giata_IsDisplayRowWiseRoom"));

                // Codes compared with objHotel_Search_RQ.CurrentServiceCode to pick one supplier
                // branch. A branch runs only when its code matches and its flag above is 1. If two
                // of these statics held the same code, the earlier branch in the chain would win.
                string strTBOCode = OBVATOStaticData.TBOCode,
                    strDotwCode = OBVATOStaticData.DOTWCode,
                    strGTACode = OBVATOStaticData.GTACode,
                    strLOHCode = OBVATOStaticData.LOHCode,
                    strGTECode = OBVATOStaticData.GTECode,
                    strW2MCode = OBVATOStaticData.W2MCode,
                    strWTSCode = OBVATOStaticData.WTSCode,
                    strELPCode = OBVATOStaticData.ELPCode,
                    strSABRECode = OBVATOStaticData.SABRECode,
                    str24x7Code = OBVATOStaticData._24x7Code,
                    strYalagoCode = OBVATOStaticData.YalagoCode,
                    strViaComCode = OBVATOStaticData.ViaComCode,
                    strHotelBeds = OBVATOStaticData.HotelBeds,
                    strTeamAmerica = OBVATOStaticData.TeamAmerica,
                    strHooJooZat = OBVATOStaticData.HooJooZat,
                    strBooking = OBVATOStaticData.Booking,
                    strRestel = OBVATOStaticData.Restel,
                    strIrixCode = OBVATOStaticData.IrixCode,
                    strManualBooking_Hotel = OBVATOStaticData.ManualBooking_Hotel,
                    strRatesPro = OBVATOStaticData.RatesPro,
                    strDWT = OBVATOStaticData.DWT,
                    strSTPHotel = OBVATOStaticData.OBVATOHotel,
                    strTravelGateX = OBVATOStaticData.TravelGateX,
                    strMultireisenHotel = OBVATOStaticData.MultireisenHotel,
                    strIrixHotel = OBVATOStaticData.IrixHotel,
                    strRezLive = OBVATOStaticData.RezLive,
                    strExpedia = OBVATOStaticData.Expedia,
                    strDidaTravel = OBVATOStaticData.DidaTravel,
                    strITrip = OBVATOStaticData.ITrip,
                    strHotelaat = OBVATOStaticData.Hotelaat,
                    strBondai = OBVATOStaticData.Bondai,
                    strTripathon = OBVATOStaticData.Tripathon,
                    strHotelRack = OBVATOStaticData.HotelRack,
                    strRateHawk = OBVATOStaticData.RateHawk,
                    strSbravetec = OBVATOStaticData.Sbravetec,
                    strWithinEarth = OBVATOStaticData.WithinEarth,
                    strFly4Alll = OBVATOStaticData.Fly4AllHotel,
                    strTravelPort = OBVATOStaticData.TravelPortHotel,
                    strRateTiger = OBVATOStaticData.RateTiger,
                    strLemonde = OBVATOStaticData.Lemonde,
                    strGRN = OBVATOStaticData.GRN,
                    strAlmosafer = OBVATOStaticData.Almosafer,
                    strIbyta = OBVATOStaticData.Ibyta;

                // dt holds the session key in use. Each read or write turns the enum value into
                // its name with ToString, and dt is reassigned before every session access below.
                En_Session dt;
                // The user group's GroupType decides access to the merged path. It is dereferenced
                // only inside the Giata_Status checks, so a missing group matters only when that
                // flag is on and the multi-supplier condition holds.
                UserGroup objUserMaster = SessionHelper.GetObjectFromJson<UserGroup>((dt = En_Session.UserGroup).ToString());
                // Entry to the multi-supplier path. The flag must be 1 and the caller must pass at
                // least two search results, for example the same hotel from two suppliers. With a
                // single result Count > 1 is false, and the request goes to the single-supplier
                // chain even when the flag is on.
                if (Giata_Status == 1 && Giata_ObjHotel_Search_Result != null && Giata_ObjHotel_Search_Result.Count > 1)
                {
                    // Groups TAC and TAM always qualify. Any other group except WLK qualifies only
                    // when Giata_IsDisplayRowWiseRoom is 1, and WLK never does. A group that does
                    // not qualify falls through to the single-supplier chain, which is driven by
                    // CurrentServiceCode.
                    if (objUserMaster.GroupType == "TAC" || objUserMaster.GroupType == "TAM" || (objUserMaster.GroupType != "WLK" && Giata_IsDisplayRowWiseRoom == 1))
                    {
                        // The merged result; its hotel_RoomDetail_Results gets one entry per
                        // supplier found in the search results, filled from each supplier's
                        // CompositeHotelClass after the threads end.
                        Hotel_RoomDetail_Result objgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result DOTWobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result HotelRackobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result RezLiveobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result TBOobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result IbytaobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();
                        Hotel_RoomDetail_Result TravelPortHotelobjgiataHotel_RoomDetail_Result = new Hotel_RoomDetail_Result();

                        // Each supplier has its own CompositeHotelClass, so its listRoomResult
                        // stays apart from the others. All of them reference the same request
                        // object and the current HTTP context.
                        CompositeHotelClass DOTWCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };
                        CompositeHotelClass HotelRackCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };
                        CompositeHotelClass RezLiveCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };
                        CompositeHotelClass TBOCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };

                        CompositeHotelClass IbytaCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };

                        CompositeHotelClass TravelPortHotelCompositeHotel = new CompositeHotelClass
                        {
                            ContextRef = HttpContextHelper.Current,
                            objSearch = objHotel_Search_RQ
                        };

                        // A thread is created for each of the six suppliers up front, but it is
                        // started only when a search result names that supplier. An unstarted
                        // Thread reports IsAlive as false, so the wait loop below can test all six
                        // without tracking which ones ran.
                        Thread DOTWThread = new Thread(DotwRoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        // The presence test is String.Contains on ServiceType, so a result whose
                        // ServiceType holds the enum name anywhere counts as that supplier. A null
                        // ServiceType would throw here. The same tests are repeated when
                        // collecting results, so the two sets must stay in step.
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.DOTW.ToString())))
                        {
                            DOTWThread.Start(DOTWCompositeHotel);

                            // After each start the calling thread pauses two seconds before
                            // checking the next supplier. With all six suppliers present, the
                            // starts alone take 12 seconds; with two present, they take 4 seconds
                            // before polling begins.
                            Thread.Sleep(2000);
                        }
                        Thread HotelRackThread = new Thread(HotelRackRoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.HotelRack.ToString())))
                        {
                            HotelRackThread.Start(HotelRackCompositeHotel);

                            Thread.Sleep(2000);
                        }
                        Thread RezLiveThread = new Thread(RezLiveRoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.RezLive.ToString())))
                        {
                            RezLiveThread.Start(RezLiveCompositeHotel);

                            Thread.Sleep(2000);
                        }
                        Thread TBOThread = new Thread(TBORoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.TBO.ToString())))
                        {
                            TBOThread.Start(TBOCompositeHotel);

                            Thread.Sleep(2000);
                        }
                        Thread IbytaThread = new Thread(IbytaRoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.Ibyta.ToString())))
                        {
                            IbytaThread.Start(IbytaCompositeHotel);

                            Thread.Sleep(2000);
                        }
                        Thread TravelPortHotelThread = new Thread(TravelPortHotelRoomSearch)
                        {
                            Priority = ThreadPriority.Highest
                        };
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.TravelPort.ToString())))
                        {
                            TravelPortHotelThread.Start(TravelPortHotelCompositeHotel);
                            Thread.Sleep(2000);
                        }
                        // Waits until every started thread has finished, checking once a second,
                        // and slapse counts the checks. The do-while sleeps at least once, so even
                        // with nothing started the wait is one second. The loop has no upper
                        // bound, so it lasts as long as the slowest started thread.
                        int slapse = 0;
                        do
                        {
                            Thread.Sleep(1000);
                            slapse++;
                        } while (DOTWThread.IsAlive || HotelRackThread.IsAlive || RezLiveThread.IsAlive || TBOThread.IsAlive
                        || IbytaThread.IsAlive || TravelPortHotelThread.IsAlive);


                        // Results are added in the fixed order of the checks below, not in the
                        // order the threads finish. Index 0 is therefore the first supplier
                        // present in this sequence, and that entry becomes the base for the merged
                        // HotelDetail and RoomList after skipRoomsData.
                        objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results = new List<Hotel_RoomDetail_Result>();
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.DOTW.ToString())))
                        {
                            // listRoomResult is read only here, after the wait loop has seen every
                            // started thread end.
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(DOTWCompositeHotel.listRoomResult);
                        }
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.HotelRack.ToString())))
                        {
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(HotelRackCompositeHotel.listRoomResult);
                        }
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.RezLive.ToString())))
                        {
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(RezLiveCompositeHotel.listRoomResult);
                        }
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.TBO.ToString())))
                        {
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(TBOCompositeHotel.listRoomResult);
                        }
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.Ibyta.ToString())))
                        {
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(IbytaCompositeHotel.listRoomResult);
                        }
                        if (Giata_ObjHotel_Search_Result.Any(c => c.ServiceType.Contains(En_HotelSupplier.TravelPort.ToString())))
                        {
                            objgiataHotel_RoomDetail_Result.hotel_RoomDetail_Results.Add(TravelPortHotelCompositeHotel.listRoomResult);
                        }

                        // Replaces the outer result and jumps past the single-supplier chain, so
                        // no CurrentServiceCode branch runs for this request. If several search
                        // results all name the same supplier, the list holds one entry. That entry
                        // fails the Count > 1 test after skipRoomsData, and the rooms are reloaded
                        // from session instead.
                        objHotel_RoomDetail_Result = objgiataHotel_RoomDetail_Result;
                        goto skipRoomsData;
                    }
                }

                // Holds rooms built locally by the manual and data-entry branches. Each of those
                // branches starts from a fresh object, fills it, and stores it in session as
                // Rooms_Hotel.
                Hotel_RoomDetail_Result emptySupplierData = new Hotel_RoomDetail_Result();
                // The branches are tested in order, and only the first whose flag is 1 and whose
                // code matches CurrentServiceCode runs. If none match, nothing is fetched, and
                // post-processing works on whatever Rooms_Hotel already holds.
                if (dotwStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strDotwCode)
                {
                    // One of three branches that keep the returned value; the other two are
                    // further down. The value matters only if its hotel_RoomDetail_Results has
                    // more than one entry. Otherwise post-processing reloads Rooms_Hotel from
                    // session and prices that.
                    objHotel_RoomDetail_Result = Hotel_GetRoomsWS.GetRooms(objHotel_Search_RQ);
                }
                else if (gtaStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strGTACode)
                {
                    // The call's return, if any, is not kept here. Post-processing reads the rooms
                    // back from Rooms_Hotel, so pricing sees only what that session entry holds
                    // after the call.
                    Hotel_GetRoomsWS.GTA_GetRooms(objHotel_Search_RQ);
                }
                else if (lohStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strLOHCode)
                {
                    Hotel_GetRoomsWS.LOH_GetRoomsv2(objHotel_Search_RQ);
                }
                else if (GTEStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strGTECode)
                {
                    Hotel_GetRoomsWS.GTE_GetRooms(objHotel_Search_RQ);
                }
                else if (W2MStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strW2MCode)
                {
                    Hotel_GetRoomsWS.W2M_GetRooms(objHotel_Search_RQ);
                }
                else if (wtsStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strWTSCode)
                {
                    Hotel_GetRoomsWS.WTS_GetRooms(objHotel_Search_RQ);
                }
                else if (elpStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strELPCode)
                {
                    Hotel_GetRoomsWS.ELP_GetRooms(objHotel_Search_RQ);
                }
                else if (sabreHotelStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strSABRECode)
                {
                    Hotel_GetRoomsWS.Sabre_GetRooms(objHotel_Search_RQ, false);
                }
                else if (TwentyFour_Seven_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == str24x7Code)
                {
                    Hotel_GetRoomsWS._24x7_GetRooms(objHotel_Search_RQ);
                }
                else if (YalagoStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strYalagoCode)
                {
                    Hotel_GetRoomsWS.Yalago_GetRooms(objHotel_Search_RQ);
                }
                else if (ViaCom_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strViaComCode)
                {
                    Hotel_GetRoomsWS.ViaCom_GetRooms(objHotel_Search_RQ);
                }
                else if (strTBOHotel_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strTBOCode)
                {
                    Hotel_GetRoomsWS.TBO_GetRooms(objHotel_Search_RQ);
                }
                else if (strHotelBeds_Isactive == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelBeds)
                {
                    Hotel_GetRoomsWS.HotelBeds_GetRooms(objHotel_Search_RQ);
                }
                else if (strTeamAmerica_Isactive == 1 && objHotel_Search_RQ.CurrentServiceCode == strTeamAmerica)
                {
                    Hotel_GetRoomsWS.TeamAmerica_GetRooms(objHotel_Search_RQ);
                }
                else if (strHooJooZat_Isactive == 1 && objHotel_Search_RQ.CurrentServiceCode == strHooJooZat)
                {
                    Hotel_GetRoomsWS.HooJooZat_GetRooms(objHotel_Search_RQ);
                }
                else if (BookingStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strBooking)
                {
                    Hotel_GetRoomsWS.Booking_GetRooms(objHotel_Search_RQ);
                }
                else if (RestelStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strRestel)
                {
                    Hotel_GetRoomsWS.Restel_GetRooms(objHotel_Search_RQ);
                }
                else if (IrixStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strIrixCode)
                {
                    Hotel_GetRoomsWS.Irix_GetRooms(objHotel_Search_RQ);
                }
                else if (Manual_HotelStatus == 1 && objHotel_Search_RQ.CurrentServiceCode == strManualBooking_Hotel && !objHotel_Search_RQ.IsDataEntry_Hotel)
                {
                    emptySupplierData = new Hotel_RoomDetail_Result();
                    dt = En_Session.Results_Hotel;
                    List<Hotel_Search_Result> Hotel_Search_Result = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(dt.ToString());
                    // Hotel details come from the search results cached in session and are picked
                    // by Selected_HotelCode. FirstOrDefault gives null when no result carries that
                    // code, which leaves HotelDetail null.
                    emptySupplierData.HotelDetail = Hotel_Search_Result.Where(a => a.HotelCode == objHotel_Search_RQ.Selected_HotelCode).FirstOrDefault();

                    //For Children
                    try
                    {
                        int MaxCHildAge = 0;
                        // Each requested room gets its own lookup. The oldest child's age is
                        // passed along, for example children aged 4 and 9 give 9. Max is called
                        // only when the list has entries, because Max on an empty sequence throws.
                        for (int p = 0; p < objHotel_Search_RQ.RoomDetail.Count; p++)
                        {
                            if (objHotel_Search_RQ.RoomDetail[p].ChildList != null && objHotel_Search_RQ.RoomDetail[p].ChildList.Count() > 0)
                            {
                                MaxCHildAge = objHotel_Search_RQ.RoomDetail[p].ChildList.Max(r => r.Age);
                            }
                            // Returns one row per room option matching this occupancy and stay,
                            // and each row becomes one RoomType with a single RateBasis. An empty
                            // list still adds the room to RoomList, but without room types.
                            List<Sp_FetchManualBookingRoomDetails_Result> emptyRooms = HotelCommonBL.sp_FetchManualBookingRoomDetails(objHotel_Search_RQ.Selected_HotelCode, objHotel_Search_RQ.CheckInDate, objHotel_Search_RQ.CheckOutDate, objHotel_Search_RQ.RoomDetail[p].NumberOfAdult, objHotel_Search_RQ.RoomDetail[p].NumberOfChild, MaxCHildAge);
                            // RoomId is the room's position in the request, so rooms keep the
                            // order and index of objHotel_Search_RQ.RoomDetail. Post-processing
                            // later copies adult and child counts back by that same index.
                            RoomDetail RoomId = new RoomDetail
                            {
                                RoomId = Convert.ToInt16(p)
                            };
                            // Rate ids restart at 0 for each room and rise by one per row; three
                            // rows give rates 0, 1 and 2. An id is therefore unique only within
                            // its room.
                            short rateBasisId = 0;
                            foreach (var emptyRoom in emptyRooms)
                            {
                                decimal HotelRoomDayPriceAmount = 0;
                                RateBasis rateBasis = new RateBasis();
                                RoomId.NumberOfAdult = objHotel_Search_RQ.RoomDetail[p].NumberOfAdult;
                                RoomId.NumberOfChild = objHotel_Search_RQ.RoomDetail[p].NumberOfChild;
                                RoomId.Description = "";
                                RoomType roomType = new RoomType();
                                roomType.RoomTypeName = emptyRoom.RoomDisplayName;
                                // The pricing row id becomes the room type code and the room id
                                // becomes the purchase token, both as strings. The nightly price
                                // lookup below uses the same pricing id.
                                roomType.RoomTypeCode = Convert.ToString(emptyRoom.RoomPricingId);
                                roomType.RoomPurchaseToken = Convert.ToString(emptyRoom.HotelRoomId);
                                roomType.HotelManual_AllowOnHoldBooking = Convert.ToBoolean(emptyRoom.IsAllowOnHoldBooking);
                                rateBasis.Id = Convert.ToInt16(rateBasisId);
                                rateBasis.RateBasisId = rateBasisId;
                                rateBasis.RateBasisName = emptyRoom.MealPlan;
                                // A missing refund policy becomes an empty string, so TariffNotes
                                // on manual rooms is never null.
                                rateBasis.TariffNotes = emptyRoom.RefundPolicy == null ? "" : emptyRoom.RefundPolicy;

                                // Fetches the per-night prices for this pricing row across the
                                // stay. Each row adds a DayPrice and adds its price to the running
                                // total, creating the list on first use. A rate with no rows gets
                                // no day prices, so the per-night fee and VAT steps later skip it.
                                List<Sp_DateWise_RoomPrice_Result> emptyRoom_Day_Price = HotelCommonBL.sp_DateWise_RoomPrice(Convert.ToInt32(emptyRoom.RoomPricingId), objHotel_Search_RQ.CheckInDate, objHotel_Search_RQ.CheckOutDate);
                                if (emptyRoom_Day_Price != null)
                                {
                                    foreach (var emptyRoomDayPrice in emptyRoom_Day_Price)
                                    {
                                        DayPrice dayPrice = new DayPrice();
                                        dayPrice.Date = Convert.ToString(emptyRoomDayPrice.fromdate);
                                        dayPrice.DatePrice = Convert.ToDecimal(emptyRoomDayPrice.Price);
                                        HotelRoomDayPriceAmount = HotelRoomDayPriceAmount + Convert.ToDecimal(emptyRoomDayPrice.Price);
                                        if (rateBasis.DayPrice_List == null) { rateBasis.DayPrice_List = new List<DayPrice>(); }
                                        rateBasis.DayPrice_List.Add(dayPrice);
                                    }
                                }

                                // A zero total, from no rows, a null list or all-zero prices,
                                // falls back to the flat amount times the night count; Amount 80
                                // over 3 nights gives 240. Otherwise the summed nights are used;
                                // 80, 90 and 100 give 270. Price and NetPrice start out equal.
                                if (HotelRoomDayPriceAmount == 0)
                                {
                                    rateBasis.Price = Convert.ToDecimal((emptyRoom.Amount * objHotel_Search_RQ.Night));
                                    rateBasis.NetPrice = Convert.ToDecimal((emptyRoom.Amount * objHotel_Search_RQ.Night));
                                }
                                else
                                {
                                    rateBasis.Price = HotelRoomDayPriceAmount;
                                    rateBasis.NetPrice = HotelRoomDayPriceAmount;
                                }

                                if (roomType.RateBasisList == null) { roomType.RateBasisList = new List<RateBasis>(); }
                                roomType.RateBasisList.Add(rateBasis);
                                // Moving on after the add keeps the next row's rate id one above
                                // this one's.
                                rateBasisId++;
                                if (RoomId.RoomTypeList == null) { RoomId.RoomTypeList = new List<RoomType>(); }
                                RoomId.RoomTypeList.Add(roomType);
                            }
                            // The room joins RoomList only after all its rows are processed, so
                            // rooms stay in request order.
                            if (emptySupplierData.RoomList == null) { emptySupplierData.RoomList = new List<RoomDetail>(); }
                            emptySupplierData.RoomList.Add(RoomId);
                        }

                        // Writes the built rooms to Rooms_Hotel and leaves the chain.
                        // objHotel_RoomDetail_Result was not replaced on this path, so
                        // post-processing reloads these rooms from session.
                        dt = En_Session.Rooms_Hotel;
                        SessionHelper.SetObjectAsJson(dt.ToString(), emptySupplierData);
                        goto skipRoomsData;
                    }
                    catch (Exception ex)
                    {
                        // Failures while building manual rooms are wrapped with the manual-hotel
                        // provider tag; the outer catch then logs the wrapped exception and wraps
                        // it again.
                        throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessAccessLayer, MethodBase.GetCurrentMethod(), ex, En_Provider.ManualBooking_Hotel.ToString()));
                    }
                }
                else if (RatesPro_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strRatesPro)
                {
                    Hotel_GetRoomsWS.RatesPro_GetRooms(objHotel_Search_RQ);
                }
                else if (DWT_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strDWT)
                {
                    Hotel_GetRoomsWS.DWT_GetRooms(objHotel_Search_RQ);
                }
                else if (STPHotel_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strSTPHotel)
                {
                    Hotel_GetRoomsWS.STPHotel_GetRooms(objHotel_Search_RQ);
                }
                else if (TravelGateX_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strTravelGateX)
                {
                    Hotel_GetRoomsWS.TravelGateX_GetRooms(objHotel_Search_RQ);
                }
                else if (Multireisen_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strMultireisenHotel)
                {
                    Hotel_GetRoomsWS.Multireisen_GetRooms(objHotel_Search_RQ);
                }
                else if (IrixHotel_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strIrixHotel)
                {
                    Hotel_GetRoomsWS.IrixHotel_GetRooms(objHotel_Search_RQ);
                }
                else if (Data_Entry_Manual_Hotel_Status == 1 && objHotel_Search_RQ.IsDataEntry_Hotel)
                {
                    emptySupplierData = new Hotel_RoomDetail_Result();
                    dt = En_Session.Results_Hotel;
                    List<Hotel_Search_Result> Hotel_Search_Result = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(dt.ToString());
                    emptySupplierData.HotelDetail = Hotel_Search_Result.Where(a => a.HotelCode == objHotel_Search_RQ.Selected_HotelCode).FirstOrDefault();

                    try
                    {
                        // Every room gets the same room type and the same price: HotelRoomType as
                        // both name and code, and Total as both price and net price. For example,
                        // two rooms with Total 500 each show a rate of 500, because Total is not
                        // divided across the rooms.
                        for (int p = 0; p < objHotel_Search_RQ.RoomDetail.Count; p++)
                        {
                            RoomDetail RoomId = new RoomDetail
                            {
                                RoomId = Convert.ToInt16(p)
                            };
                            // rateBasisId is reset for each room, and each room gets a single
                            // rate, so every rate built here has id 0.
                            short rateBasisId = 0;
                            RoomId.NumberOfAdult = objHotel_Search_RQ.RoomDetail[p].NumberOfAdult;
                            RoomId.NumberOfChild = objHotel_Search_RQ.RoomDetail[p].NumberOfChild;
                            RoomId.Description = "";
                            RoomType roomType = new RoomType();
                            roomType.RoomTypeName = objHotel_Search_RQ.HotelRoomType;
                            roomType.RoomTypeCode = objHotel_Search_RQ.HotelRoomType;
                            RateBasis rateBasis = new RateBasis();
                            rateBasis.Id = Convert.ToInt16(rateBasisId);
                            rateBasis.RateBasisId = rateBasisId;
                            rateBasis.Price = objHotel_Search_RQ.Total;
                            rateBasis.NetPrice = objHotel_Search_RQ.Total;
                            rateBasis.TariffNotes = objHotel_Search_RQ.TerrifNote;

                            if (roomType.RateBasisList == null) { roomType.RateBasisList = new List<RateBasis>(); }
                            roomType.RateBasisList.Add(rateBasis);
                            rateBasisId++;
                            if (RoomId.RoomTypeList == null) { RoomId.RoomTypeList = new List<RoomType>(); }
                            RoomId.RoomTypeList.Add(roomType);
                            if (emptySupplierData.RoomList == null) { emptySupplierData.RoomList = new List<RoomDetail>(); }
                            emptySupplierData.RoomList.Add(RoomId);
                        }

                        // Stored the same way as in the manual branch, so post-processing reloads
                        // these rooms from session. No day prices are added, so the per-night fee
                        // and VAT steps skip them.
                        dt = En_Session.Rooms_Hotel;
                        SessionHelper.SetObjectAsJson(dt.ToString(), emptySupplierData);
                        goto skipRoomsData;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessAccessLayer, MethodBase.GetCurrentMethod(), ex, En_Provider.ManualBooking_Hotel.ToString()));
                    }
                }
                else if (RezLive_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strRezLive)
                {
                    // Keeps the returned result, like the first branch of the chain, and so does
                    // the branch further down that assigns objHotel_RoomDetail_Result.
                    objHotel_RoomDetail_Result = Hotel_GetRoomsWS.RezLive_GetRooms(objHotel_Search_RQ);
                }
                else if (Expedia_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strExpedia)
                {
                    Hotel_GetRoomsWS.Expedia_GetRooms(objHotel_Search_RQ);
                }
                else if (DidaTravel_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strDidaTravel)
                {
                    Hotel_GetRoomsWS.DidaTravel_GetRooms(objHotel_Search_RQ);
                }
                else if (ITrip_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strITrip)
                {
                    Hotel_GetRoomsWS.ITrip_GetRooms(objHotel_Search_RQ);
                }
                else if (Hotelaat_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelaat)
                {
                    Hotel_GetRoomsWS.Hotelaat_GetRooms(objHotel_Search_RQ);
                }
                else if (Bondai_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strBondai)
                {
                    Hotel_GetRoomsWS.Bondai_GetRooms(objHotel_Search_RQ);
                }
                else if (Tripathon_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strTripathon)
                {
                    Hotel_GetRoomsWS.Tripathon_GetRooms(objHotel_Search_RQ);
                }
                else if (RateHawk_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strRateHawk)
                {
                    Hotel_GetRoomsWS.RateHawk_GetRooms(objHotel_Search_RQ);
                }
                else if (HotelRack_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strHotelRack)
                {
                    objHotel_RoomDetail_Result = Hotel_GetRoomsWS.HotelRack_GetRooms(objHotel_Search_RQ);
                }
                else if (Sbravetec_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strSbravetec)
                {
                    Hotel_GetRoomsWS.Sbravetec_GetRooms(objHotel_Search_RQ);
                }
                else if (strWithinEarth_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strWithinEarth)
                {
                    Hotel_GetRoomsWS.WithinEarth_GetRooms(objHotel_Search_RQ);
                }
                else if (Fly4All_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strFly4Alll)
                {
                    Hotel_GetRoomsWS.Fly4AlllHotel_GetRooms(objHotel_Search_RQ);
                }
                else if (TravelPort_Status == 1 && objHotel_Search_RQ.CurrentServiceCode == strTravelPort)
                {
                    Hotel_GetRoomsWS.TravelPortHotel_GetRooms(objHotel_Search_RQ);
                }
                else if (RateTiger_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strRateTiger)
                {
                    Hotel_GetRoomsWS.RateTiger_GetRooms(objHotel_Search_RQ);
                }
                else if (Lemonde_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strLemonde)
                {
                    Hotel_GetRoomsWS.Lemonde_GetRooms(objHotel_Search_RQ);
                }
                else if (GRN_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strGRN)
                {
                    Hotel_GetRoomsWS.GRN_GetRooms(objHotel_Search_RQ);
                }
                else if (Almosafer_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strAlmosafer)
                {
                    Hotel_GetRoomsWS.Almosafer_GetRooms(objHotel_Search_RQ);
                }
                else if (Ibyta_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strIbyta)
                {
                    Hotel_GetRoomsWS.Ibyta_GetRooms(objHotel_Search_RQ);
                }
                // All routes meet here: the merged search, each single-supplier branch, the two
                // local branches, and requests that matched no branch. The portal settings loaded
                // next decide whether fees are recomputed (Hotel_Is_Apply_SF_From_ResultPage) and
                // which suppliers carry VAT (VAT_Supplier).
                skipRoomsData:

                //Apply Supplier Fee
                vw_PortalSettings objUserMasterRates = PortalSettingsBL.PortalSettings_User("");

                // The merged branch runs only for a result that holds several supplier entries and
                // passes the same group test as before. Everything else goes to the final else,
                // which reloads Rooms_Hotel from session.
                if (Giata_Status == 1 && objHotel_RoomDetail_Result.hotel_RoomDetail_Results != null && objHotel_RoomDetail_Result.hotel_RoomDetail_Results.Count > 1)
                {
                    if (objUserMaster.GroupType == "TAC" || objUserMaster.GroupType == "TAM" || (objUserMaster.GroupType != "WLK" && Giata_IsDisplayRowWiseRoom == 1))
                    {
                        // The first supplier entry supplies the merged HotelDetail, and its
                        // RoomList object itself becomes the merged RoomList. Because the list is
                        // shared, anything appended through RoomList[i] below also appears in
                        // entry 0's rooms.
                        objHotel_RoomDetail_Result.HotelDetail = objHotel_RoomDetail_Result.hotel_RoomDetail_Results[0].HotelDetail;
                        objHotel_RoomDetail_Result.RoomList = objHotel_RoomDetail_Result.hotel_RoomDetail_Results[0].RoomList;
                        // j counts supplier entries; 0 marks the base entry, whose rooms are
                        // re-tagged rather than appended.
                        int j = 0;
                        foreach (Hotel_RoomDetail_Result objgiataHotel_RoomDetail_Result in objHotel_RoomDetail_Result.hotel_RoomDetail_Results)
                        {
                            int i = 0;
                            // i is the room position within the current entry and picks the
                            // matching room in the merged list. A later entry must list no more
                            // rooms than the first, or RoomList[i] indexes past the merged list
                            // and throws.
                            foreach (RoomDetail rm in objgiataHotel_RoomDetail_Result.RoomList)
                            {
                                foreach (RoomType rt in rm.RoomTypeList)
                                {
                                    // Each room type is stamped with the hotel code and service
                                    // type of the entry it came from. This happens before any
                                    // appending, so types moved into the merged rooms still name
                                    // their source supplier.
                                    rt.MultiSupplierHotelCode = objgiataHotel_RoomDetail_Result.HotelDetail.HotelCode;
                                    rt.MultiSupplier = objgiataHotel_RoomDetail_Result.HotelDetail.ServiceType;

                                    // PriceOrigin keeps each rate's supplier price before any fee
                                    // or VAT step changes Price. It is rounded to five decimals by
                                    // the format string, so 123.456789 becomes 123.45679. The
                                    // string round trip uses the current culture both ways, so the
                                    // decimal separator matches.
                                    foreach (RateBasis rb in rt.RateBasisList)
                                    {
                                        // For Orginial Price
                                        rb.PriceOrigin = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                                    }
                                }
                                // For the base entry, j = 0, rooms are only re-tagged with the
                                // merged HotelDetail, which is entry 0's own, so the values stay
                                // the same. For later entries each room type is appended to the
                                // merged room at the same index. For example, with two rooms, 3
                                // types from the first supplier and 2 from the second, each merged
                                // room ends with 5 types, the first supplier's listed first. With
                                // the flag off, the merged RoomList holds only the first
                                // supplier's rooms.
                                if (Giata_IsDisplayRowWiseRoom == 1)
                                {
                                    if (objHotel_RoomDetail_Result.RoomList[i].RoomTypeList != null && j == 0)
                                    {
                                        foreach (RoomType rt1 in objHotel_RoomDetail_Result.RoomList[i].RoomTypeList)
                                        {
                                            rt1.MultiSupplierHotelCode = objHotel_RoomDetail_Result.HotelDetail.HotelCode;
                                            rt1.MultiSupplier = objHotel_RoomDetail_Result.HotelDetail.ServiceType;
                                        }
                                    }
                                    else
                                    {
                                        objHotel_RoomDetail_Result.RoomList[i].RoomTypeList.AddRange(rm.RoomTypeList);
                                    }
                                }
                                i++;
                            }

                            // Saved on every supplier pass. Fee, VAT and amenity changes made
                            // later in the same pass reach session through the next pass's write
                            // or through the final write after the loop.
                            dt = En_Session.Rooms_Hotel;
                            SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);

                            // With result-page fees on, each supplier entry's rates are recomputed
                            // directly here. Unlike the other two branches, no ApplyServiceFee2
                            // call or session reload comes first, so ServiceFee is whatever the
                            // rate already carries.
                            if (objUserMasterRates.Hotel_Is_Apply_SF_From_ResultPage == true)
                            {
                                dt = En_Session.Results_Hotel;
                                var correctSupplierData = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(dt.ToString());
                                // v walks this entry's rooms in step with the request, so room k
                                // takes its adult and child counts from requested room k.
                                int v = 0;
                                foreach (RoomDetail rm in objgiataHotel_RoomDetail_Result.RoomList)
                                {
                                    foreach (RoomType rt in rm.RoomTypeList)
                                    {
                                        foreach (RateBasis rb in rt.RateBasisList)
                                        {
                                            // Takes a snapshot of the net price, the price at five
                                            // decimals and the service fee. The sub-agent step
                                            // below rebuilds Price and NetPrice from these copies,
                                            // and the copies are overwritten each time this step
                                            // runs.
                                            rb.OrignalNetPrice = rb.NetPrice;

                                            // For Orginial Price
                                            rb.OrignalPrice = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                                            rb.OrignalServiceFee = rb.ServiceFee;

                                            // Rates of an entry whose ServiceType contains the
                                            // En_HotelSupplier.TBO name keep their own agency fee
                                            // and discount, as long as strTBOHotel_IsActive is 1.
                                            // Every other rate takes the hotel-level AgencyFee and
                                            // ManualDiscount. The test here uses the entry's
                                            // ServiceType because one merged result holds several
                                            // suppliers; the other branches test
                                            // CurrentServiceCode instead.
                                            if ((strTBOHotel_IsActive == 1 && objgiataHotel_RoomDetail_Result.HotelDetail.ServiceType.Contains(En_HotelSupplier.TBO.ToString())))
                                            {
                                                rb.AgencyFee = rb.AgencyFee;
                                                rb.ManualDiscount = rb.ManualDiscount;
                                            }
                                            else
                                            {
                                                rb.AgencyFee = objgiataHotel_RoomDetail_Result.HotelDetail.AgencyFee;
                                                rb.ManualDiscount = objgiataHotel_RoomDetail_Result.HotelDetail.ManualDiscount;
                                            }
                                            // The sub-agent step runs only when session holds a
                                            // non-empty "amount" string. For example, take
                                            // OrignalPrice 200, SubAgentFee 15, ServiceFee 10 and
                                            // AgencyFee 5. Price becomes 215, and NetPrice is
                                            // first set to OrignalNetPrice + 15, then replaced by
                                            // 215 + 10 + 5 = 230.
                                            if (HttpContextHelper.Current.Session.GetString("amount") != null
                                                            && !string.IsNullOrEmpty(Convert.ToString(HttpContextHelper.Current.Session.GetString("amount"))))
                                            {
                                                // SingleOrDefault allows at most one search result
                                                // with this hotel code. Duplicates throw
                                                // InvalidOperationException, and no match gives
                                                // null, which fails when SubAgentFee is read; either
                                                // error reaches the outer catch.
                                                rb.SubAgentFee = correctSupplierData.Where(c => c.HotelCode == objgiataHotel_RoomDetail_Result.HotelDetail.HotelCode).SingleOrDefault().SubAgentFee;

                                                rb.Price = rb.OrignalPrice + rb.SubAgentFee;
                                                rb.NetPrice = rb.OrignalNetPrice + rb.SubAgentFee;
                                                rb.ServiceFee = rb.OrignalServiceFee;
                                                rb.GrossServiceFee = rb.GrossServiceFee;
                                                rb.MarkupFee = rb.MarkupFee;
                                                rb.AutoDiscount = rb.AutoDiscount;
                                                rb.NetPrice = rb.Price + rb.ServiceFee + rb.AgencyFee;
                                            }
                                            VATDetail vatDetail = new VATDetail();
                                            // VAT settings come from session under SaveVATDetail
                                            // when that entry exists; otherwise a newly
                                            // constructed VATDetail is used, and its IsVatActive
                                            // alone gates the VAT steps.
                                            if (HttpContextHelper.Current.Session.GetString((dt = En_Session.SaveVATDetail).ToString()) != null)
                                            {
                                                vatDetail = SessionHelper.GetObjectFromJson<VATDetail>((dt = En_Session.SaveVATDetail).ToString());
                                            }
                                            if (rb.DayPrice_List != null && rb.DayPrice_List.Count > 0)
                                            {
                                                // The service fee is spread evenly over the nights;
                                                // ServiceFee 30 over 3 nights adds 10 to each. The
                                                // division is exact in decimal, and rounding happens
                                                // only per night. ServiceFee 10 over 3 nights
                                                // therefore adds 3.33 to each night, and the three
                                                // nights together come out 0.01 short.
                                                decimal s = rb.ServiceFee / rb.DayPrice_List.Count;
                                                foreach (var item13 in rb.DayPrice_List)
                                                {
                                                    // In this branch a supplier carries VAT when
                                                    // VAT_Supplier contains the entry's ServiceType as a
                                                    // substring. A null setting becomes empty, which
                                                    // turns both VAT steps off.
                                                    string VatSupplier = objUserMasterRates.VAT_Supplier ?? "";
                                                    if (vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier) && VatSupplier.Contains(objgiataHotel_RoomDetail_Result.HotelDetail.ServiceType))
                                                    {
                                                        //PriceLevel
                                                        if (objHotel_Search_RQ.SelectedSupplier == null || (objHotel_Search_RQ.SelectedSupplier != null && objHotel_Search_RQ.SelectedSupplier.Contains(VatSupplier)))
                                                        {
                                                            // Removes the VAT already inside the supplier's
                                                            // night price, so the fee is added to the net
                                                            // amount. With VatRate 18 and ServiceFee 10, a night
                                                            // of 118 divided by 1.18 gives 100. The price-level
                                                            // test passes when no supplier was selected, or when
                                                            // SelectedSupplier contains the whole VAT_Supplier
                                                            // string.
                                                            item13.DatePrice = (item13.DatePrice / (1 + (vatDetail.VatRate / 100)));
                                                        }
                                                    }
                                                    //SF Only Per Night
                                                    item13.DatePrice = Math.Round(item13.DatePrice + s, 2);

                                                    //VAT 
                                                    if (vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier) && VatSupplier.Contains(objgiataHotel_RoomDetail_Result.HotelDetail.ServiceType))
                                                    {
                                                        //PriceLevel
                                                        if (objHotel_Search_RQ.SelectedSupplier == null || (objHotel_Search_RQ.SelectedSupplier != null && objHotel_Search_RQ.SelectedSupplier.Contains(VatSupplier)))
                                                        {
                                                            // VAT is added after the per-night fee, so the fee
                                                            // is taxed too. Continuing the example: 100 + 10 =
                                                            // 110, VAT 110 * 18 / 100 = 19.8, and the night
                                                            // shows 129.80. The tests match the strip step's, so
                                                            // only nights whose VAT was stripped above are taxed.
                                                            decimal vatVal = (item13.DatePrice * vatDetail.VatRate) / 100;
                                                            // Math.Round to two decimals uses the default
                                                            // midpoint rule, rounding halves to even; 2.345
                                                            // becomes 2.34 and 2.355 becomes 2.36. The per-night
                                                            // fee step above rounds the same way.
                                                            item13.DatePrice = Math.Round(item13.DatePrice + vatVal, 2);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Copies occupancy from the requested room at the same
                                    // position, so the request must list at least as many rooms as
                                    // this entry. This happens only when result-page fees are on.
                                    rm.NumberOfAdult = objHotel_Search_RQ.RoomDetail[v].NumberOfAdult;
                                    rm.NumberOfChild = objHotel_Search_RQ.RoomDetail[v].NumberOfChild;
                                    v++;
                                }
                            }

                            // Each supplier entry gets a fresh amenity-to-icon map, so icons from
                            // earlier calls are not kept. The catalog is fetched again for every
                            // entry.
                            objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList = new Dictionary<string, string>();

                            var allAmenities = new List<Hotel_Amenities>();
                            allAmenities = HotelAmenitiesBL.FetchAllAmenities();

                            if (objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesList != null && objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesList.Count > 0)
                            {
                                foreach (var x in objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesList)
                                {
                                    foreach (var y in allAmenities)
                                    {
                                        // Catalog entries with blank SupplierText are skipped; a
                                        // null SupplierText would throw on Trim.
                                        if (!string.IsNullOrEmpty(y.SupplierText.Trim()))
                                        {
                                            // SupplierText is trimmed, lowercased and split on
                                            // commas. The amenity matches if any part equals its
                                            // trimmed, lowercased value, or if the parts contain
                                            // its untrimmed, lowercased value. Parts keep their
                                            // inner spaces, so "wifi, pool" splits into "wifi" and
                                            // " pool". The amenity "Pool" misses both tests, while
                                            // " Pool" passes the second.
                                            if (y.SupplierText.Trim().ToLower().Split(',').ToList().Any(o => x.Value.Trim().ToLower() == o) ||
                                                y.SupplierText.Trim().ToLower().Split(',').ToList().Contains(x.Value.ToLower()))
                                            {
                                                // Keys are trimmed amenity values. The first
                                                // matching catalog entry sets the icon and later
                                                // matches for the same value are ignored, which also
                                                // keeps Add from throwing on a duplicate key.
                                                if (!objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.ContainsKey(x.Value.Trim()))
                                                {
                                                    objgiataHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.Add(x.Value.Trim(), y.IconPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Moves to the next supplier entry; from here on, rooms are appended
                            // rather than re-tagged.
                            j++;
                        }
                        // The final write after all entries are merged and priced, so session also
                        // holds the fee, VAT and amenity changes from the last pass.
                        dt = En_Session.Rooms_Hotel;
                        SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);
                    }
                    else
                    {
                        // Reached when the result holds several entries but the group test fails.
                        // The merged entries are set aside, and the single result stored in
                        // Rooms_Hotel is priced instead.
                        dt = En_Session.Rooms_Hotel;
                        objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(dt.ToString());

                        // PriceOrigin is recorded and saved first, so the session copy that the
                        // fee routine reads already carries it.
                        foreach (RoomDetail rm in objHotel_RoomDetail_Result.RoomList)
                        {
                            foreach (RoomType rt in rm.RoomTypeList)
                            {
                                foreach (RateBasis rb in rt.RateBasisList)
                                {
                                    // For Orginial Price
                                    rb.PriceOrigin = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                                }
                            }
                        }

                        dt = En_Session.Rooms_Hotel;
                        SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);

                        if (objUserMasterRates.Hotel_Is_Apply_SF_From_ResultPage == true)
                        {
                            // ApplyServiceFee2 takes no arguments and works through session. The
                            // write just above must come first, and the rooms must be reloaded
                            // after it; without the reload, the loop below would price the copy
                            // from before the fee was applied.
                            HotelServiceRuleBL.ApplyServiceFee2();
                            dt = En_Session.Rooms_Hotel;
                            objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(dt.ToString());
                            dt = En_Session.Results_Hotel;
                            var correctSupplierData = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(dt.ToString());
                            // j walks the stored rooms in step with objHotel_Search_RQ.RoomDetail,
                            // so occupancy is copied back by position.
                            int j = 0;
                            foreach (RoomDetail rm in objHotel_RoomDetail_Result.RoomList)
                            {
                                foreach (RoomType rt in rm.RoomTypeList)
                                {
                                    foreach (RateBasis rb in rt.RateBasisList)
                                    {
                                        rb.OrignalNetPrice = rb.NetPrice;

                                        // For Orginial Price
                                        rb.OrignalPrice = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                                        rb.OrignalServiceFee = rb.ServiceFee;

                                        // Here the agency-fee exception is chosen by the request's
                                        // CurrentServiceCode, because this result comes from one
                                        // supplier.
                                        if ((strTBOHotel_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strTBOCode))
                                        {
                                            rb.AgencyFee = rb.AgencyFee;
                                            rb.ManualDiscount = rb.ManualDiscount;
                                        }
                                        else
                                        {
                                            rb.AgencyFee = objHotel_RoomDetail_Result.HotelDetail.AgencyFee;
                                            rb.ManualDiscount = objHotel_RoomDetail_Result.HotelDetail.ManualDiscount;
                                        }
                                        if (HttpContextHelper.Current.Session.GetString("amount") != null
                                                        && !string.IsNullOrEmpty(Convert.ToString(HttpContextHelper.Current.Session.GetString("amount"))))
                                        {
                                            rb.SubAgentFee = correctSupplierData.Where(c => c.HotelCode == objHotel_RoomDetail_Result.HotelDetail.HotelCode).SingleOrDefault().SubAgentFee;

                                            rb.Price = rb.OrignalPrice + rb.SubAgentFee;
                                            rb.NetPrice = rb.OrignalNetPrice + rb.SubAgentFee;
                                            rb.ServiceFee = rb.OrignalServiceFee;
                                            rb.GrossServiceFee = rb.GrossServiceFee;
                                            rb.MarkupFee = rb.MarkupFee;
                                            rb.AutoDiscount = rb.AutoDiscount;
                                            rb.NetPrice = rb.Price + rb.ServiceFee + rb.AgencyFee;
                                        }

                                        VATDetail vatDetail = new VATDetail();
                                        if (HttpContextHelper.Current.Session.GetString((dt = En_Session.SaveVATDetail).ToString()) != null)
                                        {
                                            vatDetail = SessionHelper.GetObjectFromJson<VATDetail>((dt = En_Session.SaveVATDetail).ToString());
                                        }
                                        if (rb.DayPrice_List != null && rb.DayPrice_List.Count > 0)
                                        {
                                            // Here VAT_Supplier is read as a comma list, and VAT
                                            // applies when SelectedSupplier contains any listed
                                            // code; the setting "X,Y" with the selection "Y"
                                            // matches. A null SelectedSupplier becomes empty and
                                            // contains no non-empty code. A trailing comma in the
                                            // setting leaves an empty code, which every selection
                                            // contains.
                                            string VatSupplier = objUserMasterRates.VAT_Supplier ?? "";
                                            decimal s = rb.ServiceFee / rb.DayPrice_List.Count;
                                            foreach (var item13 in rb.DayPrice_List)
                                            {
                                                if (vatDetail.IsVatActive && vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier))
                                                {
                                                    // The lambda's s is its own parameter, one code from
                                                    // the split list, and not the per-night fee s
                                                    // declared above.
                                                    if (VatSupplier.Split(',').Any(s => (objHotel_Search_RQ.SelectedSupplier ?? "").Contains(s)))
                                                    {
                                                        // Same order as in the merged branch: VAT is
                                                        // removed, the per-night fee is added and rounded,
                                                        // and VAT is added back on the new amount. Both VAT
                                                        // steps use the same supplier match.
                                                        item13.DatePrice = (item13.DatePrice / (1 + (vatDetail.VatRate / 100)));
                                                    }
                                                }
                                                //SF Only Per Night
                                                item13.DatePrice = Math.Round(item13.DatePrice + s, 2);

                                                //VAT 
                                                if (vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier))
                                                {
                                                    if (VatSupplier.Split(',').Any(s => (objHotel_Search_RQ.SelectedSupplier ?? "").Contains(s)))
                                                    {
                                                        decimal vatVal = (item13.DatePrice * vatDetail.VatRate) / 100;
                                                        item13.DatePrice = Math.Round(item13.DatePrice + vatVal, 2);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Occupancy comes from the request by position; the second stored
                                // room takes the second requested room's adult and child counts,
                                // so the request must list at least as many rooms.
                                rm.NumberOfAdult = objHotel_Search_RQ.RoomDetail[j].NumberOfAdult;
                                rm.NumberOfChild = objHotel_Search_RQ.RoomDetail[j].NumberOfChild;
                                j++;
                            }
                        }
                        // Icons are rebuilt from the full catalog with the same matching rule as
                        // in the merged branch, whether or not fees were applied.
                        objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList = new Dictionary<string, string>();

                        var allAmenities = new List<Hotel_Amenities>();
                        allAmenities = HotelAmenitiesBL.FetchAllAmenities();

                        if (objHotel_RoomDetail_Result.HotelDetail.AmenitiesList != null && objHotel_RoomDetail_Result.HotelDetail.AmenitiesList.Count > 0)
                        {
                            foreach (var x in objHotel_RoomDetail_Result.HotelDetail.AmenitiesList)
                            {
                                foreach (var y in allAmenities)
                                {
                                    if (!string.IsNullOrEmpty(y.SupplierText.Trim()))
                                    {
                                        if (y.SupplierText.Trim().ToLower().Split(',').ToList().Any(o => x.Value.Trim().ToLower() == o) ||
                                           y.SupplierText.Trim().ToLower().Split(',').ToList().Contains(x.Value.ToLower()))
                                        {
                                            if (!objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.ContainsKey(x.Value.Trim()))
                                            {
                                                objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.Add(x.Value.Trim(), y.IconPath);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Overwrites the copy saved before the fee step, so Rooms_Hotel ends with
                        // fees, VAT and icons applied.
                        dt = En_Session.Rooms_Hotel;
                        SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);
                    }
                }
                else
                {
                    // The default route for single-supplier, manual and data-entry requests, for
                    // any request while Giata_Status is off, and for merged searches that produced
                    // one entry. Rooms come from Rooms_Hotel, which needs a RoomList whose room
                    // types each have a RateBasisList; a null at any level fails in these loops
                    // and reaches the outer catch.
                    dt = En_Session.Rooms_Hotel;
                    objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(dt.ToString());
                    foreach (RoomDetail rm in objHotel_RoomDetail_Result.RoomList)
                    {
                        foreach (RoomType rt in rm.RoomTypeList)
                        {
                            foreach (RateBasis rb in rt.RateBasisList)
                            {
                                rb.PriceOrigin = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                            }
                        }
                    }
                    dt = En_Session.Rooms_Hotel;
                    SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);
                    if (objUserMasterRates.Hotel_Is_Apply_SF_From_ResultPage == true)
                    {
                        // Same order as in the branch above: PriceOrigin saved, ApplyServiceFee2
                        // run on the session copy, rooms reloaded, then prices recomputed from the
                        // reloaded rates.
                        HotelServiceRuleBL.ApplyServiceFee2();
                        dt = En_Session.Rooms_Hotel;
                        objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(dt.ToString());
                        dt = En_Session.Results_Hotel;
                        var correctSupplierData = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(dt.ToString());
                        int j = 0;
                        foreach (RoomDetail rm in objHotel_RoomDetail_Result.RoomList)
                        {
                            foreach (RoomType rt in rm.RoomTypeList)
                            {
                                foreach (RateBasis rb in rt.RateBasisList)
                                {
                                    rb.OrignalNetPrice = rb.NetPrice;

                                    // For Orginial Price
                                    rb.OrignalPrice = Convert.ToDecimal(rb.Price.ToString("0.00000"));
                                    rb.OrignalServiceFee = rb.ServiceFee;

                                    // Rates keep their own agency fee and discount only when
                                    // strTBOHotel_IsActive is 1 and the request's code equals
                                    // strTBOCode. Every other supplier takes the hotel-level
                                    // values.
                                    if ((strTBOHotel_IsActive == 1 && objHotel_Search_RQ.CurrentServiceCode == strTBOCode))
                                    {
                                        rb.AgencyFee = rb.AgencyFee;
                                        rb.ManualDiscount = rb.ManualDiscount;
                                    }
                                    else
                                    {
                                        rb.AgencyFee = objHotel_RoomDetail_Result.HotelDetail.AgencyFee;
                                        rb.ManualDiscount = objHotel_RoomDetail_Result.HotelDetail.ManualDiscount;
                                    }
                                    // "amount" is read as a raw session string; with both tests,
                                    // an empty value skips the sub-agent step just as a missing
                                    // one does.
                                    if (HttpContextHelper.Current.Session.GetString("amount") != null
                                        && !string.IsNullOrEmpty(Convert.ToString(HttpContextHelper.Current.Session.GetString("amount"))))
                                    {
                                        rb.SubAgentFee = correctSupplierData.Where(c => c.HotelCode == objHotel_RoomDetail_Result.HotelDetail.HotelCode).SingleOrDefault().SubAgentFee;

                                        rb.Price = rb.OrignalPrice + rb.SubAgentFee;
                                        rb.NetPrice = rb.OrignalNetPrice + rb.SubAgentFee;
                                        rb.ServiceFee = rb.OrignalServiceFee;
                                        rb.GrossServiceFee = rb.GrossServiceFee;
                                        rb.MarkupFee = rb.MarkupFee;
                                        rb.AutoDiscount = rb.AutoDiscount;
                                        rb.NetPrice = rb.Price + rb.ServiceFee + rb.AgencyFee;
                                    }

                                    VATDetail vatDetail = new VATDetail();
                                    if (HttpContextHelper.Current.Session.GetString((dt = En_Session.SaveVATDetail).ToString()) != null)
                                    {
                                        vatDetail = SessionHelper.GetObjectFromJson<VATDetail>((dt = En_Session.SaveVATDetail).ToString());
                                    }
                                    if (rb.DayPrice_List != null && rb.DayPrice_List.Count > 0)
                                    {
                                        string VatSupplier = objUserMasterRates.VAT_Supplier ?? "";
                                        // The per-night fee works the same way here; ServiceFee 25
                                        // over 2 nights adds 12.50 to each.
                                        decimal s = rb.ServiceFee / rb.DayPrice_List.Count;
                                        foreach (var item13 in rb.DayPrice_List)
                                        {
                                            if (vatDetail.IsVatActive && vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier))
                                            {
                                                if (VatSupplier.Split(',').Any(s => (objHotel_Search_RQ.SelectedSupplier ?? "").Contains(s)))
                                                {
                                                    // Take VatRate 5 and a per-night fee of 12.50. A
                                                    // night of 210 becomes 200 net, and adding the fee
                                                    // gives 212.50. Five percent VAT on that is 10.625,
                                                    // and 223.125 rounds half to even to 223.12.
                                                    item13.DatePrice = (item13.DatePrice / (1 + (vatDetail.VatRate / 100)));
                                                }
                                            }
                                            //SF Only Per Night
                                            item13.DatePrice = Math.Round(item13.DatePrice + s, 2);

                                            //VAT 
                                            if (vatDetail.IsVatActive && !string.IsNullOrEmpty(VatSupplier))
                                            {
                                                if (VatSupplier.Split(',').Any(s => (objHotel_Search_RQ.SelectedSupplier ?? "").Contains(s)))
                                                {
                                                    decimal vatVal = (item13.DatePrice * vatDetail.VatRate) / 100;
                                                    item13.DatePrice = Math.Round(item13.DatePrice + vatVal, 2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Occupancy is copied back only inside the fee block, so with
                            // result-page fees off the stored counts stay as they were loaded from
                            // session.
                            rm.NumberOfAdult = objHotel_Search_RQ.RoomDetail[j].NumberOfAdult;
                            rm.NumberOfChild = objHotel_Search_RQ.RoomDetail[j].NumberOfChild;
                            j++;
                        }
                    }
                    // Amenity icons are computed whether or not fees apply, using the catalog
                    // fetched fresh for this call.
                    objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList = new Dictionary<string, string>();

                    var allAmenities = new List<Hotel_Amenities>();
                    allAmenities = HotelAmenitiesBL.FetchAllAmenities();

                    if (objHotel_RoomDetail_Result.HotelDetail.AmenitiesList != null && objHotel_RoomDetail_Result.HotelDetail.AmenitiesList.Count > 0)
                    {
                        foreach (var x in objHotel_RoomDetail_Result.HotelDetail.AmenitiesList)
                        {
                            foreach (var y in allAmenities)
                            {
                                if (!string.IsNullOrEmpty(y.SupplierText.Trim()))
                                {
                                    if (y.SupplierText.Trim().ToLower().Split(',').ToList().Any(o => x.Value.Trim().ToLower() == o) ||
                                       y.SupplierText.Trim().ToLower().Split(',').ToList().Contains(x.Value.ToLower()))
                                    {
                                        if (!objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.ContainsKey(x.Value.Trim()))
                                        {
                                            objHotel_RoomDetail_Result.HotelDetail.AmenitiesWithImageList.Add(x.Value.Trim(), y.IconPath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The last write on this route; Rooms_Hotel now holds PriceOrigin, any fee and
                    // VAT changes, and the icon map.
                    dt = En_Session.Rooms_Hotel;
                    SessionHelper.SetObjectAsJson(dt.ToString(), objHotel_RoomDetail_Result);
                }
            }
            catch (Exception ex)
            {
                // The original exception goes to Log.Error. The rethrown Exception carries only
                // the message built by CustomErrorMessage, with no InnerException, so the original
                // stack trace is not attached to it.
                Log.Error("Error in GetHotelDetails", ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessAccessLayer, MethodBase.GetCurrentMethod(), ex));
            }
        }
    }
}
