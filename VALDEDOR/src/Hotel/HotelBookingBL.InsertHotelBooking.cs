/*
 * Saves a hotel booking described by session state into the database and then runs the work that
 * depends on the new booking id. InsertHotelBooking reads the search request, the room result, the
 * guest form and the user data from session JSON. It fills one BookMaster row and inserts it to
 * obtain its BookingId. It then adds one priced BookPaxDetails row per room and
 * BookTROtherPaxDetails rows for the other guests, and commits both saves in one transaction.
 * After the commit it stores QC answers, marks the search and quote booked, and refreshes several
 * session keys. It may also push the booking to a back office and add it to the itinerary or trip
 * planner carts. ConfirmOrdering in this partial class calls it with true and notifies only when
 * it returns true.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using VALDEDOR.BackOffice;
using VALDEDOR.Quotation;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using CreditCard = TalviNex.SabreWebservices.CreditCard;
using TripPlanner = TalviNex.TripPlanner;
using ItineraryCart = TalviNex.ItineraryCart;
using TripBasket = TalviNex.TripBasket;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;




namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Stores the confirmed hotel booking described by the session objects. It returns true
        /// once the booking is committed, even when a later step throws and the outer catch logs
        /// it; an exception before the commit is logged and returns false.
        /// </summary>
        public static bool InsertHotelBooking(bool PaymentSuccess)
        {
            
            // objHSrh is read outside the try because the outer catch uses it to build the log
            // message. It is changed below and written back to the session once the booking is
            // committed.
            Hotel_Search_RQ objHSrh = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
            // This is a second, independent copy deserialized from the same session key. It is
            // used only for CurrentServiceCode when narrowing the room result below, and changes
            // to objHSrh do not reach it.
            Hotel_Search_RQ objHotel_Search_RQBook = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
            // The room result supplies the hotel name, address, chain, phone and category, and its
            // RoomList count drives the agency fee, the sub-agent fee split and Hotel_TotalRooms.
            // When Giata is active, a null value is dereferenced in the narrowing check before the
            // try, so the exception goes to the caller instead of the catch below. Otherwise its
            // first use is inside the try.
            Hotel_RoomDetail_Result objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.RoomDetail.ToString());
            // A setting that reads as an empty string counts as 0. A null setting also gives 0,
            // because Convert.ToInt32 returns 0 for a null string. Any other text must parse as an
            // integer, or the conversion throws here, outside the try, and the exception reaches
            // the caller.
            var NFC_DisplayOption = Convert.ToInt32(ObbeMex.Shared.Value("Giata_IsActive") == "" ? "0" : ObbeMex.Shared.Value("Giata_IsActive"));
            // This is read the same way as the Giata flag. It matters only in the narrowing
            // condition below, and only for group types other than TAC, TAM and WLK.
            var IsDisplayRowWiseRoom = Convert.ToInt32(ObbeMex.Shared.Value("Giata_IsDisplayRowWiseRoom") == "" ? "0" : ObbeMex.Shared.Value("Giata_IsDisplayRowWiseRoom"));

            // The login group is read before the try and used only by the narrowing branch here.
            // The access-currency and order-number sections below read the same session key again
            // into their own variable.
            UserGroup objLoginUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginUserGroupDetail.ToString());
            // With Giata active and several supplier results merged, the detail used from here on
            // is narrowed to the one whose ServiceType matches the current service code. Later
            // steps read HotelDetail and RoomList from that single result.
            if (NFC_DisplayOption == 1 && objHotel_RoomDetail_Result.hotel_RoomDetail_Results != null && objHotel_RoomDetail_Result.hotel_RoomDetail_Results.Count > 1)
            {
                // The narrowing applies to TAC and TAM groups always. It applies to any other
                // group except WLK only when row-wise room display is switched on.
                if ((objLoginUserGroup.GroupType == "TAC" || objLoginUserGroup.GroupType == "TAM" || (objLoginUserGroup.GroupType != "WLK" && IsDisplayRowWiseRoom == 1)))
                {
                    // FirstOrDefault gives null when no merged result has a matching ServiceType.
                    // The next use of the result, inside the try and before any save, then throws,
                    // so the booking is logged and false is returned. The second search copy is
                    // used so that this match sees the session value as it was read.
                    objHotel_RoomDetail_Result = objHotel_RoomDetail_Result.hotel_RoomDetail_Results.Where(c => c.HotelDetail.ServiceType == objHotel_Search_RQBook.CurrentServiceCode).FirstOrDefault();
                }
            }

            // Everything inside this try that throws is logged by the catch at the end, which
            // returns whether the booking had been committed.
            bool IsCommitted = false;
            // When an exception leaves the inner using blocks before Commit, the EF Core
            // transaction is disposed without a commit and rolls back, so neither the master row
            // nor any pax rows from this call remain.
            try
            {
                // The guest form supplies contact, payment, LPO, quotation and passenger data.
                // This method changes BookCurrency, BookCurrencyRate and InvoiceAmount on it but
                // does not write it back to the session.
                PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
                // One context serves the master insert, the pax rows, the QC answers and the TR
                // number lookup. All of them run before the context is disposed at the end of this
                // block.
                using (STPEntities STPEntities = new STPEntities())
                {
                    // The transaction wraps the two SaveChanges calls for the master and pax rows.
                    // Its Commit happens after the pax loop.
                    using (IDbContextTransaction transaction = STPEntities.Database.BeginTransaction())
                    {
                        // The totals are kept as short and summed with Convert.ToInt16, which
                        // throws an OverflowException when a sum passes 32767. That happens before
                        // any save, so the catch logs it and returns false.
                        short count_Adult = 0, count_child = 0;
                        decimal dclPayment;
                        // The payment stays 0 unless the DC branch below sets it to the net total.
                        // It ends up in Paid, and Remaining is computed from it.
                        dclPayment = 0;
                        // This is the single master row this call creates. Each section below
                        // fills one group of its columns before the first SaveChanges.
                        // BookingDetail, RefundBy and the pay-later fields are set after it and
                        // saved by the second SaveChanges.
                        BookMaster objBookMaster = new BookMaster();
                        var IsLiveBooking = false;




                        // Whether the booking came from the live URL is stored on the record for
                        // later filtering of live versus test bookings.
                        IsLiveBooking = CommonBL.Is_LiveBooking();

                        objBookMaster.IsLiveUrlBooking = IsLiveBooking;




                        // Every booking inserted here is recorded as a Book transaction. The
                        // itinerary and trip planner items built after the commit use the same
                        // type.
                        objBookMaster.BookingType = En_BookingType.Book.ToString();
                        objBookMaster.EmailAddress = objPassengerDetailsRequest.Email;
                        // The payment type is stored as the enum member's name. After the commit,
                        // the quote step compares this stored text, trimmed, with the Lpo name.
                        objBookMaster.PaymentType = objPassengerDetailsRequest.PaymentType.ToString();
                        // The amounts are copied from the Selected_ totals in the search request
                        // as they are. The only values derived in this method are the refund
                        // insurance, the additional-fee split, the agency fee total, Paid and
                        // Remaining, and the invoice amount.
                        objBookMaster.TotalAmount = objHSrh.Selected_TotalAmount;
                        objBookMaster.ServiceFee = objHSrh.Selected_ServiceFee;
                        objBookMaster.PG_ServiceFee = objHSrh.Selected_PG_ServiceFee;
                        objBookMaster.NetAmount = objHSrh.Selected_NetTotal;
                        objBookMaster.SubAgentFee = Convert.ToDecimal(objHSrh.Selected_SubAgentFee);
                        objBookMaster.IsNoCreditLimitCheck = objHSrh.IsNoCreditLimitCheck;
                        if (objHSrh.ClientRefrence != null)
                        {
                            // Strings are cut to the column width with the pattern "shorter than N
                            // keeps as is, otherwise first N". A 60-character reference keeps its
                            // first 50 characters. A null value leaves the column unset.
                            objBookMaster.STPReferenceId = objHSrh.ClientRefrence.Length < 50 ? objHSrh.ClientRefrence : objHSrh.ClientRefrence.Substring(0, 50);
                        }
                        // Both fees are copied in full first, so that the additional-fee block
                        // below can subtract from whichever one contains the additional fee.
                        objBookMaster.GrossServiceFee = objHSrh.Selected_GrossServiceFee;
                        objBookMaster.MarkupFee = objHSrh.Selected_MarkupFee;

                        // The token is copied only when IsVCNGenrated is set. Otherwise
                        // ApisoPublicToken keeps its default.
                        if (objHSrh.IsVCNGenrated)
                        {
                            objBookMaster.ApisoPublicToken = objHSrh.Vcn_PublicToken;
                        }

                        if (!string.IsNullOrEmpty(objHSrh.RefundBookingSupplier) && objHSrh.RefundBookingServiceRate > 0)
                        {
                            // The refund insurance is a percentage of the original net total. A
                            // net of 1000 at a rate of 5 gives 50. The master keeps the unrounded
                            // amount, while the search object gets it rounded to 2 decimals.
                            objBookMaster.RefundInsurancePrice = (objHSrh.Selected_OrginalNetTotal * objHSrh.RefundBookingServiceRate) / 100;
                            objBookMaster.IsRefundInsuranceBook = true;
                            objHSrh.RefundBookingPrice = Math.Round(objBookMaster.RefundInsurancePrice, 2);
                        }

                        // The additional fee is stored in its own column and taken out of the fee
                        // it was included in. For example, a gross service fee of 30 with an
                        // additional fee of 10 stores 20 as gross service fee. The pax rows below
                        // repeat the same split per room.
                        if (objHSrh.IsAdditionalFeeAdded)
                        {
                            objBookMaster.AdditionalFee = objHSrh.Selected_AdditionalFee;
                            if (objHSrh.ISAdditionalFeeInServiceFee)
                            {
                                objBookMaster.GrossServiceFee = objBookMaster.GrossServiceFee - objBookMaster.AdditionalFee;
                                // ServiceFee is reduced alongside GrossServiceFee only when the
                                // additional fee sits in the service fee. Otherwise only MarkupFee
                                // is reduced.
                                objBookMaster.ServiceFee = objBookMaster.ServiceFee - Convert.ToDecimal(objBookMaster.AdditionalFee);
                            }
                            else
                            {
                                // For example, a markup fee of 25 with an additional fee of 10
                                // stores a markup fee of 15, while GrossServiceFee and ServiceFee
                                // keep their full values.
                                objBookMaster.MarkupFee = objBookMaster.MarkupFee - objBookMaster.AdditionalFee;
                            }

                        }
                        else
                        {
                            // Without an additional fee the column is set to 0 instead of being
                            // left at whatever the new entity holds, which keeps the per-room rows
                            // consistent, since they do the same.
                            objBookMaster.AdditionalFee = 0;
                        }
                        // Both discounts are stored as totals here. Each pax row stores its own
                        // room's discounts further down.
                        objBookMaster.AutoDiscount = objHSrh.Selected_AutoDiscount;
                        objBookMaster.ManualDiscount = objHSrh.Selected_ManualDiscount;
                        // Offline bookings already hold the total agency fee. Online the selected
                        // fee is per room: 15 per room over 3 rooms gives 45.
                        if (objHSrh.IsOffline)
                        {
                            objBookMaster.AgencyFee = objHSrh.Selected_AgencyFee;
                        }
                        else
                        {
                            // The room count comes from the possibly narrowed room result. If the
                            // narrowing found no match, this is where the null result first
                            // throws.
                            objBookMaster.AgencyFee = objHSrh.Selected_AgencyFee * objHotel_RoomDetail_Result.RoomList.Count;
                        }

                        // Further down, the guest form's OfflinePaymentFee is assigned to the same
                        // column, and that later value is the one saved.
                        objBookMaster.OfflinePaymentFee = objHSrh.OfflineAllPaymentFee;
                        objBookMaster.InvoiceType = objHSrh.InvoiceType;
                        // Adult and child counts are summed over all rooms. The cancellation
                        // dates, commission and supplier status are overwritten on each pass, so
                        // the last room's values are kept.
                        foreach (Room itmBD in objHSrh.RoomDetail)
                        {
                            count_Adult = Convert.ToInt16(count_Adult + itmBD.NumberOfAdult);
                            count_child = Convert.ToInt16(count_child + itmBD.NumberOfChild);
                            // DateTime.MinValue means no deadline and is stored as null.
                            objBookMaster.Cancel_Before = itmBD.Room_BookingDetail.Cancel_Before == DateTime.MinValue ? (DateTime?)null : itmBD.Room_BookingDetail.Cancel_Before;
                            objBookMaster.Cancel_BeforeBySupplier = itmBD.Room_BookingDetail.Cancel_BeforeBySupplier == DateTime.MinValue ? (DateTime?)null : itmBD.Room_BookingDetail.Cancel_BeforeBySupplier;
                            objBookMaster.CommissionPer = itmBD.Room_BookingDetail.CommissionPer;
                            // Only HotelRack and Ibyta copy a supplier status.
                            // ProcessHotelHoldBookingById in this class later looks for the OnHold
                            // value in this column before vouchering a booking.
                            if (objHSrh.CurrentServiceCode == OBVATOStaticData.HotelRack || objHSrh.CurrentServiceCode == OBVATOStaticData.Ibyta)
                            {
                                objBookMaster.SupplierBookingStatus = itmBD.Room_BookingDetail.SupplierBookingStatus;
                            }
                        }
                        objBookMaster.AdultCount = count_Adult;
                        objBookMaster.ChildCount = count_child;
                        // For example, one room with 2 adults and 1 child and a second room with 1
                        // adult give AdultCount 3, ChildCount 1 and PaxCount 4.
                        objBookMaster.PaxCount = Convert.ToInt16(count_Adult + count_child);
                        // Only a DC payment confirmed by the caller counts as paid. Every other
                        // case stores Paid 0, so Remaining equals the full net total.
                        if (objPassengerDetailsRequest.PaymentType == En_PaymentType.DC)
                        {
                            // ConfirmOrdering passes true, so a DC booking made through that path
                            // is stored as fully paid. A false flag keeps Paid at 0 even for DC.
                            if (PaymentSuccess)
                            {
                                dclPayment = objHSrh.Selected_NetTotal;
                            }
                            
                        }
                        objBookMaster.Paid = dclPayment;
                        // For example, a net total of 800 gives Paid 800 and Remaining 0 for a
                        // confirmed DC payment. Any other payment gives Paid 0 and Remaining 800.
                        objBookMaster.Remaining = objHSrh.Selected_NetTotal - objBookMaster.Paid;
                        // An empty Currency_Default setting falls back to ST_Currency. Currency is
                        // set to this same code further down, unless an access currency replaces
                        // it.
                        objBookMaster.CurrencyCode = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.ST_Currency : Shared.Value("Currency_Default");
                        // BookDate and CreatedOn both use the server's local clock, and they are
                        // read at slightly different moments.
                        objBookMaster.BookDate = DateTime.Now;

                        // Both stay dates come from the search request. The trip planner item
                        // built after the commit reads them with .Value and formats them as a day
                        // and a short month name.
                        objBookMaster.TravelDate = objHSrh.CheckInDate;
                        objBookMaster.Hotel_Checkout = objHSrh.CheckOutDate;
                        if (objHSrh.DestinationCode != null)
                        {
                            // A destination code of 12 characters keeps its first 10. A null code
                            // leaves the column unset.
                            objBookMaster.Hotel_DestinationCode = objHSrh.DestinationCode.Length < 10 ? objHSrh.DestinationCode : objHSrh.DestinationCode.Substring(0, 10);
                        }
                        // Convert.ToByte throws for a room count above 255 or below 0. That ends
                        // the booking before any save, even though the room list count replaces
                        // this value later.
                        objBookMaster.Hotel_TotalRooms = Convert.ToByte(objHSrh.Rooms);
                        objBookMaster.CreatedOn = DateTime.Now;
                        // CreatedBy is set here, cut to 50 characters. It is later reassigned from
                        // the same identity name without the cut.
                        string createby = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;


                        // An anonymous or empty identity stores an empty string, not null, in
                        // CreatedBy.
                        if (!string.IsNullOrEmpty(createby))
                        {
                            objBookMaster.CreatedBy = createby.Length < 50 ? createby : createby.Substring(0, 50);
                        }
                        else
                        {
                            objBookMaster.CreatedBy = "";
                        }
                        // A missing client IP or device leaves the column unset. Longer values
                        // keep their first 50 characters, as with the other cut fields.
                        string clientip = Utility.GetClientIPAddress();
                        if (!string.IsNullOrEmpty(clientip))
                        {
                            objBookMaster.IPAddress = clientip.Length < 50 ? clientip : clientip.Substring(0, 50);
                        }
                        string clientbrowser = CommonBL.GetRequestDevice();
                        if (!string.IsNullOrEmpty(clientbrowser))
                        {
                            objBookMaster.BookingDevice = clientbrowser.Length < 50 ? clientbrowser : clientbrowser.Substring(0, 50);
                        }

                        // At least one passenger is required. Index 0 throws on an empty list, and
                        // the outer catch then runs.
                        string mainpaxname = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName;
                        if (!string.IsNullOrEmpty(mainpaxname))
                        {
                            // A name of more than 50 characters keeps its first 50. After the
                            // commit, the pay-later step may copy this value into IssuedTicketNo.
                            objBookMaster.MainPersonName = mainpaxname.Length < 50 ? mainpaxname : mainpaxname.Substring(0, 50);
                        }
                        // Booking success is taken from the first room's confirmation status only.
                        objBookMaster.Is_Booking_Success = objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_Status;
                        // A receipt id of 0 or less leaves PG_ReceiptId unset, so only a positive
                        // gateway receipt is linked.
                        if (objHSrh.PG_ReceiptId > 0)
                        {
                            objBookMaster.PG_ReceiptId = objHSrh.PG_ReceiptId;
                        }

                        #region LPO Details
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPONumber))
                        {
                            // The LPO number may hold up to 500 characters, unlike the
                            // 50-character cut used for the authorizer and most other text fields.
                            objBookMaster.LPO_Number = objPassengerDetailsRequest.LPONumber.Length < 500 ? objPassengerDetailsRequest.LPONumber : objPassengerDetailsRequest.LPONumber.Substring(0, 500);
                        }
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.AuthorizeBy))
                        {
                            objBookMaster.LPO_AuthorizeBy = objPassengerDetailsRequest.AuthorizeBy.Length < 50 ? objPassengerDetailsRequest.AuthorizeBy : objPassengerDetailsRequest.AuthorizeBy.Substring(0, 50);
                        }
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.LPOFileName))
                        {
                            objBookMaster.LPOAttachment = objPassengerDetailsRequest.LPOFileName;
                        }    
                        // Offline B2B bookings keep a missing LPO date as null. All others default
                        // it to the booking time.
                        if (objHSrh.IsOffline && (objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString()))
                        {
                            objBookMaster.LPO_Date = (objPassengerDetailsRequest.LPODate == DateTime.MinValue ? (DateTime?)null : (DateTime?)objPassengerDetailsRequest.LPODate);
                        }
                        else
                        {
                            objBookMaster.LPO_Date = (objPassengerDetailsRequest.LPODate == DateTime.MinValue ? DateTime.Now : objPassengerDetailsRequest.LPODate);
                        }
                      
                        // The attachment is reassigned unconditionally, so an empty file name
                        // overwrites nothing useful and an absent one stays null.
                        objBookMaster.LPOAttachment = objPassengerDetailsRequest.LPOFileName;
                        #endregion

                        // Pay later is recorded only when enabled and only for the listed
                        // suppliers. TRR marks a pay-later request and O a normal booking.
                        int PayLaterOn = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_EnablePayLater")) ? "0" : Shared.Value("B2B_EnablePayLater"));
                        // A missing or empty B2B_EnablePayLater setting counts as off. When it is
                        // off, IsPayLater and PayLaterStatus keep their defaults whatever the
                        // guest chose.
                        if (PayLaterOn == 1)
                        {
                            if (objHSrh.CurrentServiceCode == OBVATOStaticData.DOTWCode || objHSrh.CurrentServiceCode == OBVATOStaticData.TBOCode || objHSrh.CurrentServiceCode == OBVATOStaticData.HotelRack || objHSrh.CurrentServiceCode == OBVATOStaticData.Ibyta)
                            {
                                objBookMaster.IsPayLater = objPassengerDetailsRequest.IsPayLater;
                                if (objPassengerDetailsRequest.IsPayLater)
                                {
                                    // TRR also matters later: with an order number it sets
                                    // IssuedTicketNo and IsTRdone in the back-office section, and
                                    // IsPayLater keeps the STFS push from running.
                                    objBookMaster.PayLaterStatus = En_PayLater_Status.TRR.ToString();
                                }
                                else
                                {
                                    objBookMaster.PayLaterStatus = En_PayLater_Status.O.ToString();
                                }
                            }
                        }
                        // Currency is then overwritten with CurrencyCode. After this point it
                        // equals the default currency unless the access-currency block below
                        // replaces it.
                        objBookMaster.Currency = string.IsNullOrEmpty(objPassengerDetailsRequest.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : objPassengerDetailsRequest.BookCurrency;
                        objBookMaster.Currency = objBookMaster.CurrencyCode;
                        // The rate from the guest form stays unless the access-currency lookup
                        // below finds a currency, in which case both currency and rate are
                        // replaced.
                        objBookMaster.Rate = objPassengerDetailsRequest.BookCurrencyRate;


                        #region Get Currency by Selected Converted Currency
                        // This variable stays null when the session holds no login group. It is
                        // assigned again from the same session key before the OfflineCC step.
                        UserGroup login_user_group = null;
                        // The raw session string is checked first, so the JSON is deserialised
                        // only when the key exists.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserGroupDetail.ToString()) != null)
                        {
                            login_user_group = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginUserGroupDetail.ToString());
                            if (login_user_group != null)
                            {
                                // Groups SAC, CRT, SAA and CRC skip the access-currency lookup.
                                // Their booking keeps the default currency code and the form's
                                // rate.
                                if (login_user_group.GroupType != "SAC" && login_user_group.GroupType != "CRT" && login_user_group.GroupType != "SAA" && login_user_group.GroupType != "CRC")
                                {
                                    // A corporate or sub-agency acting under a chosen access
                                    // currency books in that currency. The resolved currency and
                                    // rate are also copied back into the passenger request.
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString()) != null || HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()) != null)
                                    {
                                        // The rate lookup receives master type 1 together with a
                                        // corporate id, or 2 together with a sub-agency id, taken
                                        // from the session key named for each.
                                        int talMasterType = 1;
                                        int currencyTalId = 0;
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()) != null)
                                        {
                                            talMasterType = 1;
                                            // Convert.ToInt32 throws if the session value is not
                                            // numeric. That happens before any save, so the
                                            // booking is logged and false is returned.
                                            currencyTalId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()));
                                        }
                                        // When both session keys are present, the sub-agency one
                                        // is checked last and wins, with master type 2.
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString()) != null)
                                        {
                                            talMasterType = 2;
                                            currencyTalId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString()));
                                        }

                                        // When the lookup returns null or a null currency, the
                                        // default currency code and the form's rate set above are
                                        // kept.
                                        spGetCurrencyRateById_Result objRates = CurrencyMasterBL.GetCurrencyRateById(talMasterType, currencyTalId);
                                        if (objRates != null && objRates.Currency != null)
                                        {
                                            // A currency name longer than 10 characters keeps its
                                            // first 10 on the master, while the guest form
                                            // receives the full text.
                                            objBookMaster.Currency = objRates.Currency.Length < 10 ? objRates.Currency : objRates.Currency.Substring(0, 10);
                                            objBookMaster.Rate = objRates.Rate;
                                            objPassengerDetailsRequest.BookCurrency = objRates.Currency;
                                            objPassengerDetailsRequest.BookCurrencyRate = objRates.Rate;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // QuotationDetailId ties the booking to a quote line. It is used after the
                        // commit to mark the quote booked.
                        objBookMaster.QuotationDetailId = objHotel_RoomDetail_Result.HotelDetail.QuotationDetailId;

                        // The internal remarks are copied from the search request, not from the
                        // guest form, which supplies Remarks further down.
                        objBookMaster.InternalRemarks = objHSrh.IntRmrks;

                        // corporate details
                        var user_detail = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        // The logged-in branch sets the user, corporate, sub-agency, order number
                        // and master PNR. The else branch covers anonymous B2C bookings.
                        if (user_detail != null)
                        {
                            // The logged-in user's id is stored. The corporate and sub-agency ids
                            // below come from the same session keys that drive the access
                            // currency.
                            objBookMaster.UserId = user_detail.UserId;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()) != null)
                            {
                                // Only a positive id is stored. Both a corporate and a sub-agency
                                // id can be set, and later steps give the sub-agency precedence.
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString())) > 0)
                                    objBookMaster.CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()));
                            }

                            if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString())) > 0)
                                    objBookMaster.SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyAccessCurrency.ToString()));
                            }

                            // TRID stays 0 unless a trip planner cart with a positive order number
                            // is found. A value of 0 lets the corporate approval rule below
                            // generate the order number.
                            long TRID = 0;
                            // A booking made from the trip planner joins the cart's existing order
                            // number.
                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo))
                            {
                                if (SessionHelper.GetObjectFromJson<TripPlanner.TRRequestCart>(En_Session.clsTRRequestCart.ToString()) != null)
                                {
                                    TripPlanner.TRRequestCart objTRRequestCartFromSession = SessionHelper.GetObjectFromJson<TripPlanner.TRRequestCart>(En_Session.clsTRRequestCart.ToString());
                                    if (objTRRequestCartFromSession != null)
                                    {
                                        if (objTRRequestCartFromSession.OrderNo > 0)
                                        {
                                            TRID = objTRRequestCartFromSession.OrderNo;
                                            // A trip planner booking with an attachment but no LPO
                                            // number gets "-" before the copy step below, which
                                            // then does not run because an attachment exists.
                                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                                            {
                                                objBookMaster.LPO_Number = "-";
                                            }
                                            // When this booking has no LPO attachment, the LPO
                                            // fields are copied from an earlier booking in the
                                            // same order that has both a number and an attachment.
                                            if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                            {
                                                // The first earlier booking in the same order that
                                                // has both an LPO number and an attachment supplies
                                                // the number, authorizer, date and attachment.
                                                var booking = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(objTRRequestCartFromSession.OrderNo).Where(b => b.LPO_Number != null && b.LPOAttachment != null).FirstOrDefault();
                                                if (booking != null)
                                                {
                                                    objBookMaster.LPO_Number = booking.LPO_Number;
                                                    objBookMaster.LPO_AuthorizeBy = booking.LPO_AuthorizeBy;
                                                    objBookMaster.LPO_Date = booking.LPO_Date;
                                                    objBookMaster.LPOAttachment = booking.LPOAttachment;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // An attachment without an LPO number is stored with "-" as its
                            // number.
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }
                            // A trip-planner order number takes precedence. Otherwise a new order
                            // number is generated only for corporates using the approval process,
                            // and only for the corporate group types listed.
                            if (TRID > 0)
                            {
                                objBookMaster.OrderNo = TRID;
                            }
                            else
                            {
                                // GetValueOrDefault passes 0 when no corporate id was set. If no
                                // corporate is found for that id, no order number is generated and
                                // OrderNo stays unset.
                                var corporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                if (corporate != null)
                                {
                                    if (corporate.IsApprovalProcess.GetValueOrDefault())
                                    {
                                        // Only the corporate group types CRT, CRC and CRA can get
                                        // a generated order number. Other users of an approval
                                        // corporate get none here.
                                        if (user_detail.GroupType == "CRT" || user_detail.GroupType == "CRC" || user_detail.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString()) != null && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateAccessCurrency.ToString())) > 0)
                                            {
                                                // In C#, && binds tighter than ||. So
                                                // login_user_group.HotelBook only qualifies the
                                                // IntHotel case. An LPO payment or a Sabre supplier
                                                // generates an order number without it.
                                                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Lpo || objHSrh.CurrentServiceCode == En_Provider.Sabre.ToString() || objHSrh.CurrentServiceCode == En_Provider.IntHotel.ToString() && login_user_group.HotelBook)
                                                {
                                                    // The generator receives the booking's corporate id,
                                                    // which the condition above has already checked to
                                                    // be positive.
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(objBookMaster.CorporateId.Value);
                                                }
                                            }
                                            else
                                            {
                                                if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Lpo)
                                                {
                                                    // Without a positive corporate access id, the order
                                                    // number is generated with corporate 0.
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A master PNR is assigned only when LORRADEX_MasterPNR is 1 and the user
                            // is not an individual. It is taken from the itinerary cart, otherwise
                            // from the booking referenced by TRNo, otherwise newly generated.
                            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR")) == 1 && !CommonBL.Is_Individual())
                            {
                                // The itinerary cart is read only to reuse its master PNR. When an
                                // itinerary booking has no cart, a new one keyed by this master
                                // PNR is created after the commit.
                                ItineraryCart.ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart.ItineraryCart>(En_Session.clsItineraryCart.ToString());
                                if(objHSrh.SendMailForItinerary)
                                {
                                    if(objItineraryCart != null) // if session contains Itinerary Object then add booking in Itinerary 
                                    {
                                        // Reusing the cart's master PNR groups this hotel with the
                                        // bookings already in the itinerary.
                                        objBookMaster.MasterPNRNo = objItineraryCart.MasterPNRNo;
                                    }
                                    else if(objItineraryCart == null)
                                    {
                                        if (objPassengerDetailsRequest.TRNo > 0)
                                        {
                                            // A referenced booking without a master PNR gives 0.
                                            long rtn = BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo ?? 0;

                                            objBookMaster.MasterPNRNo = rtn;
                                        }
                                        else
                                        {
                                            // An itinerary booking with no cart and no TRNo gets a
                                            // new master PNR.
                                            objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                        }
                                    }
                                }
                                else if (objPassengerDetailsRequest.TRNo > 0)
                                {
                                    // Outside an itinerary, a booking that refers to an earlier
                                    // one through TRNo shares that booking's master PNR. If the
                                    // referenced booking has none, it gets 0.
                                    long rtn = BookingBL.Fetch_By_BookingId(objPassengerDetailsRequest.TRNo).MasterPNRNo ?? 0;

                                    objBookMaster.MasterPNRNo = rtn;
                                }
                                else
                                {
                                    // Only a booking with neither an itinerary nor a TRNo reaches
                                    // this branch and gets a new master PNR.
                                    objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();
                                }

                                // NewSuperPNRNo carries the chosen master PNR back to the session
                                // for the following pages.
                                objHSrh.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();

                            }
                        }
                        else
                        {
                            // An anonymous session with neither corporate nor sub-agency is booked
                            // under the portal's B2C customer and always gets a new master PNR.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) == null)
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) == null)
                                {
                                    // The B2C customer is taken from the first portal settings
                                    // entry and stored as the corporate. The back-office section
                                    // below then treats the booking through the corporate path.
                                    objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                    objBookMaster.MasterPNRNo = CommonListsBL.AutoGeneratedNextMasterPNRNo();

                                    objHSrh.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                }
                            }
                        }



                        // The trip basket is read even when the basket feature is unused. A
                        // missing key deserialises to null and is written back as null below.
                        TripBasket.TripBasket objTripBasket = SessionHelper.GetObjectFromJson<TripBasket.TripBasket>(En_Session.TripBasket.ToString());
                        // An active trip basket with a master PNR forces that number onto this
                        // booking. A basket without one adopts this booking's number.
                        if (objTripBasket != null && objTripBasket.IsTripBasket)
                        {
                            if (Convert.ToInt64(objTripBasket.MasterPNRNo) > 0)
                            {
                                objBookMaster.MasterPNRNo = objTripBasket.MasterPNRNo;
                                objHSrh.NewSuperPNRNo = objTripBasket.MasterPNRNo;
                            }
                            else
                            {
                                // A basket without a master PNR adopts this booking's number, made
                                // non-negative, so later bookings in the basket share it.
                                objTripBasket.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                            }

                        }
                        // The basket is written back even when it is null or inactive.
                        SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objTripBasket);
                        // PNRNo starts as the Sabre hotel PNR for every supplier. The Sabre LPO
                        // branch below clears it, and offline B2B replaces it with the first
                        // room's confirmation code.
                        objBookMaster.PNRNo = objHSrh.SabreHotelPNRNo;
                        // GetValueOrDefault turns a missing master PNR into 0, and Math.Abs keeps
                        // the stored number non-negative.
                        objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                        objHSrh.NewSuperPNRNo = Math.Abs(objHSrh.NewSuperPNRNo);
                        // For Sabre, once the record has been booked, the Sabre PNR also becomes
                        // the universal record. LPO payments then clear PNRNo.
                        if (objHSrh.CurrentServiceCode == OBVATOStaticData.SABRECode)
                        {
                            // Convert.ToBoolean accepts only True or False, in any letter case and
                            // with surrounding spaces. Other text throws and ends the booking in
                            // the catch before any save.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.clsHotel_Booked_record.ToString()) != null)
                            {
                                if (Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.clsHotel_Booked_record.ToString())))
                                {

                                    objBookMaster.TP_UniversalRecord = objHSrh.SabreHotelPNRNo;

                                    if (objPassengerDetailsRequest.PaymentType.ToString() == En_PaymentType.Lpo.ToString())
                                    {
                                        objBookMaster.PNRNo = null;
                                    }

                                }
                            }

                        }

                        #region Adding Book Pax details

                        // These locals collect the hotel location, name, chain and supplier text
                        // that are copied onto the master in one block below.
                        string Destination = string.Empty;
                        string hotelName = string.Empty;
                        string country = string.Empty;
                        string chainName = string.Empty;
                        string service = string.Empty;

                        // Each branch picks a supplier-specific destination code, but the
                        // assignment on the Destination split line below overwrites the result
                        // before it is read.
                        if (objHSrh.CurrentServiceCode == OBVATOStaticData.DOTWCode)
                        {
                            Destination = objHSrh.DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.GTACode)
                        {
                            Destination = objHSrh.GTA_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.LOHCode)
                        {
                            Destination = objHSrh.LOH_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.GTECode)
                        {
                            Destination = objHSrh.GTE_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.WTSCode)
                        {
                            Destination = objHSrh.WTS_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData._24x7Code)
                        {
                            Destination = objHSrh._24x7_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.ViaComCode)
                        {
                            Destination = objHSrh.ViaCom_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.TBOCode)
                        {
                            Destination = objHSrh.TBO_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.HotelBeds)
                        {
                            Destination = objHSrh.HotelBeds_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.HooJooZat)
                        {
                            Destination = objHSrh.HooJooZat_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Booking)
                        {
                            Destination = objHSrh.Booking_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Restel)
                        {
                            Destination = objHSrh.Restel_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.IrixCode)
                        {
                            Destination = objHSrh.Irix_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.RatesPro)
                        {
                            Destination = objHSrh.RatesPro_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.DWT)
                        {
                            Destination = objHSrh.DWT_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.TravelGateX)
                        {
                            Destination = objHSrh.TravelGateX_DestinationCode;
                        }
                        
                        
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.MultireisenHotel)
                        {
                            Destination = objHSrh.Multireisen_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.IrixHotel)
                        {
                            Destination = objHSrh.IrixHotel_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.DidaTravel)
                        {
                            Destination = objHSrh.DidaTravel_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Expedia)
                        {
                            Destination = objHSrh.Expedia_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.RezLive)
                        {
                            Destination = objHSrh.RezLive_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.ITrip)
                        {
                            Destination = objHSrh.ITrip_DestinationCode;
                        } 
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Hotelaat)
                        {
                            Destination = objHSrh.Hotelaat_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Tripathon)
                        {
                            Destination = objHSrh.Tripathon_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Sbravetec)
                        {
                            Destination = objHSrh.Sbravetec_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.WithinEarth)
                        {
                            Destination = objHSrh.WithinEarth_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.Fly4AllHotel)
                        {
                            Destination = objHSrh.Fly4AllHotel_DestinationCode;
                        }
                        else if (objHSrh.CurrentServiceCode == OBVATOStaticData.TravelPortHotel)
                        {
                            Destination = objHSrh.TravelPortHotel_DestinationCode;
                        }
                        

                        // This line always replaces whatever the supplier branches above put in
                        // Destination. The final city is the text before the first comma of
                        // objHSrh.Destination, cut to 30 characters. For example, "Dubai,United
                        // Arab Emirates" gives "Dubai".
                        Destination = objHSrh.Destination.Split(',')[0].Length > 30 ? objHSrh.Destination.Split(',')[0].Substring(0, 30) : objHSrh.Destination.Split(',')[0];
                        // The hotel name and chain come from the room result, which may be the
                        // single result narrowed above when Giata is active.
                        hotelName = objHotel_RoomDetail_Result.HotelDetail.HotelName;
                        // Destination must contain a comma, or index [1] throws and the outer
                        // catch runs. Split does not trim, so ", Spain" keeps its leading space.
                        country = objHSrh.Destination.Split(',')[1];
                        chainName = objHotel_RoomDetail_Result.HotelDetail.HotelChainName;
                        // The supplier starts as the current service code. Sabre may add a
                        // rate-source suffix, and the result is stored in Supplier.
                        service = objHSrh.CurrentServiceCode;
                        // The Sabre rate source is appended to the supplier name, for example
                        // "Sabre/RateSource=Booking". The itinerary and trip planner steps strip
                        // it back to the enum name before parsing.
                        if (service == En_Provider.Sabre.ToString())
                        {
                            if (objHSrh.Selected_Sabre_RateSource == "100")
                            {
                                service = service + "/RateSource=Sabre";
                            }
                            if (objHSrh.Selected_Sabre_RateSource == "113")
                            {
                                service = service + "/RateSource=Booking";
                            }
                        }

                        // A hotel code longer than 50 characters keeps its first 50. A null code
                        // leaves the column unset.
                        if (objHotel_RoomDetail_Result.HotelDetail.HotelCode != null)
                        {
                            objBookMaster.HotelCode = objHotel_RoomDetail_Result.HotelDetail.HotelCode.Length < 50 ? objHotel_RoomDetail_Result.HotelDetail.HotelCode : objHotel_RoomDetail_Result.HotelDetail.HotelCode.Substring(0, 50);
                        }
                        objBookMaster.HotelCity = Destination;
                        objBookMaster.HotelCountry = country;
                        objBookMaster.HotelName = hotelName;
                        objBookMaster.HotelChainName = chainName;
                        // The stored Supplier text is matched later by the back-office supplier
                        // lookup, and by ProcessHotelHoldBookingById and HCN_NobyHotelSupplier in
                        // this class.
                        objBookMaster.Supplier = service;
                        if (objHSrh.CurrentServiceCode== En_HotelSupplier.Manual.ToString())
                        {
                            objBookMaster.ManualSupplier = objHotel_RoomDetail_Result.HotelDetail.ManualSupplier;
                        }
                        // Only a positive search id is linked. The same id is passed to
                        // UpdateSearchDetail after the commit to mark the search Booked.
                        if (objHSrh.SearchId > 0)
                        {
                            objBookMaster.SearchId = objHSrh.SearchId;
                        }
                        if (HttpContextHelper.Current.Session.GetString(En_Session.B2CTravellerId.ToString()) != null)
                        {
                            // Convert.ToInt32 throws for a non-numeric traveller id, which ends
                            // the booking in the catch before any save.
                            objBookMaster.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2CTravellerId.ToString()));
                        }

                        // The ISD code and number are joined without a separator. For example,
                        // "44" and "1234567" give "441234567". Without an ISD code, only the
                        // number is stored.
                        objBookMaster.ContactNo = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code + objPassengerDetailsRequest.Phone_PhoneNumber : objPassengerDetailsRequest.Phone_PhoneNumber;
                        // Convert.ToInt32 rounds a fractional category to the nearest whole
                        // number. The comparison summary shows a category of 0 as "No Star".
                        objBookMaster.HotelRating = Convert.ToInt32(objHotel_RoomDetail_Result.HotelDetail.HotelCategory);
                        objBookMaster.NoOfNight = objHSrh.Night;
                        // The room count from the room list replaces the value set from
                        // objHSrh.Rooms above.
                        objBookMaster.Hotel_TotalRooms = (byte)objHotel_RoomDetail_Result.RoomList.Count();

                        // An empty address falls back to FirstLocation, which may also be empty.
                        if (!string.IsNullOrEmpty(objHotel_RoomDetail_Result.HotelDetail.Address))
                        {
                            objBookMaster.HotelAddress = objHotel_RoomDetail_Result.HotelDetail.Address;
                        }
                        else
                        {
                            objBookMaster.HotelAddress = objHotel_RoomDetail_Result.HotelDetail.FirstLocation;
                        }
                        // Sabre takes the hotel phone from the first room's booking detail instead
                        // of the hotel detail.
                        if (objHSrh.CurrentServiceCode != OBVATOStaticData.SABRECode)
                        {
                            objBookMaster.HotelContactNo = objHotel_RoomDetail_Result.HotelDetail.HotelPhone;
                        }
                        else
                        {
                            objBookMaster.HotelContactNo = objHSrh.RoomDetail[0].Room_BookingDetail.Selected_SabreHotelPhone;
                        }
                        // The cash figure is stored as it is. The same cash, cheque, offline card
                        // and UCCF amounts are subtracted when the invoice amount is computed
                        // below.
                        objBookMaster.Cash = objPassengerDetailsRequest.Cash;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserGroupDetail.ToString()) != null)
                        {
                            login_user_group = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginUserGroupDetail.ToString());

                            if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserGroupDetail.ToString()).ToString() != "WLK")
                                objBookMaster.OfflineCC = objPassengerDetailsRequest.OfflineCC;
                        }
                        // These card and payment columns are copied straight from the guest form.
                        // CCNo is stored in CCAuthCode.
                        objBookMaster.NetCC = objPassengerDetailsRequest.NetCCAmt;
                        objBookMaster.CCCharges = objPassengerDetailsRequest.CCCharge;
                        objBookMaster.CCType = objPassengerDetailsRequest.CCType;
                        objBookMaster.CCAuthCode = objPassengerDetailsRequest.CCNo;
                        objBookMaster.OfflinePaymentFee = objPassengerDetailsRequest.OfflinePaymentFee;
                        objBookMaster.Cheque = objPassengerDetailsRequest.Cheque;
                        objBookMaster.UCCF_Payment = objPassengerDetailsRequest.UccfAmount;

                        // The Sabre card session is read for every supplier. Only its VccRequestId
                        // is used, and only outside the offline B2B case.
                        var objSabre_Req = SessionHelper.GetObjectFromJson<CreditCard>(En_Session.clsSabre_Req.ToString());

                        // Offline B2B takes the VCC request id from the passenger form, with empty
                        // giving 0. Other suppliers take it from the Sabre card session when
                        // present.
                        if(objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString() && objHSrh.IsOffline)
                        {
                            // A non-numeric VccRequest makes Convert.ToInt32 throw, so the booking
                            // is logged and false is returned before any save.
                            objBookMaster.VCCRequestMasterId = !string.IsNullOrEmpty(objPassengerDetailsRequest.VccRequest) ? Convert.ToInt32(objPassengerDetailsRequest.VccRequest) : 0;
                        }
                        else
                        {
                            if (objSabre_Req != null && objSabre_Req.VccRequestId != null)
                            {
                                objBookMaster.VCCRequestMasterId = objSabre_Req.VccRequestId.Value;
                            }
                        }

                        if (objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString())
                        {
                            objBookMaster.IsOffline = objHSrh.IsOffline;
                            objBookMaster.OfflineModule = objHSrh.OfflineModule;
                            objBookMaster.OfflineTripType = objHSrh.OfflineTripType;
                            // For offline B2B the first room's confirmation code becomes the PNR,
                            // or an empty string when there is none.
                            objBookMaster.PNRNo = objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.Confirm_BookingCode != null ? objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.Confirm_BookingCode : "";
                            objBookMaster.OfflineTransactionType = objHSrh.OfflineTransactionType;
                            // IsXO is copied only when the search request marks the booking as
                            // offline. The other offline fields are copied whenever the supplier
                            // is B2B_Offline.
                            if (objBookMaster.IsOffline.GetValueOrDefault())
                            {
                                objBookMaster.IsXO = objHSrh.IsXO;
                            }


                            if (!string.IsNullOrEmpty(objHSrh.ManualSupplier))
                            {
                                objBookMaster.ManualSupplier = objHSrh.ManualSupplier.ToString();
                            }
                        }
                        if (objHSrh.CurrentServiceCode == En_Provider.Amadeus.ToString())
                        {
                            // Amadeus bookings store the first room's Almosafer search and book
                            // ids, or empty strings when they are absent.
                            objBookMaster.Hotel_SId = objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.SelectedAlmosafer_SearchId == null ? "" : objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.SelectedAlmosafer_SearchId;
                            objBookMaster.Hotel_BId = objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.SelectedAlmosafer_BookId == null ? "" : objHSrh.RoomDetail.FirstOrDefault().Room_BookingDetail.SelectedAlmosafer_BookId;

                        }

                        try
                        {
                            if (!String.IsNullOrEmpty(objPassengerDetailsRequest.QuoteNo))
                            {
                                // The quote key is QuoteNo up to the first '_' found from one
                                // character before the first '_'. For example, "QT123_5_1" gives
                                // "QT123". A QuoteNo with no '_' gives a negative start index and
                                // throws. That failure, and any quote lookup or update failure, is
                                // swallowed, and the booking continues without QuoteNo.
                                var QuoteId = QuotationBL.FetchQoutationIdByNameNo(objPassengerDetailsRequest.QuoteNo.Substring(0, objPassengerDetailsRequest.QuoteNo.IndexOf('_', objPassengerDetailsRequest.QuoteNo.IndexOf('_') - 1)));
                                QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), QuoteId);
                                // QuoteNo on the master holds the quote id returned by the lookup,
                                // as text, not the quote number the guest form carried.
                                objBookMaster.QuoteNo = Convert.ToString(QuoteId);
                            }
                        }
                        catch (Exception)
                        { }
                        

                        // RefOrderNo keeps the referenced booking id. It is stored even when it is
                        // 0.
                        objBookMaster.RefOrderNo = objPassengerDetailsRequest.TRNo;

                        // The parent booking referenced by TRNo is updated outside this context
                        // and transaction.
                        if (objPassengerDetailsRequest.TRNo > 0)
                        {
                            BookingBL.UpdateIsTRDone(objPassengerDetailsRequest.TRNo, objPassengerDetailsRequest.IsTrDone);
                        }

                        objBookMaster.Remarks = objPassengerDetailsRequest.Remarks;
                        // TripType comes from the search request's TripTypeId.
                        objBookMaster.TripType = objHSrh.TripTypeId;

                        if (objPassengerDetailsRequest.CRVoucherNo != null)
                        {
                            // A voucher number longer than 50 characters keeps its first 50. The
                            // voucher amount below is copied without change.
                            objBookMaster.CRVoucherNo = objPassengerDetailsRequest.CRVoucherNo.Length < 50 ? objPassengerDetailsRequest.CRVoucherNo : objPassengerDetailsRequest.CRVoucherNo.Substring(0, 50);
                        }
                        objBookMaster.CRVoucherAmount = objPassengerDetailsRequest.CRVoucherAmount;

                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserGroupDetail.ToString()) != null)
                        {
                            // The invoice amount is computed only for non-DC payments. It is the
                            // room net prices plus refund insurance, rounded, minus cheque, cash,
                            // offline card and UCCF amounts. For example, 500 + 300 with 100 cash
                            // gives 700.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserGroupDetail.ToString()).ToString() != "WLK" && objPassengerDetailsRequest.PaymentType != En_PaymentType.DC)
                            {
                                // Math.Round uses banker's rounding by default. A sum of 700.125
                                // therefore becomes 700.12 before the payments are subtracted.
                                decimal totalInvoice = objHSrh.RoomDetail.Sum(a => a.Room_BookingDetail.Selected_RateBasis_NetPrice) + objBookMaster.RefundInsurancePrice;

                                if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) ? "0" : Shared.Value("MISC_RemoveCorrectionInvoiceAmount")) == 0)
                                {
                                    objBookMaster.InvoiceAmount = Math.Round(totalInvoice, 2) - objPassengerDetailsRequest.Cheque - objPassengerDetailsRequest.Cash - objPassengerDetailsRequest.OfflineCC - objPassengerDetailsRequest.UccfAmount;
                                    // The computed amount is also copied into the guest form, with
                                    // 0 when it is null. That form is not written back to the
                                    // session here.
                                    objPassengerDetailsRequest.InvoiceAmount = objBookMaster.InvoiceAmount != null ? Convert.ToDecimal(objBookMaster.InvoiceAmount) : 0;
                                }
                                else
                                {
                                    // With the correction switched off, the amount sent in the
                                    // passenger request is stored unchanged.
                                    objBookMaster.InvoiceAmount = objPassengerDetailsRequest.InvoiceAmount;
                                }
                            }
                        }

                        if (objPassengerDetailsRequest.JourneyName != null)
                        {
                            // A journey name longer than 50 characters keeps its first 50. After
                            // the commit, a new itinerary cart takes its JourneyName from this
                            // column.
                            objBookMaster.journeyName = objPassengerDetailsRequest.JourneyName.Length < 50 ? objPassengerDetailsRequest.JourneyName : objPassengerDetailsRequest.JourneyName.Substring(0, 50);
                        }
                        // A new GUID per booking serves as the email approval code.
                        objBookMaster.EmailApproveCode = Guid.NewGuid();
                        // IsTRRequest is copied from the search request. It is separate from
                        // IsTRdone, which only the pay-later step below sets.
                        objBookMaster.IsTRRequest = objHSrh.IsTRRequest;

                        if (objHSrh.HotelCityName != null)
                        {
                            // A city name longer than 50 characters keeps its first 50. The trip
                            // planner item shows this value as its segment.
                            objBookMaster.ServiceCityName = objHSrh.HotelCityName.Length < 50 ? objHSrh.HotelCityName : objHSrh.HotelCityName.Substring(0, 50);
                        }
                        // Convert.ToDecimal turns a null amount into 0, so missing cheapest and
                        // maximum amounts are stored as 0.
                        objBookMaster.CheapestAmount = Convert.ToDecimal(objPassengerDetailsRequest.CheapestAmount);
                        objBookMaster.CheapestDescription = Convert.ToString(objPassengerDetailsRequest.CheapestDescription);

                        objBookMaster.MaximumAmount = Convert.ToDecimal(objPassengerDetailsRequest.MaximumAmount);
                        objBookMaster.MaximumDescription = Convert.ToString(objPassengerDetailsRequest.MaximumDescription);

                        objBookMaster.Reasonidforbooking = Convert.ToInt32(objPassengerDetailsRequest.Reasonidforbooking);
                        objBookMaster.ReasonRemark = Convert.ToString(objPassengerDetailsRequest.ReasonRemark);


                        // The policy flag comes from the room result's hotel detail. The
                        // comparison summary below records the same flag together with
                        // Is_OutPolicy.
                        objBookMaster.IsInPolicy = objHotel_RoomDetail_Result.HotelDetail.Is_InPolicy;

                        if (!string.IsNullOrEmpty(objHSrh.Hotel_CouponCode))
                        {
                            objBookMaster.CouponCode = objHSrh.Hotel_CouponCode;
                        }


                        // A help desk login stored in the session links the booking to that help
                        // desk id. Without one, HelpDeskId stays unset.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.ExecutiveAgentId.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result loginDetails = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.ExecutiveAgentId.ToString());
                            if(loginDetails != null)
                            {
                                objBookMaster.HelpDeskId = new int?(loginDetails.HelpDeskId);
                            }
                           
                        }



                        // Failures while building the trip planner comparison summary are logged
                        // and do not stop the booking.
                        try
                        {
                            // The comparison summary is built only for approval corporates, for
                            // the same corporate group types used for order numbers, and only when
                            // comparison details exist in the session.
                            var compcorporate = Users.CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());

                            if (compcorporate != null)
                            {
                                if (compcorporate.IsApprovalProcess.GetValueOrDefault())
                                {
                                    if (user_detail.GroupType == "CRT" || user_detail.GroupType == "CRC" || user_detail.GroupType == "CRA")
                                    {
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.clsHotelComparisonDetails.ToString()) != null)
                                        {
                                            TripPlanner.TripPlanner_HotelSummary objTripPlanner_HotelSummary = new TripPlanner.TripPlanner_HotelSummary();
                                            objTripPlanner_HotelSummary = SessionHelper.GetObjectFromJson<TripPlanner.TripPlanner_HotelSummary>(En_Session.clsHotelComparisonDetails.ToString());
                                            // The summary stores the whole search request as the
                                            // booked hotel's result, next to the comparison rows.
                                            objTripPlanner_HotelSummary.HotelResut = objHSrh;
                                            TripPlanner.HotelComparisonDetails objHotelComparisonDetails = new TripPlanner.HotelComparisonDetails
                                            {
                                                Type = 1,
                                                HotelName = objHotel_RoomDetail_Result.HotelDetail.HotelName,
                                                Rating = objHotel_RoomDetail_Result.HotelDetail.HotelCategory == 0 ? "No Star" : objHotel_RoomDetail_Result.HotelDetail.HotelCategory.ToString() + " Star",
                                                Location = objHotel_RoomDetail_Result.HotelDetail.Address,
                                                InPolicy = objHotel_RoomDetail_Result.HotelDetail.Is_InPolicy ? true : false,
                                                OutPolicy = objHotel_RoomDetail_Result.HotelDetail.Is_OutPolicy ? true : false,
                                                OutPolicyReason = objPassengerDetailsRequest.ReasonRemark.Length < 300 ? objPassengerDetailsRequest.ReasonRemark : objPassengerDetailsRequest.ReasonRemark.Substring(0, 300),
                                                Amount = objHSrh.Selected_NetTotal
                                            };

                                            objTripPlanner_HotelSummary.lstHotelComparisonDetails.Add(objHotelComparisonDetails);

                                            // The comparison list is ordered by Type, so this
                                            // booked hotel, Type 1, sorts among the alternatives
                                            // by that key.
                                            objTripPlanner_HotelSummary.lstHotelComparisonDetails = objTripPlanner_HotelSummary.lstHotelComparisonDetails.OrderBy(x => x.Type).ToList();
                                            // The summary is kept as JSON on the master row, so it
                                            // is saved with the booking.
                                            objBookMaster.TripPlanner_Summary = JsonConvert.SerializeObject(objTripPlanner_HotelSummary);

                                            // Removing the comparison details means that a later
                                            // booking in the same session does not reuse these
                                            // alternatives.
                                            HttpContextHelper.Current.Session.Remove("clsHotelComparisonDetails");

                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            // The log text starts with the service code and uses the inner
                            // exception's message when one exists. The tag added next marks the
                            // step that failed.
                            String strMessage = Ex.InnerException == null ? objHSrh.CurrentServiceCode + " : " + Convert.ToString(Ex.Message) : objHSrh.CurrentServiceCode + " : " + Convert.ToString(Ex.InnerException.Message);
                            strMessage = strMessage + " {" + "DbInsert_AddTripPlannerHotelSummaryBookMaster" + "}";
                            ErrorLogBL.LogError(En_STP_Module.Booking, En_ErrorType.Error, strMessage, true, Ex);
                        }


                        var TraceNo = "";
                        // TBO and Multireisen store the confirmation code as the trace number.
                        // Other suppliers store the reference number. Both are cut to 20
                        // characters, and an empty value leaves IssuedTicketNo unset.
                        if (objHSrh.CurrentServiceCode == OBVATOStaticData.TBOCode || objHSrh.CurrentServiceCode == OBVATOStaticData.MultireisenHotel)
                        {  // store Confirm_BookingCode instead of ReferenceNumber as BookingRefno for TBO Order Tracking
                            TraceNo = string.IsNullOrEmpty(objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode) ? "" : objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode.Length >= 20 ? objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode.Substring(0, 20) : objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode;
                        }
                        else
                        {
                            TraceNo = string.IsNullOrEmpty(objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo) ? "" : objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo.Length >= 20 ? objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo.Substring(0, 20) : objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo;
                        }

                        if (!string.IsNullOrEmpty(TraceNo))
                        {
                            // IssuedTicketNo stays unset when the trace number is empty. The
                            // pay-later step below may later replace it with the main passenger's
                            // name.
                            objBookMaster.IssuedTicketNo = TraceNo;
                        }

                        objBookMaster.CreatedBy = createby;

                        // The Expedia affiliate reference is copied for every supplier. It is null
                        // when the search request holds none.
                        objBookMaster.SuppilerReferenceKey = objHSrh.Expedia_AffiliateReferenceId;

                        // An empty advance RV number is stored as an empty string, and an amount
                        // of 0 or less is stored as 0.
                        objBookMaster.AdvanceRVNumber = !string.IsNullOrEmpty(objPassengerDetailsRequest.AdvanceRVNo) ? objPassengerDetailsRequest.AdvanceRVNo : "";
                        objBookMaster.AdvanceRVAmt = objPassengerDetailsRequest.AdvanceRVAmt > 0 ? objPassengerDetailsRequest.AdvanceRVAmt : Convert.ToDecimal(0);

                        objBookMaster.HotelSpecialRequest = objPassengerDetailsRequest.SpecialRequest;
                        // An empty city IATA code is stored as an empty string instead of null.
                        objBookMaster.HotelCityCode = !string.IsNullOrEmpty(objHSrh.CityIataCode) ? objHSrh.CityIataCode : "";

                        #region BackOffice Code Updates



                        // The back-office ids are filled on a best-effort basis. Any exception
                        // here is swallowed and the booking is saved without them.
                        try
                        {
                            // A sub-agency takes precedence over a corporate for the customer
                            // account and branch. Only the corporate path sets IsDomesticBooking.
                            if (objBookMaster.SubAgencyId != null && objBookMaster.SubAgencyId > 0)
                            {
                                // A sub-agency supplies the customer back-office account and
                                // branch. Its lookup runs before the corporate one and excludes
                                // it.
                                var subAgency = Users.SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                if (subAgency != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = subAgency.GLAccountNo;
                                    objBookMaster.BranchId = subAgency.BranchId;
                                }
                            }
                            else if (objBookMaster.CorporateId != null && objBookMaster.CorporateId > 0)
                            {
                                // The corporate path uses a branch-aware lookup and can also mark
                                // the booking domestic through the country comparison below.
                                var corporate = Users.CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);

                                if (corporate != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = corporate.GLAccountNo;
                                    objBookMaster.BranchId = corporate.BranchId;

                                    if (!string.IsNullOrEmpty(objBookMaster.HotelCountry))
                                    {
                                        // The country name is the text after the first comma of
                                        // Destination, as Split left it, so any leading space is
                                        // passed on to this lookup.
                                        string countryCode = CountryMasterBL.FetchCountryCodebyCountryName(objBookMaster.HotelCountry);

                                        if (!string.IsNullOrWhiteSpace(countryCode))
                                        {
                                            // A booking is domestic when the hotel country's code
                                            // matches the corporate's country code, compared
                                            // case-insensitively.
                                            if (!string.IsNullOrWhiteSpace(corporate?.CountryCode) && countryCode.Equals(corporate.CountryCode, StringComparison.OrdinalIgnoreCase))
                                            {
                                                objBookMaster.IsDomesticBooking = true;
                                            }

                                        }
                                    }
                                }
                                
                            }
                            // The branch back-office code is read from the branch chosen just
                            // above. Without a positive branch id this step is skipped.
                            if (objBookMaster.BranchId != null && objBookMaster.BranchId > 0)
                            {
                                var branchmaster = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                objBookMaster.BranchBackOfficeId = branchmaster.BackOfficeBranchCode;
                            }
                            if (user_detail != null && user_detail.UserId > 0)
                            {
                                // The consultant id is taken from a fresh user record. It is
                                // stored only when it is not empty.
                                var userObj = Users.UsersBL.FetchUserById(user_detail.UserId);
                                if (userObj != null && !string.IsNullOrEmpty(userObj.ConsultantID))
                                {
                                    objBookMaster.ConsultantBackOfficeId = userObj.ConsultantID;
                                }
                            }
                            // The supplier is matched on the full Supplier string, including any
                            // Sabre rate-source suffix.
                            var supplier = VALDEDOR.Supplier.SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault();
                            if (supplier != null && !string.IsNullOrEmpty(supplier.BackOfficeId))
                            {
                                objBookMaster.SupplierBackOfficeId = supplier.BackOfficeId;
                            }

                            // An itinerary booking with an invoice type and no LPO number uses the
                            // master PNR as its LPO number.
                            if (string.IsNullOrEmpty(objBookMaster.LPO_Number) && objHSrh.SendMailForItinerary && !string.IsNullOrEmpty(objHSrh.InvoiceType))
                            {
                                // MasterPNRNo has already been made a non-null, non-negative
                                // number, so this stores its digits, or "0" when no master PNR was
                                // assigned.
                                objBookMaster.LPO_Number = objBookMaster.MasterPNRNo.ToString();
                            }

                            // A pay-later request with an order number overwrites IssuedTicketNo
                            // with the main passenger's name and marks the order done.
                            if (objBookMaster.OrderNo != null && objBookMaster.OrderNo > 0 && objBookMaster.IsPayLater)
                            {
                                if (objBookMaster.PayLaterStatus == En_PayLater_Status.TRR.ToString())
                                {
                                    objBookMaster.IssuedTicketNo = objBookMaster.MainPersonName;
                                    objBookMaster.IsTRdone = true;
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            // Continue booking
                        }
                        #endregion
                        if (objHSrh != null && !string.IsNullOrEmpty(objHSrh.TotalEmission))
                        {
                            // The carbon emission total is stored as text. The per-room values go
                            // onto each pax row below.
                            objBookMaster.TotalCarbonEmission = objHSrh.TotalEmission.ToString();
                        }


                        // The first save inserts the master so its generated BookingId is
                        // available for the pax rows below.
                        STPEntities.BookMaster.Add(objBookMaster);
                        STPEntities.SaveChanges();

                        // BookingDetail collects the room booking codes in the form " Hotel
                        // (A1,B2)". ProcessHotelHoldBookingById later takes the text inside the
                        // first pair of parentheses as the supplier code.
                        string BookingDetail = "";

                        // The room number is 1-based. passCount walks the guest list in room
                        // order: each room's adults, then its children. For example, with room 1
                        // holding 2 adults and 1 child and room 2 holding 1 adult, entries 0 and 1
                        // are room 1's adults, entry 2 its child, and entry 3 room 2's adult.
                        int roomNmberCount = 0;
                        int passCount = 0;
                        foreach (Room itmBD in objHSrh.RoomDetail)
                        {

                            roomNmberCount = roomNmberCount + 1;

                            // -- adult
                            for (int x = 0; x < itmBD.NumberOfAdult; x++)
                            {
                                // For Almosafer only the first adult of each room is written. The
                                // child loop below also does not advance passCount, so the
                                // passenger list is expected to hold one entry per room.
                                if (objHSrh.CurrentServiceCode == En_Provider.Almosafer.ToString() && x > 0)
                                {
                                    break;
                                }

                                // The first adult of each room becomes the BookPaxDetails row that
                                // carries that room's prices and confirmation codes. Every later
                                // adult goes to BookTROtherPaxDetails, which has no pricing.
                                if (x == 0)
                                {
                                    BookPaxDetails objBookPaxDetails = new BookPaxDetails();
                                    objBookPaxDetails.IsMainPerson = true;
                                    objBookPaxDetails.Type = En_PaxType.Adult.ToString();
                                    // An index past the end of the guest list throws, and the
                                    // transaction rolls back the master row already inserted.
                                    objBookPaxDetails.Title = objPassengerDetailsRequest.PassengerDetails[passCount].TitleName;
                                    objBookPaxDetails.ProfileId = objPassengerDetailsRequest.PassengerDetails[passCount].ProfileId;
                                    objBookPaxDetails.FirstName = objPassengerDetailsRequest.PassengerDetails[passCount].FirstName;
                                    objBookPaxDetails.LastName = objPassengerDetailsRequest.PassengerDetails[passCount].SurName;
                                    objBookPaxDetails.FullName = objBookPaxDetails.FirstName + " " + objBookPaxDetails.LastName;
                                    // These two counts are replaced by the room's own adult and
                                    // child counts further down.
                                    objBookPaxDetails.AdultCount = objPassengerDetailsRequest.PassengerDetails[passCount].AdultCount;
                                    objBookPaxDetails.ChildCount = objPassengerDetailsRequest.PassengerDetails[passCount].ChildCount;
                                    objBookPaxDetails.Email = objPassengerDetailsRequest.Email;
                                    objBookPaxDetails.Phone = !string.IsNullOrEmpty(objPassengerDetailsRequest.CountyISd_Code) ? objPassengerDetailsRequest.CountyISd_Code + objPassengerDetailsRequest.Phone_PhoneNumber : objPassengerDetailsRequest.Phone_PhoneNumber;
                                    objBookPaxDetails.CostCentreName = objPassengerDetailsRequest.PassengerDetails[passCount].CostCenterName;
                                    if (objBookMaster.CouponCode != null)
                                    {
                                        objBookPaxDetails.DiscountReason = objBookMaster.CouponCode;
                                    }
                                    if (!string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingCode))
                                    {
                                        // Offline and B2B_Offline codes keep their full length.
                                        // Other suppliers cut the code to 20 characters, as with
                                        // the reference number below.
                                        if (objHSrh.CurrentServiceCode == En_HotelSupplier.Offline.ToString() || objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString())
                                        {
                                            objBookPaxDetails.Hotel_BookingCode = string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingCode) ? "" : itmBD.Room_BookingDetail.Confirm_BookingCode;
                                        }
                                        else
                                        {
                                            objBookPaxDetails.Hotel_BookingCode = string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingCode) ? "" : itmBD.Room_BookingDetail.Confirm_BookingCode.Length >= 20 ? itmBD.Room_BookingDetail.Confirm_BookingCode.Substring(0, 20) : itmBD.Room_BookingDetail.Confirm_BookingCode;
                                        }
                                    }
                                    else
                                    {
                                        objBookPaxDetails.Hotel_BookingCode = "";
                                        try
                                        {
                                            // Any failure while reading or splitting the manual
                                            // code is swallowed, and Hotel_BookingCode stays the
                                            // empty string set just above.
                                            if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Manual_bkCode.ToString())))
                                            {
                                                string getBkCode = HttpContextHelper.Current.Session.GetString(En_Session.Manual_bkCode.ToString());
                                                string SetCode = string.Empty;
                                                if (getBkCode.Contains('|'))
                                                {
                                                    // Split segments are chosen by room number. With
                                                    // "A|B|C", room 1 gets "A", room 2 gets "B", and
                                                    // room 3 gets "C". Rooms beyond the segment count
                                                    // fall back to segment 0. A value without '|' is
                                                    // used for every room.
                                                    if (getBkCode.Split("|").Count() > roomNmberCount - 1)
                                                    {
                                                        SetCode = getBkCode.Split("|")[roomNmberCount - 1];
                                                    }
                                                    else
                                                    {
                                                        SetCode = getBkCode.Split("|")[0];
                                                    }
                                                }
                                                else
                                                {
                                                    SetCode = getBkCode;
                                                }
                                                objBookPaxDetails.Hotel_BookingCode = SetCode.Length >= 20 ? SetCode.Substring(0, 20) : SetCode;
                                            }
                                        }
                                        catch
                                        {

                                        }

                                    }
                                    if (objHSrh.CurrentServiceCode == En_HotelSupplier.Internal.ToString())
                                    {
                                        // Internal bookings keep the full reference number. All
                                        // others cut it to 20 characters, and an empty value is
                                        // stored as "".
                                        objBookPaxDetails.Hotel_BookingRefNo = string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingReferenceNo) ? "" : itmBD.Room_BookingDetail.Confirm_BookingReferenceNo;
                                    }
                                    else
                                    {
                                        objBookPaxDetails.Hotel_BookingRefNo = string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingReferenceNo) ? "" : itmBD.Room_BookingDetail.Confirm_BookingReferenceNo.Length >= 20 ? itmBD.Room_BookingDetail.Confirm_BookingReferenceNo.Substring(0, 20) : itmBD.Room_BookingDetail.Confirm_BookingReferenceNo;
                                    }
                                    // A row counts as confirmed only when the room carries its own
                                    // confirmation code. A code taken from the manual session
                                    // value does not set this flag.
                                    objBookPaxDetails.Hotel_IsConfirmed = (string.IsNullOrEmpty(itmBD.Room_BookingDetail.Confirm_BookingCode)) ? false : true;
                                    // Convert.ToByte throws once the room number passes 255.
                                    objBookPaxDetails.Hotel_RoomNo = Convert.ToByte(roomNmberCount);
                                    // GoGlobal stores the base and tax split. Other suppliers
                                    // store the original price as BaseFare and leave Tax unset.
                                    if (objHSrh.CurrentServiceCode == En_Provider.GoGlobal.ToString())
                                    {
                                        objBookPaxDetails.BaseFare = itmBD.Room_BookingDetail.Selected_RateBasis_Base;
                                        objBookPaxDetails.Tax = itmBD.Room_BookingDetail.Selected_RateBasis_Tax;
                                    }
                                    else
                                    {
                                        objBookPaxDetails.BaseFare = itmBD.Room_BookingDetail.Selected_RateBasis_OrginalPrice;
                                    }

                                    objBookPaxDetails.RoomId = itmBD.Room_BookingDetail.Selected_RoomTypeCode;
                                    objBookPaxDetails.RoomType = itmBD.Room_BookingDetail.Selected_RoomTypeName;
                                    objBookPaxDetails.RoomCategory = itmBD.Room_BookingDetail.Selected_RateBasisName;
                                    objBookPaxDetails.AdultCount = itmBD.NumberOfAdult;
                                    objBookPaxDetails.ChildCount = itmBD.NumberOfChild;
                                    // The service fee is the room's own, while GrossServiceFee and
                                    // MarkupFee are adjusted below for the additional fee in the
                                    // same way as the master.
                                    objBookPaxDetails.ServiceFee = itmBD.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                                    if (!string.IsNullOrEmpty(objHSrh.RefundBookingSupplier) && objHSrh.RefundBookingServiceRate > 0)
                                    {
                                        // The refund insurance is split evenly across rooms. For
                                        // example, 50 over 2 rooms gives 25 per room row.
                                        objBookPaxDetails.RefundInsurancePrice = objBookMaster.RefundInsurancePrice / Convert.ToDecimal(objHSrh.RoomDetail.Count());
                                    }
                                    // For example, a room net price of 400 with 25 of refund
                                    // insurance stores a total of 425.
                                    objBookPaxDetails.Total = itmBD.Room_BookingDetail.Selected_RateBasis_NetPrice + objBookPaxDetails.RefundInsurancePrice;
                                    // The sub-agent fee is split by the room list count, not by
                                    // the RoomDetail count.
                                    objBookPaxDetails.SubAgentFee = objHSrh.Selected_SubAgentFee / objHotel_RoomDetail_Result.RoomList.Count();
                                    objBookPaxDetails.GrossServiceFee = itmBD.Room_BookingDetail.Selected_RateBasis_GrossServiceFee;
                                    objBookPaxDetails.MarkupFee = itmBD.Room_BookingDetail.Selected_RateBasis_MarkupFee;

                                    if (objHSrh.IsAdditionalFeeAdded)
                                    {
                                        objBookPaxDetails.AdditionalFee = itmBD.Room_BookingDetail.Selected_RateBasis_AdditionalFee;
                                        if (objHSrh.ISAdditionalFeeInServiceFee)
                                        {
                                            objBookPaxDetails.GrossServiceFee = objBookPaxDetails.GrossServiceFee - objBookPaxDetails.AdditionalFee;

                                        }
                                        else
                                        {
                                            objBookPaxDetails.MarkupFee = objBookPaxDetails.MarkupFee - objBookPaxDetails.AdditionalFee;
                                        }
                                    }
                                    else
                                    {
                                        objBookPaxDetails.AdditionalFee = 0;
                                    }
                                    objBookPaxDetails.AutoDiscount = itmBD.Room_BookingDetail.Selected_RateBasis_AutoDiscount;
                                    objBookPaxDetails.ManualDiscount = itmBD.Room_BookingDetail.Selected_RateBasis_ManualDiscount;
                                    if (objHSrh.IsOffline)
                                    {

                                        // Offline rows store each room's own agency fee. Online
                                        // rows store the per-room Selected_AgencyFee, which the
                                        // master holds multiplied by the room count.
                                        objBookPaxDetails.AgencyFee = itmBD.Room_BookingDetail.Selected_RateBasis_AgencyFee;

                                    }
                                    else
                                    {
                                        objBookPaxDetails.AgencyFee = objHSrh.Selected_AgencyFee;
                                    }

                                    // The id exists because the first SaveChanges has already
                                    // inserted the master.
                                    objBookPaxDetails.BookingId = objBookMaster.BookingId;
                                    objBookPaxDetails.VATRate = itmBD.Room_BookingDetail.Selected_RateBasis_VATRate;
                                    objBookPaxDetails.VATAmount = itmBD.Room_BookingDetail.Selected_RateBasis_VATAmount;
                                    objBookPaxDetails.inputVAT = itmBD.Room_BookingDetail.Selected_RateBasis_InputVAT;
                                    // The VAT rate, amount, input VAT and code are copied per
                                    // room. The master row holds no VAT columns in this method.
                                    objBookPaxDetails.VatCode = itmBD.Room_BookingDetail.Selected_RateBasis_VATCode;
                                    // Manual hotels record the room master id, unless the hotel
                                    // was typed in by data entry, along with the stay dates and an
                                    // on-hold or confirmed label.
                                    if (objHSrh.CurrentServiceCode == En_HotelSupplier.Manual.ToString())
                                    {
                                        if (!objHSrh.IsDataEntry_Hotel)
                                        {
                                            // Convert.ToInt32 throws when the room type code is
                                            // not numeric, which rolls back the booking.
                                            // Data-entry hotels skip this step.
                                            objBookPaxDetails.HotelRoomMasterId = Convert.ToInt32(itmBD.Room_BookingDetail.Selected_RoomTypeCode);
                                        }
                                        objBookPaxDetails.FromDate = objHSrh.CheckInDate;
                                        objBookPaxDetails.ToDate = objHSrh.CheckOutDate;
                                        objBookPaxDetails.Quantity = 1;
                                        if (itmBD.Room_BookingDetail.HotelManual_AllowOnHoldBooking)
                                        {
                                            // The label is a localized resource: the on-hold text
                                            // when the manual room allows on-hold booking, the
                                            // confirmed text otherwise.
                                            objBookPaxDetails.PackageOnRequest = Resources.GetResourceString("Hotel.DSR.BookOnHold", true, "B2C");
                                        }
                                        else
                                        {
                                            objBookPaxDetails.PackageOnRequest = Resources.GetResourceString("Hotel.DSR.BookConfirm", true, "B2C");
                                        }
                                    }
                                    if (itmBD != null && !string.IsNullOrEmpty(itmBD.PerRoomEmission))
                                    {
                                        objBookPaxDetails.TotalCarbonEmission = itmBD.PerRoomEmission;
                                    }
                                    // For offline refunds the refunding user is stored. The login
                                    // name is used first, then the display name from the session.
                                    if (objHSrh.IsOffline && (objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString()) && (objHSrh.OfflineTransactionType == "Refund"))
                                    {
                                        vw_Users objrefundby = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                                        if (HttpContextHelper.Current.User.Identity.Name != null)
                                        {
                                            // RefundBy is set on the master after its insert. The
                                            // context tracks it, so the second SaveChanges stores
                                            // the change.
                                            objBookMaster.RefundBy = HttpContextHelper.Current.User.Identity.Name;
                                        }
                                        else if (objrefundby != null)
                                        {
                                            objBookMaster.RefundBy = objrefundby.DisplayName;
                                        }

                                        if (objrefundby != null)
                                        {
                                            objBookPaxDetails.RefundById = objrefundby.UserId;
                                        }
                                    }

                                    // Offline B2B refunds do not record a supplier amount. Every
                                    // other case records it only when it is positive.
                                    if (objHSrh.IsOffline && (objHSrh.CurrentServiceCode == En_Provider.B2B_Offline.ToString()))
                                    {
                                        if ((objHSrh.OfflineTransactionType != "Refund") && (!string.IsNullOrEmpty(objHSrh.SupplierCurrency)))
                                        {
                                            if (itmBD.Selected_SupplierTotalAmount > 0)
                                                objBookPaxDetails.SupplierTotalAmount = itmBD.Selected_SupplierTotalAmount;
                                            if (!string.IsNullOrEmpty(objHSrh.SupplierCurrency))
                                                objBookPaxDetails.SupplierCurrency = objHSrh.SupplierCurrency;
                                        }
                                    }
                                    else
                                    {
                                        if (itmBD.Selected_SupplierTotalAmount > 0)
                                            objBookPaxDetails.SupplierTotalAmount = itmBD.Selected_SupplierTotalAmount;
                                        if (!string.IsNullOrEmpty(objHSrh.SupplierCurrency))
                                            objBookPaxDetails.SupplierCurrency = objHSrh.SupplierCurrency;
                                    }



                                    // The row is only added to the context here. The SaveChanges
                                    // after the loop inserts all rows together.
                                    STPEntities.BookPaxDetails.Add(objBookPaxDetails);
                                    if (!string.IsNullOrEmpty(objBookPaxDetails.Hotel_BookingCode))
                                    {
                                        // Each room's booking code is gathered, for example "
                                        // Hotel (A1,B2", and closed with ")" after the loop.
                                        BookingDetail = BookingDetail + (BookingDetail == "" ? " Hotel (" : ",") + objBookPaxDetails.Hotel_BookingCode;
                                    }
                                }
                                else
                                {
                                    // Adding the Other pax details
                                    BookTROtherPaxDetails objBookTROtherPaxDetails = new BookTROtherPaxDetails();
                                    // Any passenger type other than Adult is recorded as Child on
                                    // the other-pax row.
                                    if (objPassengerDetailsRequest.PassengerDetails[passCount].Type == En_PaxType.Adult)
                                    {
                                        objBookTROtherPaxDetails.Type = En_PaxType.Adult.ToString();
                                    }
                                    else
                                    {
                                        objBookTROtherPaxDetails.Type = En_PaxType.Child.ToString();
                                    }

                                    objBookTROtherPaxDetails.Title = objPassengerDetailsRequest.PassengerDetails[passCount].TitleName;
                                    objBookTROtherPaxDetails.FirstName = objPassengerDetailsRequest.PassengerDetails[passCount].FirstName;
                                    objBookTROtherPaxDetails.LastName = objPassengerDetailsRequest.PassengerDetails[passCount].SurName;
                                    objBookTROtherPaxDetails.Email = objPassengerDetailsRequest.PassengerDetails[passCount].Email; ;
                                    objBookTROtherPaxDetails.Phone = objPassengerDetailsRequest.PassengerDetails[passCount].PhoneNumber;
                                    objBookTROtherPaxDetails.CostCentreName = objPassengerDetailsRequest.PassengerDetails[passCount].CostCenterName;
                                    // The extra guest is tied to its room by the same 1-based room
                                    // number that the priced row stores in Hotel_RoomNo.
                                    objBookTROtherPaxDetails.HotelRoomNo = Convert.ToInt32(roomNmberCount);
                                    objBookTROtherPaxDetails.BookingId = objBookMaster.BookingId;

                                    STPEntities.BookTROtherPaxDetails.Add(objBookTROtherPaxDetails);
                                }

                                // The index moves on after every adult, whether that adult
                                // produced a priced row or an other-pax row.
                                passCount++;
                            }
                            // -- child
                            for (int x = 0; x < itmBD.NumberOfChild; x++)
                            {
                                // Adding the Other pax details
                                if (objHSrh.CurrentServiceCode == En_Provider.MGH.ToString())
                                {
                                    BookTROtherPaxDetails objBookTROtherPaxDetails = new BookTROtherPaxDetails();

                                    objBookTROtherPaxDetails.Type = En_PaxType.Child.ToString();
                                    objBookTROtherPaxDetails.Title = objPassengerDetailsRequest.PassengerDetails[passCount].TitleName;

                                    objBookTROtherPaxDetails.FirstName = objPassengerDetailsRequest.PassengerDetails[passCount].FirstName;
                                    objBookTROtherPaxDetails.LastName = objPassengerDetailsRequest.PassengerDetails[passCount].SurName;
                                    objBookTROtherPaxDetails.Email = objPassengerDetailsRequest.PassengerDetails[passCount].Email;
                                    objBookTROtherPaxDetails.Phone = objPassengerDetailsRequest.PassengerDetails[passCount].PhoneNumber;
                                    objBookTROtherPaxDetails.CostCentreName = objPassengerDetailsRequest.PassengerDetails[passCount].CostCenterName;
                                    objBookTROtherPaxDetails.HotelRoomNo = Convert.ToInt32(roomNmberCount);
                                    objBookTROtherPaxDetails.BookingId = objBookMaster.BookingId;

                                    STPEntities.BookTROtherPaxDetails.Add(objBookTROtherPaxDetails);
                                }

                                if (objHSrh.CurrentServiceCode != En_Provider.Almosafer.ToString())
                                {
                                    passCount++;
                                }


                            }
                        }
                        if (BookingDetail != "")
                        {
                            BookingDetail = BookingDetail + ")";
                        }
                        // With no room codes, BookingDetail stays empty and no parentheses are
                        // added.
                        objBookMaster.BookingDetail = BookingDetail;

                        // The second save stores the pax rows and BookingDetail. Committing after
                        // it makes the master and pax rows persist together.
                        STPEntities.SaveChanges();
                        transaction.Commit();
                        // From here on the booking counts as stored. Errors in the post-commit
                        // steps no longer make the method report failure.
                        IsCommitted = true;
                        #endregion

                        #region Insert Booking QC

                        // The QC answers are saved one by one after the commit. Any failure is
                        // swallowed.
                        try
                        {
                            // QC questions come from the session as a list. An empty or missing
                            // list adds nothing.
                            List<TalviNex.QCAttributeModel.QCAttributeViewModel> Attributes = SessionHelper.GetObjectFromJson<List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(TalviNex.En_Session.QCQuestions.ToString());

                            if (Attributes != null && Attributes.Count > 0)
                            {
                                foreach (var att in Attributes)
                                {
                                    BookPaxQC bq = new BookPaxQC()
                                    {
                                        AttributeId = att.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = att.CaptionName,
                                        CaptionValue = att.CaptionValue
                                    };

                                    STPEntities.BookPaxQC.Add(bq);
                                    // Saving after each answer keeps the answers already saved if
                                    // a later one fails, because the catch below swallows that
                                    // failure.
                                    STPEntities.SaveChanges();
                                }
                            }
                        }
                        catch
                        { }

                        #endregion

                        // The search is marked Booked only after the commit.
                        CommonSearchDetailsBL.UpdateSearchDetail(objHSrh.SearchId, "", "", En_Search_TransectionStatus.Booked.ToString(), 2);

                        // Quotes paid by LPO are not marked booked here.
                        if (objBookMaster.QuotationDetailId > 0)
                        {
                            // Quotes paid by LPO are not marked booked here. The stored payment
                            // type is trimmed before the comparison.
                            if (objBookMaster.PaymentType.Trim() != En_PaymentType.Lpo.ToString())
                            {
                                QuotationBL.AddQuoteBookStatus(objBookMaster.QuotationDetailId.GetValueOrDefault(), null, true);
                            }
                        }

                        // The new id is copied into the search request so that the TR number
                        // lookup and the session refresh below can use it.
                        objHSrh.NewBookingId = objBookMaster.BookingId;

                        // The TR number comes from the view row for this booking. SingleOrDefault
                        // with ?? 0 gives 0 when the row or its value is missing.
                        var ObjTrNumber = STPEntities.vw_GetTRNos.Where(c => c.BookingId == objHSrh.NewBookingId).Select(c => c.TRNo ?? 0).SingleOrDefault();
                        // ObjTrNumber is 0 when the view has no row for this booking.
                        // SingleOrDefault throws if the view returns more than one.
                        objHSrh.TRNo = ObjTrNumber;


                        // The session copy is refreshed so the next request sees NewBookingId,
                        // TRNo, NewSuperPNRNo and RefundBookingPrice.
                        SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), objHSrh);

                        // BookingIdNew accumulates every booking id created in this session.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.BookingIdNew.ToString()) != null)
                        {
                            // The existing list is extended and written back under the same key.
                            var list = SessionHelper.GetObjectFromJson<List<int>>(En_Session.BookingIdNew.ToString());
                            list.Add(objHSrh.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.BookingIdNew.ToString(), list);
                        }
                        else
                        {
                            List<int> list = new List<int>();
                            list.Add(objHSrh.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.BookingIdNew.ToString(), list);
                        }


                        if (user_detail != null && !string.IsNullOrEmpty(user_detail.GroupType) &&
                            objPassengerDetailsRequest.PaymentType == En_PaymentType.Lpo && !CommonBL.Is_CorporateAdmin())
                        {
                            // IsLPOAllow receives the user, the new booking id and the hotel
                            // module name, and sets AllowLPO for LPO bookings made by users who
                            // are not corporate admins.
                            objHSrh.AllowLPO = CommonFilterRuleBL.IsLPOAllow(user_detail.UserId, objBookMaster.BookingId, En_STP_Module.Hotel.ToString());
                        }




                        #region---Pushise Booking Code

                        // The back-office push depends on BackOffice_Provider. Push errors are
                        // logged or swallowed, and never undo the committed booking.
                        if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            // For STFS, pay-later bookings are not pushed. LPO bookings are pushed
                            // only when BackOffice_IsOrderOnlyImportTOStax is 1.
                            if (!objBookMaster.IsPayLater)
                            {
                                if (objPassengerDetailsRequest.PaymentType != En_PaymentType.Lpo)
                                {
                                    CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                }
                                else if (objPassengerDetailsRequest.PaymentType == En_PaymentType.Lpo)
                                {
                                    // This flag is read through ConfigSettingBL rather than
                                    // Shared.Value, and only the exact text "1" allows LPO
                                    // bookings to be pushed.
                                    Config objConfig = ConfigSettingBL.FetchByKeyName("BackOffice_IsOrderOnlyImportTOStax");

                                    if (objConfig != null && objConfig.Val == "1")
                                    {
                                        CommonBL.CheckIsNullOrEmpty(objBookMaster.BookingId, "");
                                    }

                                }
                            }
                        }
                        else if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                        {
                            // For eTravel, bookings with neither corporate nor sub-agency are not
                            // pushed.
                            if ((objBookMaster.CorporateId == null || objBookMaster.CorporateId == 0) && (objBookMaster.SubAgencyId == null || objBookMaster.SubAgencyId == 0))
                            {
                                //Do Nothing Just Continue To Booking Process.
                            }
                            else
                            {
                                string requestPayload = string.Empty;
                                try
                                {
                                    requestPayload = EtravelDayaSync.CreateEtravelPushDataRequest(objBookMaster.BookingId, "S", 0);
                                    // The sync status is updated only when the push reports
                                    // success.
                                    if (CRMWebServices.BackOffice.BackOfficeWS.PushEtravelTicketDetails(requestPayload, "Hotel", objBookMaster.BookingId, "HotelSale"))
                                    {
                                        CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                    }
                                }
                                catch (Exception e)
                                {
                                    ObbeMex.DBService.GenerateLog(requestPayload, "", 0, En_ExecutionStatus.Error.ToString(), "", En_Provider.Traacs.ToString(), "EtravelPushBookings", e.Message, 0, 0, "", null, ""); ;
                                }
                            }
                        }
                        else if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS")
                        {
                            if ((objBookMaster.CorporateId == null || objBookMaster.CorporateId == 0) && (objBookMaster.SubAgencyId == null || objBookMaster.SubAgencyId == 0))
                            {
                                //Do Nothing Just Continue To Booking Process.
                            }
                            else
                            {
                                string requestPayload = string.Empty;
                                // Traacs_Version 1 uses the V1 payload builder. Both versions mark
                                // the sync status and the hotel voucher number on success and
                                // clear the cached invoice JSON.
                                if (Shared.Value("Traacs_Version") == "1")
                                {
                                    try
                                    {
                                        // Both Traacs versions send the payload with the Book type
                                        // and the HotelSale label. Only the payload builder
                                        // differs between them.
                                        requestPayload = TraacsInvoiceGenerator.CreateTraacsPushHotelDataRequestV1(objBookMaster.BookingId);
                                        if (CRMWebServices.BackOffice.BackOfficeWS.PushTraacsTicketDetails(requestPayload, En_BookingType.Book.ToString(), objBookMaster.BookingId, "HotelSale", 0))
                                        {
                                            CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                            CommonBL.UpdatehotelVoucherNOForTraacs(objBookMaster.BookingId);
                                        }

                                        // The cached invoice JSON is removed after a push that
                                        // completes, whether it succeeded or not. It is not
                                        // removed when building or sending throws.
                                        HttpContextHelper.Current.Session.Remove(En_Session.TraacsInvoiceJson.ToString());
                                    }
                                    catch (Exception e)
                                    {
                                        ObbeMex.DBService.GenerateLog(requestPayload, "", 0, En_ExecutionStatus.Error.ToString(), "", En_Provider.TraacsV1.ToString(), "TraacsPushBookings", e.Message, 0, 0, "", null, "");
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        requestPayload = TraacsInvoiceGenerator.CreateTraacsPushDataRequest(objBookMaster.BookingId);
                                        if (CRMWebServices.BackOffice.BackOfficeWS.PushTraacsTicketDetails(requestPayload, En_BookingType.Book.ToString(), objBookMaster.BookingId, "HotelSale", 0))
                                        {
                                            CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                            CommonBL.UpdatehotelVoucherNOForTraacs(objBookMaster.BookingId);
                                        }

                                        HttpContextHelper.Current.Session.Remove(En_Session.TraacsInvoiceJson.ToString());
                                    }
                                    catch (Exception e)
                                    {
                                        ObbeMex.DBService.GenerateLog(requestPayload, "", 0, En_ExecutionStatus.Error.ToString(), "", En_Provider.TraacsV1.ToString(), "TraacsPushBookings", e.Message, 0, 0, "", null, "");
                                    }
                                }

                            }
                        }
                        #endregion

                        //Update Trip Basket

                        #region --- Itinerary  ---
                        

                        if (user_detail != null || (objTripBasket != null && objTripBasket.IsTripBasket))
                        {
                            // This setting is read again after the commit. Without it set to 1, no
                            // itinerary item is recorded even for a trip basket.
                            if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LORRADEX_MasterPNR")) ? "0" : Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {

                                // An itinerary item is recorded for non-individual users or an
                                // active trip basket, and only when LORRADEX_MasterPNR is 1.
                                if (!CommonBL.Is_Individual() || (objTripBasket != null && objTripBasket.IsTripBasket))
                                {
                                  
                                    // The cart is read again here because the master PNR block
                                    // before the insert did not write it back.
                                    ItineraryCart.ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart.ItineraryCart>(En_Session.clsItineraryCart.ToString());
                                    // An itinerary booking with no cart starts a new cart keyed by
                                    // this booking's master PNR.
                                    if (objHSrh.SendMailForItinerary && objItineraryCart == null)
                                    {
                                        objItineraryCart = new ItineraryCart.ItineraryCart
                                        {
                                            MasterPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault(),
                                            JourneyName = objBookMaster.journeyName
                                        };

                                        SessionHelper.SetObjectAsJson(En_Session.clsItineraryCart.ToString(), objItineraryCart);
                                    }

                                    // The item records the booking id, type, payment type and PNR,
                                    // so that the itinerary can list this hotel booking.
                                    ItineraryCart.ItineraryItem itineraryItem = new ItineraryCart.ItineraryItem()
                                    {
                                        BookingId = objBookMaster.BookingId,
                                        BookingType = En_BookingType.Book,
                                        PaymentType = objPassengerDetailsRequest.PaymentType,
                                        PNRNo = objBookMaster.PNRNo

                                    };

                                    // The rate-source suffix is removed so the name parses as an
                                    // En_Provider. A supplier that is not an enum name throws into
                                    // the outer catch after the booking is already committed.
                                    if (objBookMaster.Supplier.Contains("Sabre"))
                                    {
                                        objBookMaster.Supplier = En_Provider.Sabre.ToString();
                                    }

                                    // Enum.Parse is case-sensitive here, so the stored supplier
                                    // text must match an En_Provider member exactly.
                                    itineraryItem.Supplier = (En_Provider)Enum.Parse(typeof(En_Provider), objBookMaster.Supplier);
                                    SessionHelper.SetObjectAsJson(En_Session.clsItineraryItem.ToString(), itineraryItem);


                                    if (objTripBasket != null && objTripBasket.IsTripBasket)
                                    {
                                        // An active trip basket keeps this booking as its
                                        // itinerary item. The basket is written back below whether
                                        // it is active or not.
                                        objTripBasket.TB_ItineraryItem = itineraryItem;
                                    }

                                    SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), objTripBasket);

                                }
                            }
                        }

                        #endregion

                        #region ---TripPlanner---

                        // The trip planner cart is updated only for logged-in users who came from
                        // the trip planner.
                        if (!string.IsNullOrEmpty(objPassengerDetailsRequest.TripPlannerGoTo))
                        {
                            if (user_detail != null)
                            {
                                TripPlanner.TRRequestCart objTRRequestCartFromSession = SessionHelper.GetObjectFromJson<TripPlanner.TRRequestCart>(En_Session.clsTRRequestCart.ToString());

                                // Without a cart in the session, a new one is started with this
                                // booking's order number.
                                if (objTRRequestCartFromSession == null)
                                {
                                    objTRRequestCartFromSession = new TripPlanner.TRRequestCart()
                                    {
                                        OrderNo = objBookMaster.OrderNo.GetValueOrDefault()

                                    };
                                }
                                // Once an agenda upload is recorded it stays recorded. A booking
                                // without an attachment does not clear it.
                                if (objTRRequestCartFromSession.IsAgendaUpload == false)
                                {
                                    objTRRequestCartFromSession.IsAgendaUpload = !string.IsNullOrEmpty(objBookMaster.LPOAttachment);
                                }
                                // A cart without a positive order number takes this booking's, or
                                // 0 when the booking has none.
                                if (objTRRequestCartFromSession.OrderNo <= 0)
                                {
                                    objTRRequestCartFromSession.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                                }

                                // The item's date shows check-in and check-out as a two-digit day
                                // and a short month name in the current culture.
                                TripPlanner.TRRequestItem objTrRequestItem = new TripPlanner.TRRequestItem()
                                {
                                    BookingId = objBookMaster.BookingId,
                                    BookingType = En_BookingType.Book.ToString(),
                                    Date = objBookMaster.TravelDate.Value.ToString("dd MMM") + " - " + objBookMaster.Hotel_Checkout.Value.ToString("dd MMM"),
                                    Segment = objBookMaster.ServiceCityName,
                                    Name = objBookMaster.HotelName,
                                    TicketNo = objBookMaster.IssuedTicketNo,
                                    PNRNo = objBookMaster.PNRNo
                                };

                                if (objBookMaster.Supplier.Contains("Sabre"))
                                {
                                    objBookMaster.Supplier = En_Provider.Sabre.ToString();
                                }

                                // The trip planner item stores the supplier as text, with any
                                // Sabre suffix already removed above, so it is not parsed as an
                                // enum here.
                                objTrRequestItem.Supplier = (objBookMaster.Supplier);

                                if (objTRRequestCartFromSession.TrRequestItem == null)
                                {
                                    objTRRequestCartFromSession.TrRequestItem = new List<TripPlanner.TRRequestItem>();
                                }

                                // Each booking adds one item to the cart, which is then written
                                // back to the session.
                                objTRRequestCartFromSession.TrRequestItem.Add(objTrRequestItem);


                                SessionHelper.SetObjectAsJson(En_Session.clsTRRequestCart.ToString(), objTRRequestCartFromSession);
                            }
                        }

                        #endregion



                    }
                }
                // Reaching this line means every post-commit step finished. A failure in any of
                // them goes to the catch, which also returns true because the booking was
                // committed.
                return true;
            }
            catch (Exception e)
            {
                // The log message combines the service code, the error or inner error and the
                // first room's confirmation code, so a supplier-confirmed booking that failed to
                // save can be traced.
                string strMessage = e.InnerException == null ? objHSrh.CurrentServiceCode + " : " + Convert.ToString(e.Message) : objHSrh.CurrentServiceCode + " : " + Convert.ToString(e.InnerException.Message);
                // The log uses the first room's full confirmation code, without the 20-character
                // cut applied to IssuedTicketNo.
                string traceNo = string.IsNullOrEmpty(objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode) ? "" : objHSrh.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode;
                // The resource text is formatted with the service code and that confirmation code
                // and added to the log message in square brackets.
                strMessage = strMessage + " [" + string.Format(Resources.GetResourceString("Error.TicketIssueMessage"), objHSrh.CurrentServiceCode, traceNo) + "]";
                ErrorLogBL.LogError(En_STP_Module.Hotel, En_ErrorType.Error, strMessage, true, e);
                // Only a committed booking returns true, so callers do not continue as if a booking
                // that failed to save had been stored.
                return IsCommitted;
            }
        }

    }
}
