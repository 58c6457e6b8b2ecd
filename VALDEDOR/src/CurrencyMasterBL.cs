/*
 * Reads and maintains currency conversion rows of the CurrencyMaster table, and works out which
 * currency and rate apply to the current request. Most read methods open a short-lived STPEntities
 * context per call and materialise results before it is disposed. Many methods take the home
 * currency from the Currency_Default setting, falling back to OBVATOStaticData.Currency_Default
 * when that is null or empty. Pricing lookups use the in-memory list
 * OBVATOStaticData.ObvatoCurrencyMaster, which FetchConversionRateFromBaseCurrency fills from
 * LoadCurrencyMaster when it is null or empty, and En_Session keys carry the chosen currency, rate
 * and decimal digits between requests.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using Newtonsoft.Json;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VALDEDOR
{
    public static class CurrencyMasterBL
    {
        /// <summary>
        /// Returns every row; ToList runs inside the using block so the query completes before the
        /// context is disposed.
        /// </summary>
        public static List<CurrencyMaster> FetchAll()
        {
            using (STPEntities kt = new STPEntities())
            {
                return kt.CurrencyMaster.ToList();
            }
        }
        /// <summary>
        /// SingleOrDefault gives null when no row has this Id and throws if more than one does. The
        /// entity comes from a context disposed on return, so Edit and Delete attach it to a fresh
        /// context before changing it.
        /// </summary>
        public static CurrencyMaster FetchById(int Id)
        {
            using (STPEntities kt = new STPEntities())
            {
                return kt.CurrencyMaster.Where(c => c.Id == Id).SingleOrDefault();
            }
        }
        /// <summary>
        /// Applies no filter and returns every row, the same result as FetchAll.
        /// </summary>
        public static List<CurrencyMaster> FetchByToCurrency()
        {
            using (STPEntities kt = new STPEntities())
            {
                return kt.CurrencyMaster.ToList();
            }
        }
        public static CurrencyMaster FetchFromINRToAED()
        {
            using (STPEntities kt = new STPEntities())
            {
                // FirstOrDefault gives null when the fixed INR to AED pair is not stored; with
                // several matches the first one the database returns wins.
                return kt.CurrencyMaster.Where(c => c.FromCurrency == "INR" && c.ToCurrency == "AED").FirstOrDefault();
            }
        }
        public static CurrencyMaster FetchFromINRToDefault()
        {
            using (STPEntities kt = new STPEntities())
            {
                // An empty or missing setting falls back to the static default before the query
                // runs.
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                // AsNoTracking skips change tracking for this read-only lookup; null comes back
                // when the pair is not stored.
                return kt.CurrencyMaster.Where(c => c.FromCurrency == "INR" && c.ToCurrency == Currency).AsNoTracking().FirstOrDefault();
            }
        }
        public static CurrencyMaster FetchFromAEDToINR()
        {
            using (STPEntities kt = new STPEntities())
            {
                // Reverse of FetchFromINRToAED, with the same null result when the pair is
                // missing.
                return kt.CurrencyMaster.Where(c => c.FromCurrency == "AED" && c.ToCurrency == "INR").FirstOrDefault();
            }
        }
        /// <summary>
        /// Multiplies by the INR to AED rate and rounds with Math.Round, which rounds to a whole
        /// number and sends halves to even, so 100 at a rate of 0.0445 gives 4.45, rounded to 4.
        /// When no row exists the amount comes back unchanged; a row whose Rate is null makes
        /// Rate.Value throw InvalidOperationException.
        /// </summary>
        public static decimal ConvertINRToAED(decimal AmtInAED)
        {
            var currConvert = FetchFromINRToAED();
            if (currConvert != null)
            {
                return Math.Round(AmtInAED * currConvert.Rate.Value);
            }
            return AmtInAED;
        }
        public static List<string> FetchCurrencyList()
        {
            using (STPEntities kt = new STPEntities())
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                // ToList pulls every row from the home currency into memory before projecting, so
                // Distinct runs in memory and keeps first-seen order: rows to USD, USD and EUR
                // give USD then EUR.
                return kt.CurrencyMaster.Where(c => c.FromCurrency == Currency).ToList().Select(s => s.ToCurrency).Distinct().ToList();
            }
        }
        /// <summary>
        /// Builds the currency choices for a customer: the distinct targets of rows whose source is
        /// the home currency, plus the home currency itself when no row maps it to itself. With
        /// home currency INR and rows INR to USD and INR to AED, the result holds USD and AED
        /// followed by INR.
        /// </summary>
        public static List<string> FetchCustomerCurrencyList(string DefaultCurrency)
        {
            using (STPEntities kt = new STPEntities())
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                List<string> CurrencyList = kt.CurrencyMaster.Where(c => c.FromCurrency == Currency).Select(s => s.ToCurrency).Distinct().ToList();
                // Tests whether the home currency is already a target, so the append below adds it
                // only when it is absent.
                var INRExist = CurrencyList.Any(c => c == Currency);
                var UsdExist = CurrencyList.Any(c => c == DefaultCurrency);
                if (!INRExist)
                    CurrencyList.Add(Currency);
                return CurrencyList;
            }
        }
        /// <summary>
        /// Same as FetchCustomerCurrencyList, except only rows whose B2CDisplay is true count, so
        /// ChangeB2CDisplayActivationStatus controls what appears here.
        /// </summary>
        public static List<string> FetchCustomerCurrencyListForB2C(string DefaultCurrency)
        {
            using (STPEntities kt = new STPEntities())
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;


                List<string> CurrencyList = kt.CurrencyMaster.Where(c => c.FromCurrency == Currency && c.B2CDisplay == true).Select(s => s.ToCurrency).Distinct().ToList();
                var INRExist = CurrencyList.Any(c => c == Currency);
                var UsdExist = CurrencyList.Any(c => c == DefaultCurrency);

                // The home currency is still appended when its own row is hidden or absent, so B2C
                // customers can always pick it.
                if (!INRExist)
                    CurrencyList.Add(Currency);
                return CurrencyList;
            }
        }
        /// <summary>
        /// Starts from the raw Currency_Default setting, without the static fallback the other
        /// methods use. If the session holds a Currency value, such as one written by
        /// setCurrentCurrencyByPass, that value replaces it.
        /// </summary>
        public static string FindSessionCurrency()
        {
            var currency = ObbeMex.Shared.Value("Currency_Default");
            // Session.GetString returns null for an absent key, so this test separates a stored
            // currency from none.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.Currency.ToString()) != null)
            {
                currency = Convert.ToString(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.Currency.ToString()));
            }
            return currency;
        }
        public static spGetCurrencyRateById_Result GetCurrencyRateById(int Mode, int Id)
        {
            using (STPEntities kt = new STPEntities())
            {
                // Runs the spGetCurrencyRateById procedure with both arguments; ToList
                // materialises all result rows, and the first is returned, or null when there are
                // none.
                return kt.spGetCurrencyRateById(Mode, Id).ToList().FirstOrDefault();
            }
        }

        /// <summary>
        /// Checks if a currency exists in the database.
        /// </summary>
        /// <param name="Id">The unique identifier of the currency record.</param>
        /// <param name="FromCurrency">The source currency code (e.g., USD).</param>
        /// <param name="ToCurrency">The target currency code (e.g., EUR).</param>
        /// <returns>A <see cref="CurrencyMaster"/> object if a matching currency is found; otherwise, <c>null</c>.</returns>
        /// <remarks>
        /// This method ensures that no duplicate currency conversion rates exist in the system.
        /// Only records with an id other than <paramref name="Id"/> whose currencies contain
        /// the provided <paramref name="FromCurrency"/> and <paramref name="ToCurrency"/> are returned.
        /// </remarks>
        public static CurrencyMaster IsCurrencyExist(int Id, string FromCurrency, string ToCurrency)
        {
            using (STPEntities kt = new STPEntities())
            {
                // Contains makes both tests substring matches, so a ToCurrency of "US" also
                // matches a row to "USD". SingleOrDefault throws InvalidOperationException if more
                // than one other row matches.
                return kt.CurrencyMaster.Where(c => c.FromCurrency.Contains(FromCurrency) && c.ToCurrency.Contains(ToCurrency) && c.Id != Id).SingleOrDefault();
            }
        }
        /// <summary>
        /// Stores the chosen currency CC, its rate from the home currency and its decimal digits in
        /// the session. Rates come from the in-memory ObvatoCurrencyMaster list rather than the
        /// database. Any exception, including one from a missing session or an unloaded list, is
        /// logged and the method returns without rethrowing.
        /// </summary>
        public static void setCurrentCurrencyByPass(string CC)
        {
            // Rate given to the fallback object below; 1 leaves amounts at their face value.
            int crate = 1;
            try
            {
                /**Session Object Not found Excepiton Handling*/
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                CurrencyMaster crObj = TalviNex.OBVATOStaticData.ObvatoCurrencyMaster.Where(c => c.FromCurrency == Currency && c.ToCurrency == CC).FirstOrDefault();
                // When no row converts from the home currency to CC, the session is pointed at the
                // home currency with rate 1.
                if (crObj == null)
                {
                    crObj = new CurrencyMaster();
                    crObj.ToCurrency = Currency;
                    crObj.Rate = crate;
                }
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.Currency.ToString(), crObj.ToCurrency);
                // The rate is stored as decimal text in the current culture's format, so readers
                // must parse it back the same way.
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.ExchangeRate.ToString(), crObj.Rate.ToString());
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.DecimalDigit.ToString(), crObj.DecimalDigit);
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in setCurrentCurrencyByPass " + CC + " CurrencyMasterBL", ex);
            }
        }
        /// <summary>
        /// Returns every row without tracking. On failure it logs and returns null, so callers must
        /// check for null.
        /// </summary>
        public static List<CurrencyMaster> GetCurrencyMasters()
        {
            try
            {
                using (STPEntities kt = new STPEntities())
                {
                    var data = kt.CurrencyMaster.AsNoTracking().ToList();
                    kt.Dispose();
                    return data;
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in GetCurrencyMasters CurrencyMasterBL", ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the multiplier from FromCurrency to the currency the caller works in, defaulting
        /// to 1. The target is the home currency unless B2B_MultiWallet_IsActive is 1 and the
        /// session holds a selected wallet, in which case it is that wallet's currency. With
        /// FromCurrency USD, wallet currency AED and a cached USD to AED row at 3.67, the result is
        /// 3.67; with no such row it is 1.
        /// </summary>
        public static decimal FetchConversionRateFromBaseCurrency(String FromCurrency)
        {
            try
            {
                decimal crate = 1;
                // Loads the shared static cache on first use, or when it is empty; later calls
                // reuse the same list.
                if (TalviNex.OBVATOStaticData.ObvatoCurrencyMaster == null || (TalviNex.OBVATOStaticData.ObvatoCurrencyMaster != null && TalviNex.OBVATOStaticData.ObvatoCurrencyMaster.Count() == 0))
                {
                    TalviNex.OBVATOStaticData.ObvatoCurrencyMaster = LoadCurrencyMaster();
                }
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;

                var wallet = ObbeMex.Shared.Value("B2B_MultiWallet_IsActive");
                // An empty setting counts as 0; a non-numeric value makes Convert.ToInt32 throw
                // FormatException, which the catch below logs and rethrows.
                int NewWallet = Convert.ToInt32(string.IsNullOrEmpty(wallet) ? "0" : wallet);
                if (NewWallet == 1)
                {
                    // Both the SelectedWalletId marker and the SelectedWallet JSON object must be
                    // in the session before the wallet currency replaces the home currency.
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SelectedWalletId.ToString()) != null)
                    {
                        if (STPSessionHelper.SessionHelper.GetObjectFromJson<WalletMaster>(STPSessionHelper.HttpContextHelper.Current.Session, TalviNex.En_Session.SelectedWallet.ToString()) != null)
                        {
                            WalletMaster wmaster = STPSessionHelper.SessionHelper.GetObjectFromJson<WalletMaster>(STPSessionHelper.HttpContextHelper.Current.Session, TalviNex.En_Session.SelectedWallet.ToString());
                            if (wmaster != null)
                            {
                                Currency = wmaster.Currency;
                            }
                        }
                    }

                }

                if (!string.IsNullOrEmpty(FromCurrency))
                {
                    // Contains runs in memory as a case-sensitive substring test on both codes,
                    // and FirstOrDefault takes the first hit in list order.
                    CurrencyMaster crObj = TalviNex.OBVATOStaticData.ObvatoCurrencyMaster.Where(c => c.FromCurrency.Contains(FromCurrency) && c.ToCurrency.Contains(Currency)).FirstOrDefault();
                    if (crObj != null)
                        crate = Convert.ToDecimal(crObj.Rate);
                }
                return crate;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchConversionRateFromBaseCurrency FromCurrency:" + FromCurrency + " CurrencyMasterBL", ex);
                throw;
            }

        }
        public static List<CurrencyMaster> FetchConversionRateFromBaseCurrencyNew()
        {
            try
            {
                // Returns a new list copied from the cache. It does not load the cache first, so
                // it relies on an earlier call having filled it.
                return TalviNex.OBVATOStaticData.ObvatoCurrencyMaster.ToList<CurrencyMaster>();
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchConversionRateFromBaseCurrencyNew CurrencyMasterBL", ex);
                throw;
            }

        }
        /// <summary>
        /// Full read used by FetchConversionRateFromBaseCurrency to fill the static cache.
        /// </summary>
        public static List<CurrencyMaster> LoadCurrencyMaster()
        {
            using (STPEntities kt = new STPEntities())
            {
                return kt.CurrencyMaster.ToList();
            }
        }
        /// <summary>
        /// Asks a supplier's web service for the rate from FromCurrency to the home currency
        /// instead of using stored rows. Only two supplier values are handled; any other Supplier
        /// string returns crate still empty.
        /// </summary>
        public static string FetchConversionRateFromWebServices(String FromCurrency, String Supplier)
        {
            try
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                string crate = string.Empty;
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                // Returns the rate as a string. Same currency gives "1"; an Aljazeera call that
                // yields no rate leaves an empty string; a BilletBank call that yields no rate
                // gives "0"; any error outside the inner try gives "1". Callers must handle all
                // three.
                if (Supplier == TalviNex.En_Provider.Aljazeera.ToString())
                {
                    if (FromCurrency != Currency)
                    {
                        // The response is JSON text. The rate is read from
                        // data.currencyCalculation.exchangeRate, and each level is checked for
                        // null before the code descends into it.
                        var alJazeeraResult = AljazeeraCommon.GetMethodGetResponse("CurrencyConverter", "", FromCurrency, Currency);
                        if (alJazeeraResult != null)
                        {
                            var jsonObject = JsonConvert.DeserializeObject<dynamic>(alJazeeraResult);
                            if (jsonObject["data"] != null)
                            {
                                if (jsonObject["data"]["currencyCalculation"] != null)
                                {
                                    // If exchangeRate itself is absent, the indexer gives null and
                                    // reading Value throws, which the outer catch turns into "1".
                                    if (!string.IsNullOrEmpty(jsonObject["data"]["currencyCalculation"]["exchangeRate"].Value.ToString()))
                                    {
                                        crate = jsonObject["data"]["currencyCalculation"]["exchangeRate"].Value.ToString();
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        crate = "1";
                    }
                }
                else if (Supplier == TalviNex.En_Provider.BilletBank.ToString())
                {
                    if (FromCurrency != Currency)
                    {
                        // Starts at "0" so a BilletBank response without a matching item is told
                        // apart from a same-currency "1".
                        crate = "0";
                        // Any failure in the call or the parse is swallowed here, so the result
                        // stays "0" instead of reaching the outer catch that returns "1".
                        try
                        {
                            // The response is SOAP XML text returned as a string.
                            var Result = BilletBank_GetCurrentXRate.BilletBank_GetCurrentXRateRQ(FromCurrency, Currency);
                            if (Result != null)
                            {
                                // XDocument.Parse throws on malformed or empty text, and the empty
                                // catch below keeps crate at "0".
                                var doc = XDocument.Parse(Result);

                                XNamespace env = "http://schemas.xmlsoap.org/soap/envelope/";
                                XNamespace ns = "http://tempuri.org/";
                                XNamespace ns1 = "http://schemas.datacontract.org/2004/07/Trevoo.WS.IO.Info";
                                XNamespace ns2 = "http://schemas.datacontract.org/2004/07/Trevoo.WS.Entities.Info";

                                if (!string.IsNullOrEmpty(Result))
                                {
                                    // Walks the fixed envelope path down to each rate item and
                                    // keeps only items whose BaseCurrency is the home currency and
                                    // whose QuoteCurrency is FromCurrency.
                                    foreach (var item in doc.Elements(env + "Envelope").Elements(env + "Body").Elements(ns + "GetCurrentXRateResponse").Elements(ns + "GetCurrentXRateResult").Elements(ns1 + "Publication").Elements(ns2 + "Items").Elements(ns2 + "T_XRate_Item")
                                 .Where(c => c.Element(ns2 + "BaseCurrency").Value.ToString() == Currency && c.Element(ns2 + "QuoteCurrency").Value.ToString() == FromCurrency))
                                    {
                                        // If several items match, the loop keeps the SellingRate
                                        // of the last one.
                                        crate = item.Element(ns2 + "SellingRate").Value.ToString();
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        crate = "1";
                    }
                }
                return crate;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchConversionRateFromWebServices FromCurrency: {FromCurrency} Supplier: {Supplier} CurrencyMasterBL", ex);
                // Any failure outside the inner BilletBank block yields "1", which prices at face
                // value rather than stopping the booking.
                return "1";
            }

        }
        public static List<Sp_GetCurrencyList_Result> GetCurrencyList()
        {
            using (STPEntities kt = new STPEntities())
            {
                // Returns all rows of the Sp_GetCurrencyList procedure.
                return kt.Sp_GetCurrencyList().ToList();
            }
        }
        public static CurrencyMaster GetCurrency(String FromCurrency, String ToCurrency)
        {
            try
            {
                using (STPEntities kt = new STPEntities())
                {
                    // Exact match on both codes. SingleOrDefault gives null for no row and throws
                    // if the pair is stored twice; that error is logged and rethrown.
                    CurrencyMaster crObj = kt.CurrencyMaster.Where(c => c.FromCurrency == FromCurrency && c.ToCurrency == ToCurrency).SingleOrDefault();
                    return crObj;
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in GetCurrency FromCurrency: {FromCurrency} ToCurrency: {ToCurrency} CurrencyMasterBL", ex);
                throw;
            }

        }
        /// <summary>
        /// Adds a row after upper-casing both codes, so "usd" is stored as "USD", and stamps the
        /// performer, creator, timestamps and client IP. Performedby keeps the supplied value when
        /// the signed-in name has no user record. No duplicate check happens here, and a null code
        /// makes ToUpper throw; errors are logged and rethrown.
        /// </summary>
        public static void Insert(CurrencyMaster objCurrency)
        {
            try
            {
                using (STPEntities kt = new STPEntities())
                {
                    var fetchUser = UsersBL.FetchUserByUserName(STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    if (fetchUser != null)
                    {
                        objCurrency.Performedby = fetchUser.UserId;
                    }
                    objCurrency.FromCurrency = objCurrency.FromCurrency.ToUpper();
                    objCurrency.ToCurrency = objCurrency.ToCurrency.ToUpper();
                    objCurrency.performeddate = DateTime.Now;
                    objCurrency.CreatedOn = DateTime.Now;
                    objCurrency.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    objCurrency.CreatedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    kt.CurrencyMaster.Add(objCurrency);
                    kt.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Insert CurrencyMasterBL", ex);
                throw;
            }
        }
        /// <summary>
        /// Loads the stored row with FetchById, attaches it to this context and copies only the
        /// editable fields onto it. Fields not copied, such as B2CDisplay and the creation stamps,
        /// keep their stored values. If no row has this Id, FetchById returns null and Attach
        /// throws; the error is logged and rethrown.
        /// </summary>
        public static void Edit(CurrencyMaster objCurrency)
        {
            using (STPEntities kt = new STPEntities())
            {
                try
                {
                    var fetchUser = UsersBL.FetchUserByUserName(STPSessionHelper.HttpContextHelper.Current.User.Identity.Name);
                    CurrencyMaster crmaster = FetchById(objCurrency.Id);
                    kt.CurrencyMaster.Attach(crmaster);
                    crmaster.FromCurrency = objCurrency.FromCurrency.ToUpper();
                    crmaster.ToCurrency = objCurrency.ToCurrency.ToUpper();
                    crmaster.Rate = objCurrency.Rate;
                    crmaster.Buffer = objCurrency.Buffer;
                    if (fetchUser != null)
                    {
                        crmaster.Performedby = fetchUser.UserId;
                    }
                    crmaster.performeddate = DateTime.Now;
                    crmaster.DecimalDigit = objCurrency.DecimalDigit;
                    crmaster.StopAutoSync = objCurrency.StopAutoSync;
                    crmaster.ModifiedOn = DateTime.Now;
                    crmaster.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    crmaster.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();

                    // Update marks the whole entity as modified, so every column is written back,
                    // including ones copied from the stored row unchanged.
                    kt.CurrencyMaster.Update(crmaster);
                    kt.SaveChanges();
                }
                catch (Exception ex)
                {
                    ZentaVik.Log.Error("Error in Edit CurrencyMasterBL", ex);
                    throw;
                }
            }
        }
        /// <summary>
        /// Projects the grid columns and passes the query to GridCommonSettings, which returns the
        /// rows to show and sets count.
        /// </summary>
        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(TalviNex.GridSettings grid)
        {
            using (STPEntities kt = new STPEntities())
            {
                var query = kt.CurrencyMaster.Select(Currency => new
                {
                    Currency.Id,
                    Currency.FromCurrency,
                    Currency.ToCurrency,
                    Currency.Rate,
                    Currency.Buffer,
                    Currency.DecimalDigit,
                    Currency.Performedby,
                    Currency.performeddate
                }).GridCommonSettings(grid, out var count);
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    TotalPageCount = (int)Math.Ceiling((double)count / (double)grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecordCount = count,
                    Rows = query.Select(host => new { host.Id, host.FromCurrency, host.ToCurrency, host.Rate, host.Buffer, host.DecimalDigit, Performedby = UsersBL.FetchUserByUserId(Convert.ToInt32(host.Performedby)) != null ? UsersBL.FetchUserByUserId(Convert.ToInt32(host.Performedby)).UserName : "", host.performeddate }).ToArray()
                });
            }
        }
        /// <summary>
        /// Does nothing when no row has this Id. Otherwise the row from FetchById is attached to a
        /// new context and removed, and the final SaveChanges issues the delete.
        /// </summary>
        public static void Delete(int Id)
        {
            CurrencyMaster crmaster = FetchById(Id);
            if (crmaster != null)
            {

                using (STPEntities kt = new STPEntities())
                {
                    crmaster.ModifiedOn = DateTime.Now;
                    crmaster.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    crmaster.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    kt.SaveChanges();
                    kt.CurrencyMaster.Attach(crmaster);
                    kt.CurrencyMaster.Remove(crmaster);
                    kt.SaveChanges();
                }
            }
        }
        public static void ChangeB2CDisplayActivationStatus(bool Status, int CId)
        {
            using (STPEntities kt = new STPEntities())
            {
                // Loads the row in this same context, so the changes below are tracked and the one
                // SaveChanges writes them. An unknown CId changes nothing.
                CurrencyMaster CurrencyMasterMaster = kt.CurrencyMaster.Where(cm => cm.Id == CId).SingleOrDefault();
                if (CurrencyMasterMaster != null)
                {
                    // Setting Status to false removes this target from
                    // FetchCustomerCurrencyListForB2C.
                    CurrencyMasterMaster.B2CDisplay = Status;
                    CurrencyMasterMaster.ModifiedOn = DateTime.Now;
                    CurrencyMasterMaster.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    CurrencyMasterMaster.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    kt.SaveChanges();
                }
            }
        }
        public static CurrencyMaster fetchCountryCurrencyRate(string ToCurrency)
        {
            using (STPEntities kt = new STPEntities())
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                // Looks up the rate row from the home currency to ToCurrency; null when the pair
                // is not stored.
                return kt.CurrencyMaster.Where(c => c.FromCurrency == Currency && c.ToCurrency == ToCurrency).FirstOrDefault();
            }
        }
        public static List<CurrencyMaster> FetchAllCurrencyByDefaultCurrency()
        {
            using (STPEntities kt = new STPEntities())
            {
                var Currency = ObbeMex.Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                    Currency = TalviNex.OBVATOStaticData.Currency_Default;
                // The reverse direction of the lookups above: every row that converts into the
                // home currency.
                return kt.CurrencyMaster.Where(c => c.ToCurrency == Currency).ToList();
            }
        }
    }
}
