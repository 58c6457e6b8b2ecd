/*
 * Translates names and city codes into supplier-specific values by running stored procedures
 * through STPEntities. The country-code helpers pass a country name and the current language id to
 * a procedure for one supplier. They return the first row's CountryCode, or an empty string when
 * there is no row. The hotel-list helpers run a procedure for one supplier's city and either
 * flatten the rows into code strings or return the result rows, in one case after filtering by
 * category. Each method builds its own STPEntities context, shares no state with the others, and
 * blocks on any asynchronous procedure with .Result, so callers get synchronous results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeMex;
using ZentaVik;
using Newtonsoft.Json;
using MELTAFEN.Models;
using MELTAFEN.Data;

namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {


        /// <summary>
        /// Returns the WithinEarth country code for a country name, or an empty string when the
        /// procedure returns no row. The language id must fit in a 16-bit integer, or
        /// Convert.ToInt16 throws. Because the task is awaited with .Result, a failing procedure
        /// surfaces as an AggregateException to the caller.
        /// </summary>
        public static string FetchWithinEarthCountryCode(string CountryName)
        {
            var countrycode = "";
            var Lang = CommonBL.GetLanguageId();
            using (var _STPEntities = new STPEntities())
            {
                // FirstOrDefault yields null on an empty result, which the null check below turns
                // into the empty-string default. With several rows, only the first row's code is
                // used.
                var Countrydetails = _STPEntities.Procedures.usp_FetchWithinEarth_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                if (Countrydetails != null)
                {
                    countrycode = Countrydetails.CountryCode;
                }
            }
            return countrycode;
        }

        /// <summary>
        /// Follows the same steps as the WithinEarth lookup but calls the Fly4All procedure. It
        /// returns an empty string when no row matches, and it does not catch errors.
        /// </summary>
        public static string FetchFly4AllHotelCountryCode(string CountryName)
        {
            var countrycode = "";
            var Lang = CommonBL.GetLanguageId();
            using (var _STPEntities = new STPEntities())
            {
                var Countrydetails = _STPEntities.Procedures.usp_Fetch_Fly4AllHotel_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                if (Countrydetails != null)
                {
                    countrycode = Countrydetails.CountryCode;
                }
            }
            return countrycode;
        }
        /// <summary>
        /// Follows the same lookup pattern for RateTiger. It returns an empty string when no row is
        /// found.
        /// </summary>
        public static string FetchRateTigerCountryCode(string CountryName)
        {
            var countrycode = "";
            var Lang = CommonBL.GetLanguageId();
            using (var _STPEntities = new STPEntities())
            {
                var Countrydetails = _STPEntities.Procedures.usp_FetchRateTiger_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                if (Countrydetails != null)
                {
                    countrycode = Countrydetails.CountryCode;
                }
            }
            return countrycode;
        }

        /// <summary>
        /// Unlike most lookups here, any exception is swallowed. This covers a failing language
        /// lookup, an Int16 overflow or a procedure error, and in each case the method returns an
        /// empty string. Callers therefore cannot tell "not found" from "failed".
        /// </summary>
        public static string FetchLemondeCountryCode(string CountryName)
        {
            var countrycode = "";
            try
            {
                var Lang = CommonBL.GetLanguageId();
                using (var _STPEntities = new STPEntities())
                {
                    var Countrydetails = _STPEntities.Procedures.usp_FetchLemonde_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                    if (Countrydetails != null)
                    {
                        countrycode = Countrydetails.CountryCode;
                    }
                }
                return countrycode;
            }
            catch
            {
                return countrycode;
            }
        }

        /// <summary>
        /// Runs the GRN country-code procedure. It returns an empty string on no match and lets
        /// exceptions propagate.
        /// </summary>
        public static string FetchGRNCountryCode(string CountryName)
        {
            var countrycode = "";
            var Lang = CommonBL.GetLanguageId();
            using (var _STPEntities = new STPEntities())
            {
                var Countrydetails = _STPEntities.Procedures.usp_FetchGRN_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                if (Countrydetails != null)
                {
                    countrycode = Countrydetails.CountryCode;
                }
            }
            return countrycode;
        }
        /// <summary>
        /// Runs the Almosafer lookup with the same catch-all as the Lemonde lookup. It returns an
        /// empty string both when no row matches and when anything throws.
        /// </summary>
        public static string FetchAlmosaferCountryCode(string CountryName)
        {
            var countrycode = "";
            try
            {
                var Lang = CommonBL.GetLanguageId();
                using (var _STPEntities = new STPEntities())
                {
                    var Countrydetails = _STPEntities.Procedures.usp_FetchAlmosafer_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                    if (Countrydetails != null)
                    {
                        countrycode = Countrydetails.CountryCode;
                    }
                }
                return countrycode;
            }
            catch
            {
                return countrycode;
            }
        }
        /// <summary>
        /// Runs the Ibyta country-code lookup. An empty string means no row came back.
        /// </summary>
        public static string FetchIbytaCountryCode(string CountryName)
        {
            var countrycode = "";
            var Lang = CommonBL.GetLanguageId();
            using (var _STPEntities = new STPEntities())
            {
                var Countrydetails = _STPEntities.Procedures.usp_FetchIbyta_CountryCodeAsync(CountryName, Convert.ToInt16(Lang)).Result.FirstOrDefault();
                if (Countrydetails != null)
                {
                    countrycode = Countrydetails.CountryCode;
                }
            }
            return countrycode;
        }

        /// <summary>
        /// ToList runs inside the using block so the rows are read before the context is disposed.
        /// A deferred query returned past the block would fail once the context closes.
        /// </summary>
        public static List<Sp_FetchManualbookingHotelDetails_Result> sp_FetchManualbookingHotelDetails(string CityCode, DateTime Fromdate, DateTime Todate, int NumberOfAdult, int NumberOfChild, int childAge)
        {
            using (var _STPEntities = new STPEntities())
            {
                var hotellist = _STPEntities.Sp_FetchManualbookingHotelDetails(CityCode, Fromdate, Todate, NumberOfAdult, NumberOfChild, childAge).ToList();
                return hotellist;
            }
        }
        /// <summary>
        /// The adult, child and age criteria are passed as strings here, while the sibling
        /// procedures take integers. The procedure decides how to read them.
        /// </summary>
        public static List<Sp_Room_MaxAdultChild_Result> sp_FetchRoom_AdultChild(string CityCode, DateTime Fromdate, DateTime Todate, string NumberOfAdult, string NumberOfChild, string childAge)
        {
            using (var _STPEntities = new STPEntities())
            {
                var roomdetails = _STPEntities.Sp_Room_MaxAdultChild(CityCode, Fromdate, Todate, NumberOfAdult, NumberOfChild, childAge).ToList();
                return roomdetails;
            }
        }
        /// <summary>
        /// Queries by hotel code rather than city. The result list is materialised inside the using
        /// block for the same disposal reason as above.
        /// </summary>
        public static List<Sp_FetchManualBookingRoomDetails_Result> sp_FetchManualBookingRoomDetails(string HotelCode, DateTime Fromdate, DateTime Todate, int NumberOfAdult, int NumberOfChild, int childage)
        {
            using (var _STPEntities = new STPEntities())
            {
                var roomdetails = _STPEntities.Sp_FetchManualBookingRoomDetails(HotelCode, Fromdate, Todate, NumberOfAdult, NumberOfChild, childage).ToList();
                return roomdetails;
            }
        }
        /// <summary>
        /// Returns the procedure's rows for one room over the given date span.
        /// </summary>
        public static List<Sp_DateWise_RoomPrice_Result> sp_DateWise_RoomPrice(int RoomId, DateTime FromDate, DateTime Todate)
        {
            using (var _STPEntities = new STPEntities())
            {
                var roomdetails = _STPEntities.Sp_DateWise_RoomPrice(RoomId, FromDate, Todate).ToList();
                return roomdetails;
            }
        }

        /// <summary>
        /// Takes the first DOTW country code found for the city name, which is null when no row
        /// matches. It then passes that value to FetchWTSCountryCode, so the result is a WTS code
        /// derived through the DOTW code, not the DOTW code itself.
        /// </summary>
        public static string FetchDestinationCountry(string CityName)
        {
            var countrycode = "";
            using (var _STPEntities = new STPEntities())
            {
                countrycode = _STPEntities.usp_FetchDOTWCountryCode(CityName).Select(s => s.Dotw_CountryCode).FirstOrDefault();
            }
            return FetchWTSCountryCode(countrycode);
        }

        /// <summary>
        /// Maps each CityId to its CountryId. ToDictionary throws ArgumentException if the
        /// procedure returns two rows with the same CityId, so the pair of names must resolve to
        /// distinct city ids.
        /// </summary>
        public static Dictionary<int, int> GetCityCountryId(string CityName, string CountryName)
        {
            var Lang = CommonBL.GetLanguageId();
            var result = new STPEntities().usp_GetCityCountryId(CityName, CountryName).ToList();
            Dictionary<int, int> CityCountry = result.ToDictionary(r => r.CityId, r => r.CountryId);
            return CityCountry;
        }
        /// <summary>
        /// Projects Hotel_Code from every row without filtering. Null or empty codes stay in the
        /// list, unlike the Expedia-style helpers below.
        /// </summary>
        public static List<string> GetHotelBeds_hotel(string CityCode, int Zoncode)
        {
            return new STPEntities().usp_fetchHotelBedsHotelCode(CityCode, Zoncode).Select(s => s.Hotel_Code).ToList(); ;
        }
        /// <summary>
        /// Collects PropertyId values and skips rows whose id is null or empty, so the list holds
        /// only usable codes. The order follows the procedure's rows, and duplicates are kept.
        /// </summary>
        public static List<string> GetExpedia_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchExpediaHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.PropertyId))
                {
                    Hotelcodes.Add(res.PropertyId);
                }
            }
            return Hotelcodes;
        }
        /// <summary>
        /// Follows the same filtering pattern as the Expedia helper but reads HotelCode from the
        /// DidaTravel procedure.
        /// </summary>
        public static List<string> GetDidaTravel_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchDidaTravelHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    Hotelcodes.Add(res.HotelCode);
                }
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Collects the non-empty HotelCode values returned for the city by the ITrip procedure.
        /// </summary>
        public static List<string> GetITrip_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchITripHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    Hotelcodes.Add(res.HotelCode);
                }
            }
            return Hotelcodes;
        }
        /// <summary>
        /// Unlike the HotelBeds helper, the zone is a string here. Codes are projected as they are,
        /// including any null values.
        /// </summary>
        public static List<string> GetRestel_hotel(string CityCode, string Zoncode)
        {
            return new STPEntities().usp_fetchRestelHotelCode(CityCode, Zoncode).Select(s => s.HotelCode).ToList(); ;
        }

        /// <summary>
        /// Takes an integer zone like the HotelBeds helper and returns every HotelCode without
        /// filtering.
        /// </summary>
        public static List<string> GetTravelGateX_hotel(string CityCode, int Zoncode)
        {
            return new STPEntities().usp_fetchTravelGateXHotelCode(CityCode, Zoncode).Select(s => s.HotelCode).ToList(); ;
        }
        /// <summary>
        /// A single HotelCode cell can hold several comma-separated codes, and each one is added as
        /// its own entry.
        /// </summary>
        public static List<string> GetHotelRack_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchHotelRackHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    // Split does not trim or drop empty parts. For example, "A1,B2" adds "A1" and
                    // "B2", "A1, B2" adds "A1" and " B2", and "A1,,B2" adds an empty string
                    // between them.
                    Hotelcodes.AddRange(res.HotelCode.Split(",").ToList());
                }
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Flattens comma-separated HotelCode cells into one list, as the HotelRack helper does.
        /// Codes repeated across rows stay duplicated.
        /// </summary>
        public static List<string> GetRateHawk_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchRateHawkHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    Hotelcodes.AddRange(res.HotelCode.Split(",").ToList());

                }
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Runs the RateHawk details procedure with search filters, then keeps only rows whose
        /// Category appears in the configured category list. Exceptions propagate to the caller.
        /// </summary>
        public static List<usp_fetchRateHawkHotelDetailsResult> GetRateHawk_hotelWithDetails(string CityCode, string StarRating, string HotelName, string HotelCategory)
        {
            try
            {
                // A null name is replaced with an empty string before it reaches the procedure.
                if (HotelName == null)
                {
                    HotelName = "";
                }
                // Drops exactly the first character of a non-empty category string, expecting a
                // leading separator. For example, ",3,4" becomes "3,4", and a one-character value
                // such as "," becomes "".
                if (!string.IsNullOrEmpty(HotelCategory))
                {
                    HotelCategory = HotelCategory.Substring(1, HotelCategory.Length - 1);
                }
                // Shared.Value is read for the setting, and when it is null or empty the filter
                // falls back to the single category "Hotel". A configured value such as
                // "Hotel,Apartment" allows both categories.
                string RateHawk_Category = string.IsNullOrEmpty(Shared.Value("RateHawk_Category")) ? "Hotel" : Shared.Value("RateHawk_Category");
                var hotels = new List<usp_fetchRateHawkHotelDetailsResult>();
                var data = new STPEntities().Procedures.usp_fetchRateHawkHotelDetailsAsync(CityCode, StarRating, HotelName, HotelCategory).Result;
                if (data != null)
                {
                    // The match is exact and case-sensitive, with no trimming. A setting of
                    // "Hotel, Apartment" would therefore not match "Apartment". Rows with a null
                    // Category never pass the filter. The setting string is split again for each
                    // row inside the lambda.
                    hotels = data.Where(c => RateHawk_Category.Split(",").ToList().Contains(c.Category)).ToList();
                }
                return hotels;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the procedure's rows unchanged. Waiting on .Result inside the using block
        /// ensures the call finishes before the context is disposed.
        /// </summary>
        public static List<usp_fetchHotelRackHotelDetailsResult> GetHotelRack_hotelWithDetails(string CityCode, string StarRating, string HotelName)
        {
            try
            {
                using (var _STPEntities = new STPEntities())
                {
                    var data = _STPEntities.Procedures.usp_fetchHotelRackHotelDetailsAsync(CityCode, StarRating, HotelName).Result;
                    return data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the non-empty HotelCode values for the city, one entry per row, without
        /// splitting on commas.
        /// </summary>
        public static List<string> GetSbravetec_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();
            var result = new STPEntities().Procedures.usp_fetchSbravetecHotelCodeAsync(CityCode).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    Hotelcodes.Add(res.HotelCode);
                }
            }
            return Hotelcodes;
        }
        /// <summary>
        /// Guards against a null procedure result as well as empty codes, returning an empty list
        /// in either case.
        /// </summary>
        public static List<string> GetWithinEarth_hotel(string CityCode)
        {
            var Hotelcodes = new List<string>();

            var result = new STPEntities().Procedures.usp_fetchWithinEarthHotelCodeAsync(CityCode).Result;
            if (result != null)
            {
                foreach (var res in result)
                {
                    if (!string.IsNullOrEmpty(res.HotelCode))
                    {
                        Hotelcodes.Add(res.HotelCode);
                    }
                }
            }

            return Hotelcodes;
        }

        /// <summary>
        /// Returns a copy of the detail rows, or an empty list when the procedure result is null.
        /// </summary>
        public static List<usp_fetchWithinEarthHotelDetailResult> GetWithinEarth_HotelDetails(string CityCode, string Rating)
        {
            var Hotelcodes = new List<usp_fetchWithinEarthHotelDetailResult>();

            var result = new STPEntities().Procedures.usp_fetchWithinEarthHotelDetailAsync(CityCode, Rating).Result;
            if (result != null)
            {
                Hotelcodes = result.ToList();
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Normalises a null hotel name to an empty string, then returns the procedure's rows as
        /// they are.
        /// </summary>
        public static List<usp_fetchSbraveTecHotelDetailsResult> GetSbravetec_hotelWithDetails(string CityCode, string StarRating, string HotelName)
        {
            try
            {
                if (HotelName == null)
                {
                    HotelName = "";
                }
                var hotels = new List<usp_fetchSbraveTecHotelDetailsResult>();
                var data = new STPEntities().Procedures.usp_fetchSbraveTecHotelDetailsAsync(CityCode, StarRating, HotelName).Result;
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the procedure's list object directly. A null result therefore reaches the caller
        /// as null, whereas the GRN and Almosafer helpers substitute an empty list.
        /// </summary>
        public static List<usp_fetchTravelPortHotelDetailResult> GetTravelPort_HotelDetails(string CityCode, string Rating, string HotelName)
        {
            var Hotelcodes = new List<usp_fetchTravelPortHotelDetailResult>();
            var result = new STPEntities().Procedures.usp_fetchTravelPortHotelDetailAsync(CityCode, Rating, HotelName).Result;
            if (result != null)
            {
                var hotelData = result.ToList();
            }
            return result;
        }

        /// <summary>
        /// Despite calling a details procedure, it returns only the non-empty HotelCode strings.
        /// The hotel name is passed through without null normalisation.
        /// </summary>
        public static List<string> GetLemonde_HotelDetails(string CityCode, string Rating, string hotelName)
        {
            var Hotelcodes = new List<string>();

            var result = new STPEntities().Procedures.usp_fetchLemondeHotelDetailsAsync(CityCode, Rating, hotelName).Result;
            foreach (var res in result)
            {
                if (!string.IsNullOrEmpty(res.HotelCode))
                {
                    Hotelcodes.Add(res.HotelCode);
                }
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Copies the GRN detail rows into a new list, returning an empty list when the procedure
        /// gives null.
        /// </summary>
        public static List<usp_fetchGRNHotelDetailsResult> GetGRN_HotelDetails(string CityCode, string Rating, string hotelName)
        {
            var Hotelcodes = new List<usp_fetchGRNHotelDetailsResult>();
            var result = new STPEntities().Procedures.usp_fetchGRNHotelDetailsAsync(CityCode, Rating, hotelName).Result;
            if (result != null)
            {
                Hotelcodes = result.ToList();
            }
            return Hotelcodes;
        }

        /// <summary>
        /// Behaves like the GRN helper for Almosafer: the rows are copied, and a null result
        /// becomes an empty list.
        /// </summary>
        public static List<usp_fetchAlmosaferHotelDetailsResult> GetAlmosafer_HotelDetails(string CityCode, string Rating, string hotelName)
        {
            var Hotelcodes = new List<usp_fetchAlmosaferHotelDetailsResult>();
            var result = new STPEntities().Procedures.usp_fetchAlmosaferHotelDetailsAsync(CityCode, Rating, hotelName).Result;
            if (result != null)
            {
                Hotelcodes = result.ToList();
            }
            return Hotelcodes;
        }
        /// <summary>
        /// The Ibyta rows are returned without copying, after the call completes inside the
        /// context's using block.
        /// </summary>
        public static List<usp_fetchIbytaHotelDetailsResult> GetIbyta_hotelWithDetails(string CityCode, string StarRating, string HotelName)
        {
            try
            {
                using (var _STPEntities = new STPEntities())
                {
                    var data = _STPEntities.Procedures.usp_fetchIbytaHotelDetailsAsync(CityCode, StarRating, HotelName).Result;
                    return data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds each Tripathon row to a new list one at a time, giving an empty list when the
        /// result is null.
        /// </summary>
        public static List<usp_fetchTripathonHotelDetailsResult> GetTripathon_HotelDetails(string CityCode, string Rating, string hotelName)
        {
            var Hotelcodes = new List<usp_fetchTripathonHotelDetailsResult>();

            var result = new STPEntities().Procedures.usp_fetchTripathonHotelDetailsAsync(CityCode, Rating, hotelName).Result;
            if (result != null)
            {
                foreach (var res in result)
                {
                    Hotelcodes.Add(res);
                }
            }
            return Hotelcodes;
        }


        #region Fetch Hotel Codes
        /// <summary>
        /// Builds a map from DOTW hotel code to GTA hotel code for the city. A null CityId is
        /// passed straight to the procedure. ToDictionary throws if two rows share a DOTW code or
        /// if any DOTW code is null.
        /// </summary>
        public static Dictionary<string, string> FetchHotelCodes(int? CityId)
        {
            var Lang = CommonBL.GetLanguageId();
            var result = new STPEntities().usp_FetchHotelCodes(CityId).ToList();
            Dictionary<String, String> CityCountry = result.ToDictionary(r => r.DOTW_HotelCode, r => r.GTA_HotelCode);
            return CityCountry;
        }
        #endregion
    }
}
