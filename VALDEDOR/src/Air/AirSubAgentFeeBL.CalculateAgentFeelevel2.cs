/*
 * Reprices every passenger row of the fare stored under the AirSearchResult session key after an
 * agent fee is entered, then saves the fare back to that key and returns it. Opration chooses how
 * AgentFee applies. "+" and "-" add or subtract a fixed amount per passenger, "%" and "-%" add or
 * subtract a percentage, and "F" in either case treats AgentFee as the wanted grand total and
 * spreads the difference over the passengers. For sub-agency users each mode records the fee in
 * SubAgentFee; for TC users it passes the fee to Assign_SubAgency_ManualDiscount and rebuilds
 * their service fee with AgencyFee and ManualDiscount. When MISC_DisableSFforInfant is set,
 * infants are exempt from the fee.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Linq;
using System.Reflection;

namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// Any other Opration value leaves the prices unchanged but still saves the fare. A null
        /// Opration throws NullReferenceException at the "F" test, which is logged and rethrown
        /// wrapped like every other failure.
        /// </summary>
        public static TalviNex.SabreWebservices.AirResult CalculateAgentFeelevel2(decimal AgentFee, int Id, string Opration)
        {
            try
            {
                TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                // toppay collects the row NetPrices for the total. Serv holds the current row's
                // per-passenger agent amount and is reused by the role checks that follow the
                // pricing branch.
                decimal toppay = 0, Serv = 0, totalBaggage = 0, totalBaggageCabin = 0, ANVCPrice = 0;
                int Count = 0;
                // The empty AirResult created above is replaced here, and all later work is done
                // on this session copy.
                result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.AirSearchResult.ToString());
                toppay = 0;
                Serv = 0;

                // Baggage, cabin-baggage and ANVC amounts stay outside the passenger rows. The
                // four sign modes add them to NetPrice once per call, while "F" mode does not add
                // them.
                if (result.TotalBaggageAmt != 0)
                {
                    totalBaggage = result.TotalBaggageAmt;
                }

                if (result.TotalCabinBaggageAmt != 0)
                {
                    totalBaggageCabin = result.TotalCabinBaggageAmt;
                }


                if (result.ANVCPrice != 0)
                {
                    ANVCPrice = result.ANVCPrice;
                }



                Count = 0;


                if (Opration == "+")
                {


                    // Rows with PaxType YCD, YTH, YLD, YCB or YOD are skipped and keep their
                    // prices. They are also left out of NetPrice, which is summed only from the
                    // rows visited.
                    foreach (var item in result.PriceInfo.Where(c => c.PaxType != En_PaxType.YCD.ToString() && c.PaxType != En_PaxType.YTH.ToString() && c.PaxType != En_PaxType.YLD.ToString() && c.PaxType != En_PaxType.YCB.ToString() && c.PaxType != En_PaxType.YOD.ToString()))
                    {

                        // When MISC_DisableSFforInfant is "1", INF rows are priced without the
                        // agent fee. Because Serv is 0 the row pays TotalPrice × PaxQty, for
                        // example 20 × 1.
                        if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            Count = item.PaxQty;
                            Serv = 0;
                            item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                            item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                            item.ServiceFee = item.OrginalServiceFee;
                            item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                            item.NetPrice = (item.TotalPrice + Serv) * (decimal)item.PaxQty;
                            toppay = toppay + item.NetPrice;
                        }
                        else
                        {
                            Count = item.PaxQty;
                            // The fees are rebuilt from the Orginal* fields, not from the current
                            // ServiceFee or TotalPrice, so a repeat call replaces the previous
                            // agent fee instead of stacking on it. Example: EquivPrice 100, TaxFee
                            // 20, OrginalGrossServiceFee 10, MarkupFee 5, OfflinePaxBankCharge 2
                            // and AutoDiscount 3 give OrginalServiceFee 14 and TotalPrice 134.
                            // With AgentFee 6 and PaxQty 2, NetPrice is (134 + 6) × 2 = 280.
                            item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                            item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                            item.ServiceFee = item.OrginalServiceFee;
                            item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
                            // Serv keeps this row's AgentFee so the TC branch below can pass it
                            // on.
                            Serv = AgentFee;
                            item.NetPrice = (item.TotalPrice + AgentFee) * (decimal)item.PaxQty;
                            toppay = toppay + item.NetPrice;
                        }
                        // SubAgentFee holds the amount per passenger, not multiplied by PaxQty,
                        // and exempt infants record 0.
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                item.SubAgentFee = 0;
                            }
                            else
                            {
                                item.SubAgentFee = AgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // For TC users, Serv (this row's fee, or 0 for an exempt infant) goes
                            // to Assign_SubAgency_ManualDiscount, and ServiceFee is rebuilt to add
                            // AgencyFee and subtract ManualDiscount. TotalPrice and NetPrice were
                            // already set above from the earlier ServiceFee and are not
                            // recomputed.
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                            else
                            {
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                        }
                    }
                    // Example: the 280 row plus an exempt infant row of 20 and baggage of 30 give
                    // NetPrice 330.
                    toppay = toppay + totalBaggage + totalBaggageCabin + ANVCPrice;
                    result.NetPrice = toppay;
                }
                else if (Opration == "-")
                {

                    // "-" matches "+" except the fee is subtracted. The "+" example row becomes
                    // (134 − 6) × 2 = 256, and SubAgentFee is stored as −AgentFee.
                    foreach (var item in result.PriceInfo.Where(c => c.PaxType != En_PaxType.YCD.ToString() && c.PaxType != En_PaxType.YTH.ToString() && c.PaxType != En_PaxType.YLD.ToString() && c.PaxType != En_PaxType.YCB.ToString() && c.PaxType != En_PaxType.YOD.ToString()))
                    {
                        if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            Count = item.PaxQty;
                            Serv = 0;
                            item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                            item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                            item.ServiceFee = item.OrginalServiceFee;
                            item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                            item.NetPrice = (item.TotalPrice - Serv) * (decimal)item.PaxQty;
                            toppay = toppay + item.NetPrice;
                        }
                        else
                        {
                            Count = item.PaxQty;
                            item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                            item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                            item.ServiceFee = item.OrginalServiceFee;
                            item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
                            Serv = AgentFee;
                            item.NetPrice = (item.TotalPrice - AgentFee) * (decimal)item.PaxQty;
                            toppay = toppay + item.NetPrice;
                        }

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                item.SubAgentFee = 0;
                            }
                            else
                            {
                                item.SubAgentFee = -AgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                            else
                            {
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                        }
                    }
                    result.NetPrice = toppay + totalBaggage+ totalBaggageCabin + ANVCPrice;

                }
                else if (Opration == "%")
                {

                    foreach (var item in result.PriceInfo.Where(c => c.PaxType != En_PaxType.YCD.ToString() && c.PaxType != En_PaxType.YTH.ToString() && c.PaxType != En_PaxType.YLD.ToString() && c.PaxType != En_PaxType.YCB.ToString() && c.PaxType != En_PaxType.YOD.ToString()))
                    {
                        // In "%" mode AgentFee is a percentage, and MISC_AgentFeeOnBasefare
                        // selects the base it applies to for each row.
                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                item.NetPrice = (item.TotalPrice + Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                            else
                            {
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
                                // The base is EquivPrice plus MarkupFee, rounded to 2 places with
                                // Math.Round's default banker's rounding. For example, 10% of (100
                                // + 5) is 10.50, and the row's NetPrice is (134 + 10.50) × 2 =
                                // 289.
                                Serv = Math.Round(((item.EquivPrice + item.MarkupFee) * AgentFee) / 100, 2);
                                item.NetPrice = (item.TotalPrice + Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                        }
                        else
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                item.NetPrice = (item.TotalPrice + Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                            else
                            {
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                // The base is the full TotalPrice less OfflinePaxBankCharge. For
                                // example, 10% of (134 − 2) is 13.20, which gives NetPrice (134 +
                                // 13.20) × 2 = 294.40.
                                Serv = Math.Round(((item.TotalPrice -item.OfflinePaxBankCharge) * AgentFee) / 100, 2);
                                item.NetPrice = (item.TotalPrice + Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                        }


                        // SubAgentFee takes this row's rounded per-passenger Serv, so rows with
                        // different prices record different amounts.
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                item.SubAgentFee = 0;
                            }
                            else
                            {
                                item.SubAgentFee = Serv;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            // Serv carries this row's percentage amount into
                            // Assign_SubAgency_ManualDiscount. As in "+", only ServiceFee is
                            // rebuilt afterwards.
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                            else
                            {
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                        }
                    }
                    toppay = toppay + totalBaggage + totalBaggageCabin + ANVCPrice;
                    result.NetPrice = toppay;

                }
                else if (Opration == "-%")
                {

                    // "-%" uses the same two bases and rounding as "%" but subtracts the amount.
                    // With the base-fare setting the example row becomes (134 − 10.50) × 2 = 247.
                    foreach (var item in result.PriceInfo.Where(c => c.PaxType != En_PaxType.YCD.ToString() && c.PaxType != En_PaxType.YTH.ToString() && c.PaxType != En_PaxType.YLD.ToString() && c.PaxType != En_PaxType.YCB.ToString() && c.PaxType != En_PaxType.YOD.ToString()))
                    {

                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                item.NetPrice = (item.TotalPrice - Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                            else
                            {
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
                                Serv = Math.Round(((item.EquivPrice + item.MarkupFee) * AgentFee) / 100, 2);
                                item.NetPrice = (item.TotalPrice - Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                        }
                        else
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                item.NetPrice = (item.TotalPrice - Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                            else
                            {
                                Count += item.PaxQty;
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;
                                // For example, 10% of (134 − 2) is 13.20, which gives (134 −
                                // 13.20) × 2 = 241.60.
                                Serv = Math.Round(((item.TotalPrice -item.OfflinePaxBankCharge) * AgentFee) / 100, 2);
                                item.NetPrice = (item.TotalPrice - Serv) * (decimal)item.PaxQty;
                                toppay = toppay + item.NetPrice;
                            }
                        }


                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                item.SubAgentFee = 0;
                            }
                            else
                            {
                                // Stored as −Serv, for example −10.50 with the base-fare setting.
                                item.SubAgentFee = -Serv;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Serv = 0;
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                            else
                            {
                                Assign_SubAgency_ManualDiscount(item, Serv, Opration);
                                item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                                item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                item.ServiceFee = item.OrginalServiceFee;
                            }
                        }
                    }
                    result.NetPrice = toppay + totalBaggage + totalBaggageCabin + ANVCPrice;

                }
                else if (Opration.ToUpper() == "F")
                {
                    // In "F" mode AgentFee is the target grand total. A zero or negative value
                    // leaves every row unchanged, but the fare is still saved.
                    if (AgentFee > 0)
                    {
                        decimal PerPaxamt = 0;

                        Count = 0;

                        // The first pass sums TotalPrice × PaxQty of the visited rows as they are
                        // stored, so it reflects whatever an earlier call left. It also counts the
                        // passengers who will share the difference.
                        foreach (var item in result.PriceInfo.Where(c => c.PaxType != En_PaxType.YCD.ToString() && c.PaxType != En_PaxType.YTH.ToString() && c.PaxType != En_PaxType.YLD.ToString() && c.PaxType != En_PaxType.YCB.ToString() && c.PaxType != En_PaxType.YOD.ToString()))
                        {
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                // Exempt infants add to toppay but not to Count, so their price is
                                // part of the total while they take no share.
                                Count = Count + 0;
                                toppay = toppay + item.TotalPrice * (decimal)item.PaxQty;
                            }
                            else
                            {
                                Count = Count + item.PaxQty;
                                toppay = toppay + item.TotalPrice * (decimal)item.PaxQty;
                            }
                        }

                        // The gap to the target is split evenly across the counted passengers.
                        // Example: an adult row at TotalPrice 134 × 2 and an exempt infant row at
                        // 20 × 1 give toppay 288 and Count 2, so AgentFee 300 gives PerPaxamt 6. A
                        // target below 288 gives a negative share, and Count 0 throws
                        // DivideByZeroException.
                        PerPaxamt = (AgentFee - toppay) / Count;
                        decimal PaxShare = PerPaxamt;
                        toppay = 0;

                        // The second pass covers every row, including the YCD, YTH, YLD, YCB and
                        // YOD types skipped above. Each non-exempt row gets the share, so the
                        // adult row becomes (134 + 6) × 2 = 280 and the infant row stays 20.
                        foreach (var item in result.PriceInfo)
                        {
                            // PerPaxamt is reset on each row because the infant branches set it to
                            // 0.
                            PerPaxamt = PaxShare;
                            if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                PerPaxamt = 0;
                                toppay = toppay + item.TotalPrice * (decimal)item.PaxQty;
                                item.NetPrice = (item.TotalPrice + PerPaxamt) * (decimal)item.PaxQty;
                            }
                            else
                            {
                                toppay = toppay + item.TotalPrice * (decimal)item.PaxQty;
                                item.NetPrice = (item.TotalPrice + PerPaxamt) * (decimal)item.PaxQty;
                            }
                            if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                            {
                                if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    PerPaxamt = 0;
                                    item.SubAgentFee = PerPaxamt;
                                }
                                else
                                {
                                    item.SubAgentFee = PerPaxamt;
                                }
                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                // For TC users NetPrice is rebuilt from EquivPrice, the new
                                // ServiceFee and TaxFee, which replaces the value set above, so
                                // PerPaxamt is no longer added to it directly.
                                if (item.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    PerPaxamt = 0;
                                    Assign_SubAgency_ManualDiscount(item, PerPaxamt, Opration.ToUpper());
                                    item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                    item.NetPrice = (item.EquivPrice + item.ServiceFee + item.TaxFee) * (decimal)item.PaxQty;
                                }
                                else
                                {
                                    Assign_SubAgency_ManualDiscount(item, PerPaxamt, Opration.ToUpper());
                                    item.ServiceFee = item.GrossServiceFee + item.MarkupFee + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                                    item.NetPrice = (item.EquivPrice + item.ServiceFee + item.TaxFee) * (decimal)item.PaxQty;
                                }
                            }
                        }

                        // NetPrice is set straight to the target rather than summed from the rows,
                        // so the baggage, cabin-baggage and ANVC amounts are not added on top.
                        result.NetPrice = AgentFee;
                    }
                }


                En_Session key = En_Session.AirSearchResult;
                // Saving under AirSearchResult makes the next call start from these prices.
                SessionHelper.SetObjectAsJson(key.ToString(), result);


                return result;
            }
            catch (Exception ex)
            {
                Log.Error("Error in CalculateAgentFeeLevel2 AgentFee " + AgentFee + " Opration " + Opration, ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodInfo.GetCurrentMethod(), ex));
            }
            
        }
    }
}
