using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;

namespace VALDEDOR.Air
{
    /// <summary>
    /// Airports, their cities and countries (Air_Airport, Country, City in English): the cached
    /// list, the "City, Country - Airport (CODE)" location texts the search boxes use and the
    /// auto-complete lists of the admin pages.
    /// </summary>
    public static class AirportBL
    {
        private const int AutocompleteSize = 20;

        // The location text of an airport, ending in its code in brackets.
        private static string Location(Air_Airport airport)
        {
            return airport.CityName + ", " + airport.CountryName + " - " + airport.AirportName + " (" + airport.AirportCode + ")";
        }

        // The code in the last brackets of a location text; the text itself when it has none.
        private static string CodeOf(string location)
        {
            if (string.IsNullOrEmpty(location))
                return location;
            int open = location.LastIndexOf('(');
            int close = location.LastIndexOf(')');
            return open >= 0 && close > open ? location.Substring(open + 1, close - open - 1).Trim() : location.Trim();
        }

        private static List<Air_Airport> MatchAirports(STPEntities db, string term)
        {
            term = (term ?? "").Trim();
            return db.Air_Airport.Where(a => a.LanguageId == OBVATOStaticData.ST_Language_English_Id
                    && (a.AirportCode.StartsWith(term) || a.CityName.StartsWith(term) || a.AirportName.Contains(term) || a.CityCode == term))
                .OrderByDescending(a => a.AirportCode == term).ThenBy(a => a.CityName).Take(AutocompleteSize).ToList();
        }

        /// <summary>All airports (English), cached at start-up.</summary>
        public static List<Air_Airport> FetchAllAirportCodes()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Air_Airport.Where(a => a.LanguageId == OBVATOStaticData.ST_Language_English_Id).ToList();
            }
        }

        /// <summary>The location text of the airport with this code; the code itself when unknown.</summary>
        public static string FetchLocation(string AirportCode)
        {
            using (STPEntities db = new STPEntities())
            {
                Air_Airport airport = db.Air_Airport.FirstOrDefault(a => a.AirportCode == AirportCode && a.LanguageId == OBVATOStaticData.ST_Language_English_Id);
                return airport == null ? AirportCode : Location(airport);
            }
        }

        /// <summary>The location texts of the airports with this airport or city code.</summary>
        public static List<string> FetchLocationListByCode(string Code)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Air_Airport.Where(a => (a.AirportCode == Code || a.CityCode == Code) && a.LanguageId == OBVATOStaticData.ST_Language_English_Id)
                    .ToList().Select(Location).ToList();
            }
        }

        /// <summary>The country code of the airport; "" when unknown.</summary>
        public static string FetchCountryCodeByAirportCode(string AirportCode)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Air_Airport.Where(a => a.AirportCode == AirportCode).Select(a => a.CountryCode).FirstOrDefault() ?? "";
            }
        }

        /// <summary>The code of a location text ("..., (DXB)" gives "DXB").</summary>
        public static string FetchCityCountryAirportCode(string Location)
        {
            return CodeOf(Location);
        }

        /// <summary>"Country (CC)" for a country code; the code itself when unknown.</summary>
        public static string fatchcountrybyCode(string CountryCode)
        {
            using (STPEntities db = new STPEntities())
            {
                string name = db.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == OBVATOStaticData.ST_Language_English_Id).Select(c => c.CountryName).FirstOrDefault();
                return name == null ? CountryCode : name + " (" + CountryCode + ")";
            }
        }

        /// <summary>The countries (English), by name.</summary>
        public static List<Country> FetchCountryList()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).OrderBy(c => c.CountryName).ToList();
            }
        }

        /// <summary>Airports whose code, city or name matches the term, as location texts (Usp_Air_SearchLocation).</summary>
        public static JsonResult FetchLocationList(string term)
        {
            using (STPEntities db = new STPEntities())
            {
                return new JsonResult(db.Usp_Air_SearchLocation(term, (short)OBVATOStaticData.ST_Language_English_Id).Select(l => l.Location).ToList());
            }
        }

        /// <summary>Airports and countries matching the term (countries as "Country (CC)").</summary>
        public static JsonResult FetchLocationListMessagingDetail(string term)
        {
            using (STPEntities db = new STPEntities())
            {
                List<string> list = MatchAirports(db, term).Select(Location).ToList();
                list.AddRange(MatchCountries(db, term));
                return new JsonResult(list);
            }
        }

        /// <summary>Countries and cities matching the term ("Country (CC)", "City, Country (CITY)").</summary>
        public static JsonResult FetchLocationListCountryorCity(string term)
        {
            using (STPEntities db = new STPEntities())
            {
                List<string> list = MatchCountries(db, term);
                list.AddRange(MatchCities(db, term));
                return new JsonResult(list);
            }
        }

        /// <summary>Cities matching the term (Usp_ManageDestination_City).</summary>
        public static JsonResult FetchManageDestinationCity(string term)
        {
            using (STPEntities db = new STPEntities())
            {
                return new JsonResult(db.Usp_ManageDestination_City(term).Select(r => r.Result).ToList());
            }
        }

        /// <summary>Countries matching the term (Usp_CrossSale_Country).</summary>
        public static JsonResult FetchDestinationListCrossSaleCountry(string term)
        {
            using (STPEntities db = new STPEntities())
            {
                return new JsonResult(db.Usp_CrossSale_Country(term).Select(r => r.Result).ToList());
            }
        }

        private static List<string> MatchCountries(STPEntities db, string term)
        {
            term = (term ?? "").Trim();
            return db.Country.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && (c.CountryName.StartsWith(term) || c.CountryCode == term))
                .OrderBy(c => c.CountryName).Take(AutocompleteSize).ToList().Select(c => c.CountryName + " (" + c.CountryCode + ")").ToList();
        }

        private static List<string> MatchCities(STPEntities db, string term)
        {
            term = (term ?? "").Trim();
            return db.City.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && (c.CityName.StartsWith(term) || c.CityCode == term))
                .OrderBy(c => c.CityName).Take(AutocompleteSize).ToList().Select(c => c.CityName + ", " + c.CountryName + " (" + c.CityCode + ")").ToList();
        }

        /// <summary>
        /// The search rules of the legs' places (Usp_Air_CheckSearchRules, given the departure and
        /// arrival codes in leg order): "Success", or the rule's message.
        /// </summary>
        public static string CheckSearchRules(AirSearch objAirSearch, string FlightType)
        {
            List<string> codes = new List<string>();
            foreach (FareLocation leg in objAirSearch?.FareLocations ?? new List<FareLocation>())
            {
                codes.Add(CodeOf(leg.DepartureLocation));
                codes.Add(CodeOf(leg.ArrivalLocation));
            }
            while (codes.Count < 8)
                codes.Add(null);
            using (STPEntities db = new STPEntities())
            {
                string result = db.Usp_Air_CheckSearchRules(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5], codes[6], codes[7], OBVATOStaticData.ST_Language_English_Id)
                    .Select(r => r.Result).FirstOrDefault();
                return string.IsNullOrEmpty(result) ? "Success" : result;
            }
        }
    }
}
