/*
 * Recomputes the fare rows of a priced PNR held in session once a sub-agent fee is applied, then
 * writes the edited objects back to session and returns the PNR. The operation code picks the
 * mode. "+" and "-" add or subtract a flat amount per unit of PaxQty, "%" and "-%" add or subtract
 * a percentage, and "F" treats the amount as the wanted overall total and spreads the gap per
 * head. Each counted row's service fee, Total and NetTotal are rebuilt from the original fee
 * components. The caller's role then decides whether SubAgentFee is stored on the row or
 * Assign_SubAgency_ManualDiscount_PQ is called and the service fee rebuilt with AgencyFee and
 * ManualDiscount. For every code but F, the companion price-info object is replaced by
 * CalculateAgentFeelevel2's result; for F it gets the same per-head spread in place.
 */
using System;
using System.Linq;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using SabreWebservices = TalviNex.SabreWebservices;
namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// Returns the same PNR_info instance it read from session, after mutating its PQ_List rows
        /// in place. An Opration matching no branch, or "F" with a zero or negative AgentFee,
        /// leaves both objects as loaded and still writes them back.
        /// </summary>
        public static SabreWebservices.Air.PNR_info CalculateAgentFeeLevelPNRATM(decimal AgentFee, string Opration)
        {
            int PaxCount = 0;
            // Both session reads run before the try block, so a failure here is not logged or
            // wrapped by the catch below.
            var PriceInfo_p = SessionHelper.GetObjectFromJson<SabreWebservices.AirResult>(En_Session.CommomInfo.ToString());
            // The PNR_info read here is edited in place and saved back under the same key at the
            // end.
            var PriceQuoteResult_p = SessionHelper.GetObjectFromJson<SabreWebservices.Air.PNR_info>(En_Session.PriceQuoteResult_NT.ToString());

            try
            {
                decimal TotalPrice = 0;
                decimal PaySubAgentFee = 0;
                // The first four codes are compared case-sensitively and only F
                // case-insensitively. A null Opration fails the first four checks and then throws
                // on ToUpper, which the catch block wraps.
                if (Opration == "+")
                {
                    // Rows whose PaxType is INF, CHD, PFA, PFT or PFC are filtered out and keep
                    // their stored values; every branch below uses this same filter.
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        // ITF rows get a zero agent fee only while the MISC_DisableSFforInfant
                        // setting is exactly "1"; with any other value they are handled like the
                        // other counted rows.
                        if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {

                            PaxCount = PQ.PaxQty;
                            PaySubAgentFee = 0;
                            // The fee fields are rebuilt from OrginalGrossServiceFee, MarkupFee,
                            // OfflinePaxBankCharge and AutoDiscount rather than from the current
                            // ServiceFee. For non-TC users a repeat call with another fee
                            // therefore starts from the same inputs instead of stacking onto the
                            // previous result.
                            PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                            PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                            PQ.ServiceFee = PQ.OrginalServiceFee;
                            PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                            // The fee term is zero here, so NetTotal is just Total times PaxQty.
                            PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PQ.PaxQty;
                            TotalPrice += PQ.NetTotal;
                        }
                        else
                        {
                            PaxCount = PQ.PaxQty;
                            PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                            PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                            PQ.ServiceFee = PQ.OrginalServiceFee;
                            PQ.Total = PQ.Fare + PQ.Tax + PQ.ServiceFee;
                            // PaySubAgentFee keeps this value for the TC-user step below, which
                            // passes it to Assign_SubAgency_ManualDiscount_PQ.
                            PaySubAgentFee = AgentFee;
                            // Example: Fare 100, Tax 20, OrginalGrossServiceFee 10,
                            // OfflinePaxBankCharge 2, MarkupFee 5 and AutoDiscount 3 give
                            // OrginalServiceFee 14 and Total 134. With AgentFee 6 and PaxQty 2,
                            // NetTotal is (134 + 6) * 2 = 280. The amount is per unit of PaxQty
                            // and is not folded into Total.
                            PQ.NetTotal = (PQ.Total + AgentFee) * PQ.PaxQty;
                            TotalPrice += PQ.NetTotal;
                        }
                        // Role decides the next step: sub-agent roles only record the fee on the
                        // row, TC users go through the manual-discount assignment, and any other
                        // role gets neither.
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PQ.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                // The stored SubAgentFee is the flat per-unit amount, not
                                // multiplied by PaxQty.
                                PQ.SubAgentFee = AgentFee;
                            }

                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                // For ITF rows under the flag the call receives zero, matching the
                                // zero used in NetTotal above.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                // This rebuild runs after the call, so it reads AgencyFee and
                                // ManualDiscount as they stand once the call returns. Total and
                                // NetTotal keep the values set earlier in this iteration.
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;                                
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                            else
                            {
                                // PaySubAgentFee still holds AgentFee from the non-ITF branch of
                                // this same iteration.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                        }
                    }
                    PaySubAgentFee = 0;
                    PaxCount = 0;
                    TotalPrice = 0;
                    // The price-info object is replaced wholesale by CalculateAgentFeelevel2's
                    // result, which is what gets saved under CommomInfo. That call receives only
                    // AgentFee, zero and Opration, not the sums built in the loop.
                    PriceInfo_p = CalculateAgentFeelevel2(AgentFee, 0, Opration);
                }
                else if (Opration == "-")
                {
                    // Mirrors the "+" branch, with the per-unit amount subtracted from Total when
                    // forming NetTotal.
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {

                            PaxCount = PQ.PaxQty;
                            PaySubAgentFee = 0;
                            PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                            PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                            PQ.ServiceFee = PQ.OrginalServiceFee;
                            PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                            PQ.NetTotal = (PQ.Total - PaySubAgentFee) * PQ.PaxQty;
                            TotalPrice += PQ.NetTotal;
                        }
                        else
                        {
                            PaxCount = PQ.PaxQty;
                            PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                            PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                            PQ.ServiceFee = PQ.OrginalServiceFee;
                            PQ.Total = (PQ.Fare + PQ.Tax) + PQ.ServiceFee;
                            PaySubAgentFee = AgentFee;
                            // Example: Total 134, AgentFee 6 and PaxQty 2 give NetTotal (134 - 6)
                            // * 2 = 256. An AgentFee above Total makes NetTotal negative, and
                            // nothing here clamps it.
                            PQ.NetTotal = (PQ.Total - PaySubAgentFee) * PQ.PaxQty;
                            TotalPrice += PQ.NetTotal;
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {

                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                PQ.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                // The stored SubAgentFee stays positive here even though the
                                // amount was subtracted; only the "-%" branch records a negative
                                // value.
                                PQ.SubAgentFee = AgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                            else
                            {
                                // TC users receive AgentFee as a positive value together with the
                                // "-" code.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                        }
                    }
                    PaxCount = 0;
                    TotalPrice = 0;
                    PriceInfo_p = CalculateAgentFeelevel2(AgentFee, 0, Opration);
                }
                else if (Opration == "%")
                {
                    // Percentage mode: AgentFee is a percent, turned per row into an amount that
                    // is added to Total when forming NetTotal. PaxCount accumulates here instead
                    // of being overwritten.
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        // With MISC_AgentFeeOnBasefare at "1" the percent is taken of Fare plus
                        // MarkupFee. Any other value takes it of Total less OfflinePaxBankCharge,
                        // so tax and the rest of the service fee are included.
                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                            else
                            {
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.Tax + PQ.ServiceFee;
                                // Example: Fare 100, MarkupFee 5 and AgentFee 10 give round(105 *
                                // 10 / 100, 2) = 10.50 per unit. Math.Round on a decimal with no
                                // mode rounds halves to even, so 0.125 becomes 0.12.
                                PaySubAgentFee = Math.Round((((PQ.Fare) + PQ.MarkupFee) * AgentFee) / 100, 2);
                                PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                        }
                        else
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                // In this ITF path PaxCount is assigned rather than added, so
                                // NetTotal below multiplies by this row's PaxQty.
                                PaxCount = PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                // This path subtracts ManualDiscount when building
                                // OrginalServiceFee, which the other non-TC paths in this method
                                // do not do.
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PaxCount;
                                TotalPrice += PQ.NetTotal;
                            }
                            else
                            {
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;

                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                // Example: Total 134, OfflinePaxBankCharge 2 and AgentFee 10 give
                                // round(132 * 10 / 100, 2) = 13.20. With PaxQty 2, NetTotal is
                                // (134 + 13.20) * 2 = 294.40.
                                PaySubAgentFee = Math.Round(((PQ.Total - PQ.OfflinePaxBankCharge) * AgentFee) / 100, 2);
                                PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                PQ.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                // Stores the computed per-unit amount for this row, so rows with
                                // different fares get different SubAgentFee values.
                                PQ.SubAgentFee = PaySubAgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                            else
                            {
                                // The computed amount, not the percent, goes to the discount call,
                                // together with the "%" code.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                        }
                    }
                    PaxCount = 0;
                    TotalPrice = 0;
                    // As in the flat branches, the saved price-info object comes from
                    // CalculateAgentFeelevel2, which receives the percent itself rather than the
                    // per-row amounts.
                    PriceInfo_p = CalculateAgentFeelevel2(AgentFee, 0, Opration);
                }
                else if (Opration == "-%")
                {
                    // Percentage-discount mode: the same amounts as "%", subtracted from Total
                    // when forming NetTotal.
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                PaySubAgentFee = 0;
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                PQ.NetTotal = (PQ.Total - PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                            else
                            {
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.Tax + PQ.ServiceFee;
                                // Example: Fare 100, MarkupFee 5 and AgentFee 10 give 10.50. With
                                // Total 134 and PaxQty 2, NetTotal is (134 - 10.50) * 2 = 247.00.
                                PaySubAgentFee = Math.Round(((PQ.Fare + PQ.MarkupFee) * AgentFee) / 100, 2);
                                PQ.NetTotal = (PQ.Total - PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                        }
                        else
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                PaySubAgentFee = 0;
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                // PaySubAgentFee is zero here, so the plus sign has no effect on
                                // the result.
                                PQ.NetTotal = (PQ.Total + PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                            else
                            {
                                PaxCount += PQ.PaxQty;
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge - PQ.AutoDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                                PQ.Total = PQ.Fare + PQ.ServiceFee + PQ.Tax;
                                PaySubAgentFee = Math.Round(((PQ.Total - PQ.OfflinePaxBankCharge) * AgentFee) / 100, 2);
                                PQ.NetTotal = (PQ.Total - PaySubAgentFee) * PQ.PaxQty;
                                TotalPrice += PQ.NetTotal;
                            }
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {

                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                PQ.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                // The sign is flipped so the recorded SubAgentFee is negative, for
                                // example -13.20 for a 13.20 reduction.
                                PQ.SubAgentFee = -PaySubAgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PaySubAgentFee = 0;
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                            else
                            {
                                // TC users get the positive amount together with the "-%" code.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, PaySubAgentFee, Opration);
                                PQ.GrossServiceFee = PQ.OrginalGrossServiceFee + PQ.OfflinePaxBankCharge;
                                PQ.OrginalServiceFee = PQ.OrginalGrossServiceFee + PQ.MarkupFee + PQ.OfflinePaxBankCharge + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                                PQ.ServiceFee = PQ.OrginalServiceFee;
                            }
                        }
                    }
                    PaxCount = 0;
                    TotalPrice = 0;
                    PriceInfo_p = CalculateAgentFeelevel2(AgentFee, 0, Opration);
                }
                else if (Opration.ToUpper() == "F" && AgentFee > 0)
                {
                    // Fixed-total mode: AgentFee is the wanted overall total, and the gap between
                    // it and the current totals is split evenly over each counted unit of PaxQty.
                    decimal AgentFeeperhead = 0;
                    PaxCount = 0;
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        // ITF rows under the flag add their Total to the sum but not to PaxCount,
                        // so they keep their price and the whole gap lands on the other rows.
                        if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            PaxCount = PaxCount;
                            // PQ.Total is summed as stored; unlike the other modes, it is not
                            // rebuilt from the fee components first.
                            TotalPrice += PQ.Total * PQ.PaxQty;
                        }
                        else
                        {
                            PaxCount += PQ.PaxQty;
                            TotalPrice += PQ.Total * PQ.PaxQty;
                        }

                    }
                    // As in the price info pass below, the gap is spread over the counted
                    // passengers.
                    AgentFeeperhead = (AgentFee - TotalPrice) / PaxCount;
                    // Example: a row with Total 200 and PaxQty 2 plus an ITF row with Total 30 and
                    // PaxQty 1 under the flag give TotalPrice 430 and PaxCount 2. AgentFee 500
                    // then yields (500 - 430) / 2 = 35 per unit. A zero PaxCount makes the decimal
                    // division throw DivideByZeroException, which the catch wraps. An AgentFee
                    // below the sum gives a negative per-unit amount.
                    TotalPrice = 0;
                    // Second pass applies the per-unit amount, so the counted rows' NetTotal
                    // values add up to AgentFee, e.g. (200 + 35) * 2 + 30 = 500.
                    foreach (var PQ in PriceQuoteResult_p.PQ_List.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {

                            TotalPrice += PQ.Total;
                            PQ.NetTotal = PQ.Total * PQ.PaxQty;
                        }
                        else
                        {
                            TotalPrice += PQ.Total;
                            PQ.NetTotal = (PQ.Total + AgentFeeperhead) * PQ.PaxQty;
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PQ.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                // The same per-unit amount goes on every counted non-ITF row,
                                // whatever its fare.
                                PQ.SubAgentFee = AgentFeeperhead;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PQ.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Assign_SubAgency_ManualDiscount_PQ(PQ, 0, Opration.ToUpper());
                                // ServiceFee is rebuilt from the stored GrossServiceFee rather
                                // than from OrginalGrossServiceFee as in the other modes. Total
                                // and NetTotal are left as set above.
                                PQ.ServiceFee = PQ.GrossServiceFee + PQ.MarkupFee + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                            }
                            else
                            {
                                // The discount call here receives the upper-cased code, while the
                                // price-info pass below passes Opration as given.
                                Assign_SubAgency_ManualDiscount_PQ(PQ, AgentFeeperhead, Opration.ToUpper());
                                PQ.ServiceFee = PQ.GrossServiceFee + PQ.MarkupFee + PQ.AgencyFee - PQ.AutoDiscount - PQ.ManualDiscount;
                            }
                        }
                    }
                    PaxCount = 0;
                    TotalPrice = 0;
                    // The same split is repeated on the price-info rows loaded from session, using
                    // their own TotalPrice values. The per-unit amount can therefore differ from
                    // the one applied to PQ_List.
                    foreach (var PI in PriceInfo_p.PriceInfo.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        if (PI.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            PaxCount = PaxCount;
                            TotalPrice += (PI.TotalPrice * PI.PaxQty);
                        }
                        else
                        {
                            PaxCount += PI.PaxQty;
                            TotalPrice += (PI.TotalPrice * PI.PaxQty);
                        }

                    }
                    // Recomputed from the price-info totals; the same zero-divisor and
                    // negative-gap cases apply.
                    AgentFeeperhead = (AgentFee - TotalPrice) / PaxCount;
                    TotalPrice = 0;
                    foreach (var PI in PriceInfo_p.PriceInfo.Where(x => x.PaxType != En_PaxType.INF.ToString() && x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.PFA.ToString() &&
                        x.PaxType != En_PaxType.PFT.ToString() && x.PaxType != En_PaxType.PFC.ToString()))
                    {
                        if (PI.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            TotalPrice += (PI.TotalPrice * PI.PaxQty);
                            PI.NetPrice = PI.TotalPrice * PI.PaxQty;
                        }
                        else
                        {
                            TotalPrice += (PI.TotalPrice * PI.PaxQty);
                            // Each row's NetPrice is its TotalPrice plus the per-unit amount,
                            // times PaxQty.
                            PI.NetPrice = (PI.TotalPrice + AgentFeeperhead) * PI.PaxQty;
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (PI.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PI.SubAgentFee = decimal.Zero;
                            }
                            else
                            {
                                PI.SubAgentFee = AgentFeeperhead;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (PI.PaxType == En_PaxType.ITF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Assign_SubAgency_ManualDiscount(PI, 0, Opration);
                                PI.ServiceFee = PI.GrossServiceFee + PI.MarkupFee + PI.AgencyFee - PI.AutoDiscount - PI.ManualDiscount;
                                // For TC users NetPrice is rebuilt from EquivPrice, ServiceFee and
                                // TaxFee, replacing the value set just above.
                                PI.NetPrice = (PI.EquivPrice + PI.ServiceFee + PI.TaxFee) * PI.PaxQty;
                            }
                            else
                            {
                                Assign_SubAgency_ManualDiscount(PI, AgentFeeperhead, Opration);
                                PI.ServiceFee = PI.GrossServiceFee + PI.MarkupFee + PI.AgencyFee - PI.AutoDiscount - PI.ManualDiscount;
                                // As in the ITF path, this overwrites NetPrice, so the per-unit
                                // amount reaches it only through the fee fields as they stand
                                // after the discount call.
                                PI.NetPrice = (PI.EquivPrice + PI.ServiceFee + PI.TaxFee) * PI.PaxQty;

                            }
                        }
                    }
                    // The object-level NetPrice is set to the entered amount directly rather than
                    // summed from the rows.
                    PriceInfo_p.NetPrice = AgentFee;
                }
                // Both objects are written back on every path that reaches here, including an
                // unmatched Opration, so later steps reading the session see the edited values.
                SessionHelper.SetObjectAsJson(En_Session.CommomInfo.ToString(), PriceInfo_p);
                SessionHelper.SetObjectAsJson(En_Session.PriceQuoteResult_NT.ToString(), PriceQuoteResult_p);
                // The returned object is the same instance just saved under PriceQuoteResult_NT.
                return PriceQuoteResult_p;
            }
            catch (Exception ex)
            {
                // The log entry records both inputs alongside the original exception.
                Log.Error($"Error in CalculateAgentFeeLevelPNRATM AgentFee {AgentFee} Opration {Opration}", ex);
                // Callers receive a plain Exception built from ErrorHandling.CustomErrorMessage.
                // The original is not set as its InnerException, so its type is visible only in
                // the log.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.InternalServerError, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""));
            }
        }
    }
}
