/*
 * Recalculates per-traveller visa prices on a search request when a manual discount or a customer
 * deposit is applied or a coupon is cancelled. It also rewrites stored booking and traveller fees
 * from a rate's cost, records visa status history through a stored procedure, and exchanges VMS
 * file numbers and traveller statuses with a visa booking service. The request-side methods change
 * each VisaPriceInfo in place and then rebuild NetPrice and Price as the sum of Pax_TotalAmount
 * times PaxQty, so any change to a traveller must be followed by that total.
 * PushVisaOnPerentCountry sends a booking and turns the response into a file number and
 * passport/status pairs for UpdateVMSInfo, which stores ticket numbers and then writes one history
 * entry per traveller. Several methods read or write the HTTP session, so they need a current HTTP
 * context.
 */
using Microsoft.EntityFrameworkCore;
using VALDEDOR.BackOffice;
using VALDEDOR.Admin;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Visa;
using ObbeMex;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VALDEDOR.Visa
{
    /// <summary>
    /// VisaServiceBL
    /// </summary>
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Applies a manual discount to the travellers of a request that carries a coupon code. The
        /// discount is capped by the best AutoDiscount rule and the visa type's MaxDiscountAmount.
        /// A discount over the cap rejects the whole request. Otherwise each traveller's fee and
        /// total are recomputed and the request totals are rebuilt. The rule-based amount worked
        /// out for each traveller is only stored when ManualDiscount is positive; with zero,
        /// travellers are left as they were.
        /// </summary>
        public static Visa_Search_RQ ApplyCouponToVisaServiceFee(Visa_Search_RQ visa_Search_RQ, decimal ManualDiscount = 0)
        {
            // A missing or empty setting reads as 0, and only the value 1 turns on the
            // cost-protected path below. A non-numeric setting makes Convert.ToInt32 throw.
            int IsDiscountProtectedByCost = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_IsDiscountProtectedByCost")) ? "0" : Shared.Value("Visa_IsDiscountProtectedByCost").ToString());

            string Visa_ServiceeType = "";
            int Visa_ServiceeAmount = 0;
            string Visa_ServiceCountry = "";


            // Without a coupon code the request comes back unchanged, before any session or
            // database access.
            if (visa_Search_RQ == null || string.IsNullOrEmpty(visa_Search_RQ.Visa_CouponCode))
            {
                return visa_Search_RQ;
            }
            //------------------------Apply Visa ServiceFee Rule----------------------------
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.isUSSSignUp.ToString()) != null)
            {
                // The sign-up session value takes precedence over the referral one. Its text is
                // parsed as an integer amount and throws if it is not numeric. When neither key is
                // set, the rule lookup gets an empty type and amount 0.
                Visa_ServiceeType = En_ServiceFeeType_Applied_Type.FreeSignup.ToString();
                Visa_ServiceeAmount = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.isUSSSignUp.ToString()));
            }
            else if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.isUSSSignUpRef.ToString()) != null)
            {
                Visa_ServiceeType = En_ServiceFeeType_Applied_Type.FriendofFriend.ToString();
                Visa_ServiceeAmount = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.isUSSSignUpRef.ToString()));
            }
            // ----------------------------------------------
            // ----------For the Visa Buy By Supplier Code-----
            MELTAFEN.Models.VisaTypeMaster visaTypeMaster = VisaTypeMasterBL.FetchById(Convert.ToInt32(visa_Search_RQ.VisaTypeId));
            // The country stays empty when the visa type is not found or has no country.
            if (visaTypeMaster != null && visaTypeMaster.Country != null)
            {
                Visa_ServiceCountry = visaTypeMaster.Country;
            }
            // ----------------------------------
            List<VisaServicefee> visaServiceFeeRules = GetVisaServiceFeeRuleslist(Visa_ServiceeType, Visa_ServiceeAmount, visa_Search_RQ.VisaTypeId.ToString(), Visa_ServiceCountry, visa_Search_RQ.CountryOfNationality);

            var coupondetails = new VisaServicefee();

            if (visaServiceFeeRules != null)
            {
                // Takes the AutoDiscount rule with a coupon code and a sequence from 1 to 10,
                // lowest sequence first. Because OrderBy is stable, ties keep list order. When
                // nothing matches, an empty VisaServicefee is used, and the null-coalescing reads
                // below turn its missing amounts into 0.
                coupondetails = visaServiceFeeRules?.Where(s => s.SFtype == "AutoDiscount" && !string.IsNullOrEmpty(s.CouponCode) && s.ExcecutionSequance >= 1 && s.ExcecutionSequance <= 10).OrderBy(s => s.ExcecutionSequance).FirstOrDefault() ?? new VisaServicefee();
            }
            //------------------------Calculation of Manual Discount & 30% Of Amount-------------------------------------------
            decimal m30PercentOfBasefareExceptSF = visaTypeMaster?.MaxDiscountAmount ?? 0;
            // The adult cap is the rule's Amount. The child cap is the same Amount when the rule
            // is PerPassenger or untyped, and ChildAmount otherwise.
            decimal m30PercentOfAdultsServiceFee = coupondetails.Amount ?? 0;
            decimal m30PercentOfChildServiceFee = (coupondetails.ServiceApplicableType == "PerPassenger" || coupondetails.ServiceApplicableType == null) ? coupondetails.Amount ?? 0 : coupondetails.ChildAmount ?? 0;
            bool isChildTreatAsAdult = visa_Search_RQ.ChildTreatAsAdult;
            bool areAdultsPresent = visa_Search_RQ.VisaPriceInfos.Any(x => x.Type == En_PaxType.ADT);

            // The request-wide cap is the adult cap when children count as adults or any adult is
            // present. Otherwise it is the child cap. Example: Amount 50, ChildAmount 20, a
            // non-PerPassenger rule and only children, so the cap is 20 and a ManualDiscount of 25
            // is rejected just below.
            decimal calculatedDiscountCap = isChildTreatAsAdult
                ? m30PercentOfAdultsServiceFee
                : (areAdultsPresent ? m30PercentOfAdultsServiceFee : m30PercentOfChildServiceFee);
            //-------------------------------------------------------------------------------------------
            if (ManualDiscount > 0 && ManualDiscount > calculatedDiscountCap)
            {
                // Rejection happens before the loop, so no traveller's prices are touched.
                visa_Search_RQ.IsManualDiscountExceedingCouponLimit = true;
                visa_Search_RQ.CouponAmount = 0;
                visa_Search_RQ.IsCouponApplied = false;
                return visa_Search_RQ;
            }

            //------------------------Calculation of Coupon Amount-----------------------
            var originalPrices = visa_Search_RQ.VisaPriceInfos.Select(p => new { Info = p, p.Pax_ManualDiscount, p.Pax_ServiceFee, p.Pax_TotalAmount }).ToList();
            foreach (VisaPriceInfo visaPriceInfo in visa_Search_RQ.VisaPriceInfos)
            {
                decimal localDiscount = 0;
                // Rule-based value: a non-zero fixed Amount wins over Percentage of Pax_BaseFare;
                // base fare 400 at 10 percent gives 40. PerPassenger or untyped rules treat every
                // traveller alike. Other rules give adults Amount/Percentage and children
                // ChildAmount/ChildPercentage unless they count as adults. Any other passenger
                // type gets 0.
                if (coupondetails.ServiceApplicableType == null || coupondetails.ServiceApplicableType == "PerPassenger")
                {
                    if (coupondetails.Amount != null && coupondetails.Amount != 0)
                        localDiscount = coupondetails.Amount.Value;
                    else if (coupondetails.Percentage != null && coupondetails.Percentage != 0)
                        localDiscount = visaPriceInfo.Pax_BaseFare * (coupondetails.Percentage.Value / Convert.ToDecimal(100));
                }
                else if (visaPriceInfo.Type == En_PaxType.ADT)
                {
                    if (coupondetails.Amount != null && coupondetails.Amount != 0)
                        localDiscount = coupondetails.Amount.Value;
                    else if (coupondetails.Percentage != null && coupondetails.Percentage != 0)
                        localDiscount = visaPriceInfo.Pax_BaseFare * (coupondetails.Percentage.Value / Convert.ToDecimal(100));
                }
                else if (visaPriceInfo.Type == En_PaxType.CHD)
                {
                    if (visa_Search_RQ.ChildTreatAsAdult)
                    {
                        if (coupondetails.Amount != null && coupondetails.Amount > 0)
                            localDiscount = coupondetails.Amount.Value;
                        else if (coupondetails.Percentage != null && coupondetails.Percentage > 0)
                            localDiscount = visaPriceInfo.Pax_BaseFare * (coupondetails.Percentage.Value / Convert.ToDecimal(100));
                    }
                    else
                    {
                        if (coupondetails.ChildAmount != null && coupondetails.ChildAmount > 0)
                            localDiscount = coupondetails.ChildAmount.Value;
                        else if (coupondetails.ChildPercentage != null && coupondetails.ChildPercentage > 0)
                            localDiscount = visaPriceInfo.Pax_BaseFare * (coupondetails.ChildPercentage.Value / Convert.ToDecimal(100));
                    }
                }
                //------------------------Checking manual discount case-------------------------------
                if (ManualDiscount > 0)
                {
                    // A positive ManualDiscount replaces the rule-based value. With protection on,
                    // adults get the full amount, which is checked against the remaining service
                    // fee further down. Without it, the amount is clipped to MaxDiscountAmount, so
                    // 120 against a maximum of 100 gives 100.
                    if (visaPriceInfo.Type == En_PaxType.ADT)
                    {
                        if (IsDiscountProtectedByCost == 1)
                        {
                            localDiscount = ManualDiscount;
                        }
                        else
                        {
                            localDiscount = ManualDiscount > m30PercentOfBasefareExceptSF ? m30PercentOfBasefareExceptSF : ManualDiscount;
                        }
                        
                    }
                    else if (visaPriceInfo.Type == En_PaxType.CHD)
                    {
                        if (isChildTreatAsAdult) // Manual Discount for CHD treated as ADT
                        {
                            // A child counted as an adult is clipped to the adult cap when
                            // protected, and otherwise to the smaller of the adult cap and
                            // MaxDiscountAmount. Example: caps 50 and 30 with a manual 40 give 30.
                            if (IsDiscountProtectedByCost == 1)
                            {
                                localDiscount = ManualDiscount > m30PercentOfAdultsServiceFee ? m30PercentOfAdultsServiceFee : ManualDiscount;
                                
                            }
                            else
                            {
                                decimal minForPrice = Math.Min(m30PercentOfAdultsServiceFee, m30PercentOfBasefareExceptSF);
                                localDiscount = ManualDiscount > minForPrice ? minForPrice : ManualDiscount;

                            }
                        }
                        else // Manual Discount for normal CHD
                        {
                            // When the child cap is zero or less, children get no manual discount,
                            // even though adults in the same request do.
                            if (m30PercentOfChildServiceFee <= 0) {
                                localDiscount = 0;
                            } else if (IsDiscountProtectedByCost == 1)
                            {
                                localDiscount = ManualDiscount > m30PercentOfChildServiceFee ? m30PercentOfChildServiceFee : ManualDiscount;
                            }
                            else
                            {
                                decimal minForPrice = Math.Min(m30PercentOfChildServiceFee, m30PercentOfBasefareExceptSF);
                                localDiscount = ManualDiscount > minForPrice ? minForPrice : ManualDiscount;
                            }
                        }
                        
                    }
                    if (IsDiscountProtectedByCost == 1)
                    {
                        // What is left of the service fee after the auto discount. Example: gross
                        // 100, markup 20, bank charge 5, agency 10, auto discount 15 gives 120. A
                        // discount of 130 then rolls back every traveller and rejects the request.
                        decimal remainingServiceFee = visaPriceInfo.Pax_OrginalGrossServiceFee
                        + visaPriceInfo.Pax_MarkupFee
                        + visaPriceInfo.OfflinePaxBankCharge
                        + visaPriceInfo.AgencyFee
                        - visaPriceInfo.Pax_AutoDiscount;

                        // Returning here restores every traveller already processed in this loop
                        // to the discount and prices it had before, and the request as a whole
                        // is flagged as rejected.
                        if (localDiscount > remainingServiceFee)
                        {
                            foreach (var original in originalPrices)
                            {
                                original.Info.Pax_ManualDiscount = original.Pax_ManualDiscount;
                                original.Info.Pax_ServiceFee = original.Pax_ServiceFee;
                                original.Info.Pax_TotalAmount = original.Pax_TotalAmount;
                            }
                            visa_Search_RQ.IsManualDiscountExceedingCouponLimit = true;
                            visa_Search_RQ.CouponAmount = 0;
                            visa_Search_RQ.IsCouponApplied = false;
                            return visa_Search_RQ;
                        }
                    }
                    // Apply manual discount
                    visaPriceInfo.Pax_ManualDiscount = localDiscount;
                    // The fee is rebuilt from its parts rather than from the current
                    // Pax_ServiceFee, so calling this again replaces the earlier manual discount
                    // instead of stacking on it. Example: parts 135, auto 15, manual 40 give fee
                    // 80; with base 300 and deposit 50 the total is 430.
                    visaPriceInfo.Pax_ServiceFee = (visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.Pax_MarkupFee + visaPriceInfo.OfflinePaxBankCharge + visaPriceInfo.AgencyFee) - visaPriceInfo.Pax_AutoDiscount - visaPriceInfo.Pax_ManualDiscount;
                    visaPriceInfo.Pax_TotalAmount = visaPriceInfo.Pax_BaseFare + visaPriceInfo.Pax_ServiceFee + visaPriceInfo.Deposit;
                }

            }

            //----------------------------------------
            visa_Search_RQ.CouponAmount = ManualDiscount > 0 ? ManualDiscount : 0;
            // A traveller with a manual discount left over from an earlier call also counts here.
            visa_Search_RQ.IsCouponApplied = visa_Search_RQ.VisaPriceInfos.Any(p => p.Pax_ManualDiscount > 0);
            // Example: an adult total of 500 with PaxQty 2 plus a child total of 300 with PaxQty 1
            // gives NetPrice 1300. Price is set to the same value.
            visa_Search_RQ.NetPrice = visa_Search_RQ.VisaPriceInfos.Sum(p => (decimal)(p.Pax_TotalAmount * p.PaxQty));
            visa_Search_RQ.Price = visa_Search_RQ.NetPrice;

            return visa_Search_RQ;
        }
        /// <summary>
        /// Removes the coupon and the manual discount from every traveller while keeping auto
        /// discount and deposit, then rebuilds the totals. A null request is returned as is.
        /// </summary>
        public static Visa_Search_RQ CancelAppliedCoupon(Visa_Search_RQ visa_Search_RQ)
        {
            if (visa_Search_RQ == null)
            {
                return visa_Search_RQ;
            }
            visa_Search_RQ.Visa_CouponCode = null;
            visa_Search_RQ.CouponAmount = 0;
            visa_Search_RQ.IsCouponApplied = false;
            visa_Search_RQ.IsManualDiscountExceedingCouponLimit = false;
            foreach (VisaPriceInfo visaPriceInfo in visa_Search_RQ.VisaPriceInfos)
            {
                visaPriceInfo.Pax_ManualDiscount = 0;
                // Same fee formula as the discount path without the manual term, so the fee goes
                // back to its pre-discount value.
                visaPriceInfo.Pax_ServiceFee = (visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.Pax_MarkupFee + visaPriceInfo.OfflinePaxBankCharge + visaPriceInfo.AgencyFee) - visaPriceInfo.Pax_AutoDiscount;
                visaPriceInfo.Pax_TotalAmount = visaPriceInfo.Pax_BaseFare + visaPriceInfo.Pax_ServiceFee + visaPriceInfo.Deposit;
            }
            visa_Search_RQ.NetPrice = visa_Search_RQ.VisaPriceInfos.Sum(p => (decimal)(p.Pax_TotalAmount * p.PaxQty));
            visa_Search_RQ.Price = visa_Search_RQ.NetPrice;


            return visa_Search_RQ;
        }

        /// <summary>
        /// Moves every traveller of a booking onto the rate's Cost as the new base fare. The
        /// difference is kept in the fees so that fee totals follow the change, and the booking
        /// totals are rebuilt from the travellers. When the rate is not found, nothing changes.
        /// </summary>
        public static void UpdateVisaCostByVisaRate(int Rateid, int bookingid)
        {

            MELTAFEN.Models.VisaRateMaster visaRateMaster = VisaRateBL.FetchById(Rateid);
            if (visaRateMaster != null)
            {
                decimal? cost = visaRateMaster.Cost;


                // One context tracks the booking and all travellers, so every change is committed
                // together by the single SaveChanges below.
                using (STPEntities entities = new STPEntities())
                {
                    MELTAFEN.Models.BookMaster bookMaster = entities.BookMaster.FirstOrDefault(x => x.BookingId == bookingid);
                    List<MELTAFEN.Models.BookPaxDetails> bookPaxDetails = entities.BookPaxDetails.Where(x => x.BookingId == bookingid).ToList();
                    if (bookPaxDetails == null)
                    {
                        return;
                    }
                    decimal DepositAmount = 0;
                    decimal MarkupAmount = 0;
                    decimal ServiceFeeAmount = 0;
                    decimal AutoDsicountAmount = 0;
                    foreach (MELTAFEN.Models.BookPaxDetails bookPaxDetail in bookPaxDetails)
                    {
                        // If cost rises above the old base fare, the difference goes into
                        // AutoDiscount; otherwise its absolute value goes into MarkupFee. Example:
                        // base 300 with cost 350 adds 50 to AutoDiscount, while cost 280 adds 20
                        // to MarkupFee. A null cost or base fare makes the difference null, so
                        // nothing is added.
                        decimal? diff = cost - bookPaxDetail.BaseFare;
                        if (diff > 0)
                        {
                            bookPaxDetail.AutoDiscount = bookPaxDetail.AutoDiscount + diff;
                        }
                        else
                        {
                            bookPaxDetail.MarkupFee = bookPaxDetail.MarkupFee + Math.Abs(diff.GetValueOrDefault());
                        }
                        // The totals are taken after the adjustment, and null values count as 0.
                        AutoDsicountAmount += bookPaxDetail.AutoDiscount.GetValueOrDefault();
                        MarkupAmount += bookPaxDetail.MarkupFee.GetValueOrDefault();
                        bookPaxDetail.BaseFare = cost;
                        bookPaxDetail.Supplier_Deposit = visaRateMaster.DepositAmt;
                        // Only positive supplier deposits are added to the booking deposit.
                        if (bookPaxDetail.Supplier_Deposit > 0)
                        {
                            DepositAmount += (decimal)bookPaxDetail.Supplier_Deposit;
                        }
                        // The result is null when any part is null, and that null traveller fee
                        // then counts as 0 in the booking sum.
                        bookPaxDetail.ServiceFee = bookPaxDetail.GrossServiceFee + bookPaxDetail.MarkupFee + bookPaxDetail.AgencyFee - bookPaxDetail.AutoDiscount - bookPaxDetail.ManualDiscount;
                        ServiceFeeAmount += bookPaxDetail.ServiceFee.GetValueOrDefault();
                    }
                    bookMaster.Supplier_Deposit = DepositAmount;
                    // The booking service fee is written only when it is positive, so a zero sum
                    // leaves the old booking value in place.
                    bookMaster.AutoDiscount = AutoDsicountAmount;
                    bookMaster.MarkupFee = MarkupAmount;
                    if (ServiceFeeAmount > 0)
                    {
                        bookMaster.ServiceFee = ServiceFeeAmount;
                    }
                    // The traveller edits and the booking totals are written in one save.
                    entities.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Sets a deposit and remark on every traveller whose Type text equals SelectedPaxType,
        /// such as "ADT", and recomputes their totals from the existing Pax_ServiceFee. Travellers
        /// of other types keep their prices, but the request totals are rebuilt over all
        /// travellers. A request without a coupon code is returned unchanged.
        /// </summary>
        public static Visa_Search_RQ ApplyCustomerDeposit(Visa_Search_RQ visa_Search_RQ, string Remark, String SelectedPaxType, decimal UpdatedDeposit = 0)
        {
            if (visa_Search_RQ == null || string.IsNullOrEmpty(visa_Search_RQ.Visa_CouponCode))
            {
                return visa_Search_RQ;
            }
            //------------------------Calculation of 30% Of Amount-------------------------------------------
            decimal m30PercentOfBasefare = VisaTypeMasterBL.FetchById(visa_Search_RQ.VisaTypeId)?.MaxDiscountAmount ?? 0;
            //-------------------------------------------------------------------------------------------
            foreach (VisaPriceInfo visaPriceInfo in visa_Search_RQ.VisaPriceInfos.Where(x => x.Type.ToString() == SelectedPaxType))
            {
                // The deposit replaces the previous one rather than being added to it.
                visaPriceInfo.Deposit = (decimal)UpdatedDeposit;
                visaPriceInfo.Remark = Remark;
                // The fee is reused as it stands, so any discount already applied stays in the
                // total.
                visaPriceInfo.Pax_TotalAmount = visaPriceInfo.Pax_BaseFare + visaPriceInfo.Pax_ServiceFee + visaPriceInfo.Deposit;
            }
            //----------------------------------------
            visa_Search_RQ.NetPrice = visa_Search_RQ.VisaPriceInfos.Sum(p => (decimal)(p.Pax_TotalAmount * p.PaxQty));
            visa_Search_RQ.Price = visa_Search_RQ.NetPrice;

            return visa_Search_RQ;
        }

        /// <summary>
        /// Records one visa status history row for a traveller through spAddVisaHistory, stamped
        /// with the server's local time. Exceptions are logged with the traveller id and status and
        /// then swallowed, so the caller is never told that the insert failed.
        /// </summary>
        public static void InsertVisaNotesEntry(int PaxId, string Visa_Status, string Remark, string Owner, string Entity, string User, string VisaHistoryDocPath, string oldgdrfad_status = "")
        {
            string newVisaStatus = Visa_Status;
            using (STPEntities stpentities = new STPEntities())
            {
                try
                {
                    SqlParameter sqlParameter = new SqlParameter("PaxId", SqlDbType.Int);
                    SqlParameter sqlParameter2 = new SqlParameter("Visa_Status", SqlDbType.VarChar);
                    SqlParameter sqlParameter3 = new SqlParameter("Remark", SqlDbType.VarChar);
                    SqlParameter sqlParameter4 = new SqlParameter("Owner", SqlDbType.VarChar);
                    SqlParameter sqlParameter5 = new SqlParameter("Entity", SqlDbType.VarChar);
                    SqlParameter sqlParameter6 = new SqlParameter("UserID", SqlDbType.NVarChar);
                    SqlParameter sqlParameter7 = new SqlParameter("timestamp", SqlDbType.DateTime);
                    SqlParameter sqlParameter8 = new SqlParameter("VisaHistoryDocPath", SqlDbType.VarChar);
                    if (string.IsNullOrEmpty(Remark))
                    {
                        // A null or empty remark is stored as an empty string.
                        Remark = "";
                    }
                    sqlParameter.Value = PaxId;
                    sqlParameter2.Value = newVisaStatus;
                    sqlParameter3.Value = Remark;
                    sqlParameter4.Value = Owner;
                    sqlParameter5.Value = Entity;
                    sqlParameter6.Value = User;
                    sqlParameter7.Value = DateTime.Now;
                    sqlParameter8.Value = VisaHistoryDocPath;
                    object[] parameters = new SqlParameter[]
                    {
                        sqlParameter,
                        sqlParameter2,
                        sqlParameter3,
                        sqlParameter4,
                        sqlParameter5,
                        sqlParameter6,
                        sqlParameter7,
                        sqlParameter8
                    };
                    // The parameters are bound by their @ names in the command text, and the array
                    // holds one parameter for each placeholder.
                    stpentities.ExecuteStoreCommand("spAddVisaHistory @Paxid,@Visa_Status,@Remark,@Owner,@Entity,@UserID,@timestamp,@VisaHistoryDocPath", parameters);
                }
                catch (Exception ex)
                {
                    ZentaVik.Log.Error($"Error in InsertVisaHistoryEntry PaxId {PaxId} Visa Status {newVisaStatus}", ex);
                }
            }
        }
        /// <summary>
        /// Pushing Updated VMS Info to Service(UAE API)
        /// </summary>
        /// <param name="bookingid"></param>
        /// <param name="searchid"></param>
        /// <returns></returns>
        public static string PushVisaOnPerentCountry(int bookingid, int searchid, bool UpdateBookingRefNo = false)
        {
            // The file number stays empty unless a successful response carries booking
            // information. That empty value is what failed responses write back to the booking.
            string _strVMSFileNo = "";
            //Stop setting visa source here
            HttpContextHelper.Current.Session.SetObjectAsJson(En_Session.VisaSearchDetails.ToString(), "");
            // The session's VisaSearchDetails is cleared while the request is built and holds the
            // search id only while GetVisaBookingResponse runs. It is cleared again afterwards, so
            // code running outside that call sees an empty value.
            string _reqBookVisa = VisaBookRequestBL.VisabookingRequest(bookingid);
            HttpContextHelper.Current.Session.SetObjectAsJson(En_Session.VisaSearchDetails.ToString(), searchid);
            BookVisaResponseRoot bookVisaResponse = BookVisa.GetVisaBookingResponse(_reqBookVisa, searchid);
            List<VMSpaxInfo> _vMSpaxInfo = new List<VMSpaxInfo>();
            HttpContextHelper.Current.Session.SetObjectAsJson(En_Session.VisaSearchDetails.ToString(), "");

            if (bookVisaResponse == null)
            {
                // No response leaves the booking untouched and returns this message.
                return "Invalid JSON received.";
            }
            if (!bookVisaResponse.IsSuccess)
            {
                // A failed response still updates the booking with an empty file number, with
                // IsVMSPost false. When it carries errors, their joined text is returned instead
                // of the update's result.
                if (bookVisaResponse.Errors != null && bookVisaResponse.Errors.Count > 0)
                {
                    string errorMessage = string.Join(",", bookVisaResponse.Errors);
                    UpdateVMSInfo(_strVMSFileNo, _vMSpaxInfo, bookingid, UpdateBookingRefNo);
                    return errorMessage;
                }
            }
            else
            {
                VisaItineraries visaItineraries = bookVisaResponse.VisaBookResponse?.VisaItineraries;
                if (visaItineraries?.BookingInformation != null)
                {
                    // A successful response's file number and passport/status pairs become the
                    // input for UpdateVMSInfo, and IsVMSPost is passed as true.
                    _strVMSFileNo = visaItineraries?.BookingInformation?.VMSFileNo;
                }
                List<ResPassengersDetail> resPassengersDetail = visaItineraries?.BookingInformation?.PassengersDetails;
                if (resPassengersDetail != null && resPassengersDetail.Count > 0)
                {
                    foreach (ResPassengersDetail passenger in resPassengersDetail)
                    {
                        VMSpaxInfo vMSpaxInfo = new VMSpaxInfo();
                        vMSpaxInfo.Status = passenger.Status;
                        vMSpaxInfo.PassportNo = passenger.PassportNo;
                        _vMSpaxInfo.Add(vMSpaxInfo);
                    }
                }
                return UpdateVMSInfo(_strVMSFileNo, _vMSpaxInfo, bookingid, UpdateBookingRefNo, bookVisaResponse.IsSuccess);
            }
            // Reached only by a failed response without errors, which updates the booking with an
            // empty file number and IsVMSPost false.
            return UpdateVMSInfo(_strVMSFileNo, _vMSpaxInfo, bookingid, UpdateBookingRefNo);
        }
        /// <summary>
        /// Writes the VMS file number to the booking and a ticket number to each traveller. It can
        /// also forward the old and new ticket numbers to the back office, and then adds one
        /// history entry per traveller with the status matched by passport. It returns "Success",
        /// or the message of any exception it catches.
        /// </summary>
        public static string UpdateVMSInfo(string VMSFileNO, List<VMSpaxInfo> vMSpaxInfos, int Bookingid, bool UpdateBookingRefNo = false, bool IsVMSPost = false)
        {
            try
            {
                BookMaster bookMaster = BookingBL.BookMastersByID(Bookingid);
                List<BookPaxDetails> paxDetails = BookingBL.Fetch_By_BookingID(Bookingid);
                vw_Users _user = HttpContextHelper.Current.Session.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                using (STPEntities entities = new STPEntities())
                {

                    // The booking comes from another lookup, so it is attached to this context and
                    // its file number column is marked as modified.
                    entities.BookMaster.Attach(bookMaster);
                    entities.Entry(bookMaster).Property(x => x.VMS_FileNO).IsModified = true;
                    bookMaster.VMS_FileNO = VMSFileNO;

                    foreach (BookPaxDetails pax in paxDetails)
                    {
                        string TicketNo = string.Empty;
                        if (!string.IsNullOrEmpty(pax.DocumentNumber))
                        {
                            if (!string.IsNullOrEmpty(VMSFileNO))
                            {
                                // Example: file "12345" and document " AB123 " give "12345_AB123".
                                // With no file number and PaxId 77, the result is "77_AB123". A
                                // traveller without a document number keeps its stored ticket
                                // number and IsVMSPost.
                                TicketNo = VMSFileNO + "_" + pax.DocumentNumber.Trim();
                            }
                            else
                            {
                                TicketNo = pax.PaxId.ToString() + "_" + pax.DocumentNumber.Trim();
                            }
                        }
                        BookPaxDetails PaxFromDb = entities.BookPaxDetails.Find(pax.PaxId);
                        string OldTicketNo = PaxFromDb.TicketNo;
                        if (PaxFromDb != null)
                        {
                            if (!string.IsNullOrEmpty(TicketNo))
                            {
                                PaxFromDb.TicketNo = TicketNo;
                                PaxFromDb.IsVMSPost = IsVMSPost;
                            }

                        }
                        // This runs for every traveller when requested, including those whose new
                        // ticket number is empty. The supplier is passed as an empty string when
                        // the booking has none.
                        if (UpdateBookingRefNo)
                        {
                            //Updating API Refrence
                            BackOfficeBL.UpdateVisaSupplierDetails(GetVisaBookingRefUpdateRQ(!string.IsNullOrEmpty(bookMaster.Supplier) ? bookMaster.Supplier : "", OldTicketNo, false, TicketNo), pax.PaxId, "UpdateBookingRefNO");
                        }

                    }

                    // Update marks the whole booking as modified, so all of its loaded values are
                    // written, not only the file number.
                    entities.Update(bookMaster);
                    // The booking and ticket changes are committed before any history entry is
                    // written.
                    entities.SaveChanges();
                    foreach (BookPaxDetails pax in paxDetails)
                    {
                        // A traveller whose passport is not in the response, or that has no
                        // document number, gets a null status.
                        string visa_Status = vMSpaxInfos.Where(x => x.PassportNo != null && pax.DocumentNumber != null && x.PassportNo.ToLower() == pax.DocumentNumber.ToLower()).Select(x => x.Status).FirstOrDefault();
                        VALDEDOR.Visa.VisaServiceBL.InsertVisaHistoryEntry(pax.PaxId, visa_Status, "", "", "UAE API", "", "", pax.gdrfad_status);
                    }
                }
                return "Success";
            }
            catch (Exception es)
            {
                return es.Message;
            }


        }

        /// <summary>
        /// Sends the booking's VMS file number, along with each traveller's document number and
        /// gdrfad_status, to the portal mapped for ParentVisaBookingCountry. The request uses the
        /// outstation booking id as its booking id and travels as indented JSON. Any exception is
        /// swallowed, and nothing is logged or returned.
        /// </summary>
        public static void PushUpdatedVMSInfoInOutStation(BookMaster bookMaster)
        {
            try
            {
                List<BookPaxDetails> paxDetails = BookingBL.FetchBooking_PaxDetails(bookMaster.BookingId);
                CountryPortalMapping countryPortalMapping = CountryPortalMappingBL.FetchByCountryCode(bookMaster.ParentVisaBookingCountry);
                ReqUpdateVMSInfo reqUpdateVMSInfo = new ReqUpdateVMSInfo();
                reqUpdateVMSInfo.Bookingid = bookMaster.OutStationBookingid;
                reqUpdateVMSInfo.VMSFileNO = bookMaster.VMS_FileNO;
                List<VMSpaxInfo> vMSpaxInfos = new List<VMSpaxInfo>();
                foreach (BookPaxDetails pax in paxDetails)
                {
                    VMSpaxInfo VMSpaxInfo = new VMSpaxInfo();
                    VMSpaxInfo.PassportNo = pax.DocumentNumber;
                    VMSpaxInfo.Status = pax.gdrfad_status;
                    vMSpaxInfos.Add(VMSpaxInfo);
                }
                reqUpdateVMSInfo.VMSPaxInfo = vMSpaxInfos;
                BookVisa.PushVMSInfoOutStationV1(JsonConvert.SerializeObject(reqUpdateVMSInfo, Formatting.Indented), bookMaster.BookingId, countryPortalMapping);
            }
            catch (Exception es)
            {

            }
        }
    }
}
