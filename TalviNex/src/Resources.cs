/*
 * Turns resource keys, airline codes and airport or city codes into display text in the language
 * stored in the session under LanguageId. Text resources come from a new LocalizationManager on
 * each call, and language 1 is used when the session has no value or, in some overloads, when the
 * lookup fails. Airline and airport names come from the in-memory lists ST_AirLine and ST_Airports
 * on OBVATOStaticData, with the name field chosen by branching on language ids 1, 2, 3 and 6.
 * GetCityNameByLanguage finds an airport record and hands it to FormateCity, which builds the
 * output from a format string. The class holds no state of its own, so the session is read again
 * on every call.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using MELTAFEN.Models;
using TalviNex;
using LocalizeManager;
using Microsoft.AspNetCore.Html;

namespace TalviNex
{
    public static class Resources
    {
        /// <summary>
        /// Looks up a text resource in the session's language. A missing value uses language 1, but
        /// a value that is present and not numeric makes Convert.ToInt32 throw FormatException.
        /// This overload has no try block, so that exception leaves the method.
        /// </summary>
        public static string GetResourceString(string resourceName)
        {
            if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
            {
                return new LocalizationManager().GetLocaleResourceString(resourceName, Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())));
            }
            else
            {
                return new LocalizationManager().GetLocaleResourceString(resourceName, 1);
            }
        }

        /// <summary>
        /// Does the same lookup and passes InsertIfNotFound and Type through. Any exception from
        /// the session read, the parse or the first lookup is caught, and the lookup is repeated
        /// with language 1. If that second call also throws, the exception leaves the method.
        /// Example: session value "abc" gives a FormatException, then the language-1 text.
        /// </summary>
        public static string GetResourceString(string resourceName, bool InsertIfNotFound, string Type = "B2C")
        {
            try
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
                {
                    return new LocalizationManager().GetLocaleResourceString(resourceName, Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())), InsertIfNotFound, Type);
                }
                else
                {
                    return new LocalizationManager().GetLocaleResourceString(resourceName, 1, InsertIfNotFound, Type);
                }
            }
            catch (Exception)
            {
                // The retry keeps the caller's InsertIfNotFound and Type and changes only the
                // language.
                return new LocalizationManager().GetLocaleResourceString(resourceName, 1, InsertIfNotFound, Type);
            }
        }

        /// <summary>
        /// Takes the language from the argument and never reads the session. 0, the default, means
        /// language 1. Any other value, including negative or unknown ids, is passed through
        /// unchanged. On any exception the lookup is retried once with language 1.
        /// </summary>
        public static string GetResourceStringByLanguageId(string resourceName, bool InsertIfNotFound, string Type = "B2C", int LanguageId = 0)
        {
            try
            {
                if (LanguageId != 0)
                {                    
                    return new LocalizationManager().GetLocaleResourceString(resourceName, LanguageId, InsertIfNotFound, Type);
                }
                else
                {                    
                    return new LocalizationManager().GetLocaleResourceString(resourceName, 1, InsertIfNotFound, Type);
                }
            }
            catch (Exception)
            {
                return new LocalizationManager().GetLocaleResourceString(resourceName, 1, InsertIfNotFound, Type);
            }
        }
        
        /// <summary>
        /// Returns the resource text followed by a span that holds an asterisk, wrapped in
        /// HtmlString so Razor writes all of it, resource text included, without encoding. The
        /// session value is not null-checked, and Convert.ToInt32 of a null string gives 0. So with
        /// no language in the session, language 0 is requested, not 1 as in the other overloads.
        /// Example: text "Name" gives "Name &lt;span class='compul_indcn'&gt;*&lt;/span&gt;".
        /// </summary>
        public static IHtmlContent GetResourceStringMandatory(string resourceName, bool InsertIfNotFound = false, string Type = "B2C")
        {
            return new HtmlString(new LocalizationManager().GetLocaleResourceString(resourceName, Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())), InsertIfNotFound, Type) + " <span class='compul_indcn'>*</span>");
        }

        /// <summary>
        /// Passes LanguageID straight through, with no session read, no default and no retry.
        /// </summary>
        public static string GetCustomLanguageResourceString(string resourceName, int LanguageID)
        {
            return new LocalizationManager().GetLocaleResourceString(resourceName, LanguageID);
        }

        /// <summary>
        /// Looks up error text through GetErrorLocaleResourceString, using the session language or
        /// 1 when none is stored. A stored value that is not numeric throws from Convert.ToInt32.
        /// </summary>
        public static string GetErrorResourceString(string resourceName,bool InsertIfNotFound = false,string Provider = "")
        {
            // The caller's InsertIfNotFound is overwritten here, so the argument never affects the
            // lookup.
            InsertIfNotFound = false;
            if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
            {
                // The fourth argument is always an empty string, and Provider comes after it.
                return new LocalizationManager().GetErrorLocaleResourceString(resourceName, Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())), InsertIfNotFound,"", Provider);
            }
            else
            {
                return new LocalizationManager().GetErrorLocaleResourceString(resourceName, 1, InsertIfNotFound,"", Provider);
            }
        }

        /// <summary>
        /// Turns one airline code, or a comma-separated list, into "Name (CODE)" items joined by ",
        /// ". The name field depends on the session language: ArabicName for 2, ChineseName for 3,
        /// KurdishName for 6, and AirlineName for 1, for any other id and for no session value.
        /// Languages 1, 2, 3 and 6 treat lists differently from the rest, as noted at those
        /// branches. A null airLineCode throws at Contains, and a session value that is not numeric
        /// throws in Convert.ToInt32.
        /// </summary>
        public static string GetAirLineName(string airLineCode)
        {
            string str = "";
            Air_Airlines _air_Airline;
            List<Air_Airlines> list_Air_Airline = new List<Air_Airlines>();
            bool AirLinesCodeList = false;
            string[] AirLinesCode = null;
            // A single comma is enough to switch to list mode. Split does not trim, so in "AA, BB"
            // the second code is " BB" and matches only a record whose code is exactly that.
            if (airLineCode.Contains(","))
            {
                AirLinesCodeList = true;
                AirLinesCode = airLineCode.Split(',');
            }
            if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
            {
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 1)
                {
                    // For languages 1, 2, 3 and 6 the codes are handled in input order. An unknown
                    // code is kept in its place as "(" + code + ")". Example:
                    // "AA,ZZ,BB" with ZZ unknown gives "NameA (AA), (ZZ), NameB (BB)".
                    if (AirLinesCodeList)
                    {
                        foreach (var item in AirLinesCode)
                        {
                            string _AirLineCode = item;
                            // FirstOrDefault takes the first record whose code matches exactly,
                            // with case counted, and ignores later records with the same code. A
                            // code repeated in the input is looked up and written again each time.
                            _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == _AirLineCode).FirstOrDefault();
                            if (_air_Airline != null)
                            {
                                // An empty str marks the first item, so no leading ", " is
                                // written.
                                if (str == "")
                                {
                                    str = _air_Airline.AirlineName + " (" + _air_Airline.AirlineCode + ")";
                                }
                                else
                                    str = str + ", " + _air_Airline.AirlineName + " (" + _air_Airline.AirlineCode + ")";
                            }
                            else
                            {
                                str = (str == "") ? "(" + _AirLineCode + ")" : str + ", (" + _AirLineCode + ")";
                            }
                        }
                    }
                    else
                    {
                        // For a single code with no matching record, the result is "(code)", for
                        // example "ZZ" gives "(ZZ)". An empty input gives "()" unless some record
                        // has an empty code.
                        _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                        if (_air_Airline != null)
                        {
                            str = _air_Airline.AirlineName + " (" + _air_Airline.AirlineCode + ")";
                        }
                        else
                        {
                            str = "(" + airLineCode + ")";
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 2)
                {
                    if (AirLinesCodeList)
                    {
                        foreach (var item in AirLinesCode)
                        {
                            string _AirLineCode = item;
                            _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == _AirLineCode).FirstOrDefault();
                            if (_air_Airline != null)
                            {
                                if (str == "")
                                {
                                    str = _air_Airline.ArabicName + " (" + _air_Airline.AirlineCode + ")";
                                }
                                else
                                    str = str + ", " + _air_Airline.ArabicName + " (" + _air_Airline.AirlineCode + ")";
                            }
                            else
                            {
                                str = (str == "") ? "(" + _AirLineCode + ")" : str + ", (" + _AirLineCode + ")";
                            }
                        }
                    }
                    else
                    {
                        _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                        if (_air_Airline != null)
                        {
                            str = _air_Airline.ArabicName + " (" + _air_Airline.AirlineCode + ")";
                        }
                        else
                        {
                            str = "(" + airLineCode + ")";
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 3)
                {
                    if (AirLinesCodeList)
                    {
                        foreach (var item in AirLinesCode)
                        {
                            string _AirLineCode = item;
                            _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == _AirLineCode).FirstOrDefault();
                            if (_air_Airline != null)
                            {
                                if (str == "")
                                {
                                    str = _air_Airline.ChineseName + " (" + _air_Airline.AirlineCode + ")";
                                }
                                else
                                    str = str + ", " + _air_Airline.ChineseName + " (" + _air_Airline.AirlineCode + ")";
                            }
                            else
                            {
                                str = (str == "") ? "(" + _AirLineCode + ")" : str + ", (" + _AirLineCode + ")";
                            }
                        }
                    }
                    else
                    {
                        _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                        if (_air_Airline != null)
                        {
                            str = _air_Airline.ChineseName + " (" + _air_Airline.AirlineCode + ")";
                        }
                        else
                        {
                            str = "(" + airLineCode + ")";
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 6)
                {
                    if (AirLinesCodeList)
                    {
                        foreach (var item in AirLinesCode)
                        {
                            string _AirLineCode = item;
                            _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == _AirLineCode).FirstOrDefault();
                            if (_air_Airline != null)
                            {
                                if (str == "")
                                {
                                    str = _air_Airline.KurdishName + " (" + _air_Airline.AirlineCode + ")";
                                }
                                else
                                    str = str + ", " + _air_Airline.KurdishName + " (" + _air_Airline.AirlineCode + ")";
                            }
                            else
                            {
                                str = (str == "") ? "(" + _AirLineCode + ")" : str + ", (" + _AirLineCode + ")";
                            }
                        }
                    }
                    else
                    {
                        _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                        if (_air_Airline != null)
                        {
                            str = _air_Airline.KurdishName + " (" + _air_Airline.AirlineCode + ")";
                        }
                        else
                        {
                            str = "(" + airLineCode + ")";
                        }
                    }
                }
                else
                {
                    // Other language ids take a filter path for lists. The output follows the
                    // order of ST_AirLine rather than the input, unknown codes are dropped without
                    // a trace, and each matching record appears once however often its code
                    // repeats in the input. Example: "BB,AA,ZZ", with AA listed before BB, gives
                    // "NameA (AA), NameB (BB)".
                    if (AirLinesCodeList)
                    {
                        list_Air_Airline = OBVATOStaticData.ST_AirLine.Where(x => AirLinesCode.Contains(x.AirlineCode)).ToList();
                        if (list_Air_Airline.Count() > 0)
                        {
                            foreach (var _res in list_Air_Airline)
                            {
                                if (str == "")
                                {
                                    str = _res.AirlineName + " (" + _res.AirlineCode + ")";
                                }
                                else
                                    str = str + ", " + _res.AirlineName + " (" + _res.AirlineCode + ")";
                            }
                        }
                        else
                        {
                            // The raw input is wrapped, commas included, only when no code matched
                            // at all: "XX,YY" gives "(XX,YY)". If one code matches, the unknown
                            // ones vanish, so "AA,ZZ" gives "NameA (AA)".
                            str = "(" + airLineCode + ")";
                        }
                    }
                    else
                    {
                        _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                        if (_air_Airline != null)
                        {
                            str = _air_Airline.AirlineName + " (" + _air_Airline.AirlineCode + ")";
                        }
                        else
                        {
                            str = "(" + airLineCode + ")";
                        }
                    }
                }
            }
            else
            {
                // With no session language, lists follow the same filter rules as the branch
                // above: list order, unknown codes dropped, and the whole input wrapped only when
                // nothing matched.
                if (AirLinesCodeList)
                {
                    list_Air_Airline = OBVATOStaticData.ST_AirLine.Where(x => AirLinesCode.Contains(x.AirlineCode)).ToList();
                    if (list_Air_Airline.Count() > 0)
                    {
                        foreach (var _res in list_Air_Airline)
                        {
                            if (str == "")
                            {
                                str = _res.AirlineName + " (" + _res.AirlineCode + ")";
                            }
                            else
                                str = str + ", " + _res.AirlineName + " (" + _res.AirlineCode + ")";
                        }
                    }
                    else
                    {
                        str = "(" + airLineCode + ")";
                    }
                }
                else
                {
                    _air_Airline = OBVATOStaticData.ST_AirLine.Where(x => x.AirlineCode == airLineCode).FirstOrDefault();
                    if (_air_Airline != null)
                    {
                        str = _air_Airline.AirlineName + " (" + _air_Airline.AirlineCode + ")";
                    }
                    else
                    {
                        str = "(" + airLineCode + ")";
                    }
                }
            }
            // str is never null here, because every path either assigns a concatenation or keeps
            // the initial "".
            return str;
        }

        /// <summary>
        /// When cityCode is empty, gathers distinct location codes from the AirResult list stored
        /// in the session under AirResultList. Any other cityCode, null included since null is not
        /// "", starts a one-entry list holding that code.
        /// </summary>
        public static void ReFillAirports(string cityCode)
        {
            if (cityCode == "")
            {
                // If the session has no AirResultList entry, nothing is gathered.
                if (SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResultList.ToString()) != null)
                {
                    // The session entry is fetched a second time after the null check rather than
                    // reusing the first result.
                    List<AirResult> airResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResultList.ToString());
                    List<string> _cityAirPortCode = new List<string>();
                    foreach (var item in airResult)
                    {
                        foreach (var _item in item.AirResultFromTo)
                        {
                            // List.Contains keeps each code once, in first-seen order. Each check
                            // scans the list, so the cost grows with the square of the number of
                            // distinct codes.
                            if (_cityAirPortCode.Contains(_item.DepartureLocation) == false)
                            {
                                _cityAirPortCode.Add(_item.DepartureLocation);
                            }
                            if (_cityAirPortCode.Contains(_item.ArrivalLocation) == false)
                            {
                                _cityAirPortCode.Add(_item.ArrivalLocation);
                            }
                            // Leg codes are added only when Stops is above zero. Example: a result
                            // from A to C with Stops 1 and legs A→B and B→C adds A and C from the
                            // outer item, then B from the legs, giving [A, C, B].
                            if (_item.Stops > 0)
                            {
                                foreach (var _itemFight in _item.FlightDetails)
                                {
                                    if (_cityAirPortCode.Contains(_itemFight.DepartureLocation) == false)
                                    {
                                        _cityAirPortCode.Add(_itemFight.DepartureLocation);
                                    }
                                    if (_cityAirPortCode.Contains(_itemFight.ArrivalLocation) == false)
                                    {
                                        _cityAirPortCode.Add(_itemFight.ArrivalLocation);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                List<string> _cityAirPortCode = new List<string>();
                _cityAirPortCode.Add(cityCode);
            }
        }

        /// <summary>
        /// Finds an airport record for cityCode and formats it with FormateCity. The code is
        /// matched first as AirportCode and then as CityCode, so a record whose airport code
        /// matches wins over city matches. With no language in the session, no lookup is done and
        /// "" is returned. "" is also returned when neither match finds a record.
        /// </summary>
        public static string GetCityNameByLanguage(string cityCode, string ReturnType = "C", string SaprateBy = ",", bool IsAirPortName = false)
        {
            string res = "";

            if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
            {
                // Languages 1, 2, 3 and 6 pass their own id to FormateCity. FormateCity has no
                // name fields for 6, so with 6 only 'O' and the punctuation characters add text.
                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 1)
                {
                    Air_Airport air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.AirportCode == cityCode).FirstOrDefault();

                    if (air_Airport != null)
                    {
                        res = FormateCity(air_Airport, 1, ReturnType, SaprateBy);
                    }
                    else
                    {
                        // When several airports share a city code, the first record in ST_Airports
                        // is used.
                        air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.CityCode == cityCode).FirstOrDefault();
                        if (air_Airport != null)
                        {
                            res = FormateCity(air_Airport, 1, ReturnType, SaprateBy);
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 2)
                {
                    Air_Airport air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.AirportCode == cityCode).FirstOrDefault();
                    if (air_Airport != null)
                    {
                        res = FormateCity(air_Airport, 2, ReturnType, SaprateBy);
                    }
                    else
                    {
                        air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.CityCode == cityCode).FirstOrDefault();
                        if (air_Airport != null)
                        {
                            res = FormateCity(air_Airport, 2, ReturnType, SaprateBy);
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 3)
                {
                    Air_Airport air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.AirportCode == cityCode).FirstOrDefault();
                    if (air_Airport != null)
                    {
                        res = FormateCity(air_Airport, 3, ReturnType, SaprateBy);
                    }
                    else
                    {
                        air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.CityCode == cityCode).FirstOrDefault();
                        if (air_Airport != null)
                        {
                            res = FormateCity(air_Airport, 3, ReturnType, SaprateBy);
                        }
                    }
                }
                else if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())) == 6)
                {
                    Air_Airport air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.AirportCode == cityCode).FirstOrDefault();
                    if (air_Airport != null)
                    {
                        res = FormateCity(air_Airport, 6, ReturnType, SaprateBy);
                    }
                    else
                    {
                        air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.CityCode == cityCode).FirstOrDefault();
                        if (air_Airport != null)
                        {
                            res = FormateCity(air_Airport, 6, ReturnType, SaprateBy);
                        }
                    }
                }
                else
                {
                    // Any language id other than 1, 2, 3 and 6 is formatted as language 1.
                    Air_Airport air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.AirportCode == cityCode).FirstOrDefault();
                    if (air_Airport != null)
                    {
                        res = FormateCity(air_Airport, 1, ReturnType, SaprateBy);
                    }
                    else
                    {
                        air_Airport = OBVATOStaticData.ST_Airports.Where(s => s.CityCode == cityCode).FirstOrDefault();
                        if (air_Airport != null)
                        {
                            res = FormateCity(air_Airport, 1, ReturnType, SaprateBy);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Builds the result by walking ReturnType one character at a time and appending the chosen
        /// field of air_Airport. A field letter adds SaprateBy before its value unless res is still
        /// null or empty. '(' ')' and '-' are added after a space with no separator, and other
        /// characters are ignored. Example with SaprateBy "" and ReturnType "C(O)": "City", "City
        /// (", "City (CC", "City (CC )". A null ReturnType throws.
        /// </summary>
        public static string FormateCity(Air_Airport air_Airport, int LanguageId, string ReturnType, string SaprateBy)
        {
            string res = "";
            char[] ReturnTypeArray = ReturnType.ToCharArray();//C,N,O,A // "C - City, N - CountryName, O - CountryCode, A - AirPortName"
            // An empty ReturnType returns "".
            if (ReturnTypeArray.Length > 0)
            {
                foreach (char item in ReturnTypeArray)
                {
                    switch (item)
                    {
                        case 'C': // CityName
                            // The letters C, N and A add text only for languages 1, 2 and 3. For
                            // any other id they leave res unchanged.
                            if (LanguageId == 1)
                            {
                                // If the chosen field is null, res becomes null and the next
                                // letter counts as the first, so no separator is written before
                                // it.
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.CityName : res + SaprateBy + air_Airport.CityName;
                            }
                            else if (LanguageId == 2)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.CityNameAE : res + SaprateBy + air_Airport.CityNameAE;
                            }
                            else if (LanguageId == 3)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.CityNameCN : res + SaprateBy + air_Airport.CityNameCN;
                            }
                            break;
                        case 'N': // CountryName
                            string resCountryName = "";
                            if (LanguageId == 1)
                            {
                                // For language 1 only, the text "All Airports" is removed from the
                                // country name. If a hyphen remains, all hyphens are removed and
                                // trailing spaces trimmed. Example: "Xland - All Airports" becomes
                                // "Xland - ", then "Xland  ", then "Xland". Without a hyphen,
                                // "Xland All Airports" keeps its trailing space: "Xland ".
                                if (air_Airport.CountryName.Contains("All Airports"))
                                {
                                    resCountryName = air_Airport.CountryName.Replace("All Airports", "");
                                    resCountryName = (resCountryName.Contains("-")) ? resCountryName.Replace("-", "").TrimEnd(' ') : resCountryName;
                                }
                                else
                                {
                                    resCountryName = air_Airport.CountryName;
                                }
                                res = (string.IsNullOrEmpty(res)) ? resCountryName : res + SaprateBy + resCountryName;
                            }
                            else if (LanguageId == 2)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.CountryNameAE : res + SaprateBy + air_Airport.CountryNameAE;
                            }
                            else if (LanguageId == 3)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.CountryNameCN : res + SaprateBy + air_Airport.CountryNameCN;
                            }
                            break;
                        case 'A': // AirPortName
                            if (LanguageId == 1)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.AirportName : res + SaprateBy + air_Airport.AirportName;
                            }
                            else if (LanguageId == 2)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.AirportNameAE : res + SaprateBy + air_Airport.AirportNameAE;
                            }
                            else if (LanguageId == 3)
                            {
                                res = (string.IsNullOrEmpty(res)) ? air_Airport.AirportNameCN : res + SaprateBy + air_Airport.AirportNameCN;
                            }
                            break;
                        case 'O': // CountryCode
                            // The country code is used as is, whatever the language id.
                            res = (string.IsNullOrEmpty(res)) ? air_Airport.CountryCode : res + SaprateBy + air_Airport.CountryCode;
                            break;
                        case '(':
                        case ')':
                        case '-':
                            // Punctuation is added even when res is empty, which gives a leading
                            // space: "(" first yields " (".
                            res = res + " " + item.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }
            return res;

        }
    }
}
