/*
 * Supplies lookup lists for car searches, each filtered to the language returned by
 * CommonBL.GetLanguageId. One gives location suggestions from the airport table, and the other
 * gives car companies filed under one starting letter.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using TalviNex;
using ZentaVik;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Car
{
    public class CarCommonBL
    {
        public static JsonResult FetchLocationList(string searchtext)
        {
            using (STPEntities ctx = new STPEntities())
            {
                int languageid = CommonBL.GetLanguageId();
                // Treats the text as a prefix of the airport code, country or city, drops rows
                // without a country, formats each match as City,Country(CODE) and keeps at most
                // six.
                List<string> Data = ctx.Air_Airport.Where(c => c.AirportCode.StartsWith(searchtext)
                || c.CountryName.StartsWith(searchtext)
                || c.CityName.StartsWith(searchtext)).Where(c => c.CountryName != null && c.LanguageId == languageid).Select(c => c.CityName + "," + c.CountryName + "(" + c.AirportCode + ")").Take(6).ToList();

                // With no match the list holds only the localized no-match text, so the
                // autocomplete always receives one entry.
                if (Data.Count == 0)
                {
                    Data = new List<string>();
                    Data.Add(Resources.GetResourceString("Common.AutoComplete.NoMatchFound"));
                }
                return new JsonResult(Data.ToList());
            }
        }

        public static Dictionary<string, string> FetchCarCompanyByAlphabet(char alphabet)
        {
            using (STPEntities ctx = new STPEntities())
            {
                string tempalpha = alphabet.ToString();
                int currentlanguage = CommonBL.GetLanguageId();
                // ToDictionary throws if two companies for this letter and language share a
                // CompanyCode.
                return ctx.Car_Companies.Where(c => c.Alphabet == tempalpha && c.LanguageId == currentlanguage).OrderBy(c => c.CompnayName).ToDictionary(s => s.CompanyCode, s => s.CompnayName);
            }
        }

    }
}
