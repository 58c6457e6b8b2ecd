using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;
using TalviNex.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.PackageServicesBL
{
    /// <summary>
    /// Package service rules (Package_ServiceRule) applied to activity results: the rules the
    /// procedure Usp_GetAppliedPackageserviceRule finds for the signed-in corporate, sub-agency or
    /// customer, the passenger count and the dates run in ExecutionSequence order over each passenger
    /// line of the tour options, as a flat amount or a percentage (per passenger type where the rule
    /// says so); MarkupFee is added to the price, AutoDiscount taken off it, any other fee type
    /// added as a service fee.
    /// </summary>
    public static class PackageServiceRuleBL
    {
        public static List<ActivityServiceResult> ApplyServiceFee(List<ActivityServiceResult> lstResult)
        {
            string appliedTo = "";
            string appliedToList = "";
            ISession session = HttpContextHelper.Current.Session;
            if (session.GetString(En_Session.Sess_CorpID.ToString()) != null)
            {
                appliedTo = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                appliedToList = session.GetString(En_Session.Sess_CorpID.ToString());
            }
            else if (session.GetString(En_Session.SId.ToString()) != null)
            {
                appliedTo = En_ServiceFeeType_Applied_Type.SubAgency.ToString();
                appliedToList = session.GetString(En_Session.SId.ToString());
            }
            else if (session.GetString(En_Session.ssUserID.ToString()) != null)
            {
                appliedTo = En_ServiceFeeType_Applied_Type.Customer.ToString();
                appliedToList = session.GetString(En_Session.ssUserID.ToString());
            }
            using (RENLERIXContext context = new RENLERIXContext())
            {
                foreach (ActivityServiceResult r in lstResult)
                {
                    foreach (TourOptionService tos in r.TourOptionServices ?? new List<TourOptionService>())
                    {
                        List<PriceInfo> priceInfos = tos.PriceInfo ?? new List<PriceInfo>();
                        int paxCount = priceInfos.Sum(p => p.PaxQty);
                        DateTime travelDate = tos.TourDate != DateTime.MinValue ? tos.TourDate : r.TravelDate;
                        List<Usp_GetAppliedPackageserviceRuleResult> rules = context.Procedures.Usp_GetAppliedPackageserviceRuleAsync(appliedTo, appliedToList, paxCount, DateTime.Now, travelDate).Result
                            .Where(c => c.IsActive && (string.IsNullOrEmpty(c.ServiceType) || c.ServiceType == En_STP_Module.Activities.ToString()))
                            .OrderBy(c => c.ExecutionSequence).ToList();
                        foreach (PriceInfo pi in priceInfos)
                        {
                            decimal basePrice = pi.EquivPrice * pi.PaxQty;
                            pi.MarkupFee = pi.AutoDiscount = pi.ServiceFee = 0;
                            foreach (Usp_GetAppliedPackageserviceRuleResult rule in rules)
                            {
                                decimal? amount = rule.Amount, percentage = rule.Percentage;
                                if (rule.ApplicableType == En_ServiceFeeType_ApplicableType.PassengerType.ToString())
                                {
                                    amount = pi.PaxType == En_PaxType.CNN.ToString() ? rule.CHDAmount : pi.PaxType == En_PaxType.INF.ToString() ? rule.INFAmount : rule.ADTAmount;
                                    percentage = pi.PaxType == En_PaxType.CNN.ToString() ? rule.CHDPercentage : pi.PaxType == En_PaxType.INF.ToString() ? rule.INFPercentage : rule.ADTPercentage;
                                }
                                decimal value = amount.HasValue ? amount.Value * pi.PaxQty : basePrice * (percentage ?? 0) / 100;
                                if (rule.ServiceFeeType == En_ServiceFeeType.MarkupFee.ToString())
                                    pi.MarkupFee += value;
                                else if (rule.ServiceFeeType == En_ServiceFeeType.AutoDiscount.ToString())
                                    pi.AutoDiscount += value;
                                else
                                    pi.ServiceFee += value;
                            }
                            pi.GrossServiceFee = pi.ServiceFee;
                            pi.TotalPrice = basePrice + pi.MarkupFee;
                            pi.NetPrice = pi.TotalPrice + pi.ServiceFee - pi.AutoDiscount;
                        }
                        tos.TotalPrice = priceInfos.Sum(p => p.TotalPrice);
                        tos.ServiceFee = priceInfos.Sum(p => p.ServiceFee);
                        tos.NetDiscount = priceInfos.Sum(p => p.AutoDiscount);
                        tos.NetPrice = priceInfos.Sum(p => p.NetPrice);
                    }
                }
            }
            return lstResult;
        }
    }
}
