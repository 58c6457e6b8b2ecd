/*
 * Reads and writes travel packages and their related rows for the CMS. Each method opens its own
 * STPEntities context, runs its query or update, and disposes the context before returning, so no
 * tracked entities carry over between calls. The read methods filter packages by visibility,
 * language, type, end date and the PackageFor audience, and often shuffle them. They then pass
 * each price through CommonFunctions.getPackagePrice; some overloads first resolve an exchange
 * rate and decimal format from Config and CurrencyMasterBL. The write methods stamp audit fields
 * from the current HTTP user and sync child rows against the lists carried by PackageMetadata. A
 * second group handles back-office cost records and builds JSON grid pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Web;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using VALDEDOR.Hotel;
using ZentaVik;
using STPSessionHelper;
using System.Data;
using ObbeMex;

namespace VALDEDOR.CMS
{
    /// <summary>
    /// The class declares no fields, so an instance holds no state. Callers can create one per use
    /// without sharing anything, and the static members need no instance at all.
    /// </summary>
    public class PackageBAL
    {
        /// <summary>
        /// Returns every CMS package, with no visibility, language or date filter. Rows are loaded
        /// in full before the context is disposed.
        /// </summary>
        public List<Cms_Package> SelectAll()
        {
            using (var ctx = new STPEntities())
            {
                // Rows whose PackageFor is null, "Both" or "CMS" count as CMS packages; any other
                // value is left out. The same three-way test recurs in most queries below.
                return ctx.Cms_Package.Where(x => x.PackageFor == null || x.PackageFor == "Both" || x.PackageFor == "CMS").ToList();
            }
        }
        /// <summary>
        /// Lists only published languages, sorted by LanguageId so their order is stable across
        /// calls.
        /// </summary>
        public List<Language> FetchLanguage()
        {
            using (var ctx = new STPEntities())
            {
                return ctx.Language.Where(c=>c.Published==true).OrderBy
                  (c => c.LanguageId).ToList();
            }
        }
        /// <summary>
        /// Returns up to Take featured, visible packages of one language and type, in random order.
        /// TypeId defaults to 1 when the caller omits it. Prices are converted with the default
        /// getPackagePrice overload, which takes no target currency.
        /// </summary>
        public List<vw_Packages_Dash> SelectTopVisiblePackages(int Take, int LanguageId, int TypeId = 1)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                     // Ordering by a fresh Guid gives a new order on each call, so Take picks a
                     // different subset each time. The DateTime.Now test drops a package once its
                     // EndDate moment has passed. For example, if EndDate is stored as midnight,
                     // the package is already excluded at 10:00 that day.
                     var packages = ctx.vw_Packages_Dash.Where(p => p.Visible == true && p.Featured == true && p.TypeId==TypeId && p.LanguageId == LanguageId && DateTime.Now <= p.EndDate).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        // Only rows that carry a base-currency price are converted. Rows where
                        // PriceBaseCurrency is null keep their stored Price text unchanged.
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    ctx.Dispose();
                    return packages;
                }
            }
            catch (Exception ex)
            {
                // The failing arguments are logged and then rethrown with throw;, which keeps the
                // original stack trace for the caller.
                Log.Error($"Error in SelectTopVisiblePackages LanguageId {LanguageId} TypeId {TypeId} and Take {Take}", ex);
               throw;
            }
        }
        /// <summary>
        /// Same as the typed SelectTopVisiblePackages, but without the TypeId filter, so featured
        /// packages of every type are mixed in the random pick.
        /// </summary>
        public List<vw_Packages_Dash> SelectTopAllVisiblePackages(int Take, int LanguageId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var packages = ctx.vw_Packages_Dash.Where(p => p.Visible == true && p.Featured == true && p.LanguageId == LanguageId && DateTime.Now <= p.EndDate).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    ctx.Dispose();
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopAllVisiblePackages LanguageId {LanguageId} and Take {Take}", ex);
               throw;
            }
        }

        /// <summary>
        /// Returns the amenity view rows for one language. No visibility or ordering filter is
        /// applied, so rows come back in the order the view returns them.
        /// </summary>
        public List<Vw_FetchPackageAmenities> FetchPackageAmenities(int LanguageId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // The language test runs in the query, so only rows for LanguageId are loaded.
                    var PackageAmenities = ctx.Vw_FetchPackageAmenities.Where(a => a.LanguageId == LanguageId).ToList();
                    for (int i = 0; i < PackageAmenities.Count; i++)
                    {
                        if (PackageAmenities[i].SmallIcon != null)
                        {
                            PackageAmenities[i].SmallIcon = PackageAmenities[i].SmallIcon.ToString();
                        }
                    }
                    return PackageAmenities;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchPackageAmenities LanguageId {LanguageId}",ex);
                throw;
            }
        }

        /// <summary>
        /// Picks up to Take featured activity packages, hard-wired to TypeId 2. Unlike the other
        /// featured queries it has no EndDate condition, so a package stays eligible after its end
        /// date as long as it remains visible and featured.
        /// </summary>
        public List<vw_Packages_Dash> SelectTopVisibleAcitivitesPackages(int Take, int LanguageId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var packages = ctx.vw_Packages_Dash.Where(p => p.Visible == true && p.Featured == true && p.LanguageId == LanguageId && p.TypeId == 2).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopVisibleAcitivitesPackages Take {Take} LanguageId {LanguageId}", ex);
                throw;
            }
        }

        /// <summary>
        /// Currency-aware version of the featured pick: prices are converted into ToCurrency with a
        /// rate and decimal format resolved once before the query. The method ignores package type
        /// and uses today's date, rather than the current time, for expiry.
        /// </summary>
        public List<vw_Packages_Dash> SelectTopVisiblePackages(int Take, int LanguageId, string ToCurrency)
        {
            try
            {
                using (var ctx = new STPEntities())
                {

                    // Stays null when no rate can be found. getPackagePrice then receives a null
                    // rate for every row.
                    decimal? ExchangeRate = null;
                    // Reads the decimal-digit format from Config. An empty or missing value falls
                    // back to "0", which is later replaced by the currency's own DecimalDigit when
                    // that is set.
                    string DDFormat = ctx.Config.Where(m => m.KeyName == "Currency_DecimalDigit_Format").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (DDFormat == "" || DDFormat == null)
                    {
                        DDFormat = "0";
                    }
                    // The default currency from Config is both the source currency and the
                    // fallback target. Only an empty ToCurrency is replaced by it; a null
                    // ToCurrency stays null and still passes the non-empty test below.
                    string FromCurreny = ctx.Config.Where(m => m.KeyName == "DefaultCurrency").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (ToCurrency == "")
                    {
                        ToCurrency = FromCurreny;
                    }
                    // When either code is empty, no lookup happens. For example, with no
                    // DefaultCurrency in Config and ToCurrency "", both are empty, ExchangeRate
                    // stays null and DDFormat stays at its Config value or "0".
                    if (FromCurreny != "" && ToCurrency != "")
                    {
                        CurrencyMaster exchangeRates = CurrencyMasterBL.GetCurrency(FromCurreny, ToCurrency);

                        // A missing currency pair leaves ExchangeRate null and keeps DDFormat. A
                        // found pair supplies the rate, and its DecimalDigit overrides the Config
                        // format only when it is non-empty.
                        if (exchangeRates != null)
                        {
                            ExchangeRate = exchangeRates.Rate;
                            if (!string.IsNullOrEmpty(exchangeRates.DecimalDigit))
                            {
                                DDFormat = exchangeRates.DecimalDigit;
                            }
                        }
                    }

                    // Comparing EndDate with today's date keeps a package through its last day. An
                    // EndDate at midnight of the current day still passes all day, whereas the
                    // DateTime.Now filter above would drop it.
                    var packages = ctx.vw_Packages_Dash.Where(p => p.Visible == true && p.Featured == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();

                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            // The same ToCurrency, rate and format are handed to every row, so all
                            // prices in the list share one currency and rounding rule.
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price, ToCurrency, ExchangeRate, DDFormat);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopVisiblePackages Take {Take} LanguageId {LanguageId} ToCurrency {ToCurrency}", ex);
                throw;
            }
        }
        /// <summary>
        /// Returns up to Take visible special packages of one language and type that have not
        /// passed today's date, in random order. It reads vw_Packages rather than the dashboard
        /// view.
        /// </summary>
        public List<vw_Packages> SelectTopSpecialPackages(int Take, int LanguageId, int TypeId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // Packages must be flagged SpecialPkg; the Featured flag plays no part here.
                    var packages = ctx.vw_Packages.Where(p => p.Visible == true && p.SpecialPkg == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date && p.TypeId==TypeId).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopVisiblePackages Take {Take} LanguageId {LanguageId} TypeId {TypeId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Returns every visible, unexpired special package for the language, in random order and
        /// with no Take limit, from the dashboard view and across all types.
        /// </summary>
        public List<vw_Packages_Dash> SelectTopSpecialPackages(int LanguageId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var packages = ctx.vw_Packages_Dash.Where(p => p.Visible == true && p.SpecialPkg == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date).OrderBy(x => Guid.NewGuid()).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopSpecialPackages LanguageId {LanguageId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the visible gallery images that belong to one category or package id. Images
        /// with a DisplayOrder come first, in that order, followed by those without one.
        /// </summary>
        public List<Cms_Gallery> FetchPackageGallery(int imagetypeid)
        {
            // The ImageType column is matched against the enum member's name as text, so renaming
            // that member would stop these rows from matching.
            var imagetype = TalviNex.En_GalleryType.Category_Or_Package.ToString();
            
            List<Cms_Gallery> gallery = new List<Cms_Gallery>();
            List<Cms_Gallery> galleryEmpty = new List<Cms_Gallery>();
            using (var ctx = new STPEntities())
            {
                // Only images with a DisplayOrder are loaded here, sorted ascending. For example,
                // orders 3, 1 and 2 come back as 1, 2, 3.
                gallery = ctx.Cms_Gallery.Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype && m.Visible == true && m.DisplayOrder != null).OrderBy(m=>m.DisplayOrder).ToList();
                // The second query loads the images without a DisplayOrder. Their OrderBy sorts on
                // null, so their order is whatever the database returns.
                galleryEmpty = ctx.Cms_Gallery.Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype && m.Visible == true && m.DisplayOrder == null).OrderBy(m => m.DisplayOrder).ToList();
                // Appending puts the unordered images after the ordered ones. A gallery with
                // orders 1 and 2 plus two unordered images returns four items, and the unordered
                // two come last.
                gallery.AddRange(galleryEmpty);
                return gallery;
            }
        }
        /// <summary>
        /// Returns the visible "Partners" banners for one language in DisplayOrder. Banners without
        /// a DisplayOrder are excluded rather than placed at the end.
        /// </summary>
        public List<Cms_Banner> SelectTopPartners(int LanguageId)
        {

            try
            {

                using (var ctx = new STPEntities())
                {
                    var partners = ctx.Cms_Banner.Where(p => p.Visible == true && p.LanguageId == LanguageId && p.BannerType == "Partners" && p.DisplayOrder != null).OrderBy(x => x.DisplayOrder).ToList();
                    return partners;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopPartners LanguageId {LanguageId}", ex);
                throw;
            }

        }
        /// <summary>
        /// Works like SelectTopPartners but selects banners whose BannerType is "News". Banners
        /// without a DisplayOrder are likewise left out.
        /// </summary>
        public List<Cms_Banner> SelectTopNews(int LanguageId)
        {

            try
            {

                using (var ctx = new STPEntities())
                {
                    var News = ctx.Cms_Banner.Where(p => p.Visible == true && p.LanguageId == LanguageId && p.BannerType == "News" && p.DisplayOrder != null).OrderBy(x => x.DisplayOrder).ToList();
                    return News;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectTopNews LanguageId {LanguageId}", ex);
                throw;
            }

        }

        /// <summary>
        /// Picks up to Take visible packages flagged ShowOnDestination for one language, unexpired
        /// by today's date, in random order. Featured and special flags play no part here.
        /// </summary>
        public List<vw_Packages> SelectLandmarkPackages(int Take, int LanguageId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var packages = ctx.vw_Packages.Where(p => p.Visible == true && p.ShowOnDestination == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date).OrderBy(x => Guid.NewGuid()).Take(Take).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectLandmarkPackages Take {Take} LanguageId {LanguageId}", ex);
                throw;
            }
        }


        /// <summary>
        /// Loads one package by id, together with its category and amenity link rows.
        /// SingleOrDefault returns null when no row matches and throws when more than one matches;
        /// either way the exception is logged and rethrown.
        /// </summary>
        public Cms_Package FetchById(int packageid)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var Packages = ctx.Cms_Package.Include("Cms_PackageCategory").Include("Cms_PackageAmenities").SingleOrDefault(c => c.PackageId == packageid);
                    return Packages;

                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById packageid {packageid}",ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the service rows of a package, or null instead of an empty list when there are
        /// none. Callers must check for null before iterating.
        /// </summary>
        public List<Cms_PackageServiceDetail> FetchPackageServiceDetailsByPackageID(int PackageID)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    // The Any check costs one extra round trip. It exists so that "no rows" can be
                    // reported as null rather than as an empty list.
                    if (ctx.Cms_PackageServiceDetail.Any(p => p.PackageId == PackageID))
                    {

                        return ctx.Cms_PackageServiceDetail.Where(p => p.PackageId == PackageID).ToList();
                    }
                    return null;

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the price variants of a package, or null when it has none, following the same
        /// two-query pattern as the service details.
        /// </summary>
        public List<Cms_PackageVariant> FetchPackageVariantByPackageID(int PackageID)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    if (ctx.Cms_PackageVariant.Any(p => p.PackageId == PackageID))
                    {

                        return ctx.Cms_PackageVariant.Where(p => p.PackageId == PackageID).ToList();
                    }
                    return null;

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the operation-day ranges of a package, or null when it has none. The filter uses
        /// the PackageID column, whose capitalisation differs from the other child tables.
        /// </summary>
        public List<Cms_PackageOperationDays> FetchPackageOperationDaysByPackageID(int PackageID)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    if (ctx.Cms_PackageOperationDays.Any(p => p.PackageID == PackageID))
                    {

                        return ctx.Cms_PackageOperationDays.Where(p => p.PackageID == PackageID).ToList();
                    }
                    return null;

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Finds a CMS package by exact title. Two CMS packages with the same title make
        /// SingleOrDefault throw, and that exception is logged and rethrown; no match returns null.
        /// </summary>
        public Cms_Package FetchByPackageTitle(string packageTitle)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var Packages = ctx.Cms_Package.Include("PackageCategories").SingleOrDefault(c => c.Title == packageTitle && (c.PackageFor == null || c.PackageFor == "Both" || c.PackageFor == "CMS"));
                    return Packages;

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchByPackageTitle packageTitle " + packageTitle, ex);
                throw;
            }
        }
        /// <summary>
        /// Finds one package by key name within a language and converts its price. Errors are
        /// logged but not rethrown, so the caller always gets a return value.
        /// </summary>
        public Cms_Package FetchByPackageKeyName(string packageKeyName,int LanguageId)
        {
            // The starting value matters only on failure. If the query throws, the caller receives
            // this blank package. If no row matches, SingleOrDefault has already replaced it with
            // null.
            Cms_Package Packages = new Cms_Package();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    Packages = ctx.Cms_Package.Include("Cms_PackageCategory").Include("Cms_Destination").SingleOrDefault(c => c.KeyName == packageKeyName && c.LanguageId == LanguageId);
                    // If getPackagePrice throws after the lookup, the caller still gets the loaded
                    // package with its unconverted Price, because the exception is swallowed
                    // below.
                    if (Packages != null)
                    {
                        Packages.Price = CommonFunctions.getPackagePrice(Packages.PriceBaseCurrency, Packages.Price);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, unlike most methods here, so the
                // caller cannot tell a failure from a blank result.
                Log.Error($"Error in FetchByPackageKeyName packageKeyName {packageKeyName} LanguageId {LanguageId}",ex);
            }
            return Packages;

        }
        /// <summary>
        /// Finds a package by key name in any language and converts both Price and StrikePrice. A
        /// key name shared across languages makes SingleOrDefault throw; that is logged and yields
        /// the blank package.
        /// </summary>
        public Cms_Package FetchByPackageKeyName(string packageKeyName)
        {
            Cms_Package Packages = new Cms_Package();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {

                    Packages = ctx.Cms_Package.Include("Cms_PackageCategory").Include("Destination").SingleOrDefault(c => c.KeyName == packageKeyName);
                    if (Packages != null)
                    {
                        // Price is copied before it is overwritten, because the strike-price
                        // conversion below needs the stored, unconverted text.
                        string PackagePrice = Packages.Price;
                        Packages.Price = CommonFunctions.getPackagePrice(Packages.PriceBaseCurrency, Packages.Price);
                        // StrikePrice is converted only when it parses as a decimal. The parsed
                        // strike price goes in the first argument, where the other calls pass
                        // PriceBaseCurrency, and the original Price text goes in the second.
                        // Non-numeric strike prices are left as they are.
                        if (!string.IsNullOrEmpty(Packages.StrikePrice) && decimal.TryParse(Packages.StrikePrice, out decimal pp))
                        {
                            Packages.StrikePrice = CommonFunctions.getPackagePrice(Convert.ToDecimal(Packages.StrikePrice), PackagePrice);
                        }
                    }
                }
            }
            catch ( Exception ex)
            {
                Log.Error("Error in FetchByPackageKeyName packageKeyName " + packageKeyName, ex);
            }
            return Packages;

        }

        /// <summary>
        /// Counts the package links of one category, and only when that category is visible; a
        /// hidden category yields 0. Every linked package is loaded before counting.
        /// </summary>
        public int CountPackageByCategory(int categoryid)
        {
            using (var ctx = new STPEntities())
            {
                List<Cms_Package> Packages = new List<Cms_Package>();
                Packages = (from m in ctx.Cms_PackageCategory.Include("Package").Include("Category") where m.Category.Visible == true && m.Category.CategoryId == categoryid select m.Package).ToList();
                return Packages.Count;

            }
        }

        /// <summary>
        /// Counts the packages linked to one amenity through Cms_PackageAmenities, whatever the
        /// package's visibility or language.
        /// </summary>
        public int CountPackageByAmenities(int id)
        {
            using (var ctx = new STPEntities())
            {
                List<Cms_Package> Packages = new List<Cms_Package>();
                Packages = (from m in ctx.Cms_PackageAmenities.Include("Package").Include("PAM") where m.PAM.PAMId == id select m.Package).ToList();
                return Packages.Count;

            }
        }
        /// <summary>
        /// Counts the CMS packages of a destination by loading them all, ignoring visibility,
        /// language and end date.
        /// </summary>
        public int CountPackageByDestination(int destinationid)
        {
            using (var ctx = new STPEntities())
            {
                List<Cms_Package> Packages = new List<Cms_Package>();
                Packages = ctx.Cms_Package.Where(p => p.DestinationId == destinationid && (p.PackageFor == null || p.PackageFor == "Both" || p.PackageFor == "CMS")).ToList();
                return Packages.Count;

            }
        }
        /// <summary>
        /// Runs the category stored procedure for a category and type, then keeps the rows in the
        /// requested language and converts their prices with the default overload.
        /// </summary>
        public List<sp_GetPackagesByCategory_Result> FetchAllPackagesByCategory(int categoryId, int LanguageId, int TypeId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // The language test is applied to the procedure's result rather than passed as
                    // a parameter, so the procedure returns rows for every language.
                    var Packages = ctx.sp_GetPackagesByCategory(categoryId, TypeId).Where
                    (m => m.LanguageId == LanguageId).ToList();
                    for (int i = 0; i < Packages.Count; i++)
                    {
                        if (Packages[i].PriceBaseCurrency != null)
                        {
                            Packages[i].Price = CommonFunctions.getPackagePrice(Packages[i].PriceBaseCurrency, Packages[i].Price);
                        }
                    }
                    return Packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchAllPackagesByCategory categoryId {categoryId} LanguageId {LanguageId} TypeId {TypeId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Currency-aware version of FetchAllPackagesByCategory. It resolves the default currency,
        /// rate and decimal format exactly as the featured-package currency overload does, then
        /// converts each row into ToCurrency.
        /// </summary>
        public List<sp_GetPackagesByCategory_Result> FetchAllPackagesByCategory(int categoryId, int LanguageId, int TypeId, string ToCurrency)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    decimal? ExchangeRate = null;
                    string DDFormat = ctx.Config.Where(m => m.KeyName == "Currency_DecimalDigit_Format").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (DDFormat == "" || DDFormat == null)
                    {
                        DDFormat = "0";
                    }
                    string FromCurreny = ctx.Config.Where(m => m.KeyName == "DefaultCurrency").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (ToCurrency == "")
                    {
                        ToCurrency = FromCurreny;
                    }
                    if (FromCurreny != "" && ToCurrency != "")
                    {
                        CurrencyMaster exchangeRates = CurrencyMasterBL.GetCurrency(FromCurreny, ToCurrency);

                        if (exchangeRates != null)
                        {
                            ExchangeRate = exchangeRates.Rate;
                            if (!string.IsNullOrEmpty(exchangeRates.DecimalDigit))
                            {
                                DDFormat = exchangeRates.DecimalDigit;
                            }
                        }
                    }

                    var Packages = ctx.sp_GetPackagesByCategory(categoryId, TypeId).Where
                    (m => m.LanguageId == LanguageId).ToList();

                    for (int i = 0; i < Packages.Count; i++)
                    {
                        if (Packages[i].PriceBaseCurrency != null)
                        {
                            Packages[i].Price = CommonFunctions.getPackagePrice(Packages[i].PriceBaseCurrency, Packages[i].Price, ToCurrency, ExchangeRate, DDFormat);
                        }
                    }
                    return Packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchAllPackagesByCategory categoryId {categoryId} LanguageId {LanguageId} TypeId {TypeId} ToCurrency {ToCurrency}", ex);
                throw;
            }
        }
        private static int getDecimalCount(double val)
        {
            int decimalCount = 0;

            while (Math.Round(val, decimalCount) != val)
            {
                decimalCount++;
            }

            return decimalCount;
        }
        /// <summary>
        /// Returns visible, unexpired CMS packages of one language and type, limited to one
        /// destination unless destinationid is 0, and converts their prices with the default
        /// overload.
        /// </summary>
        public List<Cms_Package> FetchAllPackageByDestination(int destinationid, int LanguageId, int TypeId)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    List<Cms_Package> Packages;
                    // A destinationid of 0 means every destination: the query simply drops the
                    // DestinationId condition and keeps all other filters.
                    if (destinationid == 0)
                    {
                        Packages = ctx.Cms_Package.Where(d => d.Visible == true && d.LanguageId == LanguageId && d.EndDate >= DateTime.Today.Date && d.TypeId == TypeId && (d.PackageFor == "CMS" || d.PackageFor == "Both" || d.PackageFor == null)).ToList();
                    }
                    else
                    {
                        Packages = ctx.Cms_Package.Where(p => p.DestinationId == destinationid && p.Visible == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date && p.TypeId == TypeId && (p.PackageFor == "CMS" || p.PackageFor == "Both" || p.PackageFor == null)).ToList();
                    }

                    for (int i = 0; i < Packages.Count; i++)
                    {
                        if (Packages[i].PriceBaseCurrency != null)
                        {
                            Packages[i].Price = CommonFunctions.getPackagePrice(Packages[i].PriceBaseCurrency, Packages[i].Price);
                        }
                    }
                    return Packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchAllPackageByDestination categoryId {destinationid} LanguageId {LanguageId} TypeId {TypeId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Currency-aware version of FetchAllPackageByDestination. It resolves the rate and format
        /// first, then treats destinationid 0 as "all destinations" just like the plain overload.
        /// </summary>
        public List<Cms_Package> FetchAllPackageByDestination(int destinationid, int LanguageId, int TypeId, string ToCurrency)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    decimal? ExchangeRate = null;
                    string DDFormat = ctx.Config.Where(m => m.KeyName == "Currency_DecimalDigit_Format").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (DDFormat == "" || DDFormat == null)
                    {
                        DDFormat = "0";
                    }
                    string FromCurreny = ctx.Config.Where(m => m.KeyName == "DefaultCurrency").Select(s => s.Val).FirstOrDefault() ?? "";
                    if (ToCurrency == "")
                    {
                        ToCurrency = FromCurreny;
                    }
                    if (FromCurreny != "" && ToCurrency != "")
                    {
                        CurrencyMaster exchangeRates = CurrencyMasterBL.GetCurrency(FromCurreny, ToCurrency);

                        if (exchangeRates != null)
                        {
                            ExchangeRate = exchangeRates.Rate;
                            if (!string.IsNullOrEmpty(exchangeRates.DecimalDigit))
                            {
                                DDFormat = exchangeRates.DecimalDigit;
                            }
                        }
                    }
                    List<Cms_Package> Packages;
                    if (destinationid == 0)
                    {
                        Packages = ctx.Cms_Package.Where(d => d.Visible == true && d.LanguageId == LanguageId && d.EndDate >= DateTime.Today.Date && d.TypeId == TypeId && (d.PackageFor == null || d.PackageFor == "Both" || d.PackageFor == "CMS")).ToList();
                    }
                    else
                    {
                        Packages = ctx.Cms_Package.Where(p => p.DestinationId == destinationid && p.Visible == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date && p.TypeId == TypeId && (p.PackageFor == null || p.PackageFor == "Both" || p.PackageFor == "CMS")).ToList();
                    }

                    for (int i = 0; i < Packages.Count; i++)
                    {
                        if (Packages[i].PriceBaseCurrency != null)
                        {
                            Packages[i].Price = CommonFunctions.getPackagePrice(Packages[i].PriceBaseCurrency, Packages[i].Price, ToCurrency, ExchangeRate, DDFormat);
                        }
                    }
                    return Packages;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchAllPackageByDestination categoryId {destinationid} LanguageId {LanguageId} TypeId {TypeId} ToCurrency {ToCurrency}", ex);
                throw;
            }
        }
        /// <summary>
        /// Inserts a new package and stamps who created it and when. The caller's object is tracked
        /// and saved by this context.
        /// </summary>
        public void Add(Cms_Package objpackage)
        {

            try
            {
                using (var ctx = new STPEntities())
                {
                    // The creator's name comes from the current HTTP request's user. Outside a
                    // request, or with no signed-in user, this line fails before anything is
                    // saved.
                    objpackage.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objpackage.CreatedOn = System.DateTime.Now;
                    ctx.Cms_Package.Add(objpackage);
                    ctx.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.PackageBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Same insert as Add, but returns the new PackageId. The id is read after SaveChanges,
        /// when the database has generated it and the context has copied it back into the object.
        /// </summary>
        public int AddPackage(Cms_Package objpackage)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    objpackage.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objpackage.CreatedOn = System.DateTime.Now;
                    ctx.Cms_Package.Add(objpackage);
                    ctx.SaveChanges();
                    return objpackage.PackageId;

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackage CMS.PackageBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Replaces a package's category links with objpackage.lstCategoryid. Removals and inserts
        /// are committed together by one SaveChanges.
        /// </summary>
        public void AddCategory(PackageMetadata objpackage)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // Existing links are removed first, so the incoming list replaces them
                    // completely. When the list is null, SaveChanges is never called, so
                    // the removals are discarded and the old links stay.
                    ctx.Cms_PackageCategory.Where(m => m.PackageId == objpackage.PackageId).ToList().ForEach(m => ctx.Remove(m));
                    if (objpackage.lstCategoryid != null)
                    {
                        // A non-null but empty list skips the inserts, yet SaveChanges below still
                        // commits the removals, so the package ends with no categories.
                        if (objpackage.lstCategoryid.Count > 0)
                        {
                            foreach (var categoryid in objpackage.lstCategoryid)
                            {
                                Cms_PackageCategory cat = new Cms_PackageCategory();
                                cat.CategoryId = categoryid;
                                cat.PackageId = objpackage.PackageId;
                                ctx.Cms_PackageCategory.Add(cat);
                            }
                        }

                        // Duplicate ids in the list produce duplicate link rows, or a key error if
                        // the table forbids them; the list is not de-duplicated first.
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddCategory CMS.PackageBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Replaces a package's amenity links with objpackage.lstPackageAmenitiesid, using the same
        /// remove-then-insert pattern and single save as AddCategory.
        /// </summary>
        public void AddPackageAmenities(PackageMetadata objpackage)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // Amenities use the same replace-all rule as categories: a null list
                    // leaves the existing links unchanged because nothing is saved.
                    ctx.Cms_PackageAmenities.Where(m => m.PackageId == objpackage.PackageId).ToList().ForEach(m => ctx.Remove(m));
                    if (objpackage.lstPackageAmenitiesid != null)
                    {
                        if (objpackage.lstPackageAmenitiesid.Count > 0)
                        {
                            foreach (var PackageAmenitiesid in objpackage.lstPackageAmenitiesid)
                            {
                                Cms_PackageAmenities PackageAmenities = new Cms_PackageAmenities();
                                PackageAmenities.PAMId = PackageAmenitiesid;
                                PackageAmenities.PackageId = objpackage.PackageId;
                                ctx.Cms_PackageAmenities.Add(PackageAmenities);
                            }
                        }

                        // An empty non-null list reaches this save with only removals pending,
                        // which clears every amenity of the package.
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackageAmenities CMS.PackageBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Syncs a package's service rows with the incoming list in one save. Rows matched by
        /// PackageServiceId are updated, unmatched incoming rows are inserted, and stored rows
        /// missing from the list are deleted.
        /// </summary>
        public void AddUpdatePackageServiceInfomation(PackageMetadata objpackage)
        {
            try
            {
                string TemplateName = string.Empty;
                // The three lookup lists are loaded up front, outside the context, so template
                // names can be resolved in memory for every incoming row.
                var manualSearchDetails = CommonSearchDetailsBL.lstActiveManualSearchDetails();
                var Hotel_Master = VALDEDOR.Hotel.HotelMasterBL.FetchAllActive();
                var Cms_Package_Service = VALDEDOR.PackageServicesBal.PackageServicesBL.FetchActivetedCms_Package_Service();
                using (var ctx = new STPEntities())
                {
                    // The stored rows are loaded once. This list drives both the update-or-insert
                    // decision and the deletion pass below.
                    var lstdbCms_PackageServiceDetail = ctx.Cms_PackageServiceDetail.Where(m => m.PackageId == objpackage.PackageId).ToList();
                    if (objpackage.lstCms_PackageServiceDetailModel != null && objpackage.lstCms_PackageServiceDetailModel.Count > 0)
                    {
                        foreach (var PackageServiceDetailModel in objpackage.lstCms_PackageServiceDetailModel)
                        {
                            var serviceType = PackageServiceDetailModel.ServiceType;
                            var templateId = PackageServiceDetailModel.TemplateId;
                            // The template id is looked up in a different source per service type:
                            // Flight uses manual search templates, Hotel uses the hotel master and
                            // Activities uses package services. Any other type triggers no lookup.
                            if (serviceType == "Flight")
                            {
                                if (manualSearchDetails != null && manualSearchDetails.Any(a => a.ManualSearchId == templateId))
                                {
                                    TemplateName = manualSearchDetails.Where(a => a.ManualSearchId == templateId).FirstOrDefault().TemplateName;
                                }
                            }
                            else if (serviceType == "Hotel")
                            {
                                if (Hotel_Master != null && Hotel_Master.Any(a => a.HotelId == templateId))
                                {
                                    TemplateName = Hotel_Master.Where(a => a.HotelId == templateId).FirstOrDefault().TemplateName;
                                }
                            }
                            else if (serviceType == "Activities")
                            {
                                if (Cms_Package_Service != null && Cms_Package_Service.Any(a => a.ServiceId == templateId))
                                {
                                    TemplateName = Cms_Package_Service.Where(a => a.ServiceId == templateId).FirstOrDefault().Name;
                                }
                            }
                            // An incoming row whose PackageServiceId matches a stored row updates
                            // that row in place. For example, with stored ids 1 and 2 and incoming
                            // ids 2 and 0, row 2 is updated and id 0 is treated as new.
                            if (lstdbCms_PackageServiceDetail.Any(c => c.PackageServiceId == PackageServiceDetailModel.PackageServiceId))
                            {
                                foreach (var db_Cms_PackageServiceDetail in lstdbCms_PackageServiceDetail.Where(c => c.PackageServiceId == PackageServiceDetailModel.PackageServiceId))
                                {
                                    db_Cms_PackageServiceDetail.ServiceType = PackageServiceDetailModel.ServiceType;
                                    db_Cms_PackageServiceDetail.ServiceDays = Convert.ToInt32(PackageServiceDetailModel.ServiceDays);
                                    db_Cms_PackageServiceDetail.TemplateId = Convert.ToInt32(PackageServiceDetailModel.TemplateId);
                                    db_Cms_PackageServiceDetail.TemplateName = TemplateName;
                                    db_Cms_PackageServiceDetail.TotalCost = Convert.ToDecimal(PackageServiceDetailModel.TotalCost);
                                    db_Cms_PackageServiceDetail.Nights = PackageServiceDetailModel.Nights;
                                    db_Cms_PackageServiceDetail.IsIncluded = Convert.ToBoolean(PackageServiceDetailModel.IsIncluded);
                                    ctx.Cms_PackageServiceDetail.Update(db_Cms_PackageServiceDetail);
                                }
                            }
                            else
                            {
                                // New rows take PackageId from objpackage, not from the incoming
                                // model. This ties every inserted row to the package being saved.
                                Cms_PackageServiceDetail newCms_PackageServiceDetail = new Cms_PackageServiceDetail();
                                newCms_PackageServiceDetail.PackageId = objpackage.PackageId;
                                newCms_PackageServiceDetail.PackageServiceId = PackageServiceDetailModel.PackageServiceId;
                                newCms_PackageServiceDetail.ServiceType = PackageServiceDetailModel.ServiceType;
                                newCms_PackageServiceDetail.ServiceDays = Convert.ToInt32(PackageServiceDetailModel.ServiceDays);
                                newCms_PackageServiceDetail.TemplateId = Convert.ToInt32(PackageServiceDetailModel.TemplateId);
                                newCms_PackageServiceDetail.TemplateName = TemplateName;
                                newCms_PackageServiceDetail.TotalCost = Convert.ToDecimal(PackageServiceDetailModel.TotalCost);
                                newCms_PackageServiceDetail.Nights = PackageServiceDetailModel.Nights;
                                newCms_PackageServiceDetail.IsIncluded = Convert.ToBoolean(PackageServiceDetailModel.IsIncluded);
                                ctx.Cms_PackageServiceDetail.Add(newCms_PackageServiceDetail);
                            }

                        }
                    }
                    // Stored rows absent from the incoming list are deleted. Continuing the
                    // example, row 1 is removed, so the package ends with row 2 and one new row. A
                    // null or empty list deletes every stored row.
                    if (lstdbCms_PackageServiceDetail != null && lstdbCms_PackageServiceDetail.Count() > 0)
                    {
                        foreach (var PackageServiceDetail in lstdbCms_PackageServiceDetail)
                        {
                            if (objpackage.lstCms_PackageServiceDetailModel == null || (objpackage.lstCms_PackageServiceDetailModel != null && (objpackage.lstCms_PackageServiceDetailModel.Count == 0 || !objpackage.lstCms_PackageServiceDetailModel.Any(p => p.PackageServiceId == PackageServiceDetail.PackageServiceId))))
                            {
                                ctx.Cms_PackageServiceDetail.Remove(PackageServiceDetail);
                            }
                        }
                    }
                    // All updates, inserts and deletes are committed together. A failure in any of
                    // them rolls back the whole sync, and the exception is logged and rethrown.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackageAmenities CMS.PackageBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Syncs a package's operation-day ranges with the incoming list by PackageOperationDaysId.
        /// Matches are updated, new ids are inserted and stored ranges missing from the list are
        /// removed, all in one save.
        /// </summary>
        public void AddUpdatePackageOperationDays(PackageMetadata objpackage)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // The stored ranges are read once and reused for matching and for the deletion
                    // pass.
                    var lstdbCms_PackageOperationDays = ctx.Cms_PackageOperationDays.Where(m => m.PackageID == objpackage.PackageId).ToList();
                    if (objpackage.lstCms_PackageOperationDaysModel != null && objpackage.lstCms_PackageOperationDaysModel.Count > 0)
                    {
                        foreach (var Cms_PackageOperationDaysModel in objpackage.lstCms_PackageOperationDaysModel)
                        {
                            // Each matched range is overwritten field by field, including its
                            // active flag, which comes from OperationDaysIsActive on the model.
                            if (lstdbCms_PackageOperationDays.Any(c => c.PackageOperationDaysId == Cms_PackageOperationDaysModel.PackageOperationDaysId))
                            {
                                foreach (var db_Cms_PackageOperationDays in lstdbCms_PackageOperationDays.Where(c => c.PackageOperationDaysId == Cms_PackageOperationDaysModel.PackageOperationDaysId))
                                {
                                    db_Cms_PackageOperationDays.FromDate = Convert.ToDateTime(Cms_PackageOperationDaysModel.FromDate);
                                    db_Cms_PackageOperationDays.ToDate = Convert.ToDateTime(Cms_PackageOperationDaysModel.ToDate);
                                    db_Cms_PackageOperationDays.Days = Cms_PackageOperationDaysModel.Days;
                                    db_Cms_PackageOperationDays.IsActive = Convert.ToBoolean(Cms_PackageOperationDaysModel.OperationDaysIsActive);
                                    ctx.Cms_PackageOperationDays.Update(db_Cms_PackageOperationDays);
                                }
                            }
                            else
                            {
                                Cms_PackageOperationDays newCms_PackageOperationDays = new Cms_PackageOperationDays();
                                newCms_PackageOperationDays.PackageID = objpackage.PackageId;
                                newCms_PackageOperationDays.FromDate = Convert.ToDateTime(Cms_PackageOperationDaysModel.FromDate);
                                newCms_PackageOperationDays.ToDate = Convert.ToDateTime(Cms_PackageOperationDaysModel.ToDate);
                                newCms_PackageOperationDays.Days = Cms_PackageOperationDaysModel.Days;
                                newCms_PackageOperationDays.IsActive = Convert.ToBoolean(Cms_PackageOperationDaysModel.OperationDaysIsActive);
                                ctx.Cms_PackageOperationDays.Add(newCms_PackageOperationDays);
                            }

                        }
                    }
                    if (lstdbCms_PackageOperationDays != null && lstdbCms_PackageOperationDays.Count() > 0)
                    {
                        foreach (var Cms_PackageOperationDays in lstdbCms_PackageOperationDays)
                        {
                            // A null or empty incoming list removes every stored range. Otherwise
                            // only ranges whose id no incoming item carries are removed.
                            if (objpackage.lstCms_PackageOperationDaysModel == null || (objpackage.lstCms_PackageOperationDaysModel != null && (objpackage.lstCms_PackageOperationDaysModel.Count == 0 || !objpackage.lstCms_PackageOperationDaysModel.Any(p => p.PackageOperationDaysId == Cms_PackageOperationDays.PackageOperationDaysId))))
                            {
                                ctx.Cms_PackageOperationDays.Remove(Cms_PackageOperationDays);
                            }
                        }
                    }
                    // One SaveChanges applies every change, so a failing date conversion earlier
                    // leaves the stored ranges untouched.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackageAmenities CMS.PackageBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Syncs a package's price variants with the incoming list by PackageVariantId, updating
        /// matches, inserting new ones and removing stored variants the list no longer contains.
        /// </summary>
        public void AddUpdatePackagePriceVariant(PackageMetadata objpackage)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    // Matching and deletion both use this single snapshot of the stored variants.
                    var lstdbCms_PackageVariant = ctx.Cms_PackageVariant.Where(m => m.PackageId == objpackage.PackageId).ToList();
                    if (objpackage.lstCms_PackageVariantModel != null && objpackage.lstCms_PackageVariantModel.Count > 0)
                    {
                        foreach (var Cms_PackageVariantModel in objpackage.lstCms_PackageVariantModel)
                        {
                            if (lstdbCms_PackageVariant.Any(c => c.PackageVariantId == Cms_PackageVariantModel.PackageVariantId))
                            {
                                foreach (var db_Cms_PackageVariant in lstdbCms_PackageVariant.Where(c => c.PackageVariantId == Cms_PackageVariantModel.PackageVariantId))
                                {
                                    db_Cms_PackageVariant.PackageVariantName = Cms_PackageVariantModel.PackageVariantName;
                                    db_Cms_PackageVariant.AdultCount = Convert.ToInt32(Cms_PackageVariantModel.AdultCount);
                                    db_Cms_PackageVariant.ChildCount = Convert.ToInt32(Cms_PackageVariantModel.ChildCount);
                                    db_Cms_PackageVariant.InfantCount = Convert.ToInt32(Cms_PackageVariantModel.InfantCount);
                                    db_Cms_PackageVariant.TotalPrice = Convert.ToDecimal(Cms_PackageVariantModel.TotalPrice);
                                    ctx.Cms_PackageVariant.Update(db_Cms_PackageVariant);
                                }
                            }
                            else
                            {
                                Cms_PackageVariant newCms_PackageVariant = new Cms_PackageVariant();
                                newCms_PackageVariant.PackageId = objpackage.PackageId;
                                newCms_PackageVariant.PackageVariantName = Cms_PackageVariantModel.PackageVariantName;
                                newCms_PackageVariant.AdultCount = Convert.ToInt32(Cms_PackageVariantModel.AdultCount);
                                newCms_PackageVariant.ChildCount = Convert.ToInt32(Cms_PackageVariantModel.ChildCount);
                                newCms_PackageVariant.InfantCount = Convert.ToInt32(Cms_PackageVariantModel.InfantCount);
                                newCms_PackageVariant.TotalPrice = Convert.ToDecimal(Cms_PackageVariantModel.TotalPrice);
                                ctx.Cms_PackageVariant.Add(newCms_PackageVariant);
                            }

                        }
                    }
                    if (lstdbCms_PackageVariant != null && lstdbCms_PackageVariant.Count() > 0)
                    {
                        foreach (var Cms_PackageVariant in lstdbCms_PackageVariant)
                        {
                            // As with the other syncs, a null or empty list removes every variant.
                            // For example, stored variants 5 and 6 with incoming 6 keep only 6.
                            if (objpackage.lstCms_PackageVariantModel == null || (objpackage.lstCms_PackageVariantModel != null && (objpackage.lstCms_PackageVariantModel.Count == 0 || !objpackage.lstCms_PackageVariantModel.Any(p => p.PackageVariantId == Cms_PackageVariant.PackageVariantId))))
                            {
                                ctx.Cms_PackageVariant.Remove(Cms_PackageVariant);
                            }
                        }
                    }
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackageAmenities CMS.PackageBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Saves changes to a package the caller has loaded or built. Update marks every property
        /// modified, so the object must carry all column values or they are overwritten in the
        /// database.
        /// </summary>
        public void Edit(Cms_Package objpackage)
        {

            try
            {
                using (var ctx = new STPEntities())
                {
                    // Attaching first lets the context track the detached object. The modified
                    // stamp is then set on the tracked instance before Update and SaveChanges.
                    ctx.Cms_Package.Attach(objpackage);
                    objpackage.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objpackage.ModifiedOn = System.DateTime.Now;
                    ctx.Cms_Package.Update(objpackage);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.PackageBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a package by id. Single throws when no package has that id; the exception is
        /// logged and rethrown, so nothing is removed.
        /// </summary>
        public void Delete(int packageid)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var package = ctx.Cms_Package.Single(c => c.PackageId == packageid);
                    ctx.Cms_Package.Remove(package);
                    ctx.SaveChanges();


                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete packageid {packageid} CMS.PackageBAL",ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one grid page of packages as JSON. GridCommonSettings applies the grid settings
        /// and fills totalRecords, and the page count is derived from that total.
        /// </summary>
        public JsonResult FetchPackageData(GridSettings grid)
        {
            using (var ctx = new STPEntities())
            {
                int totalRecords;
                // Sorting by PackageId first gives the grid a fixed base order before its own
                // settings are applied.
                var datarecords = ctx.vw_Cms_Package.OrderBy(c => c.PackageId).AsQueryable().GridCommonSettings(grid, out totalRecords);

                // The page count rounds up. For example, 45 records with PageSize 20 give 45 / 20
                // = 2.25, which becomes 3 pages. page repeats grid.PageIndex unchanged.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in datarecords
                            select new
                            {
                                // Ids become labels here. LanguageId 1 to 5 become English,
                                // Arabic, Chinese, Italian and Spanish, and any other value
                                // becomes Kurdish. TypeId 1 to 6 become the listed package kinds,
                                // and any other value becomes an empty string.
                                host.PackageId,
                                host.Title,
                                host.KeyName,
                                host.ShortDescription,
                                host.FieldDescription,
                                host.Visible,
                                host.SpecialPkg,
                                host.Featured,
                                host.ShowOnDestination,
                                host.MetaTitle,
                                host.MetaTag,
                                host.MetaDescription,
                                host.Tab1Name,
                                host.Tab1Description,
                                host.Tab1IsVisible,
                                host.CreatedBy,
                                host.CreatedOn,
                                LanguageId = host.LanguageId==1?"English":host.LanguageId==2?"Arabic":host.LanguageId==3?"Chinese":host.LanguageId==4?"Italian" : host.LanguageId == 5?"Spanish" : "Kurdish",
                                TypeId = host.TypeId.ToString().Equals("1") ? "Holiday Package" : host.TypeId.ToString().Equals("2") ? "Activities" : host.TypeId.ToString().Equals("3") ? "Hotel" : host.TypeId.ToString().Equals("4") ? "Transfer" : host.TypeId.ToString().Equals("5") ? "Visa" : host.TypeId.ToString().Equals("6") ? "Tour Package" : ""
                            }).ToArray()

                });

            }
        }
        /// <summary>
        /// Returns the id of the first destination with this exact title. Indexing [0] on an empty
        /// result throws ArgumentOutOfRangeException when no title matches.
        /// </summary>
        public int DestinationId(string destination)
        {
            using (var ctx = new STPEntities())
            {
                var destinationid = ctx.Cms_Destination.Where(p => p.Title == destination).ToList()[0].DestinationId;
                return destinationid;

            }
        }
        /// <summary>
        /// Resolves a destination from either a numeric id or a key name. Numeric text is matched
        /// on DestinationId, and other text on KeyName without regard to case.
        /// </summary>
        public int GetDestinationIdByKeyName(string KeyName)
        {
            using (var ctx = new STPEntities())
            {
                var lstdestination = new DestinationBAL().SelectDestination();
                int id = 0;
                // TryParse sets id to 0 when the text is not a number. For example, "12" looks up
                // destination 12, while "Beach-Trips" leaves id at 0.
                if (int.TryParse(KeyName, out id))
                {
                    lstdestination = ctx.Cms_Destination.Where(c => c.DestinationId == id).ToList();
                }
                else
                {
                    // Both sides are lower-cased so that a key name matches whatever letter case
                    // the URL or caller used.
                    lstdestination = ctx.Cms_Destination.Where(c => c.KeyName.ToLower() == KeyName.ToLower()).ToList();
                    // When no key name matches, the query falls back to DestinationId 0, the value
                    // TryParse left in id. That returns a destination only if one has id 0.
                    if (lstdestination.Count < 1)
                    {
                        lstdestination = ctx.Cms_Destination.Where(c => c.DestinationId == id).ToList();
                    }
                }

                // An empty list at this point, from an unmatched id or key name, throws
                // ArgumentOutOfRangeException instead of returning a default.
                int destinationid = lstdestination[0].DestinationId;
                return destinationid;

            }
        }
        /// <summary>
        /// Returns the id of the first category with this exact title. When none matches, indexing
        /// the empty list throws.
        /// </summary>
        public int CategoryId(string category)
        {
            using (var ctx = new STPEntities())
            {
                var categoryid = ctx.Cms_Category.Where(p => p.Title == category).ToList()[0].CategoryId;
                return categoryid;

            }
        }
        /// <summary>
        /// Resolves a category from a numeric id or a case-insensitive key name, with the same
        /// fallback to id 0 and the same throw on an empty result as GetDestinationIdByKeyName.
        /// </summary>
        public int GetCategoryIdByKeyName(string KeyName)
        {
            using (var ctx = new STPEntities())
            {
                var lstcategory = new CategoryBAL().SeletCategory();
                int id = 0;
                if (int.TryParse(KeyName, out id))
                {
                    lstcategory = ctx.Cms_Category.Where(c => c.CategoryId == id).ToList();
                }
                else
                {
                    lstcategory = ctx.Cms_Category.Where(c => c.KeyName.ToLower() == KeyName.ToLower()).ToList();
                    if (lstcategory.Count < 1)
                    {
                        lstcategory = ctx.Cms_Category.Where(c => c.CategoryId == id).ToList();
                    }
                }

                int categoryid = lstcategory[0].CategoryId;
                return categoryid;

            }
        }
        /// <summary>
        /// Returns the LanguageId of the first destination with this title, and throws when no
        /// title matches.
        /// </summary>
        public int Dest_LanguageId(string destination)
        {
            using (var ctx = new STPEntities())
            {
                var Dest_LanguageId = ctx.Cms_Destination.Where(p => p.Title == destination).ToList()[0].LanguageId;
                return Dest_LanguageId;

            }
        }

        /// <summary>
        /// Returns the LanguageId of the first category with this title, and throws when no title
        /// matches.
        /// </summary>
        public int Cat_LanguageId(string category)
        {
            using (var ctx = new STPEntities())
            {
                var Cat_LanguageId = ctx.Cms_Category.Where(p => p.Title == category).ToList()[0].LanguageId;
                return Cat_LanguageId;

            }
        }
        /// <summary>
        /// Returns the LanguageId of a destination by id, and throws when the id is unknown.
        /// </summary>
        public int Dest_LangId(int destinationid)
        {
            using (var ctx = new STPEntities())
            {
                var Dest_LanguageId = ctx.Cms_Destination.Where(p => p.DestinationId == destinationid).ToList()[0].LanguageId;
                return Dest_LanguageId;

            }
        }
        /// <summary>
        /// Returns the LanguageId of a category by id, and throws when the id is unknown.
        /// </summary>
        public int Cat_LangId(int categoryid)
        {
            using (var ctx = new STPEntities())
            {
                var Cat_LanguageId = ctx.Cms_Category.Where(p => p.CategoryId == categoryid).ToList()[0].LanguageId;
                return Cat_LanguageId;

            }
        }
        /// <summary>
        /// Returns the destination title of a visible package. It returns "" when the package is
        /// missing or hidden, or when its destination title is empty.
        /// </summary>
        public string GetDestinationPackage(int packageid)
        {
            using (var ctx = new STPEntities())
            {
                var packages = ctx.Cms_Package.Include("Destination").Where(m =>  m.PackageId == packageid && m.Visible == true).FirstOrDefault();
                if (packages != null && packages.Destination.Title != "")
                {
                    return packages.Destination.Title;
                }
                return ""; 
            }
        }
        /// <summary>
        /// Returns all visible CMS packages in every language and type. Errors are logged and
        /// rethrown.
        /// </summary>
        public static List<Cms_Package> FetchCmsPackage()
        {
            List<Cms_Package> lstPackage = new List<Cms_Package>();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    lstPackage = ctx.Cms_Package.Where(c => c.Visible == true && (c.PackageFor == null || c.PackageFor == "Both" || c.PackageFor == "CMS")).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCmsPackage CMS.PackageBAL", ex);
                throw;
            }
            return lstPackage;
        }
        /// <summary>
        /// Returns visible CMS packages of one type. Arabic ones have their titles marked so they
        /// can be told apart in a mixed-language list.
        /// </summary>
        public static List<Cms_Package> FetchCmsPackagebyTypeId(int typeid)
        {
            List<Cms_Package> lstPackage = new List<Cms_Package>();
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    lstPackage = ctx.Cms_Package.Where(c => c.Visible == true && c.TypeId == typeid && (c.PackageFor == null || c.PackageFor == "Both" || c.PackageFor == "CMS")).ToList();
                    if (lstPackage != null)
                    {
                        foreach (Cms_Package package in lstPackage)
                        {
                            // LanguageId 2 gets "(Arabic)" appended to Title. The change exists
                            // only in the returned objects, because the context is disposed
                            // without SaveChanges, so the database keeps the plain title.
                            if (package.LanguageId == 2)
                            {
                                package.Title = package.Title + "(Arabic)";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchCmsPackagebyTypeId typeid {typeid} CMS.PackageBAL", ex);
                throw;
            }
            return lstPackage;
        }

        /// <summary>
        /// Returns a visible package's title, or "" when the id is unknown or the package is
        /// hidden.
        /// </summary>
        public static string GetPackageName(int packageid)
        {
            using (var ctx = new STPEntities())
            {
                Cms_Package DestinationArea = ctx.Cms_Package.Where(m => m.PackageId == packageid && m.Visible == true).FirstOrDefault();
                if (DestinationArea != null)
                {
                    return DestinationArea.Title;
                }
                return "";
            }
        }
        /// <summary>
        /// Builds one grid page of daily quantities for a package between two dates. The dates
        /// arrive as text and Convert.ToDateTime parses them using the current culture.
        /// </summary>
        public JsonResult FetchAvilabelRoomQuantity(GridSettings grid, int PackageId, string FromDate, string ToDate)
        {
            using (var ctx = new STPEntities())
            {
                int totalRecords;

                // The procedure result is loaded into memory before the grid settings run, so
                // paging happens in memory. The OrderBy on Date then sorts only the rows of that
                // page.
                var datarecords = ctx.spGetAllDateByCms_Package_InOutMaster(PackageId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate)).ToList().AsQueryable().GridCommonSettings(grid, out totalRecords).OrderBy(c => c.Date);
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in datarecords
                            select new
                            {
                                host.Date,
                                host.Total,
                                host.AddedQty,
                                host.UsedQty
                            }).ToArray()

                });

            }
        }
        /// <summary>
        /// Searches packages by text in the current request's language and returns the matches
        /// ordered by category as JSON.
        /// </summary>
        public static JsonResult FetchAllPackages(string searchtext)
        {
            using (var ctx = new STPEntities())
            {
               // The language id from CommonBL is narrowed to short because the stored procedure
               // takes that type.
               return new JsonResult(ctx.Usp_Tour_SearchPackage(searchtext, (short)CommonBL.GetLanguageId()).OrderBy(c => c.category).ToList().ToList());
            }
        }
        /// <summary>
        /// Returns every visible CMS package, regardless of language, type or end date.
        /// </summary>
        public List<Cms_Package> FetchAllPackage()
        {
            using (var ctx = new STPEntities())
            {
                return ctx.Cms_Package.Where(p => p.Visible == true && (p.PackageFor == null || p.PackageFor == "Both" || p.PackageFor == "CMS")).ToList();
            }
        }
        /// <summary>
        /// Returns the visible, featured, unexpired packages that match one language, type,
        /// category and destination, in random order and without a limit, with prices converted by
        /// the default overload.
        /// </summary>
        public List<vw_PackageCategoryDestination> SelectPackagesByCategoryDestination(int LanguageId, int TypeId, int categoryId, int destinationid)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var packages = ctx.vw_PackageCategoryDestination.Where(p => p.Visible == true && p.Featured == true && p.LanguageId == LanguageId && p.EndDate >= DateTime.Today.Date && p.TypeId == TypeId && p.CategoryId == categoryId && p.DestinationId == destinationid).OrderBy(x => Guid.NewGuid()).ToList().Distinct().ToList();
                    for (int i = 0; i < packages.Count; i++)
                    {
                        if (packages[i].PriceBaseCurrency != null)
                        {
                            packages[i].Price = CommonFunctions.getPackagePrice(packages[i].PriceBaseCurrency, packages[i].Price);
                        }
                    }
                    return packages;
                }
            }
            catch (Exception ex )
            {
                Log.Error($"Error in SelectPackagesByCategoryDestination LanguageId {LanguageId} TypeId {TypeId} and destinationid {destinationid}", ex);
                throw;
            }
        }

        #region PackageBackOfficeMaster
        /// <summary>
        /// Looks up a back-office record by its own id. Both no match and any error yield null, so
        /// a caller cannot tell the two apart.
        /// </summary>
        public static PackageBackOfficeMaster FetchPackageBackOfficeMasterByID(int id)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var result = ctx.PackageBackOfficeMaster.Where

                    (x => x.PackageBackofficeID == id).FirstOrDefault();

                    return result;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the back-office record of a package. If a package has several records,
        /// FirstOrDefault returns whichever comes first; errors return null.
        /// </summary>
        public static PackageBackOfficeMaster FetchPackageBackOfficeMasterByPackageID(int id)
        {
            try
            {
                using (STPEntities ctx = new STPEntities())
                {
                    var result = ctx.PackageBackOfficeMaster.Where

                    (x => x.PackageID == id).FirstOrDefault();

                    return result;
                }
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Saves a detached back-office record and stamps the modifying user, time and client IP.
        /// There is no try block, so failures reach the caller.
        /// </summary>
        public static void UpdatePackageBackOfficeMaster(PackageBackOfficeMaster officeMaster)
        {
            using (STPEntities ctx = new STPEntities())
            {

                ctx.PackageBackOfficeMaster.Attach(officeMaster);
                officeMaster.ModifiedOn = DateTime.Now;
                officeMaster.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                // The client IP is taken from the current request through Utility. This method
                // therefore depends on running inside an HTTP request, as the user name line above
                // does.
                officeMaster.ModifiedIP = Utility.GetClientIPAddress();
                ctx.PackageBackOfficeMaster.Update(officeMaster);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes a back-office record by id. An unknown id is silently ignored, because the fetch
        /// returns null and no context is opened.
        /// </summary>
        public static void DeletePackageBackOfficeMaster(int ID)
        {
            var Obj = FetchPackageBackOfficeMasterByID(ID);

            if (Obj != null)
            {
                using (STPEntities ctx = new STPEntities())
                {

                    // The record was loaded by a context that is already disposed, so it is
                    // attached here before Remove; otherwise this context would not track it.
                    ctx.PackageBackOfficeMaster.Attach(Obj);
                    ctx.PackageBackOfficeMaster.Remove(Obj);
                    ctx.SaveChanges();
                }
            }
        }


        /// <summary>
        /// Inserts a back-office record with creator, time and client IP stamps. Failures are
        /// logged and swallowed, so the caller does not learn whether the insert happened.
        /// </summary>
        public static void AddPackageBackOfficeMaster(PackageBackOfficeMaster Obj)
        {
            try
            {
                Obj.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                Obj.CreatedOn = System.DateTime.Now;
                Obj.CreatedIP = Utility.GetClientIPAddress();
                using (STPEntities ctx = new STPEntities())
                {
                    ctx.PackageBackOfficeMaster.Add(Obj);
                    ctx.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddPackageBackOfficeMaster CMS.PackageBAL", ex);

            }
        }
        #endregion
        /// <summary>
        /// Builds one grid page of back-office records as JSON, computing the page count the same
        /// way as FetchPackageData.
        /// </summary>
        public static JsonResult FetchPackageBackOfficeMasterData(GridSettings grid)
        {
            using (var ctx = new STPEntities())
            {
                int totalRecords;
                var datarecords = (ctx.PackageBackOfficeMaster.AsQueryable()).GridCommonSettings(grid, out totalRecords);

                // For rows with a SupplierID, the supplier name is looked up through
                // fetchSupplierByid, one query per row. Rows without a supplier get an empty name.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in datarecords
                            select new
                            {
                                host.PackageBackofficeID,
                                host.PackageID,
                                host.PackageTypeID,
                                SupplierName = host.SupplierID.HasValue ? fetchSupplierByid(host.SupplierID.Value).SupplierName : "",
                                host.Package_ItemID,
                                host.Cost,
                                host.Price,
                                host.Vat_rate,
                                host.CreatedBy,
                                host.CreatedOn,
                                host.CreatedIP,
                                host.ModifiedBy,
                                host.ModifiedOn,
                                host.ModifiedIP
                            }).ToArray()

                });

            }
        }

        /// <summary>
        /// Returns CMS packages of one type whatever their visibility, unlike
        /// FetchCmsPackagebyTypeId, and without the Arabic title mark. Any error returns null.
        /// </summary>
        public static List<Cms_Package> fetchPackagebyTypeID(int typeid)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    return ctx.Cms_Package.Where

                    (x => x.TypeId == typeid && (x.PackageFor == null || x.PackageFor == "Both" || x.PackageFor == "CMS")).ToList();


                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads one supplier by id. It returns null both when none matches and when the query
        /// fails.
        /// </summary>
        public static MELTAFEN.Models.Supplier fetchSupplierByid(int supplierid)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    return ctx.Supplier.Where

                    (x => x.SupplierId == supplierid).FirstOrDefault();


                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Flat export shape for one passenger's package cost. The supplier fields hold the
        /// supplier's back-office codes, not its database id.
        /// </summary>
        public class PackageBackOfficeData
        {
            public string SupplierID { get; set; }
            public string SupplierType { get; set; }
            public decimal TotalCost { get; set; }
            public string Package_ItemID { get; set; }
            public decimal? Package_VatRate { get; set; }
        }

        /// <summary>
        /// Builds the back-office export figures for one passenger. When the passenger has no
        /// package, the returned object keeps its defaults, with TotalCost 0 and null strings.
        /// </summary>
        public static PackageBackOfficeData FetchPackageBackOfficeExportData(int _Paxid)
        {
            try
            {
                PackageBackOfficeData PackageBackOfficeData = new PackageBackOfficeData();
                using (var ctx = new STPEntities())
                {
                    var paxDetails = BookingBL.FetchPaxDetailsByPaxId(_Paxid);
                    PackageBackOfficeMaster packageBackOfficeMaster = new PackageBackOfficeMaster();
                    // Only a passenger with a non-zero PackageId gets cost data; a null or 0
                    // PackageId skips the whole block.
                    if (paxDetails.PackageId != null && paxDetails.PackageId != 0 )
                    {
                        decimal _PackageCost;
                       
                        packageBackOfficeMaster = FetchPackageBackOfficeMasterByPackageID((int)paxDetails.PackageId);
                        // A missing or zero quantity counts as one unit, so the cost is never
                        // multiplied away to nothing. The default is written onto the loaded
                        // paxDetails object.
                        if (paxDetails.Quantity == null || paxDetails.Quantity == 0)
                        {
                            paxDetails.Quantity = 1;
                        }
                        _PackageCost = Convert.ToDecimal(packageBackOfficeMaster.Cost);
                        PackageBackOfficeData.Package_ItemID = packageBackOfficeMaster.Package_ItemID;
                        PackageBackOfficeData.SupplierID = fetchSupplierByid((int)packageBackOfficeMaster.SupplierID).BackOfficeId;
                        PackageBackOfficeData.SupplierType = fetchSupplierByid((int)packageBackOfficeMaster.SupplierID).BackOfficeType;
                        PackageBackOfficeData.Package_VatRate = packageBackOfficeMaster.Vat_rate;
                        // The total is the unit cost times the quantity. For example, a cost of
                        // 150 with a quantity of 0 gives 150 × 1 = 150, and with a quantity of 3
                        // gives 450.
                        PackageBackOfficeData.TotalCost = (_PackageCost) * (int)paxDetails.Quantity;

                    }
                }
                return PackageBackOfficeData;
            }
            catch
            {
                // Any exception, such as a passenger or package with no back-office record or
                // supplier, ends in null rather than a partial result.
                return null;
            }
        }

    }
}
