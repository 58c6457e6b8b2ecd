/*
 * Sets flags on a stored air service rule, reads service rule types, and recalculates
 * VAT-inclusive prices for air search results and PNR price quotes. The two flag setters load one
 * Air_ServiceRule by id, set the flag and the audit fields (time, current user name, client IP)
 * and save it. The VAT methods take the user's VAT detail from session and the portal settings,
 * rebuild the service fee and total for each price line that is not INF or CHD, and add VAT when
 * the portal's VAT_Supplier string contains the result's supplier. They then write totals back and
 * store the result in session under the AirResult key and "NewNetPrice". AirResult_ApplyVatInRNT
 * reads the AirResult session entry instead of taking a result, so something such as
 * AirResult_ApplyVatinAF must have stored one there first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTAFEN;
using System.Data;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Air
{
  public static partial class AirServiceRuleBL
    {
        /// <summary>
        /// Sets IsDealcode on the rule with this id and stamps ModifiedOn with server local time.
        /// If no rule has the id, nothing is changed; SingleOrDefault throws if more than one rule
        /// shares it.
        /// </summary>
        public static void ChangeServiceRuleDealCodeSatus(Boolean Status, int ServiceRuleId)
        {

            using (STPEntities entity = new STPEntities())
            {
                Air_ServiceRule Obj_Air_ServiceRule = entity.Air_ServiceRule.SingleOrDefault(sr => sr.ServiceRuleId == ServiceRuleId);

                if (Obj_Air_ServiceRule != null)
                {
                    Obj_Air_ServiceRule.IsDealcode = Status;
                    Obj_Air_ServiceRule.ModifiedOn = DateTime.Now;
                    // Reads the signed-in user from the current HTTP context, so this needs a
                    // request with an authenticated user.
                    Obj_Air_ServiceRule.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name; ;
                    Obj_Air_ServiceRule.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    entity.Air_ServiceRule.Update(Obj_Air_ServiceRule);
                    entity.SaveChanges();
                }
                entity.SaveChanges();
            }
        }

        /// <summary>
        /// Same steps as ChangeServiceRuleDealCodeSatus, but sets IsRetain instead of IsDealcode.
        /// </summary>
        public static void ChangeServiceRuleIsRetainSatus(Boolean Status, int ServiceRuleId)
        {

            using (STPEntities entity = new STPEntities())
            {
                Air_ServiceRule Obj_Air_ServiceRule = entity.Air_ServiceRule.SingleOrDefault(sr => sr.ServiceRuleId == ServiceRuleId);

                if (Obj_Air_ServiceRule != null)
                {
                    Obj_Air_ServiceRule.IsRetain = Status;
                    Obj_Air_ServiceRule.ModifiedOn = DateTime.Now;
                    Obj_Air_ServiceRule.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name; ;
                    Obj_Air_ServiceRule.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    entity.Air_ServiceRule.Update(Obj_Air_ServiceRule);
                    entity.SaveChanges();
                }
                entity.SaveChanges();
            }

        }

        /// <summary>
        /// Returns the type with this id, or null. The row is untracked and its context is disposed
        /// on return, so editing it saves nothing unless it is attached to another context.
        /// </summary>
        public static Air_ServiceRuleTypes FetchAirServiceRulesTypeById(int RuleTypeId)
            {
                using (STPEntities entity = new STPEntities())
                {
                    return (entity.Air_ServiceRuleTypes.Where(c => c.ServiceRuleTypeId == RuleTypeId).AsNoTracking().SingleOrDefault());
                }
            }

            /// <summary>
            /// Returns every rule type as untracked rows, or an empty list when the table has none.
            /// </summary>
            public static List<MELTAFEN.Models.Air_ServiceRuleTypes> FetchAirServiceRulesTypeList()
            {
                using (STPEntities entity = new STPEntities())
                {
                    return (entity.Air_ServiceRuleTypes.AsNoTracking().ToList());
                }

            }

        public static TalviNex.SabreWebservices.AirResult AirResult_ApplyVatinAF(TalviNex.SabreWebservices.AirResult ObjAirResult)
        {
            TalviNex.Model.VATDetail objVATDetail = new TalviNex.Model.VATDetail();

            MELTAFEN.Models.vw_PortalSettings objPortalSetting = PortalSettingsBL.PortalSettings_User("");
            // Without a session entry, the newly constructed VATDetail decides IsVatActive below.
            if ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserVatDetail.ToString()) != null))
            {
                objVATDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Model.VATDetail>(TalviNex.En_Session.UserVatDetail.ToString());
            }
            decimal TotalServiceFee = 0;
            decimal TotalNetPrice = 0;
            decimal TotalPaxqty = 0;
            decimal totalTotalPrice = 0;
            if (objVATDetail.IsVatActive)
            {
                String VatSupplier = objPortalSetting.VAT_Supplier;
                // Infant and child lines are skipped, so they keep their earlier fee and price
                // values and add nothing to the totals or TotalPaxqty.
                foreach (TalviNex.SabreWebservices.PriceInfo item in ObjAirResult.PriceInfo.Where(c => c.PaxType != TalviNex.En_PaxType.INF.ToString() && c.PaxType != TalviNex.En_PaxType.CHD.ToString()))
                {
                    string SupplierCode = objPortalSetting.VAT_Supplier;
                    item.GrossServiceFee = item.OrginalGrossServiceFee;
                    // Example: OrginalGrossServiceFee 10, MarkupFee 5, AgencyFee 2, AutoDiscount
                    // 1, ManualDiscount 0 gives 16. With EquivPrice 100 and TaxFee 20, the next
                    // lines make TotalPrice 136.
                    item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                    item.ServiceFee = item.OrginalServiceFee;
                    item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
                    // Contains is a substring test, so the supplier matches when its code appears
                    // anywhere in VAT_Supplier. A null ObjAirResult.Supplier makes Contains throw.
                    if (SupplierCode != null && SupplierCode.Contains(ObjAirResult.Supplier) && objVATDetail.IsVatActive)
                    {
                        item.VATRate = objVATDetail.VatRate;
                        item.VATCode = objVATDetail.VatCode;
                        // VAT is charged on the total less VATNotApplicable. Example: (136 − 20) ×
                        // 5 / 100 = 5.8, so TotalPrice becomes 141.8.
                        item.VATAmount = ((item.TotalPrice - item.VATNotApplicable) * item.VATRate) / 100;
                        item.TotalPrice = item.TotalPrice + item.VATAmount;

                    }
                    // NetPrice is for all passengers of the line, for example 141.8 × PaxQty 2 =
                    // 283.6.
                    item.NetPrice = Convert.ToDecimal(Convert.ToDecimal(item.TotalPrice * item.PaxQty));
                    TotalServiceFee = TotalServiceFee + (item.ServiceFee * item.PaxQty);
                    TotalNetPrice = TotalNetPrice + item.NetPrice;
                    TotalPaxqty = TotalPaxqty + item.PaxQty;
                    // Adds the per-passenger TotalPrice without multiplying by PaxQty, unlike
                    // TotalNetPrice.
                    totalTotalPrice = totalTotalPrice + item.TotalPrice;

                }

                // Checked and cabin baggage amounts are added once to the whole result, not per
                // passenger.
                ObjAirResult.NetPrice = (TotalNetPrice) + ObjAirResult.TotalBaggageAmt + ObjAirResult.TotalCabinBaggageAmt;
                ObjAirResult.TotalPrice = (totalTotalPrice) + ObjAirResult.TotalBaggageAmt + ObjAirResult.TotalCabinBaggageAmt;
                ObjAirResult.ServiceFee = TotalServiceFee;

                // Prevents division by zero when every line is INF or CHD or PaxQty is zero. The
                // average includes the baggage amounts in NetPrice.
                if (TotalPaxqty > 0)
                {
                    ObjAirResult.AvgPrice = Convert.ToDecimal(Convert.ToDecimal(ObjAirResult.NetPrice / TotalPaxqty));
                }
                else
                {
                    ObjAirResult.AvgPrice = 0;
                }
                // Saves the recalculated result for later steps; AirResult_ApplyVatInRNT reads it
                // back from the AirResult key.
                STPSessionHelper.SessionHelper.SetObjectAsJson("NewNetPrice", ObjAirResult.NetPrice);
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), ObjAirResult);
            }
            // When VAT is inactive, the result is returned unchanged and session is not written.
            return ObjAirResult;
        }

        /// <summary>
        /// Matches each PQ of the PNR to a price line of the stored AirResult, recalculates that
        /// line, and copies the figures onto the PQ. It returns the same PNR_Info, and the updated
        /// AirResult exists only in session.
        /// </summary>
        public static TalviNex.SabreWebservices.Air.PNR_info AirResult_ApplyVatInRNT(TalviNex.SabreWebservices.Air.PNR_info PNR_Info)
        {
            // The loop below reads this object's PriceInfo, so the AirResult entry must be in
            // session when VAT is active.
            TalviNex.SabreWebservices.AirResult objAirResult = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AirResult.ToString());
            TalviNex.Model.VATDetail objVATDetail = new TalviNex.Model.VATDetail();

            MELTAFEN.Models.vw_PortalSettings ObjPortalSetting = PortalSettingsBL.PortalSettings_User("");
            if ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserVatDetail.ToString()) != null))
            {
                objVATDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Model.VATDetail>(TalviNex.En_Session.UserVatDetail.ToString());
            }
            decimal OrgServiceFee = 0;
            decimal TotalServiceFee = 0;
            decimal TotalNetPrice = 0;
            decimal TotalPaxqty = 0;
            decimal GrossServicefee = 0;
            if (objVATDetail.IsVatActive)
            {
                String VatSupplier = ObjPortalSetting.VAT_Supplier;
                // Each PQ is checked against every eligible price line, so a price line is
                // recalculated and counted once for each PQ whose key matches it.
                foreach (TalviNex.SabreWebservices.Air.PQ objPQ in PNR_Info.PQ_List)
                {
                    foreach (TalviNex.SabreWebservices.PriceInfo item in objAirResult.PriceInfo.Where(c => c.PaxType != TalviNex.En_PaxType.INF.ToString() && c.PaxType != TalviNex.En_PaxType.CHD.ToString()))
                    {
                        string strPrice_Info = "";
                        // For the NMK provider, PQs are matched by TPPriceInfoKey; for every other
                        // supplier, by PQNo.
                        if (objAirResult.Supplier != TalviNex.En_Provider.NMK.ToString())
                        {
                            strPrice_Info = objPQ.PQNo;
                        }
                        else
                        {
                            strPrice_Info = objPQ.TPPriceInfoKey;
                        }

                        if (strPrice_Info == item.TP_PriceInfoKEY)
                        {
                            // The PQ's sub-agent and agency fees replace the price line's values
                            // before the fees are rebuilt.
                            item.SubAgentFee = objPQ.SubAgentFee;
                            item.AgencyFee = objPQ.AgencyFee;
                            if (objVATDetail.IsVatActive)
                            {
                                string SupplierCode = ObjPortalSetting.VAT_Supplier;
                                if (SupplierCode != null && objVATDetail.VatRate > 0 && SupplierCode.Contains(objAirResult.Supplier))
                                {
                                    decimal CalcFare = ((item.EquivPrice + item.TaxFee) / (1 + (objVATDetail.VatRate / 100)));
                                    decimal VatServiceFee = item.K7;
                                    // A negative tax is folded into the fare. Example: EquivPrice
                                    // 100 and TaxFee −5 become 95 and 0. This only happens when
                                    // the rate is above zero and the supplier matches.
                                    if (item.TaxFee < 0)
                                    {
                                        item.EquivPrice = item.EquivPrice + item.TaxFee;
                                        item.TaxFee = 0;
                                    }

                                }
                            }
                            OrgServiceFee = item.OrginalGrossServiceFee;
                            // GrossServicefee is a local that stays 0 here, so GrossServiceFee
                            // equals OrginalGrossServiceFee.
                            item.GrossServiceFee = OrgServiceFee + GrossServicefee;
                            item.OrginalServiceFee = OrgServiceFee + item.MarkupFee + GrossServicefee - item.AutoDiscount - item.ManualDiscount;
                            // Unlike AirResult_ApplyVatinAF, AgencyFee goes into ServiceFee
                            // together with SubAgentFee, not into OrginalServiceFee. Example: 14 +
                            // 3 + 2 = 19.
                            item.ServiceFee = (item.OrginalServiceFee + item.SubAgentFee + item.AgencyFee);
                            item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                            if (objVATDetail.IsVatActive && VatSupplier != null && VatSupplier.Contains(objAirResult.Supplier))
                            {
                                item.VATRate = objVATDetail.VatRate;
                                item.VATCode = objVATDetail.VatCode;
                                item.VATAmount = ((item.TotalPrice - item.VATNotApplicable) * item.VATRate) / 100;
                                item.TotalPrice = item.TotalPrice + item.VATAmount;

                            }
                            item.NetPrice = Convert.ToDecimal(Convert.ToDecimal(item.TotalPrice * item.PaxQty));

                            // OriginalFare gets the same value as Fare, which is the fare after
                            // any negative tax was folded in.
                            objPQ.Fare = item.EquivPrice;
                            objPQ.OriginalFare = objPQ.Fare;
                            objPQ.ServiceFee = item.ServiceFee;
                            objPQ.OrginalServiceFee = item.OrginalServiceFee;
                            objPQ.SubAgentFee = item.SubAgentFee;
                            objPQ.Tax = item.TaxFee;
                            objPQ.VATRate = item.VATRate;
                            objPQ.VATCode = item.VATCode;
                            objPQ.VATAmount = item.VATAmount;
                            objPQ.Total = item.TotalPrice;
                            objPQ.NetTotal = item.NetPrice;
                            objPQ.GrossServiceFee = item.GrossServiceFee;
                            objPQ.MarkupFee = item.MarkupFee;
                            objPQ.AutoDiscount = item.AutoDiscount;
                            objPQ.ManualDiscount = item.ManualDiscount;
                            objPQ.AgencyFee = item.AgencyFee;
                            TotalServiceFee = TotalServiceFee + (item.ServiceFee * item.PaxQty);
                            TotalNetPrice = TotalNetPrice + (item.NetPrice);
                            TotalPaxqty = TotalPaxqty + item.PaxQty;

                        }


                    }
                }
                // Unlike AirResult_ApplyVatinAF, baggage amounts are not added, and the result's
                // TotalPrice is left as it was.
                objAirResult.NetPrice = TotalNetPrice;
                objAirResult.ServiceFee = TotalServiceFee;
                if (TotalPaxqty > 0)
                {
                    objAirResult.AvgPrice = Convert.ToDecimal(Convert.ToDecimal(objAirResult.NetPrice / TotalPaxqty));
                }
                else
                {
                    objAirResult.AvgPrice = 0;
                }
                STPSessionHelper.SessionHelper.SetObjectAsJson("NewNetPrice", objAirResult.NetPrice);
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), objAirResult);
            }
            return PNR_Info;
        }

        /// <summary>
        /// Runs AirResult_ApplyVatinAF on each result in place. Each call stores its own result
        /// under the AirResult key, and the list written at the end replaces those entries, so the
        /// key then holds a list rather than a single AirResult.
        /// </summary>
        public static List<TalviNex.SabreWebservices.AirResult> AirResultPage_ApplyVatinAF(List<TalviNex.SabreWebservices.AirResult> ObjAirResult)
        {
            TalviNex.Model.VATDetail objVATDetail = new TalviNex.Model.VATDetail();

            MELTAFEN.Models.vw_PortalSettings objPortalSetting = PortalSettingsBL.PortalSettings_User("");
            if ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserVatDetail.ToString()) != null))
            {
                objVATDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Model.VATDetail>(TalviNex.En_Session.UserVatDetail.ToString());
            }
            int i = 0;
            for (i = 0; i < ObjAirResult.Count(); i++)
            {
                ObjAirResult[i] = VALDEDOR.Air.AirServiceRuleBL.AirResult_ApplyVatinAF(ObjAirResult[i]);
            }
            STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), ObjAirResult);
            return ObjAirResult;
        }

        /// <summary>
        /// Returns whatever CouponCodeMasterBL.CompareCouponCodeInResult reports for the two codes.
        /// </summary>
        public static bool IsValidCouponCode(string CouponCode, string ServiceCouponCode)
        {
            return CouponCodeMasterBL.CompareCouponCodeInResult(CouponCode, ServiceCouponCode);
        }

        public static void ApplyServiceFeenew()
        {
            bool isMISC_DisableSFforInfant = ObbeMex.Shared.Value<int>("MISC_DisableSFforInfant", "0") == 1 ? (true) : (false);

            PortalSettingsBL.PortalSettings_User("");
        }
    }
}
