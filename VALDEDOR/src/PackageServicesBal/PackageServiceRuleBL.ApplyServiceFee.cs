/*
 * Adds package service fees and automatic discounts to priced activities. It works out who is
 * asking from session values, fetches the matching rules once per tour option, writes fee,
 * discount and net figures onto each price row and sums them onto the option. The list passed in
 * is changed in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Activities;

namespace VALDEDOR.PackageServicesBal
{
    public static partial class PackageServiceRuleBL
    {
        /// <summary>
        /// The package service rules that apply to the user, the party size, today and the travel
        /// date (procedure Usp_GetAppliedPackageserviceRule), applied in execution order to each
        /// priced tour option, in place: per passenger type (ADT/CHD/INF amount or percentage) or
        /// for every passenger, an AutoDiscount rule lowers and any other raises the price.
        /// </summary>
        public static List<ActivityServiceResult> ApplyServiceFee(List<ActivityServiceResult> lstActivity)
        {
            string agent = HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString());
            string thirdParty = HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString());
            // An agent in session gives None, else a third party gives ThirdParty, else Public;
            // the matching id, or "" for Public, is sent as the customer to the procedure.
            string applyTo = (agent != null ? En_ServiceFeeType_Applied_Type.None : thirdParty != null ? En_ServiceFeeType_Applied_Type.ThirdParty : En_ServiceFeeType_Applied_Type.Public).ToString();
            using (STPEntities context = new STPEntities())
            {
                foreach (ActivityServiceResult activity in lstActivity)
                {
                    // Options without prices, or with DisableServiceFee set, are skipped, and
                    // their fee fields keep whatever they held.
                    foreach (TourOptionService option in activity.TourOptionServices.Where(o => o.PriceInfo != null && !o.DisableServiceFee))
                    {
                        // Infants don't count toward the party size: 2 ADT, 1 CHD and 1 INF give
                        // 3.
                        int paxCount = option.PriceInfo.Where(p => p.PaxType != En_PaxType.INF.ToString()).Sum(p => p.PaxQty);
                        // Blocks on the async procedure and sorts by ExecutionSequence; since fees
                        // are only summed, the order changes no total.
                        var rules = context.Procedures.Usp_GetAppliedPackageserviceRuleAsync(applyTo, agent ?? thirdParty ?? "", paxCount, DateTime.Now, activity.TravelDate).Result.OrderBy(r => r.ExecutionSequence).ToList();
                        foreach (PriceInfo price in option.PriceInfo)
                        {
                            decimal gross = 0, discount = 0;
                            foreach (Usp_GetAppliedPackageserviceRuleResult rule in rules)
                            {
                                bool byPaxType = rule.ApplicableType == En_ServiceFeeType_ApplicableType.PassengerType.ToString();
                                // Any pax type other than ADT or INF takes the CHD values.
                                decimal? amount = !byPaxType ? rule.Amount : price.PaxType == En_PaxType.ADT.ToString() ? rule.ADTAmount : price.PaxType == En_PaxType.INF.ToString() ? rule.INFAmount : rule.CHDAmount;
                                decimal? percentage = !byPaxType ? rule.Percentage : price.PaxType == En_PaxType.ADT.ToString() ? rule.ADTPercentage : price.PaxType == En_PaxType.INF.ToString() ? rule.INFPercentage : rule.CHDPercentage;
                                // Worked case: amount 5, percentage 10, EquivPrice 100 and PaxQty
                                // 2 give 5 × 2 + 100 × 2 × 10 / 100 = 30.
                                decimal fee = (amount ?? 0) * price.PaxQty + price.EquivPrice * price.PaxQty * (percentage ?? 0) / 100;
                                if (rule.ServiceFeeType == En_ServiceFeeType_Applied_Type.AutoDiscount.ToString())
                                {
                                    discount += fee;
                                }
                                else
                                {
                                    gross += fee;
                                }
                            }
                            price.GrossServiceFee = gross;
                            price.AutoDiscount = discount;
                            price.ServiceFee = gross - discount;
                            // With the fee of 30 above and no discount, NetPrice is 100 × 2 + 30 =
                            // 230.
                            price.NetPrice = price.EquivPrice * price.PaxQty + price.ServiceFee;
                        }
                        option.ServiceFee = option.PriceInfo.Sum(p => p.ServiceFee);
                        option.NetDiscount = option.PriceInfo.Sum(p => p.AutoDiscount);
                        // Each row's TotalPrice is not set in this method, so the sum uses the
                        // value the row already held.
                        option.TotalPrice = option.PriceInfo.Sum(p => p.TotalPrice + p.ServiceFee);
                        option.NetPrice = option.PriceInfo.Sum(p => p.NetPrice);
                    }
                }
            }
            return lstActivity;
        }
    }
}
