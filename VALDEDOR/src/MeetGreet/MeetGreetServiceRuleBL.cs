/*
 * Prices MeetGreet search results in place from the active MeetGreet service rules, taken in
 * ExecutionSequence order. For each result it may first strip VAT from the supplier price, then
 * runs a commission pass that lowers the base price. A fee pass follows, building markup, gross
 * fee and discount totals from the rules visible to the session's user kind (agent, third party or
 * neither), and adds their net to the price; VAT is added last when the session's VAT detail is
 * active. Coupon-coded discount rules call IsValidCouponCode, which checks the coupon against
 * CouponCodeMaster and active rule rows in the database.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR.Insurance;
using TalviNex.MeetGreet;
using TalviNex.Model;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.MeetGreet
{
    public static class MeetGreetServiceRuleBL
    {

        /// <summary>
        /// ApplyServiceFee
        /// </summary>
        /// <param name="lstMeetGreet_Search_Result"></param>
        /// <param name="objMeetGreet_Search_RQ">The request of the search being priced.</param>
        /// <returns></returns>
        public static List<MeetGreet_Search_Result> ApplyServiceFee(List<MeetGreet_Search_Result> lstMeetGreet_Search_Result, MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            // Rules are ordered by ExecutionSequence because the fee pass reads running totals: a
            // percentage rule on WithMarkup or Net uses what earlier rules have added.
            List<INS_MNG_ServiceRule> getServiceFees = InsMngServiceRuleBL.FetchAllActive();
            List<INS_MNG_ServiceRule> serviceFees = new List<INS_MNG_ServiceRule>();
            serviceFees = getServiceFees.Where(c => c.ServiceType == En_STP_Module.MeetGreet.ToString()).OrderBy(c => c.ExecutionSequence).ToList();
            decimal NextServiceFee, GrossServiceFee, MarkupFee, AutoDiscount, _NextServiceFee, TotalServiceFee, ApplyOnAmount = 0.0M, MarkupAmount = 0.0M, GrossAmount = 0.0M, DiscountAmount = 0.0M;
            vw_PortalSettings PS = PortalSettingsBL.PortalSettings_User("");
            decimal vatoffsetForMarhaba= 0, vatForMarhaba = 0;
            VATDetail VATDetail = new VATDetail();
            // Without a VATDetail in session, a new VATDetail is used, so the VAT steps then
            // depend on that object's default VatRate and IsVatActive.
            if (HttpContextHelper.Current.Session.GetString(En_Session.VATDetail.ToString()) != null)
                VATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString());
            foreach (var r in lstMeetGreet_Search_Result)
            {
                NextServiceFee = GrossServiceFee = MarkupFee = AutoDiscount = _NextServiceFee = TotalServiceFee = 0.0M;
                // When VAT_Supplier contains Marhaba, the fetched price is treated as
                // VAT-inclusive. The net is split out and used as both current and original base
                // price, and the removed part is kept for InputVAT. Example: 105 at a VatRate of 5
                // gives 105 / 1.05 = 100 and 5.
                if (PS.VAT_Supplier != null && PS.VAT_Supplier.Contains("Marhaba"))
                {
                    vatoffsetForMarhaba = (r.TotalBasePrice / (1+(VATDetail.VatRate/100)));
                    vatForMarhaba = r.TotalBasePrice - vatoffsetForMarhaba;
                    r.TotalBasePrice = vatoffsetForMarhaba;
                    r.OriginalTotalBasePrise = vatoffsetForMarhaba;
                }
               
                // With no MeetGreet rules, the result keeps its price from above and its fee
                // fields stay as fetched; the VAT step below still runs.
                if (serviceFees != null && serviceFees.Count > 0)
                {

                    for (int i = 0; i < serviceFees.Count; i++)
                    {
                        // Rules tied to any provider other than OBVATO are skipped in both
                        // passes. A blank provider matches all.
                        if (!string.IsNullOrEmpty(serviceFees[i].Provider) && serviceFees[i].Provider != En_Provider.OBVATO.ToString())
                            continue;
                        // Commission pass. An agent session skips a rule that has an ApplyToId
                        // when either ApplyTo is not None or the ApplyToId text does not contain
                        // the agent id; rules with a blank ApplyToId pass whatever their ApplyTo.
                        // The rule must also list the request's trip type as #TripTypeId# in
                        // TripTypeRuleId_List.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString()) != null)
                        {
                            if (serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.None.ToString() || (serviceFees[i].ApplyToId != null && !Convert.ToString(serviceFees[i].ApplyToId).Contains(HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString()).ToString())))
                            {
                                if (!string.IsNullOrEmpty(serviceFees[i].ApplyToId))
                                {
                                    continue;
                                }
                            }
                            if (objMeetGreet_Search_RQ != null && serviceFees[i].TripTypeRuleId_List != null && serviceFees[i].TripTypeRuleId_List.Contains("#" + objMeetGreet_Search_RQ.TripTypeId + "#")) { }
                            else
                            {
                                continue;
                            }
                        }
                        else if (HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString()) != null)
                        {
                            // Third-party sessions use the same test against ThirdParty and the
                            // AllTP id, with no trip-type check.
                            if (serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.ThirdParty.ToString() || (serviceFees[i].ApplyToId != null && !Convert.ToString(serviceFees[i].ApplyToId).Contains(HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString()).ToString())))
                            {
                                if (!string.IsNullOrEmpty(serviceFees[i].ApplyToId))
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // With neither session key, a rule is skipped only when it is a
                            // Commission with a non-empty ApplyTo that is either not StaffShared
                            // or has an ApplyToId.
                            if (serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString() || ((!string.IsNullOrEmpty(serviceFees[i].ApplyToId))))
                            {
                                if (!string.IsNullOrEmpty(serviceFees[i].ApplyTo) && serviceFees[i].ApplyType == "Commission")
                                {
                                    continue;
                                }
                            }
                        }
                        // Only percentage commissions add anything, taken on the current base
                        // price. ApplyOnAmount is reset after each rule, so a value never carries
                        // into the next one.
                        if (serviceFees != null && serviceFees.Count > 0 && serviceFees[i].ApplyType != null && serviceFees[i].ApplyType == "Commission" && serviceFees[i].ApplyWay != null && serviceFees[i].ApplyWay == "Percentage")
                        {
                            ApplyOnAmount = (r.TotalBasePrice * Convert.ToDecimal(serviceFees[i].Amount) / 100);

                        }
                        _NextServiceFee += ApplyOnAmount;
                        ApplyOnAmount = 0;
                    }

                    // Commission is deducted from OriginalTotalBasePrise rather than the current
                    // price, and both fields take the result. Example: an original of 100 with a
                    // 10% commission gives 90 for both.
                    r.TotalBasePrice = r.OriginalTotalBasePrise - _NextServiceFee;
                    r.OriginalTotalBasePrise = r.OriginalTotalBasePrise - _NextServiceFee;
                    GrossAmount = MarkupAmount = DiscountAmount = 0;
                    
                    // Fee pass, with different visibility: StaffShared rules reach every session
                    // kind; otherwise agents need None, third parties ThirdParty and other
                    // sessions Public. For agents and third parties, a non-StaffShared rule with
                    // an ApplyToId must contain the session id, and agents still need the
                    // trip-type match.
                    for (int i = 0; i < serviceFees.Count; i++)
                    {

                        if (!string.IsNullOrEmpty(serviceFees[i].Provider) && serviceFees[i].Provider != En_Provider.OBVATO.ToString())
                            continue;
                        if (HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString()) != null)
                        {

                            if ((serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.None.ToString() && serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString()) || ((serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString()) && (serviceFees[i].ApplyToId != null) && (!Convert.ToString(serviceFees[i].ApplyToId).Contains(HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString()).ToString()))))
                            {
                                continue;
                            }

                            if (objMeetGreet_Search_RQ != null && serviceFees[i].TripTypeRuleId_List != null && serviceFees[i].TripTypeRuleId_List.Contains("#" + objMeetGreet_Search_RQ.TripTypeId + "#")) { }
                            else
                            {
                                continue;
                            }
                        }
                        else if (HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString()) != null)
                        {
                            if ((serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.ThirdParty.ToString() && serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString())
                                || ((serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString()) && (serviceFees[i].ApplyToId != null)
                                     && (!Convert.ToString(serviceFees[i].ApplyToId).Contains(HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString()).ToString()))))
                            {
                                continue;

                            }
                        }
                        else
                        {
                            if ((serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.Public.ToString() && serviceFees[i].ApplyTo != En_ServiceFeeType_Applied_Type.StaffShared.ToString()))
                            {
                                continue;

                            }
                        }

                        if (serviceFees != null && serviceFees.Count > 0)
                        {
                            // A null IsRetain counts as false. amtForApplyOn starts from
                            // TotalServiceFee, which is still zero inside this loop, so a rule
                            // with another ApplyType, or an unmatched ApplyWay or ApplyOn, adds
                            // zero but still replaces its SFType amount below.
                            bool IsRetain = serviceFees[i].IsRetain.GetValueOrDefault();
                            string applyOn = serviceFees[i].ApplyOn;
                            decimal amtForApplyOn = TotalServiceFee;

                            if (serviceFees[i].ApplyType != null)
                            {
                                if (serviceFees[i].ApplyType == "ServiceFee" && serviceFees[i].ApplyWay != null)
                                {
                                    if (serviceFees[i].ApplyWay == CommonBL.GetDescription(En_Insurance_ServiceFee_Apply_Way.Fixed))
                                    {
                                        foreach (var db in OBVATOStaticData.MeetGreetServicesAllowInServiceRule)
                                        {
                                            if (db == r.Remark)
                                            {
                                                amtForApplyOn = Convert.ToDecimal(serviceFees[i].Amount);
                                            }
                                        }
                                    }
                                    // A Fixed rule ends with its Amount as a flat figure for each
                                    // result.
                                    if (serviceFees[i].ApplyWay == CommonBL.GetDescription(En_Insurance_ServiceFee_Apply_Way.Fixed))
                                    {
                                        amtForApplyOn = Convert.ToDecimal(serviceFees[i].Amount);
                                    }
                                    else
                                    {
                                        if (serviceFees[i].ApplyWay == CommonBL.GetDescription(En_Insurance_ServiceFee_Apply_Way.Percentage))
                                        {
                                            // The percentage base depends on ApplyOn: Cost or
                                            // BaseFare take the post-commission price, WithMarkup
                                            // adds the markup so far, and Net adds the net fee so
                                            // far. Example: price 90 with markup 9 so far and a
                                            // 10% WithMarkup rule gives 9.9.
                                            if (applyOn == "Cost" || applyOn == "BaseFare")
                                                amtForApplyOn = r.TotalBasePrice;
                                            else if (applyOn == "WithMarkup")
                                                amtForApplyOn = r.TotalBasePrice + MarkupAmount;
                                            else if (applyOn == "Net")
                                                amtForApplyOn = r.TotalBasePrice + NextServiceFee;

                                            amtForApplyOn = (amtForApplyOn * Convert.ToDecimal(serviceFees[i].Amount) / 100);
                                        }
                                    }
                                }
                                // Each SFType amount is its retained sum plus the current rule's
                                // figure, so a non-retained figure lasts only until the next rule
                                // of that SFType. Example: markup rules of 5 (retained), 3 and 2
                                // (not retained) leave MarkupAmount at 5, then 8, then 7.
                                if (serviceFees[i].SFType == "GrossServiceFee")
                                {
                                    GrossAmount = GrossServiceFee + amtForApplyOn;
                                    if (IsRetain)
                                    {
                                        GrossServiceFee = GrossServiceFee + amtForApplyOn;
                                    }
                                }
                                else if (serviceFees[i].SFType == "MarkupFee")
                                {
                                    MarkupAmount = MarkupFee + amtForApplyOn;
                                    if (IsRetain)
                                    {
                                        MarkupFee = MarkupFee + amtForApplyOn;
                                    }
                                }
                                else if (serviceFees[i].SFType == "AutoDiscount")
                                {
                                    // A discount rule without a coupon code applies automatically;
                                    // coupon rules apply only when a valid code is present on the
                                    // result or the request.
                                    if (string.IsNullOrEmpty(serviceFees[i].CouponCode))
                                    {
                                        DiscountAmount = AutoDiscount + amtForApplyOn;
                                        if (IsRetain)
                                        {
                                            AutoDiscount = AutoDiscount + amtForApplyOn;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(serviceFees[i].CouponCode) && !string.IsNullOrEmpty(r.CouponCode))
                                    {
                                        // Coupon rules only count when the coupon code is valid
                                        // for this rule. The code is always taken from the search
                                        // request, even in the branch entered because the result
                                        // already has a coupon code.
                                        if (IsValidCouponCode(objMeetGreet_Search_RQ.CouponCode, serviceFees[i].CouponCode))
                                        {
                                            DiscountAmount = AutoDiscount + amtForApplyOn;
                                            if (IsRetain)
                                            {
                                                AutoDiscount = AutoDiscount + amtForApplyOn;
                                            }

                                            r.CouponAmount = DiscountAmount;
                                            objMeetGreet_Search_RQ.CouponAmount = DiscountAmount;
                                        }

                                    }
                                    else if (!string.IsNullOrEmpty(serviceFees[i].CouponCode) && !string.IsNullOrEmpty(objMeetGreet_Search_RQ.CouponCode))
                                    {
                                        // This branch is reached only when the result had no
                                        // coupon code. On success, the request's code is copied
                                        // onto the result and flagged as applied, and the discount
                                        // becomes the coupon amount on both.
                                        if (IsValidCouponCode(objMeetGreet_Search_RQ.CouponCode, serviceFees[i].CouponCode))
                                        {
                                            DiscountAmount = AutoDiscount + amtForApplyOn;
                                            if (IsRetain)
                                            {
                                                AutoDiscount = AutoDiscount + amtForApplyOn;
                                            }

                                            objMeetGreet_Search_RQ.CouponAmount = DiscountAmount;
                                            r.CouponAmount = DiscountAmount;
                                            r.isCouponCodeapplied = true;
                                            r.CouponCode = objMeetGreet_Search_RQ.CouponCode;
                                        }
                                    }
                                }
                                // The net is recomputed from current totals after each rule rather
                                // than accumulated, so after the last rule it equals markup plus
                                // gross minus discount.
                                NextServiceFee = MarkupAmount + GrossAmount - DiscountAmount;
                            }
                        }
                    }

                    // TotalServiceFee is zero before this line, so the fee equals the final net.
                    // Example: price 90 with markup 9, gross 5 and discount 4 gives a fee of 10
                    // and a price of 100.
                    TotalServiceFee = TotalServiceFee + NextServiceFee;
                    NextServiceFee = 0.0M;
                    r.TotalBasePrice = r.TotalBasePrice + TotalServiceFee;
                    r.ServiceFee = TotalServiceFee;
                    r.GrossServiceFee = GrossAmount;
                    r.MarkupFee = MarkupAmount;
                    r.AutoDiscount = DiscountAmount;
                    r.OriginalServiceFee = TotalServiceFee;
                }

             


                // VAT is charged on the fee-inclusive price; InputVAT keeps the part removed at
                // the start, which is zero when the supplier is not Marhaba. Example: 100 at 5%
                // adds 5, giving 105.
                if (VATDetail.IsVatActive)
                {
                    r.InputVAT = vatForMarhaba;
                    r.VATRate = VATDetail.VatRate;
                    r.VATCode = VATDetail.VatCode;
                    r.VATAmount = r.TotalBasePrice * VATDetail.VatRate/100;
                    r.TotalBasePrice = r.TotalBasePrice + r.VATAmount;
                }

               
            }
            return lstMeetGreet_Search_Result;
        }


        /// <summary>
        /// IsValidCouponCode
        /// </summary>
        /// <param name="CouponCode"></param>
        /// <param name="ins_mng_couponcode"></param>
        /// <returns></returns>
        public static bool IsValidCouponCode(string CouponCode, string ins_mng_couponcode)
        {
            // Returns false for an empty code, an unknown or inactive coupon name, or no matching
            // active rule row.
            Boolean b = false;

            if (!string.IsNullOrEmpty(CouponCode))
            {
                string _CouponCode = CouponCode;
                using (STPEntities STPEntities = new STPEntities())
                {
                    var cpm = STPEntities.CouponCodeMaster.Where(x => x.CouponCodeName == _CouponCode && x.Active == true).FirstOrDefault();
                    if (cpm == null)
                        return b;
                    // Rule rows hold coupon ids wrapped in # marks, so the id is wrapped the same
                    // way: id 7 is searched as #7#, which #17# does not contain.
                    string CouponId = "#" + cpm.CouponCodeId + "#";
                    var iris_package_Available_CouponCode = STPEntities.INS_MNG_ServiceRule.Where(x => x.CouponCode.Contains(CouponId) && x.IsActive == true).Select(x => x.CouponCode).ToList();
                    // A match needs an active rule row whose CouponCode contains both the coupon
                    // id and the calling rule's CouponCode text; that row need not be the calling
                    // rule itself.
                    if (iris_package_Available_CouponCode.Any(c => !string.IsNullOrEmpty(c) && c.Contains(CouponId) && c.Contains(ins_mng_couponcode)))
                    {
                        b = true;
                    }
                }
            }
            return b;
        }

      
    }
}
