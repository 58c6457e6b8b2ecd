/*
 * Applies an agent fee or discount to the insurance search request kept in session.
 * AgentFeeInTravellers reads the request, multiplies the fee by the traveller count, and branches
 * on the operation code: "+" and "-" for fixed amounts, "%" and "-%" for percentages, and "F" for
 * a target price. A sub-agent only gets SubAgentFee and Price set. A TC user instead has the fee
 * routed through Assign_SubAgency_ManualDiscount_SearchRQ, after which ServiceFee, VAT, Price and
 * NetPrice are recomputed. The changed request is returned to the caller.
 */
using System;
using Microsoft.AspNetCore.Http;
using TalviNex;
using TalviNex.Model;
using TalviNex.Insurance;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Insurance
{
    public static class SubAgentFeeBL
    {
        /// <summary>
        /// Puts the amount into AgencyFee for "+", " ", "%" and "F", or into ManualDiscount for "-"
        /// and "-%", and zeroes the other field. Any other code, including the default empty
        /// string, leaves both fields unchanged.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_SearchRQ(Ins_Selected_Product objIns_Selected_Product, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == " " || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
	        {
                objIns_Selected_Product.AgencyFee = AgentFee;
                objIns_Selected_Product.ManualDiscount = 0;
	        }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
	        {
                objIns_Selected_Product.AgencyFee = 0;
                objIns_Selected_Product.ManualDiscount = AgentFee;
	        }
        }
        /// <summary>
        /// Throws if the session request or its selected product cannot be read. Any exception is
        /// logged with the fee and operation and then rethrown.
        /// </summary>
        public static Ins_Search_RQ AgentFeeInTravellers(decimal AgentFee, string Opration)
        {
            try
            {
                decimal Amount = 0, a_Price = 0, vatAmount = 0;
                VATDetail v_RS = new VATDetail();

                if (HttpContextHelper.Current.Session.GetString(En_Session.VATDetail.ToString()) != null)
                {
                    v_RS = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetail.ToString());
                }
                Ins_Search_RQ v_SearchRQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                // The fee is per traveller. For example, a fee of 10 with 2 adults, 1 child and 0
                // seniors becomes 30. The percentage branches also use this multiplied value, so 5
                // with two travellers acts as 10 percent.
                AgentFee = (v_SearchRQ.NumberOfAdult + v_SearchRQ.NumberOfChildren + v_SearchRQ.NumberOfSenior) * AgentFee;
                // For a sub-agent the price is simply the original plus the fee. For a TC user,
                // the Price set on the next line is overwritten by the VAT calculation below. For
                // any other user, only Price changes.
                if (Opration == "+")
                {
                    v_SearchRQ.SelectedProduct.Price = v_SearchRQ.SelectedProduct.OrignalPrice + AgentFee;
                    if (CommonBL.Is_Subagenct())
                    {
                        v_SearchRQ.SelectedProduct.SubAgentFee = AgentFee;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        // With "+" the total fee lands in AgencyFee and ManualDiscount is cleared
                        // before ServiceFee is rebuilt from them.
                        SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SearchRQ(v_SearchRQ.SelectedProduct, AgentFee, Opration);

                        // Service Fee calculation
                        v_SearchRQ.SelectedProduct.ServiceFee = v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee + v_SearchRQ.SelectedProduct.AgencyFee - v_SearchRQ.SelectedProduct.AutoDiscount - v_SearchRQ.SelectedProduct.ManualDiscount;

                        // Price & VAT calculation
                        a_Price = v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.ServiceFee;
                        // For example, OrignalPrice 100, GrossServiceFee 10, MarkupFee 5,
                        // AgencyFee 20, AutoDiscount 3 and ManualDiscount 0 give ServiceFee 32 and
                        // a_Price 132. A VATRate of 5 then gives VATAmount 6.6 and a Price of
                        // 138.6.
                        vatAmount = a_Price * v_SearchRQ.SelectedProduct.VATRate / 100;
                        v_SearchRQ.SelectedProduct.VATAmount = vatAmount;
                        v_SearchRQ.SelectedProduct.Price = a_Price + vatAmount;

                        // NetPrice is set to the price including VAT.
                        v_SearchRQ.SelectedProduct.NetPrice = v_SearchRQ.SelectedProduct.Price;
                    }
                }
                else if (Opration == "-")
                {
                    // For a sub-agent the discount is stored as a negative SubAgentFee.
                    v_SearchRQ.SelectedProduct.Price = v_SearchRQ.SelectedProduct.OrignalPrice - AgentFee;
                    if (CommonBL.Is_Subagenct())
                    {
                        v_SearchRQ.SelectedProduct.SubAgentFee = -AgentFee;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        // The fee is passed as a positive number. With "-" it becomes
                        // ManualDiscount, which the ServiceFee formula subtracts.
                        SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SearchRQ(v_SearchRQ.SelectedProduct, AgentFee, Opration);

                        // Service Fee calculation
                        v_SearchRQ.SelectedProduct.ServiceFee = v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee + v_SearchRQ.SelectedProduct.AgencyFee - v_SearchRQ.SelectedProduct.AutoDiscount - v_SearchRQ.SelectedProduct.ManualDiscount;

                        // Price & VAT calculation
                        a_Price = v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.ServiceFee;
                        vatAmount = a_Price * v_SearchRQ.SelectedProduct.VATRate / 100;
                        v_SearchRQ.SelectedProduct.VATAmount = vatAmount;
                        v_SearchRQ.SelectedProduct.Price = a_Price + vatAmount;
                        v_SearchRQ.SelectedProduct.NetPrice = v_SearchRQ.SelectedProduct.Price;
                    }
                }
                else if (Opration == "%")
                {
                    // The percentage applies to the original price plus gross service fee and
                    // markup, minus the auto discount. For example, 100 + 10 + 5 - 3 = 112 at 10
                    // percent gives Amount 11.2.
                    Amount = ((v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee - v_SearchRQ.SelectedProduct.AutoDiscount) * AgentFee) / 100;
                    v_SearchRQ.SelectedProduct.Price = v_SearchRQ.SelectedProduct.OrignalPrice + Amount;
                    if (CommonBL.Is_Subagenct())
                    {
                        v_SearchRQ.SelectedProduct.SubAgentFee = Amount;
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        // The computed Amount is assigned, not the percentage itself.
                        SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SearchRQ(v_SearchRQ.SelectedProduct, Amount, Opration);

                        // Service Fee calculation
                        v_SearchRQ.SelectedProduct.ServiceFee = v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee + v_SearchRQ.SelectedProduct.AgencyFee - v_SearchRQ.SelectedProduct.AutoDiscount - v_SearchRQ.SelectedProduct.ManualDiscount;

                        // Price & VAT calculation
                        a_Price = v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.ServiceFee;
                        vatAmount = a_Price * v_SearchRQ.SelectedProduct.VATRate / 100;
                        v_SearchRQ.SelectedProduct.VATAmount = vatAmount;
                        v_SearchRQ.SelectedProduct.Price = a_Price + vatAmount;
                        v_SearchRQ.SelectedProduct.NetPrice = v_SearchRQ.SelectedProduct.Price;
                    }
                }
                else if (Opration == "-%")
                {
                    // A percentage discount applies only when the multiplied fee is positive.
                    // Otherwise the request comes back unchanged.
                    if (AgentFee > 0)
                    {
                        Amount = ((v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee - v_SearchRQ.SelectedProduct.AutoDiscount) * AgentFee) / 100;
                        v_SearchRQ.SelectedProduct.Price = v_SearchRQ.SelectedProduct.OrignalPrice - Amount;
                        if (CommonBL.Is_Subagenct())
                        {
                            v_SearchRQ.SelectedProduct.SubAgentFee = -Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SearchRQ(v_SearchRQ.SelectedProduct, Amount, Opration);

                            // Service Fee calculation
                            v_SearchRQ.SelectedProduct.ServiceFee = v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee + v_SearchRQ.SelectedProduct.AgencyFee - v_SearchRQ.SelectedProduct.AutoDiscount - v_SearchRQ.SelectedProduct.ManualDiscount;

                            // Price & VAT calculation
                            a_Price = v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.ServiceFee;
                            vatAmount = a_Price * v_SearchRQ.SelectedProduct.VATRate / 100;
                            v_SearchRQ.SelectedProduct.VATAmount = vatAmount;
                            v_SearchRQ.SelectedProduct.Price = a_Price + vatAmount;
                            v_SearchRQ.SelectedProduct.NetPrice = v_SearchRQ.SelectedProduct.Price;
                        }
                    }
                }
                else if (Opration.ToUpper() == "F")
                {
                    if (AgentFee > 0)
                    {
                        // The multiplied fee is treated as the target price. For example, 60 per
                        // traveller with 2 travellers gives 120, and with an original price of 100
                        // the Amount is 20, so Price becomes 120.
                        Amount = AgentFee - v_SearchRQ.SelectedProduct.OrignalPrice;
                        v_SearchRQ.SelectedProduct.Price = v_SearchRQ.SelectedProduct.OrignalPrice + Amount;
                        if (CommonBL.Is_Subagenct())
                        {
                            v_SearchRQ.SelectedProduct.SubAgentFee = Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // The code is passed uppercased so that a lowercase "f" still matches
                            // "F" in the assignment method.
                            SubAgentFeeBL.Assign_SubAgency_ManualDiscount_SearchRQ(v_SearchRQ.SelectedProduct, Amount, Opration.ToUpper());

                            // Service Fee calculation
                            v_SearchRQ.SelectedProduct.ServiceFee = v_SearchRQ.SelectedProduct.GrossServiceFee + v_SearchRQ.SelectedProduct.MarkupFee + v_SearchRQ.SelectedProduct.AgencyFee - v_SearchRQ.SelectedProduct.AutoDiscount - v_SearchRQ.SelectedProduct.ManualDiscount;

                            // Price & VAT calculation
                            a_Price = v_SearchRQ.SelectedProduct.OrignalPrice + v_SearchRQ.SelectedProduct.ServiceFee;
                            vatAmount = a_Price * v_SearchRQ.SelectedProduct.VATRate / 100;
                            v_SearchRQ.SelectedProduct.VATAmount = vatAmount;
                            v_SearchRQ.SelectedProduct.Price = a_Price + vatAmount;
                            v_SearchRQ.SelectedProduct.NetPrice = v_SearchRQ.SelectedProduct.Price;
                        }
                    }
                }

                // If no branch matched, the request read from session is returned unchanged.
                return v_SearchRQ;
            }
            catch (Exception ex)
            {
                Log.Error("Error in AgentFeeInTravellers " + AgentFee + " and Opration " + Opration + " Insurance.SubAgentFeeBL", ex);
                throw;
            }
        }
    }
}
