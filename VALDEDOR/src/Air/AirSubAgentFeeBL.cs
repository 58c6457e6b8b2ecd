/*
 * Recalculates the per-passenger-type prices of the flight search results held in the session
 * after a sub-agent fee or discount is applied. The operation string selects the mode: "+" adds a
 * flat amount, "-" subtracts it, "%" adds a percentage and "-%" subtracts one. For every PriceInfo
 * the service fee and total price are rebuilt from their stored components. NetPrice is then
 * (TotalPrice ± fee) × PaxQty, summed into the itinerary's NetPrice. The user's role decides where
 * the fee is recorded: as SubAgentFee for sub-agency users, or, for TC users, as AgencyFee or
 * ManualDiscount through Assign_SubAgency_ManualDiscount, which is then folded back into the
 * service fee.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;
using STPSessionHelper;
using TalviNex.Model;
using ObbeMex;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// AgentFee is a per-passenger amount for "+" and "-", and a percentage for "%" and "-%".
        /// Any other Opration matches no branch, so the list is returned without recalculation.
        /// Each branch walks every itinerary, then every PriceInfo in it, and writes results into
        /// those same objects. The role checks run once per PriceInfo, inside the loops, so all
        /// writes for one passenger type finish before the next one starts.
        /// </summary>
        public static List<AirResult> CalculateAgentFeelevel1(decimal AgentFee, string Opration)
        {
            try
            {
                List<AirResult> airResults;
                // The list is changed in place and handed back as the return value. Nothing in
                // this method writes it back into the session.
                airResults = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.FlightSearch.ToString());
                // Runs once, before any of the pricing loops below read settings through
                // Shared.Value.
                PortalSettingsBL.PortalSettings_User("");
                // Declared outside all loops, so it carries over between PriceInfo entries. Every
                // path sets it before it is read, though, so the role section always sees the fee
                // computed for the current PriceInfo.
                decimal SubTotal = 0;
                VATDetail objVAT = new VATDetail();
                // The session VAT detail is only deserialized when the key holds a string;
                // otherwise objVAT stays a new, empty VATDetail.
                if (HttpContextHelper.Current.Session.GetString(En_Session.B2BUserVATDetails.ToString()) != null)
                {
                    objVAT = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.B2BUserVATDetails.ToString());
                }
                // In the "+" and "-" branches this ends up as the PaxQty of the last PriceInfo
                // visited. In the percentage branches it accumulates across all PriceInfo entries
                // of all itineraries.
                int QTY = 0;
                if (Opration == "+")
                {
                    foreach (AirResult objItenary in airResults)
                    {
                        // Reset for each itinerary, so every itinerary's NetPrice is the sum over
                        // its own passenger types only.
                        decimal NetPrice = 0;
                        foreach (PriceInfo objprice in objItenary.PriceInfo)
                        {
                            // Infants are exempt from the fee only when this setting is exactly
                            // "1". The setting is read again on every check rather than cached.
                            if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                QTY = objprice.PaxQty;
                                SubTotal = 0;


                                // Both service fee fields are rebuilt from OrginalGrossServiceFee,
                                // MarkupFee, OfflinePaxBankCharge and AutoDiscount, not from the
                                // previous ServiceFee. This way repeated calls do not stack
                                // earlier adjustments.
                                objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                objprice.ServiceFee = objprice.OrginalServiceFee;

                                // For an exempt infant SubTotal is 0, so NetPrice is simply
                                // TotalPrice × PaxQty.
                                objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                objprice.NetPrice = (objprice.TotalPrice + SubTotal) * objprice.PaxQty;
                                NetPrice = NetPrice + objprice.NetPrice;

                            }
                            else
                            {
                                QTY = objprice.PaxQty;
                                objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                objprice.ServiceFee = objprice.OrginalServiceFee;

                                // Example: EquivPrice 100, TaxFee 20, OrginalGrossServiceFee 10,
                                // MarkupFee 5, OfflinePaxBankCharge 2 and AutoDiscount 3 give a
                                // ServiceFee of 14 and a TotalPrice of 134.
                                objprice.TotalPrice = objprice.EquivPrice + objprice.TaxFee + objprice.ServiceFee;
                                SubTotal = AgentFee;
                                // Continuing the example with AgentFee 15 and PaxQty 2: NetPrice =
                                // (134 + 15) × 2 = 298. TotalPrice itself stays at the
                                // per-passenger amount without the fee.
                                objprice.NetPrice = (objprice.TotalPrice + AgentFee) * objprice.PaxQty;
                                NetPrice = NetPrice + objprice.NetPrice;

                            }



                            // Sub-agency users get the fee in SubAgentFee, and TC users get it as
                            // AgencyFee or ManualDiscount. For a user in neither role, those
                            // fields keep whatever values the session data already had.
                            if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                            {

                                // A flat add is stored as +AgentFee per passenger; exempt infants
                                // get 0.
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1") { objprice.SubAgentFee = 0; } else { objprice.SubAgentFee = AgentFee; }


                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                // TC user path. It runs after TotalPrice and NetPrice have already
                                // been set above, and it does not recompute them.
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    // With SubTotal 0 and "+", this sets both AgencyFee and
                                    // ManualDiscount to 0 for the infant.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);

                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    // Unlike the first pass, this version adds AgencyFee and
                                    // subtracts ManualDiscount. So ServiceFee ends up including
                                    // the TC fee, while TotalPrice and NetPrice keep the earlier
                                    // values.
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                }
                                else
                                {
                                    // Here SubTotal equals AgentFee. AgencyFee becomes that
                                    // amount, and in the example the service fee rises from 14 to
                                    // 29.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);

                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                            }
                        }
                        // Stores the sum of (TotalPrice ± fee) × PaxQty over this itinerary's
                        // passenger types.
                        objItenary.NetPrice = NetPrice;

                    }
                }
                else if (Opration == "-")
                {
                    // Same recalculation as "+", but the flat AgentFee is subtracted per
                    // passenger.
                    foreach (AirResult objItenary in airResults)
                    {
                        decimal NetPrice = 0;
                        foreach (PriceInfo objprice in objItenary.PriceInfo)
                        {

                            if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                            {
                                QTY = objprice.PaxQty;
                                SubTotal = 0;

                                objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                objprice.ServiceFee = objprice.OrginalServiceFee;

                                objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                // SubTotal is 0, so subtracting it leaves the infant's price
                                // unchanged.
                                objprice.NetPrice = (objprice.TotalPrice - SubTotal) * objprice.PaxQty;
                                NetPrice = NetPrice + objprice.NetPrice;

                            }
                            else
                            {
                                QTY = objprice.PaxQty;
                                objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                objprice.ServiceFee = objprice.OrginalServiceFee;
                                objprice.TotalPrice = objprice.EquivPrice + objprice.TaxFee + objprice.ServiceFee;
                                SubTotal = AgentFee;
                                // Using the earlier example: (134 − 15) × 2 = 238. Nothing clamps
                                // the result, so an AgentFee larger than TotalPrice makes NetPrice
                                // negative.
                                objprice.NetPrice = (objprice.TotalPrice - AgentFee) * objprice.PaxQty;                               
                                NetPrice = NetPrice + objprice.NetPrice;

                            }



                            if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                            {

                                // Exempt infants get 0.
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1") { objprice.SubAgentFee = 0; }
                                else { objprice.SubAgentFee = -AgentFee; }

                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    // With SubTotal 0 and "-", both AgencyFee and ManualDiscount
                                    // become 0 for the infant.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                                else
                                {
                                    // "-" routes SubTotal (equal to AgentFee) into ManualDiscount,
                                    // with AgencyFee set to 0. In the example the service fee
                                    // becomes 10 + 5 + 2 + 0 − 3 − 15 = −1, because nothing keeps
                                    // it at or above zero.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                            }
                        }
                        objItenary.NetPrice = NetPrice;

                    }
                }
                else if (Opration == "%")
                {
                    // Percentage add. AgentFee is a percent, and each passenger type gets its own
                    // rounded amount.
                    foreach (AirResult objItenary in airResults)
                    {
                        decimal NetPrice = 0;
                        foreach (PriceInfo objprice in objItenary.PriceInfo)
                        {
                            // When this setting is "1", the percent applies to EquivPrice plus
                            // MarkupFee. Otherwise it applies to the full TotalPrice minus the
                            // bank charge.
                            if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    // Here QTY accumulates instead of being overwritten as in the
                                    // flat branches.
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    objprice.NetPrice = (objprice.TotalPrice + SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;

                                }
                                else
                                {
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;


                                    objprice.TotalPrice = objprice.EquivPrice + objprice.TaxFee + objprice.ServiceFee;
                                    // Example: EquivPrice 100, MarkupFee 5 and AgentFee 10 give
                                    // SubTotal = 105 × 10 / 100 = 10.5. Decimal Math.Round without
                                    // a mode rounds midpoints to even, so 0.125 becomes 0.12.
                                    SubTotal = Math.Round((objprice.EquivPrice + objprice.MarkupFee) * AgentFee / 100, 2);
                                    // Continuing the example with TotalPrice 134 and PaxQty 2:
                                    // NetPrice = (134 + 10.5) × 2 = 289.
                                    objprice.NetPrice = (objprice.TotalPrice + SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;
                                }
                            }
                            else
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    objprice.NetPrice = (objprice.TotalPrice + SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;

                                }
                                else
                                {
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    // The basis excludes OfflinePaxBankCharge but keeps tax and
                                    // the rest of the service fee. Example: TotalPrice 134 with a
                                    // bank charge of 2 at 10% gives 13.2, and NetPrice = (134 +
                                    // 13.2) × 2 = 294.4.
                                    SubTotal = Math.Round((objprice.TotalPrice - objprice.OfflinePaxBankCharge) * AgentFee / 100, 2);
                                    objprice.NetPrice = (objprice.TotalPrice + SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;
                                }
                            }



                            if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                            {

                                // Exempt infants get 0.
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1") { objprice.SubAgentFee = 0; }
                                else { objprice.SubAgentFee = SubTotal; }

                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);

                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                                else
                                {
                                    // AgencyFee receives the computed percentage amount, so the
                                    // service fee rises by the same 10.5 or 13.2 that was added to
                                    // NetPrice.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);

                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                            }
                        }
                        objItenary.NetPrice = NetPrice;

                    }
                }
                else if (Opration == "-%")
                {
                    // Percentage discount. The basis and rounding match "%", but the amount is
                    // subtracted from TotalPrice.
                    foreach (AirResult objItenary in airResults)
                    {
                        decimal NetPrice = 0;
                        foreach (PriceInfo objprice in objItenary.PriceInfo)
                        {
                            if (Shared.Value("MISC_AgentFeeOnBasefare") == "1")
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    // SubTotal is 0 for an exempt infant, so the price is
                                    // unchanged.
                                    objprice.NetPrice = (objprice.TotalPrice - SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;

                                }
                                else
                                {
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.TaxFee + objprice.ServiceFee;
                                    SubTotal = Math.Round((objprice.EquivPrice + objprice.MarkupFee) * AgentFee / 100, 2);
                                    // With the base-fare example: (134 − 10.5) × 2 = 247.
                                    objprice.NetPrice = (objprice.TotalPrice - SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;
                                }
                            }
                            else
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    objprice.NetPrice = (objprice.TotalPrice - SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;

                                }
                                else
                                {
                                    QTY = QTY + objprice.PaxQty;
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge - objprice.AutoDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;

                                    objprice.TotalPrice = objprice.EquivPrice + objprice.ServiceFee + objprice.TaxFee;
                                    // Same basis as the "%" branch. Example: 13.2 off gives
                                    // NetPrice = (134 − 13.2) × 2 = 241.6.
                                    SubTotal = Math.Round((objprice.TotalPrice - objprice.OfflinePaxBankCharge) * AgentFee / 100, 2);
                                    objprice.NetPrice = (objprice.TotalPrice - SubTotal) * objprice.PaxQty;
                                    NetPrice = NetPrice + objprice.NetPrice;
                                }
                            }

                            if (CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin())
                            {

                                // Exempt infants get 0.
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1") { objprice.SubAgentFee = 0; }
                                else { objprice.SubAgentFee = -SubTotal; }

                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                if (objprice.PaxType == En_PaxType.INF.ToString() && Shared.Value("MISC_DisableSFforInfant") == "1")
                                {
                                    SubTotal = 0;
                                    // SubTotal is 0 here, so both AgencyFee and ManualDiscount end
                                    // up 0.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                                else
                                {
                                    // "-%" puts the percentage amount into ManualDiscount, which
                                    // is subtracted in the service fee recomputed next.
                                    Assign_SubAgency_ManualDiscount(objprice, SubTotal, Opration);
                                    objprice.GrossServiceFee = objprice.OrginalGrossServiceFee + objprice.OfflinePaxBankCharge;
                                    objprice.OrginalServiceFee = objprice.OrginalGrossServiceFee + objprice.MarkupFee + objprice.OfflinePaxBankCharge + objprice.AgencyFee - objprice.AutoDiscount - objprice.ManualDiscount;
                                    objprice.ServiceFee = objprice.OrginalServiceFee;
                                }
                            }
                        }
                        objItenary.NetPrice = NetPrice;
                    }

                }
                // The same list instance read from the session, now carrying the updated price
                // fields.
                return airResults;
            }
            catch (Exception ex)
            {
                // Logs the inputs along with the original exception before replacing it.
                Log.Error($"Error in CalculateAgentFeeLevel1 AgentFee {AgentFee} Opration {Opration}", ex);
                // The thrown exception carries only the message built by CustomErrorMessage; ex is
                // not attached as InnerException.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        /// <summary>
        /// Assign Agency Fee in Subagency and Manual Discount in Subagency Admin
        /// </summary>
        /// <param name="objPriceInfo">PriceInfo Object</param>
        /// <param name="AgentFee">Agency Fee</param>
        /// <param name="ServiceFeeOrDiscount">ServiceFee , Percentage etc is contains "+", "%" and Discount contains "-", "-%"</param>
        public static void Assign_SubAgency_ManualDiscount(PriceInfo objPriceInfo, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            // "F" is accepted here like "+", although CalculateAgentFeelevel1 never passes it. For
            // any value outside the five listed, including the default "", both fields stay as
            // they were.
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                // The amount becomes a fee, and any earlier discount is cleared, so the two fields
                // are never both non-zero after this call.
                objPriceInfo.AgencyFee = AgentFee;
                objPriceInfo.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objPriceInfo.AgencyFee = 0;
                // The same amount is recorded as a discount, and any earlier fee is cleared.
                objPriceInfo.ManualDiscount = AgentFee;
            }
        }

        /// <summary>
        /// Same fee/discount split as Assign_SubAgency_ManualDiscount, applied to a PQ object. "+",
        /// "%" and "F" set AgencyFee; "-" and "-%" set ManualDiscount; any other string changes
        /// nothing.
        /// </summary>
        public static void Assign_SubAgency_ManualDiscount_PQ(PQ objPriceInfo, decimal AgentFee, string ServiceFeeOrDiscount = "")
        {
            if (ServiceFeeOrDiscount == "+" || ServiceFeeOrDiscount == "%" || ServiceFeeOrDiscount == "F")
            {
                objPriceInfo.AgencyFee = AgentFee;
                objPriceInfo.ManualDiscount = 0;
            }
            else if (ServiceFeeOrDiscount == "-" || ServiceFeeOrDiscount == "-%")
            {
                objPriceInfo.AgencyFee = 0;
                objPriceInfo.ManualDiscount = AgentFee;
            }
        }
    }
}
