/*
 * Applies a sub-agent fee to the air result held in session and returns the updated result. The
 * fee is applied per passenger as a fixed amount ("+" or "-"), as a percentage ("%" or "-%"), or,
 * under "F", spread so that the total equals a target amount. Each branch walks the filtered price
 * entries, sets each entry's NetPrice, and records the fee according to the caller's role. Each
 * branch also sets the result-level NetPrice from running totals.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Linq;

namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// update airresult with sub agent fee
        /// </summary>
        public static TalviNex.SabreWebservices.AirResult CalculateAgentFeeLevelPNR(decimal AgentFee, string Opration)
        {
            // The result is read from session JSON outside the try block, so a failure here skips
            // the logging below; the updated object is only returned, not written back to session
            // here.
            TalviNex.SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.ObjAirResult.ToString());
            try
            {
                // These totals are shared by all branches; the "F" branch resets them before
                // reusing them.
                decimal orgNetPrice = 0;
                decimal SubAgentFeePerAdult = 0;
                var totalPaxCount = 0;

                if (Opration == "+")
                {
                    // Only entries whose PaxType is none of ADT, CHD, INF, INS or CNN are visited;
                    // any other entry keeps its old NetPrice and fees.
                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                       && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        totalPaxCount += item.PaxQty;
                        orgNetPrice += item.TotalPrice * item.PaxQty;

                        // For example, TotalPrice 100, PaxQty 2 and fee 10 give NetPrice (100 +
                        // 10) * 2 = 220.
                        item.NetPrice = (item.TotalPrice + AgentFee) * item.PaxQty;

                        // Sub-agency users have the fee stored directly. TC users have it routed
                        // through the manual discount instead. For any other role, only NetPrice
                        // changes.
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            item.SubAgentFee = AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // This must run before ServiceFee is rebuilt, because the next line
                            // reads ManualDiscount.
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);

                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            // For TC users, this overwrites the NetPrice set above. The new value
                            // is rebuilt from EquivPrice, the per-passenger ServiceFee times
                            // PaxQty, and TaxFee.
                            item.NetPrice = item.EquivPrice + item.ServiceFee * item.PaxQty + item.TaxFee;
                        }
                    }

                    // With the example above, 200 + 10 * 2 = 220. This matches the entry's
                    // NetPrice unless the TC path rebuilt it differently.
                    objAirResult.NetPrice = orgNetPrice + (AgentFee * totalPaxCount);

                } // add 
                else if (Opration == "-")
                {
                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                       && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        totalPaxCount += item.PaxQty;
                        orgNetPrice += item.TotalPrice * item.PaxQty;

                        // This mirrors "+", except the fee is subtracted and SubAgentFee is stored
                        // negative.
                        item.NetPrice = (item.TotalPrice - AgentFee) * item.PaxQty;

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            item.SubAgentFee = -AgentFee;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, AgentFee, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.NetPrice = item.EquivPrice + item.ServiceFee * item.PaxQty + item.TaxFee;
                        }
                    }
                   
                    // This subtracts the fee once per counted passenger from the unmodified
                    // subtotal.
                    objAirResult.NetPrice = orgNetPrice - (AgentFee * totalPaxCount);

                } // subtract 
                else if (Opration == "%")
                {
                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                       && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        totalPaxCount += item.PaxQty;

                        // The amount scales with both TotalPrice and PaxQty. For example,
                        // TotalPrice 100, PaxQty 2 and 5% give 10, so NetPrice is (100 + 10) * 2 =
                        // 220.
                        SubAgentFeePerAdult = (item.TotalPrice * item.PaxQty * AgentFee) / 100;
                        orgNetPrice += (item.TotalPrice + SubAgentFeePerAdult) * item.PaxQty;
                        item.NetPrice = (item.TotalPrice + SubAgentFeePerAdult) * item.PaxQty;

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            item.SubAgentFee = SubAgentFeePerAdult;
                        }
                        else if (CommonBL.Is_TCUser())
                        {

                            // The computed amount, not the percentage, is passed on, together with
                            // the "%" operation.
                            Assign_SubAgency_ManualDiscount(item, SubAgentFeePerAdult, Opration);

                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.NetPrice = item.EquivPrice + item.ServiceFee * item.PaxQty + item.TaxFee;
                        }


                    }
                    // Here the result NetPrice is the sum of the adjusted entry prices, not
                    // subtotal plus fee.
                    objAirResult.NetPrice = orgNetPrice;

                }  // plus%
                else if (Opration == "-%")
                {
                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                        && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        totalPaxCount += item.PaxQty;
                        // The same amount is computed as for "%", then deducted. SubAgentFee is
                        // stored negative for sub-agency users.
                        SubAgentFeePerAdult = (item.TotalPrice * item.PaxQty * AgentFee) / 100;
                        orgNetPrice += (item.TotalPrice - SubAgentFeePerAdult) * item.PaxQty;
                        item.NetPrice = (item.TotalPrice - SubAgentFeePerAdult) * item.PaxQty;

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            item.SubAgentFee = -SubAgentFeePerAdult;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            Assign_SubAgency_ManualDiscount(item, SubAgentFeePerAdult, Opration);
                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.NetPrice = item.EquivPrice + item.ServiceFee * item.PaxQty + item.TaxFee;
                        }
                    }
                   
                    objAirResult.NetPrice = orgNetPrice;

                } // subtract%

                // TC FIXED AMOUNT
                else if (Opration.ToUpper() == "F" && AgentFee > 0)
                {
                    // The "F" branch is reached case-insensitively and only for a positive
                    // AgentFee, which acts as the target total. Any other operation leaves the
                    // result unchanged.
                    decimal remininAmount = 0;
                    totalPaxCount = 0;
                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                      && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        totalPaxCount += item.PaxQty;
                        orgNetPrice += item.TotalPrice * item.PaxQty;
                    }

                    // The first pass only measures the current subtotal and passenger count; the
                    // gap to the target is then split evenly per passenger.
                    remininAmount = AgentFee - orgNetPrice;
                    // For example, one entry with TotalPrice 200 and PaxQty 2 gives a subtotal of
                    // 400. A target of 500 leaves 100, so the per-passenger amount is 50.
                    SubAgentFeePerAdult = remininAmount / totalPaxCount;

                    // The subtotal is recomputed in the second pass, but the result total no
                    // longer depends on it.
                    orgNetPrice = 0;

                    foreach (var item in objAirResult.PriceInfo.Where(c => c.PaxType != En_PaxType.ADT.ToString()
                      && c.PaxType != En_PaxType.CHD.ToString() && c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString() && c.PaxType != En_PaxType.CNN.ToString()))
                    {
                        orgNetPrice += item.TotalPrice * item.PaxQty;
                        // Continuing the example, (200 + 50) * 2 = 500, which matches the target.
                        item.NetPrice = (item.TotalPrice + SubAgentFeePerAdult) * item.PaxQty;

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            item.SubAgentFee = SubAgentFeePerAdult;
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // The upper-cased operation is passed so the callee always sees "F".
                            Assign_SubAgency_ManualDiscount(item, SubAgentFeePerAdult, Opration.ToUpper());

                            item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                            item.NetPrice = item.EquivPrice + item.ServiceFee * item.PaxQty + item.TaxFee;
                        }

                    }

                    // The result total is set straight to the requested target.
                    objAirResult.NetPrice =  AgentFee;


                }


                return objAirResult;
            }
            catch (Exception ex)
            {
                // The log records the fee and operation so a failing call can be reproduced.
                ZentaVik.Log.Error("Error in CalculateAgentFeeLevelPNR AgentFee " + AgentFee + " Opration " + Opration, ex);
                // The caught exception is rethrown as a new Exception whose message is built by
                // CustomErrorMessage.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, ""));
            }
            finally
            {
            }
        }
    }
}
