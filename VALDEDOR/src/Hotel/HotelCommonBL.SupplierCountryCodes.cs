/*
 * Translates country names and DOTW country codes into the codes or nationality values that each
 * hotel supplier expects, and fetches hotel detail rows for two suppliers. Most lookups read the
 * current language id from CommonBL.GetLanguageId and open a short-lived context. They call a
 * supplier-specific stored procedure with the country name and that id narrowed to Int16, then
 * return the CountryCode of the first row. Methods that start from a DOTW code first resolve it to
 * a country row, reading the cached OBVATOStaticData.ST_Country list when it has rows and the
 * Country table otherwise. Several of them then pass the resolved internal country name into a
 * second procedure, and async procedure wrappers are waited on synchronously with .Result.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        /// <summary>
        /// Unlike most lookups here, the name goes to the procedure untrimmed, so surrounding
        /// spaces reach the database as given. When no row matches, FirstOrDefault over the
        /// selected strings returns null, and that null replaces the initial value.
        /// </summary>
        public static string FetchTBOCountryCode(string CountryName)
        {
            string CountryCode = "";
            // Convert.ToInt16 below throws OverflowException if the language id falls outside the
            // Int16 range, for example 40000; every lookup that passes the id to a procedure
            // narrows it the same way.
            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_TBO_CountryCode(CountryName, Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Filters by city code, rating and hotel name inside the procedure. The .Result wait runs
        /// inside the using block, so the rows are read before the context is disposed; a failed
        /// query surfaces as an AggregateException from Task.Result.
        /// </summary>
        public static List<usp_fetchTBOV2HotelDetailsResult> GetTBO_hotelWithDetails(string CityCode, string Rating, string HotelName)
        {
            using (STPEntities entities = new STPEntities())
            {
                return entities.Procedures.usp_fetchTBOV2HotelDetailsAsync(CityCode, Rating, HotelName).Result.ToList();
            }
        }

        /// <summary>
        /// Trims the name before the call, so a null name throws NullReferenceException before any
        /// database work; the same holds for every sibling that calls Trim on its argument.
        /// </summary>
        public static string FetchHOOJooZatCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_HooJooZat_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Maps a DOTW country code to the HooJooZat country name stored on the matching country
        /// row. No match in the current language gives null.
        /// </summary>
        public static string FetchHoojooZatNationality(string CountryCode)
        {
            int LanguageId = CommonBL.GetLanguageId();
            string HoojooZatNationality = "";

            // The cache is used only when it exists and holds at least one row. An empty or
            // missing cache falls through to the Country table, which applies the same filter to
            // live data.
            if (OBVATOStaticData.ST_Country != null && OBVATOStaticData.ST_Country.Count > 0)
            {
                // Rows without an internal CountryCode are skipped. A DOTW code of " ABC " is
                // trimmed to "ABC" before comparison, and the null-conditional read turns a
                // missing row into null rather than an exception.
                HoojooZatNationality = OBVATOStaticData.ST_Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.HooJooZat_CountryName;
            }
            else
            {
                using (STPEntities Entity = new STPEntities())
                {
                    HoojooZatNationality = Entity.Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.HooJooZat_CountryName;
                }
            }

            return HoojooZatNationality;
        }

        /// <summary>
        /// Same trim, language and first-row pattern as FetchHOOJooZatCountryCode, run against the
        /// Booking procedure; no match returns null.
        /// </summary>
        public static string FetchBookingCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Booking_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same trimmed-name pattern, run against the Restel procedure.
        /// </summary>
        public static string FetchRestelCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Restel_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same trimmed-name pattern through STPEntities; the separate Irix hotel lookup further
        /// down reads through RENLERIXContext instead.
        /// </summary>
        public static string FetchIrixCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Irix_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Calls the same RezLive procedure as Fetch_RezLive_CountryCode further down, through the
        /// async wrapper, and blocks on .Result before selecting the first code.
        /// </summary>
        public static string FetchRezLiveCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.Procedures.usp_Fetch_RezLive_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same trimmed-name pattern, run against the RatesPro procedure.
        /// </summary>
        public static string FetchRatesProCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_RatesPro_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Takes a country name, whereas FetchDWTCountryOfResidencyCode below takes a DOTW code and
        /// resolves it to a name before calling this same procedure.
        /// </summary>
        public static string FetchDWTCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_DWT_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Looks up the internal country name for a DOTW country code, then passes that name to the
        /// DWT procedure. With no country row for the code in the current language, the name
        /// passed is null.
        /// </summary>
        public static string FetchDWTCountryOfResidencyCode(string CountryCode)
        {
            Int32 LanguageId = CommonBL.GetLanguageId();
            string DWTCountryCode = "", CountryName = "";

            // The first step resolves the DOTW code to the internal CountryName column, using the
            // same cache-or-table choice and filter as the nationality lookup above.
            if (OBVATOStaticData.ST_Country != null && OBVATOStaticData.ST_Country.Count > 0)
            {
                CountryName = OBVATOStaticData.ST_Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.CountryName;
            }
            else
            {
                using (STPEntities Entity = new STPEntities())
                {
                    CountryName = Entity.Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.CountryName;
                }
            }

            // A second context is opened for the procedure call. The resolved name is passed
            // without trimming, and a null name from the first step still goes through to the
            // procedure.
            using (STPEntities db = new STPEntities())
            {
                DWTCountryCode = db.usp_Fetch_DWT_CountryCode(CountryName, Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return DWTCountryCode;
        }

        /// <summary>
        /// Reads the DWT_Nationality column of the matched country row directly, with no procedure
        /// call. Despite the variable name, the value returned is that nationality field, or null
        /// when no row matches the trimmed DOTW code in the current language.
        /// </summary>
        public static string Fetch_DWTNationality_ByCountryCode(string CountryCode)
        {
            int LanguageId = CommonBL.GetLanguageId();
            string DWTCountryCode = "";

            if (OBVATOStaticData.ST_Country != null && OBVATOStaticData.ST_Country.Count > 0)
            {
                DWTCountryCode = OBVATOStaticData.ST_Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.DWT_Nationality;
            }
            else
            {
                using (STPEntities Entity = new STPEntities())
                {
                    DWTCountryCode = Entity.Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.DWT_Nationality;
                }
            }

            return DWTCountryCode;
        }
        /// <summary>
        /// Same trimmed-name pattern, run against the Sabre procedure.
        /// </summary>
        public static string FetchSabreCountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Sabre_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Follows the same two-step path as FetchDWTCountryOfResidencyCode, from DOTW code to
        /// internal country name and then from that name to the 24x7 procedure. The variable named
        /// for HotelBeds holds the 24x7 procedure's result.
        /// </summary>
        public static string Fetch24x7CountryOfResidencyCode(string CountryCode)
        {
            Int32 LanguageId = CommonBL.GetLanguageId();
            string HotelBedsCountryCode = "", CountryName = "";

            if (OBVATOStaticData.ST_Country != null && OBVATOStaticData.ST_Country.Count > 0)
            {
                CountryName = OBVATOStaticData.ST_Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.CountryName;
            }
            else
            {
                using (STPEntities Entity = new STPEntities())
                {
                    CountryName = Entity.Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryCode.Trim()).FirstOrDefault()?.CountryName;
                }
            }

            using (STPEntities db = new STPEntities())
            {
                HotelBedsCountryCode = db.usp_Fetch_24x7_CountryCode(CountryName, Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return HotelBedsCountryCode;
        }

        /// <summary>
        /// Passes the name untrimmed, like the TBO and Yalago lookups, so the procedure receives it
        /// exactly as the caller supplied it.
        /// </summary>
        public static string FetchGTADestinationCountryCode(string CountryName)
        {
            string CountryCode = "";
            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_GTA_CountryCode(CountryName, Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same untrimmed-name pattern as the GTA lookup, run against the Yalago procedure.
        /// </summary>
        public static string FetchYalagoCountryCode(string CountryName)
        {
            string CountryCode = "";
            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Yalago_CountryCode(CountryName, Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();

            }

            return CountryCode;
        }

        /// <summary>
        /// Starts from an empty list and replaces it only when the procedure wrapper returns a
        /// non-null result. Callers therefore get an empty list rather than null when the wrapper
        /// yields null.
        /// </summary>
        public static List<usp_fetch24x7HotelDetailsResult> Get_24x7_HotelDetails(string CityCode, string Rating, string HotelName)
        {
            List<usp_fetch24x7HotelDetailsResult> ListModel = new List<usp_fetch24x7HotelDetailsResult>();

            List<usp_fetch24x7HotelDetailsResult> results = new STPEntities().Procedures.usp_fetch24x7HotelDetailsAsync(CityCode, Rating, HotelName).Result;

            if (results != null)
            {
                ListModel = results.ToList();
            }
            return ListModel;
        }

        #region Common Hotel Details


        /// <summary>
        /// Returns string.Empty for every code passed in; no lookup result feeds the return value.
        /// </summary>
        public static string Fetch24x7CountryName(string CountryCode)
        {
            using (STPEntities Entity = new STPEntities())
            {
                int LanguageId = CommonBL.GetLanguageId();

                return string.Empty;
            }
        }

        /// <summary>
        /// Same trimmed-name pattern, run against the Multireisen procedure.
        /// </summary>
        public static string Fetch_Multireisen_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_Fetch_Multireisen_CountryCode(Countryname.Trim(), Convert.ToInt16(LanguageId)).Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Matches FetchRezLiveCountryCode, with the same procedure, trimmed name and language id,
        /// so both give the same code for the same input.
        /// </summary>
        public static string Fetch_RezLive_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.Procedures.usp_Fetch_RezLive_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same trimmed-name pattern through the async Expedia procedure wrapper, blocking on
        /// .Result.
        /// </summary>
        public static string Fetch_Expedia_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.Procedures.usp_Fetch_Expedia_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Same trimmed-name pattern through the async DidaTravel procedure wrapper, blocking on
        /// .Result.
        /// </summary>
        public static string Fetch_DidaTravel_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.Procedures.usp_Fetch_DidaTravel_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }


        public static string Fetch_IrixHotel_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            // Irix hotel and Hotelaat lookups run against RENLERIXContext instead of
            // STPEntities, so they read from whatever database that context is configured for.
            using (RENLERIXContext db = new RENLERIXContext())
            {
                CountryCode = db.Procedures.usp_Fetch_IrixHotel_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }
        /// <summary>
        /// Reads through RENLERIXContext like the Irix hotel lookup, but calls the Hotelaat
        /// procedure.
        /// </summary>
        public static string Fetch_Hotelaat_CountryCode(string Countryname)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (RENLERIXContext db = new RENLERIXContext())
            {
                CountryCode = db.Procedures.usp_Fetch_Hotelaat_CountryCodeAsync(Countryname.Trim(), Convert.ToInt16(LanguageId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Resolves a DOTW code to the internal country name, then asks the WTS procedure for its
        /// WTSCountryCode column. The procedure takes only the name and no language id, so the
        /// language filter applies only in the first step.
        /// </summary>
        public static string FetchWTSCountryCode(string CountryName)
        {
            string CountryCode = "";
            string RequestCountryName = "";
            if (OBVATOStaticData.ST_Country != null && OBVATOStaticData.ST_Country.Count > 0)
            {
                Int32 LanguageId = CommonBL.GetLanguageId();

                // SingleOrDefault throws when more than one cached row shares this DOTW code and
                // language, and returns null when none do, which leaves the name null. The
                // parameter holds a DOTW code despite its name.
                RequestCountryName = OBVATOStaticData.ST_Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault()?.CountryName;

            }
            else
            {
                using (STPEntities DBContext = new STPEntities())
                {
                    Int32 LanguageId = CommonBL.GetLanguageId();

                    // The table branch reads the language id inside the using block, and its
                    // SingleOrDefault likewise throws InvalidOperationException on more than one
                    // match and yields null on none.
                    RequestCountryName = DBContext.Country.Where(c => c.LanguageId == LanguageId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault()?.CountryName;
                }
            }
            using (STPEntities db = new STPEntities())
            {
                CountryCode = db.usp_FetchWTSCountryCode(RequestCountryName).Select(s => s.WTSCountryCode).FirstOrDefault();
            }

            return CountryCode;
        }

        /// <summary>
        /// Reads the whole first row and copies its CountryCode only when a row exists. No match
        /// therefore returns the initial empty string rather than null, unlike most lookups here;
        /// the name is passed untrimmed.
        /// </summary>
        public static string FetchHotelRackCountryCode(string CountryName)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                usp_FetchHotelRack_CountryCodeResult hotelRack = db.Procedures.usp_FetchHotelRack_CountryCodeAsync(CountryName, Convert.ToInt16(LanguageId)).Result.FirstOrDefault();

                if (hotelRack != null)
                {
                    CountryCode = hotelRack.CountryCode;
                }


            }

            return CountryCode;
        }

        /// <summary>
        /// Same row-then-field pattern as the HotelRack lookup, so no match also returns the
        /// initial empty string, and the name is likewise passed untrimmed.
        /// </summary>
        public static string FetchSbravetecCountryCode(string CountryName)
        {
            string CountryCode = "";

            Int32 LanguageId = CommonBL.GetLanguageId();

            using (STPEntities db = new STPEntities())
            {
                usp_FetchSbravetec_CountryCodeResult salotours = db.Procedures.usp_FetchSbravetec_CountryCodeAsync(CountryName, Convert.ToInt16(LanguageId)).Result.FirstOrDefault();

                if (salotours != null)
                {
                    CountryCode = salotours.CountryCode;
                }


            }

            return CountryCode;
        }
        #endregion
    }
}
