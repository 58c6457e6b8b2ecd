/*
 * Re-prices cached meet-and-greet data after a sub-agent or TC user enters a fee or discount. The
 * operator is "+", "-", "%", "-%" or "F", and the entered amount is either a flat amount, a
 * percentage or a fixed target price. AgentFeeInResult reads the search-result list from session
 * and rewrites each result's price fields. AgentFeeInResult2 reads the search request from
 * session, rewrites each selected product and rolls the figures up into the request's Selected_
 * totals. Both use the Assign_ helpers to split a TC user's adjustment into AgencyFee or
 * ManualDiscount before the service fee and VAT are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.MeetGreet
{
    /// <summary>
    /// Stateless helpers. Each call reads what it needs from the current session, so results depend
    /// on the caller's session and role.
    /// </summary>
    public static class SubAgentFeeBL
    {
        /// <summary>
        /// Routes one adjustment amount into exactly one of AgencyFee or ManualDiscount on a search
        /// result and zeroes the other. Any other operator, including the empty default, leaves
        /// both fields unchanged.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount(TalviNex.MeetGreet.MeetGreet_Search_Result objMeetGreet_Search_Result, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            // Operators that raise the price: flat add, percentage add and fixed price. "F" must
            // already be upper-case here, which is why callers pass Opration.ToUpper().
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objMeetGreet_Search_Result.AgencyFee = AgentFee;
                objMeetGreet_Search_Result.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                // The amount is stored as a positive ManualDiscount, not negated. The service-fee
                // formula in the callers subtracts ManualDiscount, so a fee of 20 lowers the price
                // by 20.
                objMeetGreet_Search_Result.AgencyFee = 0;
                objMeetGreet_Search_Result.ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Same split as Assign_SubAgency_ManualDiscount, applied to a selected product's AgencyFee
        /// and ManualDiscount.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_SelectedProduct(TalviNex.MeetGreet.MeetGreet_Selected_Product objMeetGreet_Selected_Product, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objMeetGreet_Selected_Product.AgencyFee = AgentFee;
                objMeetGreet_Selected_Product.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objMeetGreet_Selected_Product.AgencyFee = 0;
                objMeetGreet_Selected_Product.ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Same split again, written to the request-level Selected_AgencyFee and
        /// Selected_ManualDiscount.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_SearchRQ(TalviNex.MeetGreet.MeetGreet_Search_RQ objMeetGreet_Search_RQ, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objMeetGreet_Search_RQ.Selected_AgencyFee = AgentFee;
                objMeetGreet_Search_RQ.Selected_ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objMeetGreet_Search_RQ.Selected_AgencyFee = 0;
                objMeetGreet_Search_RQ.Selected_ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Applies the operator and AgentFee to every cached search result and returns the list.
        /// Each price is rebuilt from OriginalTotalBasePrise, so a second call replaces the
        /// previous adjustment instead of stacking on it. An unrecognised operator returns the list
        /// unchanged.
        /// </summary>
        public static List<TalviNex.MeetGreet.MeetGreet_Search_Result> AgentFeeInResult(decimal AgentFee, string Opration)
        {
            try
            {
                decimal SubAgentPercentage_Amount = 0;
                TalviNex.MeetGreet.MeetGreet_Search_RQ objMeetGreet_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(TalviNex.En_Session.MEET_GREET_SEARCH_RQ.ToString());
                // This list is what gets adjusted and returned.
                List<TalviNex.MeetGreet.MeetGreet_Search_Result> objresult = STPSessionHelper.SessionHelper.GetObjectFromJson<List<TalviNex.MeetGreet.MeetGreet_Search_Result>>(TalviNex.En_Session.MEET_GREET_RESULT.ToString());
                decimal VAT_Amount;
                // If the session holds no VAT setting, the freshly constructed VATDetail's VatRate
                // is used as-is.
                TalviNex.Model.VATDetail VATDetail = new TalviNex.Model.VATDetail();
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.GlobalSetting_VAT.ToString()) != null)
                    VATDetail = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Model.VATDetail>(TalviNex.En_Session.GlobalSetting_VAT.ToString());

                // Branch order matters. "-%" and "F" act only when AgentFee > 0; otherwise they
                // fall through with no change. A null Opration fails every equality test and then
                // throws at ToUpper, which the catch logs and rethrows.
                if (Opration == "+")
                {
                    foreach (var item in objresult)
                    {

                        // Sub-agents end here: the total is original ± amount, with no service-fee
                        // or VAT recomputation. Users who are neither sub-agents nor TC users get
                        // only this line.
                        item.TotalBasePrice = item.OriginalTotalBasePrise + AgentFee;

                        // The sub-agent check comes first. A TC user who also passed it would take
                        // the sub-agent path.
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            // Example with GrossServiceFee 10, MarkupFee 5, AutoDiscount 3 and
                            // AgentFee 20 under "+". AgencyFee becomes 20 and ManualDiscount 0, so
                            // ServiceFee = 10+5+20-3-0 = 32.
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.TotalBasePrice = item.OriginalTotalBasePrise + item.ServiceFee;
                            // VAT is charged on original price plus service fee. Original 100 and
                            // ServiceFee 32 give 132; at VatRate 5, VAT is 6.6 and the total is
                            // 138.6.
                            VAT_Amount = (item.TotalBasePrice * VATDetail.VatRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.TotalBasePrice = item.TotalBasePrice + VAT_Amount;
                        }


                    }
                }
                else if (Opration == "-")
                {
                    foreach (var item in objresult)
                    {
                        // The flat amount is subtracted. For sub-agents this is the final total.
                        item.TotalBasePrice = item.OriginalTotalBasePrise - AgentFee;
                        if (CommonBL.Is_Subagenct())
                        {
                            // Stored negated so that SubAgentFee carries the sign of the
                            // adjustment.
                            item.SubAgentFee = -AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // With the same figures and AgentFee 20, ManualDiscount becomes 20 and
                            // ServiceFee = 10+5+0-3-20 = -8. The total is 92 before VAT, or 96.6
                            // at 5 percent.
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.TotalBasePrice = item.OriginalTotalBasePrise + item.ServiceFee;
                            VAT_Amount = (item.TotalBasePrice * VATDetail.VatRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.TotalBasePrice = item.TotalBasePrice + VAT_Amount;
                        }
                    }
                }
                else if (Opration == "%")
                {
                    foreach (var item in objresult)
                    {
                        // The percentage base is the price with existing fees, before any agency
                        // fee or manual discount. Original 100, Gross 10, Markup 5, AutoDiscount 3
                        // and AgentFee 10 give (112) × 10 / 100 = 11.2.
                        SubAgentPercentage_Amount = ((item.OriginalTotalBasePrise + item.GrossServiceFee + item.MarkupFee) - item.AutoDiscount) * AgentFee / 100;
                        item.TotalBasePrice = item.OriginalTotalBasePrise + SubAgentPercentage_Amount;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = SubAgentPercentage_Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // The computed percentage amount, not the raw percentage, becomes
                            // AgencyFee. In the example, ServiceFee = 10+5+11.2-3 = 23.2 and the
                            // total before VAT is 123.2.
                            Assign_SubAgency_ManualDiscount(item, SubAgentPercentage_Amount, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.TotalBasePrice = item.OriginalTotalBasePrise + item.ServiceFee;
                            VAT_Amount = (item.TotalBasePrice * VATDetail.VatRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.TotalBasePrice = item.TotalBasePrice + VAT_Amount;
                        }
                    }
                }
                else if (Opration == "-%" && AgentFee > 0)
                {
                    // Only reached when AgentFee > 0. It uses the same base as "%", but the amount
                    // lowers the price.
                    foreach (var item in objresult)
                    {
                        // With the figures above, the amount is 11.2. A sub-agent's total becomes
                        // 88.8 with SubAgentFee -11.2.
                        SubAgentPercentage_Amount = ((item.OriginalTotalBasePrise + item.GrossServiceFee + item.MarkupFee) - item.AutoDiscount) * AgentFee / 100;
                        item.TotalBasePrice = item.OriginalTotalBasePrise - SubAgentPercentage_Amount;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = -SubAgentPercentage_Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // For TC users the amount becomes ManualDiscount. ServiceFee =
                            // 10+5-3-11.2 = 0.8, and the total before VAT is 100.8.
                            Assign_SubAgency_ManualDiscount(item, SubAgentPercentage_Amount, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.TotalBasePrice = item.OriginalTotalBasePrise + item.ServiceFee;
                            VAT_Amount = (item.TotalBasePrice * VATDetail.VatRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.TotalBasePrice = item.TotalBasePrice + VAT_Amount;
                        }
                    }
                }
                else if (Opration.ToUpper() == "F" && AgentFee > 0)
                {
                    foreach (var item in objresult)
                    {
                        // The amount is the gap between the fixed price and the original. AgentFee
                        // 150 on original 100 gives 50, so the sub-agent total lands exactly on
                        // 150. A fixed price below the original gives a negative amount.
                        SubAgentPercentage_Amount = AgentFee - item.OriginalTotalBasePrise;
                        item.TotalBasePrice = item.OriginalTotalBasePrise + SubAgentPercentage_Amount;
                        if (CommonBL.Is_Subagenct())
                            item.SubAgentFee = SubAgentPercentage_Amount;
                        else if (CommonBL.Is_TCUser())
                        {
                            // ToUpper makes a lower-case "f" match the helper's "F" test. For TC
                            // users the total is then rebuilt from the service fee plus VAT, so it
                            // is not pinned to AgentFee.
                            Assign_SubAgency_ManualDiscount(item, SubAgentPercentage_Amount, Opration.ToUpper());
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.TotalBasePrice = item.OriginalTotalBasePrise + item.ServiceFee;
                            VAT_Amount = (item.TotalBasePrice * VATDetail.VatRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.TotalBasePrice = item.TotalBasePrice + VAT_Amount;
                        }

                    }
                }

                // The adjusted list is returned to the caller; nothing is written back to session
                // here.
                return objresult;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in AgentFeeInResult AgentFee {AgentFee} Opration {Opration} MeetGreet.SubAgentFeeBL", ex);
                // A bare throw rethrows with the original stack trace, after the log line has
                // recorded the inputs.
                throw;
            }
        }

        /// <summary>
        /// Applies the operator to each selected product in the session's search request and
        /// rebuilds the request's Selected_ totals. The adjusted request is returned. Per-product
        /// figures derive from OriginalPrice, and Selected_SubAgentFee derives from
        /// Selected_OriginalSubAgentFee, so repeating the call replaces rather than compounds.
        /// </summary>
        public static TalviNex.MeetGreet.MeetGreet_Search_RQ AgentFeeInResult2(decimal AgentFee, string Opration)
        {
            decimal SubAgentPercentage_Amount = 0;
            decimal Selected_NetTotal = 0;
            decimal Selected_SubAgentFee = 0;
            decimal Selected_ServiceFee = 0;
            decimal Selected_ManualDiscount = 0;
            decimal Selected_AgencyFee = 0;
            decimal VAT_Amount;

            // Loaded before the try, so a failure here propagates without the log entry in the
            // catch below.
            TalviNex.MeetGreet.MeetGreet_Search_RQ objMeetGreet_Search_RQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(TalviNex.En_Session.MEET_GREET_SEARCH_RQ.ToString());
            try
            {

                if (Opration == "+")
                {
                    foreach (var item in objMeetGreet_Search_RQ.SelectedProduct)
                    {
                        // The flat amount applies per unit, before quantity.
                        item.Price = item.OriginalPrice + AgentFee;

                        // Example: OriginalPrice 50, AgentFee 5 and Qty 2 give Price 55 and
                        // NetPrice 110.
                        item.NetPrice = item.Price * item.Qty;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = AgentFee;
                            // Accumulated once per product, not per unit. Two products with a fee
                            // of 5 add 10 whatever their quantities.
                            Selected_SubAgentFee += AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_SelectedProduct(item, AgentFee, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            Selected_ServiceFee += item.ServiceFee;
                            item.Price = item.OriginalPrice + item.ServiceFee;
                            // Unlike the result list, VAT here uses each product's own VATRate
                            // rather than the session-wide setting.
                            VAT_Amount = (item.Price * item.VATRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.Price = item.Price + VAT_Amount;
                            // NetPrice is recomputed because Price changed after VAT was added.
                            item.NetPrice = item.Price * item.Qty;
                            Selected_ManualDiscount += item.ManualDiscount;
                            Selected_AgencyFee += item.AgencyFee;
                        }

                        // Every product contributes its final NetPrice, whichever role path ran.
                        Selected_NetTotal += item.NetPrice;

                    }
                    // Totals are assigned, not added, so earlier Selected_NetTotal values are
                    // discarded.
                    objMeetGreet_Search_RQ.Selected_NetTotal = Selected_NetTotal;
                    // The accumulated adjustment is added to the stored original fee, keeping the
                    // base fixed across calls.
                    if (CommonBL.Is_Subagenct())
                        objMeetGreet_Search_RQ.Selected_SubAgentFee = objMeetGreet_Search_RQ.Selected_OriginalSubAgentFee + Selected_SubAgentFee;
                    else if (CommonBL.Is_TCUser())
                    {
                        // TC totals are replaced outright by this pass's sums.
                        objMeetGreet_Search_RQ.Selected_ServiceFee = Selected_ServiceFee;
                        objMeetGreet_Search_RQ.Selected_ManualDiscount = Selected_ManualDiscount;
                        objMeetGreet_Search_RQ.Selected_AgencyFee = Selected_AgencyFee;
                    }
                }
                else if (Opration == "-")
                {
                    foreach (var item in objMeetGreet_Search_RQ.SelectedProduct)
                    {
                        item.Price = item.OriginalPrice - AgentFee;
                        item.NetPrice = item.Price * item.Qty;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = -AgentFee;
                            // Subtracting accumulates a negative total. Two products at a fee of 5
                            // reduce Selected_SubAgentFee by 10 from its original.
                            Selected_SubAgentFee -= AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_SelectedProduct(item, AgentFee, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            Selected_ServiceFee += item.ServiceFee;
                            item.Price = item.OriginalPrice + item.ServiceFee;

                            VAT_Amount = (item.Price * item.VATRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.Price = item.Price + VAT_Amount;
                            item.NetPrice = item.Price * item.Qty;
                            Selected_ManualDiscount += item.ManualDiscount;
                            Selected_AgencyFee += item.AgencyFee;
                        }
                        Selected_NetTotal += item.NetPrice;
                    }
                    objMeetGreet_Search_RQ.Selected_NetTotal = Selected_NetTotal;
                    if (CommonBL.Is_Subagenct())
                        objMeetGreet_Search_RQ.Selected_SubAgentFee = objMeetGreet_Search_RQ.Selected_OriginalSubAgentFee + Selected_SubAgentFee;
                    else if (CommonBL.Is_TCUser())
                    {
                        objMeetGreet_Search_RQ.Selected_ServiceFee = Selected_ServiceFee;
                        objMeetGreet_Search_RQ.Selected_ManualDiscount = Selected_ManualDiscount;
                        objMeetGreet_Search_RQ.Selected_AgencyFee = Selected_AgencyFee;
                    }
                }
                else if (Opration == "%")
                {
                    foreach (var item in objMeetGreet_Search_RQ.SelectedProduct)
                    {
                        // The percentage base per product is OriginalPrice + GrossServiceFee +
                        // MarkupFee − AutoDiscount, taken per unit.
                        SubAgentPercentage_Amount = ((item.OriginalPrice + item.GrossServiceFee + item.MarkupFee) - item.AutoDiscount) * AgentFee / 100;
                        item.Price = item.OriginalPrice + SubAgentPercentage_Amount;
                        item.NetPrice = item.Price * item.Qty;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = SubAgentPercentage_Amount;
                            Selected_SubAgentFee += SubAgentPercentage_Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_SelectedProduct(item, SubAgentPercentage_Amount, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            Selected_ServiceFee += item.ServiceFee;
                            item.Price = item.OriginalPrice + item.ServiceFee;
                            VAT_Amount = (item.Price * item.VATRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.Price = item.Price + VAT_Amount;
                            item.NetPrice = item.Price * item.Qty;
                            Selected_ManualDiscount += item.ManualDiscount;
                            Selected_AgencyFee += item.AgencyFee;
                        }
                        Selected_NetTotal += item.NetPrice;
                    }
                    objMeetGreet_Search_RQ.Selected_NetTotal = Selected_NetTotal;
                    if (CommonBL.Is_Subagenct())
                        objMeetGreet_Search_RQ.Selected_SubAgentFee = objMeetGreet_Search_RQ.Selected_OriginalSubAgentFee + Selected_SubAgentFee;
                    else if (CommonBL.Is_TCUser())
                    {
                        objMeetGreet_Search_RQ.Selected_ServiceFee = Selected_ServiceFee;
                        objMeetGreet_Search_RQ.Selected_ManualDiscount = Selected_ManualDiscount;
                        objMeetGreet_Search_RQ.Selected_AgencyFee = Selected_AgencyFee;
                    }
                }
                else if (Opration == "-%" && AgentFee > 0)
                {
                    foreach (var item in objMeetGreet_Search_RQ.SelectedProduct)
                    {
                        // Same base as "%", but the amount is deducted. For TC users it becomes
                        // ManualDiscount below.
                        SubAgentPercentage_Amount = ((item.OriginalPrice + item.GrossServiceFee + item.MarkupFee) - item.AutoDiscount) * AgentFee / 100;
                        item.Price = item.OriginalPrice - SubAgentPercentage_Amount;
                        item.NetPrice = item.Price * item.Qty;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = -SubAgentPercentage_Amount;
                            Selected_SubAgentFee -= SubAgentPercentage_Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_SelectedProduct(item, SubAgentPercentage_Amount, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            Selected_ServiceFee += item.ServiceFee;
                            item.Price = item.OriginalPrice + item.ServiceFee;
                            VAT_Amount = (item.Price * item.VATRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.Price = item.Price + VAT_Amount;
                            item.NetPrice = item.Price * item.Qty;
                            Selected_ManualDiscount += item.ManualDiscount;
                            Selected_AgencyFee += item.AgencyFee;
                        }
                        Selected_NetTotal += item.NetPrice;
                    }
                    objMeetGreet_Search_RQ.Selected_NetTotal = Selected_NetTotal;
                    if (CommonBL.Is_Subagenct())
                        objMeetGreet_Search_RQ.Selected_SubAgentFee = objMeetGreet_Search_RQ.Selected_OriginalSubAgentFee + Selected_SubAgentFee;
                    else if (CommonBL.Is_TCUser())
                    {
                        objMeetGreet_Search_RQ.Selected_ServiceFee = Selected_ServiceFee;
                        objMeetGreet_Search_RQ.Selected_ManualDiscount = Selected_ManualDiscount;
                        objMeetGreet_Search_RQ.Selected_AgencyFee = Selected_AgencyFee;
                    }
                }
                else if (Opration.ToUpper() == "F" && AgentFee > 0)
                {
                    foreach (var item in objMeetGreet_Search_RQ.SelectedProduct)
                    {
                        // Fixed-price amount per unit. AgentFee 80 on OriginalPrice 50 gives 30,
                        // so Price becomes 80.
                        SubAgentPercentage_Amount = AgentFee - item.OriginalPrice;
                        item.Price = item.OriginalPrice + SubAgentPercentage_Amount;
                        item.NetPrice = item.Price * item.Qty;
                        if (CommonBL.Is_Subagenct())
                        {
                            item.SubAgentFee = SubAgentPercentage_Amount;
                            Selected_SubAgentFee += SubAgentPercentage_Amount;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount_SelectedProduct(item, SubAgentPercentage_Amount, Opration.ToUpper());
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            Selected_ServiceFee += item.ServiceFee;
                            // Here the pre-VAT price is OriginalPrice plus the fixed-price amount,
                            // which equals AgentFee, rather than OriginalPrice + ServiceFee. The
                            // ServiceFee above feeds only Selected_ServiceFee. With 80 and VATRate
                            // 10, Price becomes 88.
                            item.Price = item.OriginalPrice + SubAgentPercentage_Amount;
                            VAT_Amount = (item.Price * item.VATRate) / 100;
                            item.VATAmount = VAT_Amount;
                            item.Price = item.Price + VAT_Amount;
                            item.NetPrice = item.Price * item.Qty;
                            Selected_ManualDiscount += item.ManualDiscount;
                            Selected_AgencyFee += item.AgencyFee;
                        }
                        Selected_NetTotal += item.NetPrice;
                    }
                    objMeetGreet_Search_RQ.Selected_NetTotal = Selected_NetTotal;
                    if (CommonBL.Is_Subagenct())
                        objMeetGreet_Search_RQ.Selected_SubAgentFee = objMeetGreet_Search_RQ.Selected_OriginalSubAgentFee + Selected_SubAgentFee;
                    else if (CommonBL.Is_TCUser())
                    {
                        objMeetGreet_Search_RQ.Selected_ServiceFee = Selected_ServiceFee;
                        objMeetGreet_Search_RQ.Selected_ManualDiscount = Selected_ManualDiscount;
                        objMeetGreet_Search_RQ.Selected_AgencyFee = Selected_AgencyFee;
                    }
                }
                // Returned without being written back to session in this method.
                return objMeetGreet_Search_RQ;
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in AgentFeeInResult2 AgentFee {AgentFee} Opration {Opration} MeetGreet.SubAgentFeeBL", ex);
                // Rethrows the caught exception after logging the operator and amount.
                throw;
            }
        }
    }
}
