using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using STPSessionHelper;
using TalviNex;

namespace VALDEDOR
{
    /// <summary>
    /// CommonBL's look-ups of the master tables: countries, cities, airports, the selections a
    /// rule stores (comma-separated codes or ids), user groups, cards, suppliers and the drop-down
    /// lists built from them.
    /// </summary>
    public static partial class CommonBL
    {
        // A rule's stored selection: codes or ids separated by commas (an id may be wrapped in #).
        private static List<string> SplitSelection(string Selectdata)
        {
            if (string.IsNullOrEmpty(Selectdata))
                return new List<string>();
            return Selectdata.Replace("#", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        private static List<int> SplitIds(string Selectdata)
        {
            return SplitSelection(Selectdata).Select(s => int.TryParse(s, out int id) ? id : 0).Where(id => id > 0).ToList();
        }

        #region Countries

        /// <summary>The countries in the given language, by name.</summary>
        public static List<Country> FetchCountry(int LanguageId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.LanguageId == LanguageId).OrderBy(c => c.CountryName).ToList();
            }
        }

        public static List<Country> Fetch_Country(int LanguageId) => FetchCountry(LanguageId);

        /// <summary>The countries offered for insurance (residence and destination).</summary>
        public static List<Country> FetchInsuranceCountry(int LanguageId) => FetchCountry(LanguageId);

        /// <summary>The countries of a rule's stored selection of country codes.</summary>
        public static List<Country> GetSelectedCountryList(string Selectdata, int LanguageId)
        {
            List<string> codes = SplitSelection(Selectdata);
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.LanguageId == LanguageId && codes.Contains(c.CountryCode)).ToList();
            }
        }

        private static Country FetchCountryByCode(string CountryCode, int LanguageId)
        {
            if (string.IsNullOrEmpty(CountryCode))
                return null;
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == LanguageId).FirstOrDefault()
                    ?? db.Country.Where(c => c.CountryCode == CountryCode).FirstOrDefault();
            }
        }

        /// <summary>The name of the country with this code in the session's language; "" when unknown.</summary>
        public static string FetchCountryNameByCode(string CountryCode)
        {
            return FetchCountryByCode(CountryCode, GetLanguageId())?.CountryName ?? "";
        }

        /// <summary>The UN code of the country with this code; the code itself when it has none.</summary>
        public static string FetchUNCountryCodeByCode(string CountryCode)
        {
            Country country = FetchCountryByCode(CountryCode, GetLanguageId());
            return string.IsNullOrEmpty(country?.CountryCode_UN) ? CountryCode : country.CountryCode_UN;
        }

        /// <summary>The country found by its name or code (the text before any comma); null when none matches.</summary>
        public static Country GetOnlyName_CountryByName(string CountryName)
        {
            if (string.IsNullOrEmpty(CountryName))
                return null;
            string name = CountryName.Split(',')[0].Trim();
            using (STPEntities db = new STPEntities())
            {
                return db.Country.Where(c => c.CountryName == name || c.CountryCode == name).FirstOrDefault();
            }
        }

        /// <summary>The id of the country with this code in the given language; 0 when unknown.</summary>
        public static int GetCountryGenericIDByCode(int LanguageId, string CountryCode)
        {
            return FetchCountryByCode(CountryCode, LanguageId)?.CountryId ?? 0;
        }

        /// <summary>Inbound when the country is the portal's own (PortalSetting's CountryCode), else Other.</summary>
        public static En_CountryType GetCoutryType(string CountryCode)
        {
            string home = OBVATOStaticData.ST_PORTAL_SETTINGS?.Select(p => p.CountryCode).FirstOrDefault(c => !string.IsNullOrEmpty(c));
            return !string.IsNullOrEmpty(home) && string.Equals(home, CountryCode, StringComparison.OrdinalIgnoreCase) ? En_CountryType.Inbound : En_CountryType.Other;
        }

        // The insurers take the UN country code and the VMS nationality code of the country.
        private static string InsuranceCountryCode(string CountryCode, int LanguageId)
        {
            Country country = FetchCountryByCode(CountryCode, LanguageId);
            return string.IsNullOrEmpty(country?.CountryCode_UN) ? CountryCode : country.CountryCode_UN;
        }

        private static string InsuranceNationalityCode(string CountryCode, int LanguageId)
        {
            Country country = FetchCountryByCode(CountryCode, LanguageId);
            return string.IsNullOrEmpty(country?.VMS_NationalityCode) ? InsuranceCountryCode(CountryCode, LanguageId) : country.VMS_NationalityCode;
        }

        public static string ISA_CountryCode(string CountryCode, int LanguageId) => InsuranceCountryCode(CountryCode, LanguageId);
        public static string Oriental_CountryCode(string CountryCode, int LanguageId) => InsuranceCountryCode(CountryCode, LanguageId);
        public static string QIC_Country_Code(string CountryCode, int LanguageId) => InsuranceCountryCode(CountryCode, LanguageId);
        public static string Oriental_Nationality_Code(string CountryCode, int LanguageId) => InsuranceNationalityCode(CountryCode, LanguageId);
        public static string QIC_Nationality_Code(string CountryCode, int LanguageId) => InsuranceNationalityCode(CountryCode, LanguageId);

        #endregion

        #region Cities and airports

        /// <summary>The cities of a country in the given language, those whose name starts with Prefix when one is given.</summary>
        public static List<City> FetchCityByCountryCode(string CountryCode, int LanguageId, string Prefix)
        {
            using (STPEntities db = new STPEntities())
            {
                var query = db.City.Where(c => c.CountryCode == CountryCode && c.LanguageId == LanguageId);
                if (!string.IsNullOrEmpty(Prefix))
                    query = query.Where(c => c.CityName.StartsWith(Prefix));
                return query.OrderBy(c => c.CityName).ToList();
            }
        }

        /// <summary>The city with this code in the given language (optionally of the given country); null when unknown.</summary>
        public static City FetchCityByCitycode(string CityCode, int LanguageId, string CountryCode)
        {
            using (STPEntities db = new STPEntities())
            {
                var query = db.City.Where(c => c.CityCode == CityCode && c.LanguageId == LanguageId);
                if (!string.IsNullOrEmpty(CountryCode))
                    query = query.Where(c => c.CountryCode == CountryCode);
                return query.FirstOrDefault();
            }
        }

        /// <summary>The cities of a rule's stored selection of city codes.</summary>
        public static List<City> GetSelectedCityList(string Selectdata, int LanguageId)
        {
            List<string> codes = SplitSelection(Selectdata);
            using (STPEntities db = new STPEntities())
            {
                return db.City.Where(c => c.LanguageId == LanguageId && codes.Contains(c.CityCode)).ToList();
            }
        }

        /// <summary>The airports of a country in the given language.</summary>
        public static List<Air_Airport> FetchAirportByCountryCode(string CountryCode, int LanguageId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Air_Airport.Where(a => a.CountryCode == CountryCode && a.LanguageId == LanguageId).OrderBy(a => a.AirportName).ToList();
            }
        }

        /// <summary>The airports of a rule's stored selection of airport codes.</summary>
        public static List<Air_Airport> GetSelectedAirportList(string Selectdata, int LanguageId)
        {
            List<string> codes = SplitSelection(Selectdata);
            using (STPEntities db = new STPEntities())
            {
                return db.Air_Airport.Where(a => a.LanguageId == LanguageId && codes.Contains(a.AirportCode)).ToList();
            }
        }

        #endregion

        #region Corporates, sub-agencies, users

        /// <summary>All corporates.</summary>
        public static List<vw_Corporate> FetchCorporateList()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.vw_Corporate.ToList();
            }
        }

        /// <summary>The corporates of a rule's stored selection of corporate ids.</summary>
        public static List<vw_Corporate> GetSelectedCorporateList(string Selectdata)
        {
            List<int> ids = SplitIds(Selectdata);
            using (STPEntities db = new STPEntities())
            {
                return db.vw_Corporate.Where(c => ids.Contains(c.CorporateId)).ToList();
            }
        }

        /// <summary>The sub-agencies of a rule's stored selection of sub-agency ids.</summary>
        public static List<vw_SubAgency> GetSelectedSubagencyList(string Selectdata)
        {
            List<int> ids = SplitIds(Selectdata);
            using (STPEntities db = new STPEntities())
            {
                return db.vw_SubAgency.Where(s => ids.Contains(s.SubAgencyId)).ToList();
            }
        }

        /// <summary>All user groups.</summary>
        public static List<UserGroup> FetchUserGroupType()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.UserGroup.OrderBy(g => g.UserGroupName).ToList();
            }
        }

        /// <summary>The user-group types as drop-down items (text the group's name, value its type).</summary>
        public static List<SelectListItem> GetUserGroupTypeList()
        {
            return FetchUserGroupType().Where(g => !string.IsNullOrEmpty(g.GroupType))
                .GroupBy(g => g.GroupType).Select(g => new SelectListItem { Text = g.First().UserGroupName, Value = g.Key }).ToList();
        }

        /// <summary>The travel classes as drop-down items.</summary>
        public static List<SelectListItem> GetClassList()
        {
            return new[] { "Economy", "PremiumEconomy", "Business", "First" }.Select(c => new SelectListItem { Text = c, Value = c }).ToList();
        }

        /// <summary>The group type of the user with this id ("" when unknown).</summary>
        public static string GetUserRoleById(int UserId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.vw_Users.Where(u => u.UserId == UserId).Select(u => u.GroupType).FirstOrDefault() ?? "";
            }
        }

        #endregion

        #region Other lists

        /// <summary>The service-fee discount types.</summary>
        public static List<ServiceFeeDiscountTypes> FetchAllServiceFeeDiscountType_Active()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ServiceFeeDiscountTypes.ToList();
            }
        }

        /// <summary>The payment cards with their charges.</summary>
        public static List<CardMaster> GetCardDetails()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.CardMaster.OrderBy(c => c.CardName).ToList();
            }
        }

        /// <summary>The active package services as drop-down items.</summary>
        public static List<SelectListItem> GetPackageServiceList()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.PackageServices.Where(s => s.IsActive).OrderBy(s => s.ServiceName)
                    .Select(s => new SelectListItem { Text = s.ServiceName, Value = s.ServiceId.ToString() }).ToList();
            }
        }

        /// <summary>The reasons for booking a corporate's travellers choose from.</summary>
        public static List<ReasonforBooking> FetchReasonForBooking(int CorporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ReasonforBooking.OrderBy(r => r.Reason).ToList();
            }
        }

        /// <summary>The reason for booking with this id; null when there is none.</summary>
        public static ReasonforBooking FetchReasonForBookingById(int Reasonid)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ReasonforBooking.FirstOrDefault(r => r.Reasonid == Reasonid);
            }
        }

        /// <summary>The flight suppliers active for the user (Sp_GetSupplierList).</summary>
        public static List<Sp_GetSupplierList_Result> GetActiveSupplier_Flight(int UserId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Sp_GetSupplierList(UserId);
            }
        }

        /// <summary>The visa suppliers switched on in the settings (a "&lt;Supplier&gt;_VisaIsActive" of 1).</summary>
        public static List<string> GetActiveSupplier_Visa()
        {
            var config = OBVATOStaticData.ObvatoConfig ?? new List<Config>();
            return config.Where(c => c.KeyName != null && c.KeyName.EndsWith("_VisaIsActive", StringComparison.OrdinalIgnoreCase) && c.Val == "1")
                .Select(c => c.KeyName.Substring(0, c.KeyName.Length - "_VisaIsActive".Length)).ToList();
        }

        /// <summary>The supplier with this id; null when there is none.</summary>
        public static MELTAFEN.Models.Supplier FetchById(int SupplierId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Supplier.FirstOrDefault(s => s.SupplierId == SupplierId);
            }
        }

        /// <summary>The supplier with this name; null when there is none.</summary>
        public static MELTAFEN.Models.Supplier FetchByName(string SupplierName)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Supplier.FirstOrDefault(s => s.SupplierName == SupplierName);
            }
        }

        /// <summary>The title's code: the title text without its dot, upper case ("Mr." gives "MR").</summary>
        public static string FetchTitleCode(string Title)
        {
            return string.IsNullOrEmpty(Title) ? Title : Title.Replace(".", "").Trim().ToUpper();
        }

        /// <summary>The cross-search rows of a booking (spGetInterConnectingSearchDetail).</summary>
        public static List<spGetInterConnectingSearchDetail_Result> GetInterConnectingItineryDetail(string BookingType, int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.spGetInterConnectingSearchDetail(BookingType, BookingId);
            }
        }

        #endregion
    }
}
