/*
 * Builds booking data for a booking module: it maps a booking's quality-check attributes to their
 * captured values, runs the multiple-payment stored procedure with a plain success flag, and
 * returns a filtered, paged JSON grid of bookings. Every method opens its own STPEntities context
 * in a using block and disposes it before returning, so calls share no state and need no set
 * order. The grid method loads every row the stored procedure returns into memory, then narrows
 * them with further in-memory filters, pages them, and projects each row into a flat JSON shape.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using System.Net;
using Newtonsoft.Json.Linq;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Returns a map from each attribute's GDSUdid to the caption value stored for the given
        /// booking; attributes with a null or empty GDSUdid are left out, and a booking with no
        /// matching rows gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> FetchQCAttribute_By_BookingID(int Bookingid)
        {
            using (STPEntities dbnew = new STPEntities())
            {
              // An inner join, so an attribute appears only when BookPaxQC has a row with the same
              // AttributeId for this booking; an attribute with several such rows gives one joined
              // row per match.
              var linqqu = from Q in dbnew.QCAttribute
                            join A in dbnew.BookPaxQC on Q.AttributeId equals A.AttributeId
                            where A.BookingId == Bookingid && (Q.GDSUdid != "" && Q.GDSUdid != null)
                            select new { Q, A };
                // ToList runs the query here, while the context is still open; only the key and
                // value columns are kept.
                var masterList = linqqu.Select(x => new { x.Q.GDSUdid, x.A.CaptionValue }).ToList();



                // ToDictionary throws ArgumentException if two joined rows share a GDSUdid, for
                // example two BookPaxQC rows for one attribute on the same booking.
                return masterList.ToDictionary(x => x.GDSUdid, x => x.CaptionValue);
            }
        }

      

        /// <summary>
        /// Passes the bookingIds string unchanged to the stored procedure. Any exception from
        /// creating the context or making the call is swallowed and turned into false, so the
        /// caller learns only whether it threw, not why.
        /// </summary>
        public static bool MultiplePayment(string bookingIds)
        {
            bool result = true;
            try
            {
                using (STPEntities entities = new())
                {
                    // The procedure's return value is discarded, so true means only that the call
                    // did not throw.
                    entities.Usp_Booking_Multiple_Payment(bookingIds);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        public static bool SinglePayment1(int id, decimal amount)
        {
            bool result = true;
            try
            {
                using (STPEntities entities = new ())
                {
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns one grid page of bookings plus paging totals. Date, user, package, destination
        /// and category filters, and MasterPNRNo, go to the stored procedure. Visa status,
        /// transaction type and VCC filters are applied afterwards in memory. Paging and sorting
        /// come from grid through GridCommonSettings.
        /// </summary>
        public static JsonResult FetchLPOBooking(GridSettings grid, DateTime? FromDate = null, DateTime? ToDate = null, string StatusMode = "",
          string VisaStatus = "", int Userid = 0, DateTime? TravelFromDate = null, DateTime? TravelToDate = null, DateTime? VisaFromDate = null,
          DateTime? VisaToDate = null, string TourType = "", string PackageName = "", int DestinationID = 0, int CategoryID = 0,
          string TransactionType = "All", long? MasterPNRNo = 0, bool IsVCCRecords = false, string VCCReferenceNo = "",DateTime? RefundableFromDate = null, DateTime? RefundableToDate = null)
        {
           // The filter lambdas below capture these copies. Nothing reassigns them, so they always
           // hold the argument values.
           var VisaStatus2 = VisaStatus;
            var MasterPNRNo2 = MasterPNRNo;
            var TransactionType2 = TransactionType;
            var VCCReferenceNo2 = VCCReferenceNo;

            // decimalFormat is the custom numeric format used for CurrencyWithAmount; an empty
            // setting falls back to two decimals. For example, symbol "$" and AmountinINR 1234.5
            // with "0.00" give "$1234.50".
            string decimalFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(decimalFormat))
            {
                decimalFormat = "0.00";
            }

            using (STPEntities dbnew = new STPEntities())
            {
                // .Result blocks until the async procedure finishes, and ToList loads every
                // matching row. Because of AsQueryable over this list, all later filters and the
                // paging run in memory, not in the database.
                var masterList = dbnew.Procedures.spGetBookingsAsync(Userid, StatusMode, FromDate, ToDate, VisaFromDate,
                    VisaToDate, TravelFromDate, TravelToDate, PackageName, TourType, DestinationID, CategoryID, RefundableFromDate, RefundableToDate, MasterPNRNo).Result.ToList();
           
                var queryableList = masterList.AsQueryable();

                // MasterPNRNo is also passed to the procedure. Here it is matched again in memory,
                // but only when it is neither null nor the default 0.
                if (MasterPNRNo2 != null && MasterPNRNo2 != 0)
                {
                    queryableList =queryableList.Where(x => (Int64?)x.MasterPNRNo != null && (Int64?)x.MasterPNRNo == MasterPNRNo2).AsQueryable();
              }

                if (!string.IsNullOrEmpty(VisaStatus2))
                {
                    // The choice of column is case-sensitive: only "Email sent" or "Email pending"
                    // exactly checks VisaEmailStatus. Any other value, such as "email sent", is
                    // compared against GDFRA_Status instead. The comparison itself ignores case,
                    // and it trims the input but not the column value.
                    if (VisaStatus2 == "Email sent" || VisaStatus2 == "Email pending")
                    {
                        queryableList = queryableList.Where(x => x.VisaEmailStatus != null && x.VisaEmailStatus.ToUpper() == VisaStatus2.ToUpper().Trim()).AsQueryable();
                    }
                    else
                    {
                        queryableList = queryableList.Where(x => x.GDFRA_Status != null && x.GDFRA_Status.ToUpper() == VisaStatus2.ToUpper().Trim()).AsQueryable();
                    }
                }

                if (!string.IsNullOrEmpty(TransactionType2))
                {
                    // "NotSyncBO" keeps rows with no StaxTransactionNo. "All" and an empty value
                    // apply no filter. Any other value must match Transactions, ignoring case.
                    if (TransactionType2 == "NotSyncBO")
                    {
                        queryableList = queryableList.Where(x => string.IsNullOrEmpty(x.StaxTransactionNo)).AsQueryable();
                    }
                    else if (TransactionType2 != "All")
                    {
                        queryableList = queryableList.Where(x => x.Transactions != null && x.Transactions.ToUpper() == TransactionType2.ToUpper().Trim()).AsQueryable();
                    }
                }
                // VCCReferenceNo has an effect only when IsVCCRecords is true. The first filter
                // keeps rows that have a VCC request id above zero and a non-empty reference.
                if (IsVCCRecords)
                {
                    queryableList = queryableList.Where(x => x.VCCRequestMasterId > 0 && !string.IsNullOrEmpty(x.VCCReferenceNo)).AsQueryable();
                    if (!string.IsNullOrEmpty(VCCReferenceNo2))
                    {
                        // Reference numbers are matched ignoring case through ToLower. ToLower
                        // never sees a null VCCReferenceNo here, because the previous filter
                        // already removed rows with an empty reference.
                        queryableList = queryableList.Where(x => x.VCCReferenceNo.ToLower() == VCCReferenceNo2.ToLower() && !string.IsNullOrEmpty(x.VCCReferenceNo)).AsQueryable();
                    }
                }

                int total;
                // GridCommonSettings returns the rows for the requested page and sets total to the
                // number of rows that passed every filter, counted before paging.
                var masterList1 = LinqExtensions.GridCommonSettings(queryableList, grid, out total);
                // TotalPages rounds up, so 45 rows at PageSize 20 give 3. In each row,
                // TotalBookings repeats that same total. detailredirecturl embeds BookingId, so
                // 512 gives "/BookingModule/BookingDetail?bookingid=512&rtype=view".
                // priceBreakUpURl, VoucherFromList, VoucherToList, FirstPaxName and
                // FirstPaxLastName are fixed empty strings, and IsHotelBooking, IsPaxFound and
                // CheckPendAmt are fixed false. RefundEligibleDate and PendingAmount1 repeat
                // RefundableDate and PendingAmount.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)total / (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Data = masterList1.Select(hkv => new
                    {
                        hkv.AdditionalEmail,
                        hkv.AgentRef,
                        hkv.AgentReferenceNo,
                        hkv.AdultCount,
                        hkv.Amount,
                        hkv.PendingAmount,
                        hkv.AmountinINR,
                        hkv.BookedOn,
                        hkv.BookingChanelId,
                        hkv.BookFor,
                        hkv.BookingId,
                        hkv.BookingMode,
                        hkv.BookingReference,
                        hkv.BookingType,
                        hkv.BookingValue,
                        hkv.BranchID,
                        hkv.CityName,
                        hkv.ChannelSource,
                        hkv.ChildCount,
                        hkv.CheckOut,
                        hkv.CheckIn,
                        hkv.ContactName,
                        hkv.Cancellationdate,
                        hkv.CurrencyID,
                        hkv.Currencysymbol,
                        hkv.CreditCardCharges,
                        hkv.CurrencyCode,
                        hkv.DMCBookingReference,
                        hkv.Email,
                        hkv.ExcludeCutoff,
                        hkv.ExchangeFromBase,
                        hkv.GroupTypeID,
                        hkv.InfantCount,
                        hkv.IsDeleted,
                        hkv.IsFlightIntegrated,
                        hkv.IsProduct,
                        hkv.LastPaymentDate,
                        hkv.MasterChannelId,
                        hkv.MasterPNRNo,
                        hkv.MappedApiCodes,
                        hkv.MarginMarkUpPercent,
                        hkv.NightCount,
                        hkv.OtherVCCCharges,
                        hkv.PackageID,
                        hkv.PackageName,
                        hkv.PackageType,
                        hkv.PayAmount,
                        hkv.PaymentDate,
                        hkv.PaymentMode,
                        hkv.PaymentReference,
                        hkv.RefundableDate,
                        hkv.RefundAmount,
                        hkv.RefundStatus,
                        hkv.Salutation,
                        hkv.SellingCurrency,
                        hkv.SellingExchangeRate,
                        hkv.ServiceTotalCharges_Foreign,
                        hkv.Status,
                        hkv.StaxTransactionNo,
                        hkv.Transactions,
                        hkv.Transfee,
                        hkv.VCCEmailInitiated,
                        hkv.VCCEmailStatus,
                        hkv.VCCFailedReason,
                        hkv.VCCInitiated,
                        hkv.VCCProvider,
                        hkv.VCCProviderNo,
                        hkv.VCCReaminingAmount,
                        hkv.VCCReceivedAmount,
                        hkv.VCCReferenceNo,
                        hkv.VCCRequestMasterId,
                        hkv.VCCStatus,
                        hkv.VCCSuccessRemarks,
                        hkv.VCCUtilizedAmount,
                        hkv.VisaEmailSentDate,
                        hkv.VisaEmailStatus,
                        hkv.VisaMarginMarkUpPercent,
                        hkv.VisaRate,
                        hkv.RefundableFromDate,
                        hkv.RefundableToDate,
                        hkv.VoucherFrom1Date,
                        hkv.VoucherFrom1Text,
                        hkv.VoucherFrom2Date,
                        hkv.VoucherFrom2Text,
                        hkv.VoucherFrom3Date,
                        hkv.VoucherFrom3Text,
                        hkv.VoucherTo1Date,
                        hkv.VoucherTo1Text,
                        hkv.VoucherTo2Date,
                        hkv.VoucherTo2Text,
                        hkv.VoucherTo3Date,
                        hkv.VoucherTo3Text,
                        hkv.HotelBalanceDue,
                        hkv.NightCountDestination,
                        hkv.NightCountLondon,
                        hkv.FirstTravelDate,
                        hkv.LastTravelDate,
                        hkv.FirstLogoutDate,
                        hkv.LastLoginDate,
                        hkv.IPAddress,
                        hkv.SignedOutDate,
                        hkv.MobileNumber,
                        hkv.UserLogoutNotesTypeID,
                        hkv.RepriceRequired,
                        hkv.RepriceMessageCode,
                        hkv.RepriceRequestMode,
                        hkv.UseSupplierMargin,
                        hkv.CancellationRemarks,
                        hkv.CancellationRemarksCode,
                        hkv.RepriceFareDiff,
                        hkv.APIPlatformCode,
                        hkv.APIPlatformResponse,
                        hkv.APIPlatformFopHandling,
                        hkv.APIPGFopHandling,
                        hkv.AvailSeat,
                        detailredirecturl = "/BookingModule/BookingDetail?bookingid=" + hkv.BookingId + "&rtype=view",
                        priceBreakUpURl = "",
                        IsOutBoundCall = grid.IsOutBoundCalls,
                        IsHotelBooking = false,
                        TotalBookings = total,
                        CurrencyWithAmount = hkv.Currencysymbol + "" + string.Format("{0:" + decimalFormat + "}", hkv.AmountinINR),
                        VoucherFromList = "",
                        VoucherToList = "",
                        CancellationRemarksList = hkv.CancellationRemarksList,
                        FirstPaxName="",
                        FirstPaxLastName = "",
                        IsPaxFound = false,
                        RefundEligibleDate = hkv.RefundableDate,
                        PendingAmount1 = hkv.PendingAmount,
                        CheckPendAmt = false


                    }).ToArray()
                });
            }
        }
        

    }
}
