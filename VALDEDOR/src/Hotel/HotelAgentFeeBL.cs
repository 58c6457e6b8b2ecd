/*
 * Applies an agent fee or discount to hotel prices held in session at three stages: the search
 * result list, the room detail with its rate bases, and the per-room selections of the search
 * request. Each of the three Add methods reads its data from session and branches on an operation
 * code: "+" and "-" for a flat amount, "%" and "-%" for a percentage, and, for the guest list
 * only, "F" for a target total. It then branches on whether the current user is a sub-agent or a
 * TC user. TC-user prices are rebuilt as gross service fee plus markup plus agency fee minus auto
 * and manual discounts, while sub-agent prices take the fee straight onto the stored original
 * price. VAT is then added as a percentage of the new price, and any error is logged with the fee
 * and code and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Model;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Hotel
{
    /// <summary>
    /// Holds no fields; every method works on objects passed in or read from session, so a caller
    /// sees the changes only through the returned object or through the session keys a method
    /// writes back.
    /// </summary>
    public static class HotelAgentFeeBL
    {
        /// <summary>
        /// Splits one amount between two exclusive fields. Fee codes ("+", "%", "F") put it in
        /// AgencyFee and zero ManualDiscount; discount codes ("-", "-%") zero AgencyFee and put it
        /// in ManualDiscount. For example, ("+", 10) gives AgencyFee 10 and ManualDiscount 0, and
        /// ("-", 10) gives AgencyFee 0 and ManualDiscount 10.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount(Hotel_Search_Result objHotel_Search_Result, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            // The comparisons are exact and case-sensitive, so "f", the default empty string or
            // any other code matches neither branch and leaves both fields as they were.
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objHotel_Search_Result.AgencyFee = AgentFee;
                objHotel_Search_Result.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objHotel_Search_Result.AgencyFee = 0;
                objHotel_Search_Result.ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Applies the same fee/discount split to one rate basis; the room-detail method uses it
        /// for each TC-user rate before rebuilding that rate's ServiceFee.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_RateBasis(RateBasis objRateBasis, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objRateBasis.AgencyFee = AgentFee;
                objRateBasis.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objRateBasis.AgencyFee = 0;
                objRateBasis.ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Applies the same split to the request-level Selected_AgencyFee and
        /// Selected_ManualDiscount; the guest-list method calls it after its room loop, or on every
        /// room for "F".
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ objHotel_Search_RQ, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objHotel_Search_RQ.Selected_AgencyFee = AgentFee;
                objHotel_Search_RQ.Selected_ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objHotel_Search_RQ.Selected_AgencyFee = 0;
                objHotel_Search_RQ.Selected_ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Applies the same split to one room's selected rate-basis fields, which the guest-list
        /// method then folds into that room's Selected_RateBasis_ServiceFee.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_Room(Room_BookingDetail objRoom_BookingDetail, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objRoom_BookingDetail.Selected_RateBasis_AgencyFee = AgentFee;
                objRoom_BookingDetail.Selected_RateBasis_ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objRoom_BookingDetail.Selected_RateBasis_AgencyFee = 0;
                objRoom_BookingDetail.Selected_RateBasis_ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Recomputes PriceFrom for every search result from its stored original values, so a
        /// repeated call replaces the earlier fee instead of stacking on it. The list comes from
        /// session and is returned, but this method does not write it back; an unmatched code
        /// returns it as read.
        /// </summary>
        public static List<Hotel_Search_Result> AddAgentfeeInResultlist(decimal AgentFee, string Opration)
        {
            List<Hotel_Search_Result> objHotel_Search_Result = new List<Hotel_Search_Result>();
            objHotel_Search_Result = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelSearchResult.ToString());
            Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
            // The portal settings are read only for VAT_Supplier, which the "+" branch uses to
            // decide whether VAT applies.
            vw_PortalSettings PortalSettings = PortalSettingsBL.PortalSettings_User("");
            try
            {
                // Priceup is recomputed for each item in the percentage branches. VatPrice starts
                // at 0 and is assigned only when VAT applies, so when VAT is inactive the later +=
                // adds nothing.
                decimal Priceup = 0;
                decimal VatPrice = 0;
                VATDetail objVATDetail = new VATDetail();
                // The VAT detail is deserialised only when its session key holds a value;
                // otherwise a freshly constructed VATDetail is used.
                if (HttpContextHelper.Current.Session.GetString(En_Session.VATDetail.ToString()) != null)
                {
                    objVATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString());
                }
                // A flat amount is added on top of the result price.
                if (Opration == "+")
                {
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        // The role is checked for each item; a user who is neither a sub-agent nor
                        // a TC user leaves the item unchanged.
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = Convert.ToDecimal(AgentFee);
                            // For a sub-agent, the price is the original price and original
                            // service fee plus the flat fee. For example, OrignalPrice 100 with
                            // service fee 20 and fee 10 gives 130 before VAT.
                            item.PriceFrom = item.OrignalPrice + item.OrignalSereviceFee + Convert.ToDecimal(AgentFee);
                            // In this branch VAT applies only when no supplier is selected or the
                            // selection contains the portal's VAT supplier. For example, a pre-VAT
                            // price of 130 at VatRate 5 gives VatPrice 6.5 and PriceFrom 136.5.
                            if (objVATDetail.IsVatActive && (Hotel_Search_RQ.SelectedSupplier == null || (Hotel_Search_RQ.SelectedSupplier != null && Hotel_Search_RQ.SelectedSupplier.Contains(PortalSettings.VAT_Supplier))))
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // For a TC user the fee goes into AgencyFee, with ManualDiscount
                            // zeroed, and the service fee is then rebuilt around it. For example,
                            // GrossServiceFee 20, MarkupFee 5, AgencyFee 10, AutoDiscount 2 and
                            // ManualDiscount 0 give SereviceFee 33 and, with OrignalPrice 100, a
                            // pre-VAT PriceFrom of 133.
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            // The price is based on OrignalPrice plus the rebuilt service fee, not
                            // on the previous PriceFrom, so a fee applied earlier does not carry
                            // over.
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            if (objVATDetail.IsVatActive && (Hotel_Search_RQ.SelectedSupplier == null || (Hotel_Search_RQ.SelectedSupplier != null && Hotel_Search_RQ.SelectedSupplier.Contains(PortalSettings.VAT_Supplier))))
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                    }
                }
                else if (Opration == "-")
                {
                    // A flat amount is taken off the result price.
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        if (CommonBL.Is_Subagenct())
                        {
                            // SubAgentFee is stored as a negative amount so that it records the
                            // reduction; for example, a fee of 10 gives -10 and a pre-VAT
                            // PriceFrom of 100 + 20 - 10 = 110.
                            item.SubAgentFee = (0 - Convert.ToDecimal(AgentFee));
                            item.PriceFrom = (item.OrignalPrice + item.OrignalSereviceFee - Convert.ToDecimal(AgentFee));
                            // Here VAT depends only on IsVatActive; the supplier condition used in
                            // the "+" branch is not checked.
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // With "-" the amount becomes ManualDiscount and AgencyFee becomes 0.
                            // Using the earlier figures, 20 + 5 + 0 - 2 - 10 gives SereviceFee 13
                            // and PriceFrom 113 before VAT.
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                    }
                }
                else if (Opration == "%")
                {
                    // AgentFee is read as a percentage of each item's original price plus original
                    // service fee.
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {

                        Priceup = 0;
                        // For example, OrignalPrice 100 and OrignalSereviceFee 20 at AgentFee 10
                        // give Priceup (120 × 10) / 100 = 12; for a sub-agent, PriceFrom is then
                        // 132 before VAT.
                        Priceup = ((item.OrignalPrice + item.OrignalSereviceFee) * AgentFee) / 100;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = (Priceup);
                            // For sub-agents, the original service fee is part of the percentage
                            // base and of the price itself.
                            item.PriceFrom = (item.OrignalPrice + item.OrignalSereviceFee + (Priceup));
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // The computed amount Priceup is passed on, not the percentage, so
                            // AgencyFee holds 12 in the example above.
                            Assign_SubAgency_ManualDiscount(item, Priceup, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                    }
                }
                else if (Opration == "-%")
                {
                    // The percentage is taken off the price instead.
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        Priceup = 0;
                        // With the same figures, Priceup is 12 and a sub-agent's pre-VAT PriceFrom
                        // is 120 - 12 = 108, with SubAgentFee -12.
                        Priceup = ((item.OrignalPrice + item.OrignalSereviceFee) * AgentFee) / 100;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = (0 - Priceup);
                            item.PriceFrom = (item.OrignalPrice + item.OrignalSereviceFee - Priceup);
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // The "-%" code puts Priceup into ManualDiscount, so the rebuilt
                            // service fee drops by that amount.
                            Assign_SubAgency_ManualDiscount(item, Priceup, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            if (objVATDetail.IsVatActive)
                            {
                                VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            }
                            item.PriceFrom += VatPrice;
                        }
                    }
                }
                // The changed list is handed back to the caller; the session copy is not updated
                // here.
                return objHotel_Search_Result;
            }

            catch (Exception ex)
            {
                // The bare throw rethrows the same exception with its stack intact after the fee
                // and code are logged.
                Log.Error("Error in AddAgentfeeInResultlist AgentFee: " + AgentFee + " Opration " + Opration, ex);
                throw;
            }
        }

        /// <summary>
        /// Updates both the session search results and the room detail's rate bases for the same
        /// fee. The search list is written back to session, and the room detail is returned without
        /// being saved. Unlike the result-list method, the search-result branches add VAT at
        /// VatRate with no IsVatActive check.
        /// </summary>
        public static Hotel_RoomDetail_Result AddAgentfeeInDetailslist(decimal AgentFee, string Opration)
        {
            decimal Priceup = 0;
            decimal VatPrice = 0;
            List<Hotel_Search_Result> objHotel_Search_Result = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.HotelSearchResult.ToString());
            Hotel_RoomDetail_Result objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            VATDetail objVATDetail = new VATDetail();
            // The VAT detail is deserialised only when the session key is set; otherwise a fresh
            // VATDetail is used.
            if (HttpContextHelper.Current.Session.GetString(En_Session.VATDetail.ToString()) != null)
            {
                objVATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString());
            }
            try
            {
                if (Opration == "+")
                {

                    // The search-result prices are rebuilt exactly as in AddAgentfeeInResultlist,
                    // except for the VAT condition.
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = Convert.ToDecimal(AgentFee);
                            // As in AddAgentfeeInResultlist, sub-agent prices here include the
                            // original service fee. For example, 100 + 20 + 10 gives 130 before
                            // VAT.
                            item.PriceFrom = item.OrignalPrice + item.OrignalSereviceFee + Convert.ToDecimal(AgentFee);
                            // VAT is added here on every call, with no check on IsVatActive or the
                            // supplier.
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                    }

                    // Counter holds the RoomId whose PreRoomprice may be updated next; it advances
                    // only after an update, so rooms must appear with RoomId 0, 1, 2 and so on for
                    // later ones to match.
                    int Counter = 0;
                    var currency = ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
                    // Falls back to "0.00" when the shared setting is missing or empty.
                    string CurrencyFormat_DecimalDigit = string.IsNullOrEmpty(currency?.ToString()) ? "0.00" : currency.ToString();
                    // Counts the characters after the first '.'; "0.00" gives 2 and "0.000" gives
                    // 3. A format with no '.' makes IndexOf return -1, so the whole string is
                    // counted, and "0" gives 1.
                    int FractionalDigit = CurrencyFormat_DecimalDigit.Substring(CurrencyFormat_DecimalDigit.IndexOf('.') + 1).Count();
                    // Walks every room, room type and rate basis, and reprices each rate.
                    foreach (RoomDetail objRoomDetail in objHotel_RoomDetail_Result.RoomList)
                    {
                        foreach (RoomType item in objRoomDetail.RoomTypeList)
                        {
                            foreach (RateBasis item1 in item.RateBasisList)
                            {
                                if (CommonBL.Is_Subagenct())
                                {
                                    // For a sub-agent the flat fee is added to both NetPrice and
                                    // Price, starting from their original values.
                                    item1.NetPrice = item1.OrignalNetPrice + Convert.ToDecimal(AgentFee);
                                    item1.Price = item1.OrignalPrice + Convert.ToDecimal(AgentFee);
                                    item1.SubAgentFee = Convert.ToDecimal(AgentFee);
                                    // This branch takes VAT from the session VatRate; the other
                                    // room-detail branches use each rate's own VATRate.
                                    VatPrice = (item1.NetPrice * objVATDetail.VatRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    // Only a room that already has a PreRoomprice is updated. Once
                                    // a rate updates it, Counter moves past this RoomId, so only
                                    // the first rate of the room does so. For example, rooms 0 and
                                    // 1 both get their first rate's NetPrice, but if room 0 has
                                    // PreRoomprice 0, Counter stays 0 and room 1 never matches.
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                                else if (CommonBL.Is_TCUser())
                                {
                                    // For a TC user the rate's AgencyFee takes the fee and its
                                    // ManualDiscount is zeroed before ServiceFee is rebuilt.
                                    Assign_SubAgency_ManualDiscount_RateBasis(item1, AgentFee, Opration);
                                    item1.ServiceFee = item1.GrossServiceFee + item1.MarkupFee + item1.AgencyFee - item1.AutoDiscount - item1.ManualDiscount;
                                    // NetPrice is built from OrignalPrice plus the rebuilt
                                    // ServiceFee, then VAT at the rate's VATRate is stored in
                                    // VATAmount and added on.
                                    item1.NetPrice = item1.OrignalPrice + item1.ServiceFee;
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        // In this branch the PreRoomprice is updated from the rate
                                        // whose original net price, rounded to the currency's
                                        // fraction digits, equals the room's PreRoomOriginalPrice.
                                        // For example, with 2 digits an OrignalNetPrice of 150.004
                                        // rounds to 150.00 and matches a stored 150.00.
                                        if (Counter == objRoomDetail.RoomId && objRoomDetail.PreRoomOriginalPrice == Math.Round(item1.OrignalNetPrice, FractionalDigit))
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Opration == "-")
                {
                    // The "-" branch mirrors "+" with the fee subtracted and negative fee values
                    // stored.
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = (0 - Convert.ToDecimal(AgentFee));
                            item.PriceFrom = (item.OrignalPrice + item.OrignalSereviceFee - Convert.ToDecimal(AgentFee));
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                    }
                    // Counter starts again from 0 for the rooms in this branch.
                    int Counter = 0;
                    foreach (RoomDetail objRoomDetail in objHotel_RoomDetail_Result.RoomList)
                    {
                        foreach (RoomType item in objRoomDetail.RoomTypeList)
                        {
                            foreach (RateBasis item1 in item.RateBasisList)
                            {
                                if (CommonBL.Is_Subagenct())
                                {
                                    // For a sub-agent the fee is subtracted from the original net
                                    // and base prices; for example, OrignalNetPrice 200 and fee 10
                                    // give 190 before VAT.
                                    item1.NetPrice = item1.OrignalNetPrice - Convert.ToDecimal(AgentFee);
                                    item1.Price = item1.OrignalPrice - Convert.ToDecimal(AgentFee);
                                    item1.SubAgentFee = (0 - Convert.ToDecimal(AgentFee));
                                    // VAT here uses the rate's own VATRate.
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                                else if (CommonBL.Is_TCUser())
                                {
                                    // For a TC user the fee becomes the rate's ManualDiscount and
                                    // its AgencyFee is set to 0, so ServiceFee drops by the fee.
                                    Assign_SubAgency_ManualDiscount_RateBasis(item1, AgentFee, Opration);
                                    item1.ServiceFee = item1.GrossServiceFee + item1.MarkupFee + item1.AgencyFee - item1.AutoDiscount - item1.ManualDiscount;
                                    item1.NetPrice = item1.OrignalPrice + item1.ServiceFee;
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    // Unlike "+", the PreRoomprice update here does not compare
                                    // the rounded original net price; the first rate of each
                                    // matching room is used.
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Opration == "%")
                {
                    // In this branch the search results and the rates use different percentage
                    // bases.
                    int Counter = 0;
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        Priceup = 0;
                        // Search results use original price plus original service fee as the base,
                        // as in the result-list method.
                        Priceup = ((item.OrignalPrice + item.OrignalSereviceFee) * AgentFee) / 100;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = Priceup;
                            item.PriceFrom = item.OrignalPrice + item.OrignalSereviceFee + Priceup;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, Priceup, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                    }
                    foreach (RoomDetail objRoomDetail in objHotel_RoomDetail_Result.RoomList)
                    {
                        foreach (RoomType item in objRoomDetail.RoomTypeList)
                        {
                            foreach (RateBasis item1 in item.RateBasisList)
                            {
                                Priceup = 0;
                                // Rates use OrignalNetPrice as the base. For example, 200 at 10
                                // gives Priceup 20; a sub-agent's NetPrice is then 220, and at
                                // VATRate 5 the VATAmount is 11 and the final NetPrice is 231.
                                Priceup = (item1.OrignalNetPrice * AgentFee) / 100;
                                if (CommonBL.Is_Subagenct())
                                {
                                    item1.NetPrice = item1.OrignalNetPrice + Priceup;
                                    item1.Price = item1.OrignalPrice + Priceup;
                                    item1.SubAgentFee = (Priceup);
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                                else if (CommonBL.Is_TCUser())
                                {
                                    // The TC-user rate receives the computed Priceup as its
                                    // AgencyFee, not the percentage.
                                    Assign_SubAgency_ManualDiscount_RateBasis(item1, Priceup, Opration);
                                    item1.ServiceFee = item1.GrossServiceFee + item1.MarkupFee + item1.AgencyFee - item1.AutoDiscount - item1.ManualDiscount;
                                    // NetPrice is OrignalPrice plus the rebuilt ServiceFee, even
                                    // though Priceup was derived from OrignalNetPrice.
                                    item1.NetPrice = item1.OrignalPrice + item1.ServiceFee;
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Opration == "-%")
                {

                    // "-%" takes the percentage off both the search results and the rates.
                    int Counter = 0;
                    foreach (Hotel_Search_Result item in objHotel_Search_Result)
                    {
                        Priceup = 0;
                        Priceup = ((item.OrignalPrice + item.OrignalSereviceFee) * AgentFee) / 100;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = 0 - Priceup;
                            item.PriceFrom = item.OrignalPrice + item.OrignalSereviceFee - Priceup;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, Priceup, Opration);
                            item.SereviceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.PriceFrom = item.OrignalPrice + item.SereviceFee;
                            VatPrice = (item.PriceFrom * objVATDetail.VatRate) / 100;
                            item.PriceFrom += VatPrice;
                        }
                    }
                    foreach (RoomDetail objRoomDetail in objHotel_RoomDetail_Result.RoomList)
                    {
                        foreach (RoomType item in objRoomDetail.RoomTypeList)
                        {
                            foreach (RateBasis item1 in item.RateBasisList)
                            {
                                Priceup = 0;
                                // For example, OrignalNetPrice 200 at 10 gives Priceup 20, so a
                                // sub-agent's NetPrice is 180 before VAT and its SubAgentFee is
                                // -20.
                                Priceup = (item1.OrignalNetPrice * AgentFee) / 100;
                                if (CommonBL.Is_Subagenct())
                                {
                                    item1.NetPrice = item1.OrignalNetPrice - Priceup;
                                    item1.Price = item1.OrignalPrice - Priceup;
                                    item1.SubAgentFee = (0 - Priceup);
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                                else if (CommonBL.Is_TCUser())
                                {
                                    // For a TC user, Priceup becomes the rate's ManualDiscount.
                                    Assign_SubAgency_ManualDiscount_RateBasis(item1, Priceup, Opration);
                                    item1.ServiceFee = item1.GrossServiceFee + item1.MarkupFee + item1.AgencyFee - item1.AutoDiscount - item1.ManualDiscount;
                                    item1.NetPrice = item1.OrignalPrice + item1.ServiceFee;
                                    VatPrice = (item1.NetPrice * item1.VATRate) / 100;
                                    item1.VATAmount = VatPrice;
                                    item1.NetPrice += VatPrice;
                                    if (objRoomDetail.PreRoomprice > 0)
                                    {
                                        if (Counter == objRoomDetail.RoomId)
                                        {
                                            objRoomDetail.PreRoomprice = item1.NetPrice;
                                            Counter += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only the search list is saved back to session; the updated room detail reaches
                // the caller solely as the return value.
                SessionHelper.SetObjectAsJson(En_Session.HotelSearchResult.ToString(), objHotel_Search_Result);
                return objHotel_RoomDetail_Result;
            }

            catch (Exception ex)
            {
                // The error is logged with the fee and code, then rethrown unchanged.
                Log.Error("Error in AddAgentfeeInDetailslist AgentFee " + AgentFee + " Opration " + Opration, ex);
                throw;
            }
        }

        /// <summary>
        /// Reprices each room selected in the session search request and sets the request's totals
        /// and fee fields. It also supports "F", where AgentFee is the desired net total. The
        /// updated request is returned, but it is not written back to session here.
        /// </summary>
        public static Hotel_Search_RQ AddAgentfeeInGuestlist(decimal AgentFee, string Opration)
        {
            decimal Priceup = 0;
            decimal AgentFeeSum = 0;
            decimal RateBasisPrice = 0;
            decimal porducttaxPrice = 0;
            // The room detail is used here only for its room count in the "F" branch, and it is
            // written back to session at the end as it was read.
            Hotel_RoomDetail_Result objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
            try
            {
                // A flat fee is applied per room.
                if (Opration == "+")
                {
                    foreach (Room objRoom in Hotel_Search_RQ.RoomDetail)
                    {
                        if (CommonBL.Is_TCUser())
                        {
                            // Only TC users have their room prices rebuilt; sub-agent rooms keep
                            // their stored values and only the fee total changes for them.
                            Assign_SubAgency_ManualDiscount_Room(objRoom.Room_BookingDetail, AgentFee, Opration);
                            objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_GrossServiceFee + objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee +
                                                                                       objRoom.Room_BookingDetail.Selected_RateBasis_AgencyFee - objRoom.Room_BookingDetail.Selected_RateBasis_AutoDiscount - objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount;
                            // The room price starts from Selected_RateBasis_Price, not from an
                            // original field, so its current value feeds straight into NetPrice.
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_Price + objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                            // For example, Price 100 and ServiceFee 33 give 133, and VATRate 5
                            // adds 6.65 for a NetPrice of 139.65.
                            porducttaxPrice = (objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice * objRoom.Room_BookingDetail.Selected_RateBasis_VATRate) / 100;
                            objRoom.Room_BookingDetail.Selected_RateBasis_VATAmount = porducttaxPrice;
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice += porducttaxPrice;
                        }
                        // This sum runs for every role, so Selected_NetTotal is the total of all
                        // rooms' current NetPrice values.
                        RateBasisPrice += objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice;
                        // The fee is counted once per room; with two rooms and fee 10, AgentFeeSum
                        // is 20.
                        AgentFeeSum += Convert.ToDecimal(AgentFee);
                    }
                    Hotel_Search_RQ.Selected_NetTotal = RateBasisPrice;
                    if (CommonBL.Is_Subagenct())
                    {
                        // A sub-agent gets only the summed fee recorded; no room price is changed
                        // in this branch.
                        Hotel_Search_RQ.Selected_SubAgentFee = AgentFeeSum;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        // The request service fee is the original service fee plus the fee summed
                        // over all rooms, for example the original plus 20 for two rooms.
                        Hotel_Search_RQ.Selected_ServiceFee = Hotel_Search_RQ.Selected_OrginalServiceFee + AgentFeeSum;
                        // The request-level fields receive the single per-room fee, not the sum.
                        Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ, AgentFee, Opration);
                    }
                }
                else if (Opration == "-")
                {

                    // A flat discount is applied per room.
                    foreach (Room objRoom in Hotel_Search_RQ.RoomDetail)
                    {
                        if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_Room(objRoom.Room_BookingDetail, AgentFee, Opration);
                            // After the assignment AgencyFee is 0, so the amount comes off through
                            // ManualDiscount. For example, 20 + 5 - 0 - 2 - 10 gives ServiceFee
                            // 13.
                            objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_GrossServiceFee + objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee -
                                                                                   objRoom.Room_BookingDetail.Selected_RateBasis_AgencyFee - objRoom.Room_BookingDetail.Selected_RateBasis_AutoDiscount - objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount;
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_Price + objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                            porducttaxPrice = (objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice * objRoom.Room_BookingDetail.Selected_RateBasis_VATRate) / 100;
                            objRoom.Room_BookingDetail.Selected_RateBasis_VATAmount = porducttaxPrice;
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice += porducttaxPrice;
                        }
                        RateBasisPrice += objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice;
                        // The summed amount is negative; with two rooms and fee 10 it is -20, and
                        // adding it lowers Selected_ServiceFee.
                        AgentFeeSum += 0 - Convert.ToDecimal(AgentFee);
                    }
                    Hotel_Search_RQ.Selected_NetTotal = RateBasisPrice;
                    if (CommonBL.Is_Subagenct())
                    {
                        Hotel_Search_RQ.Selected_SubAgentFee = AgentFeeSum;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        // The result is the original service fee minus the fee times the number of
                        // rooms.
                        Hotel_Search_RQ.Selected_ServiceFee = Hotel_Search_RQ.Selected_OrginalServiceFee + AgentFeeSum;
                        Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ, AgentFee, Opration);
                    }
                }
                else if (Opration == "%")
                {
                    // The percentage is taken of each room's original net price, so each room gets
                    // its own amount.
                    Priceup = 0;
                    foreach (Room objRoom in Hotel_Search_RQ.RoomDetail)
                    {
                        // For example, Selected_RateBasis_OrginalNetPrice 200 at AgentFee 10 gives
                        // Priceup 20.
                        Priceup = (objRoom.Room_BookingDetail.Selected_RateBasis_OrginalNetPrice * AgentFee) / 100;
                        if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_Room(objRoom.Room_BookingDetail, Priceup, Opration);
                            // With "%", Priceup goes into AgencyFee and ManualDiscount is 0, so
                            // Priceup is added only when it is positive. A Priceup of 0 or less
                            // adds nothing.
                            objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_GrossServiceFee + objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee +
                                (objRoom.Room_BookingDetail.Selected_RateBasis_AgencyFee > 0 ? Priceup : 0) - objRoom.Room_BookingDetail.Selected_RateBasis_AutoDiscount - (objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount > 0 ? Priceup : 0);
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_Price + objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                            porducttaxPrice = (objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice * objRoom.Room_BookingDetail.Selected_RateBasis_VATRate) / 100;
                            objRoom.Room_BookingDetail.Selected_RateBasis_VATAmount = porducttaxPrice;
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice += porducttaxPrice;
                        }

                        RateBasisPrice += objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice;
                        // With rooms at 200 and 300 and 10 percent, AgentFeeSum is 20 + 30 = 50.
                        AgentFeeSum += Priceup;
                    }
                    Hotel_Search_RQ.Selected_NetTotal = RateBasisPrice;
                    if (CommonBL.Is_Subagenct())
                    {
                        Hotel_Search_RQ.Selected_SubAgentFee = AgentFeeSum;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        Hotel_Search_RQ.Selected_ServiceFee = Hotel_Search_RQ.Selected_OrginalServiceFee + AgentFeeSum;
                        // After the loop, Priceup holds the last room's amount, so the
                        // request-level field gets that room's value (30 in the example), not the
                        // sum.
                        Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ, Priceup, Opration);
                    }
                }
                else if (Opration == "-%")
                {
                    // The percentage discount is taken per room.
                    Priceup = 0;
                    foreach (Room objRoom in Hotel_Search_RQ.RoomDetail)
                    {
                        Priceup = (objRoom.Room_BookingDetail.Selected_RateBasis_OrginalNetPrice * AgentFee) / 100;
                        if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_Room(objRoom.Room_BookingDetail, Priceup, Opration);
                            // With "-%", Priceup goes into ManualDiscount and AgencyFee is 0, so
                            // Priceup is subtracted only when it is positive.
                            objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_GrossServiceFee +
                                                                                        objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee +
                                                                                        (objRoom.Room_BookingDetail.Selected_RateBasis_AgencyFee > 0 ? Priceup : 0) - objRoom.Room_BookingDetail.Selected_RateBasis_AutoDiscount -
                                                                                        (objRoom.Room_BookingDetail.Selected_RateBasis_ManualDiscount > 0 ? Priceup : 0);
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_Price + objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee;
                            porducttaxPrice = (objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice * objRoom.Room_BookingDetail.Selected_RateBasis_VATRate) / 100;
                            objRoom.Room_BookingDetail.Selected_RateBasis_VATAmount = porducttaxPrice;
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice += porducttaxPrice;
                        }
                        RateBasisPrice += objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice;
                        // The summed amount is negative, so Selected_ServiceFee falls by the total
                        // of all rooms' discounts.
                        AgentFeeSum += 0 - Priceup;
                    }
                    Hotel_Search_RQ.Selected_NetTotal = RateBasisPrice;
                    if (CommonBL.Is_Subagenct())
                    {
                        Hotel_Search_RQ.Selected_SubAgentFee = AgentFeeSum;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        Hotel_Search_RQ.Selected_ServiceFee = Hotel_Search_RQ.Selected_OrginalServiceFee + AgentFeeSum;
                        Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ, Priceup, Opration);
                    }
                }
                else if (Opration.ToUpper() == "F" && AgentFee > 0)
                {
                    // "F" is matched after ToUpper, so "f" works here, and it needs a positive
                    // AgentFee, which is read as the desired net total. A null code reaches
                    // ToUpper and throws, and the exception is then logged and rethrown.
                    Priceup = 0;
                    // The gap between the target and the current net total is split evenly over
                    // the rooms. For example, target 500, current total 440 and two rooms give 30
                    // per room. With no rooms, decimal division throws DivideByZeroException for
                    // any role.
                    Priceup = (AgentFee - Hotel_Search_RQ.Selected_NetTotal) / objHotel_RoomDetail_Result.RoomList.Count();
                    foreach (Room objRoom in Hotel_Search_RQ.RoomDetail)
                    {
                        if (CommonBL.Is_TCUser())
                        {
                            // The request-level fields receive the same per-room share on each
                            // pass; a negative share makes Selected_AgencyFee negative.
                            Assign_SubAgency_ManualDiscount_Hotel_Search_RQ(Hotel_Search_RQ, Priceup, Opration.ToUpper());
                            // Net and base prices are rebuilt from the original values plus the
                            // share, so repeating "F" with the same target gives the same prices.
                            objRoom.Room_BookingDetail.Selected_RateBasis_NetPrice = objRoom.Room_BookingDetail.Selected_RateBasis_OrginalNetPrice + Priceup;
                            objRoom.Room_BookingDetail.Selected_RateBasis_Price = objRoom.Room_BookingDetail.Selected_RateBasis_OrginalPrice + Priceup;
                            // The service fee is the original service fee plus the markup plus the
                            // share.
                            objRoom.Room_BookingDetail.Selected_RateBasis_ServiceFee = objRoom.Room_BookingDetail.Selected_RateBasis_OrginalServiceFee +
                                                                                       objRoom.Room_BookingDetail.Selected_RateBasis_MarkupFee + Priceup;
                            RateBasisPrice += objRoom.Room_BookingDetail.Selected_RateBasis_OrginalNetPrice + Priceup;
                        }
                        else if (CommonBL.Is_Subagenct())
                        {
                            // A sub-agent gets the whole gap recorded, not the per-room share.
                            // Selected_NetTotal still holds the old total here because it is
                            // overwritten only after the loop.
                            Hotel_Search_RQ.Selected_SubAgentFee = AgentFee - Hotel_Search_RQ.Selected_NetTotal;
                        }
                    }
                    // The net total is set to exactly the requested target for every role.
                    Hotel_Search_RQ.Selected_NetTotal = AgentFee;
                }
                // The room detail is written back to session as it was read.
                SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), objHotel_RoomDetail_Result);
                // The caller receives the changed request; persisting it is left to the caller.
                return Hotel_Search_RQ;
            }

            catch (Exception ex)
            {
                // The error is logged with the fee and code, and the original exception is
                // rethrown.
                Log.Error("Error in AddAgentfeeInGuestlist AgentFee " + AgentFee + " Opration " + Opration, ex);
                throw;
            }
        }
    }
}
