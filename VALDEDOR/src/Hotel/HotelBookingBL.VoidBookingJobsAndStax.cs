/*
 * Voids a hotel booking with its supplier. When the supplier reports success, it records the void
 * as a new reversing booking copied from the original, then tags the original guest rows with that
 * booking's id. VoidBookingJobs picks the supplier cancellation call from the booking's Supplier
 * and asks DOTW for its charge first. It spreads that charge evenly over the guests to derive
 * negative refund fares, VAT and totals. The new booking and guest rows are inserted in one
 * transaction, while the VoidedRefNo update runs through a separate context after the commit.
 * VoidHotelToStax hands a booking id and transaction number to CommonBL only when the back-office
 * provider setting is STFS.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Air;
using ObbeMex.Air.SelvoroAPISO;
using ObbeMex.Hotel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Returns "Success" after a successful supplier cancellation and local void record.
        /// Otherwise it returns the raw supplier reply, which stays empty when no supplier branch
        /// runs, or the exception message on any thrown error. IsPaymentDone only switches the new
        /// record's PaymentType to a refund payment.
        /// </summary>
        public static string VoidBookingJobs(int bookingId, bool IsPaymentDone = false)
        {
            // Divisor that turns VATRate, held as a percentage, into a fraction when VAT is
            // computed per guest.
            Int32 _vat = 100;
            string _supplierReferenceNo = string.Empty;
            try
            {
                string _voidResult = string.Empty;
                decimal _cancelBookingCharges = 0;
                bool IsBookingChanged = false;

                string bookingCode = string.Empty;
                string Supplier = string.Empty;
                decimal deadLineAmount = 0;
                using (STPEntities _dbContext = new STPEntities())
                {

                    BookMaster currentRecord = new BookMaster();
                    // Lookup failures are swallowed. If no guest row exists, the null dereference
                    // happens before Supplier is set, so Supplier stays empty, no cancellation
                    // branch runs and the method returns an empty string.
                    try
                    {
                        currentRecord = BookingBL.Fetch_By_BookingId(bookingId);
                        BookPaxDetails _Hotel_BookingRefNo = _dbContext.BookPaxDetails.Where(c => c.BookingId == currentRecord.BookingId).FirstOrDefault();
                        bookingCode = _Hotel_BookingRefNo.Hotel_BookingCode;
                        Supplier = currentRecord.Supplier;
                    }
                    catch (Exception ex)
                    {
                       
                    }

                    if (Supplier == OBVATOStaticData.TBOCode)
                    {
                        // A blank version setting falls back to 10, so only an explicit setting of
                        // 2 sends a TBO cancellation. A non-numeric setting makes Convert throw
                        // into the outer catch.
                        var _checkApi = System.Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TBOHotel_Version")) ? "10": ObbeMex.Shared.Value("TBOHotel_Version"));

                        if (_checkApi == 2) //WebAPI
                        {
                            _voidResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.TBOV2_CancelBooking(bookingCode, (int)currentRecord.SearchId);
                        }
                    }
                    else if (Supplier == OBVATOStaticData.HotelRack)
                    {
                        _voidResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.HotelRack_Cancellation(bookingCode, (int)currentRecord.SearchId);
                    }
                    else if (Supplier == OBVATOStaticData.Ibyta)
                    {
                        _voidResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.Ibyta_Cancellation(bookingCode, (int)currentRecord.SearchId);
                    }
                    else if (Supplier == OBVATOStaticData.DOTWCode)
                    {

                        // DOTW replies as status_value and the reply is split on '_'. The
                        // reference row matched on bookingCode supplies that same code back. With
                        // no match, the null dereference throws into the outer catch, and a reply
                        // without '_' makes index 1 throw too.
                        var _cancelChargeResponse = ObbeMex.Hotel.Hotel_ConfirmBookingWS.GetCancelBookingChargesDOTW(BookingBL.Get_BookingRefrenceNoBy_bookingId(bookingId).Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode, (int)currentRecord.SearchId).Split('_');
                        if (_cancelChargeResponse[0].ToString() == "successful")
                        {
                            _cancelBookingCharges = Convert.ToDecimal(_cancelChargeResponse[1].ToString());
                        }
                        else
                        {
                            // The DOTW error text is stored in the session under
                            // CustomErrorMessage, and the method then returns an empty reply.
                            HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.CustomErrorMessage.ToString(), ErrorHandling.CustomErrorMessage(En_ExceptionType.Error, MethodBase.GetCurrentMethod(), new Exception(_cancelChargeResponse[1].ToString()), En_Provider.STFS.ToString()));
                            // When DOTW fails to return charges, -1 marks the charge, and no
                            // cancellation is sent below.
                            _cancelBookingCharges = -1;
                        }
                        if (_cancelBookingCharges >= 0)
                        {
                            // The charge DOTW just returned is passed back with the cancellation
                            // request.
                            _voidResult = ObbeMex.Hotel.Hotel_ConfirmBookingWS.CancelBookingDOTW(bookingCode, _cancelBookingCharges, (int)currentRecord.SearchId);
                        }
                    }
                    // The match ignores case, so replies such as "Success" or "successful" both
                    // lead to the local void. Any other reply is returned unchanged and nothing is
                    // written.
                    if (_voidResult.ToLower().Contains("success"))
                    {
                        int UserId = 0;
                        decimal refundedInsuranceAmmount = 0;
                        var bookminfo = _dbContext.vw_LPODetailBookings.Where(b => b.TransNo == bookingId).FirstOrDefault();
                        // The reversing booking and its guest rows are saved together. If anything
                        // throws before Commit, the transaction is disposed uncommitted and
                        // neither is kept.
                        using (var _dbContextTransaction = _dbContext.Database.BeginTransaction())
                        {

                            // The record is fetched again and reused as the reversing booking. Its
                            // key is cleared so that Add inserts it as a new row rather than
                            // changing the original.
                            currentRecord = BookingBL.Fetch_By_BookingId(bookingId);
                            UserId = currentRecord.UserId == null ? 0 : currentRecord.UserId.Value;
                            var bookingIdfromBookMaster = currentRecord.BookingId;
                            var oldStaxTransactionNo = currentRecord.StaxTransactionNo;

                            List<BookPaxDetails> lstCurrentPaxRecord = BookingBL.FetchBooking_PaxDetails(currentRecord.BookingId);
                            if (deadLineAmount > 0)
                            {
                                _cancelBookingCharges = deadLineAmount;
                            }
                            decimal inputVAT = 0;

                            BookPaxDetails currentBookingPax = new BookPaxDetails();
                            currentBookingPax.Total = 0;

                            currentRecord.BookingId = 0;
                            if (IsPaymentDone)
                            {
                                currentRecord.PaymentType = En_PaymentType.Refund_Payment.ToString();
                            }

                            // PayLaterStatus is set to Refund on the reversing record whatever
                            // IsPaymentDone is.
                            currentRecord.PayLaterStatus = En_PayLater_Status.Refund.ToString();
                            // The charge share divides by every fetched guest, while the loop only
                            // visits rows whose BookingId equals bookingId. An empty list skips
                            // the loop, so no division by zero is reached.
                            var countPassenger = lstCurrentPaxRecord.Count;
                            bool heApplyInsuranceRefundOnDeleteBookPax = false;
                            foreach (var bookingPax in lstCurrentPaxRecord.Where(c => c.BookingId == bookingId))
                            {
                                // The refund fare is the guest's share of the cancellation charge
                                // minus the fare paid, plus UCCF_Payment. With a charge of 60 over
                                // 2 guests and a fare of 200, the share is 30, and the fare
                                // becomes 30 - 200 = -170 when UCCF_Payment is 0. The insurance
                                // terms add 0 here.
                                bookingPax.BaseFare = (((_cancelBookingCharges / countPassenger) - (bookingPax.BaseFare)) + (currentRecord.UCCF_Payment) + (refundedInsuranceAmmount)) + (heApplyInsuranceRefundOnDeleteBookPax ? -bookingPax.RefundInsurancePrice : 0);
                                currentBookingPax.BaseFare = (currentBookingPax.BaseFare ?? 0) + bookingPax.BaseFare;
                                // VAT is taken on this guest's refund fare alone. With a fare of
                                // -170 and VATRate 15, the guest gets (-170 * 15) / 100 = -25.5.
                                inputVAT = Convert.ToDecimal((bookingPax.BaseFare * (bookingPax.VATRate ?? 0)) / (_vat));
                                bookingPax.VATAmount = inputVAT;
                                currentBookingPax.inputVAT = inputVAT;

                                // Total follows the same formula on the guest's old Total, then
                                // adds the VAT just computed, so each guest total includes VAT.
                                // With a share of 30, an old total of 230 and VAT of -25.5, the
                                // total is 30 - 230 - 25.5 = -225.5.
                                bookingPax.Total = (((_cancelBookingCharges / countPassenger) - (bookingPax.Total)) + (currentRecord.UCCF_Payment) + (refundedInsuranceAmmount)) + (heApplyInsuranceRefundOnDeleteBookPax ? -bookingPax.RefundInsurancePrice : 0);

                                bookingPax.Total = bookingPax.Total + bookingPax.VATAmount;

                                bookingPax.VoidedBy = UserId;
                                if (heApplyInsuranceRefundOnDeleteBookPax)
                                {
                                    bookingPax.RefundInsurancePrice = 0;
                                }
                                currentBookingPax.PaxId = 0;
                                currentBookingPax.BookingId = 0;
                                currentBookingPax.Booking = currentRecord;
                                // Positive and negative guest totals add to the running sum, while
                                // a total of exactly zero replaces the sum with zero.
                                if (bookingPax.Total > 0)
                                {
                                    currentBookingPax.Total = currentBookingPax.Total + bookingPax.Total;
                                }
                                else if (bookingPax.Total < 0)
                                {
                                    currentBookingPax.Total = currentBookingPax.Total + bookingPax.Total;
                                }
                                else
                                {
                                    currentBookingPax.Total = bookingPax.Total;
                                }

                                // Fees and discounts are zeroed on the copy, so the reversing rows
                                // carry only fare, VAT and total.
                                bookingPax.ServiceFee = 0;
                                bookingPax.GrossServiceFee = 0;
                                bookingPax.AutoDiscount = 0;
                                bookingPax.ManualDiscount = 0;
                                bookingPax.MarkupFee = 0;
                                // Linking each guest to the reversing booking and clearing PaxId
                                // and BookingId makes Add insert a fresh row under the new
                                // booking. The foreign key is filled in when SaveChanges stores
                                // the booking.
                                bookingPax.Booking = currentRecord;
                                bookingPax.PaxId = 0;
                                bookingPax.BookingId = 0;
                                _dbContext.BookPaxDetails.Add(bookingPax);
                            }

                            currentRecord.ServiceFee = 0;
                            currentRecord.Remaining = 0;
                            currentRecord.InvoiceAmount = 0; 
                            currentRecord.GrossServiceFee = 0;
                            currentRecord.MarkupFee = 0;
                            currentRecord.AgencyFee = 0;
                            currentRecord.AutoDiscount = 0;
                            currentRecord.ManualDiscount = 0;
                            currentRecord.UserId = UserId;
                            currentRecord.BookDate = DateTime.Now;
                            currentRecord.TotalAmount = Convert.ToDecimal(currentBookingPax.BaseFare);
                            // NetAmount and InvoiceAmount take the sum of per-guest totals, which
                            // already include VAT.
                            currentRecord.NetAmount = Convert.ToDecimal(currentBookingPax.Total);

                            // SABRE bookings get a zero invoice amount, and every other supplier
                            // invoices the negative VAT-inclusive total.
                            if (Supplier == OBVATOStaticData.SABRECode)
                            {
                                currentRecord.InvoiceAmount = 0;
                            }
                            else
                            {
                                currentRecord.InvoiceAmount = Convert.ToDecimal(currentBookingPax.Total);
                            }
                            currentRecord.IssueDate = DateTime.Today.Date;

                            // When the booking carries an ApisoPublicToken, ExceptionOnVoid
                            // receives that token, the search id, the new BookDate, the summed
                            // base fare in TotalAmount and the currency. This happens before the
                            // save, so if it throws, nothing is saved.
                            if(currentRecord.ApisoPublicToken != null)
                            {
                                String _staxTransactionNo = "";
                                String _stCurrency = "";
                                DateTime _bookDate = currentRecord.BookDate;
                                _staxTransactionNo = currentRecord.ApisoPublicToken;
                                decimal _total = currentRecord.TotalAmount;
                                _stCurrency = currentRecord.Currency;

                                ApisoServices.ExceptionOnVoid(System.Convert.ToInt32(currentRecord.SearchId),_bookDate,_total, _staxTransactionNo,_stCurrency);
                            }

                            currentRecord.BookingId = 0;

                            _dbContext.BookMaster.Add(currentRecord);
                            // After SaveChanges, currentRecord.BookingId holds the generated id of
                            // the reversing booking, which the VoidedRefNo update below writes
                            // onto the original rows.
                            _dbContext.SaveChanges();

                            _dbContextTransaction.Commit();

                            // Reads the original booking's guest rows back to sum their totals and
                            // join their codes. The sum is kept as a positive amount rounded to 2
                            // places.
                            var lstBookingPax = BookingBL.Fetch_By_BookingID(bookingIdfromBookMaster);
                            decimal refundedAmmount = 0;
                            string realBookingCode = "";
                            foreach (var bookingPax in lstBookingPax.Where(c => c.BookingId == bookingIdfromBookMaster))
                            {
                                if (bookingPax.Total != null)
                                {
                                    refundedAmmount += Convert.ToDecimal(bookingPax.Total);
                                }
                                // The first guest contributes its Hotel_BookingCode and later
                                // guests their Hotel_BookingRefNo, each followed by a comma. A
                                // code HC1 followed by refs R2 and R3 gives "HC1,R2,R3" once the
                                // trailing comma is removed.
                                if (!string.IsNullOrEmpty(realBookingCode))
                                {
                                    realBookingCode += bookingPax.Hotel_BookingRefNo + ",";
                                }
                                else
                                {
                                    realBookingCode += bookingPax.Hotel_BookingCode + ",";
                                }
                            }
                            refundedAmmount = Math.Abs(refundedAmmount);
                            refundedAmmount = Math.Round(refundedAmmount, 2);
                            // With no guest rows the string is empty and Remove throws. The outer
                            // catch then returns the message, although the transaction has already
                            // committed.
                            realBookingCode = realBookingCode.Remove(realBookingCode.Length - 1);
                            using (STPEntities _dbContext1 = new STPEntities())
                            {
                                // DOTW and LOH voids mark only the rows with the cancelled
                                // Hotel_BookingCode, and other suppliers mark every guest row of
                                // the booking. Both updates run in a separate context after the
                                // commit, outside the transaction.
                                if ((Supplier == OBVATOStaticData.DOTWCode || Supplier == OBVATOStaticData.LOHCode) || IsBookingChanged)
                                {
                                    //Void Status for particular PNName
                                    _dbContext1.Database.ExecuteSqlRaw("Update BookPaxDetails SET VoidedRefNo = {0} Where bookingid = {1} AND Hotel_BookingCode = {2}", currentRecord.BookingId, bookingId, bookingCode);
                                    _dbContext1.SaveChanges();
                                }
                                else
                                {
                                    //Void Status for Multiple PNName
                                    _dbContext1.ExecuteStoreCommand("UPDATE BookPaxDetails SET VoidedRefNo=" + currentRecord.BookingId + " WHERE bookingId=" + bookingId);
                                    _dbContext1.SaveChanges();

                                }
                            }
                        }
                        // Once the local records are written, the supplier reply is replaced with
                        // a fixed "Success".
                        _voidResult = "Success";
                    }
                    _voidResult.ToLower().Contains("success");
                    return _voidResult;
                }
            }
            catch (Exception exp)
            {

                string result = "Booking Ref no. : " + _supplierReferenceNo
                            + (exp.InnerException == null ? exp.Message : exp.InnerException.Message.ToString());

                // Any thrown error, including one raised after the commit, is reported only
                // through its message.
                return exp.Message;
            }
        }

        /// <summary>
        /// Returns an empty string on every path that does not throw. Its only effect is the
        /// CommonBL call, made when the provider setting is STFS in any letter case and both the
        /// access code and export URL settings are non-null.
        /// </summary>
        public static string VoidHotelToStax(string BookingID, string VoidAmount, string HotelRefNo, string res, string staxtransactionno = "")
        {
            string AccessCode = ObbeMex.Shared.Value("BackOffice_AccessCode");

            string inProvider = ObbeMex.Shared.Value("BackOffice_Provider");
            string XMLExportURL = ObbeMex.Shared.Value("BackOffice_XMLExport_URL");
            string _XMLEXIMportURL = ObbeMex.Shared.Value("BackOffice_XMLExport_URL");

            if (inProvider.ToUpper() == "STFS")
            {
                if ((AccessCode != null) && (_XMLEXIMportURL != null))
                {
                    // A non-numeric BookingID makes Convert.ToInt32 throw, and nothing here
                    // catches it.
                    int bookingId = Convert.ToInt32(BookingID);
                    CommonBL.CheckIsNullOrEmpty(bookingId, staxtransactionno);
                }
            }
            return "";
        }
    }
}
