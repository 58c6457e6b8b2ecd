/*
 * Prices every traveller entry of a visa search request and returns the same request object with
 * fares, fees, deposits, VAT and totals filled in. It loads the active service-fee rules for the
 * request and nationality. If any rule carries a fixed sale amount, it trims the list to that rule
 * plus the deposit rules. Each entry's base fare comes either from an auto-assigned supplier rate
 * or from the visa type's adult and child prices. The entry is then run through the rule list,
 * clamped by the portal user's minimum and maximum service fee, and taxed with VAT from the
 * session. Its total, times its passenger count, is added to the request's NetPrice, which is
 * copied to Price.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using VALDEDOR.Visa;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using static VALDEDOR.Visa.VisaServiceBL;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL {
        /// <summary>
        /// ManualDiscount caps a matched coupon's value for each traveller. UpdatedDepositAmt
        /// replaces the deposit only on entries whose Type name equals SelectedPaxType. The request
        /// is changed in place, and the same instance is returned.
        /// </summary>
        public static Visa_Search_RQ ApplyVisaServiceFee(Visa_Search_RQ visa_Search_RQ, string NationalityCode, decimal ManualDiscount = 0, decimal UpdatedDepositAmt = 0, string SelectedPaxType = "")
        {
            List<VisaServicefee> lstServicefee = new List<VisaServicefee>();
            // Used only for the country filter on rules. When it is null, every rule passes that
            // filter.
            MELTAFEN.Models.VisaTypeMaster visaTypeMaster = VisaTypeMasterBL.FetchById(visa_Search_RQ.VisaTypeId);

            // Supplies Air_MinServiceFee and Air_MaxServiceFee, which clamp each traveller's
            // service fee after all rules have run.
            var CurrentUser = PortalSettingsBL.PortalSettings_User("");
            // These running totals are reset at the start of each traveller. MaxMarkup, MaxGross
            // and AutoDiscount build up only from rules marked IsRetain, while MarkupFee,
            // GrossServiceFee and MaxAutoDiscount hold the latest rule's value plus those retained
            // sums.
            decimal MaxMarkup = 0, MaxGross = 0, ServiceFee = 0, MarkupFee = 0, GrossServiceFee = 0;
            decimal AutoDiscount = 0, ManualDiscountApplied = 0, MaxAutoDiscount = 0;
            decimal Deposit = 0, SuppDeposit = 0, SupplierDeposit = 0;

            string BrandId = string.Empty;
            // If the session has no brand, BrandId stays empty, and only rules whose BrandId is
            // null pass the brand filter further down.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.BrandId.ToString()) != null)
            {
                BrandId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.BrandId.ToString()).ToString();
            }
            if (visa_Search_RQ != null)
            {
                if (visa_Search_RQ.VisaPriceInfos.Count > 0)
                {
                    // The rules come back in the order the loop below applies them, and that order
                    // matters: SupplierDeposit takes the last match, and the non-retained rules
                    // overwrite each other.
                    lstServicefee = visaServicesActiveRules(visa_Search_RQ, NationalityCode);
                    // Only the first rule with a non-zero sale amount is kept, together with every
                    // Deposit and SupplierDeposit rule. Markups and discounts therefore cannot
                    // adjust a fixed sale price.
                    var ruleWithSaleAmount = lstServicefee.FirstOrDefault(r => r.VisaSaleAmount != null && r.VisaSaleAmount != decimal.Zero);
                    if (ruleWithSaleAmount != null) //Fixed Service Fee Scenario (In this fee Tream will have control on Discount and Markups)
                        lstServicefee = lstServicefee.Where(r => r == ruleWithSaleAmount || r.SFtype == "Deposit"  || r.SFtype== "SupplierDeposit").ToList();
                }
                // NetPrice is zeroed here because the loop adds each entry to it. Without this
                // reset, calling the method again would add the totals twice.
                visa_Search_RQ.Price = 0;
                visa_Search_RQ.NetPrice = 0;
            }

            // True when the list holds at least one ADULT entry. In that case CHILD entries get a
            // zero supplier deposit from the rate and from per-passenger SupplierDeposit rules.
            bool SuppChildNotAvailable = visa_Search_RQ.VisaPriceInfos.Any(p => p.Type == En_PaxType.ADULT);

            // Auto Assign Visa Supplier
            dynamic IsAutoassignVisRate = VisaTypeMasterBL.IsAutoAssignSupplier(visa_Search_RQ.VisaTypeId);
            VisaRateMasterModel autoAssignVisaRate = new VisaRateMasterModel();
            // Reached through dynamic, so the returned object only needs an IsAutoAssign member.
            if (IsAutoassignVisRate.IsAutoAssign)
            {
                // Candidate supplier rates for this visa type and nationality. A named supplier in
                // the request picks its own rate; otherwise the first rate in the list is used.
                var visaSupplierCostList = VisaRateBL.FetchApplicableRates(visa_Search_RQ.VisaTypeId, visa_Search_RQ.CountryOfNationality);
                if (visaSupplierCostList != null)
                {
                    if (visa_Search_RQ.VisaSupplier != null)
                    {
                        // The supplier name is compared without regard to case. If nothing
                        // matches, the rate is null, and the visa type is priced as one without
                        // auto-assign.
                        autoAssignVisaRate = visaSupplierCostList.Where(v => v.Supplier.ToLower() == visa_Search_RQ.VisaSupplier.ToLower()).FirstOrDefault();
                    }
                    else
                    {
                        autoAssignVisaRate = visaSupplierCostList.FirstOrDefault();
                    }
                }
                // The anonymous object has the same member names, so every later IsAutoAssign
                // check through dynamic falls back to visa-type pricing.
                if (autoAssignVisaRate == null) IsAutoassignVisRate = new { IsAutoAssign = false, Supplier = string.Empty };
            }


            // Each entry is priced on its own; only NetPrice and the coupon fields on the request
            // carry across entries.
            foreach (VisaPriceInfo visaPriceInfo in visa_Search_RQ.VisaPriceInfos)
            {
                if (IsAutoassignVisRate.IsAutoAssign)  //Auto Assign Visa Rate
                {
                    if (visaPriceInfo.Type == En_PaxType.ADULT)
                    {
                        // Under auto-assign, Supplier_Deposit is taken from the rate and is not
                        // overwritten by SupplierDeposit rules later on.
                        visaPriceInfo.Pax_BaseFare = autoAssignVisaRate.Cost.Value;
                        visaPriceInfo.Supplier_Deposit = autoAssignVisaRate.DepositAmt.Value;
                    }
                    else if (visaPriceInfo.Type == En_PaxType.CHILD)
                    {
                        if (visa_Search_RQ.ChildTreatAsAdult) //child as adult
                        {
                            visaPriceInfo.Pax_BaseFare = autoAssignVisaRate.Cost.Value;
                            visaPriceInfo.Supplier_Deposit = autoAssignVisaRate.DepositAmt.Value;
                        }
                        else
                        {
                            visaPriceInfo.Pax_BaseFare = autoAssignVisaRate.ChildCost.Value;
                            // A child gets the rate's child deposit only when the list has no
                            // adult entry.
                            if (!SuppChildNotAvailable)
                                visaPriceInfo.Supplier_Deposit = autoAssignVisaRate.ChildDepositAmt.Value;
                            else
                                visaPriceInfo.Supplier_Deposit = 0;
                        }
                    }
                }
                else
                {
                    if (visaPriceInfo.Type == En_PaxType.ADULT)
                    {
                        // Without auto-assign, the base fare comes from the visa type's stored
                        // prices. Supplier_Deposit is then set later from the SupplierDeposit
                        // rules.
                        visaPriceInfo.Pax_BaseFare = VisaTypeMasterBL.FetchAdultPriceToVisaType(visa_Search_RQ.VisaTypeId);
                    }
                    else if (visaPriceInfo.Type == En_PaxType.CHILD)
                    {
                        if (visa_Search_RQ.ChildTreatAsAdult)
                        {
                            visaPriceInfo.Pax_BaseFare = VisaTypeMasterBL.FetchAdultPriceToVisaType(visa_Search_RQ.VisaTypeId);
                        }
                        else
                        {
                            visaPriceInfo.Pax_BaseFare = VisaTypeMasterBL.FetchChildPriceToVisaType(visa_Search_RQ.VisaTypeId);
                        }
                    }
                }

                // MaxAutoDiscount, ManualDiscountApplied and Deposit start from the entry's stored
                // values. When no rule touches them, those stored values are kept.
                MaxMarkup = 0; MaxGross = 0; ServiceFee = 0;
                MarkupFee = 0; GrossServiceFee = 0; AutoDiscount = 0;
                MaxAutoDiscount = visaPriceInfo.Pax_AutoDiscount;
                ManualDiscountApplied = visaPriceInfo.Pax_ManualDiscount;
                Deposit = visaPriceInfo.Deposit;
                SuppDeposit = 0;
                SupplierDeposit = 0;
                if (lstServicefee != null)
                {
                for (int i = 0; i < lstServicefee.Count; i++)
                {
                    #region Sale Amount
                    // A rule applies when it has no BrandId, or when its BrandId contains the
                    // session brand with spaces removed and wrapped in '#'. For example, a brand
                    // of "B 7" becomes "#B7#" and matches a rule BrandId of "#A1#B7#".
                    if (lstServicefee[i].BrandId == null || (!string.IsNullOrEmpty(BrandId) && (string.IsNullOrEmpty(BrandId) || lstServicefee[i].BrandId.Contains("#" + BrandId.Replace(" ", "") + "#"))))

                        if (visaTypeMaster == null || visaTypeMaster.Country == lstServicefee[i].Country || lstServicefee[i].Country == null)
                        {

                            // The rule reaches this point when the visa type is unknown, its
                            // country matches the rule's country, or the rule has no country.
                            bool _saleAmount = false;
                            if (lstServicefee[i].VisaSaleAmount != null && lstServicefee[i].VisaSaleAmount != decimal.Zero)
                            {
                                if (lstServicefee[i].SFtype == "Markupfee" || lstServicefee[i].SFtype == "GrossServiceFee")
                                {
                                    if (lstServicefee[i].ServiceApplicableType == null || lstServicefee[i].ServiceApplicableType == "PerPassenger")
                                    {
                                        // The fee is the gap between the fixed sale amount and the
                                        // base fare. A sale amount of 500 on a base fare of 420
                                        // gives 80, and the result can be negative.
                                        ServiceFee = (decimal)lstServicefee[i].VisaSaleAmount - visaPriceInfo.Pax_BaseFare;
                                    }
                                    else
                                    {
                                        if (visaPriceInfo.Type == En_PaxType.ADULT)
                                        {
                                            ServiceFee = (decimal)lstServicefee[i].VisaSaleAmount - visaPriceInfo.Pax_BaseFare;
                                        }
                                        else if (visaPriceInfo.Type == En_PaxType.CHILD)
                                        {
                                            if (visa_Search_RQ.ChildTreatAsAdult)
                                            {
                                                ServiceFee = (decimal)lstServicefee[i].VisaSaleAmount - visaPriceInfo.Pax_BaseFare;
                                            }
                                            else
                                            {
                                                // A child not treated as an adult uses the child
                                                // sale amount. If that amount is null, the fee is
                                                // zero minus the base fare.
                                                ServiceFee = lstServicefee[i].ChildVisaSaleAmount.GetValueOrDefault() - visaPriceInfo.Pax_BaseFare;
                                            }
                                           
                                        }
                                    }
                                    if (lstServicefee[i].SFtype == "Markupfee")
                                    {
                                        MarkupFee = ServiceFee;
                                    }
                                    if (lstServicefee[i].SFtype == "GrossServiceFee")
                                    {
                                        GrossServiceFee = ServiceFee;
                                    }
                                    // Setting this flag skips the amount and percentage
                                    // calculation and the running recompute of ServiceFee below,
                                    // so the sale-derived fee stands.
                                    _saleAmount = true;
                                }
                            }
                            #endregion

                            if (!_saleAmount)
                            {

                                // SuppDeposit here is a scratch value: the amount this rule yields
                                // for this traveller. Amount wins over Percentage, and a
                                // percentage is taken of the base fare. For example, 10 on a base
                                // of 420 gives 42. If both are zero or null, the value is zero.
                                SuppDeposit = 0;
                                // Per-passenger rules, or rules with no applicable type, use the
                                // adult Amount and Percentage for every passenger type, except
                                // that SupplierDeposit rules give a child zero when the list has
                                // an adult. Other rule types use the child fields for a child.
                                if (lstServicefee[i].ServiceApplicableType == null || lstServicefee[i].ServiceApplicableType == "PerPassenger")
                                {
                                    if (lstServicefee[i].SFtype == "SupplierDeposit" )
                                    {
                                        if (visaPriceInfo.Type == En_PaxType.ADULT)
                                        {
                                            if (lstServicefee[i].Amount != null && lstServicefee[i].Amount != 0)
                                            {
                                                SuppDeposit = (decimal)lstServicefee[i].Amount;
                                            }
                                            else if (lstServicefee[i].Percentage != null && lstServicefee[i].Percentage != 0)
                                            {
                                                SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].Percentage) / 100;
                                            }
                                        }
                                        else if (visaPriceInfo.Type == En_PaxType.CHILD)
                                        {
                                            if (!SuppChildNotAvailable)
                                            {
                                                if (lstServicefee[i].Amount != null && lstServicefee[i].Amount != 0)
                                            {
                                                SuppDeposit = (decimal)lstServicefee[i].Amount;
                                            }
                                            else if (lstServicefee[i].Percentage != null && lstServicefee[i].Percentage != 0)
                                            {
                                                SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].Percentage) / 100;
                                            }
                                            }
                                            else
                                            {
                                                SuppDeposit = 0;
                                            }
                                           
                                        }
                                    }
                                    else 
                                    {
                                        if (lstServicefee[i].Amount != null && lstServicefee[i].Amount != 0)
                                        {
                                            SuppDeposit = (decimal)lstServicefee[i].Amount;
                                        }
                                        else if (lstServicefee[i].Percentage != null && lstServicefee[i].Percentage != 0)
                                        {
                                            SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].Percentage) / 100;
                                        }
                                    }
                                }


                                else if (visaPriceInfo.Type == En_PaxType.ADULT)
                                {
                                    if (lstServicefee[i].Amount != null && lstServicefee[i].Amount != 0)
                                    {
                                        SuppDeposit = (decimal)lstServicefee[i].Amount;
                                    }
                                    else if (lstServicefee[i].Percentage != null && lstServicefee[i].Percentage != 0)
                                    {
                                        SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].Percentage) / 100;
                                    }
                                }
                                else if (visaPriceInfo.Type == En_PaxType.CHILD)
                                {
                                    // Zaldarel_VisaIsActive is a member of this class. When it is
                                    // 1, there is no adult entry and the rule is SupplierDeposit,
                                    // a child takes the adult Amount or Percentage. Otherwise
                                    // ChildAmount or ChildPercentage is used.
                                    if (!SuppChildNotAvailable && lstServicefee[i].SFtype == "SupplierDeposit" && Zaldarel_VisaIsActive == 1)  // to check for Supp Child 
                                    {
                                        if (lstServicefee[i].Amount != null && lstServicefee[i].Amount != 0)
                                        {
                                            SuppDeposit = (decimal)lstServicefee[i].Amount;
                                        }
                                        else if (lstServicefee[i].Percentage != null && lstServicefee[i].Percentage != 0)
                                        {
                                            SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].Percentage) / 100;
                                        }
                                    }
                                    else
                                    {
                                        if (lstServicefee[i].ChildAmount != null && lstServicefee[i].ChildAmount != 0)
                                        {
                                            SuppDeposit = (decimal)lstServicefee[i].ChildAmount;
                                        }
                                        else if (lstServicefee[i].ChildPercentage != null && lstServicefee[i].ChildPercentage != 0)
                                        {
                                            SuppDeposit = (visaPriceInfo.Pax_BaseFare * (decimal)lstServicefee[i].ChildPercentage) / 100;
                                        }
                                    }
                                }
                            }

                            // Here the rule's computed value, SuppDeposit, goes into the total
                            // named by SFtype. Unknown types change nothing but still trigger the
                            // ServiceFee recompute below.
                            if (lstServicefee[i].SFtype == "AutoDiscount")
                            {
                                if (string.IsNullOrEmpty(lstServicefee[i].CouponCode))
                                {
                                    // For example, a retained rule of 10 followed by a
                                    // non-retained rule of 5 gives 10 and then 15. A third,
                                    // non-retained rule of 3 would give 13, because only retained
                                    // values carry over.
                                    MaxAutoDiscount = SuppDeposit + AutoDiscount;
                                    if (lstServicefee[i].IsRetain.GetValueOrDefault())
                                    {
                                        AutoDiscount = AutoDiscount + SuppDeposit;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstServicefee[i].CouponCode) && !string.IsNullOrEmpty(visa_Search_RQ.Visa_CouponCode) && IsValidCouponCode(visa_Search_RQ.Visa_CouponCode, lstServicefee[i].CouponCode))
                                {
                                    // A coupon fills ManualDiscountApplied only while it is zero,
                                    // so the first matched coupon (or a manual discount already
                                    // stored on the entry) wins for this traveller.
                                    if (ManualDiscountApplied == decimal.Zero)
                                    {
                                        ManualDiscountApplied = SuppDeposit; //Coupon Amount
                                        if (ManualDiscount > decimal.Zero)
                                        {
                                            // For example, with a coupon worth 50, a
                                            // ManualDiscount of 30 gives 30. A ManualDiscount of
                                            // 60 gives 0 and sets
                                            // IsManualDiscountExceedingCouponLimit.
                                            if (ManualDiscount <= ManualDiscountApplied)
                                            {
                                                ManualDiscountApplied = ManualDiscount;
                                            }
                                            else
                                            {
                                                ManualDiscountApplied = 0; //Coupon Amount
                                                visa_Search_RQ.IsManualDiscountExceedingCouponLimit = true;
                                            }
                                        }
                                        if (lstServicefee[i].IsRetain.GetValueOrDefault())
                                        {
                                            AutoDiscount = AutoDiscount + SuppDeposit;
                                        }
                                    }
                                    // These are written whenever a coupon rule matches, even when
                                    // an earlier value blocked the update above. CouponAmount then
                                    // holds the last traveller's value.
                                    visa_Search_RQ.CouponAmount = ManualDiscountApplied;
                                    visa_Search_RQ.IsCouponApplied = true;
                                }
                            }
                            else if (lstServicefee[i].SFtype == "Markupfee" && !_saleAmount)
                            {
                                // Works the same way as the auto-discount rule above: non-retained
                                // markups replace each other, and retained ones add up in
                                // MaxMarkup.
                                MarkupFee = SuppDeposit + MaxMarkup;
                                if (lstServicefee[i].IsRetain.GetValueOrDefault())
                                {
                                    MaxMarkup = MaxMarkup + SuppDeposit;
                                }
                            }
                            else if (lstServicefee[i].SFtype == "GrossServiceFee" && !_saleAmount)
                            {
                                GrossServiceFee = SuppDeposit + MaxGross;
                                if (lstServicefee[i].IsRetain.GetValueOrDefault())
                                {
                                    MaxGross = MaxGross + SuppDeposit;
                                }
                            }
                            else if (lstServicefee[i].SFtype == "SupplierDeposit") // supp depo.
                            {
                                // Only the last matching SupplierDeposit rule counts, and it is
                                // written to the entry only when auto-assign is off.
                                SupplierDeposit = SuppDeposit;
                            }
                            else if (lstServicefee[i].SFtype == "Deposit") // Extra deposit (markups)
                            {
                                // A rule-derived deposit is used only when no pax type is selected
                                // and the entry has no deposit yet. The selected pax type's
                                // entries take UpdatedDepositAmt instead.
                                if (string.IsNullOrEmpty(SelectedPaxType) && Deposit == decimal.Zero)
                                {
                                    Deposit = SuppDeposit;
                                }
                                // Compares the enum's name, such as "ADULT", so SelectedPaxType
                                // must use the same spelling and case.
                                if (visaPriceInfo.Type.ToString() == SelectedPaxType )
                                {
                                    Deposit = UpdatedDepositAmt;
                                }
                            }
                            if (!_saleAmount && (lstServicefee[i].SFtype != "Deposit" && lstServicefee[i].SFtype != "SupplierDeposit"))
                            {
                                // Recomputed after every fee or discount rule, so it reflects all
                                // rules applied so far. Deposit-type rules and the fixed sale case
                                // leave it alone.
                                ServiceFee = GrossServiceFee + MarkupFee - MaxAutoDiscount;
                            }

                        }
                }
                }
                //MinServiceFeeApplied + MaxServiceFeeapplied..
                if (CurrentUser.Air_MinServiceFee != null && CurrentUser.Air_MinServiceFee > ServiceFee)
                {
                    // For example, with a minimum of 25 and a fee of 10, the markup grows by 15
                    // and the fee becomes 25. The markup is raised so that the final formula below
                    // comes to the clamped fee.
                    MarkupFee = MarkupFee + ((decimal)CurrentUser.Air_MinServiceFee - ServiceFee);
                    ServiceFee = (decimal)CurrentUser.Air_MinServiceFee;
                }
                else if (CurrentUser.Air_MaxServiceFee != null && CurrentUser.Air_MaxServiceFee < ServiceFee)
                {
                    // For example, with a maximum of 100 and a fee of 130, the auto discount grows
                    // by 30 and the fee becomes 100. Only one of the two clamps can apply.
                    MaxAutoDiscount = MaxAutoDiscount + (ServiceFee - (decimal)CurrentUser.Air_MaxServiceFee);
                    ServiceFee = (decimal)CurrentUser.Air_MaxServiceFee;
                }


                // These first writes are partly overwritten a few lines down. The final service
                // fee is rebuilt from its parts and not taken from ServiceFee.
                visaPriceInfo.Pax_ServiceFee = ServiceFee;
                visaPriceInfo.Pax_OrginalServiceFee = visaPriceInfo.Pax_ServiceFee;
                visaPriceInfo.Pax_GrossServiceFee = GrossServiceFee;
                visaPriceInfo.Pax_OrginalGrossServiceFee = visaPriceInfo.Pax_GrossServiceFee;
                visaPriceInfo.Pax_MarkupFee = MarkupFee;
                visaPriceInfo.Pax_AutoDiscount = MaxAutoDiscount;
                visaPriceInfo.Pax_ManualDiscount = ManualDiscountApplied;
                // Adds the entry's offline bank charge to the gross fee that is stored on the
                // entry.
                visaPriceInfo.Pax_GrossServiceFee = visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.OfflinePaxBankCharge; //Gross
                // The final fee is gross + markup + bank charge + agency fee − auto discount −
                // manual discount. For example, 20 + 30 + 2 + 5 − 10 − 0 = 47.
                visaPriceInfo.Pax_OrginalServiceFee = visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.Pax_MarkupFee + visaPriceInfo.OfflinePaxBankCharge + visaPriceInfo.AgencyFee - visaPriceInfo.Pax_AutoDiscount - visaPriceInfo.Pax_ManualDiscount;
                visaPriceInfo.Pax_ServiceFee = visaPriceInfo.Pax_OrginalServiceFee;
                visaPriceInfo.Deposit = Deposit;
                // Under auto-assign, the supplier deposit set from the rate is kept.
                if (!IsAutoassignVisRate.IsAutoAssign)
                {
                    visaPriceInfo.Supplier_Deposit = SupplierDeposit;
                }


                // For example, a base fare of 420, a fee of 47 and a deposit of 100 give 567.
                visaPriceInfo.Pax_TotalAmount = (visaPriceInfo.Pax_BaseFare + visaPriceInfo.Pax_ServiceFee + visaPriceInfo.Deposit);
  

                //VAT Calculation

                VATDetail vatDetail = new VATDetail();
                // The VAT settings come from the session on each pass. If none are stored, no VAT
                // is added.
                vatDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString());

                if (vatDetail != null)
                {
                    if (vatDetail.IsVatActive)
                    {
                        visaPriceInfo.VatRate = vatDetail.VatRate;
                        // VAT is charged on the service fee only, not on the fare or the deposit.
                        // For example, a fee of 47 at 5 percent gives 2.35.
                        visaPriceInfo.VatAmount = visaPriceInfo.Pax_ServiceFee * visaPriceInfo.VatRate / 100;
                        visaPriceInfo.Pax_TotalAmount += visaPriceInfo.VatAmount;
                    }
                }

                {
                // When rounding is on, the signed gap between the base fare and its rounded value
                // is added to the markup, so the fare stays as it is while the fee absorbs the
                // difference, even when the fare rounds down. The whole field set is then written again from the adjusted markup.
                // This recompute sets Pax_TotalAmount back to base + fee + deposit, and VAT is
                // added again when it is active. Errors inside are swallowed, and the values from
                // before remain.
                if (ObbeMex.Shared.Value<int>("Currency_RoundOffDecimalDigit_IsActive", "0") == 1)
                    {
                        try
                        {
                            // The gap is the rounded base fare minus the unrounded one. The base
                            // fare itself is never written back here.
                            decimal diffamount = CommonBL.RoundOffTotalByDecimalPlace(visaPriceInfo.Pax_BaseFare) - visaPriceInfo.Pax_BaseFare;
                            
                            MarkupFee += diffamount;

                            visaPriceInfo.Pax_ServiceFee = ServiceFee;
                            visaPriceInfo.Pax_OrginalServiceFee = visaPriceInfo.Pax_ServiceFee;
                            visaPriceInfo.Pax_GrossServiceFee = GrossServiceFee;
                            visaPriceInfo.Pax_OrginalGrossServiceFee = visaPriceInfo.Pax_GrossServiceFee;
                            visaPriceInfo.Pax_MarkupFee = MarkupFee;
                            visaPriceInfo.Pax_AutoDiscount = MaxAutoDiscount;
                            visaPriceInfo.Pax_ManualDiscount = ManualDiscountApplied;
                            visaPriceInfo.Pax_GrossServiceFee = visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.OfflinePaxBankCharge; //Gross
                            visaPriceInfo.Pax_OrginalServiceFee = visaPriceInfo.Pax_OrginalGrossServiceFee + visaPriceInfo.Pax_MarkupFee + visaPriceInfo.OfflinePaxBankCharge + visaPriceInfo.AgencyFee - visaPriceInfo.Pax_AutoDiscount - visaPriceInfo.Pax_ManualDiscount;
                            visaPriceInfo.Pax_ServiceFee = visaPriceInfo.Pax_OrginalServiceFee;
                            visaPriceInfo.Deposit = Deposit;
                            if (!IsAutoassignVisRate.IsAutoAssign)
                            {
                                visaPriceInfo.Supplier_Deposit = SupplierDeposit;
                            }
                            // VatRate is not read again here; the rate set in the first pass is
                            // reused.
                            visaPriceInfo.Pax_TotalAmount = visaPriceInfo.Pax_BaseFare + visaPriceInfo.Pax_ServiceFee + visaPriceInfo.Deposit;
                            if (vatDetail != null && vatDetail.IsVatActive)
                            {
                                visaPriceInfo.VatAmount = visaPriceInfo.Pax_ServiceFee * visaPriceInfo.VatRate / 100;
                                visaPriceInfo.Pax_TotalAmount += visaPriceInfo.VatAmount;
                            }
                        }
                        catch
                        {

                        }
                    }
                }

                //Net Price

                visa_Search_RQ.NetPrice += visaPriceInfo.Pax_TotalAmount * visaPriceInfo.PaxQty;
                //Set Main Sale Amount
                visa_Search_RQ.Price = visa_Search_RQ.NetPrice;
            }

            // This is the same instance that was passed in, now carrying updated per-entry prices,
            // Price, NetPrice and any coupon fields.
            return visa_Search_RQ;
        }
    }
}
