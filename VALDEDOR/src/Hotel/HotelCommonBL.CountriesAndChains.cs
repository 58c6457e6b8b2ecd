/*
 * Static lookups that turn countries, cities and hotel chains into the City, Country and
 * HotelChain models used by hotel drop-downs and supplier requests. Each method opens its own
 * STPEntities context, runs a stored procedure or a LINQ query over the HotelChain or Country
 * tables, maps rows to models and disposes the context before returning. Most methods read the
 * current language from CommonBL.GetLanguageId. Several country-code lookups first use the cached
 * OBVATOStaticData.ST_Country list when it has entries, and query the Country table otherwise. The
 * chain lookups return rows only for English, and some also for Arabic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TalviNex.Hotel;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System.Data.Common;
using Newtonsoft.Json;
using ZentaVik;
using HotelChain = TalviNex.Hotel.HotelChain;
namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {

        #region "Fetch Hotel DDLs DATA" 

        /// <summary>
        /// Returns the cities of a country as id and name pairs. A langaugeId of 0 means the
        /// current language from CommonBL. Provider is not read. If the procedure returns no rows,
        /// the result is an empty list.
        /// </summary>
        public static List<City> FetchHotelCityByCountryName(String CountryName, int langaugeId = 0, string Provider = "")
        {
            if (langaugeId == 0) { langaugeId = CommonBL.GetLanguageId(); }
            List<City> lstCity = new List<City>();
            using (STPEntities context = new STPEntities())
            {
                // The language id is narrowed to Int16, so an id outside the short range throws
                // OverflowException before the procedure runs.
                lstCity = context.usp_FetchHotelCityByCountryName(CountryName, Convert.ToInt16(langaugeId)).Select(r => new City()
                {
                    CityId = r.CityId,
                    CityName = r.CityName
                }).ToList();
            }

            return lstCity;
        }
        /// <summary>
        /// Only CountryCode and CountryName are mapped, so CountryId keeps its default value in
        /// every returned Country.
        /// </summary>
        public static List<Country> FetchHotelCountry(int langaugeId = 0)
        {
            if (langaugeId == 0) { langaugeId = CommonBL.GetLanguageId(); }
            List<Country> lstCountry = new List<Country>();
            using (STPEntities context = new STPEntities())
            {
                lstCountry = context.usp_FetchHotelCountry(Convert.ToInt16(langaugeId)).Select(r => new Country()
                {
                    CountryCode = r.CountryCode,
                    CountryName = r.CountryName
                }).ToList();
            }
            return lstCountry;
        }
        /// <summary>
        /// Passes empty strings in both procedure slots and takes no language argument. It maps
        /// CountryId and CountryName, unlike FetchHotelCountry, which maps the code instead of the
        /// id.
        /// </summary>
        public static List<Country> FetchHotelAllCountry()
        {
            List<Country> lstCountry = new List<Country>();
            using (STPEntities context = new STPEntities())
            {
                lstCountry = context.usp_FetchHotelAllCountry((string.Empty), (string.Empty)).Select(r => new Country()
                {
                    CountryId = r.CountryId,
                    CountryName = r.CountryName
                }).ToList();
            }
            return lstCountry;
        }

        /// <summary>
        /// Uses the same procedure as FetchHotelAllCountry, with the id in its first slot. The
        /// Convert.ToInt32 step makes a non-numeric id throw FormatException before any query runs.
        /// If no row matches, FirstOrDefault returns null in place of the pre-built Country.
        /// </summary>
        public static Country FetchHotelCountryById(String CountryId)
        {
            var country = (Convert.ToInt32(CountryId));
            Country lstCountry = new Country();
            using (STPEntities context = new STPEntities())
            {
                lstCountry = context.usp_FetchHotelAllCountry(CountryId, string.Empty)
                    .Select(r => new Country()
                    {
                        CountryId = r.CountryId,
                        CountryName = r.CountryName
                    })
                    .ToList()
                    .FirstOrDefault();
            }
            return lstCountry;
        }

        /// <summary>
        /// The code list string goes unchanged into the procedure's first argument, the slot
        /// FetchHotelCountryById uses for a single id.
        /// </summary>
        public static List<Country> GetSelectedHotelCountryList(String CountryCodelist)
        {
            List<Country> lstCountry = new List<Country>();
            using (STPEntities context = new STPEntities())
            {
                lstCountry = context.usp_FetchHotelAllCountry((CountryCodelist), (string.Empty)).Select(r => new Country()
                {
                    CountryId = r.CountryId,
                    CountryName = r.CountryName
                }).ToList();
            }
            return lstCountry;
        }

        #endregion

        #region  "Fetch Destinations / Chains "

        /// <summary>
        /// langId is not read; the language always comes from CommonBL, and only English yields
        /// rows. ChainCode is filled from DotwChainCode in every branch. Examples: Supplier "Sabre"
        /// with Sabre active gives the chains that have a Sabre code. Supplier "" with DOTW=1 and
        /// Sabre=0 matches no branch, so the result is empty.
        /// </summary>
        public static List<HotelChain> FetchAllHotelChains(int langId = 0 , string Supplier = "")
        {
            // Each supplier flag comes from configuration, and a missing or empty value counts as
            // "0". A value that is not an integer makes Convert.ToInt32 throw, and only the value
            // 1 enables the supplier.
            int DOTW = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("DOTW_IsActive")) ? "0" : ObbeMex.Shared.Value("DOTW_IsActive"));
            int Sabre = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("SabreHotel_IsActive")) ? "0" : ObbeMex.Shared.Value("SabreHotel_IsActive"));
            int languageId = CommonBL.GetLanguageId();
            List<HotelChain> Chains = new List<HotelChain>();
            using (STPEntities context = new STPEntities())
            {
                if (languageId == OBVATOStaticData.ST_Language_English_Id)
                {
                    if (Supplier == En_HotelSupplier.Sabre.ToString() && Sabre == 1)
                    {
                        Chains = context.HotelChain.Where(c => c.SabreChainCode != null)
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainName
                        }).ToList();
                    }
                    else if (Supplier == En_HotelSupplier.DOTW.ToString() && DOTW == 1)
                    {
                        Chains = context.HotelChain.Where(c => c.DotwChainCode != null)
                       .Select(c => new HotelChain()
                       {
                           ChainId = c.ChainId,
                           ChainCode = c.DotwChainCode,
                           SabreChainCode = c.SabreChainCode,
                           ChainName = c.ChainName
                       }).ToList();
                    }
                    else if (DOTW == 1 && Sabre == 1)
                    {
                        // A Supplier that names either supplier never gets the combined list. Only
                        // another value, such as an empty string, with both suppliers active
                        // returns chains that have either code.
                        if (Supplier != En_HotelSupplier.DOTW.ToString())
                        {
                            if (Supplier != En_HotelSupplier.Sabre.ToString())
                            {
                                Chains = context.HotelChain.Where(c => c.DotwChainCode != null || c.SabreChainCode != null)
                                            .Select(c => new HotelChain()
                                            {
                                                ChainId = c.ChainId,
                                                ChainCode = c.DotwChainCode,
                                                SabreChainCode = c.SabreChainCode,
                                                ChainName = c.ChainName
                                            }).ToList();
                            }
                        }
                    }
                }
            }


            return Chains;
        }

        public static List<HotelChain> FetchChainsByCodes(List<string> Codes)
        {
            // Codes become one comma-joined string, which the overload splits again; results are
            // always in English.
            var commaSeperated = string.Join(",", Codes);
            var languageid = OBVATOStaticData.ST_Language_English_Id;
            return FetchChainsByCodes(commaSeperated, languageid);
        }

        /// <summary>
        /// For a non-English language this returns the initial HotelChain with default fields, not
        /// null. For English with no matching id, FirstOrDefault returns null.
        /// </summary>
        public static HotelChain FetchChainsById(int i)
        {
            int languageId = CommonBL.GetLanguageId();
            HotelChain Chains = new HotelChain();
            using (STPEntities context = new STPEntities())
            {
                if (languageId == OBVATOStaticData.ST_Language_English_Id)
                {
                    Chains = context.HotelChain.Where(c => c.ChainId == i)
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainName
                        }).FirstOrDefault();
                }
            }


            return Chains;
        }

        /// <summary>
        /// English reads ChainName and Arabic reads ChainNameArb into the same ChainName property.
        /// Any other language returns an empty list. Unlike FetchChainsByCodes, no ordering is
        /// applied. An empty id list gives an empty result.
        /// </summary>
        public static List<HotelChain> FetchChainsByIds(List<int> ChainIdCommaSeperated)
        {
            List<HotelChain> Chains = new List<HotelChain>();

            int languageId = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                if (languageId == OBVATOStaticData.ST_Language_English_Id)
                {
                    Chains = context.HotelChain.Where(c => ChainIdCommaSeperated.Contains(c.ChainId))
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainName
                        })
                        .ToList();
                }
                else if (languageId == OBVATOStaticData.ST_Language_Arabic_Id)
                {
                    Chains = context.HotelChain.Where(c => ChainIdCommaSeperated.Contains(c.ChainId))
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainNameArb
                        }).ToList();
                }
            }

            return Chains;
        }

        /// <summary>
        /// A null or empty string returns an empty list without a query. Each piece goes through
        /// Convert.ToInt32, which allows surrounding whitespace: "3, 5" gives ids 3 and 5. A
        /// trailing comma, as in "3,5,", yields an empty piece and throws FormatException.
        /// </summary>
        public static List<HotelChain> FetchChainsByIds(string ChainIdCommaSeperated)
        {

            List<HotelChain> Chains = new List<HotelChain>();
            if (!string.IsNullOrEmpty(ChainIdCommaSeperated))
            {
                Chains =
                    FetchChainsByIds(ChainIdCommaSeperated.Split(',').Select(s => Convert.ToInt32(s)).ToList());
            }
            return Chains;
        }

        /// <summary>
        /// The language comes from the caller here, not from CommonBL. Languages other than English
        /// and Arabic give an empty list. A null argument fails at Split. An empty string becomes
        /// the single code "", which matches only chains whose code is an empty string. Results are
        /// sorted by the localized name.
        /// </summary>
        public static List<HotelChain> FetchChainsByCodes(string ChainCodeCommaSeperated, int langaugeId)
        {
            List<HotelChain> Chains = new List<HotelChain>();
            string[] Codes = ChainCodeCommaSeperated.Split(',');

            using (STPEntities context = new STPEntities())
            {
                if (langaugeId == OBVATOStaticData.ST_Language_English_Id)
                {
                    // A chain matches when either of its codes is one of the listed codes. Rows
                    // with a null code on one side can still match through the other side.
                    Chains = context.HotelChain.Where(c => Codes.Contains(c.DotwChainCode)
                    || Codes.Contains(c.SabreChainCode))
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainName
                        }).OrderBy(c => c.ChainName).ToList();
                }
                else if (langaugeId == OBVATOStaticData.ST_Language_Arabic_Id)
                {
                    Chains = context.HotelChain.Where(c => Codes.Contains(c.DotwChainCode) || Codes.Contains(c.SabreChainCode))
                        .Select(c => new HotelChain()
                        {
                            ChainId = c.ChainId,
                            ChainCode = c.DotwChainCode,
                            SabreChainCode = c.SabreChainCode,
                            ChainName = c.ChainNameArb
                        }).OrderBy(c => c.ChainName).ToList();
                }
            }

            return Chains;
        }

        /// <summary>
        /// Returns the procedure's result rows as they are, without mapping them to a model.
        /// </summary>
        public static List<Usp_GiataHotelByCityId_Result> FetchGiataHotelByCityid(int cityid)
        {
            List<Usp_GiataHotelByCityId_Result> lsthotel = new List<Usp_GiataHotelByCityId_Result>();
            using (STPEntities context = new STPEntities())
            {
                lsthotel = context.Usp_GiataHotelByCityId(cityid).ToList();
            }
            return lsthotel;
        }

        /// <summary>
        /// The initial "" is replaced by FirstOrDefault's result, so a destination with no row
        /// returns null, not an empty string.
        /// </summary>
        public static String FetchCityCodeByCityNameCountryName(string Destination)
        {
            string Result = "";
            int langaugeId = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                Result = context.usp_GetHotelCityCountryCode(Destination, Convert.ToInt16(langaugeId)).Select(s => s.Result).FirstOrDefault();
            }
            return Result;
        }

        /// <summary>
        /// The argument is compared with DOTW_CountryCode, and the matching row's CountryCode is
        /// returned. No match gives null, so reading CountryCode throws NullReferenceException. Two
        /// matches make SingleOrDefault throw InvalidOperationException. A non-empty cache that
        /// lacks the row does not fall back to the database.
        /// </summary>
        public static string FetchGTACountryCode(String CountryName)
        {
            if (TalviNex.OBVATOStaticData.ST_Country != null && TalviNex.OBVATOStaticData.ST_Country.Count() > 0)
            {
                int langaugeId = CommonBL.GetLanguageId();
                return TalviNex.OBVATOStaticData.ST_Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault().CountryCode;
            }
            else
            {
                using (STPEntities context = new STPEntities())
                {
                    int langaugeId = CommonBL.GetLanguageId();
                    return context.Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault().CountryCode;
                }
            }
        }
        /// <summary>
        /// Unlike FetchCountryCode, this never consults the cached ST_Country list and always
        /// queries the database.
        /// </summary>
        public static string Fetch_CountryCode(String CountryName)
        {

            using (STPEntities context = new STPEntities())
            {
                int langaugeId = CommonBL.GetLanguageId();
                // Lookup is by country name in the current language; no match gives null and
                // reading CountryCode throws, as does a name shared by two rows.
                return context.Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.CountryName == CountryName.Trim()).SingleOrDefault().CountryCode;
            }

        }
        /// <summary>
        /// Maps a name in the current language to its DOTW code. There is no CountryCode != null
        /// filter here, so rows without a CountryCode also count toward the single match. No match
        /// throws when DOTW_CountryCode is read.
        /// </summary>
        public static string FetchDOTWCountryCode(String CountryName)
        {
            using (STPEntities context = new STPEntities())
            {
                int langaugeId = CommonBL.GetLanguageId();
                return context.Country.Where(c => c.LanguageId == langaugeId && c.CountryName == CountryName.Trim()).SingleOrDefault().DOTW_CountryCode;
            }
        }

        /// <summary>
        /// Returns the whole Country row. FirstOrDefault gives null on no match and the first row
        /// on duplicates, so this lookup does not throw in the cases where the
        /// SingleOrDefault-based lookups do.
        /// </summary>
        public static Country FetchDOTWCountry(string dotwCountryCode)
        {
            if (TalviNex.OBVATOStaticData.ST_Country != null && TalviNex.OBVATOStaticData.ST_Country.Count > 0)
            {
                int langaugeId = CommonBL.GetLanguageId();

                return TalviNex.OBVATOStaticData.ST_Country.Where(c => c.LanguageId == langaugeId && c.DOTW_CountryCode == dotwCountryCode.Trim()).FirstOrDefault();

            }
            else
            {
                using (STPEntities context = new STPEntities())
                {
                    int langaugeId = CommonBL.GetLanguageId();
                    return context.Country.Where(c => c.LanguageId == langaugeId && c.DOTW_CountryCode == dotwCountryCode.Trim()).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Uses the same filter as FetchGTACountryCode but returns CountryName. For one DOTW code,
        /// the two methods therefore describe the same row, and they throw under the same
        /// conditions.
        /// </summary>
        public static String FetchGTACountryName(String CountryName)
        {
            if (TalviNex.OBVATOStaticData.ST_Country != null && TalviNex.OBVATOStaticData.ST_Country.Count() > 0)
            {
                int langaugeId = CommonBL.GetLanguageId();
                return TalviNex.OBVATOStaticData.ST_Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault().CountryName;
            }
            else
            {
                using (STPEntities context = new STPEntities())
                {
                    int langaugeId = CommonBL.GetLanguageId();
                    return context.Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.DOTW_CountryCode == CountryName.Trim()).SingleOrDefault().CountryName;
                }
            }
        }
        /// <summary>
        /// Like Fetch_CountryCode, but the cached ST_Country list is used whenever it has entries.
        /// The database is read only when the cache is null or empty.
        /// </summary>
        public static String FetchCountryCode(String CountryName)
        {
            if (TalviNex.OBVATOStaticData.ST_Country != null && TalviNex.OBVATOStaticData.ST_Country.Count() > 0)
            {
                int langaugeId = CommonBL.GetLanguageId();
                return TalviNex.OBVATOStaticData.ST_Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.CountryName == CountryName.Trim()).SingleOrDefault().CountryCode;
            }
            else
            {
                using (STPEntities context = new STPEntities())
                {
                    int langaugeId = CommonBL.GetLanguageId();
                    return context.Country.Where(c => c.LanguageId == langaugeId && c.CountryCode != null && c.CountryName == CountryName.Trim()).SingleOrDefault().CountryCode;
                }
            }
        }
        /// <summary>
        /// Returns null when the procedure yields no row, because FirstOrDefault replaces the
        /// initial empty string.
        /// </summary>
        public static string Fetch24x7CountryCode(String CountryName)
        {
            string Result = "";
            int langaugeId = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                Result = context.usp_Fetch_24x7_CountryCode(CountryName, Convert.ToInt16(langaugeId)).Select(s => s.CountryCode).FirstOrDefault();
            }
            return Result;
        }
        /// <summary>
        /// Blocks on the async procedure through Task.Result, so a failure surfaces as an
        /// AggregateException wrapping the database error. It returns null when no row comes back.
        /// </summary>
        public static string FetchBondaiCountryCode(String CountryName)
        {
            string Result = "";
            int langaugeId = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                Result = context.Procedures.usp_FetchBondai_CountryCodeAsync(CountryName, Convert.ToInt16(langaugeId)).Result.Select(s => s.CountryCode).FirstOrDefault();
            }
            return Result;
        }
        /// <summary>
        /// Both no matching row and any exception, including one from the blocked task, return an
        /// empty string. Callers therefore cannot tell a failure from a country without a code.
        /// </summary>
        public static string FetchTripathonCountryCode(String CountryName)
        {
            string Result = "";
            try
            {
                int langaugeId = CommonBL.GetLanguageId();
                using (STPEntities context = new STPEntities())
                {
                    // Reading the row before its CountryCode keeps a missing row from throwing, so
                    // Result stays "" in that case.
                    var countryCode = context.Procedures.usp_FetchTripathon_CountryCodeAsync(CountryName, Convert.ToInt16(langaugeId)).Result.FirstOrDefault();
                    if (countryCode != null)
                    {
                        Result = countryCode.CountryCode;
                    }
                }
                return Result;
            }
            catch
            {
                return Result;
            }
        }
        #endregion
    }
}
