/*
 * Records a completed hotel booking for the dynamic-package flow. It reads the first hotel result,
 * the passenger details and the package search from session. It then fills one BookMaster row with
 * amounts, guest counts, customer, PNR, supplier and back-office data, and saves it to get its
 * generated BookingId. With that id it adds a priced BookPaxDetails row for the first adult of
 * each room and BookTROtherPaxDetails rows for other guests, saves again and commits. After the
 * commit it adds QC attributes and marks the search and quotation as booked. It also writes the
 * new booking id, trip basket, itinerary item and trip-request cart back into session, so those
 * session keys must hold values before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

using TalviNex;
using TalviNex.DynamicPackage;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using VALDEDOR.Users;
using TalviNex.Hotel;
using TalviNex.ItineraryCart;
using TalviNex.TripPlanner;
using MELTAFEN.Data;
using MELTAFEN.Models;
using VALDEDOR.Supplier;
using TalviNex.QCAttributeModel;
using VALDEDOR.Quotation;
using VALDEDOR.BackOffice;
using CRMWebServices.BackOffice;

namespace VALDEDOR.DynamicPackage
{
    public static partial class DynamicPackageBookingBL
    {
        /// <summary>
        /// Saves one hotel booking (BookMaster plus one BookPaxDetails row per room and
        /// BookTROtherPaxDetails rows for the other guests) inside one transaction, then updates
        /// session state, quotation and search status, and optionally pushes the sale to the back
        /// office. PaymentSuccess is not read here. A failure is logged and returns false.
        /// </summary>
        public static bool InsertHotelResult(ref ServiceResult ServiceResult, bool PaymentSuccess)
        {
            // These three reads sit outside the try block, so an empty HotelResult (FirstOrDefault
            // giving null) throws to the caller instead of being logged and returning false. Both
            // search variables read the same Hotel_Search_RQ property of the first result. Values
            // written through objHotel_Search later (refund price, super PNR, new booking id, TR
            // number) are the ones stored back into session near the end.
            Hotel_Search_RQ objHotel_Package_Search = ServiceResult.HotelResult.FirstOrDefault().Hotel_Search_RQ;
            Hotel_Search_RQ objHotel_Search = ServiceResult.HotelResult.FirstOrDefault().Hotel_Search_RQ;
            Hotel_RoomDetail_Result SelectedHotelRoomDetails = ServiceResult.HotelResult.FirstOrDefault().Hotel_RoomDetail_Result;
            try
            {
                #region " Execute "
                // Passenger details and the package search come from session JSON. If either is
                // missing, the first member access on it throws, and the outer catch logs the
                // error and returns false.
                PassengerDetailsRequest UserDetails = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.B2C_Hotel_passengerDetails.ToString());
                SearchPackageModel RequestSearch = SessionHelper.GetObjectFromJson<SearchPackageModel>(En_Session.RequestSearch.ToString());
                using (STPEntities objOBVATOEntities = new STPEntities())
                {
                    // Both SaveChanges calls below run inside this transaction, and Commit is
                    // reached only after the passenger rows are saved. An exception before Commit
                    // leaves the transaction uncommitted when the using block disposes it, so no
                    // partial BookMaster or passenger rows remain.
                    using (var context = objOBVATOEntities.Database.BeginTransaction())
                    {
                        // Running guest totals for the whole booking. They are summed from the
                        // search room list below and stored as short, so the sum is cast back
                        // after each addition.
                        short Adults = 0;
                        short Childs = 0;
                        BookMaster objBookMaster = new BookMaster();
                        bool IsLiveB2B = false;


                        #region Is_Live
                        // Marks whether the booking was made on the live site. The flag is stored
                        // on the row as is.
                        IsLiveB2B = CommonBL.Is_LiveBooking();


                        objBookMaster.IsLiveUrlBooking = IsLiveB2B;
                        #endregion

                        // Links this hotel row to the package booking id carried in the package
                        // search, so several product rows of one package can be grouped.
                        objBookMaster.PackagebookingId = RequestSearch.NewBookingId;
                        objBookMaster.BookingType = En_BookingType.Hotel.ToString();

                        objBookMaster.EmailAddress = UserDetails.Email;
                        #region "Payment Details"
                        objBookMaster.PaymentType = UserDetails.PaymentType.ToString();
                        objBookMaster.TotalAmount = objHotel_Search.Selected_TotalAmount;
                        // The search keeps ServiceFee, like ManualDiscount below, as a figure that
                        // still includes the total, and the row stores it with TotalAmount taken
                        // off.
                        objBookMaster.ServiceFee = (objHotel_Search.Selected_ServiceFee - objBookMaster.TotalAmount);
                        objBookMaster.PG_ServiceFee = objHotel_Search.Selected_PG_ServiceFee;
                        objBookMaster.NetAmount = 0;
                        objBookMaster.SubAgentFee = objHotel_Search.Selected_SubAgentFee;

                        if (objHotel_Search.ClientRefrence != null)
                        {
                            // Client references longer than 50 characters are cut to their first
                            // 50. The same length cap is used for the user name, IP address,
                            // device, person name and journey name below.
                            objBookMaster.STPReferenceId = objHotel_Search.ClientRefrence.Length < 50 ? objHotel_Search.ClientRefrence : objHotel_Search.ClientRefrence.Substring(0, 50); ;
                        }
                        objBookMaster.GrossServiceFee = objHotel_Search.Selected_GrossServiceFee;
                        objBookMaster.MarkupFee = objHotel_Search.Selected_MarkupFee;

                        #region " VCN Details "
                        // A virtual card public token is copied only when the search says a VCN
                        // was generated. Otherwise the column keeps its default.
                        if (objHotel_Search.IsVCNGenrated)
                        {
                            objBookMaster.ApisoPublicToken = objHotel_Search.Vcn_PublicToken;
                        }
                        #endregion
                        #region " Refund Insurance Details "
                        // Refund insurance applies only when a refund supplier is named and its
                        // rate is positive. The price is that rate as a percentage of the original
                        // net total. For example, a net total of 200 at rate 5 gives 200 * 5 / 100
                        // = 10, and the search copy keeps it rounded to two decimals.
                        if (!string.IsNullOrEmpty(objHotel_Search.RefundBookingSupplier) && objHotel_Search.RefundBookingServiceRate > 0)
                        {
                            objBookMaster.RefundInsurancePrice = Convert.ToDecimal((objHotel_Search.Selected_OrginalNetTotal * objHotel_Search.RefundBookingServiceRate) / 100);
                            objBookMaster.IsRefundInsuranceBook = true;
                            objHotel_Search.RefundBookingPrice = Math.Round(objBookMaster.RefundInsurancePrice, 2);
                        }
                        #endregion

                        #region AdditionalFee
                        // When an additional fee is part of the price, it is taken back out of the
                        // fee it was folded into, either the service fees or the markup. For
                        // example, a gross service fee of 50 that includes an additional fee of 10
                        // is stored as 40, with 10 in AdditionalFee. Without the flag the fee is
                        // stored as 0 and the other fees are left as they are.
                        if (objHotel_Search.IsAdditionalFeeAdded)
                        {
                            objBookMaster.AdditionalFee = objHotel_Search.Selected_AdditionalFee;
                            if (objHotel_Search.ISAdditionalFeeInServiceFee)
                            {
                                objBookMaster.GrossServiceFee = objBookMaster.GrossServiceFee - objBookMaster.AdditionalFee;
                                objBookMaster.ServiceFee = objBookMaster.ServiceFee - Convert.ToDecimal(objBookMaster.AdditionalFee);
                            }
                            else
                            {
                                objBookMaster.MarkupFee = objBookMaster.MarkupFee - objBookMaster.AdditionalFee;
                            }
                        }
                        else
                        {
                            objBookMaster.AdditionalFee = 0;
                        }
                        #endregion


                        objBookMaster.AutoDiscount = objHotel_Search.Selected_AutoDiscount;
                        // The manual discount is stored the same way as the service fee, as the
                        // search figure minus TotalAmount.
                        objBookMaster.ManualDiscount = (objHotel_Search.Selected_ManualDiscount - objBookMaster.TotalAmount);

                        // The search holds the agency fee per room, so the master row stores it
                        // times the number of selected rooms. For example, 15 per room with 2
                        // rooms gives 30, while each room's passenger row below gets 15.
                        objBookMaster.AgencyFee = objHotel_Search.Selected_AgencyFee * SelectedHotelRoomDetails.RoomList.Count;
                        objBookMaster.OfflinePaymentFee = objHotel_Search.OfflineAllPaymentFee;
                        #endregion

                        #region " Number of Rooms,Adults & Child "
                        // Guest counts come from the search room list, not from the passenger
                        // list. PaxCount is their sum, for example 2 adults and 1 child in room
                        // one plus 1 adult in room two gives 3 + 1 = 4.
                        foreach (Room objRoom in objHotel_Search.RoomDetail)
                        {
                            Adults = (short)(Adults + objRoom.NumberOfAdult);
                            Childs = (short)(Childs + objRoom.NumberOfChild);
                        }
                        objBookMaster.AdultCount = Adults;
                        objBookMaster.ChildCount = Childs;
                        objBookMaster.PaxCount = Convert.ToInt16(Adults + Childs);
                        #endregion

                        // Nothing counts as paid at booking time, so Remaining is the whole
                        // selected net total.
                        objBookMaster.Paid = 0;
                        objBookMaster.Remaining = objHotel_Search.Selected_NetTotal - objBookMaster.Paid;
                        // The stored currency code is the Currency_Default setting when it is set,
                        // otherwise the static default currency.
                        objBookMaster.CurrencyCode = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_Default")) ? OBVATOStaticData.ST_Currency : ObbeMex.Shared.Value("Currency_Default");

                        objBookMaster.BookDate = DateTime.Now;
                        objBookMaster.TravelDate = objHotel_Search.CheckInDate;
                        objBookMaster.Hotel_Checkout = objHotel_Search.CheckOutDate;
                        if (objHotel_Search.DestinationCode != null)
                        {
                            objBookMaster.Hotel_DestinationCode = objHotel_Search.DestinationCode.Length < 10 ? objHotel_Search.DestinationCode : objHotel_Search.DestinationCode.Substring(0, 10);
                        }
                        objBookMaster.Hotel_TotalRooms = Convert.ToByte(objHotel_Search.Rooms);
                        objBookMaster.CreatedOn = DateTime.Now;


                        // A missing identity name is treated as an empty string. CreatedBy is then
                        // empty rather than null.
                        string userName = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;
                        if (!string.IsNullOrEmpty(userName))
                        {
                            objBookMaster.CreatedBy = userName.Length < 50 ? userName : userName.Substring(0, 50);
                        }
                        else
                        {
                            objBookMaster.CreatedBy = "";
                        }

                        string ipAddress = Utility.GetClientIPAddress();
                        if (!string.IsNullOrEmpty(ipAddress))
                        {
                            objBookMaster.IPAddress = ipAddress.Length < 50 ? ipAddress : ipAddress.Substring(0, 50);
                        }

                        string devicetype = CommonBL.GetRequestDevice();
                        if (!string.IsNullOrEmpty(devicetype))
                        {
                            objBookMaster.BookingDevice = devicetype.Length < 50 ? devicetype : devicetype.Substring(0, 50);
                        }

                        // The first passenger in the list is taken as the main person, so
                        // PassengerDetails must hold at least one entry. The name is first and
                        // last name joined by a space.
                        string PersonName = UserDetails.PassengerDetails[0].FirstName + " " + UserDetails.PassengerDetails[0].LastName;
                        if (!string.IsNullOrEmpty(PersonName))
                        {
                            objBookMaster.MainPersonName = PersonName.Length < 50 ? PersonName : PersonName.Substring(0, 50);
                        }
                        #region " Hotel Booking Code - Confirm Status "
                        // Booking success on the master row is taken from the first room's
                        // confirmation status only, and only when that room has booking details.
                        if (objHotel_Search.RoomDetail[0].Room_BookingDetail != null)
                        {
                            objBookMaster.Is_Booking_Success = objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_Status;
                        }
                        #endregion

                        #region " Payment Gateway Id "
                        // A payment-gateway receipt is stored only when its id is positive. Zero
                        // or negative ids leave the column at its default.
                        if (objHotel_Search.PG_ReceiptId > 0)
                        {
                            objBookMaster.PG_ReceiptId = objHotel_Search.PG_ReceiptId;
                        }
                        #endregion
                        #region " Currency Rate "

                        // The booking currency starts as the one the passenger page chose, or the
                        // session currency when none was chosen. A corporate or sub-agency rate
                        // may replace it below.
                        objBookMaster.Currency = string.IsNullOrEmpty(UserDetails.BookCurrency) ? CurrencyMasterBL.FindSessionCurrency() : UserDetails.BookCurrency;
                        objBookMaster.Rate = UserDetails.BookCurrencyRate;

                        UserGroup objUserGroup = null;
                        #region " System & Credit Team "
                        if (HttpContextHelper.Current.Session.GetString(En_Session.SS_LoginUserGroup.ToString()) != null)
                        {
                            objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.SS_LoginUserGroup.ToString());
                            // Group types SAC, CRT, SAA and CRC skip the account-specific currency
                            // lookup. Every other group with a corporate or sub-agency id in
                            // session gets that account's currency and rate.
                            if (objUserGroup != null && (objUserGroup.GroupType != "SAC" && objUserGroup.GroupType != "CRT" && objUserGroup.GroupType != "SAA" && objUserGroup.GroupType != "CRC"))
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()) != null
                                    || HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()) != null)
                                {

                                    // When both a corporate and a sub-agency id are in session,
                                    // the sub-agency check runs second and wins, so the lookup
                                    // uses type 2 with the sub-agency id. Type 1 with the
                                    // corporate id is used only when there is no sub-agency.
                                    int type = 1;
                                    int id = 0;
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()) != null)
                                    {
                                        type = 1;
                                        id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()));
                                    }

                                    if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()) != null)
                                    {
                                        type = 2;
                                        id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()));
                                    }

                                    spGetCurrencyRateById_Result objresult = CurrencyMasterBL.GetCurrencyRateById(type, id);

                                    if (objresult != null)
                                    {
                                        // The looked-up currency is cut to 10 characters for the
                                        // row. The untruncated code and the rate are also written
                                        // onto the passenger details object used in the rest of
                                        // this method.
                                        if (objresult.Currency != null)
                                        {
                                            objBookMaster.Currency = objresult.Currency.Length < 10 ? objresult.Currency : objresult.Currency.Substring(0, 10);
                                            objBookMaster.Rate = objresult.Rate;
                                            UserDetails.BookCurrency = objresult.Currency;
                                            UserDetails.BookCurrencyRate = objresult.Rate;
                                        }
                                    }

                                }
                            }
                        }
                        #endregion
                        #endregion

                        #region QuotationDetailID
                        // The quotation detail id of the selected hotel is kept, so the quotation
                        // can be marked as booked after the commit.
                        objBookMaster.QuotationDetailId = SelectedHotelRoomDetails.HotelDetail.QuotationDetailId;
                        #endregion

                        #region "SuperPNR, USER & COOPERATE Details"
                        // A logged-in user gets user, corporate, sub-agency, order number and
                        // master PNR values. Without a user, the else branch further down handles
                        // the plain B2C case.
                        vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.B2C_UserLoginDetail.ToString());
                        if (objUser != null)
                        {
                            objBookMaster.UserId = objUser.UserId;

                            if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()) != null)
                            {
                                // Session ids are parsed with Convert.ToInt32. Only positive
                                // values are stored, so 0 leaves CorporateId or SubAgencyId null.
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString())) > 0)
                                {
                                    objBookMaster.CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()));
                                }
                            }

                            if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()) != null)
                            {
                                if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString())) > 0)
                                {
                                    objBookMaster.SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()));
                                }
                            }

                            #region " TR Details "
                            long OrderNo = 0;
                            // When the booking is made from a trip planner flow and the cart
                            // already has an order number, the hotel joins that order. It also
                            // reuses the LPO number, authoriser, date and attachment from the
                            // first earlier booking of the order that has both an LPO number and
                            // an attachment.
                            if (!string.IsNullOrEmpty(UserDetails.TripPlannerGoTo))
                            {
                                if (SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPlanner_Cart.ToString()) != null)
                                {
                                    TRRequestCart TROrder = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPlanner_Cart.ToString());
                                    if (TROrder != null && TROrder.OrderNo > 0) //Added New TR to Old TR
                                    {
                                        OrderNo = TROrder.OrderNo;
                                        if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                                        {
                                            objBookMaster.LPO_Number = "-";
                                        }
                                        if (string.IsNullOrEmpty(objBookMaster.LPOAttachment))
                                        {
                                            BookMaster objBookMasterTR = ApproveOrder.OrderApproveBL.FetchListBookingByTRId(TROrder.OrderNo)
                                                                        .Where(b => b.LPO_Number != null && b.LPOAttachment != null)
                                                                        .FirstOrDefault();
                                            if (objBookMasterTR != null)
                                            {
                                                objBookMaster.LPO_Number = objBookMasterTR.LPO_Number;
                                                objBookMaster.LPO_AuthorizeBy = objBookMasterTR.LPO_AuthorizeBy;
                                                objBookMaster.LPO_Date = objBookMasterTR.LPO_Date;
                                                objBookMaster.LPOAttachment = objBookMasterTR.LPOAttachment;
                                            }


                                        }
                                    }
                                }
                            }

                            //DON'T Change Follwing IF statement Every Try to Add LPO Number. 
                            if (!string.IsNullOrEmpty(objBookMaster.LPOAttachment) && string.IsNullOrEmpty(objBookMaster.LPO_Number))
                            {
                                objBookMaster.LPO_Number = "-";
                            }

                            // A booking that did not join an existing order may get a new order
                            // number. This needs a corporate with the approval process on and a
                            // user of group CRT, CRC or CRA. With a positive corporate id in
                            // session, a number for that corporate is generated only for on-hold
                            // payment, Sabre, or AmarthaHotel when the user group may book hotels.
                            // Without one, only on-hold bookings get a number, generated with
                            // corporate 0.
                            if (OrderNo > 0)
                            {
                                objBookMaster.OrderNo = OrderNo;
                            }
                            else
                            {
                                // GetValueOrDefault passes 0 when no corporate id was set. The
                                // lookup result is checked for null before use.
                                Corporate objCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                                if (objCorporate != null)
                                {
                                    if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                    {
                                        if (objUser.GroupType == "CRT" || objUser.GroupType == "CRC" || objUser.GroupType == "CRA")
                                        {
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()) != null
                                                && Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString())) > 0)
                                            {
                                                if (UserDetails.PaymentType == En_PaymentType.OnHold || objHotel_Search.CurrentServiceCode == En_Provider.Sabre.ToString() || (objHotel_Search.CurrentServiceCode == En_Provider.AmarthaHotel.ToString() && objUserGroup.HotelBook))
                                                {
                                                    objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(objBookMaster.CorporateId.Value);
                                                }
                                            }
                                            else if (UserDetails.PaymentType == En_PaymentType.OnHold)
                                            {
                                                objBookMaster.OrderNo = CommonListsBL.AutoGeneratedNextOrderNo(0);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            // The master (super) PNR is taken from the search request only when
                            // the LORRADEX_MasterPNR setting is 1 and the user is not an individual. A
                            // missing setting counts as 0.
                            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1 && !CommonBL.Is_Individual())
                            {
                                // NewSuperPNRNo from the package search is cast to long and copied
                                // to both the row and the search object, so later steps read the
                                // same master PNR.
                                objBookMaster.MasterPNRNo = (long)RequestSearch.NewSuperPNRNo;
                                objHotel_Search.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                            }
                        }
                        else
                        {
                            // With no user and no corporate or sub-agency in session, the booking
                            // is treated as plain B2C. It is filed under the portal's B2C customer
                            // corporate and takes its master PNR from the package search.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_corporatename.ToString()) == null)
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.B2B_subagencyname.ToString()) == null)
                                {
                                    objBookMaster.CorporateId = OBVATOStaticData.ST_PORTAL_SETTINGS[0].B2CCustomer;
                                    objBookMaster.MasterPNRNo = (long)RequestSearch.NewSuperPNRNo;
                                    objHotel_Search.NewSuperPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                }
                            }

                        }
                        #endregion
                        #region Trip Basket Changes
                        // Inside a trip basket, all products share one master PNR. A basket that
                        // already has a positive PNR forces it onto this booking. An empty basket
                        // takes this booking's PNR, made non-negative, so later products reuse it.
                        var objTripBasket = SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(En_Session.OBVATO_TripBasket.ToString());

                        if (objTripBasket != null && objTripBasket.IsTripBasket)
                        {
                            if (Convert.ToInt64(objTripBasket.MasterPNRNo) > 0)
                            {
                                objBookMaster.MasterPNRNo = objTripBasket.MasterPNRNo;
                                objHotel_Search.NewSuperPNRNo = objTripBasket.MasterPNRNo;
                            }
                            else
                            {
                                objTripBasket.MasterPNRNo = (Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault()));
                            }
                        }
                        // The basket is written back to session on every path, including when it
                        // is null or not a trip basket.
                        SessionHelper.SetObjectAsJson(En_Session.OBVATO_TripBasket.ToString(), objTripBasket);
                        #endregion

                        // PNRNo starts as the Sabre hotel PNR from the search. For Sabre bookings
                        // through the web service it may be cleared again below.
                        objBookMaster.PNRNo = objHotel_Search.SabreHotelPNRNo;
                        // Master PNR values are stored as absolute values, so a negative super PNR
                        // number becomes positive on both the row and the search object.
                        objBookMaster.MasterPNRNo = Math.Abs(objBookMaster.MasterPNRNo.GetValueOrDefault());
                        objHotel_Search.NewSuperPNRNo = Math.Abs(objHotel_Search.NewSuperPNRNo);
                        #region " Destination City ,Hotel Name,Hotel City ,Hotel Country,Hotel Code. "
                        // For Sabre with the Enable_SabreWS session flag set to true, the Sabre
                        // PNR is also stored as the universal record. An on-hold booking then has
                        // PNRNo cleared and keeps only the universal record.
                        if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.SABRECode)
                        {
                            if (HttpContextHelper.Current.Session.GetString(En_Session.Enable_SabreWS.ToString()) != null)
                            {
                                if (Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.Enable_SabreWS.ToString())))
                                {
                                    objBookMaster.TP_UniversalRecord = objHotel_Search.SabreHotelPNRNo;
                                    if (UserDetails.PaymentType.ToString() == En_PaymentType.OnHold.ToString())
                                    {
                                        objBookMaster.PNRNo = null;
                                    }
                                }
                            }
                        }
                        string DestinationCity = "";
                        string HotelName = "";
                        string HotelCountry = "";
                        string tcchode = "";
                        string servicename = "";

                        if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.DOTWCode)
                        {
                            DestinationCity = objHotel_Search.DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.GTACode)
                        {
                            DestinationCity = objHotel_Search.GTA_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.LOHCode)
                        {
                            DestinationCity = objHotel_Search.LOH_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.GTECode)
                        {
                            DestinationCity = objHotel_Search.GTE_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.WTSCode)
                        {
                            DestinationCity = objHotel_Search.WTS_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData._24x7Code)
                        {
                            DestinationCity = objHotel_Search._24x7_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.ViaComCode)
                        {
                            DestinationCity = objHotel_Search.ViaCom_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.TBOCode)
                        {
                            DestinationCity = objHotel_Search.TBO_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.HotelBeds)
                        {
                            DestinationCity = objHotel_Search.HotelBeds_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.HooJooZat)
                        {
                            DestinationCity = objHotel_Search.HooJooZat_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.Booking)
                        {
                            DestinationCity = objHotel_Search.Booking_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.Restel)
                        {
                            DestinationCity = objHotel_Search.Restel_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.IrixCode)
                        {
                            DestinationCity = objHotel_Search.Irix_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.RatesPro)
                        {
                            DestinationCity = objHotel_Search.RatesPro_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.DWT)
                        {
                            DestinationCity = objHotel_Search.DWT_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.TravelGateX)
                        {
                            DestinationCity = objHotel_Search.TravelGateX_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.MultireisenHotel)
                        {
                            DestinationCity = objHotel_Search.Multireisen_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.IrixHotel)
                        {
                            DestinationCity = objHotel_Search.IrixHotel_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.DidaTravel)
                        {
                            DestinationCity = objHotel_Search.DidaTravel_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.Expedia)
                        {
                            DestinationCity = objHotel_Search.Expedia_DestinationCode;
                        }
                        else if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.RezLive)
                        {
                            DestinationCity = objHotel_Search.RezLive_DestinationCode;
                        }
                        // The stored city is the text before the first comma of Destination, cut
                        // to 30 characters, and the country is the text after it. For example,
                        // "Paris, France" gives city "Paris" and country " France", keeping the
                        // space because nothing is trimmed. A destination without a comma makes
                        // index 1 throw, and the outer catch returns false.
                        DestinationCity = objHotel_Search.Destination.Split(',')[0].Length > 30 ? objHotel_Search.Destination.Split(',')[0].Substring(0, 30) : objHotel_Search.Destination.Split(',')[0];
                        HotelName = SelectedHotelRoomDetails.HotelDetail.HotelName;
                        HotelCountry = objHotel_Search.Destination.Split(',')[1];
                        tcchode = SelectedHotelRoomDetails.HotelDetail.HotelChainName;
                        servicename = objHotel_Search.CurrentServiceCode;


                        // For Sabre the supplier name gets a rate-source suffix: code "100" adds
                        // "/RateSource=Sabre" and "113" adds "/RateSource=Booking". Other codes
                        // leave it unchanged. Before the supplier is parsed as an enum later on,
                        // names containing "Sabre" are reset to the plain provider name.
                        if (servicename == En_Provider.Sabre.ToString())
                        {
                            if (objHotel_Search.Selected_Sabre_RateSource == "100")
                            {
                                servicename += "/RateSource=Sabre";
                            }
                            if (objHotel_Search.Selected_Sabre_RateSource == "113")
                            {
                                servicename += "/RateSource=Booking";
                            }
                        }

                        #region "Logging Wtih 100 Chars" 
                        // Hotel codes over 50 characters are cut to their first 50. A null code
                        // leaves the column unset.
                        if (SelectedHotelRoomDetails.HotelDetail.HotelCode != null)
                        {
                            objBookMaster.HotelCode = SelectedHotelRoomDetails.HotelDetail.HotelCode.Length < 50 ? SelectedHotelRoomDetails.HotelDetail.HotelCode : SelectedHotelRoomDetails.HotelDetail.HotelCode.Substring(0, 50);
                        }
                        objBookMaster.HotelCity = DestinationCity;
                        objBookMaster.HotelCountry = HotelCountry;
                        objBookMaster.HotelName = HotelName;
                        objBookMaster.HotelChainName = tcchode;
                        objBookMaster.Supplier = servicename;
                        if (objHotel_Search.CurrentServiceCode == En_HotelSupplier.Manual.ToString())
                        {
                            objBookMaster.ManualSupplier = SelectedHotelRoomDetails.HotelDetail.ManualSupplier;
                        }
                        if (objHotel_Search.SearchId > 0)
                        {
                            objBookMaster.SearchId = objHotel_Search.SearchId;
                        }
                        if (HttpContextHelper.Current.Session.GetString(En_Session.SS_AgencyLogedTravellerId.ToString()) != null)
                        {
                            objBookMaster.Travellerid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SS_AgencyLogedTravellerId.ToString()));
                        }
                        objBookMaster.ContactNo = !string.IsNullOrEmpty(UserDetails.Phone_CountryCode) ? UserDetails.Phone_CountryCode + " - " + UserDetails.Phone_PhoneNumber : UserDetails.Phone_PhoneNumber;
                        // The hotel category is stored as an integer star rating.
                        objBookMaster.HotelRating = Convert.ToInt32(SelectedHotelRoomDetails.HotelDetail.HotelCategory);
                        objBookMaster.NoOfNight = objHotel_Search.Night;
                        // The stored room count is the number of rooms in the selected room list.
                        // It replaces the value taken from the search's room count earlier.
                        objBookMaster.Hotel_TotalRooms = (byte)SelectedHotelRoomDetails.RoomList.Count();

                        // The hotel address falls back to the first location when the address is
                        // empty.
                        if (!string.IsNullOrEmpty(SelectedHotelRoomDetails.HotelDetail.Address))
                        {
                            objBookMaster.HotelAddress = SelectedHotelRoomDetails.HotelDetail.Address;
                        }
                        else
                        {
                            objBookMaster.HotelAddress = SelectedHotelRoomDetails.HotelDetail.FirstLocation;
                        }

                        // For Sabre the hotel phone comes from the first room's selected rate.
                        // Every other supplier uses the phone from the hotel details.
                        if (objHotel_Search.CurrentServiceCode != OBVATOStaticData.SABRECode)
                        {
                            objBookMaster.HotelContactNo = SelectedHotelRoomDetails.HotelDetail.HotelPhone;
                        }
                        else //Get Contact Number from RoomRate Selected
                        {
                            objBookMaster.HotelContactNo = objHotel_Search.RoomDetail[0].Room_BookingDetail.Selected_SabreHotelPhone;
                        }
                        #endregion
                        #endregion

                        // Every payment-method amount starts at zero on the new row, including the
                        // offline payment fee.
                        objBookMaster.Cash = 0;
                        objBookMaster.NetCC = 0;
                        objBookMaster.CCCharges = 0;
                        objBookMaster.OfflinePaymentFee = 0;
                        objBookMaster.Cheque = 0;
                        objBookMaster.UCCF_Payment = 0;

                        try
                        {
                            #region " Quotation No "
                            // The quotation id is looked up by the part of the quote number before
                            // the first underscore. The search for the second IndexOf starts one
                            // character before that underscore, so it finds the same one. For
                            // example, "Q123_5" gives IndexOf 4 and looks up "Q123". A quote
                            // number with no underscore, or starting with one, makes IndexOf
                            // throw. Like any failure of the lookup or status update, that is
                            // ignored here and QuoteNo stays unset.
                            if (!string.IsNullOrEmpty(UserDetails.QuoteNo))
                            {
                                int intQuoteId = QuotationBL.FetchQoutationIdByNameNo(UserDetails.QuoteNo.Substring(0, UserDetails.QuoteNo.IndexOf('_', (UserDetails.QuoteNo.IndexOf('_') - 1))));
                                QuotationBL.UpdateQuotationStatus(En_QuotationStatus.Booked.ToString(), intQuoteId);
                                objBookMaster.QuoteNo = Convert.ToString(intQuoteId);
                            }
                            #endregion " END "
                        }
                        catch
                        {
                        }

                        #region " TRNo "
                        // The referenced TR number is stored on the row. When it is positive, that
                        // TR is also updated with the IsTrDone flag from the passenger details.
                        objBookMaster.RefOrderNo = UserDetails.TRNo;
                        if (UserDetails.TRNo > 0)
                        {
                            BookingBL.UpdateIsTRDone(UserDetails.TRNo, UserDetails.IsTrDone);
                        }
                        objBookMaster.Remarks = UserDetails.Remarks;
                        #endregion " END "

                        #region " Trip type "
                        objBookMaster.TripType = objHotel_Search.TripTypeId;
                        #endregion " END "

                        objBookMaster.InvoiceAmount = 0;

                        if (UserDetails.JourneyName != null)
                        {
                            objBookMaster.journeyName = UserDetails.JourneyName.Length < 50 ? UserDetails.JourneyName : UserDetails.JourneyName.Substring(0, 50);
                        }

                        // Each booking gets a new random GUID stored as its email approval code.
                        objBookMaster.EmailApproveCode = Guid.NewGuid();
                        objBookMaster.IsTRRequest = objHotel_Search.IsTRRequest;

                        #region " ServiceCityName "
                        if (objHotel_Search.HotelCityName != null)
                        {
                            objBookMaster.ServiceCityName = objHotel_Search.HotelCityName.Length < 50 ? objHotel_Search.HotelCityName : objHotel_Search.HotelCityName.Substring(0, 50);
                        }

                        #endregion " END "

                        objBookMaster.IsInPolicy = SelectedHotelRoomDetails.HotelDetail.Is_InPolicy;
                        #region "Help Desk Login"
                        // A help-desk login in session marks the booking with that help-desk id.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.SS_HelpDeskDetails.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result objLoggedHelpDesk = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.SS_HelpDeskDetails.ToString());
                            if (objLoggedHelpDesk != null)
                            {
                                objBookMaster.HelpDeskId = objLoggedHelpDesk.HelpDeskId;
                            }
                        }
                        #endregion

                        // For approval-process corporates and users of group CRT, CRC or CRA, a
                        // best-hotel summary kept in session by the trip planner gets this hotel
                        // added as a Type 1 comparison entry. It is then stored on the row as JSON
                        // and removed from session, so it is attached only once. Any error here is
                        // logged and the booking still goes ahead.
                        try {
                            Corporate objCorporate = CorporateBL.FetchById(objBookMaster.CorporateId.GetValueOrDefault());
                            if (objCorporate != null)
                            {
                                if (objCorporate.IsApprovalProcess.GetValueOrDefault())
                                {
                                    if (objUser.GroupType == "CRT" || objUser.GroupType == "CRC" || objUser.GroupType == "CRA")
                                    {
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.TR_HotelBestSummary.ToString()) != null)
                                        {
                                            TripPlanner_HotelSummary ObjTR_Hotels = new TripPlanner_HotelSummary();

                                            ObjTR_Hotels = SessionHelper.GetObjectFromJson<TripPlanner_HotelSummary>(En_Session.TR_HotelBestSummary.ToString());
                                            ObjTR_Hotels.HotelResut = objHotel_Search;

                                            HotelComparisonDetails obj_hotelcompare = new HotelComparisonDetails
                                            {
                                                Type = 1,
                                                HotelName = SelectedHotelRoomDetails.HotelDetail.HotelName,
                                                Rating = SelectedHotelRoomDetails.HotelDetail.HotelCategory == 0 ? "No Star" : SelectedHotelRoomDetails.HotelDetail.HotelCategory.ToString() + " Star",
                                                Location = SelectedHotelRoomDetails.HotelDetail.Address,
                                                InPolicy = SelectedHotelRoomDetails.HotelDetail.Is_InPolicy ? true : false,
                                                OutPolicy = SelectedHotelRoomDetails.HotelDetail.Is_OutPolicy ? true : false,
                                                Amount = objHotel_Search.Selected_NetTotal
                                            };
                                            ObjTR_Hotels.lstHotelComparisonDetails.Add(obj_hotelcompare);
                                            // Entries are sorted by Type, so this Type 1 entry is
                                            // placed by its type and not simply at the end.
                                            ObjTR_Hotels.lstHotelComparisonDetails = ObjTR_Hotels.lstHotelComparisonDetails.OrderBy(x => x.Type).ToList();

                                            objBookMaster.TripPlanner_Summary = Newtonsoft.Json.JsonConvert.SerializeObject(ObjTR_Hotels);

                                            HttpContextHelper.Current.Session.Remove(En_Session.TR_HotelBestSummary.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) {
                            string Supplier = ex.InnerException == null ? objHotel_Search.CurrentServiceCode + " : " + Convert.ToString(ex.Message) : objHotel_Search.CurrentServiceCode + " : " + Convert.ToString(ex.InnerException.Message);
                            Supplier += " {DbInsert_AddTripPlannerHotelSummaryBookMaster}";
                            ErrorLogBL.LogError(En_STP_Module.CrossProduct, En_ErrorType.CatchBlock_Exception, Supplier, true, ex);
                        }
                        #region " Issued Ticket No "

                        string strIssuedTicketNo = "";
                        // The issued ticket number is the first room's confirmation code for TBO
                        // and MultireisenHotel, and its booking reference for every other
                        // supplier. It is cut to 20 characters. An empty value leaves the column
                        // unset.
                        if (objHotel_Search.CurrentServiceCode == OBVATOStaticData.TBOCode || objHotel_Search.CurrentServiceCode == OBVATOStaticData.MultireisenHotel)
                        {
                            strIssuedTicketNo = string.IsNullOrEmpty(objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode) ? "" :
                                    objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode.Length >= 20 ?
                                    objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode.Substring(0, 20) :
                                    objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode;
                        }
                        else
                        {
                            strIssuedTicketNo = string.IsNullOrEmpty(objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo) ? "" :
                                                objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo.Length >= 20 ?
                                                objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo.Substring(0, 20) :
                                                objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo;
                        }

                        if (!string.IsNullOrEmpty(strIssuedTicketNo))
                        {
                            objBookMaster.IssuedTicketNo = strIssuedTicketNo;
                        }

                        #endregion

                        objBookMaster.CreatedBy = userName;
                        // The Expedia affiliate reference id from the search is stored as the
                        // supplier reference key.
                        objBookMaster.SuppilerReferenceKey = objHotel_Search.Expedia_AffiliateReferenceId;

                        try
                        {
                            #region " Back office Code Add "
                            // Back-office ids come from the sub-agency when there is one,
                            // otherwise from the corporate branch. The branch code follows from
                            // the BranchId found. The consultant id comes from the user record,
                            // and the supplier back-office id comes from a supplier whose name
                            // equals the stored supplier string, Sabre suffix included. Errors in
                            // this block are ignored so the booking can still be saved.
                            if (objBookMaster.SubAgencyId != null && objBookMaster.SubAgencyId > 0)
                            {
                                SubAgency objSubAgency = SubAgencyBL.FetchById(objBookMaster.SubAgencyId.Value);
                                if (objSubAgency != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objSubAgency.GLAccountNo;
                                    objBookMaster.BranchId = objSubAgency.BranchId;
                                }

                            }
                            else if (objBookMaster.CorporateId != null && objBookMaster.CorporateId > 0)
                            {
                                Corporate objCorporate = CorporateBL.FetchCorporateBranchById(objBookMaster.CorporateId.Value);
                                if (objCorporate != null)
                                {
                                    objBookMaster.CustomerBackOfficeId = objCorporate.GLAccountNo;
                                    objBookMaster.BranchId = objCorporate.BranchId;
                                }
                            }

                            if (objBookMaster.BranchId > 0)
                            {
                                BranchMaster objBranchMaster = BranchMasterBL.FetchById(objBookMaster.BranchId.Value);
                                objBookMaster.BranchBackOfficeId = objBranchMaster.BackOfficeBranchCode;
                            }

                            if (objUser != null && objUser.UserId > 0)
                            {
                                User objUserDet = UsersBL.FetchUserById(objUser.UserId);
                                if (objUserDet != null && !string.IsNullOrEmpty(objUserDet.ConsultantID))
                                {
                                    objBookMaster.ConsultantBackOfficeId = objUserDet.ConsultantID;
                                }
                            }

                            MELTAFEN.Models.Supplier objSupplier = SupplierBL.FetchSupplier().Where(x => x.SupplierName == objBookMaster.Supplier).FirstOrDefault();
                            if (objSupplier != null && !string.IsNullOrEmpty(objSupplier.BackOfficeId))
                            {
                                objBookMaster.SupplierBackOfficeId = objSupplier.BackOfficeId;
                            }
                            #endregion " End "
                        }
                        catch (Exception ex)
                        {

                        }
                        // The master row is saved first, inside the transaction, to get its
                        // generated BookingId. Every passenger row below needs that id as its
                        // foreign key.
                        objOBVATOEntities.BookMaster.Add(objBookMaster);
                        objOBVATOEntities.SaveChanges();
                        int BookingId = objBookMaster.BookingId;

                        // PassengerCount walks the flat passenger list across rooms in room order,
                        // with each room's adults first and then its children. For example, room
                        // one with 2 adults and 1 child and room two with 1 adult use indices 0
                        // and 1, then 2, then 3. Hotel_RoomNo is the 1-based room number written
                        // on each row.
                        string BookingDetail = "";
                        int Hotel_RoomNo = 0;
                        int PassengerCount = 0;
                        foreach (Room objRoom in objHotel_Search.RoomDetail)
                        {
                            Hotel_RoomNo = Hotel_RoomNo + 1;
                            for (int i = 0; i < objRoom.NumberOfAdult; i++)
                            {
                                // Only the first adult of each room gets a BookPaxDetails row
                                // carrying the room's booking codes and prices. Every other adult
                                // is stored as a BookTROtherPaxDetails row without prices.
                                if (i == 0)
                                {
                                    BookPaxDetails objBookHotelPaxDetails = new BookPaxDetails();
                                    objBookHotelPaxDetails.IsMainPerson = true;
                                    objBookHotelPaxDetails.Type = En_PaxType.ADT.ToString();
                                    objBookHotelPaxDetails.Title = UserDetails.PassengerDetails[PassengerCount].Title;
                                    objBookHotelPaxDetails.FirstName = UserDetails.PassengerDetails[PassengerCount].FirstName;
                                    objBookHotelPaxDetails.LastName = UserDetails.PassengerDetails[PassengerCount].LastName;
                                    objBookHotelPaxDetails.FullName = objBookHotelPaxDetails.FirstName + " " + objBookHotelPaxDetails.LastName;
                                    objBookHotelPaxDetails.Email = UserDetails.Email;
                                    objBookHotelPaxDetails.Phone = !string.IsNullOrEmpty(UserDetails.Phone_CountryCode) ? UserDetails.Phone_CountryCode + UserDetails.Phone_PhoneNumber : UserDetails.Phone_PhoneNumber;
                                    if (!string.IsNullOrEmpty(objRoom.Room_BookingDetail.Confirm_BookingCode))
                                    {
                                        objBookHotelPaxDetails.Hotel_BookingCode = string.IsNullOrEmpty(objRoom.Room_BookingDetail.Confirm_BookingCode) ? "" :
                                                                objRoom.Room_BookingDetail.Confirm_BookingCode.Length >= 20 ?
                                                                objRoom.Room_BookingDetail.Confirm_BookingCode.Substring(0, 20) :
                                                                objRoom.Room_BookingDetail.Confirm_BookingCode;
                                    }
                                    else
                                    {
                                        objBookHotelPaxDetails.Hotel_BookingCode = "";

                                        #region Expedia Booking Reference UAT
                                        try
                                        {
                                            // With no confirmation code, the code falls back to an
                                            // Expedia reference held in session. A pipe-separated
                                            // value is indexed by the 1-based room number when it
                                            // has more parts than that number, otherwise its first
                                            // part is used. For example, with "A|B|C", room 1
                                            // takes "B" and room 3 takes "A". Failures here are
                                            // ignored and the code stays empty.
                                            if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.Expdia_Booking_Ref.ToString()))) 
                                            {
                                                string expediaBookingReference = HttpContextHelper.Current.Session.GetString(En_Session.Expdia_Booking_Ref.ToString());
                                                string bookingReference = string.Empty;
                                                if (expediaBookingReference.Contains('|'))
                                                {
                                                    if (expediaBookingReference.Split("|").Count() > Hotel_RoomNo)
                                                    {
                                                        bookingReference = expediaBookingReference.Split("|")[Hotel_RoomNo];
                                                    }
                                                    else
                                                    {
                                                        bookingReference = expediaBookingReference.Split("|")[0];
                                                    }
                                                }
                                                else
                                                {
                                                    bookingReference = expediaBookingReference; 
                                                }
                                            objBookHotelPaxDetails.Hotel_BookingCode = bookingReference.Length >= 20 ?
                                                                                       bookingReference.Substring(0, 20) : bookingReference;
                                            }
                                        }
                                        catch {}
                                        #endregion

                                    }
                                    // Amartha booking references are stored in full. Every other
                                    // supplier's reference is cut to 20 characters.
                                    if (objHotel_Search.CurrentServiceCode == En_HotelSupplier.Amartha.ToString())
                                    {
                                        objBookHotelPaxDetails.Hotel_BookingRefNo = string.IsNullOrEmpty(objRoom.Room_BookingDetail.Confirm_BookingReferenceNo) ? "" :
                                                                objRoom.Room_BookingDetail.Confirm_BookingReferenceNo;
                                    }
                                    else
                                    {
                                        objBookHotelPaxDetails.Hotel_BookingRefNo = string.IsNullOrEmpty(objRoom.Room_BookingDetail.Confirm_BookingReferenceNo) ? "" :
                                                                objRoom.Room_BookingDetail.Confirm_BookingReferenceNo.Length >= 20 ?
                                                                objRoom.Room_BookingDetail.Confirm_BookingReferenceNo.Substring(0, 20) :
                                                                objRoom.Room_BookingDetail.Confirm_BookingReferenceNo;
                                    }
                                    // A room counts as confirmed exactly when it has a non-empty
                                    // confirmation code.
                                    objBookHotelPaxDetails.Hotel_IsConfirmed = string.IsNullOrEmpty(objRoom.Room_BookingDetail.Confirm_BookingCode) ? false : true;
                                    objBookHotelPaxDetails.Hotel_RoomNo = Convert.ToByte(Hotel_RoomNo);
                                    // RezLive rooms store base and tax separately. Every other
                                    // supplier stores the rate's original price as the base fare
                                    // and leaves Tax untouched.
                                    if (objHotel_Search.CurrentServiceCode == En_Provider.RezLive.ToString())
                                    {
                                        objBookHotelPaxDetails.BaseFare = objRoom.Room_BookingDetail.Selected_RateBasis_Base;
                                        objBookHotelPaxDetails.Tax = objRoom.Room_BookingDetail.Selected_RateBasis_Tax;
                                    }
                                    else
                                    {
                                        objBookHotelPaxDetails.BaseFare = objRoom.Room_BookingDetail.Selected_RateBasis_OrginalPrice;
                                    }
                                    objBookHotelPaxDetails.RoomId = objRoom.Room_BookingDetail.Selected_RoomTypeCode;
                                    objBookHotelPaxDetails.RoomType = objRoom.Room_BookingDetail.Selected_RoomTypeName;
                                    objBookHotelPaxDetails.RoomCategory = objRoom.Room_BookingDetail.Selected_RateBasisName;
                                    objBookHotelPaxDetails.ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                                    if (!string.IsNullOrEmpty(objHotel_Search.RefundBookingSupplier) && objHotel_Search.RefundBookingServiceRate > 0)
                                    {
                                        // Refund insurance is split evenly across the search's
                                        // rooms. For example, 30 over 3 rooms is 10 on each main
                                        // guest row.
                                        objBookHotelPaxDetails.RefundInsurancePrice = objBookMaster.RefundInsurancePrice / objHotel_Search.RoomDetail.Count();
                                    }
                                    // The room's net price plus its insurance share is taken off
                                    // the room service fee. For example, a service fee of 120 with
                                    // a net price of 100 and insurance of 10 is stored as 10.
                                    decimal Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice + Convert.ToDecimal(objBookHotelPaxDetails.RefundInsurancePrice);
                                    objBookHotelPaxDetails.Total = 0;
                                    objBookHotelPaxDetails.ServiceFee = objBookHotelPaxDetails.ServiceFee - Selected_RateBasis_NetPrice;
                                    objBookHotelPaxDetails.AutoDiscount = objRoom.Room_BookingDetail.Selected_RateBasis_AutoDiscount;
                                    objBookHotelPaxDetails.ManualDiscount = objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount + Selected_RateBasis_NetPrice;
                                    // The sub-agent fee is divided evenly by the number of
                                    // selected rooms, for example 40 over 2 rooms gives 20 per
                                    // room row.
                                    objBookHotelPaxDetails.SubAgentFee = objHotel_Search.Selected_SubAgentFee / SelectedHotelRoomDetails.RoomList.Count();
                                    objBookHotelPaxDetails.GrossServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_GrossServiceFee;
                                    objBookHotelPaxDetails.MarkupFee = objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee;
                                    // The per-room additional fee is removed from the room's gross
                                    // service fee or markup in the same way as on the master row.
                                    if (objHotel_Search.IsAdditionalFeeAdded)
                                    {
                                        objBookHotelPaxDetails.AdditionalFee = objRoom.Room_BookingDetail.Selected_RateBasis_AdditionalFee;
                                        if (objHotel_Search.ISAdditionalFeeInServiceFee)
                                        {
                                            objBookHotelPaxDetails.GrossServiceFee = objBookHotelPaxDetails.GrossServiceFee - objBookHotelPaxDetails.AdditionalFee;
                                        }
                                        else
                                        {
                                            objBookHotelPaxDetails.MarkupFee = objBookHotelPaxDetails.MarkupFee - objBookHotelPaxDetails.AdditionalFee;
                                        }
                                    }
                                    else
                                    {
                                        objBookHotelPaxDetails.AdditionalFee = 0;
                                    }
                                    objBookHotelPaxDetails.ManualDiscount = objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount;
                                    objBookHotelPaxDetails.AgencyFee = objHotel_Search.Selected_AgencyFee;
                                    objBookHotelPaxDetails.BookingId = BookingId;
                                    objBookHotelPaxDetails.VATRate = objRoom.Room_BookingDetail.Selected_RateBasis_VATRate;
                                    objBookHotelPaxDetails.VATAmount = objRoom.Room_BookingDetail.Selected_RateBasis_VATAmount;
                                    objBookHotelPaxDetails.inputVAT = objRoom.Room_BookingDetail.Selected_RateBasis_InputVAT;
                                    objBookHotelPaxDetails.VatCode = objRoom.Room_BookingDetail.Selected_RateBasis_VATCode;
                                    #region " Package Booking Code - Confirm Status "
                                    // Manually contracted hotels also store the stay dates, a
                                    // quantity of 1 and an on-hold or confirm label from
                                    // resources. Unless the hotel was entered as data entry, the
                                    // selected room type code is parsed as the room master id.
                                    if (objHotel_Search.CurrentServiceCode == En_HotelSupplier.Manual.ToString())
                                    {
                                        if (!objHotel_Search.IsDataEntry_Hotel)
                                        {
                                            objBookHotelPaxDetails.HotelRoomMasterId = Convert.ToInt32(objRoom.Room_BookingDetail.Selected_RoomTypeCode);
                                        }
                                        objBookHotelPaxDetails.FromDate = objHotel_Search.CheckInDate;
                                        objBookHotelPaxDetails.ToDate = objHotel_Search.CheckOutDate;
                                        objBookHotelPaxDetails.Quantity = 1;
                                        if (objRoom.Room_BookingDetail.HotelManual_AllowOnHoldBooking)
                                        {
                                            objBookHotelPaxDetails.PackageOnRequest = Resources.GetResourceString("Hotel.DSR.BookOnHold", true, En_LanguageKeyword.B2C.ToString());
                                        }
                                        else
                                        {
                                            objBookHotelPaxDetails.PackageOnRequest = Resources.GetResourceString("Hotel.DSR.BookConfirm", true, En_LanguageKeyword.B2C.ToString());
                                        }
                                    }
                                    #endregion
                                    objOBVATOEntities.BookPaxDetails.Add(objBookHotelPaxDetails);
                                    if (!string.IsNullOrEmpty(objBookHotelPaxDetails.Hotel_BookingCode))
                                    {
                                        // Non-empty booking codes are collected into a summary
                                        // such as " Hotel (AB12,CD34", and the closing parenthesis
                                        // is added after the loop.
                                        BookingDetail = BookingDetail + ((BookingDetail == "") ? " Hotel (" : ",") + objBookHotelPaxDetails.Hotel_BookingCode;
                                    }
                                }
                                else
                                {
                                    BookTROtherPaxDetails objbookothpax = new BookTROtherPaxDetails();
                                    // Extra adults are typed from the passenger entry, so a
                                    // non-adult entry found at an adult position is stored as a
                                    // child.
                                    if (UserDetails.PassengerDetails[PassengerCount].Type == En_PaxType.ADT)
                                    {
                                        objbookothpax.Type = En_PaxType.ADT.ToString();
                                    }
                                    else
                                    {
                                        objbookothpax.Type = En_PaxType.CHD.ToString();
                                    }
                                    objbookothpax.Title = UserDetails.PassengerDetails[PassengerCount].Title;
                                    objbookothpax.FirstName = UserDetails.PassengerDetails[PassengerCount].FirstName;
                                    objbookothpax.LastName = UserDetails.PassengerDetails[PassengerCount].LastName;
                                    objbookothpax.Email = UserDetails.Email;
                                    objbookothpax.Phone = UserDetails.Phone_PhoneNumber;
                                    objbookothpax.HotelRoomNo = Convert.ToByte(Hotel_RoomNo);
                                    objbookothpax.BookingId = BookingId;
                                    objOBVATOEntities.BookTROtherPaxDetails.Add(objbookothpax);
                                }
                                PassengerCount = PassengerCount + 1;
                            }


                            // Children get an other-pax row only for GoGlobal. PassengerCount
                            // still advances for every child, so the next room's adults keep
                            // reading the right entries.
                            for (int i = 0; i < objRoom.NumberOfChild; i++)
                            {
                                if (objHotel_Search.CurrentServiceCode == En_Provider.GoGlobal.ToString())
                                {
                                    BookTROtherPaxDetails objbookothpax = new BookTROtherPaxDetails();
                                    objbookothpax.Type = En_PaxType.CHD.ToString();
                                    objbookothpax.Title = UserDetails.PassengerDetails[PassengerCount].Title;
                                    objbookothpax.FirstName = UserDetails.PassengerDetails[PassengerCount].FirstName;
                                    objbookothpax.LastName = UserDetails.PassengerDetails[PassengerCount].LastName;
                                    objbookothpax.Email = UserDetails.Email;
                                    objbookothpax.Phone = UserDetails.Phone_PhoneNumber;
                                    objbookothpax.HotelRoomNo = Convert.ToByte(Hotel_RoomNo);
                                    objbookothpax.BookingId = BookingId;
                                    objOBVATOEntities.BookTROtherPaxDetails.Add(objbookothpax);
                                }
                                PassengerCount = PassengerCount + 1;
                            }
                        }
                        if (BookingDetail != "")
                        {
                            BookingDetail = BookingDetail + ")";
                        }
                        // The booking summary is written onto the already saved master row, and
                        // the second SaveChanges stores it together with all passenger rows before
                        // the commit.
                        objBookMaster.BookingDetail = BookingDetail;
                        objOBVATOEntities.SaveChanges();

                        context.Commit();

                        #region " Add QC Details "
                        // QC attributes are saved after the commit, each with its own SaveChanges,
                        // so a failure here is ignored and cannot undo the booking.
                        try
                        {
                            List<QCAttributeViewModel> objQCDetails = SessionHelper.GetObjectFromJson<List<QCAttributeViewModel>>(En_Session.B2B_QCAttribute.ToString());
                            if (objQCDetails != null && objQCDetails.Count > 0)
                            {
                                foreach (var item in objQCDetails)
                                {
                                    BookPaxQC objBookPax = new BookPaxQC()
                                    {
                                        AttributeId = item.AttributeId,
                                        BookingId = objBookMaster.BookingId,
                                        CaptionName = item.CaptionName,
                                        CaptionValue = item.CaptionValue
                                    };

                                    objOBVATOEntities.BookPaxQC.Add(objBookPax);
                                    objOBVATOEntities.SaveChanges();
                                }
                            }
                        }
                        catch { }
                        #endregion " Add QC Details "

                        #region " Update Search Details "
                        // The search record is marked with the Book transaction status.
                        CommonSearchDetailsBL.UpdateSearchDetail(objHotel_Search.SearchId, "", "", En_Search_TransectionStatus.Book.ToString(), 2);
                        #endregion

                        #region QuotationDetailID
                        // The quotation line is marked as booked only for payments other than on
                        // hold. PaymentType is trimmed before the comparison.
                        if (objBookMaster.QuotationDetailId > 0)
                        {
                            if (objBookMaster.PaymentType.Trim() != En_PaymentType.OnHold.ToString())
                            {
                                QuotationBL.AddQuoteBookStatus(objBookMaster.QuotationDetailId.GetValueOrDefault(), null, true);
                            }
                        }
                        #endregion

                        #region " Session "
                        // The new booking id and its TR number are put on the search object, which
                        // is then stored as the provisional hotel result in session. The TR number
                        // is 0 when the view has no number. SingleOrDefault throws if the view
                        // returns more than one row for the booking.
                        objHotel_Search.NewBookingId = objBookMaster.BookingId;
                        long _TRNo = (from c in objOBVATOEntities.vw_GetTRNos where c.BookingId == objHotel_Search.NewBookingId select c.TRNo ?? 0).SingleOrDefault();
                        objHotel_Search.TRNo = _TRNo;
                        SessionHelper.SetObjectAsJson(En_Session.SS_Hotel_ProvisionalResult.ToString(), objHotel_Search);

                        #region " Session "
                        // The session keeps a list of every booking id created in this session.
                        // This id is appended, or a new list is started when the key is empty.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.SS_NewBookingIds.ToString()) != null)
                        {
                            List<int> BookingIds = SessionHelper.GetObjectFromJson<List<int>>(En_Session.SS_NewBookingIds.ToString());
                            BookingIds.Add(objHotel_Search.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.SS_NewBookingIds.ToString(), BookingIds);
                        }
                        else
                        {
                            List<int> BookingIds = new List<int>();
                            BookingIds.Add(objHotel_Search.NewBookingId);
                            SessionHelper.SetObjectAsJson(En_Session.SS_NewBookingIds.ToString(), BookingIds);
                        }
                        #endregion
                        #endregion

                        #region LPO
                        // For on-hold bookings by users with a group type who are not corporate
                        // admins, the search object records whether an LPO may be attached to this
                        // booking.
                        if (objUser != null && !string.IsNullOrEmpty(objUser.GroupType) && UserDetails.PaymentType == En_PaymentType.OnHold)
                        {
                            if (!CommonBL.Is_CorporateAdmin())
                            {
                                objHotel_Search.AllowLPO = CommonFilterRuleBL.IsLPOAllow(objUser.UserId, objBookMaster.BookingId, En_STP_Module.Hotel.ToString());
                            }
                        }
                        #endregion

                        // The sale is pushed to the back office only when the BackOffice_Provider
                        // setting, upper-cased, is ETRAVEL. A push that reports success marks the
                        // booking as synced. A failure is logged with the request text and does
                        // not change the result.
                        if (ObbeMex.Shared.Value("BackOffice_Provider").ToUpper() != "STFS" && ObbeMex.Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                        {
                            if ((objBookMaster.CorporateId.HasValue && objBookMaster.CorporateId != 0) || (objBookMaster.SubAgencyId.HasValue || objBookMaster.SubAgencyId != 0))
                            {
                                string etravelRes = string.Empty;
                                try
                                {
                                    etravelRes = EtravelDayaSync.CreateEtravelPushDataRequest(objBookMaster.BookingId, "S", 0);
                                    bool isUpdate = BackOfficeWS.PushEtravelTicketDetails(etravelRes, "Hotel", objBookMaster.BookingId, "HotelSale");
                                    if (isUpdate)
                                    {
                                        CommonBL.UpdateBackOfficeSyncStatus(objBookMaster.BookingId);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    DBService.GenerateLog(etravelRes, "", 0, En_ExecutionStatus.Error.ToString(), "", En_Provider.Etravel.ToString(), "EtravelPushBookings", ex.Message, 0, 0, "");
                                }
                            }
                        }
                        #region "Trip Planner"
                        // With master PNRs enabled, a user who is not an individual, or any trip
                        // basket, gets an itinerary item for this booking. When mail for the
                        // itinerary is requested and no cart exists, a cart keyed by the master
                        // PNR is created first. In a trip basket the item is also stored on the
                        // basket.
                        if (objUser != null || (objTripBasket != null && objTripBasket.IsTripBasket))
                        {
                            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR")) == 1)
                            {
                                if (!CommonBL.Is_Individual() || (objTripBasket != null && objTripBasket.IsTripBasket))
                                {
                                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.Reference_ItineraryCart.ToString());
                                    if (objHotel_Search.SendMailForItinerary && objItineraryCart == null)
                                    {
                                        objItineraryCart = new ItineraryCart();

                                        objItineraryCart.MasterPNRNo = objBookMaster.MasterPNRNo.GetValueOrDefault();
                                        objItineraryCart.JourneyName = objBookMaster.journeyName;

                                        SessionHelper.SetObjectAsJson(En_Session.Reference_ItineraryCart.ToString(), objItineraryCart);
                                    }

                                    ItineraryItem objItiItem = new ItineraryItem();
                                    objItiItem.BookingId = objBookMaster.BookingId;
                                    objItiItem.BookingType = En_BookingType.Hotel;
                                    objItiItem.PaymentType = UserDetails.PaymentType;
                                    objItiItem.PNRNo = objBookMaster.PNRNo;
                                    if (objBookMaster.Supplier.Contains("Sabre")) { objBookMaster.Supplier = En_Provider.Sabre.ToString(); }
                                    // Enum.Parse needs a plain provider name, which is why the
                                    // Sabre suffix was removed just above. A supplier string that
                                    // is not an En_Provider member throws here.
                                    objItiItem.Supplier = (En_Provider)Enum.Parse(typeof(En_Provider), objBookMaster.Supplier);

                                    SessionHelper.SetObjectAsJson(En_Session.Reference_ItineraryItem.ToString(), objItiItem);
                                    if (objTripBasket != null && objTripBasket.IsTripBasket)
                                    {
                                        objTripBasket.TB_ItineraryItem = objItiItem;
                                    }
                                    SessionHelper.SetObjectAsJson(En_Session.OBVATO_TripBasket.ToString(), objTripBasket);
                                }
                            }
                        }
                        #endregion
                        // Trip planner bookings by a logged-in user are added to the trip-request
                        // cart in session. A missing cart, or one without an order number, takes
                        // this booking's order number. IsAgendaUpload, once true, stays true.
                        if (!string.IsNullOrEmpty(UserDetails.TripPlannerGoTo) && objUser != null)
                        {
                            TRRequestCart objTR_Basket = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TripPlanner_Cart.ToString());
                            if (objTR_Basket == null)
                            {
                                objTR_Basket = new TRRequestCart();
                                objTR_Basket.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                            }
                            if (!objTR_Basket.IsAgendaUpload)
                            {
                                objTR_Basket.IsAgendaUpload = !string.IsNullOrEmpty(objBookMaster.LPOAttachment);
                            }
                            if (objTR_Basket.OrderNo <= 0)
                            {
                                objTR_Basket.OrderNo = objBookMaster.OrderNo.GetValueOrDefault();
                            }

                            TRRequestItem objTR_RQITEM = new TRRequestItem();
                            objTR_RQITEM.BookingId = objBookMaster.BookingId;
                            objTR_RQITEM.BookingType = En_BookingType.Hotel.ToString();
                            // Check-in and check-out are shown as "dd MMM" joined by a dash, for
                            // example "05 Mar - 08 Mar". Both dates must be set for Value to
                            // succeed.
                            objTR_RQITEM.Date = objBookMaster.TravelDate.Value.ToString("dd MMM") + " - " + objBookMaster.Hotel_Checkout.Value.ToString("dd MMM");
                            objTR_RQITEM.Segment = objBookMaster.ServiceCityName;
                            objTR_RQITEM.Name = objBookMaster.HotelName;
                            objTR_RQITEM.TicketNo = objBookMaster.IssuedTicketNo;
                            objTR_RQITEM.PNRNo = objBookMaster.PNRNo;
                            if (objBookMaster.Supplier.Contains("Sabre")) { objBookMaster.Supplier = En_Provider.Sabre.ToString(); }
                            objTR_RQITEM.Supplier = objBookMaster.Supplier;

                            if (objTR_Basket.TrRequestItem == null)
                            {
                                objTR_Basket.TrRequestItem = new List<TRRequestItem>();
                            }
                            objTR_Basket.TrRequestItem.Add(objTR_RQITEM);
                            SessionHelper.SetObjectAsJson(En_Session.TripPlanner_Cart.ToString(), objTR_Basket);
                        }
                    }
                }
                #endregion
                // True means the booking rows were committed and the session updates finished.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including after Commit, is logged together with the supplier and
                // the first room's booking code, and the method returns false.
                string Supplier = ex.InnerException == null ? objHotel_Search.CurrentServiceCode + " : " + Convert.ToString(ex.Message) : objHotel_Search.CurrentServiceCode + " : " + Convert.ToString(ex.InnerException.Message);
                string strIssuedTicketNo = string.IsNullOrEmpty(objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode) ? "" : objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode;
                // string.Format fills the resource's ticket-issue message with the supplier code
                // and the first room's booking code. The result is added to the log text in
                // brackets.
                Supplier = Supplier + " [" + string.Format(Resources.GetResourceString("Error.TicketIssueMessage"), objHotel_Search.CurrentServiceCode, strIssuedTicketNo) + "]";
                ErrorLogBL.LogError(En_STP_Module.Hotel, En_ErrorType.CatchBlock_Exception, Supplier, true, ex);
                return false;
            }
        }
    }
}
