/*
 * Recomputes per-passenger visa prices when an agent fee or discount is applied to the visa search
 * request kept in the session. CalculateAgentFeelevel1 loads that request and walks each
 * VisaPriceInfo row. For each row it rebuilds the service fee from the stored original amounts,
 * adds or subtracts a flat or percentage fee, and sums each row total times its passenger quantity
 * into NetPrice. Depending on the current user's role, it then records the fee as SubAgentFee, or
 * through Assign_SubAgency_ManualDiscount as AgencyFee or Pax_ManualDiscount folded into the
 * service fee. A portal setting can exempt infant rows, and the changed request is returned to the
 * caller.
 */
using TalviNex;
using TalviNex.Visa;
using ObbeMex;
using ZentaVik;
using STPSessionHelper;
using System;
using System.Data;
using System.Reflection;
using TalviNex.Model;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Visa
{
    /// <summary>
    /// The class has no fields, so every input comes from the session, the portal settings and the
    /// arguments, and every result is written onto the request loaded from the session.
    /// </summary>
    public static class VisaSubAgentFeeBL
    {
        /// <summary>
        /// Calculate Level 1 Agent Fee on the visa search held in the Session
        /// </summary>
        /// <param name="AgentFee">Insert The Agent Fee</param>
        /// <param name="Opration">It Should be either '+' or '-' 
        /// + will add fees Or 
        /// - will remove the Fee </param>
        public static Visa_Search_RQ CalculateAgentFeelevel1(Decimal AgentFee, string Opration)
        {
            try
            {
                // The request is rebuilt from the JSON stored under the Visa_Search_RQ session
                // key, so the rows changed below belong to this copy; this method only returns it
                // and does not write it back itself. If this yields null and Opration is one of
                // the four handled values, reading VisaPriceInfos throws and the catch block
                // reports it.
                Visa_Search_RQ sSearch = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                decimal TotalPrice = 0;
                // Fee holds the amount for the current row and is set in every branch before the
                // role checks read it, so the TC path always sees the value worked out for that
                // same row.
                decimal Fee = 0;
                VATDetail vATDetail = new VATDetail();
                VALDEDOR.PortalSettingsBL.PortalSettings_User("");

                if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.VisaVATBreakUpDetail.ToString()) != null)
                {
                    vATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VisaVATBreakUpDetail.ToString());
                }
                int PaxCount = 0;

                // '+' adds the flat AgentFee once per passenger to every row except exempt infant
                // rows.
                if (Opration == "+")
                {
                    TotalPrice = 0;

                    foreach (VisaPriceInfo bFareInfo in sSearch.VisaPriceInfos)
                    {
                        // Infant rows are exempt only when the portal setting is exactly "1". Such
                        // rows get no agent fee, and their total also leaves out Deposit, unlike
                        // the other rows.
                        if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            PaxCount = bFareInfo.PaxQty;
                            Fee = 0;
                            // The service fee is rebuilt from the Orginal fields on every call
                            // rather than adjusted in place, so calling again with a new flat fee
                            // does not stack on the previous one. The gross fee adds the bank
                            // charge; the net fee also adds markup and takes off the automatic
                            // discount.
                            bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                            bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount;
                            bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                            bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                            TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                        }
                        else
                        {
                            PaxCount = bFareInfo.PaxQty;
                            bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                            bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount;
                            bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                            Fee = AgentFee;
                            // Example: base 300, service fee 50, deposit 10 and AgentFee 25 give
                            // 385 per passenger, and with PaxQty 2 TotalPrice grows by 770.
                            bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit + Fee;
                            TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                        }
                        // The role decides where the fee is recorded. Sub-agency users and admins
                        // get it only in SubAgentFee, and the service fee stays as rebuilt above.
                        // TC users get it moved into the service fee through AgencyFee. Because
                        // the sub-agency check comes first, it wins for a user who would match
                        // both. Users matching neither check leave these fields as they were.
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                bFareInfo.SubAgentFee = 0;
                            }
                            else
                            {
                                bFareInfo.SubAgentFee = AgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Fee = 0;
                                // Passing Fee 0 with '+' sets both AgencyFee and
                                // Pax_ManualDiscount to 0 on the exempt row, so no value from an
                                // earlier call carries over.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                // This second rebuild adds AgencyFee and takes off
                                // Pax_ManualDiscount, so it must follow the Assign call that sets
                                // them. Pax_TotalAmount and TotalPrice were already taken above,
                                // so this change reaches Pax_ServiceFee but not the totals or
                                // NetPrice.
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                            else
                            {
                                // For '+' the call sets AgencyFee to this row's Fee and zeroes
                                // Pax_ManualDiscount. Example: original gross 40, markup 10, bank
                                // charge 5, auto discount 5 and AgencyFee 25 make the rebuilt
                                // service fee 75.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                        }

                    }
                    // NetPrice is the sum over all rows; an empty VisaPriceInfos list leaves it at
                    // 0.
                    sSearch.NetPrice = TotalPrice;
                }
                else if (Opration == "-")
                {
                    // '-' mirrors '+' but subtracts the flat AgentFee from each non-exempt row,
                    // acting as a per-passenger discount.
                    TotalPrice = 0;

                    foreach (VisaPriceInfo bFareInfo in sSearch.VisaPriceInfos)
                    {

                        if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                        {
                            PaxCount = bFareInfo.PaxQty;
                            Fee = 0;
                            bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                            bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount;
                            bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                            bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                            TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                        }
                        else
                        {
                            PaxCount = bFareInfo.PaxQty;
                            bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                            bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount;
                            bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            Fee = AgentFee;
                            // Example: base 300, service fee 50, deposit 10 and AgentFee 25 give
                            // 335 per passenger.
                            bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit - Fee;
                            TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                        }
                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                bFareInfo.SubAgentFee = 0;
                            }
                            else
                            {
                                // The sub-agent fee is stored negated so that a discount shows as
                                // a negative value; AgentFee 25 is kept as -25.
                                bFareInfo.SubAgentFee = -AgentFee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Fee = 0;
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                            else
                            {
                                // For '-' the call sets AgencyFee to 0 and puts the fee into
                                // Pax_ManualDiscount, so the rebuild below lowers the service fee
                                // by it instead of raising it. With the figures of the '+' example
                                // and a discount of 25, the service fee becomes 25.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                        }

                    }
                    sSearch.NetPrice = TotalPrice;
                }
                else if (Opration == "%")
                {
                    // '%' treats AgentFee as a percentage rate. MISC_AgentFeeOnBasefare decides
                    // which amount the rate applies to, and the rounded result is both what is
                    // added to the row total and what is recorded as the fee.
                    TotalPrice = 0;

                    foreach (VisaPriceInfo bFareInfo in sSearch.VisaPriceInfos)
                    {
                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {

                                Fee = 0;
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                // Unlike the flat modes, this first rebuild already subtracts
                                // Pax_ManualDiscount, using whatever value the row holds at this
                                // point, such as one left by an earlier call on the TC path.
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                            else
                            {

                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                                // With the base-fare setting on, the rate applies to base fare
                                // plus markup. Example: base 400, markup 20 and rate 5 give 21.00.
                                // Math.Round on decimal rounds midpoints to even, so a raw 10.125
                                // becomes 10.12.
                                Fee = Math.Round((bFareInfo.Pax_BaseFare + bFareInfo.Pax_MarkupFee) * AgentFee / 100, 2);
                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit + Fee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                        }
                        else
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
               
                                Fee = 0;
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                            else
                            {
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                                // The percentage here is taken on the passenger's total before
                                // any agent fee, minus the bank charge. For example, a total of
                                // 500.00, a bank charge of 20.00 and a rate of 5 give a Fee of 24.00.
                                Fee = Math.Round((bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit - bFareInfo.OfflinePaxBankCharge) * AgentFee / 100, 2);
                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit + Fee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                        }

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                bFareInfo.SubAgentFee = 0;
                            }
                            else
                            {
                                // Here the recorded sub-agent fee is the amount computed for this
                                // row, not the rate that was passed in.
                                bFareInfo.SubAgentFee = Fee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Fee = 0;
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                            else
                            {
                                // '%' is treated like '+' by the Assign call, so AgencyFee
                                // receives the computed amount and Pax_ManualDiscount is zeroed.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                        }

                    }
                    sSearch.NetPrice = TotalPrice;
                }
                else if (Opration == "-%")
                {
                    // '-%' is the percentage discount. The rate handling matches '%', but the
                    // amount is subtracted from the total and recorded as a negative sub-agent fee
                    // or as a manual discount.
                    TotalPrice = 0;
                    foreach (VisaPriceInfo bFareInfo in sSearch.VisaPriceInfos)
                    {
                        if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                Fee = 0;
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                            else
                            {
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                                // Example: base 400, markup 20 and rate 5 give a 21.00 discount,
                                // so the row total is base plus service fee plus deposit, less
                                // 21.00.
                                Fee = Math.Round((bFareInfo.Pax_BaseFare + bFareInfo.Pax_MarkupFee) * AgentFee / 100, 2);
                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit - Fee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                        }
                        else
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                               Fee = 0;
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;

                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                            else
                            {
                                PaxCount += bFareInfo.PaxQty;
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                                // Without the base-fare setting, this mode takes the rate on the
                                // base fare less the bank charge only, a narrower amount than '%'
                                // uses. Example: base 500, bank charge 20 and rate 5 give 24.00.
                                Fee = Math.Round((bFareInfo.Pax_BaseFare - bFareInfo.OfflinePaxBankCharge) * AgentFee / 100, 2);
                                bFareInfo.Pax_TotalAmount = bFareInfo.Pax_BaseFare + bFareInfo.Pax_ServiceFee + bFareInfo.Deposit - Fee;
                                TotalPrice += bFareInfo.Pax_TotalAmount * bFareInfo.PaxQty;
                            }
                        }

                        if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                bFareInfo.SubAgentFee = 0;
                            }
                            else
                            {
                                // The fee is stored negated as in '-', so a 24.00 discount is kept
                                // as -24.00.
                                bFareInfo.SubAgentFee = -Fee;
                            }
                        }
                        else if (CommonBL.Is_TCUser())
                        {
                            if (bFareInfo.Type == En_PaxType.INF && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                               Fee = 0;
                                // Fee 0 with '-%' sets both AgencyFee and Pax_ManualDiscount to 0
                                // on the exempt row.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                            else
                            {
                                // For '-%' the computed amount becomes Pax_ManualDiscount and
                                // AgencyFee is cleared, so the rebuild below lowers the service
                                // fee by that amount.
                                Assign_SubAgency_ManualDiscount(bFareInfo, Fee, Opration);
                                bFareInfo.Pax_GrossServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.OfflinePaxBankCharge;
                                bFareInfo.Pax_OrginalServiceFee = bFareInfo.Pax_OrginalGrossServiceFee + bFareInfo.Pax_MarkupFee + bFareInfo.OfflinePaxBankCharge + bFareInfo.AgencyFee - bFareInfo.Pax_AutoDiscount - bFareInfo.Pax_ManualDiscount;
                                bFareInfo.Pax_ServiceFee = bFareInfo.Pax_OrginalServiceFee;
                            }
                        }

                    }
                    sSearch.NetPrice = TotalPrice;
                }

                // Any other Opration value skips every branch, so the request comes back as read
                // from the session, with NetPrice unchanged.
                return sSearch;
            }
            catch (Exception ex)
            {
                // The log line keeps both inputs and the original exception with its stack trace.
                // The rethrown exception carries only the message built by CustomErrorMessage,
                // with no inner exception, so the log is where the original failure can be found.
                Log.Error($"Error in CalculateAgentFeeLevel1 {nameof(AgentFee)} {AgentFee} {nameof(Opration)} {Opration}", ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }
        /// <summary>
        /// Records a row's fee on the TC path either as AgencyFee, which raises the service fee
        /// once the caller rebuilds it, or as Pax_ManualDiscount, which lowers it. '+', '%' and 'F'
        /// take the first route, and '-' and '-%' take the second; each route sets the other field
        /// to 0. Any other value, including the default empty string, leaves the row unchanged. The
        /// method only sets these two fields, so the caller must recompute Pax_ServiceFee
        /// afterwards for the change to take effect.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount(VisaPriceInfo objPriceInfo, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objPriceInfo.AgencyFee = AgentFee;
                objPriceInfo.Pax_ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objPriceInfo.AgencyFee = 0;
                objPriceInfo.Pax_ManualDiscount = AgentFee;
            }
        }
    }
}
