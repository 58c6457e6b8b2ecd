using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace ZendeFen.Classes
{
    /// <summary>
    /// Site helpers of the controllers and compiled views: prices in the session currency, the
    /// session currency itself, views rendered to text, and the checkbox lists of the admin rule
    /// screens (one checkbox per row, named after the form field the save action binds).
    /// </summary>
    public static class Helper
    {
        #region Currency
        /// <summary>A price in the session currency (CommonFunctions.getMyCurrency); with IsShowCurrency the currency code goes first.</summary>
        public static string setMyCurrency(decimal Price, bool IsShowCurrency)
        {
            string amount = CommonFunctions.getMyCurrency(Price);
            return IsShowCurrency ? CurrenctCurrencyName() + " " + amount : amount;
        }

        /// <summary>The amount to pay, shown as every other price of the page.</summary>
        public static string setMyCurrencyPayment(decimal Price, bool IsShowCurrency)
        {
            return setMyCurrency(Price, IsShowCurrency);
        }

        /// <summary>An amount typed in the session currency, back in the system currency (divided by the session rate).</summary>
        public static decimal setSystemCurrency(decimal Price)
        {
            decimal rate = CurrenctCurrencyRate();
            return rate == 0 ? Price : Price / rate;
        }

        /// <summary>The session currency code; the configured default when the visitor chose none.</summary>
        public static string CurrenctCurrencyName()
        {
            return STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Currency.ToString()) ?? ObbeMex.Shared.Value("Currency_Default");
        }

        public static string GetCurrencyName()
        {
            return CurrenctCurrencyName();
        }

        /// <summary>The rate getMyCurrency multiplies prices by; 1 when the session holds none.</summary>
        public static decimal CurrenctCurrencyRate()
        {
            string rate = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentCurrencyRate.ToString());
            return rate != null ? Convert.ToDecimal(rate) : 1;
        }

        /// <summary>A percentage as "5%" or "2.5%".</summary>
        public static string DisplayVATPercentage(decimal? Percentage)
        {
            return (Percentage ?? 0).ToString("0.##") + "%";
        }
        #endregion

        /// <summary>The view rendered to text with the model (TripBasketBL.viewtostring).</summary>
        public static string viewtostring(Controller controller, string viewName, object model = null)
        {
            return TripBasketBL.viewtostring(controller, viewName, model);
        }

        #region Checkbox lists
        /// <summary>One checkbox per item; the values in selected are checked.</summary>
        private static string CheckBoxes(string name, IEnumerable<KeyValuePair<string, string>> items, IEnumerable<string> selected)
        {
            var chosen = new HashSet<string>((selected ?? Enumerable.Empty<string>()).Where(s => s != null).Select(s => s.Trim()));
            var html = new StringBuilder();
            foreach (var item in items ?? Enumerable.Empty<KeyValuePair<string, string>>())
            {
                string id = name + "_" + item.Key;
                html.Append("<div class=\"checkbox\"><input type=\"checkbox\" name=\"" + name + "\" id=\"" + WebUtility.HtmlEncode(id) + "\" value=\"" + WebUtility.HtmlEncode(item.Key) + "\"" + (chosen.Contains(item.Key) ? " checked=\"checked\"" : "") + " />");
                html.Append("<label for=\"" + WebUtility.HtmlEncode(id) + "\">" + WebUtility.HtmlEncode(item.Value) + "</label></div>");
            }
            return html.ToString();
        }

        private static List<string> Split(string Selectdata)
        {
            return string.IsNullOrEmpty(Selectdata) ? new List<string>() : Selectdata.Split(',').ToList();
        }

        /// <summary>Countries, cities, airports or airlines (whichever list is given) by code.</summary>
        public static string GetCheckBoxList(string name, List<Country> countries = null, List<Country> selectedCountries = null, List<City> cities = null, List<City> selectedCities = null, List<Air_Airport> airports = null, List<Air_Airport> selectedAirports = null, List<Air_Airlines> airlines = null, List<Air_Airlines> selectedAirlines = null)
        {
            if (countries != null)
                return CheckBoxes(name, countries.Select(c => new KeyValuePair<string, string>(c.CountryCode, c.CountryName)), selectedCountries?.Select(c => c.CountryCode));
            if (cities != null)
                return CheckBoxes(name, cities.Select(c => new KeyValuePair<string, string>(c.CityCode, c.CityName)), selectedCities?.Select(c => c.CityCode));
            if (airports != null)
                return CheckBoxes(name, airports.Select(a => new KeyValuePair<string, string>(a.AirportCode, a.AirportName + " (" + a.AirportCode + ")")), selectedAirports?.Select(a => a.AirportCode));
            return CheckBoxes(name, airlines?.Select(a => new KeyValuePair<string, string>(a.AirlineCode, a.AirlineName + " (" + a.AirlineCode + ")")), selectedAirlines?.Select(a => a.AirlineCode));
        }

        /// <summary>Hotel countries or cities by id (the hotel rules store ids).</summary>
        public static string GetCheckBoxListForHotel(string name, List<Country> countries = null, List<Country> selectedCountries = null, List<City> cities = null, List<City> selectedCities = null)
        {
            if (countries != null)
                return CheckBoxes(name, countries.Select(c => new KeyValuePair<string, string>(c.CountryId.ToString(), c.CountryName)), selectedCountries?.Select(c => c.CountryId.ToString()));
            return CheckBoxes(name, cities?.Select(c => new KeyValuePair<string, string>(c.CityId.ToString(), c.CityName)), selectedCities?.Select(c => c.CityId.ToString()));
        }

        /// <summary>Corporates by id; checked are those in selected and the ids in Selectdata.</summary>
        public static string GetCorporateCheckBoxList(string name, List<vw_Corporate> corporates, List<vw_Corporate> selected, string Selectdata = "")
        {
            return CheckBoxes(name, corporates?.Select(c => new KeyValuePair<string, string>(c.CorporateId.ToString(), c.CompanyName)), Split(Selectdata).Concat(selected?.Select(c => c.CorporateId.ToString()) ?? Enumerable.Empty<string>()));
        }

        public static string GetCorporateList(string name, List<vw_Corporate> corporates, List<vw_Corporate> selected, string Selectdata)
        {
            return GetCorporateCheckBoxList(name, corporates, selected, Selectdata);
        }

        /// <summary>Sub-agencies by id, the ids in Selectdata checked.</summary>
        public static string GetSubAgencyCheckBoxList(string name, List<vw_SubAgency> subAgencies, string Selectdata)
        {
            return GetSubAgencyList(name, subAgencies, null, Selectdata);
        }

        public static string GetSubAgencyList(string name, List<vw_SubAgency> subAgencies, List<vw_SubAgency> selected, string Selectdata)
        {
            return CheckBoxes(name, subAgencies?.Select(s => new KeyValuePair<string, string>(s.SubAgencyId.ToString(), s.AgencyName)), Split(Selectdata).Concat(selected?.Select(s => s.SubAgencyId.ToString()) ?? Enumerable.Empty<string>()));
        }

        public static string GetCouponCodeList(string name, List<Usp_GetActiveCouponCode_Result> coupons, List<Usp_GetActiveCouponCode_Result> selected, string Selectdata)
        {
            return CheckBoxes(name, coupons?.Select(c => new KeyValuePair<string, string>(c.CouponCodeId.ToString(), c.CouponCodeName)), Split(Selectdata).Concat(selected?.Select(c => c.CouponCodeId.ToString()) ?? Enumerable.Empty<string>()));
        }

        public static string GetBrandList(string name, List<BrandMaster> brands, List<BrandMaster> selected, string Selectdata)
        {
            return CheckBoxes(name, brands?.Select(b => new KeyValuePair<string, string>(b.BrandId.ToString(), b.BrandName)), Split(Selectdata).Concat(selected?.Select(b => b.BrandId.ToString()) ?? Enumerable.Empty<string>()));
        }

        /// <summary>Strings as both value and text, in a scrolling box of the given size.</summary>
        public static string GetStringCheckBoxList(List<string> selected, string name, List<string> items, int width, int height)
        {
            return "<div style=\"overflow:auto;width:" + width + "px;height:" + height + "px;\">" + CheckBoxes(name, items?.Select(s => new KeyValuePair<string, string>(s, s)), selected) + "</div>";
        }

        /// <summary>Countries by code, the codes in selected checked.</summary>
        public static string GetCountryCheckBoxList(List<string> selected, string name, List<Country> countries)
        {
            return CheckBoxes(name, countries?.Select(c => new KeyValuePair<string, string>(c.CountryCode, c.CountryName)), selected);
        }

        /// <summary>CMS packages by id under the field name PackageId.</summary>
        public static string GetPackageNameList(List<Cms_Package> packages, List<string> selected)
        {
            return CheckBoxes("PackageId", packages?.Select(p => new KeyValuePair<string, string>(p.PackageId.ToString(), p.Title)), selected);
        }
        #endregion
    }
}
