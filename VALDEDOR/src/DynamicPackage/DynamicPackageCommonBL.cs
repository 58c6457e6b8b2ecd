/*
 * Static helpers for dynamic travel packages: they work out bookable departure dates, search
 * packages and enrich each result, pick a price variant from passenger counts, offer title
 * autocomplete, and gather attachment paths and service vouchers for bookings. Each method opens
 * its own STPEntities context in a using block and disposes it before returning, so no context is
 * shared across calls. SearchDynamicPackageList is the hub. It runs the stored procedure, maps the
 * rows with Mapster, then calls the date, service-detail and price helpers for every package.
 * FetchPackageNameList re-runs that search from the session model. Several methods catch
 * exceptions and return null or "fail" instead of throwing.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.DynamicPackage;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using Image = System.Drawing.Image;
using Mapster;
using VALDEDOR.CMS;

namespace VALDEDOR.DynamicPackage
{
    public static class DynamicPackageCommonBL
    {
        /// <summary>
        /// Expands each operation-day row's FromDate..ToDate range into single days and keeps only
        /// those whose DayOfWeek number (Sunday 0 to Saturday 6) appears in the comma-separated
        /// Days string. Each kept day is paired with an end date duration-1 days later. Any
        /// exception, including a null Days value, makes the whole method return null.
        /// </summary>
        public static List<PackageOperationsDateFilter> PackageOperationsDatesList(int PackageID, int duration)
        {
            try
            {
                List<Cms_PackageOperationDays> PackageOpearationDays = new List<Cms_PackageOperationDays>();

                using (STPEntities _context = new STPEntities())
                {
                    PackageOpearationDays = _context.Cms_PackageOperationDays.Where(x => x.PackageID == PackageID).ToList();
                }

                var Result = new List<PackageOperationsDateFilter>();

                foreach (var operation in PackageOpearationDays)
                {
                    DateTime startDate = Convert.ToDateTime(operation.FromDate);
                    DateTime endDate = Convert.ToDateTime(operation.ToDate);

                    // Example: FromDate Monday the 1st, ToDate Sunday the 7th, Days "1,3",
                    // duration 4 gives seven candidate days, keeps Monday and Wednesday, and
                    // yields 1st–4th and 3rd–6th. Days entries are compared without trimming, so "
                    // 3" does not match "3". If ToDate is two or more days before FromDate, the
                    // Range count goes negative and throws.
                    List<PackageOperationsDateFilter> dateList = Enumerable.Range(0, 1 + endDate.Subtract(startDate).Days)
                    .Select(offset => startDate.AddDays(offset))
                    .Where(date => operation.Days.Split(',').Contains(((int)date.DayOfWeek).ToString()))
                    .Select(date => new PackageOperationsDateFilter { FromDate = date, Todate = date.AddDays(duration - 1) })
                    .ToList();

                    // Keeps only departures strictly later than the current local time, so a date
                    // at midnight today is already excluded.
                    dateList = dateList.Where(x=> x.FromDate>DateTime.Now).ToList();

                    Result.AddRange(dateList);
                }

                return Result;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null if the procedure call itself fails. Per-package failures only drop that
        /// package.
        /// </summary>
        public static List<PackageResults> SearchDynamicPackageList(SearchPackageModel PackageSearch)
        {
            try
            {
                List<SP_SearchDynamicPackageResult> Packagelst = new List<SP_SearchDynamicPackageResult>();

                using (STPEntities _context = new STPEntities())
                {

                    // Blocks synchronously on the async procedure through .Result. The context is
                    // disposed before enrichment, so each helper below opens its own.
                    Packagelst = _context.Procedures.SP_SearchDynamicPackageAsync(PackageSearch.FromDestinationId,PackageSearch.ToDestinationId).Result.ToList();

                }

                var packageResults = new List<PackageResults>();

                packageResults = Packagelst.Adapt<List<PackageResults>>();

                // Walks backwards so that RemoveAt(i) never shifts an item not yet visited. A
                // throw while enriching a package removes it from the results: a non-numeric
                // NoOfDays, a null DestinationId, or an error rethrown by
                // PackageServiceDetailsList. The price and date helpers return null instead, which
                // leaves the package in place.
                for (int i = packageResults.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        var item = packageResults[i];
                        // NoOfDays is a string parsed as the trip length. For example, "5" gives
                        // each departure a Todate four days after its FromDate.
                        item.PackageOperationsDatesList = PackageOperationsDatesList(item.PackageId, int.Parse(item.NoOfDays));
                        item.PackageGallery = PackageGalleryBL.FetchPackageGallery(item.PackageId);
                        item.ServiceInformationList = PackageServiceDetailsList(item.PackageId);
                        item.PackagePriceVariants = FetchPackagePrice(PackageSearch, item);
                        item.DestinationName = new DestinationBAL().FetchDestinationById(item.DestinationId.Value);  

                    }
                    catch (Exception ex)
                    {
                        packageResults.RemoveAt(i);
                    }
                }

                return packageResults;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike its sibling helpers, this logs and rethrows. Inside SearchDynamicPackageList that
        /// removes the package from the results.
        /// </summary>
        public static List<Cms_PackageServiceDetail> PackageServiceDetailsList(int PackageID)
        {
            try
            {
                List<Cms_PackageServiceDetail> PackageOpearationhours = new List<Cms_PackageServiceDetail>();

                using (STPEntities _context = new STPEntities())
                {
                    PackageOpearationhours = _context.Cms_PackageServiceDetail.Where(p => p.PackageId == PackageID).ToList();
                }
                
                return PackageOpearationhours;

            }
            catch (Exception ex)
            {
                Log.Error($"Error in PackageServiceDetailsList packageid {PackageID}", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Totals adults and children over all requested rooms. For example, rooms (2 adults, 1
        /// child) and (1 adult, 0 children) give Adult 3, Child 1. Returns null on any exception,
        /// such as a null PackageRoom or a non-numeric AdultCount.
        /// </summary>
        public static PackagePriceVariants FetchPackagePrice(SearchPackageModel PackageSearch,PackageResults packageResults)
        {
            try
            {
                int Adult = PackageSearch.PackageRoom.Sum(x => x.NumberOfAdult);
                int Child = PackageSearch.PackageRoom.Sum(x => x.NumberOfChild);

                // Starts as an empty entity with the default id 0. When the package has no
                // variants, this placeholder fails the id check below and the base price is used.
                Cms_PackageVariant PriceVariants = new Cms_PackageVariant();

                PackagePriceVariants packagePriceVariants = new PackagePriceVariants();           

                using (STPEntities _context = new STPEntities())
                {
                    List<Cms_PackageVariant> packageVariantList  = _context.Cms_PackageVariant.Where(x=> x.PackageId == packageResults.PackageId).ToList();

                    if (packageVariantList!=null && packageVariantList.Count>0)
                    {
                        // First choice is a variant matching both counts exactly. Failing that,
                        // the first variant with the same adult count is taken, whatever its child
                        // count.
                        PriceVariants = packageVariantList.Where(x => Convert.ToInt32(x.AdultCount) == Adult && Convert.ToInt32(x.ChildCount) == Child).FirstOrDefault();

                        if(PriceVariants == null)
                        {
                            PriceVariants = packageVariantList.Where(x => Convert.ToInt32(x.AdultCount) == Adult).FirstOrDefault();
                            
                        }
                    }


                    // A variant whose PackageVariantId is 0 is treated the same as no match.
                    if (PriceVariants !=null && PriceVariants.PackageVariantId!=0)
                    {
                        packagePriceVariants.PriceVariantsID = PriceVariants.PackageVariantId;
                        packagePriceVariants.PriceVariantsName = PriceVariants.PackageVariantName;
                        packagePriceVariants.PackagePrice =  Convert.ToDecimal(PriceVariants.TotalPrice);
                    }
                    else
                    {
                        // The fallback is marked by id 0 and the fixed label "Package Price". Its
                        // price comes from the search row's PriceBaseCurrency.
                        packagePriceVariants.PriceVariantsID = 0;
                        packagePriceVariants.PriceVariantsName = "Package Price";
                        packagePriceVariants.PackagePrice = Convert.ToDecimal(packageResults.PriceBaseCurrency);
                    }
                }

                return packagePriceVariants;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
     
        /// <summary>
        /// Repeats the full search using the model stored in session, then filters its titles
        /// case-insensitively and without duplicates. When nothing matches, the result is a
        /// one-item list holding the localized no-match message. A null search result makes the
        /// Where throw, and the method returns null.
        /// </summary>
        public static JsonResult FetchPackageNameList(string searchtext)
        {
            System.Collections.Generic.List<string> lstcountryName = new List<string>();

            string NoMatchFoundMessage = Resources.GetResourceString("Common.AutoComplete.NoMatchFound", false, "All");

            var lstPackageResult = SearchDynamicPackageList(SessionHelper.GetObjectFromJson<SearchPackageModel>(En_Session.SearchPackageModel.ToString()));

            try
            {
                // result is a deferred query, so Count and each ToList below enumerate it again.
                var result = lstPackageResult.Where(c => c.PackageTitle != null && c.PackageTitle.ToLower().Contains(searchtext.ToLower())).Select(C => C.PackageTitle).Distinct();


                if (result.Count() == 0)
                {
                    lstcountryName.Add(NoMatchFoundMessage);
                }
                return new JsonResult(result.ToList().Count == 0 ? lstcountryName.ToList() : result.ToList());
            }
            catch (Exception ex)
            {
                return null;
            }
        }
       
        /// <summary>
        /// lstBookingID is a comma-separated list of booking ids. Duplicates are removed by string
        /// value before conversion. A non-numeric entry throws out of the method, since nothing
        /// here catches.
        /// </summary>
        public static List<string> FetchPackage_Attachment(string lstBookingID)
        {
            List<string> lstAttachment = new List<string>();

            var lstBID = lstBookingID.Split(',').ToList().Distinct().ToList();

            foreach (var item in lstBID)
            {
                int BID = Convert.ToInt32(item);

                using (STPEntities _context = new STPEntities())
                {
                    // Where returns a query object, not null, so only the count check that follows
                    // decides whether rows exist.
                    if (_context.BookPaxDetails.Where(x => x.BookingId == BID) != null)
                    {
                        if (_context.BookPaxDetails.Where(x => x.BookingId == BID).ToList().Count > 0)
                        {
                            var objlstbooking = _context.BookMaster.Where(c => c.BookingId == BID).SingleOrDefault();

                            for (int i = 0; i < _context.BookPaxDetails.Where(x => x.BookingId == BID).ToList().Count; i++)
                            {
                                var objlstbookpaxdetails = _context.BookPaxDetails.Where(x => x.BookingId == BID).ToList()[i];

                                // This first check tests FullName only against null, so an empty
                                // name still adds Visa_Attachment. The passport and extra checks
                                // require non-empty name and path.
                                if (objlstbookpaxdetails.FullName != null && objlstbookpaxdetails.Visa_Attachment != null)
                                {
                                    lstAttachment.Add(objlstbookpaxdetails.Visa_Attachment);
                                }
                                if (!string.IsNullOrEmpty(objlstbookpaxdetails.FullName) && !string.IsNullOrEmpty(objlstbookpaxdetails.Visa_AttachmentPassport))
                                {
                                    lstAttachment.Add(objlstbookpaxdetails.Visa_AttachmentPassport);
                                }
                                if (!string.IsNullOrEmpty(objlstbookpaxdetails.FullName) && !string.IsNullOrEmpty(objlstbookpaxdetails.Visa_AttchmentExtra1))
                                {
                                    lstAttachment.Add(objlstbookpaxdetails.Visa_AttchmentExtra1);
                                }

                            }
                        }
                    }
                }
            }
            return lstAttachment;
        }

        /// <summary>
        /// Returns an empty list, not null, when the booking has no vouchers.
        /// </summary>
        public static List<string> FetchServiceVourcherAttachment(int BookingId)
        {
            List<string> Attachment = new List<string>();

            var items = FetchPackageServiceVourcher(BookingId);

            if(items != null && items.Count() > 0)
            {
                Attachment = items.Select(a=> a.DocumentPath).ToList();
            }
            return Attachment;
        }

        /// <summary>
        /// Returns null rather than an empty list when the booking has no vouchers, so callers must
        /// check for null. Any and Where run as two separate queries.
        /// </summary>
        public static List<PackageServiceVourcher> FetchPackageServiceVourcher(int Bookingid)
        {
            using (STPEntities _context = new STPEntities())
            {
                if (_context.PackageServiceVourcher.Any(p => p.BookingId == Bookingid))
                {
                    return _context.PackageServiceVourcher.Where(p => p.BookingId == Bookingid).ToList();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The voucher is saved immediately. Database errors propagate to the caller.
        /// </summary>
        public static void InsertPackageServiceVourcher(PackageServiceVourcher PackageServiceVourcher)
        {
            using (STPEntities _context = new STPEntities())
            {
                _context.PackageServiceVourcher.Add(PackageServiceVourcher);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Attach then Remove marks the voucher deleted by its key, so the passed object must carry
        /// a valid PackVoucherId. Any failure returns "fail", including EF Core's concurrency
        /// exception when no row is deleted.
        /// </summary>
        public static string DeletePackageServiceVourcher(PackageServiceVourcher PackageServiceVourcher)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    _context.PackageServiceVourcher.Attach(PackageServiceVourcher);
                    _context.PackageServiceVourcher.Remove(PackageServiceVourcher);
                    _context.SaveChanges();
                }
                return "success";
            }
            catch (Exception ex)
            {
                return "fail";
            }
        }

        /// <summary>
        /// Returns null when no voucher has that id.
        /// </summary>
        public static PackageServiceVourcher FetchPackageServiceVourcherbyPackVoucherId(int PackVoucherId)
        {
            using (STPEntities _context = new STPEntities())
            {
              return _context.PackageServiceVourcher.Where(p => p.PackVoucherId == PackVoucherId).FirstOrDefault();
            }
        }

    }
}
