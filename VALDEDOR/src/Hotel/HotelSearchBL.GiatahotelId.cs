/*
 * Links supplier hotel search results to shared Giata hotel identities and, unless name grouping
 * is switched on, groups the offers for each Giata hotel under its cheapest one. Supplier on/off
 * flags are read from Shared.Value, and the Giata mapping rows for the city of the first result
 * are fetched through HotelCommonBL.FetchGiataHotelByCityid. Each mapping row lists, per supplier,
 * the sequence numbers of that supplier's offers, and any offer whose SequenceNo appears there is
 * stamped in place with the row's GiataHotelId and, when IcePortal is on, its image URLs. With
 * grouping on, the list is then sorted by Giata id and price, and every later offer of a Giata
 * hotel is linked to the first one through ParentGiataHotelId and GiataPrice.
 */
using MELTAFEN.Models;
using TalviNex.Hotel;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        /// <summary>
        /// Takes the merged supplier results for one search and returns them with Giata ids filled
        /// in. The caller must pass at least one result, because the city lookup reads the first
        /// entry. The offers are changed in place, so the caller's objects carry the new ids in
        /// either mode. When grouping runs, the caller's list is also changed, with matched offers
        /// moved to its end, and a new sorted list is returned.
        /// </summary>
        public static List<Hotel_Search_Result> GiatahotelId(List<Hotel_Search_Result> lstHotel_Search_Result_Final)
        {
            // Measures the run time of the whole method. It is stopped and rounded just before the
            // return.
            Stopwatch timer_timeexecution = new Stopwatch();
            timer_timeexecution.Start();

            // A supplier flag counts as on only when its setting parses to exactly 1, so a value
            // such as 2 leaves that supplier off. A missing or empty setting falls back to a
            // default, which is 1 for DOTW and 0 for every other flag in this block.
            // Convert.ToInt32 throws FormatException for a non-numeric setting, and that ends the
            // whole method.
            int DOTW_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("DOTW_IsActive")) ? "1" : Shared.Value("DOTW_IsActive"));
            int GTA_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("GTA_IsActive")) ? "0" : Shared.Value("GTA_IsActive"));
            int LOH_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LOH_IsActive")) ? "0" : Shared.Value("LOH_IsActive"));
            int WTS_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("WTS_IsActive")) ? "0" : Shared.Value("WTS_IsActive"));
            int ELP_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("ELP_IsActive")) ? "0" : Shared.Value("ELP_IsActive"));
            int SabreHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("SabreHotel_IsActive")) ? "0" :
                Shared.Value("SabreHotel_IsActive"));
            int C_24x7_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("24x7_IsActive")) ? "0" : Shared.Value("24x7_IsActive"));
            int Yalago_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Yalago_IsActive")) ? "0" : Shared.Value("Yalago_IsActive"));
            int ViaCom_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("ViaCom_IsActive")) ? "0" : Shared.Value("ViaCom_IsActive"));
            int TBOHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("TBOHotel_IsActive")) ? "0" : Shared.Value("TBOHotel_IsActive"));
            // This key is written HotelBeds_Isactive with a lower-case a, and so are the
            // TeamAmerica and HooJooZat keys below. Keep the spelling in step with the stored
            // settings when renaming anything here.
            int HotelBeds_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("HotelBeds_Isactive")) ? "0" : Shared.Value("HotelBeds_Isactive"));
            int TeamAmerica_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("TeamAmerica_Isactive")) ? "0" : Shared.Value("TeamAmerica_Isactive"));
            int HooJooZat_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("HooJooZat_Isactive")) ? "0" : Shared.Value("HooJooZat_Isactive"));
            int Booking_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Booking_IsActive")) ? "0" : Shared.Value("Booking_IsActive"));
            int GTE_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("GTE_IsActive")) ? "0" : Shared.Value("GTE_IsActive"));
            int Restel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Restel_IsActive")) ? "0" : Shared.Value("Restel_IsActive"));
            int W2M_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("W2M_IsActive")) ? "0" : Shared.Value("W2M_IsActive"));
            int Irix_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Irix_IsActive")) ? "0" : Shared.Value("Irix_IsActive"));
            int Hotelsell_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Hotelsell_IsActive")) ? "0" : Shared.Value("Hotelsell_IsActive"));
            int RatesPro_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("RatesPro_IsActive")) ? "0" : Shared.Value("RatesPro_IsActive"));
            int DWT_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("DWT_IsActive")) ? "0" : Shared.Value("DWT_IsActive"));
            int OBVATOHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("OBVATOHotel_IsActive")) ? "0" : Shared.Value("OBVATOHotel_IsActive"));
            int TravelGateX_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("TravelGateX_IsActive")) ? "0" : Shared.Value("TravelGateX_IsActive"));
            int MultireisenHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MultireisenHotel_IsActive")) ? "0" : Shared.Value("MultireisenHotel_IsActive"));
            int IrixHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("IrixHotel_IsActive")) ? "0" : Shared.Value("IrixHotel_IsActive"));
            int RezLive_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("RezLive_IsActive")) ? "0" : Shared.Value("RezLive_IsActive"));
            int Expedia_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Expedia_IsActive")) ? "0" : Shared.Value("Expedia_IsActive"));
            int DidaTravel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("DidaTravel_IsActive")) ? "0" : Shared.Value("DidaTravel_IsActive"));
            int ITrip_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("ITrip_IsActive")) ? "0" : Shared.Value("ITrip_IsActive"));
            int Hotelaat_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Hotelaat_IsActive")) ? "0" : Shared.Value("Hotelaat_IsActive"));
            int Bondai_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Bondai_IsActive")) ? "0" : Shared.Value("Bondai_IsActive"));
            int Tripathon_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Tripathon_IsActive")) ? "0" : Shared.Value("Tripathon_IsActive"));
            int RateHawk_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("RateHawk_IsActive")) ? "0" : Shared.Value("RateHawk_IsActive"));
            int HotelRack_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("HotelRack_IsActive")) ? "0" : Shared.Value("HotelRack_IsActive"));
            int Sbravetec_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Sbravetec_IsActive")) ? "0" : Shared.Value("Sbravetec_IsActive"));
            int WithinEarth_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("WithinEarth_IsActive")) ? "0" : Shared.Value("WithinEarth_IsActive"));
            int Fly4allHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Fly4AllHotel_IsActive")) ? "0" : Shared.Value("Fly4AllHotel_IsActive"));
            int TravelPortHotel_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("TravelPortHotel_IsActive")) ? "0" : Shared.Value("TravelPortHotel_IsActive"));
            int Ibyta_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Ibyta_IsActive")) ? "0" : Shared.Value("Ibyta_IsActive"));
            // Grouping, in the HNG region near the end, runs whenever this value is not 1. The
            // default of 0 therefore turns grouping on, and setting it to 1 skips the moving,
            // sorting and parent linking.
            int GiataHotelNameGrouping = Convert.ToInt32(!string.IsNullOrEmpty(Shared.Value("Giata_HotelNameGrouping")) ? Shared.Value("Giata_HotelNameGrouping") : "0");
            // IcePortal adds no offers of its own. When it is on, it only supplies image URLs for
            // the offers matched to each Giata row.
            int IcePortal_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("IcePortal_Active")) ? "0" : Shared.Value("IcePortal_Active"));


            #region Giata Hotels
            // Collects every offer matched to any Giata row, in row order, for the regrouping step
            // below.
            List<Hotel_Search_Result> lstHotel_Search_Result_Hotel_list = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstHotel_Search_Result_Hotel_list_Final = new List<Hotel_Search_Result>();
            // Per-supplier match lists. Each one is reassigned inside the row loop and is read
            // only right after it is assigned, so it only matters for the current row.
            List<Hotel_Search_Result> lstGTAHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstLOHHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstDotwHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstWTSHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstELPHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lst24x7Hotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstSabreHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstYalagoHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstViacomHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstTBOHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstHotelBeds = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstGTEHotel = new List<Hotel_Search_Result>();

            List<Hotel_Search_Result> lstHooJooZatHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstBookingHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstRezLiveHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstRateHawkHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstHotelRackHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstTeamAmericaHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstTravelPortHotel = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> lstIbytaHotel = new List<Hotel_Search_Result>();
            // Image entries built from the current Giata row's IcePortal URLs.
            List<ImageData> lstHotel_Search_Result_With_IcePortal = new List<ImageData>();

            // Giata rows are fetched only for the city of the first result. An offer from another
            // city is matched only if its sequence number appears in this city's rows. An empty
            // input list throws ArgumentOutOfRangeException here.
            List<Usp_GiataHotelByCityId_Result> lstGiataHotel = HotelCommonBL.FetchGiataHotelByCityid(lstHotel_Search_Result_Final[0].HotelcityId);
            // If the lookup returns null or no rows, all matching is skipped. The grouping step
            // below still runs on the unchanged input.
            if (lstGiataHotel != null && lstGiataHotel.Count > 0)
            {
                // Each row stands for one Giata hotel and lists, per supplier, the sequence
                // numbers of that supplier's offers for it.
                for (int i = 0; i < lstGiataHotel.Count; i++)
                {
                    #region Supplier Array
                    // Offers matched to this Giata row from all active suppliers, kept in the
                    // fixed order of the supplier checks below.
                    List<Hotel_Search_Result> tempResultList = new List<Hotel_Search_Result>();
                    // Each supplier column is a comma-separated list of sequence numbers. Its '#'
                    // characters are stripped before splitting, so '#101#,#205#' becomes ['101',
                    // '205']. Only the ends of the whole string are trimmed, so a space after a
                    // comma stays part of the next item, and that item then matches no SequenceNo.
                    // An empty column gives null, and the checks below treat null as no offers.
                    string[] Dotw_Array = !string.IsNullOrEmpty(lstGiataHotel[i].DOTW) ? lstGiataHotel[i].DOTW.Replace("#", "").Trim().Split(',') : null;
                    string[] Booking_Array = !string.IsNullOrEmpty(lstGiataHotel[i].Booking) ? lstGiataHotel[i].Booking.Replace("#", "").Trim().Split(',') : null;
                    string[] GTA_Array = !string.IsNullOrEmpty(lstGiataHotel[i].GTA) ? lstGiataHotel[i].GTA.Replace("#", "").Trim().Split(',') : null;
                    string[] LOH_Array = !string.IsNullOrEmpty(lstGiataHotel[i].LOH) ? lstGiataHotel[i].LOH.Replace("#", "").Trim().Split(',') : null;
                    string[] HotelBeds_Array = !string.IsNullOrEmpty(lstGiataHotel[i].HotelBeds) ? lstGiataHotel[i].HotelBeds.Replace("#", "").Trim().Split(',') : null;
                    string[] GTE_Array = !string.IsNullOrEmpty(lstGiataHotel[i].GTE) ? lstGiataHotel[i].GTE.Replace("#", "").Trim().Split(',') : null;
                    string[] VaiCom_Array = !string.IsNullOrEmpty(lstGiataHotel[i].VaiCom) ? lstGiataHotel[i].VaiCom.Replace("#", "").Trim().Split(',') : null;
                    string[] Yalago_Array = !string.IsNullOrEmpty(lstGiataHotel[i].Yalago) ? lstGiataHotel[i].Yalago.Replace("#", "").Trim().Split(',') : null;
                    string[] Sabre_Array = !string.IsNullOrEmpty(lstGiataHotel[i].Sabre) ? lstGiataHotel[i].Sabre.Replace("#", "").Trim().Split(',') : null;
                    string[] _24x7_Array = !string.IsNullOrEmpty(lstGiataHotel[i].C_24x7) ? lstGiataHotel[i].C_24x7.Replace("#", "").Trim().Split(',') : null;
                    // IcePortal values are image URLs, so '#' is not removed, and each
                    // comma-separated piece is kept as one URL.
                    string[] IcePortal_Array = !string.IsNullOrEmpty(lstGiataHotel[i].IcePortal_image) ? lstGiataHotel[i].IcePortal_image.Trim().Split(',') : null; 
                    string[] HotelRack_Array = !string.IsNullOrEmpty(lstGiataHotel[i].HotelRack) ? lstGiataHotel[i].HotelRack.Replace("#", "").Trim().Split(',') : null;
                    string[] Ibyta_Array = !string.IsNullOrEmpty(lstGiataHotel[i].Ibyta) ? lstGiataHotel[i].Ibyta.Replace("#", "").Trim().Split(',') : null;
                    string[] TBO_Array = !string.IsNullOrEmpty(lstGiataHotel[i].TBO) ? lstGiataHotel[i].TBO.Replace("#", "").Trim().Split(',') : null;
                    string[] RateHawk_Array = !string.IsNullOrEmpty(lstGiataHotel[i].RateHawk) ? lstGiataHotel[i].RateHawk.Replace("#", "").Trim().Split(',') : null;
                    string[] RezLive_Array = !string.IsNullOrEmpty(lstGiataHotel[i].Rezlive) ? lstGiataHotel[i].Rezlive.Replace("#", "").Trim().Split(',') : null;
                    string[] TeamAmerica_Array = !string.IsNullOrEmpty(lstGiataHotel[i].TeamAmerica) ? lstGiataHotel[i].TeamAmerica.Replace("#", "").Trim().Split(',') : null;
                    string[] TravelPortHotel_Array = !string.IsNullOrEmpty(lstGiataHotel[i].TravelPortHotel) ? lstGiataHotel[i].TravelPortHotel.Replace("#", "").Trim().Split(',') : null;
                    #endregion

                    #region Supplier Filter

                    // Every supplier block follows the same pattern. It runs only when that
                    // supplier's flag is 1 and its column had a value, and it picks the input
                    // offers whose SequenceNo exactly equals one of the listed numbers. If several
                    // Giata rows list the same number, that offer is collected once for each of
                    // those rows and ends up with the Giata id of the last one.
                    if (DOTW_IsActive == 1 && Dotw_Array != null && Dotw_Array.Length > 0)
                    {
                        // Scans the whole input for each supplier and each row, so the cost grows
                        // with rows times offers.
                        lstDotwHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(Dotw_Array, y => y == x.SequenceNo)).ToList();
                        if (lstDotwHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstDotwHotel);
                        }
                    }

                    if (Booking_IsActive == 1 && Booking_Array != null && Booking_Array.Length > 0)
                    {
                        lstBookingHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(Booking_Array, y => y == x.SequenceNo)).ToList();
                        if (lstBookingHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstBookingHotel);
                        }
                    }

                    if (GTA_IsActive == 1 && GTA_Array != null && GTA_Array.Length > 0)
                    {
                        lstGTAHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(GTA_Array, y => y == x.SequenceNo)).ToList();
                        if (lstGTAHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstGTAHotel);
                        }
                    }

                    if (LOH_IsActive == 1 && LOH_Array != null && LOH_Array.Length > 0)
                    {
                        lstLOHHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(LOH_Array, y => y == x.SequenceNo)).ToList();
                        if (lstLOHHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstLOHHotel);
                        }
                    }

                    if (HotelBeds_IsActive == 1 && HotelBeds_Array != null && HotelBeds_Array.Length > 0)
                    {
                        lstHotelBeds = lstHotel_Search_Result_Final.Where(x => Array.Exists(HotelBeds_Array, y => y == x.SequenceNo)).ToList();
                        if (lstHotelBeds.Count > 0)
                        {
                            tempResultList.AddRange(lstHotelBeds);
                        }
                    }

                    if (GTE_IsActive == 1 && GTE_Array != null && GTE_Array.Length > 0)
                    {
                        lstGTEHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(GTE_Array, y => y == x.SequenceNo)).ToList();
                        if (lstGTEHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstGTEHotel);
                        }
                    }

                    if (ViaCom_IsActive == 1 && VaiCom_Array != null && VaiCom_Array.Length > 0)
                    {
                        lstViacomHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(VaiCom_Array, y => y == x.SequenceNo)).ToList();
                        if (lstViacomHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstViacomHotel);
                        }
                    }

                    if (Yalago_IsActive == 1 && Yalago_Array != null && Yalago_Array.Length > 0)
                    {
                        lstYalagoHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(Yalago_Array, y => y == x.SequenceNo)).ToList();
                        if (lstYalagoHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstYalagoHotel);
                        }
                    }

                    if (SabreHotel_IsActive == 1 && Sabre_Array != null && Sabre_Array.Length > 0)
                    {
                        lstSabreHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(Sabre_Array, y => y == x.SequenceNo)).ToList();
                        if (lstSabreHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstSabreHotel);
                        }
                    }

                    if (C_24x7_IsActive == 1 && _24x7_Array != null && _24x7_Array.Length > 0)
                    {
                        lst24x7Hotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(_24x7_Array, y => y == x.SequenceNo)).ToList();
                        if (lst24x7Hotel.Count > 0)
                        {
                            tempResultList.AddRange(lst24x7Hotel);
                        }
                    }
                    // Cleared for every row, before the IcePortal check, so a row without
                    // IcePortal URLs cannot pick up the previous hotel's images.
                    lstHotel_Search_Result_With_IcePortal = new List<ImageData>();
                    if (IcePortal_IsActive == 1 && IcePortal_Array != null && IcePortal_Array.Length > 0)
                    {
                        lstHotel_Search_Result_With_IcePortal = new List<ImageData>();
                        // Each URL becomes one ImageData with the Giata hotel name as its alt
                        // text. For 'a.jpg,b.jpg', two entries are built.
                        for (int iv = 0; iv < IcePortal_Array.Length; iv++)
                        {
                            var imagedata = new ImageData();
                            imagedata.URL = IcePortal_Array[iv].ToString();
                            imagedata.Alt = lstGiataHotel[i].HotelName;
                            lstHotel_Search_Result_With_IcePortal.Add(imagedata);
                        }
                    }

                    if (HotelRack_IsActive == 1 && HotelRack_Array != null && HotelRack_Array.Length > 0)
                    {
                        lstHotelRackHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(HotelRack_Array, y => y == x.SequenceNo)).ToList();
                        if (lstHotelRackHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstHotelRackHotel);
                        }
                    }

                    if (RateHawk_IsActive == 1 && RateHawk_Array != null && RateHawk_Array.Length > 0)
                    {
                        lstRateHawkHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(RateHawk_Array, y => y == x.SequenceNo)).ToList();
                        if (lstRateHawkHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstRateHawkHotel);
                        }
                    }

                    if (RezLive_IsActive == 1 && RezLive_Array != null && RezLive_Array.Length > 0)
                    {
                        lstRezLiveHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(RezLive_Array, y => y == x.SequenceNo)).ToList();
                        if (lstRezLiveHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstRezLiveHotel);
                        }
                    }

                    if (TeamAmerica_IsActive == 1 && TeamAmerica_Array != null && TeamAmerica_Array.Length > 0)
                    {
                        lstTeamAmericaHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(TeamAmerica_Array, y => y == x.SequenceNo)).ToList();
                        if (lstTeamAmericaHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstTeamAmericaHotel);
                        }
                    }

                    if (Ibyta_IsActive == 1 && Ibyta_Array != null && Ibyta_Array.Length > 0)
                    {
                        lstIbytaHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(Ibyta_Array, y => y == x.SequenceNo)).ToList();
                        if (lstIbytaHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstIbytaHotel);
                        }
                    }

                    if (TBOHotel_IsActive == 1 && TBO_Array != null && TBO_Array.Length > 0)
                    {
                        lstTBOHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(TBO_Array, y => y == x.SequenceNo)).ToList();
                        if (lstTBOHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstTBOHotel);
                        }
                    }

                    if (TravelPortHotel_IsActive == 1 && TravelPortHotel_Array != null && TravelPortHotel_Array.Length > 0)
                    {
                        lstTravelPortHotel = lstHotel_Search_Result_Final.Where(x => Array.Exists(TravelPortHotel_Array, y => y == x.SequenceNo)).ToList();
                        if (lstTravelPortHotel.Count > 0)
                        {
                            tempResultList.AddRange(lstTravelPortHotel);
                        }
                    }

                    // A row that matched no offer from an active supplier changes nothing. No ids
                    // are stamped, and its IcePortal images are dropped.
                    if (tempResultList.Count() > 0)
                    {
                        // Both ids are set to the Giata id, so offers from different suppliers for
                        // one hotel also share the same DmcHotelId.
                        tempResultList.ForEach(x => x.GiataHotelId = lstGiataHotel[i].GiataHotelId);
                        tempResultList.ForEach(x => x.DmcHotelId = lstGiataHotel[i].GiataHotelId);
                        // Only the first image's URL and Url1 values are appended to each offer's
                        // Images, so each matched offer must already hold an Images list.
                        // ImageData gets the full list, and all offers of this row share that one
                        // list object.
                        if (IcePortal_IsActive == 1 && lstHotel_Search_Result_With_IcePortal.Count > 0)
                        {
                            tempResultList.ForEach(x => x.Images.Add(lstHotel_Search_Result_With_IcePortal.FirstOrDefault().URL));
                            tempResultList.ForEach(x => x.Images.Add(lstHotel_Search_Result_With_IcePortal.FirstOrDefault().Url1));
                            tempResultList.ForEach(x => x.ImageData = lstHotel_Search_Result_With_IcePortal);
                            // Starts a new list so the one now held by these offers is not reused.
                            lstHotel_Search_Result_With_IcePortal = new List<ImageData>();

                        }
                        // Adds this row's matches to the overall matched list used by the grouping
                        // step.
                        lstHotel_Search_Result_Hotel_list.AddRange(tempResultList);
                    }
                    #endregion
                }
            }
            #endregion

            #region HNG Hotel
            // Runs unless the grouping setting is exactly 1. With 1, the input list is returned in
            // its original order, with ids already stamped.
            if (GiataHotelNameGrouping != 1)
            {
                // With no matches, the list is still sorted and linked below, but offers without a
                // Giata id are never linked.
                if (lstHotel_Search_Result_Hotel_list.Count > 0)
                {
                    for (int k = 0; k < lstHotel_Search_Result_Hotel_list.Count; k++)
                    {
                        // Matched offers are removed from the input, and the matched list is added
                        // back below. Matched offers are the same objects as those in the input,
                        // so without this removal they would appear twice.
                        lstHotel_Search_Result_Final.RemoveAll(x => object.ReferenceEquals(x, lstHotel_Search_Result_Hotel_list[k]));
                    }
                    // The matched offers now sit at the end of the list. The sort below sets the
                    // final order, so their position here does not matter.
                    lstHotel_Search_Result_Final.AddRange(lstHotel_Search_Result_Hotel_list);
                }

                // LINQ sorts are stable, so the second sort orders by GiataHotelId descending and
                // keeps the PriceFrom ascending order within each id. Offers of one Giata hotel
                // end up next to each other, cheapest first, and offers with no Giata id go last.
                // For example, id 7 priced 120 and 90 plus id 9 priced 150 sort as 9/150, 7/90,
                // 7/120.
                lstHotel_Search_Result_Final = lstHotel_Search_Result_Final.OrderBy(x => x.PriceFrom).OrderByDescending(y => y.GiataHotelId).ToList();
                // Compares each offer with every later one, so the cost is quadratic in the list
                // size. The list does not change length inside these loops.
                for (int i = 0; i < lstHotel_Search_Result_Final.Count(); i++)
                {
                    for (int j = i + 1; j < lstHotel_Search_Result_Final.Count(); j++)
                    {

                        // The first offer of each Giata id has no parent yet and claims all later
                        // offers with the same id. Those later offers then have a parent set, so
                        // they are skipped when the outer loop reaches them. In the example above,
                        // the id 7 offer priced 120 gets ParentGiataHotelId 7 and GiataPrice 90.
                        // An offer whose parent was already set on input never heads a group.
                        if (lstHotel_Search_Result_Final[i].GiataHotelId != null && lstHotel_Search_Result_Final[i].ParentGiataHotelId == null && lstHotel_Search_Result_Final[i].GiataHotelId == lstHotel_Search_Result_Final[j].GiataHotelId)
                        {
                            lstHotel_Search_Result_Final[j].ParentGiataHotelId = lstHotel_Search_Result_Final[i].GiataHotelId;
                            // GiataPrice carries the head offer's PriceFrom, which is the group's
                            // lowest after the sort, onto every other offer of that hotel.
                            lstHotel_Search_Result_Final[j].GiataPrice = lstHotel_Search_Result_Final[i].PriceFrom;
                        }
                    }
                }
            }
            #endregion

            timer_timeexecution.Stop();
            // Elapsed time, rounded up to whole seconds, so 1.2 seconds gives 2.
            decimal timespend = (decimal)Math.Ceiling(timer_timeexecution.Elapsed.TotalSeconds);
            // With grouping on, this is the newly sorted list. Otherwise it is the caller's own
            // list object.
            return lstHotel_Search_Result_Final;
        }
    }
}
