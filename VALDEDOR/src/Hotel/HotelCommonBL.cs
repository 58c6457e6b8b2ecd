/*
 * Serves hotel-area lookups: hotel chains by first letter or by code, city lists, location
 * autocomplete and checks, and hotel name and address suggestions. Each database method opens its
 * own STPEntities context for one query and returns a dictionary, list, entity, string or
 * JsonResult. The DOTW_IsActive and SabreHotel_IsActive settings decide which chain code column
 * keys the chain dictionary. The name and address suggestions search a hotel result list read as
 * JSON from session, not the database, so they need that session entry to be filled first.
 */
using System;
using TalviNex;
using TalviNex.Hotel;
using MELTAFEN.Data;
using System.Linq;
using ObbeMex;
using MELTAFEN.Models;
using HotelChain = MELTAFEN.Models.HotelChain;
using STPSessionHelper;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        /// <summary>
        /// Returns a map from chain code to chain name, ordered by name, for chains whose name
        /// starts with the given text; the value "other" instead selects names whose first
        /// character, upper-cased, is not one of A to Z.
        /// </summary>
        public static Dictionary<string, string> FetchHotelChainByAlphabet(string alphabet)
        {
            using (var entity = new STPEntities())
            {
                // An empty or missing setting counts as "0"; a non-numeric value makes
                // Convert.ToInt32 throw. Only the value 1 counts as active.
                int Dotw_Hotel_Active = Convert.ToInt32((string.IsNullOrEmpty(Shared.Value("DOTW_IsActive")) ? "0" : Shared.Value("DOTW_IsActive")));
                int Sabre_Hotel_Active = Convert.ToInt32((string.IsNullOrEmpty(Shared.Value("SabreHotel_IsActive")) ? "0" : Shared.Value("SabreHotel_IsActive")));

                // The "other" match ignores case; a null argument throws here.
                if (alphabet.ToLower() == "other")
                {
                    string AlphabetList = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    // Letters holds the 26 single-letter strings "A" to "Z", so a chain named "3
                    // Seasons" passes the Contains test below and one named "Ritz" does not.
                    List<string> Letters = AlphabetList.Select(a => a.ToString()).ToList();
                    string WhereClause = string.Empty;

                    foreach (var alpha in AlphabetList)
                    {
                        if (!string.IsNullOrEmpty(WhereClause))
                            WhereClause += " and ";
                        WhereClause += "(not startswith(ChainName,'" + alpha + "'))";

                    }

                    // Exactly one active provider picks that provider's code column; both active
                    // or both inactive fall through to the last branch, which accepts either code.
                    if (Dotw_Hotel_Active == 1 && Sabre_Hotel_Active == 0)
                    {
                        // ToDictionary is applied straight to the rows here, so two chains sharing
                        // a code raise an ArgumentException.
                        return entity.HotelChain.Where(r => !Letters.Contains(r.ChainName.Substring(0, 1).ToUpper()) && (r.DotwChainCode != null && r.DotwChainCode != "")).OrderBy(r => r.ChainName).ToDictionary(r => r.DotwChainCode, r => r.ChainName);
                    }
                    else if (Sabre_Hotel_Active == 1 && Dotw_Hotel_Active == 0)
                    {
                        return entity.HotelChain.Where(r => !Letters.Contains(r.ChainName.Substring(0, 1).ToUpper()) && (r.SabreChainCode != null && r.SabreChainCode != "")).OrderBy(r => r.ChainName).ToDictionary(r => r.SabreChainCode, r => r.ChainName);
                    }
                    else
                    {
                        // The key is the DOTW code when it is non-empty, otherwise the Sabre code;
                        // on the Sabre side the filter only requires the value to be non-null.
                        return entity.HotelChain.Where(r => !Letters.Contains(r.ChainName.Substring(0, 1).ToUpper()) && ((r.DotwChainCode != null && r.DotwChainCode != "") || r.SabreChainCode != null)).OrderBy(r => r.ChainName).ToDictionary(r => (r.DotwChainCode != null && r.DotwChainCode != "") ? (r.DotwChainCode) : r.SabreChainCode, r => r.ChainName);
                    }

                }
                else if (Dotw_Hotel_Active == 1 && Sabre_Hotel_Active == 0)
                {
                    // ToLookup groups chains that share a code and First keeps the name that sorts
                    // first, so duplicates do not throw: code X1 on "Alpha" and "Amber" maps to
                    // "Alpha".
                    return entity.HotelChain.Where(r => r.ChainName.StartsWith(alphabet) && (r.DotwChainCode != null && r.DotwChainCode != "")).OrderBy(r => r.ChainName).ToLookup(r => r.DotwChainCode, r => r.ChainName).ToDictionary(kl => kl.Key, kl => kl.First());
                }
                else if (Sabre_Hotel_Active == 1 && Dotw_Hotel_Active == 0)
                {
                    return entity.HotelChain.Where(r => r.ChainName.StartsWith(alphabet) && (r.SabreChainCode != null && r.SabreChainCode != "")).OrderBy(r => r.ChainName).ToLookup(r => r.SabreChainCode, r => r.ChainName).ToDictionary(kl => kl.Key, kl => kl.First());
                }
                else
                {
                    // Same fallback key as the "other" case: the DOTW code if non-empty, else the
                    // Sabre code.
                    return entity.HotelChain.Where(r => r.ChainName.StartsWith(alphabet) && ((r.DotwChainCode != null && r.DotwChainCode != "") || r.SabreChainCode != null)).OrderBy(r => r.ChainName).ToLookup(r => (r.DotwChainCode != null && r.DotwChainCode != "") ? (r.DotwChainCode) : r.SabreChainCode, r => r.ChainName).ToDictionary(kl => kl.Key, kl => kl.First());
                }
            }
        }

        /// <summary>
        /// Matches the given code against either column and returns the Sabre code of the first
        /// matching chain; null when no chain matches, and possibly null when the match has no
        /// Sabre code.
        /// </summary>
        public static string SabreHotelChainCode(string x)
        {
            using (var entity = new STPEntities())
            {
                return entity.HotelChain.Where(c => c.DotwChainCode == x || c.SabreChainCode == x).Select(c => c.SabreChainCode).FirstOrDefault();
            }
        }
        public static HotelChain GetHotelChainByCode(string x)
        {
            HotelChain hotel = new HotelChain();
            using (var entity = new STPEntities())
            {
                // The query result replaces the new instance, so the method returns null when no
                // chain has the code in either column.
                hotel = entity.HotelChain.Where(c => c.DotwChainCode == x || c.SabreChainCode == x).FirstOrDefault();
            }
            return hotel;
        }



        /// <summary>
        /// return city name from search term Text
        /// </summary>
        /// <param name="CityName"></param>
        public static string FetchCityNameB2C(string CityName)
        {
            using (var entity = new STPEntities())
            {
                // The LocalDataBase setting defaults to 1; any non-zero value becomes true for the
                // procedure's third argument. The first Location returned is the result, or null
                // when there is none.
                string _cityName = entity.Usp_Hotel_SearchLocation_List(CityName, CommonBL.GetLanguageId(), Convert.ToBoolean(string.IsNullOrEmpty(Shared.Value("LocalDataBase")) ? Convert.ToInt16("1") : Convert.ToInt16(Shared.Value("LocalDataBase")))).ToList().Select(x => x.Location).ToList().FirstOrDefault();
                return _cityName;
            }
        }

        /// <summary>
        /// return city name fetching from IATA code
        /// </summary>
        /// <param name="CityName"></param>
        public static string FetchCityNameByIata(string CityName)
        {
            using (var entity = new STPEntities())
            {
                // Unlike the search-term lookup, this procedure takes no local-database flag; null
                // when the code finds no location.
                string _cityName = entity.Usp_Hotel_SearchLocation_FromIataCode(CityName, CommonBL.GetLanguageId()).ToList().Select(x => x.Location).ToList().FirstOrDefault();
                return _cityName;
            }
        }

        public static JsonResult FetchLocationList(string searchtext)
        {
            using (var entity = new STPEntities())
            {
                // Every Location string the procedure returns goes into the JSON array, in the
                // procedure's order.
                var lj = entity.Usp_Hotel_SearchLocation_List(searchtext, CommonBL.GetLanguageId(), Convert.ToBoolean(string.IsNullOrEmpty(Shared.Value("LocalDataBase")) ? Convert.ToInt16("1") : Convert.ToInt16(Shared.Value("LocalDataBase")))).ToList().Select(x => x.Location).AsQueryable();

                return new JsonResult(lj.ToList());
            }
        }
        public static JsonResult FetchLocationList_Hotel(string searchtext)
        {
            using (var entity = new STPEntities())
            {
                // Uses the air-side location procedure for hotel searches, with only the search
                // text and current language.
                var lj = entity.Usp_Air_SearchLocation_ForHotel(searchtext, CommonBL.GetLanguageId()).ToList().Select(x => x.Location).AsQueryable();
                return new JsonResult(lj.ToList());
            }
        }
        public static JsonResult FetchHotelNameList(string searchtext)
        {
            List<string> htList = new List<string>();
            string NoRecord = Resources.GetResourceString("Common.AutoComplete.NoMatchFound");
            // The session key is the enum member's name; if nothing is stored, HotelList is null
            // and the Where below throws, so the catch returns null.
            List<Hotel_Search_Result> HotelList = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Session_HotelSearchResult.ToString());
            try
            {
                // Case-insensitive substring match on hotel names; Distinct drops repeated names.
                var SearchResult = HotelList.Where(c => c.HotelName != null && c.HotelName.ToLower().Contains(searchtext.ToLower())).Select(C => C.HotelName);
                var lj = SearchResult.Distinct();
                // With no match the response is a one-item list holding the localized no-match
                // text.
                if (lj.Count() == 0)
                {
                    htList.Add(NoRecord);
                }
                return new JsonResult(lj.ToList().Count == 0 ? htList.ToList() : lj.ToList());
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static JsonResult FetchHotelAddressList(string searchtext)
        {
            List<string> htList = new List<string>();
            string NoRecord = Resources.GetResourceString("Common.AutoComplete.NoMatchFound");
            List<Hotel_Search_Result> HotelList = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Session_HotelSearchResult.ToString());
            try
            {
                // Same matching as the name suggestions, applied to addresses.
                var SearchResult = HotelList.Where(c => c.Address != null && c.Address.ToLower().Contains(searchtext.ToLower())).Select(C => C.Address);
                var lj = SearchResult.Distinct().ToList();
                if(lj.Count() == 0)
                {
                    htList.Add(NoRecord);
                }
                else
                {
                    // When matches exist the typed text is placed first: "main" with one match
                    // gives ["main", "12 Main St"].
                    lj.Insert(0, searchtext);
                }
                return new JsonResult(lj.ToList().Count == 0 ? htList.ToList() : lj.ToList());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns "Success" when a stored location matches both the first and second
        /// comma-separated parts of the input, ignoring case, and an empty string otherwise.
        /// </summary>
        public static string CheckLocation(string searchtext)
        {
            string result = "";
            try
            {
                using (var entity = new STPEntities())
                {
                    searchtext = searchtext.ToUpper();
                    // Only the part before the first comma is sent to the procedure: "paris,
                    // france" becomes "PARIS, FRANCE" and queries "PARIS".
                    string l_City = searchtext.Split(',')[0].Trim();
                    // Input with no comma, or a returned location without a comma reached before a
                    // match, throws on index 1; the catch then returns the empty result.
                    var lj = entity.Usp_Hotel_SearchLocation_List(l_City, CommonBL.GetLanguageId(), Convert.ToBoolean(string.IsNullOrEmpty(Shared.Value("LocalDataBase")) ? Convert.ToInt16("1") : Convert.ToInt16(Shared.Value("LocalDataBase")))).ToList().Select(x => x.Location).AsQueryable().ToList().Where(c => c.Split(',')[0].Trim().ToUpper() == searchtext.Split(',')[0].Trim() && c.Split(',')[1].Trim().ToUpper() == searchtext.Split(',')[1].Trim()).Any();
                    if (lj)
                    {
                        result = "Success";
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        public static void HotelRules()
        {
            using (var entity = new STPEntities())
            {
                var data = entity.Vw_HotelRules.Select(X => X.CityListInclude);
                var data1 = entity.Vw_HotelRules.Select(X => X.CityListExclude);
                var data2 = entity.Vw_HotelRules.Select(X => X.CountryListInclude);
                var data3 = entity.Vw_HotelRules.Select(X => X.CountryListExclude);
            }
        }

        /// <summary>
        /// Wraps each comma-separated item in single quotes: "1,2,3," gives "'1','2','3'". Input of
        /// length one or zero is wrapped whole, so "5" gives "'5'" and "" gives "''"; null throws
        /// on Length.
        /// </summary>
        public static string ConvertToString(string plainString)
        {

            string newString = "";
            if (plainString.Length > 1)
            {
                // Trailing commas are removed before splitting so no empty quoted item appears at
                // the end.
                string[] stringArray = plainString.TrimEnd(',').Split(',');
                newString = string.Join("','", stringArray);
                newString = "'" + newString + "'";
            }
            else
            {
                newString = "'" + plainString + "'";
            }
            return newString;
        }

        /// <summary>
        /// FetchHotelCity
        /// </summary>
        public static List<City> FetchHotelCity(string CityName = "", int langaugeId = 0)
        {
            // Zero means the caller gave no language, so the current language id is used.
            if (langaugeId == 0)
            {
                langaugeId = CommonBL.GetLanguageId();
            }
            List<City> cities = new List<City>();
            using (var entity = new STPEntities())
            {
                // Only CityId and CityName are copied from each procedure row.
                cities = entity.usp_FetchHotelCity(CityName, Convert.ToInt32(langaugeId)).Select(r => new City() { CityId = r.CityId, CityName = r.CityName }).ToList();
            }
            return cities;
        }

        /// <summary>
        /// FetchHotelCityByCountryId
        /// </summary>
        /// <param name="CountryId"></param>
        public static List<City> FetchHotelCityByCountryId(int CountryId)
        {
            List<City> cities = new List<City>();
            using (var entity = new STPEntities())
            {
                cities = entity.usp_FetchHotelCityByCountryId(CountryId).Select(r => new City() { CityId = r.CityId, CityName = r.CityName }).ToList();
            }
            return cities;
        }

        /// <summary>
        /// FetchHotelCityByCountryName
        /// </summary>
        /// <param name="CountryName"></param>
        public static List<City> FetchHotelCityByCountryName(string CountryName)
        {
            List<City> cities = new List<City>();
            using (var entity = new STPEntities())
            {
                // Convert.ToInt16 throws an OverflowException if the language id exceeds 32767.
                cities = entity.usp_FetchHotelCityByCountryName(CountryName, Convert.ToInt16(CommonBL.GetLanguageId())).Select(r => new City() { CityId = r.CityId, CityName = r.CityName }).ToList();
            }
            return cities;
        }

        /// <summary>
        /// FetchHotelCityById
        /// </summary>
        /// <param name="CityIdId"></param>
        public static City FetchHotelCityById(int CityIdId)
        {
            City cities = new City();
            using (var entity = new STPEntities())
            {
                // Passes the id as a string to the same procedure GetSelectedCityList uses, and
                // keeps only the first row, or null when there is none.
                cities = entity.usp_FetchHotelCityById(CityIdId.ToString()).Select(r => new City() { CityId = r.CityId, CityName = r.CityName }).ToList().FirstOrDefault();
            }
            return cities;
        }

        /// <summary>
        /// Fetch Selected City List If Select All City Hotel
        /// </summary>
        /// <param name="Cityidlist"></param>
        public static List<City> GetSelectedCityList(string Cityidlist)
        {
            List<City> cities = new List<City>();
            // A null or empty id list skips the database and returns an empty list.
            if(!string.IsNullOrEmpty(Cityidlist))
            {
                using (var entity = new STPEntities())
                {
                    cities = entity.usp_FetchHotelCityById(Cityidlist).Select(r => new City() { CityId = r.CityId, CityName = r.CityName }).ToList();
                }
            }
            return cities;
        }
    }
}
