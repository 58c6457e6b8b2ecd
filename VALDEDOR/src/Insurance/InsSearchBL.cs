using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.Insurance;
using TalviNex.Model;
using VALDEDOR.MeetGreet;

namespace VALDEDOR.Insurance
{
    /// <summary>
    /// The insurance search: the insurer's quotations for the search, their prices with the
    /// insurance service rules (INS_MNG_ServiceRule), VAT and the agent's fee, and the lists the
    /// search page offers.
    /// </summary>
    public static class InsSearchBL
    {
        /// <summary>Only published languages are returned.</summary>
        public static List<Language> FetchLanguage()
        {
            return Visa.VisaServiceBL.FetchLanguage();
        }

        public static List<Ins_AIGPlans> Fetch_AIGTripCoverage()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Ins_AIGPlans.ToList();
            }
        }

        /// <summary>The areas ISA's price bands cover.</summary>
        public static List<SelectListItem> Fetch_ISAAreacoverage()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Ins_Product_PriceDetails.Where(c => c.Service_Provider == En_InsuranceSupplier.ISA.ToString()).Select(c => c.Area).Distinct().ToList()
                    .Select(c => new SelectListItem { Text = c, Value = c }).ToList();
            }
        }

        /// <summary>
        /// The search goes to the chosen insurer's GetQuotation operation; its products come back.
        /// With no insurer named, the first active one is asked, in the order InsBookingBL.IssuePolicy
        /// chooses the insurer that issues the policy (none active: no products). Each product carries
        /// the insurer asked (Service_Provider), which the booking saves as its supplier.
        /// </summary>
        public static List<Ins_Product_Quotation> GetQuotation(Ins_Search_RQ objIns_Search_RQ)
        {
            string supplier = objIns_Search_RQ.Supplier;
            if (string.IsNullOrEmpty(supplier))
            {
                supplier = new[] { En_InsuranceSupplier.AXA, En_InsuranceSupplier.AIG, En_InsuranceSupplier.ISA, En_InsuranceSupplier.TuneProtect, En_InsuranceSupplier.WIS, En_InsuranceSupplier.GIG, En_InsuranceSupplier.Oriental, En_InsuranceSupplier.QIC }
                    .Select(c => c.ToString()).FirstOrDefault(c => Convert.ToString(Shared.Value(c + "_IsActive")) == "1");
                if (supplier == null)
                {
                    return new List<Ins_Product_Quotation>();
                }
            }
            var quotations = SupplierJson.Post<List<Ins_Product_Quotation>>(supplier, "GetQuotation", new { SearchRQ = objIns_Search_RQ }) ?? new List<Ins_Product_Quotation>();
            quotations.ForEach(c => c.Service_Provider = supplier);
            return quotations;
        }

        /// <summary>The quotations that are not outside the travel policy, cheapest first.</summary>
        public static List<Ins_Product_Quotation> QuotationList(List<Ins_Product_Quotation> lstQuotation)
        {
            return lstQuotation.Where(c => !c.Is_OutPolicy).OrderBy(c => c.Price).ToList();
        }

        /// <summary>
        /// The selling price of a quotation: its base price with the active insurance service rules
        /// of the insurer and product (gross service fee, markup, auto discount, in execution
        /// order) and VAT. For the selected product (IsSelectedProduct) the breakdown is written
        /// onto the search in session, then the agent's fee or discount (SubAgentFeeBL) is applied
        /// to it, and that price is returned.
        /// </summary>
        public static decimal GetPrice(Ins_Search_RQ objIns_Search_RQ, Ins_Product_Quotation objQuotation, decimal AgentFee, string Opration, bool IsSelectedProduct)
        {
            decimal basePrice = objQuotation.BasePrice, gross = 0, markup = 0, discount = 0;
            var rules = InsMngServiceRuleBL.FetchAllActive()
                .Where(c => c.ServiceType == En_STP_Module.Insurance.ToString()
                    && (string.IsNullOrEmpty(c.Provider) || c.Provider == objIns_Search_RQ.Supplier)
                    && (string.IsNullOrEmpty(c.Product_Name) || c.Product_Name == objQuotation.ProductName)
                    && AppliesToUser(c))
                .OrderBy(c => c.ExecutionSequence);
            foreach (INS_MNG_ServiceRule rule in rules)
            {
                decimal amount = Convert.ToDecimal(rule.Amount);
                if (rule.ApplyWay == CommonBL.GetDescription(En_Insurance_ServiceFee_Apply_Way.Percentage))
                {
                    decimal applyOn = rule.ApplyOn == "WithMarkup" ? basePrice + markup : rule.ApplyOn == "Net" ? basePrice + gross + markup - discount : basePrice;
                    amount = applyOn * amount / 100;
                }
                if (rule.SFType == "GrossServiceFee")
                {
                    gross += amount;
                }
                else if (rule.SFType == "MarkupFee")
                {
                    markup += amount;
                }
                else if (rule.SFType == "AutoDiscount" && (string.IsNullOrEmpty(rule.CouponCode) || (!string.IsNullOrEmpty(objIns_Search_RQ.Insurance_CouponCode) && MeetGreetServiceRuleBL.IsValidCouponCode(objIns_Search_RQ.Insurance_CouponCode, rule.CouponCode))))
                {
                    discount += amount;
                }
            }

            VATDetail vat = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString()) ?? new VATDetail();
            decimal vatRate = vat.IsVatActive ? vat.VatRate : 0;
            decimal beforeVat = basePrice + gross + markup - discount;
            decimal price = beforeVat + beforeVat * vatRate / 100;
            if (!IsSelectedProduct)
            {
                return price;
            }

            Ins_Search_RQ objSession = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            Ins_Selected_Product selected = objSession.SelectedProduct;
            selected.BasePrice = basePrice;
            selected.OrignalPrice = basePrice;
            selected.GrossServiceFee = gross;
            selected.MarkupFee = markup;
            selected.AutoDiscount = discount;
            selected.ServiceFee = gross + markup - discount;
            selected.VATRate = vatRate;
            selected.VATAmount = beforeVat * vatRate / 100;
            selected.Price = price;
            selected.NetPrice = price;
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSession);
            if (AgentFee != 0)
            {
                objSession = SubAgentFeeBL.AgentFeeInTravellers(AgentFee, Opration);
                SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSession);
            }
            return objSession.SelectedProduct.Price;
        }

        /// <summary>
        /// Agents take rules for none or shared (a rule naming agents must name theirs), third
        /// parties theirs or shared, everyone else public or shared, as the meet-and-greet rules do.
        /// </summary>
        private static bool AppliesToUser(INS_MNG_ServiceRule rule)
        {
            string shared = En_ServiceFeeType_Applied_Type.StaffShared.ToString();
            string agent = HttpContextHelper.Current.Session.GetString(En_Session.AllAgent.ToString());
            string thirdParty = HttpContextHelper.Current.Session.GetString(En_Session.AllTP.ToString());
            if (agent != null)
            {
                return (rule.ApplyTo == En_ServiceFeeType_Applied_Type.None.ToString() || rule.ApplyTo == shared) && (rule.ApplyTo == shared || rule.ApplyToId == null || rule.ApplyToId.Contains(agent));
            }
            if (thirdParty != null)
            {
                return (rule.ApplyTo == En_ServiceFeeType_Applied_Type.ThirdParty.ToString() || rule.ApplyTo == shared) && (rule.ApplyTo == shared || rule.ApplyToId == null || rule.ApplyToId.Contains(thirdParty));
            }
            return rule.ApplyTo == En_ServiceFeeType_Applied_Type.Public.ToString() || rule.ApplyTo == shared;
        }
    }
}
