/*
 * Reads and updates country, city and language master data, and copies a currency rate into the
 * HTTP session. Each call opens its own short-lived STPEntities context. Most lookups filter
 * Country rows by code, name or id plus a language id, and return null or an empty string when
 * nothing matches; several also turn exceptions into null. The edit methods load a row through the
 * lookup methods, which use an already disposed context, and then save it through a fresh context.
 * The static visa flag is read once when the class is first used and changes the filter of one
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTAFEN.Models;
using TalviNex;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using ObbeMex;
using ZentaVik;

namespace VALDEDOR
{
    public static class CountryMasterBL
    {
        /// <summary>
        /// Read once at type initialisation from the shared setting of the same name. A null or
        /// empty value becomes "0", so the flag is 1 only when the setting holds 1. Changing the
        /// setting later has no effect on this value for the life of the process.
        /// </summary>
        private static readonly int Zaldarel_VisaIsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString()); //*  PROD-2047

        public static void setDefaultCurrency()
        {
            try
            {
                // Parses the session currency id as a 16-bit number and discards the result. The
                // method's only effect is reporting through ErrorHandling when the value is not
                // numeric or overflows, for example "40000".
                Convert.ToInt16(HttpContextHelper.Current.Session.GetString(En_Session.CurrencyId.ToString()));
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithOutInnerException, System.Reflection.MethodInfo.GetCurrentMethod(), ex, ""), true);
            }
        }

        public static void setMyCurrency(string Currency)
        {
            // Session keys are written only when a rate record with a target currency comes back;
            // otherwise the earlier session values stay as they were.
            var _myCur = CurrencyMasterBL.fetchCountryCurrencyRate(Currency);

            if (_myCur != null && _myCur.ToCurrency != null)
            {
                // The currency, rate and decimal spacing stored here all come from the same rate
                // record.
                HttpContextHelper.Current.Session.SetString(En_Session.SessionCurrency.ToString(), _myCur.ToCurrency.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.CurRate.ToString(), Convert.ToString(_myCur.Rate));
                HttpContextHelper.Current.Session.SetString(En_Session.CurSpacing.ToString(), _myCur.DecimalDigit);
            }
        }

        public static Country FetchById(string CountryName)
        {

            using (STPEntities dbContext = new STPEntities())
            {
                {
                    // Matches the exact country name, limited to language id 1, and returns null
                    // when no row matches.
                    return dbContext.Country.Where(c => c.CountryName == CountryName && c.LanguageId == 1).FirstOrDefault();
                }
            }
        }

        public static string FetchCountryCode_UN(string CountryCode)
        {
            if (!String.IsNullOrEmpty(CountryCode))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // No language filter is applied, so the UN code comes from whichever matching
                    // row the database returns first. A missing row yields null through the
                    // null-conditional.
                    return dbContext.Country.Where(c => c.CountryCode == CountryCode).FirstOrDefault()?.CountryCode_UN;
                }
            }
            return null;
        }

        public static string FetchCountryCode_UNfromCountryName(string CountryName)
        {
            if (!String.IsNullOrEmpty(CountryName))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // This is a substring match: an input of "land" matches every name containing
                    // it, and the first row returned wins. The Any check and the query below are
                    // two separate database round trips over the same filter.
                    if (dbContext.Country.Where(c => c.CountryName.Contains(CountryName)).Any())
                        return dbContext.Country.Where(c => c.CountryName.Contains(CountryName)).FirstOrDefault().CountryCode_UN;
                }
            }
            return null;
        }

        public static string FetchCountryCodebyCountryName(string CountryName)
        {
            if (!String.IsNullOrEmpty(CountryName))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Uses the same substring matching as the UN-code lookup above but returns the
                    // country code.
                    if (dbContext.Country.Where(c => c.CountryName.Contains(CountryName)).Any())
                        return dbContext.Country.Where(c => c.CountryName.Contains(CountryName)).FirstOrDefault().CountryCode;
                }
            }
            return null;
        }

        public static string FetchCountryName(string CountryCode)
        {

            if (!String.IsNullOrEmpty(CountryCode))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    {
                        // Exact code with language id 1; returns null when the code is empty or no
                        // row matches.
                        return dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == 1).FirstOrDefault()?.CountryName;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        public static string Fetch_ISD_Code(string CountryCode)
        {

            if (!String.IsNullOrEmpty(CountryCode))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Checks that a row exists so the FirstOrDefault below has a row to read, then
                    // runs the same query again to read the ISD code.
                    if (dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == 1).Any())
                        return dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == 1).FirstOrDefault().ISD_Code;
                }
            }
            return null;
        }

        public static string fatchCountryIDnyCityName(string cityname)
        {
            string Cityid = "";
            using (STPEntities dbContext = new STPEntities())
            {
                try
                {
                    // Compares case-insensitively by lowering both sides and returns the city
                    // code. No match gives null rather than the empty string, while any exception
                    // resets the result to empty.
                    Cityid = dbContext.City.Where(x => x.CityName.ToLower() == cityname.ToLower()).Select(x => x.CityCode).FirstOrDefault();

                }
                catch
                {

                    Cityid = "";
                }
                return (Cityid);

            }

        }
        public static Country FetchByIds(int CountryId)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                {
                    // Language id 1 only; EditCountry loads the row it updates through this
                    // method.
                    return dbContext.Country.Where(c => c.CountryId == CountryId && c.LanguageId == 1).FirstOrDefault();
                }
            }
        }

        public static Country FetchByIdsAndLanguage(int CountryId, int LanguageId)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                {
                    return dbContext.Country.Where(c => c.CountryId == CountryId && c.LanguageId == LanguageId).FirstOrDefault();
                }
            }
        }
        /// <summary>
        /// FetchByCodeAndLanguage
        /// </summary>
        /// <param name="CountryCode"></param>
        /// <param name="LanguageId"></param>
        /// <returns></returns>
        public static string FetchByCodeAndLanguage(string CountryCode, int LanguageId)
        {
            string CountryCityCode = string.Empty;
            using (STPEntities dbContext = new STPEntities())
            {
                // Returns the DOTW_CountryCode column, or an empty string when no row matches both
                // the code and the language.
                Country CountryList = dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == LanguageId).FirstOrDefault();
                if (CountryList != null)
                {
                    CountryCityCode = CountryList.DOTW_CountryCode;
                }
                else
                {
                    CountryCityCode = "";
                }
                return CountryCityCode;
            }
        }
        /// <summary>
        /// FetchArabicCountryByCode
        /// </summary>
        /// <param name="CountryCode"></param>
        /// <returns></returns>
        public static Country FetchArabicCountryByCode(string CountryCode)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                // Fixed language id 2; returns null when no such row exists.
                return dbContext.Country.Where(c => c.CountryCode == CountryCode && c.LanguageId == 2).FirstOrDefault();
            }
        }
        /// <summary>
        /// FetchByLanguage
        /// </summary>
        /// <returns></returns>
        public static List<Language> FetchByLanguage()
        {
            using (STPEntities dbContext = new STPEntities())
            {
                // Published languages sorted by name; FetchLanguage below returns the same set
                // sorted by id.
                return dbContext.Language.Where(c => c.Published == true).OrderBy(l => l.Name).ToList();
            }
        }
        /// <summary>
        /// FetchLanguage
        /// </summary>
        /// <returns></returns>
        public static List<Language> FetchLanguage()
        {
            using (STPEntities dbContext = new STPEntities())
            {
                return dbContext.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                int totalRecords;

                // GridCommonSettings takes the grid settings and sets totalRecords, which drives
                // the page count below.
                var v = dbContext.Vw_CountryDefaultSetting.OrderBy(c => c.CountryId).GridCommonSettings(grid, out totalRecords);

                // TotalPages rounds up: 45 records with a page size of 20 gives 45/20 = 2.25, so 3
                // pages.
                return (new JsonResult((new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecords = totalRecords,
                    Records = (from host in v.ToArray()
                               select new
                               {
                                   // Only these five view columns are sent to the grid. v is
                                   // materialised with ToArray while the context is still open.
                                   host.CountryId,
                                   host.CountryName,
                                   host.DefaultCurrency,
                                   host.DefaultLanguage,
                                   host.DisplayNo,
                               }).ToArray()
                })));
            }
        }

        public static void EditCountry(Country objCountryMst)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {

                    // Loads the row through FetchByIds, which uses its own context and language id
                    // 1, then attaches it to this context. If no row exists, the null makes Attach
                    // throw, and the catch below logs and rethrows it.
                    Country objCountryMaster = CountryMasterBL.FetchByIds(objCountryMst.CountryId);
                    dbContext.Country.Attach(objCountryMaster);
                    // Only these three fields are copied from the input. Update marks the whole
                    // entity as modified, so every column is written with the loaded values plus
                    // these changes.
                    objCountryMaster.DefaultCurrency = objCountryMst.DefaultCurrency;
                    objCountryMaster.DefaultLanguageId = objCountryMst.DefaultLanguageId;
                    objCountryMaster.DisplayNo = objCountryMst.DisplayNo;
                    dbContext.Country.Update(objCountryMaster);
                    dbContext.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditCountry CountryMasterBL", ex);
                // throw; keeps the original stack trace for the caller.
                throw;
            }
        }

        public static void EditArabicCountryDisplayNo(Country objCountryMst)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Targets the language id 2 row with the same CountryId and changes only its
                    // DisplayNo. Update starts tracking the entity, so no separate Attach is used
                    // here.
                    Country objCountryMaster = CountryMasterBL.FetchByIdsAndLanguage(objCountryMst.CountryId, 2);
                    objCountryMaster.DisplayNo = objCountryMst.DisplayNo;
                    dbContext.Country.Update(objCountryMaster);
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditArabicCountryDisplayNo CountryMasterBL", ex);
                throw;
            }
        }

        public static Country CountryByCountryCode2Digit_En(string param, int LanguageId) //*  PROD-2047
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // With the flag on, rows whose VMS_NationalityCode is null or empty are
                    // excluded, so a code without a nationality code returns null.
                    if (Zaldarel_VisaIsActive == 1)//*  PROD-2047
                    {
                        return dbContext.Country.Where(x => x.CountryCode == param && x.LanguageId == LanguageId && x.VMS_NationalityCode != null && x.VMS_NationalityCode != "").FirstOrDefault();
                    }
                    else
                    {
                        return dbContext.Country.Where(x => x.CountryCode == param && x.LanguageId == LanguageId).FirstOrDefault();
                    }
                }
            }
            catch
            {
                // Any failure, including database errors, becomes null, so callers see the same
                // result as for a missing country.
                return null;
            }
        }

        public static City FetchCityByCountryCode2Digit(string CoutryCode)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Returns the first city of the country in whatever order the database yields.
                    return dbContext.City.Where(x => x.CountryCode == CoutryCode).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }

        public static string FetchCountryNameByCoutryCode(string CoutryCode)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Unlike FetchCountryName, no language filter is applied.
                    return dbContext.Country.Where(x => x.CountryCode == CoutryCode).Select(x => x.CountryName).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }


        public static string FetchCityByCityCode(string CityCode)
        {
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    return dbContext.City.Where(x => x.CityCode == CityCode).Select(x => x.CityName).FirstOrDefault();
                }
            }
            catch
            {
                return null;
            }
        }


        public static string Fetch_CountryCodefromISDCode(string ISD_Code)
        {
            if (!String.IsNullOrEmpty(ISD_Code))
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // Reverse ISD lookup: when several countries share an ISD code, only the code
                    // of the first row returned comes back.
                    if (dbContext.Country.Where(c => c.ISD_Code == ISD_Code).Any())
                        return dbContext.Country.Where(c => c.ISD_Code == ISD_Code).FirstOrDefault().CountryCode;
                }
            }
            return null;
        }
        public static List<Country> FetchAllCountry()
        {
            using (STPEntities dbContext = new STPEntities())
            {
                // Returns rows for every language id, so one country can appear once per language.
                return dbContext.Country.ToList();
            }
        }
        public static List<Country> FetchCountrybyCountryCodeList(List<string> _ListCountryCode)
        {
            using (STPEntities dbContext = new STPEntities())
            {

                // The list's Contains becomes a membership test in the query; an empty list yields
                // an empty result.
                return dbContext.Country.Where(c => _ListCountryCode.Contains(c.CountryCode) && c.LanguageId == 1).ToList();
            }
        }
    }
}
