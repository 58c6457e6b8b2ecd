/*
 * Computes the fees, commission, VAT and totals for a list of flight results and writes them back
 * onto the same result objects. For each result it first moves K7 out of each price row's tax. It
 * then runs every active service rule through a chain of filters (supplier, PCC, airline, class,
 * fare basis, booking code, deal code, days to departure, pricing type, connection, slab range)
 * and adds the rules that pass into gross fee, markup, discount, additional fee and commission.
 * Each row's fee is then held between the portal minimum and maximum, rebuilt from its parts,
 * optionally rounded and given VAT, and the rows are summed onto the result. Bundle fares then go
 * through the same steps, with amounts split per trip for some suppliers. Settings come from
 * configuration, and the search, VAT details and sub-agency come from HttpContextHelper.Current's
 * session, so the method relies on a current request with a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using ZentaVik;
using TalviNex;
using STPSessionHelper;
using AutoMapper;
using VALDEDOR.Users;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {

        /// <summary>
        /// Applies the active service rules to every fare and bundle row of each result and writes
        /// the fees, commission, VAT and totals back onto the same objects, which are also
        /// returned.
        /// </summary>
        public static List<TalviNex.SabreWebservices.AirResult> ApplyServiceFee(List<TalviNex.SabreWebservices.AirResult> lstAirResult)
        {
            // A missing setting gives an empty string, which disables the private-fare commission
            // check below.
            string TravelPort_DisabledCommissionPrivateFareAirline = string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPort_DisabledCommissionPrivateFareAirline")) ? "" : ObbeMex.Shared.Value("TravelPort_DisabledCommissionPrivateFareAirline").ToString();
            // When set to 1, infant rows get zero fees, and infant fare codes clear the collected
            // fare basis list.
            int DisableSFforInfant = ObbeMex.Shared.Value<int>("MISC_DisableSFforInfant", "0");
            // When set to 1, NetPrice is rounded and the difference goes into the markup.
            int Currency_RoundOffDecimalDigit_IsActive = ObbeMex.Shared.Value<int>("Currency_RoundOffDecimalDigit_IsActive", "0");

            // Read once for the whole call. Its Air_MinServiceFee and Air_MaxServiceFee set the
            // limits for every priced main row and bundle row after the rules have run. A change
            // to the portal limits therefore changes the fee of every result this method returns,
            // whichever rules matched.
            vw_PortalSettings currentportal = PortalSettingsBL.PortalSettings_User("");

            // The search object has two later uses. The first leg's DepartureOn gives
            // DepartureDays, which every booking-days test reads. Flight_CouponCode is the
            // fallback coupon that AutoDiscount rules test when the result carries no coupon of
            // its own.
            TalviNex.SabreWebservices.AirSearch objAirSearch = new TalviNex.SabreWebservices.AirSearch();
            // Without a search in session, an empty search is used, and FareLocations below must
            // still hold a first entry.
            if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Search.ToString()) != null)
            {
                // Only this copy is kept and used later. The read inside the policy block below is
                // a separate object, used there just for its SearchId.
                objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Search.ToString());

            }
            // One value serves the whole call. Every result, main row and bundle row is tested
            // against the same day count, taken from the search's first leg rather than from each
            // result's own flights.
            int DepartureDays = 0;
            // ts.Days drops partial days, so a departure 36 hours away counts as 1 day. This uses
            // local time.
            TimeSpan ts = Convert.ToDateTime(objAirSearch.FareLocations.FirstOrDefault().DepartureOn) - DateTime.Now;
            // A departure that is already past gives zero or a negative count. With BookFromDays
            // of 0 such a value never passes the booking-days test. Example: a departure 10 hours
            // ago gives ts.Days 0, and 0 > 0 is false, so the rule is skipped.
            DepartureDays = ts.Days;
            // The policy lookup runs only when both a fare rule message and a search are already
            // stored in the session. Without either one, this whole block is passed over and
            // nothing else in the method changes.
            if (HttpContextHelper.Current.Session.GetString(En_Session.B2C_FareRuleMessage.ToString()) != null)
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.Air_Search.ToString()) != null)
                {
                    // A separate read of the saved search, used here only for its SearchId in the
                    // policy lookup.
                    TalviNex.SabreWebservices.AirSearch objAirSearch1 = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Search.ToString());
                    // Without a logged-in customer in the session, the lookup is made with
                    // customer id 0.
                    int cusid = 0;
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCustomerId.ToString()) != null)
                    {
                        // Convert.ToInt32 throws FormatException if the stored customer id is not
                        // numeric. The exception leaves the method before any result has been
                        // touched.
                        cusid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCustomerId.ToString()));
                    }
                    // Called only for its effect; nothing it returns is used here.
                    CommonFilterRuleBL.GetPolicyRuleMsg(cusid, objAirSearch1.SearchId, En_Module.Flight.ToString());
                }
            }
            // Rules are applied in the order this call returns them, and that order matters. A
            // non-retained rule replaces the one before it of the same fee type, and WithMarkup,
            // Net and slab checks read what earlier matched rules produced. A null list skips all
            // rule matching, so every row then gets only the portal min/max adjustment.
            List<Air_ServiceRule> lstServiceRule = FetchSelectedServiceRule_Active("", 0);
            // Stays 0 unless GSA is enabled and the session holds a sub-agency id. At 0 no rule
            // creator is looked up, and every parent sub-agency fee on rows and results stays 0.
            int SubAgencyId = 0;
            // The sub-agency id is read only with GSA enabled, and a missing value counts as 0. It
            // decides whether a rule's gross fee is also credited to the parent sub-agency.
            if (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_EnableGSA")) ? "0" : ObbeMex.Shared.Value("B2B_EnableGSA")) == 1)
            {
                // An empty or missing session value leaves SubAgencyId at 0, even with GSA
                // enabled.
                if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.B2B_GSASubagencyID.ToString())))
                {
                    // As with the customer id, a non-numeric session value makes Convert.ToInt32
                    // throw here.
                    SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.B2B_GSASubagencyID.ToString()));
                }
            }

            // Written to each result after its main rows. It is reset at the top of each result,
            // so a tour code never carries from one result to the next.
            string TourCode = string.Empty;

            //********************Portal Tax Processing*****************************
            vw_PortalSettings objPortal_User = PortalSettingsBL.PortalSettings_User("");
            // Reused for every row, but only read straight after being set inside the K7 branch,
            // so no value leaks between rows.
            decimal TaxVal = 0;
            // Reset to 0 at the start of each main and bundle row and set to K7 only when the tax
            // split runs. It is later written to the row as InputVAT.
            decimal OutputVATLoop = 0;
            // Stays empty when the portal has no VAT supplier list. It is tested with Contains
            // against each result's Supplier in both the tax split and the VAT step.
            string supplierForVAT = "";
            // The session VAT info replaces this object when present. Its IsVatActive, VatRate and
            // VatCode drive both the tax split before the rules and the VAT added after the fee.
            TalviNex.Model.VATDetail vatdetail = new TalviNex.Model.VATDetail();

            // The VAT supplier list is matched with Contains on the result's supplier name.
            if (objPortal_User.VAT_Supplier != null)
            {
                // Contains is a substring test, so a supplier name inside a longer listed name
                // also matches. Example: a list holding "TravelPortNDC" contains "TravelPort", so
                // TravelPort results also get VAT handling.
                supplierForVAT = objPortal_User.VAT_Supplier;
            }
            // VAT details come only from the session. When none are stored, the default VATDetail
            // object created above is used for the whole call.
            if (HttpContextHelper.Current.Session.GetString(En_Session.B2C_VATInfo.ToString()) != null)
            {
                // The session copy replaces the default object for every result in this call.
                vatdetail = SessionHelper.GetObjectFromJson<TalviNex.Model.VATDetail>(En_Session.B2C_VATInfo.ToString());
            }

            //********************END Portal Tax Processing*****************************

            for (int k = 0; k < lstAirResult.Count; k++)
            {
                // These totals restart for each result.
                decimal TotalServiceFee = 0, TotalParentSubagencyServicefee = 0, TotalNetPrice = 0, TotalNetDiscount = 0, TotalNetCouponAmount = 0, PaxQty = 0;
                // Holds the sub-agency share of the last matched gross fee. It is declared per
                // result, so the main rows and bundle rows of one result read the same variable.
                // It changes only when a rule matches and is written onto each priced row.
                decimal parentsubagencyservicefee = 0;
                // Shared by the main rows and bundle rows of one result, so the first row of
                // either kind that writes a commission fixes the result's Commission_Percentage
                // and IsCommissionApplied.
                bool isCommissionApplied = false;
                // Cleared so that only rules matched for this result can set its tour code.
                TourCode = string.Empty;

                // Declared per result but cleared at the start of every fare basis test, so at any
                // time it holds only the code list built for the rule being tested.
                string fareBaseCitycodeLoop = "";
                // Collects lower-cased segment classes for the FareClassList test. Every rule with
                // a class list appends the same segment classes again.
                string flightclass = "";
                // Collects trimmed booking codes for the RBD_Code test. It is filled again for
                // every rule with an RBD code, for main and bundle rows alike, and is not cleared
                // within the result.
                string resbookdesigcode = "";
                // Collects each direction's DealCodeType for the PricingType test. Like the other
                // collected strings, it is not cleared within the result.
                string deltype = "";
                // Sum of PaxQty over every price row, used as the divisor that spreads Fixed
                // amounts. Bundle rows reuse this count from the main rows.
                int PaxCount = 0;

                // With no PriceInfo the main loop is skipped, and the result gets zero totals and
                // a zero average. Its bundles are still processed, with PaxCount and PaxQty both
                // at 0.
                if (lstAirResult[k].PriceInfo != null)
                {
                    // Counted in a separate pass before any row is priced, so a Fixed amount is
                    // split over the full passenger count from the first row on. Example: rows
                    // with PaxQty 2 and 1 give PaxCount 3.
                    foreach (var p in lstAirResult[k].PriceInfo)
                    {
                        // PaxCount includes every row, even those skipped later, and is the
                        // divisor for Fixed amounts.
                        PaxCount = PaxCount + p.PaxQty;
                    }
                    // Each row object is changed in place. The fees, taxes and prices written here
                    // are what callers read from the returned list.
                    foreach (var objPriceLoop in lstAirResult[k].PriceInfo)
                    {
                        // Set only when a Commission rule matches this row. Together with the
                        // private-fare test further down, it decides whether this row's Commission
                        // is written.
                        bool chkCommTPCheckBL = false;
                        OutputVATLoop = 0;
                        // A price row is priced only when its key does not start with AE or PQR.
                        // For Travelport results the test is on TP_FFkey, for others on
                        // TP_PriceInfoKEY. A skipped row gets no fees and is left out of every
                        // total, the pax count used for the average included.
                        if ((lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPort.ToString() || objPriceLoop.TP_PriceInfoKEY == null || (!objPriceLoop.TP_PriceInfoKEY.StartsWith("AE") && !objPriceLoop.TP_PriceInfoKEY.StartsWith("PQR")))
                            && (lstAirResult[k].Supplier != TalviNex.En_Provider.TravelPort.ToString() || objPriceLoop.TP_FFkey == null || (!objPriceLoop.TP_FFkey.StartsWith("AE") && !objPriceLoop.TP_FFkey.StartsWith("PQR"))))
                        {

                            //**********************ProcessTax************************************

                            if (vatdetail.IsVatActive && supplierForVAT != null && vatdetail.VatRate > 0 && supplierForVAT.Contains(lstAirResult[k].Supplier))
                            {
                                // A row with K7 of 0 skips the split and keeps any
                                // VATNotApplicable value it already had. Only the negative-tax
                                // step below still applies to it.
                                if (objPriceLoop.K7 != 0)
                                {
                                    // When SupplierTaxFee is already set, it is used instead of
                                    // TaxFee, so a second pass over the same row starts from the
                                    // supplier's tax, not from the tax already reduced below.
                                    TaxVal = Math.Round((objPriceLoop.EquivPrice + ((objPriceLoop.SupplierTaxFee > 0) ? objPriceLoop.SupplierTaxFee : objPriceLoop.TaxFee)), 2);
                                    // TaxVal is fare plus tax. A total of 0 or less leaves the
                                    // row's tax and VATNotApplicable untouched, so OutputVATLoop
                                    // also stays 0.
                                    if (TaxVal > 0)
                                    {
                                        // This is the part of the fare left outside VAT: the total
                                        // less the VAT base implied by K7 at VatRate, less K7
                                        // itself. Example: EquivPrice 100, tax 30, K7 10, rate 20:
                                        // 130 - 10*100/20 - 10 = 70. VatRate is above 0 here
                                        // because the outer test requires it.
                                        objPriceLoop.VATNotApplicable = Math.Round((TaxVal - (objPriceLoop.K7 * 100 / vatdetail.VatRate)) - objPriceLoop.K7, 2);
                                        // Kept for the VAT step, where it becomes the row's
                                        // InputVAT.
                                        OutputVATLoop = objPriceLoop.K7;
                                        // The supplier tax is kept only the first time, so TaxFee
                                        // can be lowered by K7 without losing the original amount.
                                        if (!(objPriceLoop.SupplierTaxFee > 0))
                                        {
                                            objPriceLoop.SupplierTaxFee = objPriceLoop.TaxFee;
                                        }
                                        // K7 is removed from the tax so it is not charged twice
                                        // once VATAmount is added. Example: supplier tax 30, K7
                                        // 10, gives TaxFee 20.
                                        objPriceLoop.TaxFee = (Math.Round((objPriceLoop.SupplierTaxFee - (
                                            OutputVATLoop
                                            )), 2));

                                    }

                                }
                                // A negative tax after the deduction is moved into the base fare
                                // so TaxFee never stays below 0. Example: TaxFee -4 on fare 100
                                // gives fare 96 and tax 0.
                                if (objPriceLoop.TaxFee < 0)
                                {
                                    objPriceLoop.EquivPrice = Math.Round((objPriceLoop.EquivPrice + objPriceLoop.TaxFee), 2);
                                    objPriceLoop.TaxFee = 0;
                                }


                            }
                            //*************************************************************

                            decimal Servicefee = 0, GrossServicefee = 0, Additionalfee = 0, Commission = 0, MarkupFee = 0, AutoDiscount = 0;
                            // The coupon share of the discount for this row. Only AutoDiscount
                            // rules that match on a coupon code set it, and it is reset to 0 for
                            // infant rows when fees are disabled for infants.
                            decimal couponAmount = 0;
                            // The sub-agency share of the gross fee for this row. It follows the
                            // same replace-or-retain pattern as GrossServicefee, with
                            // TotalSubagencyGrossservicefee as its retained total.
                            decimal parentsubagencygrossservicefee = 0;
                            // Each Total... value collects only retained (IsRetain) rule amounts
                            // for this row, and each matched rule sets its fee to this total plus
                            // its own amount. PrivateFareAirlineCommission plays the same role for
                            // commission percentages. All of them restart at 0 for every row.
                            decimal TotalGrossServicefee = 0, TotalMarkupFee = 0, TotalAutoDiscount = 0, TotalCouponAmount = 0, TotalAdditionalfee = 0, TotalSubagencyGrossservicefee = 0, PrivateFareAirlineCommission = 0;

                            //*********To check Service Fee Applied============

                            if (lstServiceRule != null && objPriceLoop.PaxType != En_PaxType.INS.ToString() && objPriceLoop.PaxType != En_PaxType.LBR.ToString()
                                && objPriceLoop.PaxType != En_PaxType.YTH.ToString()
                                && objPriceLoop.PaxType != En_PaxType.SRC.ToString() && objPriceLoop.PaxType != En_PaxType.STU.ToString())
                            {
                                // Each rule passes through the filters in order. A failed filter
                                // moves to the next rule with continue, and only a rule that
                                // passes all of them changes the row's amounts. Because of the
                                // passenger-type test above, INS, LBR, YTH, SRC and STU rows get
                                // no rule fees, only the portal min/max adjustment.
                                for (int j = 0; j < lstServiceRule.Count; j++)
                                {
                                    // Resell results skip every rule, so only the portal min/max
                                    // can give them a fee.
                                    if (lstAirResult[k].IsDisableSFInResellFlight == true)//Do not apply SF in Resell
                                    {
                                        continue;
                                    }
                                    // Multi Supplier Changes
                                    if (lstServiceRule[j].MultiSupplierId != null && lstServiceRule[j].MultiSupplierId > 0 && lstAirResult[k].MultiSupplierId != lstServiceRule[j].MultiSupplierId)
                                    {
                                        // Reached when the rule names a positive MultiSupplierId
                                        // that differs from the result's. Rules whose
                                        // MultiSupplierId is null or 0 apply to every result.
                                        continue;
                                    }
                                    // The price row's PCC is compared first. Only when it is empty
                                    // is the result's PseudoCityCode used, and a rule with a PCC
                                    // is skipped when both are empty. Both comparisons ignore
                                    // case.
                                    if (!string.IsNullOrEmpty(lstServiceRule[j].PCC))
                                    {  // Multi PCC changes
                                        // When the rule has a PCC, a non-empty PCC on the price
                                        // row decides alone, and the result's PseudoCityCode is
                                        // not consulted.
                                        if (!string.IsNullOrEmpty(objPriceLoop.PCC))
                                        {
                                            if (objPriceLoop.PCC.ToUpper() != lstServiceRule[j].PCC.ToUpper())
                                            {
                                                continue;
                                            }
                                        }
                                        else if (string.IsNullOrEmpty(lstAirResult[k].PseudoCityCode) || (!string.IsNullOrEmpty(lstAirResult[k].PseudoCityCode) && lstAirResult[k].PseudoCityCode.ToUpper() != lstServiceRule[j].PCC.ToUpper()))
                                        {
                                            // Reached when the row has no PCC and the result's
                                            // PseudoCityCode is empty or differs from the rule's
                                            // PCC.
                                            continue;
                                        }
                                    }

                                    // A rule without an airline list skips this whole test and
                                    // applies to any carrier.
                                    if (lstServiceRule[j].AirlineCodeList != null)
                                    {
                                        // Only the first direction's airline code is tested, and
                                        // it may be a comma list for mixed carriers.
                                        string airline = lstAirResult[k].AirResultFromTo.Select(c => c.AirlineCode).FirstOrDefault();
                                        // AirlineCodeList.Contains here is a substring test on the
                                        // raw list, not a match per code. Both branches below
                                        // apply the same checks.
                                        if (lstServiceRule[j].Supplier != null && lstServiceRule[j].Supplier == lstAirResult[k].Supplier && lstServiceRule[j].AirlineCodeList != null
                                            && lstServiceRule[j].AirlineCodeList.Contains(airline)) //Now Supplier and Airline Both Match
                                        {
                                            // A comma in the first direction's code means several
                                            // carriers. Each carrier is then matched exactly
                                            // against the rule's codes, instead of by substring.
                                            if (airline.Contains(","))
                                            {
                                                string[] _lstairLineCode = airline.Split(',');
                                                // Example: carriers "AA,BB" and rule list "BB,CC"
                                                // share "BB", so saveresultrule holds one code and
                                                // the rule is kept.
                                                string[] saveresultrule = lstServiceRule[j].AirlineCodeList.Split(',').Where(x => _lstairLineCode.Contains(x)).ToArray();

                                                // With several carriers, one shared code between the
                                                // rule list and the carriers is enough to keep the
                                                // rule.
                                                if (lstServiceRule[j].AirlineCodeList != null && saveresultrule.Count() == 0)
                                                    continue;
                                            }
                                            else if (lstServiceRule[j].AirlineCodeList != null && !lstServiceRule[j].AirlineCodeList.Contains(airline))
                                            {
                                                continue;
                                            }
                                            // A deal-code rule needs a deal code on the result,
                                            // whichever branch matched.
                                            if (lstServiceRule[j].IsDealcode == true && lstAirResult[k].DealCode == null)
                                            {
                                                // A rule flagged IsDealcode only needs a non-null
                                                // DealCode on the result here. Matching of specific
                                                // codes is left to the Deal_Code test further down.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the supplier differs or the raw list
                                            // text does not contain the airline value. The same
                                            // tests follow, so a multi-carrier value with one
                                            // shared code, or a single code found in the list,
                                            // still keeps the rule whatever its supplier.
                                            if (airline.Contains(","))
                                            {
                                                string[] _lstairLineCode = airline.Split(',');
                                                // The rule's list is split on commas and compared
                                                // code by code, with case, against the carriers.
                                                // Example: carriers "AA,BB" and rule "aa" share no
                                                // code.
                                                string[] saveresultrule = lstServiceRule[j].AirlineCodeList.Split(',').Where(x => _lstairLineCode.Contains(x)).ToArray();

                                                if (lstServiceRule[j].AirlineCodeList != null && saveresultrule.Count() == 0)
                                                    continue;
                                            }
                                            else if (lstServiceRule[j].AirlineCodeList != null && !lstServiceRule[j].AirlineCodeList.Contains(airline))
                                            {
                                                // A single carrier that does not appear in the raw
                                                // list text rejects the rule.
                                                continue;
                                            }
                                            if (lstServiceRule[j].IsDealcode == true && lstAirResult[k].DealCode == null)
                                            {
                                                // The deal-code presence check applies in this
                                                // branch as well, so the supplier comparison above
                                                // does not relax it.
                                                continue;
                                            }
                                        }
                                    }

                                    // A rule without FareClassList skips the class test.
                                    if (lstServiceRule[j].FareClassList != null)
                                    {
                                        foreach (var item in lstAirResult[k].AirResultFromTo)
                                        {
                                            foreach (var item1 in item.FlightDetails)
                                            {
                                                // Segments with a null or empty FlightClass add
                                                // nothing to the list.
                                                if (item1.FlightClass != null && item1.FlightClass != "")
                                                {
                                                    // Only the text before "(" counts, lower-cased.
                                                    // Example: "Economy (Y)" becomes "economy".
                                                    flightclass = flightclass + item1.FlightClass.Split('(').FirstOrDefault().Trim().ToLower() + ",";

                                                }

                                            }
                                        }
                                        // flightclass is declared per result, not per rule or
                                        // price row, so it keeps growing over rules and rows;
                                        // duplicates do not change the match. With no segment
                                        // class the list holds no class and the rule is skipped.
                                        string[] aftrsplitresbookdesigcode = flightclass.TrimEnd(',').Split(',');
                                        // The rule's class list is lower-cased to match the
                                        // lower-cased segment classes.
                                        string[] fclassrule = lstServiceRule[j].FareClassList.ToLower().Split(',');
                                        // One shared class is enough to keep the rule. Example:
                                        // segments "economy" and "business" against rule
                                        // "Business" match after the rule is lower-cased.
                                        if (aftrsplitresbookdesigcode.ToArray().Where(x => fclassrule.Contains(x)).ToArray().Count() == 0)
                                        {
                                            continue;
                                        }
                                    }

                                    // Fare basis matching runs only for rules that carry a
                                    // FareBasisCode. The list of candidate codes is rebuilt from
                                    // scratch for each such rule.
                                    if (lstServiceRule[j].FareBasisCode != null)
                                    {
                                        // Both branches below build and test the code list the
                                        // same way, so whether the rule's supplier equals the
                                        // result's does not change the outcome of this test.
                                        if (lstServiceRule[j].Supplier != null && lstServiceRule[j].Supplier == lstAirResult[k].Supplier)
                                        {
                                            // Cleared so that codes collected for an earlier rule
                                            // do not count for this one.
                                            fareBaseCitycodeLoop = "";
                                            string FareBasisCode = "";
                                            foreach (var item in lstAirResult[k].AirResultFromTo)
                                            {
                                                foreach (var item1 in item.FlightDetails)
                                                {
                                                    // The flight's own code is what may go into the
                                                    // list. The derived value below only decides whether
                                                    // this flight is considered at all.
                                                    FareBasisCode = item1.FareBasisCode;

                                                    //*************TO match Service rule with actual FareBasic code**********
                                                    string FareBasisCodeDrived = "";
                                                    // Always true here, because the enclosing test
                                                    // already requires a rule FareBasisCode.
                                                    if (lstServiceRule[j].FareBasisCode != null)
                                                    {
                                                        // This continue only skips the current flight, not
                                                        // the rule. When the rule's code differs from the
                                                        // derived code, that flight simply adds nothing to
                                                        // fareBaseCitycodeLoop, and the rule is still tested
                                                        // against the list built below.
                                                        if (objPriceLoop.FareBasisCode == null && item1.FareBasisCode == null)
                                                        {
                                                            continue;
                                                        }
                                                        else if (objPriceLoop.FareBasisCode != null)
                                                        {
                                                            // The price row's code takes precedence over the
                                                            // flight's, with any part from the last slash on
                                                            // removed before comparing. Example: "YLOW/CH" gives
                                                            // "ylow".
                                                            FareBasisCodeDrived = objPriceLoop.FareBasisCode.ToLower();
                                                            if (objPriceLoop.FareBasisCode.Contains("/"))
                                                            {
                                                                int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                FareBasisCodeDrived = objPriceLoop.FareBasisCode.Substring(0, index).ToLower();
                                                            }
                                                            // The comparison uses the whole rule code. For a
                                                            // wildcard or comma-list rule this equality fails,
                                                            // no flight is added in this loop, and the list then
                                                            // comes only from the step after the loop. When the
                                                            // price row has a code, every flight is compared
                                                            // with that same value, so all flights are added or
                                                            // none are.
                                                            if (lstServiceRule[j].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                continue;
                                                        }
                                                        else if (item1.FareBasisCode != null)
                                                        {
                                                            // Used only when the price row has no code of its
                                                            // own. Each flight is then compared on its own code.
                                                            FareBasisCodeDrived = item1.FareBasisCode.ToLower();
                                                            if (item1.FareBasisCode.Contains("/"))
                                                            {
                                                                int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                FareBasisCodeDrived = item1.FareBasisCode.Substring(0, index).ToLower();
                                                            }
                                                            if (lstServiceRule[j].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                continue;
                                                        }
                                                    }
                                                    //*********************************************************

                                                    if (!string.IsNullOrEmpty(FareBasisCode))
                                                    {
                                                        // A child or infant suffix is cut off so that child
                                                        // and infant fares match the adult fare basis.
                                                        // LastIndexOf finds the last occurrence, and index 0
                                                        // does not count.
                                                        int infantIndex = FareBasisCode.LastIndexOf("IN");
                                                        int childIndex = FareBasisCode.LastIndexOf("CH");
                                                        int slashIndex = FareBasisCode.LastIndexOf("/");

                                                        // Fare Based on City code
                                                        if (childIndex > 0)
                                                        {
                                                            // A slash before the suffix wins. Example: "QLOW/CH"
                                                            // has slash 4 and child 5, giving "QLOW"; "YLOWCH"
                                                            // gives "YLOW".
                                                            if (slashIndex > 0 && slashIndex < childIndex)
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                            }
                                                            else
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, childIndex);
                                                            }

                                                        }
                                                        else if (infantIndex > 0)
                                                        {
                                                            // The same slash rule applies to an infant suffix.
                                                            // Example: "QLOW/IN" gives "QLOW", and "YLOWIN"
                                                            // gives "YLOW".
                                                            if (slashIndex > 0 && slashIndex < infantIndex)
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                            }
                                                            else
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, infantIndex);
                                                            }
                                                            //Here club infant fare to adult fare
                                                            if (DisableSFforInfant == 1)
                                                            {
                                                                // Clears what earlier flights added for this rule.
                                                                // Flights after this one still append, and the step
                                                                // after the loop may add codes again.
                                                                fareBaseCitycodeLoop = "";
                                                            }

                                                        }
                                                        else if (slashIndex > 0)
                                                        {
                                                            // A code with a slash but no CH or IN keeps the part
                                                            // before the last slash. Example: "MLOW/US" gives
                                                            // "MLOW".
                                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                        }
                                                        else
                                                        {
                                                            // A code with no CH or IN suffix past index 0 and no
                                                            // slash is added whole.
                                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode;
                                                        }

                                                    }

                                                }
                                            }

                                            // A price row without its own code adds every flight's
                                            // code, cut at its last slash.
                                            if (objPriceLoop.FareBasisCode == null)
                                            {
                                                lstAirResult[k].AirResultFromTo.ToList().ForEach(objfromTo => objfromTo.FlightDetails.ForEach(objFlight => fareBaseCitycodeLoop += (objFlight.FareBasisCode != null) ? "," + (objFlight.FareBasisCode.Contains("/") ? objFlight.FareBasisCode.Substring(0, objFlight.FareBasisCode.LastIndexOf("/")) : objFlight.FareBasisCode) : ""));
                                            }
                                            else
                                            {
                                                if (objPriceLoop.FareBasisCode.Contains("/"))
                                                {

                                                    // A price row code with a slash replaces the whole
                                                    // list with its own prefix. Without a slash, the
                                                    // flight-based list stays.
                                                    fareBaseCitycodeLoop = objPriceLoop.FareBasisCode.Substring(0, objPriceLoop.FareBasisCode.LastIndexOf("/"));
                                                }
                                            }
                                            // The leading comma comes from the ",code" appends
                                            // above.
                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop.TrimStart(',');
                                            string FareBasisString = "";
                                            // "*ABC" matches codes ending in "abc". "ABC*" matches
                                            // codes starting with "abc". Otherwise it needs an
                                            // exact match with one code in the rule's comma list.
                                            // All tests ignore case.
                                            if (lstServiceRule[j].FareBasisCode.Substring(0, 1) == "*")
                                            {
                                                FareBasisString = lstServiceRule[j].FareBasisCode.ToLower().Substring(1);
                                                // The list is lower-cased and split on commas, so
                                                // each collected code is tested alone. Example: the
                                                // list "QLOWUS,YLOW" with rule "*US" matches
                                                // "qlowus".
                                                if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.EndsWith(FareBasisString)))
                                                {
                                                    continue;
                                                }

                                            }
                                            else if (lstServiceRule[j].FareBasisCode.Substring((lstServiceRule[j].FareBasisCode.Length - 1), 1) == "*")
                                            {
                                                // Example: rule "Q*" keeps "q" and matches any
                                                // collected code that starts with it, such as
                                                // "qlow".
                                                FareBasisString = lstServiceRule[j].FareBasisCode.ToLower().Substring(0, (lstServiceRule[j].FareBasisCode.Length - 1));

                                                if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.StartsWith(FareBasisString)))
                                                {
                                                    continue;
                                                }
                                            }
                                            else if (lstServiceRule[j].FareBasisCode != null && lstServiceRule[j].FareBasisCode.ToLower().Split(',').Intersect(fareBaseCitycodeLoop.ToLower().Split(',')).ToArray().Length == 0)
                                            {
                                                // Example: rule "YLOW,QLOW" against the list
                                                // "qlow,mlow" shares "qlow" and keeps the rule. No
                                                // shared code rejects it.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // Same list building as the branch above, cleared here
                                            // for the same reason.
                                            fareBaseCitycodeLoop = "";
                                            string FareBasisCode = "";
                                            foreach (var item in lstAirResult[k].AirResultFromTo)
                                            {
                                                foreach (var item1 in item.FlightDetails)
                                                {
                                                    // The flight's code is taken as it is, and a null or
                                                    // empty code adds nothing further down.
                                                    FareBasisCode = item1.FareBasisCode;

                                                    string FareBasisCodeDrived = "";
                                                    if (lstServiceRule[j].FareBasisCode != null)
                                                    {
                                                        // This continue only leaves the flight loop; it does
                                                        // not reject the rule. The rule is decided by the
                                                        // wildcard or list test after the loops.
                                                        if (objPriceLoop.FareBasisCode == null && item1.FareBasisCode == null)
                                                        {
                                                            continue;
                                                        }
                                                        else if (objPriceLoop.FareBasisCode != null)
                                                        {
                                                            // The price row's code is used when present, cut at
                                                            // its last slash. Example: "KOWUS/IN" gives "kowus",
                                                            // which only an exact rule "KOWUS" equals.
                                                            FareBasisCodeDrived = objPriceLoop.FareBasisCode.ToLower();
                                                            if (objPriceLoop.FareBasisCode.Contains("/"))
                                                            {
                                                                int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                FareBasisCodeDrived = objPriceLoop.FareBasisCode.Substring(0, index).ToLower();
                                                            }
                                                            if (lstServiceRule[j].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                continue;
                                                        }
                                                        else if (item1.FareBasisCode != null)
                                                        {
                                                            // A flight is compared on its own code only when the
                                                            // price row has none.
                                                            FareBasisCodeDrived = item1.FareBasisCode.ToLower();
                                                            if (item1.FareBasisCode.Contains("/"))
                                                            {
                                                                int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                FareBasisCodeDrived = item1.FareBasisCode.Substring(0, index).ToLower();
                                                            }
                                                            if (lstServiceRule[j].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                continue;
                                                        }
                                                    }

                                                    // Suffix and slash handling below matches the first
                                                    // branch, so both branches produce the same list for
                                                    // the same result.
                                                    if (!string.IsNullOrEmpty(FareBasisCode))
                                                    {
                                                        int infantIndex = FareBasisCode.LastIndexOf("IN");
                                                        int childIndex = FareBasisCode.LastIndexOf("CH");
                                                        int slashIndex = FareBasisCode.LastIndexOf("/");

                                                        if (childIndex > 0)
                                                        {
                                                            if (slashIndex > 0 && slashIndex < childIndex)
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                            }
                                                            else
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, childIndex);
                                                            }

                                                        }
                                                        else if (infantIndex > 0)
                                                        {
                                                            if (slashIndex > 0 && slashIndex < infantIndex)
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                            }
                                                            else
                                                            {
                                                                fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, infantIndex);
                                                            }
                                                            //Here club infant fare to adult fare
                                                            if (DisableSFforInfant == 1)
                                                            {
                                                                // The infant reset works here just as in the first
                                                                // branch, clearing everything gathered before this
                                                                // flight.
                                                                fareBaseCitycodeLoop = "";
                                                            }

                                                        }
                                                        else if (slashIndex > 0)
                                                        {
                                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                        }
                                                        else
                                                        {
                                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode;
                                                        }

                                                    }
                                                }
                                            }
                                            #region==========For 1 Transaction 2 Farecode Add s/m to fareBaseCitycodeLoop
                                            // Same step after the loop as in the other branch. A
                                            // price row without a code appends every flight code
                                            // cut at its last slash, even codes the loop already
                                            // added. Duplicates do not change the wildcard or list
                                            // tests.
                                            if (objPriceLoop.FareBasisCode == null)
                                            {
                                                lstAirResult[k].AirResultFromTo.ToList().ForEach(objfromTo => objfromTo.FlightDetails.ForEach(objFlight => fareBaseCitycodeLoop += (objFlight.FareBasisCode != null) ? "," + (objFlight.FareBasisCode.Contains("/") ? objFlight.FareBasisCode.Substring(0, objFlight.FareBasisCode.LastIndexOf("/")) : objFlight.FareBasisCode) : ""));
                                            }
                                            else
                                            {
                                                if (objPriceLoop.FareBasisCode.Contains("/"))
                                                {

                                                    fareBaseCitycodeLoop = objPriceLoop.FareBasisCode.Substring(0, objPriceLoop.FareBasisCode.LastIndexOf("/"));
                                                }
                                            }
                                            #endregion
                                            // Drops the leading comma left by the first ",code"
                                            // append, so that splitting does not produce an empty
                                            // first entry.
                                            fareBaseCitycodeLoop = fareBaseCitycodeLoop.TrimStart(',');
                                            string FareBasisString = "";
                                            // A leading star means a suffix test on each collected
                                            // code.
                                            if (lstServiceRule[j].FareBasisCode.Substring(0, 1) == "*")
                                            {
                                                FareBasisString = lstServiceRule[j].FareBasisCode.ToLower().Substring(1);

                                                if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.EndsWith(FareBasisString)))
                                                {
                                                    continue;
                                                }

                                            }
                                            else if (lstServiceRule[j].FareBasisCode.Substring((lstServiceRule[j].FareBasisCode.Length - 1), 1) == "*")
                                            {
                                                FareBasisString = lstServiceRule[j].FareBasisCode.ToLower().Substring(0, (lstServiceRule[j].FareBasisCode.Length - 1));

                                                // Example: rule "Y*" keeps "y" and matches any code
                                                // starting with it, such as "ylowus".
                                                if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.StartsWith(FareBasisString)))
                                                {
                                                    continue;
                                                }
                                            }
                                            else if (lstServiceRule[j].FareBasisCode != null && lstServiceRule[j].FareBasisCode.ToLower().Split(',').Intersect(fareBaseCitycodeLoop.ToLower().Split(',')).ToArray().Length == 0)
                                            {
                                                // An exact-list rule is rejected only when none of
                                                // its codes is in the collected list.
                                                continue;
                                            }
                                        }
                                    }


                                    // A rule without a supplier applies to every supplier; the
                                    // checks below run only for rules that pass this test.
                                    if (lstServiceRule[j].Supplier == null || (lstServiceRule[j].Supplier != null && lstServiceRule[j].Supplier == lstAirResult[k].Supplier))
                                    {
                                        //#region==========RBD Code++Write/Apply Validation
                                        if (lstServiceRule[j].RBD_Code != null)
                                        {
                                            //*********TO Match the Service Rule:RBD Code with actual reservation booking code
                                            foreach (var item in lstAirResult[k].AirResultFromTo)
                                            {
                                                // Every direction and segment is scanned. Segments
                                                // without a booking code add nothing.
                                                foreach (var item1 in item.FlightDetails)
                                                {
                                                    if (item1.ResBookDesigCode != null && item1.ResBookDesigCode != "")
                                                    {
                                                        // Codes are trimmed but keep their original case.
                                                        resbookdesigcode = resbookdesigcode + item1.ResBookDesigCode.Trim() + ",";

                                                    }

                                                }
                                            }
                                            // resbookdesigcode grows across rules and rows for
                                            // this result. A rule with an RBD code needs at least
                                            // one segment with one, or Remove(-1) throws.
                                            string[] aftrsplitresbookdesigcode = resbookdesigcode.Remove(resbookdesigcode.Length - 1).Split(',');
                                            // Booking codes are compared exactly and are
                                            // case-sensitive, unlike the fare classes above.
                                            string[] rcoderule = lstServiceRule[j].RBD_Code.Split(',');
                                            // Example: segments "Y" and "B" against rule "B,M"
                                            // share "B" and keep the rule, but rule "b" would not
                                            // match.
                                            if (aftrsplitresbookdesigcode.ToArray().Where(x => rcoderule.Contains(x)).ToArray().Count() == 0)
                                            {
                                                continue;
                                            }
                                        }

                                        //#region==========Deal Code++Write/Apply Validation 
                                        if (lstServiceRule[j].Deal_Code != null)
                                        {
                                            // Turns true once any rule code equals any result
                                            // code.
                                            bool CheckDealCode = false;
                                            if (String.IsNullOrEmpty(lstAirResult[k].DealCode))
                                            {
                                                // A rule with a deal code never applies to a result
                                                // that has none.
                                                continue;
                                            }
                                            // Deal codes are compared without case; one shared
                                            // code is enough.
                                            string[] Ruledealcode = lstServiceRule[j].Deal_Code.ToUpper().Split(',');
                                            // The result's DealCode may itself be a comma list.
                                            // Example: rule "abc1,xyz2" and result "XYZ2" match
                                            // after both are upper-cased.
                                            string[] xmldealcode = lstAirResult[k].DealCode.ToUpper().Split(',');
                                            foreach (string ruledc in Ruledealcode)
                                            {
                                                foreach (string resultdc in xmldealcode)
                                                {
                                                    // Every pair is compared, and the first match is
                                                    // enough. Later pairs only set the flag again.
                                                    if (resultdc == ruledc)
                                                    {
                                                        CheckDealCode = true;
                                                    }
                                                }
                                            }
                                            if (!(CheckDealCode))
                                            {
                                                // With no shared deal code the rule is skipped.
                                                continue;
                                            }
                                        }

                                        //#region==========Booking Days++Write/Apply Validation 

                                        if (lstServiceRule[j].BookFromDays != null && lstServiceRule[j].BookToDays != null)
                                        {
                                            // Both bounds are exclusive. Example: From 0, To 30
                                            // matches 1 to 29 days before departure. A rule with
                                            // only one bound set ignores this test.
                                            if (!(DepartureDays > lstServiceRule[j].BookFromDays && DepartureDays < lstServiceRule[j].BookToDays))
                                            {
                                                continue;
                                            }
                                        }

                                        //#region==========Pricingtype++Write/Apply Validation 
                                        if (lstServiceRule[j].PricingType != null)
                                        {
                                            // This check runs only when the rule's supplier equals
                                            // the result's supplier; otherwise a rule with a
                                            // pricing type is not filtered by it.
                                            if (lstServiceRule[j].PricingType != null && lstServiceRule[j].Supplier == lstAirResult[k].Supplier)
                                            {
                                                // Each direction's DealCodeType is appended, and
                                                // empty ones are skipped.
                                                foreach (var item in lstAirResult[k].AirResultFromTo)
                                                {
                                                    if (item.DealCodeType != null && item.DealCodeType != "")
                                                    {
                                                        deltype = deltype + item.DealCodeType + ",";

                                                    }

                                                }
                                                // deltype builds up for the whole result; with no
                                                // direction carrying a DealCodeType the rule is skipped.
                                                string[] DeType = deltype.TrimEnd(',').Split(',');
                                                // Types are compared exactly and with case. Example:
                                                // types "A" and "C" against rule "B,C" share "C" and
                                                // keep the rule.
                                                string[] PricingTypesrule = lstServiceRule[j].PricingType.Split(',');
                                                if (DeType.ToArray().Where(x => PricingTypesrule.Contains(x)).ToArray().Count() == 0)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        //#region=================VIA

                                        if (!string.IsNullOrEmpty(lstServiceRule[j].ViaCountryCode) || !string.IsNullOrEmpty(lstServiceRule[j].ViaCityCode))
                                        {
                                            // Set once a connection passes the country test and,
                                            // when a city list is set, the city test as well.
                                            bool isCountryMatched = false;

                                            // Via rules can only match results with a connection,
                                            // so they never match a direction made of one flight.
                                            if (lstAirResult[k].AirResultFromTo.Any(x => x.FlightDetails.Count > 1))
                                            {
                                                // Directions are checked in order, and the outer
                                                // loop stops as soon as one connection matches.
                                                foreach (TalviNex.SabreWebservices.AirResultFromTo fromToobj in lstAirResult[k].AirResultFromTo)
                                                {

                                                    for (int i = 0; i < fromToobj.FlightDetails.Count(); i++)
                                                    {
                                                        // Each segment is paired with the next one in the
                                                        // same direction. No pair is formed across two
                                                        // directions.
                                                        TalviNex.SabreWebservices.FlightDetails ArrFlightDetails = fromToobj.FlightDetails[i];
                                                        // The last segment of a direction has no following
                                                        // leg, so it only reaches the break check.
                                                        if ((i + 1) < fromToobj.FlightDetails.Count())
                                                        {
                                                            TalviNex.SabreWebservices.FlightDetails DeptFlightDetails = fromToobj.FlightDetails[i + 1];

                                                            // A connection matches when the arriving leg and the
                                                            // next departing leg are both in the list, with "$"
                                                            // stripped first. When a city list is also set, the
                                                            // cities must match as well.
                                                            if (!string.IsNullOrEmpty(lstServiceRule[j].ViaCountryCode) && lstServiceRule[j].ViaCountryCode.Replace("$", "").Split(',').Any(c => c == ArrFlightDetails.ArrivalCountryCode) && lstServiceRule[j].ViaCountryCode.Replace("$", "").Split(',').Any(c => c == DeptFlightDetails.DepartureCountryCode))
                                                            {
                                                                if (!string.IsNullOrEmpty(lstServiceRule[j].ViaCityCode))
                                                                {
                                                                    // Example: rule city "$DXB" becomes "DXB" once "$"
                                                                    // is stripped, and matches when one leg arrives at
                                                                    // DXB and the next leg departs from DXB.
                                                                    if (lstServiceRule[j].ViaCityCode.Replace("$", "").Split(',').Any(c => c == ArrFlightDetails.ArrivalCityCode) && lstServiceRule[j].ViaCityCode.Replace("$", "").Split(',').Any(c => c == DeptFlightDetails.DepartureCityCode))
                                                                    {
                                                                        isCountryMatched = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    isCountryMatched = true;
                                                                }
                                                            }
                                                        }
                                                        // The first matching connection is enough; the rest
                                                        // are not checked.
                                                        if (isCountryMatched)
                                                            break;


                                                    }

                                                    if (isCountryMatched) break;
                                                }
                                            }

                                            if (!isCountryMatched)
                                            {
                                                // A via rule that finds no matching connection is
                                                // skipped, and this includes results made only of
                                                // nonstop directions.
                                                continue;
                                            }
                                        }
                                        // The template group test applies only to A2A results from
                                        // the Manual supplier, under a rule for that same
                                        // supplier. All other results skip it.
                                        if (lstAirResult[k].IsA2A)
                                        {
                                            if (lstAirResult[k].Supplier == TalviNex.En_Provider.Manual.ToString() && lstServiceRule[j].Supplier == lstAirResult[k].Supplier)
                                            {
                                                // A rule with no template group, or with group 0,
                                                // applies to every manual template group.
                                                if (lstServiceRule[j].A2AManualTemplateGroupID.HasValue && lstServiceRule[j].A2AManualTemplateGroupID != 0 && lstAirResult[k].ManualTemplateGroupID != lstServiceRule[j].A2AManualTemplateGroupID)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        // A null IsRetain counts as not retained.
                                        bool isRetain = lstServiceRule[j].IsRetain ?? false;
                                        // applyOn chooses the base for percentage fees. A null or
                                        // unknown value leaves the base at EquivPrice, which is
                                        // set just below.
                                        string applyOn = lstServiceRule[j].ApplyOn;
                                        // slabApplyOn chooses the amount that the From/To range is
                                        // checked against.
                                        string slabApplyOn = lstServiceRule[j].SlabApplyOn;

                                        // The default base. Amount branches overwrite it, and
                                        // percentage branches overwrite it only for a known
                                        // applyOn.
                                        decimal price = objPriceLoop.EquivPrice;

                                        // Stays 0 when SlabApplyOn is set but names no known
                                        // option, so any positive FromAmount then rejects the
                                        // rule.
                                        decimal amountForSlabCondition = 0;
                                        if (slabApplyOn == En_SFApplyOnSlabCheck.BaseFare.ToString())
                                        {
                                            // Example: EquivPrice 250 with From 200 and To 300
                                            // passes the range test below.
                                            amountForSlabCondition = objPriceLoop.EquivPrice;
                                        }
                                        else if (slabApplyOn == En_SFApplyOnSlabCheck.Cost.ToString())
                                        {
                                            // Cost uses TaxFee as it stands after the K7 split
                                            // above, not the supplier's original tax.
                                            amountForSlabCondition = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                        }
                                        else if (slabApplyOn == En_SFApplyOnSlabCheck.WithMarkup.ToString())
                                        {
                                            // MarkupFee here holds what earlier matched rules for
                                            // this price row set, so rule order in lstServiceRule
                                            // changes which slab a later rule falls into.
                                            amountForSlabCondition = objPriceLoop.EquivPrice + MarkupFee;
                                        }
                                        else if (slabApplyOn == En_SFApplyOnSlabCheck.Net.ToString())
                                        {
                                            // Servicefee is the running result of rules already
                                            // matched for this row, and is 0 for the first
                                            // matching rule.
                                            amountForSlabCondition = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                        }

                                        // A rule without SlabApplyOn skips the range check, even
                                        // when From or To is set.
                                        if (slabApplyOn != null)
                                        {
                                            // A null or zero bound means no limit on that side.
                                            // Example: From 200, To 0 accepts any amount from 200
                                            // up.
                                            if (lstServiceRule[j].FromAmount != null && lstServiceRule[j].FromAmount != 0 && lstServiceRule[j].FromAmount > amountForSlabCondition) //From amount
                                            {
                                                // Example: From 200 against an amount of 150 rejects
                                                // the rule.
                                                continue;
                                            }
                                            // Both bounds are inclusive here, unlike the
                                            // booking-days test. Example: To 300 with an amount of
                                            // exactly 300 keeps the rule, and only amounts above
                                            // To are rejected.
                                            if (lstServiceRule[j].ToAmount != null && lstServiceRule[j].ToAmount != 0 && lstServiceRule[j].ToAmount < amountForSlabCondition) //To amount
                                            {
                                                continue;
                                            }
                                        }



                                        // A rule with no ApplicableType falls to the per-passenger
                                        // handling in the else branch further down.
                                        if (lstServiceRule[j].ApplicableType != null)
                                        {
                                            #region================On PassengerWise
                                            if (lstServiceRule[j].ApplicableType == En_ServiceFeeApplicable.PerPassenger.ToString())///1 On PassengerWise
                                            {

                                                // A fixed amount here is charged per passenger row,
                                                // unlike Fixed, which splits the amount over all
                                                // passengers.
                                                if (lstServiceRule[j].Amount != null)
                                                {
                                                    // Amount takes precedence over Percentage when both
                                                    // are set.
                                                    price = Convert.ToDecimal(lstServiceRule[j].Amount);
                                                }
                                                else
                                                {
                                                    // The base for the percentage follows ApplyOn.
                                                    // Amounts are per passenger, because NetPrice later
                                                    // multiplies the row fee by PaxQty.
                                                    if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                    {
                                                        price = objPriceLoop.EquivPrice;
                                                    }
                                                    else if (applyOn == En_ApplyOn.Cost.ToString())
                                                    {
                                                        // Cost uses TaxFee after the K7 split, so a row with
                                                        // K7 gets a smaller Cost-based fee than one without.
                                                        price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                    }
                                                    else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                    {
                                                        // The base includes markup from rules matched before
                                                        // this one, so a markup rule must come earlier in
                                                        // the list to count here.
                                                        price = objPriceLoop.EquivPrice + MarkupFee;
                                                    }
                                                    else if (applyOn == En_ApplyOn.Net.ToString())
                                                    {
                                                        // Net uses the Servicefee recomputed after the last
                                                        // matched rule, so a percentage on Net depends on
                                                        // rule order.
                                                        price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                    }
                                                    // Example: 10 percent of a Cost of 130 gives 13. If
                                                    // Percentage is null, Convert.ToDecimal returns 0
                                                    // and the fee is 0.
                                                    price = price * Convert.ToDecimal(lstServiceRule[j].Percentage) / 100;
                                                }

                                                // GrossServicefee becomes part of the service fee
                                                // and is also recorded as the row's gross fee.
                                                if (lstServiceRule[j].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                {
                                                    // Only retained rules build up TotalGrossServicefee;
                                                    // a non-retained rule adds its price on top of the
                                                    // retained total and is replaced by the next
                                                    // matching rule. Example: retained 10, then
                                                    // non-retained 5, gives 15; a later non-retained 7
                                                    // gives 17, not 22.
                                                    GrossServicefee = TotalGrossServicefee + price;
                                                    if (isRetain)
                                                        TotalGrossServicefee = TotalGrossServicefee + price;

                                                    // The gross fee also counts for the parent
                                                    // sub-agency only when the rule's creator belongs to
                                                    // the session's sub-agency. This is one user lookup
                                                    // per matching rule and row.
                                                    if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[j].CreatedBy))
                                                    {
                                                        User objuser = UsersBL.FetchUserByUserName(lstServiceRule[j].CreatedBy);
                                                        if (objuser != null)
                                                        {
                                                            if (objuser.SubAgencyId == SubAgencyId)
                                                            {
                                                                // Uses the same replace-or-retain pattern as the
                                                                // gross fee, with TotalSubagencyGrossservicefee as
                                                                // its retained total.
                                                                parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                if (isRetain)
                                                                    TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                {
                                                    // Same retain pattern as the gross fee: only
                                                    // IsRetain rules stack, and the latest non-retained
                                                    // rule replaces the one before it.
                                                    MarkupFee = TotalMarkupFee + price;
                                                    if (isRetain)
                                                        TotalMarkupFee = TotalMarkupFee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                {
                                                    // A rule without a coupon applies automatically. A
                                                    // coupon rule first checks the result's own coupon,
                                                    // then the search coupon; only a match on the search
                                                    // coupon marks the result and copies the code onto
                                                    // it.
                                                    if (string.IsNullOrEmpty(lstServiceRule[j].CouponCode))
                                                    {
                                                        // Example: a retained discount rule of 5 sets
                                                        // TotalAutoDiscount to 5, so a later non-retained
                                                        // rule of 3 gives AutoDiscount 8.
                                                        AutoDiscount = TotalAutoDiscount + price;
                                                        if (isRetain)
                                                            TotalAutoDiscount = TotalAutoDiscount + price;
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                    {
                                                        // Coupon matching is done by IsValidCouponCode, and
                                                        // only its true or false result is used here.
                                                        if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            // couponAmount records the coupon-rule part. It has
                                                            // its own retained total and is not reduced when a
                                                            // later non-coupon rule replaces AutoDiscount.
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                        }
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                    {
                                                        // Reached only when the result has no coupon of its
                                                        // own, so the search coupon from the session is
                                                        // tried instead.
                                                        if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                            lstAirResult[k].isCouponCodeapplied = true;
                                                            // Later rules and price rows of this result then
                                                            // take the first coupon branch with this code.
                                                            lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                {
                                                    // AdditionalFee is stored on the row but never
                                                    // enters Servicefee, TotalPrice, NetPrice or the
                                                    // result totals in this method.
                                                    Additionalfee = TotalAdditionalfee + price;
                                                    if (isRetain)
                                                        TotalAdditionalfee = TotalAdditionalfee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.Commission.ToString())
                                                {
                                                    //Validating Airline Commission
                                                    if (!string.IsNullOrEmpty(lstServiceRule[j].ValidatingAirlineList))
                                                    {
                                                        // Stays false for a result with no directions, so
                                                        // such a result gets no commission from a rule
                                                        // limited to validating airlines.
                                                        bool result = false;
                                                        // Every direction must pass; the loop stops at the
                                                        // first direction that fails. Without a validating
                                                        // code, the first carrier in AirlineCode is used.
                                                        // Matching ignores case.
                                                        for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                        {
                                                            string validatingAirline = string.Empty;

                                                            if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                            {
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                            }
                                                            else
                                                            {
                                                                // Example: AirlineCode "AA,BA" gives "AA" when the
                                                                // direction has no validating code.
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                            }

                                                            if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[j].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                            {
                                                                result = true;
                                                            }
                                                            else
                                                            {
                                                                result = false;
                                                            }
                                                            if (!result)
                                                                break;
                                                        }
                                                        if (result)
                                                        {
                                                            chkCommTPCheckBL = true;
                                                            // Commission holds a percentage, not an amount.
                                                            // Retained rules add up, and the latest non-retained
                                                            // rule replaces the one before it.
                                                            Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                            if (isRetain)
                                                                PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without a validating airline list, the commission
                                                        // applies to any carrier.
                                                        chkCommTPCheckBL = true;
                                                        Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                        if (isRetain)
                                                            PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                    }
                                                }
                                            }//End of PerPassenger
                                            #endregion


                                            #region================On Fixed
                                            else if (lstServiceRule[j].ApplicableType == En_ServiceFeeApplicable.Fixed.ToString()) //2 According to Fixed Price
                                            {

                                                // Only Amount is used under Fixed. Percentage is
                                                // ignored, and a rule without an Amount adds 0.
                                                if (lstServiceRule[j].Amount != null)
                                                {
                                                    price = Convert.ToDecimal(lstServiceRule[j].Amount);

                                                    // A fixed amount is for the whole booking and is
                                                    // shared over every passenger in the result,
                                                    // including types that skip the rules. Example: 100
                                                    // over PaxCount 4 gives 25 per passenger. A PaxCount
                                                    // of 0 makes decimal division throw
                                                    // DivideByZeroException.
                                                    price /= PaxCount;
                                                }
                                                else
                                                {
                                                    price = 0;
                                                }

                                                // The Fixed branch records the split amount exactly
                                                // as the per-passenger branch records its price,
                                                // including the sub-agency share and coupon
                                                // handling.
                                                if (lstServiceRule[j].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                {
                                                    GrossServicefee = TotalGrossServicefee + price;
                                                    if (isRetain)
                                                        TotalGrossServicefee = TotalGrossServicefee + price;
                                                    if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[j].CreatedBy))
                                                    {
                                                        User objuser = UsersBL.FetchUserByUserName(lstServiceRule[j].CreatedBy);
                                                        if (objuser != null)
                                                        {
                                                            if (objuser.SubAgencyId == SubAgencyId)
                                                            {
                                                                parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                if (isRetain)
                                                                    TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                {
                                                    MarkupFee = TotalMarkupFee + price;
                                                    if (isRetain)
                                                        TotalMarkupFee = TotalMarkupFee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                {
                                                    if (string.IsNullOrEmpty(lstServiceRule[j].CouponCode))
                                                    {
                                                        AutoDiscount = TotalAutoDiscount + price;
                                                        if (isRetain)
                                                            TotalAutoDiscount = TotalAutoDiscount + price;
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                    {
                                                        if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                        }
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                    {
                                                        if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                            lstAirResult[k].isCouponCodeapplied = true;
                                                            lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                {
                                                    Additionalfee = TotalAdditionalfee + price;
                                                    if (isRetain)
                                                        TotalAdditionalfee = TotalAdditionalfee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.Commission.ToString())
                                                {
                                                    //Validating Airline Commission
                                                    if (!string.IsNullOrEmpty(lstServiceRule[j].ValidatingAirlineList))
                                                    {
                                                        // Same test over all directions as in the
                                                        // per-passenger branch. One failing direction stops
                                                        // the loop and denies the commission.
                                                        bool result = false;
                                                        for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                        {
                                                            string validatingAirline = string.Empty;

                                                            if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                            {
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                            }
                                                            else
                                                            {
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                            }

                                                            if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[j].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                            {
                                                                result = true;
                                                            }
                                                            else
                                                            {
                                                                result = false;
                                                            }
                                                            if (!result)
                                                                break;
                                                        }
                                                        if (result)
                                                        {
                                                            chkCommTPCheckBL = true;
                                                            Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                            if (isRetain)
                                                                PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A Fixed rule adds its percentage as commission.
                                                        // The fixed Amount has no effect on commission.
                                                        chkCommTPCheckBL = true;
                                                        Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                        if (isRetain)
                                                            PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                    }
                                                }
                                            }//End of Fixed
                                            #endregion


                                            #region================On PassengerType
                                            else if (lstServiceRule[j].ApplicableType == En_ServiceFeeApplicable.PassengerType.ToString())//3 On PassengerType
                                            {
                                                // Only the ADT and CNN percentage branches set this
                                                // value, and the Commission case at the end of this
                                                // branch reads it.
                                                decimal percentage = 0;
                                                // Passenger-type rules pick ADT, CHD or INF values
                                                // by the row's PaxType. The rule's plain Amount and
                                                // Percentage are not used for the fee here.
                                                if (objPriceLoop.PaxType == En_PaxType.ADT.ToString())
                                                {
                                                    if (lstServiceRule[j].ADTAmount != null)
                                                    {
                                                        // A fixed ADT amount is charged as it is on each
                                                        // adult, and percentage stays 0.
                                                        price = Convert.ToDecimal(lstServiceRule[j].ADTAmount);
                                                    }
                                                    else
                                                    {
                                                        if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Cost.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + MarkupFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Net.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                        }
                                                        // Example: ADTPercentage 5 on a base fare of 200
                                                        // gives 10.
                                                        price = price * Convert.ToDecimal(lstServiceRule[j].ADTPercentage) / 100;

                                                        // Only the ADT and CNN percentage branches set this.
                                                        // An infant row, or any row priced by amount, gives
                                                        // a PassengerType commission of 0.
                                                        percentage = Convert.ToDecimal(lstServiceRule[j].ADTPercentage);
                                                    }

                                                }
                                                else if (objPriceLoop.PaxType == En_PaxType.CNN.ToString())
                                                {
                                                    // Children are CNN rows, and their values come from
                                                    // the CHD fields.
                                                    if (lstServiceRule[j].CHDAmount != null)
                                                    {
                                                        price = Convert.ToDecimal(lstServiceRule[j].CHDAmount);
                                                    }
                                                    else
                                                    {
                                                        if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Cost.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + MarkupFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Net.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                        }
                                                        price = price * Convert.ToDecimal(lstServiceRule[j].CHDPercentage) / 100;
                                                        percentage = Convert.ToDecimal(lstServiceRule[j].CHDPercentage);
                                                    }

                                                }
                                                else if (objPriceLoop.PaxType == En_PaxType.INF.ToString())
                                                {
                                                    // INF rows use INFAmount or INFPercentage. Their
                                                    // fees are still zeroed later when fees are disabled
                                                    // for infants.
                                                    if (lstServiceRule[j].INFAmount != null)
                                                    {
                                                        price = Convert.ToDecimal(lstServiceRule[j].INFAmount);
                                                    }
                                                    else
                                                    {
                                                        if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Cost.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + MarkupFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Net.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                        }
                                                        // Example: INFPercentage 10 on a base fare of 50
                                                        // gives 5.
                                                        price = price * Convert.ToDecimal(lstServiceRule[j].INFPercentage) / 100;
                                                    }
                                                }

                                                // Rows of other passenger types keep price as the
                                                // base fare set above, so a PassengerType rule
                                                // charges their full EquivPrice.
                                                if (lstServiceRule[j].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                {
                                                    // Records the passenger-type price the same way as
                                                    // the other applicable types.
                                                    GrossServicefee = TotalGrossServicefee + price;
                                                    if (isRetain)
                                                        TotalGrossServicefee = TotalGrossServicefee + price;

                                                    if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[j].CreatedBy))
                                                    {
                                                        User objuser = UsersBL.FetchUserByUserName(lstServiceRule[j].CreatedBy);
                                                        if (objuser != null)
                                                        {
                                                            if (objuser.SubAgencyId == SubAgencyId)
                                                            {
                                                                parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                if (isRetain)
                                                                    TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                {
                                                    MarkupFee = TotalMarkupFee + price;
                                                    if (isRetain)
                                                        TotalMarkupFee = TotalMarkupFee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                {
                                                    if (string.IsNullOrEmpty(lstServiceRule[j].CouponCode))
                                                    {
                                                        AutoDiscount = TotalAutoDiscount + price;
                                                        if (isRetain)
                                                            TotalAutoDiscount = TotalAutoDiscount + price;
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                    {
                                                        if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                        }
                                                    }
                                                    else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                    {
                                                        if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[j].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            couponAmount = TotalCouponAmount + price;
                                                            if (isRetain)
                                                            {
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                                TotalCouponAmount = TotalCouponAmount + price;
                                                            }
                                                            lstAirResult[k].isCouponCodeapplied = true;
                                                            lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                        }
                                                    }
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                {
                                                    Additionalfee = TotalAdditionalfee + price;
                                                    if (isRetain)
                                                        TotalAdditionalfee = TotalAdditionalfee + price;
                                                }
                                                else if (lstServiceRule[j].SFType == En_ServiceFeeType.Commission.ToString())
                                                {
                                                    //Validating Airline Commission
                                                    if (!string.IsNullOrEmpty(lstServiceRule[j].ValidatingAirlineList))
                                                    {
                                                        bool result = false;
                                                        for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                        {
                                                            string validatingAirline = string.Empty;

                                                            if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                            {
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                            }
                                                            else
                                                            {
                                                                validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                            }

                                                            if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[j].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                            {
                                                                result = true;
                                                            }
                                                            else
                                                            {
                                                                result = false;
                                                            }
                                                            if (!result)
                                                                break;
                                                        }
                                                        if (result)
                                                        {
                                                            chkCommTPCheckBL = true;
                                                            // Uses the captured passenger-type percentage, not
                                                            // the rule's Percentage field.
                                                            Commission = PrivateFareAirlineCommission + percentage;
                                                            if (isRetain)
                                                                PrivateFareAirlineCommission = PrivateFareAirlineCommission + percentage;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        chkCommTPCheckBL = true;
                                                        // Without a validating list, the PassengerType
                                                        // commission is the captured ADT or CHD percentage,
                                                        // or 0 for any other row.
                                                        Commission = PrivateFareAirlineCommission + percentage;
                                                        if (isRetain)
                                                            PrivateFareAirlineCommission = PrivateFareAirlineCommission + percentage;
                                                    }
                                                }
                                            }//End of PassengerType
                                            #endregion

                                        }
                                        else //if no condition found then apply on PerPax
                                        {
                                            // A rule without an ApplicableType is treated as per
                                            // passenger.
                                            if (lstServiceRule[j].Amount != null)
                                            {
                                                // Mirrors PerPassenger: the Amount per row,
                                                // otherwise Percentage of the ApplyOn base.
                                                price = Convert.ToDecimal(lstServiceRule[j].Amount);
                                            }
                                            else
                                            {
                                                if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                {
                                                    price = objPriceLoop.EquivPrice;
                                                }
                                                else if (applyOn == En_ApplyOn.Cost.ToString())
                                                {
                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                }
                                                else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                {
                                                    price = objPriceLoop.EquivPrice + MarkupFee;
                                                }
                                                else if (applyOn == En_ApplyOn.Net.ToString())
                                                {
                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                }
                                                // Example: 2 percent of a WithMarkup base of 210
                                                // gives 4.20.
                                                price = price * Convert.ToDecimal(lstServiceRule[j].Percentage) / 100;
                                            }

                                            if (lstServiceRule[j].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                            {
                                                GrossServicefee = TotalGrossServicefee + price;
                                                if (isRetain)
                                                    TotalGrossServicefee = TotalGrossServicefee + price;

                                                if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[j].CreatedBy))
                                                {
                                                    User objuser = UsersBL.FetchUserByUserName(lstServiceRule[j].CreatedBy);
                                                    if (objuser != null)
                                                    {
                                                        if (objuser.SubAgencyId == SubAgencyId)
                                                        {
                                                            parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                            if (isRetain)
                                                                TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (lstServiceRule[j].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                            {
                                                MarkupFee = TotalMarkupFee + price;
                                                if (isRetain)
                                                    TotalMarkupFee = TotalMarkupFee + price;
                                            }
                                            else if (lstServiceRule[j].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                            {
                                                if (string.IsNullOrEmpty(lstServiceRule[j].CouponCode))
                                                {
                                                    AutoDiscount = TotalAutoDiscount + price;
                                                    if (isRetain)
                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                }
                                                else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                {
                                                    if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[j].CouponCode))
                                                    {
                                                        AutoDiscount = TotalAutoDiscount + price;
                                                        couponAmount = TotalCouponAmount + price;
                                                        if (isRetain)
                                                        {
                                                            TotalAutoDiscount = TotalAutoDiscount + price;
                                                            TotalCouponAmount = TotalCouponAmount + price;
                                                        }
                                                    }
                                                }
                                                else if (!string.IsNullOrEmpty(lstServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                {
                                                    if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[j].CouponCode))
                                                    {
                                                        AutoDiscount = TotalAutoDiscount + price;
                                                        couponAmount = TotalCouponAmount + price;
                                                        if (isRetain)
                                                        {
                                                            TotalAutoDiscount = TotalAutoDiscount + price;
                                                            TotalCouponAmount = TotalCouponAmount + price;
                                                        }
                                                        lstAirResult[k].isCouponCodeapplied = true;
                                                        lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                    }
                                                }
                                            }
                                            else if (lstServiceRule[j].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                            {
                                                Additionalfee = TotalAdditionalfee + price;
                                                if (isRetain)
                                                    TotalAdditionalfee = TotalAdditionalfee + price;
                                            }
                                            else if (lstServiceRule[j].SFType == En_ServiceFeeType.Commission.ToString())
                                            {
                                                //Validating Airline Commission
                                                if (!string.IsNullOrEmpty(lstServiceRule[j].ValidatingAirlineList))
                                                {
                                                    bool result = false;
                                                    for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                    {
                                                        string validatingAirline = string.Empty;

                                                        if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                        {
                                                            validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                        }
                                                        else
                                                        {
                                                            validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                        }

                                                        if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[j].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                        {
                                                            result = true;
                                                        }
                                                        else
                                                        {
                                                            result = false;
                                                        }
                                                        if (!result)
                                                            break;
                                                    }
                                                    if (result)
                                                    {
                                                        chkCommTPCheckBL = true;
                                                        Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                        if (isRetain)
                                                            PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                    }
                                                }
                                                else
                                                {
                                                    chkCommTPCheckBL = true;
                                                    Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                    if (isRetain)
                                                        PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[j].Percentage);
                                                }
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(lstServiceRule[j].TourCode))
                                        {
                                            // TourCode is reset for each result, so the last
                                            // matching rule with a tour code wins for this result.
                                            TourCode = lstServiceRule[j].TourCode;
                                        }

                                        // Recomputed after every matching rule, so later rules
                                        // that use WithMarkup or Net see it. AdditionalFee is kept
                                        // separate and never enters Servicefee. Example: markup 8,
                                        // gross 15, discount 3 gives 20.
                                        Servicefee = MarkupFee + GrossServicefee - AutoDiscount;
                                        // The sub-agency fee copies the latest
                                        // parentsubagencygrossservicefee, with no markup or
                                        // discount applied to it.
                                        parentsubagencyservicefee = parentsubagencygrossservicefee;
                                    }
                                }
                            }

                            //Add Air Service Max or Min
                            if (currentportal.Air_MinServiceFee > Servicefee)
                            {
                                // A fee below the portal minimum is raised, and the gap goes into
                                // MarkupFee so the parts still add up when the fee is rebuilt at
                                // the end. Example: min 20, fee 12, so MarkupFee grows by 8.
                                MarkupFee = (MarkupFee + (Convert.ToDecimal(currentportal.Air_MinServiceFee) - Servicefee));
                                // Only one of the two limits can act on a row, because the maximum
                                // is checked in the else branch.
                                Servicefee = Convert.ToDecimal(currentportal.Air_MinServiceFee);
                            }
                            else if (currentportal.Air_MaxServiceFee < Servicefee)
                            {
                                // A fee above the portal maximum is capped, and the excess goes
                                // into AutoDiscount. Example: max 50, fee 65, so AutoDiscount
                                // grows by 15.
                                AutoDiscount = (AutoDiscount + (Servicefee - Convert.ToDecimal(currentportal.Air_MaxServiceFee)));
                                Servicefee = Convert.ToDecimal(currentportal.Air_MaxServiceFee);
                            }

                            // The infant reset runs after the min/max clamp, so an infant row ends
                            // with zero fees even when the portal minimum is above zero.
                            if (DisableSFforInfant == 1)
                            {
                                if (objPriceLoop.PaxType == En_PaxType.INF.ToString())
                                {
                                    // Every fee part is cleared. After the rebuild below, the
                                    // row's fee is only its bank charge plus agency fee minus
                                    // manual discount.
                                    Servicefee = 0;
                                    parentsubagencyservicefee = 0;
                                    MarkupFee = 0;
                                    Additionalfee = 0;
                                    GrossServicefee = 0;
                                    parentsubagencygrossservicefee = 0;
                                    AutoDiscount = 0;
                                    couponAmount = 0;
                                }
                            }


                            // Some of these writes are overwritten below: ServiceFee,
                            // OrginalServiceFee and GrossServiceFee are rebuilt, while
                            // ParentSubagencyServiceFee, ParentSubagencyGrossServiceFee and
                            // AdditionalFee stay as set here.
                            objPriceLoop.ServiceFee = Servicefee;
                            objPriceLoop.ParentSubagencyServiceFee = parentsubagencyservicefee;
                            // Overwritten when the fee is rebuilt from its parts further down.
                            objPriceLoop.OrginalServiceFee = objPriceLoop.ServiceFee;
                            // Here GrossServiceFee is only the rules' gross fee. It is copied to
                            // OrginalGrossServiceFee before the bank charge is added to it.
                            objPriceLoop.GrossServiceFee = GrossServicefee;
                            objPriceLoop.ParentSubagencyGrossServiceFee = parentsubagencygrossservicefee;
                            objPriceLoop.AdditionalFee = Additionalfee;

                            //Check For Private Fare Airline
                            bool chkCommPrivateFareAirline = false;
                            // "all" is matched without case; the airline codes below are compared
                            // with case.
                            if (!String.IsNullOrEmpty(TravelPort_DisabledCommissionPrivateFareAirline))
                            {
                                // With "all", TravelPort private-fare rows of every result get
                                // zero commission. Otherwise, one listed carrier among the
                                // segments is enough.
                                if (TravelPort_DisabledCommissionPrivateFareAirline.ToLower() == "all")
                                {
                                    chkCommPrivateFareAirline = true;
                                }
                                else
                                {
                                    // Distinct segment carriers of the whole result, gathered
                                    // again for each row even though they depend only on the
                                    // result.
                                    var getairline = new List<string>();
                                    foreach (var fromTo in lstAirResult[k].AirResultFromTo)
                                    {
                                        foreach (var flight in fromTo.FlightDetails)
                                        {
                                            if (!string.IsNullOrEmpty(flight.AirlineCode) && !getairline.Contains(flight.AirlineCode.ToString()))
                                            {
                                                getairline.Add(flight.AirlineCode);
                                            }
                                        }
                                    }

                                    // Setting codes are compared exactly, so a space after a comma
                                    // stops a match. Example: "AA, BA" gives " BA", which never
                                    // equals "BA".
                                    var strinputairline = TravelPort_DisabledCommissionPrivateFareAirline.Split(',');
                                    for (var i = 0; i < strinputairline.Length; i++)
                                    {
                                        string strairline = strinputairline[i];
                                        // One listed carrier anywhere in the result is enough.
                                        if (getairline.Any(code => code == strairline))
                                        {
                                            chkCommPrivateFareAirline = true;
                                        }
                                    }
                                }
                            }

                            //**********To check pvt fare comm appliabl to ps=GuaranteedUsingAirlinePrivateFare
                            if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPort.ToString() && objPriceLoop.PricingMethod == TalviNex.En_Sabre_TicketPricingMethodCode.GuaranteedUsingAirlinePrivateFare.ToString() && chkCommPrivateFareAirline)
                            {

                                // Commission 0 is written and flagged as added, so this row
                                // reports zero commission even when a commission rule matched.
                                objPriceLoop.Commission = 0;
                                objPriceLoop.IsCommissionAdded = true;
                                // The result-level percentage comes from the first price row that
                                // sets a commission; later rows do not change it.
                                if (!isCommissionApplied)
                                {
                                    // Commission_Percentage 0 is written only if no earlier row of
                                    // this result has set a percentage.
                                    lstAirResult[k].Commission_Percentage = 0;
                                    lstAirResult[k].IsCommissionApplied = true;
                                    isCommissionApplied = true;
                                }


                            }
                            else if (chkCommTPCheckBL)
                            {
                                // Commission here is the percentage built up by the rules. No
                                // amount is derived from it in this method.
                                objPriceLoop.Commission = Commission;
                                objPriceLoop.IsCommissionAdded = true;
                                if (!isCommissionApplied)
                                {
                                    // Example: rows with commission 3 and then 5 leave
                                    // Commission_Percentage at 3, while each row keeps its own
                                    // value.
                                    lstAirResult[k].Commission_Percentage = Commission;
                                    lstAirResult[k].IsCommissionApplied = true;
                                    isCommissionApplied = true;
                                }

                            }
                            objPriceLoop.OrginalGrossServiceFee = objPriceLoop.GrossServiceFee;
                            // The row's markup and discount now include any adjustment made by the
                            // min/max limits.
                            objPriceLoop.MarkupFee = MarkupFee;
                            objPriceLoop.AutoDiscount = AutoDiscount;
                            // Written for every priced row, and 0 when no coupon rule matched.
                            objPriceLoop.CouponAmount = couponAmount;

                            // OrginalGrossServiceFee keeps the rule gross fee before the bank
                            // charge is added.
                            objPriceLoop.GrossServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.OfflinePaxBankCharge;

                            // The final fee is rebuilt from its parts and adds bank charge and
                            // agency fee minus manual discount. The clamped Servicefee set above
                            // is replaced, and the clamp takes effect only through the MarkupFee
                            // and AutoDiscount changes. Example: gross 15, markup 8, bank 2,
                            // agency 0, auto 3, manual 0 gives 22.
                            objPriceLoop.OrginalServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.MarkupFee + objPriceLoop.OfflinePaxBankCharge + objPriceLoop.AgencyFee - objPriceLoop.AutoDiscount - objPriceLoop.ManualDiscount;
                            objPriceLoop.ServiceFee = objPriceLoop.OrginalServiceFee;


                            // Other details
                            objPriceLoop.TotalPrice = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + objPriceLoop.ServiceFee;
                            // NetPrice covers every passenger on this row.
                            objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);

                            // With rounding on, the fee is rebuilt once more around a rounded
                            // NetPrice. With rounding off, the values above are final apart from
                            // VAT.
                            if (Currency_RoundOffDecimalDigit_IsActive == 1)
                            {
                                //*********This block is added to Round Off  NetPrice and Adjust it to ServiceFee
                                //*********This is optional if RuleFeature require it

                                try
                                {
                                    // The adjustment keeps its sign, so rounding down lowers
                                    // MarkupFee. Example: NetPrice 101.30 rounded to 101 gives
                                    // -0.30 markup.
                                    decimal roundOffTotal = CommonBL.RoundOffTotalByDecimalPlace(objPriceLoop.NetPrice) - objPriceLoop.NetPrice;
                                    objPriceLoop.OrginalGrossServiceFee = objPriceLoop.GrossServiceFee;
                                    // This starts from the local MarkupFee, not
                                    // objPriceLoop.MarkupFee, so the round-off is added once even
                                    // though the fee is rebuilt.
                                    objPriceLoop.MarkupFee = MarkupFee + roundOffTotal;
                                    // AutoDiscount is restored from the local value, which already
                                    // holds any excess moved in by the maximum limit.
                                    objPriceLoop.AutoDiscount = AutoDiscount;
                                    objPriceLoop.GrossServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.OfflinePaxBankCharge;
                                    objPriceLoop.OrginalServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.MarkupFee + objPriceLoop.OfflinePaxBankCharge + objPriceLoop.AgencyFee - objPriceLoop.AutoDiscount - objPriceLoop.ManualDiscount;
                                    objPriceLoop.ServiceFee = objPriceLoop.OrginalServiceFee;
                                    // Other details
                                    objPriceLoop.TotalPrice = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + objPriceLoop.ServiceFee;
                                    // NetPrice is recomputed from the adjusted fee. Any exception
                                    // inside this block is swallowed, and the values set above
                                    // stay in place.
                                    objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);
                                }
                                catch { }
                            }


                            //Apply VAT
                            if (vatdetail.IsVatActive && supplierForVAT != null && supplierForVAT.Contains(lstAirResult[k].Supplier))
                            {
                                // VATRate and VATCode are written for every row of a listed
                                // supplier, even when VatRate is 0 and no tax split ran.
                                objPriceLoop.VATRate = vatdetail.VatRate;
                                objPriceLoop.VATCode = vatdetail.VatCode;
                                // OutputVATLoop is reset for each row and changes only for rows
                                // with a non-zero K7, so a row without K7 reports 0.
                                objPriceLoop.InputVAT = OutputVATLoop;
                                // VAT is charged only on the part above VATNotApplicable. Example:
                                // TotalPrice 150, not applicable 70, rate 20 gives VATAmount
                                // 16.00.
                                objPriceLoop.VATAmount = Math.Round(((objPriceLoop.TotalPrice - objPriceLoop.VATNotApplicable) * objPriceLoop.VATRate / 100), 2);
                                // TotalPrice and NetPrice now include VAT, while ServiceFee does
                                // not.
                                objPriceLoop.TotalPrice = objPriceLoop.TotalPrice + objPriceLoop.VATAmount;
                                objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);
                            }

                            // Totals include only rows that passed the key filter. ServiceFee here
                            // is after rounding, and VAT is not part of it.
                            TotalServiceFee = TotalServiceFee + (objPriceLoop.ServiceFee * objPriceLoop.PaxQty);
                            // Parent sub-agency fees are summed per passenger, like the service
                            // fee.
                            TotalParentSubagencyServicefee = TotalParentSubagencyServicefee + (objPriceLoop.ParentSubagencyServiceFee * objPriceLoop.PaxQty);
                            // NetPrice is already per row and rounded, so it is added without
                            // multiplying.
                            TotalNetPrice = TotalNetPrice + (objPriceLoop.NetPrice);
                            // AutoDiscount includes any excess from the maximum limit, so
                            // NetDiscount reflects it too.
                            TotalNetDiscount = TotalNetDiscount + (objPriceLoop.AutoDiscount * objPriceLoop.PaxQty);
                            TotalNetCouponAmount = TotalNetCouponAmount + (objPriceLoop.CouponAmount * objPriceLoop.PaxQty);
                            // Counts only priced rows, unlike PaxCount, which counts every row.
                            PaxQty = PaxQty + objPriceLoop.PaxQty;
                        }
                    }
                }
                //Assign Service Fee Value

                lstAirResult[k].NetPrice = TotalNetPrice;
                // These overwrite the result's totals on every call, including results whose rows
                // were all skipped.
                lstAirResult[k].NetDiscount = TotalNetDiscount;
                lstAirResult[k].ServiceFee = TotalServiceFee;
                lstAirResult[k].ParentSubagencyServiceFee = TotalParentSubagencyServicefee;
                // Empty when no matched main-row rule carried a tour code.
                lstAirResult[k].TourCode = TourCode;
                lstAirResult[k].CouponAmount = TotalNetCouponAmount;

                // PaxQty counts only priced rows, so skipped rows lower neither the total nor the
                // passenger count.
                if (PaxQty > 0)
                    lstAirResult[k].AvgPrice = Convert.ToDecimal(Convert.ToDecimal(lstAirResult[k].NetPrice / PaxQty));
                else
                    lstAirResult[k].AvgPrice = 0;

                //*******************Apply Bundle Fare Service Fee
                bool isBundelFare = ZentaVik.CommonFunctions.IsBundelFare(lstAirResult[k]);
                // Used to split bundle amounts and percentages over the directions of non-NDC
                // results.
                int TotalTrip = lstAirResult[k].AirResultFromTo.Count();
                // Bundles go through the same tax split, rule filters, min/max limits, rebuild,
                // rounding and VAT as the main rows. The differences are noted where they occur.
                if (lstAirResult[k].BundleFareDetailsList != null && lstAirResult[k].BundleFareDetailsList.Count() > 0)
                {
                    // Each bundle is totalled on its own and written back to its BundleFareDetails
                    // entry.
                    for (int j = 0; j < lstAirResult[k].BundleFareDetailsList.Count(); j++)
                    {
                        // These totals restart for each bundle, but PaxQty keeps the value counted
                        // for the main fares.
                        TotalNetPrice = 0;
                        TotalServiceFee = 0;
                        TotalParentSubagencyServicefee = 0;
                        TotalNetDiscount = 0;
                        TotalNetCouponAmount = 0;
                        if (lstAirResult[k].BundleFareDetailsList[j].PriceInfo != null)
                        {

                            // Bundle rows are changed in place, like the main rows.
                            foreach (var objPriceLoop in lstAirResult[k].BundleFareDetailsList[j].PriceInfo)
                            {
                                // The bundle counterpart of chkCommTPCheckBL, true once a
                                // Commission rule matches this bundle row.
                                bool IsAllowComm = false;
                                OutputVATLoop = 0;
                                // Bundle rows are skipped when TP_PriceInfoKEY starts with AE or
                                // PQR, as for the main fares, and TP_FFkey is not checked for any
                                // supplier.
                                if ((objPriceLoop.TP_PriceInfoKEY == null) || (!(objPriceLoop.TP_PriceInfoKEY.StartsWith("AE")) && !(objPriceLoop.TP_PriceInfoKEY.StartsWith("PQR"))))
                                {


                                    //**********************ProcessTax************************************
                                    if (vatdetail.IsVatActive && supplierForVAT != null && vatdetail.VatRate > 0 && supplierForVAT.Contains(lstAirResult[k].Supplier))
                                    {

                                        // Same K7 split as the main rows, applied to the bundle
                                        // row's own fare and tax.
                                        if (objPriceLoop.K7 != 0)
                                        {
                                            TaxVal = Math.Round((objPriceLoop.EquivPrice + ((objPriceLoop.SupplierTaxFee > 0) ? objPriceLoop.SupplierTaxFee : objPriceLoop.TaxFee)), 2);
                                            if (TaxVal > 0)
                                            {
                                                // Same split as in the main loop. Example: 100 fare,
                                                // 30 tax, K7 10, rate 20 gives 70 outside VAT.
                                                objPriceLoop.VATNotApplicable = Math.Round((TaxVal - (objPriceLoop.K7 * 100 / vatdetail.VatRate)) - objPriceLoop.K7, 2);
                                                OutputVATLoop = objPriceLoop.K7;
                                                if (!(objPriceLoop.SupplierTaxFee > 0))
                                                {
                                                    objPriceLoop.SupplierTaxFee = objPriceLoop.TaxFee;
                                                }
                                                objPriceLoop.TaxFee = (Math.Round((objPriceLoop.SupplierTaxFee - (
                                                    OutputVATLoop
                                                    )), 2));

                                            }

                                        }
                                        // Same as the main loop: a negative tax is moved into
                                        // EquivPrice and TaxFee becomes 0.
                                        if (objPriceLoop.TaxFee < 0)
                                        {
                                            objPriceLoop.EquivPrice = Math.Round((objPriceLoop.EquivPrice + objPriceLoop.TaxFee), 2);
                                            objPriceLoop.TaxFee = 0;
                                        }
                                    }
                                    //*************************************************************
                                    decimal Servicefee = 0, GrossServicefee = 0, Additionalfee = 0, Commission = 0, MarkupFee = 0, AutoDiscount = 0;
                                    decimal parentsubagencygrossservicefee = 0;
                                    decimal couponAmount = 0;
                                    // The retained totals restart for each bundle row, as they do
                                    // for each main row.
                                    decimal TotalGrossServicefee = 0, TotalMarkupFee = 0, TotalAutoDiscount = 0, TotalCouponAmount = 0, TotalAdditionalfee = 0, TotalSubagencyGrossservicefee = 0, PrivateFareAirlineCommission = 0;



                                    // Unlike the main fares, bundle rows do not exclude passenger
                                    // types before matching rules.
                                    if (lstServiceRule != null)
                                    {
                                        // The same rule list is applied in the same order, so rule
                                        // order has the same effects here.
                                        for (int jServiceCnt = 0; jServiceCnt < lstServiceRule.Count; jServiceCnt++)
                                        {
                                            // Resell results skip every rule for their bundles
                                            // too.
                                            if (lstAirResult[k].IsDisableSFInResellFlight == true)//Do not apply SF in Resell
                                            {
                                                continue;
                                            }
                                            // Multi Supplier Changes
                                            if (lstServiceRule[jServiceCnt].MultiSupplierId != null && lstServiceRule[jServiceCnt].MultiSupplierId > 0 && lstAirResult[k].MultiSupplierId != lstServiceRule[jServiceCnt].MultiSupplierId)
                                            {
                                                continue;
                                            }
                                            // Same PCC order as the main rows: the bundle row's
                                            // PCC first, then the result's PseudoCityCode.
                                            if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].PCC))
                                            {  // Multi PCC changes
                                                if (!string.IsNullOrEmpty(objPriceLoop.PCC))
                                                {
                                                    if (objPriceLoop.PCC.ToUpper() != lstServiceRule[jServiceCnt].PCC.ToUpper())
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else if (string.IsNullOrEmpty(lstAirResult[k].PseudoCityCode) || (!string.IsNullOrEmpty(lstAirResult[k].PseudoCityCode) && lstAirResult[k].PseudoCityCode.ToUpper() != lstServiceRule[jServiceCnt].PCC.ToUpper()))
                                                {
                                                    continue;
                                                }
                                            }


                                            if (lstServiceRule[jServiceCnt].AirlineCodeList != null)
                                            {
                                                // The airline comes from the main result's first
                                                // direction, not from the bundle.
                                                string airline = lstAirResult[k].AirResultFromTo.Select(c => c.AirlineCode).FirstOrDefault();
                                                if (lstServiceRule[jServiceCnt].Supplier != null && lstServiceRule[jServiceCnt].Supplier == lstAirResult[k].Supplier && lstServiceRule[jServiceCnt].AirlineCodeList != null
                                                    && lstServiceRule[jServiceCnt].AirlineCodeList.Contains(airline)) //Now Supplier and Airline Both Match
                                                {
                                                    if (airline.Contains(","))
                                                    {
                                                        string[] _lstairLineCode = airline.Split(',');
                                                        string[] saveresultrule = lstServiceRule[jServiceCnt].AirlineCodeList.Split(',').Where(x => _lstairLineCode.Contains(x)).ToArray();

                                                        if (lstServiceRule[jServiceCnt].AirlineCodeList != null && saveresultrule.Count() == 0)
                                                            continue;
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].AirlineCodeList != null && !lstServiceRule[jServiceCnt].AirlineCodeList.Contains(airline))
                                                    {
                                                        continue;
                                                    }
                                                    if (lstServiceRule[jServiceCnt].IsDealcode == true && lstAirResult[k].DealCode == null)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    if (airline.Contains(","))
                                                    {
                                                        string[] _lstairLineCode = airline.Split(',');
                                                        string[] saveresultrule = lstServiceRule[jServiceCnt].AirlineCodeList.Split(',').Where(x => _lstairLineCode.Contains(x)).ToArray();

                                                        if (lstServiceRule[jServiceCnt].AirlineCodeList != null && saveresultrule.Count() == 0)
                                                            continue;
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].AirlineCodeList != null && !lstServiceRule[jServiceCnt].AirlineCodeList.Contains(airline))
                                                    {
                                                        continue;
                                                    }
                                                    if (lstServiceRule[jServiceCnt].IsDealcode == true && lstAirResult[k].DealCode == null)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }

                                            // flightclass is the same per-result string that the
                                            // main rows filled, so bundle tests also see the
                                            // classes gathered there.
                                            if (lstServiceRule[jServiceCnt].FareClassList != null)
                                            {
                                                foreach (var item in lstAirResult[k].AirResultFromTo)
                                                {
                                                    foreach (var item1 in item.FlightDetails)
                                                    {
                                                        if (item1.FlightClass != null && item1.FlightClass != "")
                                                        {
                                                            flightclass = flightclass + item1.FlightClass.Split('(').FirstOrDefault().Trim().ToLower() + ",";

                                                        }

                                                    }
                                                }
                                                string[] aftrsplitresbookdesigcode = flightclass.TrimEnd(',').Split(',');
                                                string[] fclassrule = lstServiceRule[jServiceCnt].FareClassList.ToLower().Split(',');
                                                if (aftrsplitresbookdesigcode.ToArray().Where(x => fclassrule.Contains(x)).ToArray().Count() == 0)
                                                {
                                                    continue;
                                                }
                                            }

                                            if (lstServiceRule[jServiceCnt].FareBasisCode != null)
                                            {
                                                if (lstServiceRule[jServiceCnt].Supplier != null && lstServiceRule[jServiceCnt].Supplier == lstAirResult[k].Supplier)
                                                {
                                                    // The fare basis list comes from the main result's
                                                    // flights, with the bundle row's own FareBasisCode
                                                    // taking precedence where it is set.
                                                    fareBaseCitycodeLoop = "";
                                                    string FareBasisCode = "";
                                                    foreach (var item in lstAirResult[k].AirResultFromTo)
                                                    {
                                                        foreach (var item1 in item.FlightDetails)
                                                        {
                                                            FareBasisCode = item1.FareBasisCode;

                                                            //*************TO match Service rule with actual FareBasic code**********
                                                            string FareBasisCodeDrived = "";
                                                            if (lstServiceRule[jServiceCnt].FareBasisCode != null)
                                                            {
                                                                // This continue moves to the next flight and never
                                                                // skips the service rule. A mismatch here only keeps
                                                                // that flight's code out of fareBaseCitycodeLoop.
                                                                if (objPriceLoop.FareBasisCode == null && item1.FareBasisCode == null)
                                                                {
                                                                    continue;
                                                                }
                                                                else if (objPriceLoop.FareBasisCode != null)
                                                                {
                                                                    FareBasisCodeDrived = objPriceLoop.FareBasisCode.ToLower();
                                                                    if (objPriceLoop.FareBasisCode.Contains("/"))
                                                                    {
                                                                        int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                        FareBasisCodeDrived = objPriceLoop.FareBasisCode.Substring(0, index).ToLower();
                                                                    }
                                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                        continue;
                                                                }
                                                                else if (item1.FareBasisCode != null)
                                                                {
                                                                    FareBasisCodeDrived = item1.FareBasisCode.ToLower();
                                                                    if (item1.FareBasisCode.Contains("/"))
                                                                    {
                                                                        int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                        FareBasisCodeDrived = item1.FareBasisCode.Substring(0, index).ToLower();
                                                                    }
                                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                        continue;
                                                                }
                                                            }

                                                            if (!string.IsNullOrEmpty(FareBasisCode))
                                                            {

                                                                int infantIndex = FareBasisCode.LastIndexOf("IN");
                                                                int childIndex = FareBasisCode.LastIndexOf("CH");
                                                                int slashIndex = FareBasisCode.LastIndexOf("/");

                                                                // Fare Based on City code
                                                                if (childIndex > 0)
                                                                {
                                                                    if (slashIndex > 0 && slashIndex < childIndex)
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                    }
                                                                    else
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, childIndex);
                                                                    }

                                                                }
                                                                else if (infantIndex > 0)
                                                                {
                                                                    if (slashIndex > 0 && slashIndex < infantIndex)
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                    }
                                                                    else
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, infantIndex);
                                                                    }
                                                                    //Here club infant fare to adult fare
                                                                    if (DisableSFforInfant == 1)
                                                                    {
                                                                        // Setting the infant option clears the list here
                                                                        // exactly as it does for main rows.
                                                                        fareBaseCitycodeLoop = "";
                                                                    }

                                                                }
                                                                else if (slashIndex > 0)
                                                                {
                                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                }
                                                                else
                                                                {
                                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode;
                                                                }

                                                            }
                                                        }
                                                    }

                                                    if (objPriceLoop.FareBasisCode == null)
                                                    {
                                                        lstAirResult[k].AirResultFromTo.ToList().ForEach(objfromTo => objfromTo.FlightDetails.ForEach(objFlight => fareBaseCitycodeLoop += (objFlight.FareBasisCode != null) ? "," + (objFlight.FareBasisCode.Contains("/") ? objFlight.FareBasisCode.Substring(0, objFlight.FareBasisCode.LastIndexOf("/")) : objFlight.FareBasisCode) : ""));
                                                    }
                                                    else
                                                    {
                                                        if (objPriceLoop.FareBasisCode.Contains("/"))
                                                        {

                                                            fareBaseCitycodeLoop = objPriceLoop.FareBasisCode.Substring(0, objPriceLoop.FareBasisCode.LastIndexOf("/"));
                                                        }
                                                    }

                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop.TrimStart(',');
                                                    string FareBasisString = "";
                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.Substring(0, 1) == "*")
                                                    {
                                                        FareBasisString = lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Substring(1);
                                                        if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.EndsWith(FareBasisString)))
                                                        {
                                                            continue;
                                                        }

                                                    }
                                                    else if (lstServiceRule[jServiceCnt].FareBasisCode.Substring((lstServiceRule[jServiceCnt].FareBasisCode.Length - 1), 1) == "*")
                                                    {
                                                        FareBasisString = lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Substring(0, (lstServiceRule[jServiceCnt].FareBasisCode.Length - 1));

                                                        if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.StartsWith(FareBasisString)))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].FareBasisCode != null && lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Split(',').Intersect(fareBaseCitycodeLoop.ToLower().Split(',')).ToArray().Length == 0)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    fareBaseCitycodeLoop = "";
                                                    string FareBasisCode = "";
                                                    foreach (var item in lstAirResult[k].AirResultFromTo)
                                                    {
                                                        foreach (var item1 in item.FlightDetails)
                                                        {
                                                            FareBasisCode = item1.FareBasisCode;

                                                            //*************TO match Service rule with actual FareBasic code**********

                                                            string FareBasisCodeDrived = "";
                                                            if (lstServiceRule[jServiceCnt].FareBasisCode != null)
                                                            {
                                                                // This continue acts on the flight loop, not the
                                                                // rule loop. A mismatched code only leaves that
                                                                // flight out of the list tested below.
                                                                if (objPriceLoop.FareBasisCode == null && item1.FareBasisCode == null)
                                                                {
                                                                    continue;
                                                                }
                                                                else if (objPriceLoop.FareBasisCode != null)
                                                                {
                                                                    FareBasisCodeDrived = objPriceLoop.FareBasisCode.ToLower();
                                                                    if (objPriceLoop.FareBasisCode.Contains("/"))
                                                                    {
                                                                        int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                        FareBasisCodeDrived = objPriceLoop.FareBasisCode.Substring(0, index).ToLower();
                                                                    }
                                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                        continue;
                                                                }
                                                                else if (item1.FareBasisCode != null)
                                                                {
                                                                    FareBasisCodeDrived = item1.FareBasisCode.ToLower();
                                                                    if (item1.FareBasisCode.Contains("/"))
                                                                    {
                                                                        int index = FareBasisCodeDrived.LastIndexOf("/");
                                                                        FareBasisCodeDrived = item1.FareBasisCode.Substring(0, index).ToLower();
                                                                    }
                                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.ToLower() != FareBasisCodeDrived)
                                                                        continue;
                                                                }
                                                            }

                                                            if (!string.IsNullOrEmpty(FareBasisCode))
                                                            {

                                                                int infantIndex = FareBasisCode.LastIndexOf("IN");
                                                                int childIndex = FareBasisCode.LastIndexOf("CH");
                                                                int slashIndex = FareBasisCode.LastIndexOf("/");

                                                                // Fare Based on City code
                                                                if (childIndex > 0)
                                                                {
                                                                    if (slashIndex > 0 && slashIndex < childIndex)
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                    }
                                                                    else
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, childIndex);
                                                                    }

                                                                }
                                                                else if (infantIndex > 0)
                                                                {
                                                                    if (slashIndex > 0 && slashIndex < infantIndex)
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                    }
                                                                    else
                                                                    {
                                                                        fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, infantIndex);
                                                                    }
                                                                    //Here club infant fare to adult fare
                                                                    if (DisableSFforInfant == 1)
                                                                    {
                                                                        fareBaseCitycodeLoop = "";
                                                                    }

                                                                }
                                                                else if (slashIndex > 0)
                                                                {
                                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode.Substring(0, slashIndex);
                                                                }
                                                                else
                                                                {
                                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop + "," + FareBasisCode;
                                                                }

                                                            }
                                                        }
                                                    }

                                                    if (objPriceLoop.FareBasisCode == null)
                                                    {
                                                        lstAirResult[k].AirResultFromTo.ToList().ForEach(objfromTo => objfromTo.FlightDetails.ForEach(objFlight => fareBaseCitycodeLoop += (objFlight.FareBasisCode != null) ? "," + (objFlight.FareBasisCode.Contains("/") ? objFlight.FareBasisCode.Substring(0, objFlight.FareBasisCode.LastIndexOf("/")) : objFlight.FareBasisCode) : ""));
                                                    }
                                                    else
                                                    {
                                                        if (objPriceLoop.FareBasisCode.Contains("/"))
                                                        {

                                                            fareBaseCitycodeLoop = objPriceLoop.FareBasisCode.Substring(0, objPriceLoop.FareBasisCode.LastIndexOf("/"));
                                                        }
                                                    }

                                                    fareBaseCitycodeLoop = fareBaseCitycodeLoop.TrimStart(',');
                                                    string FareBasisString = "";
                                                    if (lstServiceRule[jServiceCnt].FareBasisCode.Substring(0, 1) == "*")
                                                    {
                                                        FareBasisString = lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Substring(1);

                                                        if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.EndsWith(FareBasisString)))
                                                        {
                                                            continue;
                                                        }

                                                    }
                                                    else if (lstServiceRule[jServiceCnt].FareBasisCode.Substring((lstServiceRule[jServiceCnt].FareBasisCode.Length - 1), 1) == "*")
                                                    {
                                                        FareBasisString = lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Substring(0, (lstServiceRule[jServiceCnt].FareBasisCode.Length - 1));

                                                        if (!fareBaseCitycodeLoop.ToLower().Split(',').ToList().Any(x => x.StartsWith(FareBasisString)))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].FareBasisCode != null && lstServiceRule[jServiceCnt].FareBasisCode.ToLower().Split(',').Intersect(fareBaseCitycodeLoop.ToLower().Split(',')).ToArray().Length == 0)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }

                                            // A rule naming a different supplier skips the
                                            // remaining tests and adds nothing for this bundle
                                            // row.
                                            if (lstServiceRule[jServiceCnt].Supplier == null || (lstServiceRule[jServiceCnt].Supplier != null && lstServiceRule[jServiceCnt].Supplier == lstAirResult[k].Supplier))
                                            {
                                                //#region==========RBD Code++Write/Apply Validation
                                                if (lstServiceRule[jServiceCnt].RBD_Code != null)
                                                {
                                                    //*********TO Match the Service Rule:RBD Code with actual reservation booking code
                                                    foreach (var item in lstAirResult[k].AirResultFromTo)
                                                    {
                                                        foreach (var item1 in item.FlightDetails)
                                                        {
                                                            if (item1.ResBookDesigCode != null && item1.ResBookDesigCode != "")
                                                            {
                                                                resbookdesigcode = resbookdesigcode + item1.ResBookDesigCode.Trim() + ",";

                                                            }

                                                        }
                                                    }
                                                    // resbookdesigcode continues from the main rows, so
                                                    // booking codes already gathered for this result are
                                                    // reused.
                                                    string[] aftrsplitresbookdesigcode = resbookdesigcode.Remove(resbookdesigcode.Length - 1).Split(',');
                                                    string[] rcoderule = lstServiceRule[jServiceCnt].RBD_Code.Split(',');
                                                    if (aftrsplitresbookdesigcode.ToArray().Where(x => rcoderule.Contains(x)).ToArray().Count() == 0)
                                                    {
                                                        continue;
                                                    }
                                                }

                                                //#region==========Deal Code++Write/Apply Validation 
                                                if (lstServiceRule[jServiceCnt].Deal_Code != null)
                                                {
                                                    bool CheckDealCode = false;
                                                    if (String.IsNullOrEmpty(lstAirResult[k].DealCode))
                                                    {
                                                        continue;
                                                    }
                                                    string[] Ruledealcode = lstServiceRule[jServiceCnt].Deal_Code.ToUpper().Split(',');
                                                    string[] xmldealcode = lstAirResult[k].DealCode.ToUpper().Split(',');
                                                    foreach (string ruledc in Ruledealcode)
                                                    {
                                                        foreach (string resultdc in xmldealcode)
                                                        {
                                                            if (resultdc == ruledc)
                                                            {
                                                                CheckDealCode = true;
                                                            }
                                                        }
                                                    }
                                                    if (!(CheckDealCode))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                //#region==========Booking Days++Write/Apply Validation 
                                                if (lstServiceRule[jServiceCnt].BookFromDays != null && lstServiceRule[jServiceCnt].BookToDays != null)
                                                {
                                                    // Bundles use the same DepartureDays as the main
                                                    // rows.
                                                    if (!(DepartureDays > lstServiceRule[jServiceCnt].BookFromDays && DepartureDays < lstServiceRule[jServiceCnt].BookToDays))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                //#region==========Pricingtype++Write/Apply Validation 
                                                if (lstServiceRule[jServiceCnt].PricingType != null)
                                                {
                                                    if (lstServiceRule[jServiceCnt].PricingType != null && lstServiceRule[jServiceCnt].Supplier == lstAirResult[k].Supplier)
                                                    {
                                                        foreach (var item in lstAirResult[k].AirResultFromTo)
                                                        {
                                                            if (item.DealCodeType != null && item.DealCodeType != "")
                                                            {
                                                                deltype = deltype + item.DealCodeType + ",";

                                                            }

                                                        }
                                                        // Types are compared exactly and with case, as for
                                                        // the main rows.
                                                        string[] DeType = deltype.TrimEnd(',').Split(',');
                                                        string[] PricingTypesrule = lstServiceRule[jServiceCnt].PricingType.Split(',');
                                                        if (DeType.ToArray().Where(x => PricingTypesrule.Contains(x)).ToArray().Count() == 0)
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                }

                                                //#region VIA

                                                if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ViaCountryCode) || !string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ViaCityCode))
                                                {
                                                    // Same connection test as the main rows, run on the
                                                    // main result's flights.
                                                    bool isCountryMatched = false;

                                                    if (lstAirResult[k].AirResultFromTo.Any(x => x.FlightDetails.Count > 1))
                                                    {
                                                        foreach (TalviNex.SabreWebservices.AirResultFromTo fromToobj in lstAirResult[k].AirResultFromTo)
                                                        {

                                                            for (int i = 0; i < fromToobj.FlightDetails.Count(); i++)
                                                            {
                                                                TalviNex.SabreWebservices.FlightDetails ArrFlightDetails = fromToobj.FlightDetails[i];
                                                                if ((i + 1) < fromToobj.FlightDetails.Count())
                                                                {
                                                                    TalviNex.SabreWebservices.FlightDetails DeptFlightDetails = fromToobj.FlightDetails[i + 1];

                                                                    if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ViaCountryCode) && lstServiceRule[jServiceCnt].ViaCountryCode.Replace("$", "").Split(',').Any(c => c == ArrFlightDetails.ArrivalCountryCode) && lstServiceRule[jServiceCnt].ViaCountryCode.Replace("$", "").Split(',').Any(c => c == DeptFlightDetails.DepartureCountryCode))
                                                                    {
                                                                        if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ViaCityCode))
                                                                        {
                                                                            if (lstServiceRule[jServiceCnt].ViaCityCode.Replace("$", "").Split(',').Any(c => c == ArrFlightDetails.ArrivalCityCode) && lstServiceRule[jServiceCnt].ViaCityCode.Replace("$", "").Split(',').Any(c => c == DeptFlightDetails.DepartureCityCode))
                                                                            {
                                                                                isCountryMatched = true;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            isCountryMatched = true;
                                                                        }
                                                                    }
                                                                }
                                                                if (isCountryMatched)
                                                                    break;


                                                            }

                                                            if (isCountryMatched) break;
                                                        }
                                                    }

                                                    if (!isCountryMatched)
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Bundle rows skip the A2A manual template check
                                                // that main rows apply before this point.
                                                bool isRetain = lstServiceRule[jServiceCnt].IsRetain ?? false;
                                                string applyOn = lstServiceRule[jServiceCnt].ApplyOn;
                                                string slabApplyOn = lstServiceRule[jServiceCnt].SlabApplyOn;

                                                decimal price = objPriceLoop.EquivPrice;

                                                decimal amountForSlabCondition = 0;
                                                if (slabApplyOn == En_SFApplyOnSlabCheck.BaseFare.ToString())
                                                {
                                                    amountForSlabCondition = objPriceLoop.EquivPrice;
                                                }
                                                else if (slabApplyOn == En_SFApplyOnSlabCheck.Cost.ToString())
                                                {
                                                    amountForSlabCondition = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                }
                                                else if (slabApplyOn == En_SFApplyOnSlabCheck.WithMarkup.ToString())
                                                {
                                                    amountForSlabCondition = objPriceLoop.EquivPrice + MarkupFee;
                                                }
                                                else if (slabApplyOn == En_SFApplyOnSlabCheck.Net.ToString())
                                                {
                                                    amountForSlabCondition = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                }

                                                if (slabApplyOn != null)
                                                {
                                                    if (lstServiceRule[jServiceCnt].FromAmount != null && lstServiceRule[jServiceCnt].FromAmount != 0 && lstServiceRule[jServiceCnt].FromAmount > amountForSlabCondition) //From amount
                                                    {
                                                        continue;
                                                    }
                                                    if (lstServiceRule[jServiceCnt].ToAmount != null && lstServiceRule[jServiceCnt].ToAmount != 0 && lstServiceRule[jServiceCnt].ToAmount < amountForSlabCondition) //To amount
                                                    {
                                                        continue;
                                                    }
                                                }




                                                if (lstServiceRule[jServiceCnt].ApplicableType != null)
                                                {
                                                    #region================On PassengerWise
                                                    if (lstServiceRule[jServiceCnt].ApplicableType == En_ServiceFeeApplicable.PerPassenger.ToString())///1 On PassengerWise
                                                    {

                                                        // Bundle amounts differ from the main rows: for a
                                                        // bundle fare on a non-NDC supplier they are divided
                                                        // by TotalTrip.
                                                        if (lstServiceRule[jServiceCnt].Amount != null)
                                                        {
                                                            // For NDC suppliers the bundle amount is taken
                                                            // whole; for others it is spread over the trips.
                                                            // Example: 30 over 2 directions gives 15.
                                                            if (isBundelFare)
                                                            {
                                                                if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                {
                                                                    price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                                }
                                                                else
                                                                {
                                                                    // TotalTrip must be above 0 here, because decimal
                                                                    // division by zero throws.
                                                                    price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount) / TotalTrip);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                            {
                                                                price = objPriceLoop.EquivPrice;
                                                            }
                                                            else if (applyOn == En_ApplyOn.Cost.ToString())
                                                            {
                                                                price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                            }
                                                            else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                            {
                                                                price = objPriceLoop.EquivPrice + MarkupFee;
                                                            }
                                                            else if (applyOn == En_ApplyOn.Net.ToString())
                                                            {
                                                                price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                            }
                                                            // The split for non-NDC bundle fares applies to the
                                                            // percentage, and the base itself is unchanged.
                                                            if (isBundelFare)
                                                            {
                                                                if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                {
                                                                    price = price * Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage) / 100;
                                                                }
                                                                else
                                                                {
                                                                    // The percentage is split over the trips. Example:
                                                                    // 10% on 200 with 2 trips gives 10.
                                                                    price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage) / TotalTrip)) / 100;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Example: 10 percent of a base fare of 200 gives 20
                                                                // when no trip split applies.
                                                                price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage))) / 100;
                                                            }
                                                        }

                                                        if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                        {
                                                            GrossServicefee = TotalGrossServicefee + price;
                                                            if (isRetain)
                                                                TotalGrossServicefee = TotalGrossServicefee + price;
                                                            if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CreatedBy))
                                                            {
                                                                User objuser = UsersBL.FetchUserByUserName(lstServiceRule[jServiceCnt].CreatedBy);
                                                                if (objuser != null)
                                                                {
                                                                    if (objuser.SubAgencyId == SubAgencyId)
                                                                    {
                                                                        parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                        if (isRetain)
                                                                            TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                        {
                                                            MarkupFee = TotalMarkupFee + price;
                                                            if (isRetain)
                                                                TotalMarkupFee = TotalMarkupFee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                        {
                                                            if (string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode))
                                                            {
                                                                AutoDiscount = TotalAutoDiscount + price;
                                                                if (isRetain)
                                                                    TotalAutoDiscount = TotalAutoDiscount + price;
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                            {
                                                                if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                }
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                            {
                                                                if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                    lstAirResult[k].isCouponCodeapplied = true;
                                                                    lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                                }
                                                            }
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                        {
                                                            Additionalfee = TotalAdditionalfee + price;
                                                            if (isRetain)
                                                                TotalAdditionalfee = TotalAdditionalfee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.Commission.ToString())
                                                        {
                                                            //Validating Airline Commission
                                                            if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ValidatingAirlineList))
                                                            {
                                                                bool result = false;
                                                                for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                                {
                                                                    string validatingAirline = string.Empty;

                                                                    if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                                    }
                                                                    else
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[jServiceCnt].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                                    {
                                                                        result = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        result = false;
                                                                    }
                                                                    if (!result)
                                                                        break;
                                                                }
                                                                if (result)
                                                                {
                                                                    IsAllowComm = true;
                                                                    Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                    if (isRetain)
                                                                        PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                IsAllowComm = true;
                                                                Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                if (isRetain)
                                                                    PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                            }
                                                        }
                                                    }//End of PerPassenger
                                                    #endregion

                                                    #region================On Fixed
                                                    else if (lstServiceRule[jServiceCnt].ApplicableType == En_ServiceFeeApplicable.Fixed.ToString()) //2 According to Fixed Price
                                                    {

                                                        // Fixed bundle amounts are split per trip for
                                                        // non-NDC bundle fares, then per passenger below.
                                                        if (lstServiceRule[jServiceCnt].Amount != null)
                                                        {
                                                            if (isBundelFare)
                                                            {
                                                                if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                {
                                                                    price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                                }
                                                                else
                                                                {
                                                                    price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount) / TotalTrip);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                            }

                                                            // The bundle amount is first split per trip
                                                            // (non-NDC) and then per passenger. Example: 120
                                                            // over 2 trips and 3 passengers gives 20. PaxCount
                                                            // must be above 0, since decimal division by zero
                                                            // throws.
                                                            price /= PaxCount;
                                                        }
                                                        else
                                                        {
                                                            // As in the main rows, a Fixed rule without an
                                                            // Amount adds 0.
                                                            price = 0;
                                                        }

                                                        if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                        {
                                                            GrossServicefee = TotalGrossServicefee + price;
                                                            if (isRetain)
                                                                TotalGrossServicefee = TotalGrossServicefee + price;
                                                            if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CreatedBy))
                                                            {
                                                                User objuser = UsersBL.FetchUserByUserName(lstServiceRule[jServiceCnt].CreatedBy);
                                                                if (objuser != null)
                                                                {
                                                                    if (objuser.SubAgencyId == SubAgencyId)
                                                                    {
                                                                        parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                        if (isRetain)
                                                                            TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                        {
                                                            MarkupFee = TotalMarkupFee + price;
                                                            if (isRetain)
                                                                TotalMarkupFee = TotalMarkupFee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                        {
                                                            if (string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode))
                                                            {
                                                                AutoDiscount = TotalAutoDiscount + price;
                                                                if (isRetain)
                                                                    TotalAutoDiscount = TotalAutoDiscount + price;
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                            {
                                                                if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                }
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                            {
                                                                if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                    lstAirResult[k].isCouponCodeapplied = true;
                                                                    lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                                }
                                                            }
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                        {
                                                            Additionalfee = TotalAdditionalfee + price;
                                                            if (isRetain)
                                                                TotalAdditionalfee = TotalAdditionalfee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.Commission.ToString())
                                                        {
                                                            //Validating Airline Commission
                                                            if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ValidatingAirlineList))
                                                            {
                                                                bool result = false;
                                                                for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                                {
                                                                    string validatingAirline = string.Empty;

                                                                    if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                                    }
                                                                    else
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[jServiceCnt].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                                    {
                                                                        result = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        result = false;
                                                                    }
                                                                    if (!result)
                                                                        break;
                                                                }
                                                                if (result)
                                                                {
                                                                    IsAllowComm = true;
                                                                    Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                    if (isRetain)
                                                                        PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                IsAllowComm = true;
                                                                Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                if (isRetain)
                                                                    PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                            }
                                                        }
                                                    }//End of Fixed
                                                    #endregion

                                                    #region================On PassengerType
                                                    else if (lstServiceRule[jServiceCnt].ApplicableType == En_ServiceFeeApplicable.PassengerType.ToString())//3 On PassengerType
                                                    {
                                                        // Bundle PassengerType rules split ADT, CHD and INF
                                                        // amounts and percentages by TotalTrip in the same
                                                        // way, but capture no percentage for commission.
                                                        if (objPriceLoop.PaxType == En_PaxType.ADT.ToString())
                                                        {
                                                            if (lstServiceRule[jServiceCnt].ADTAmount != null)
                                                            {
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTAmount);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Example: ADTAmount 40 over 2 trips gives 20 per
                                                                        // adult.
                                                                        price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTAmount) / TotalTrip);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTAmount);
                                                                }

                                                            }
                                                            else
                                                            {
                                                                if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Cost.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + MarkupFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Net.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                                }
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = price * Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTPercentage) / 100;
                                                                    }
                                                                    else
                                                                    {
                                                                        // Example: ADTPercentage 10 on a base of 300 with 2
                                                                        // trips gives 15.
                                                                        price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTPercentage) / TotalTrip)) / 100;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].ADTPercentage))) / 100;
                                                                }
                                                            }

                                                        }
                                                        else if (objPriceLoop.PaxType == En_PaxType.CNN.ToString())
                                                        {
                                                            if (lstServiceRule[jServiceCnt].CHDAmount != null)
                                                            {
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDAmount);
                                                                    }
                                                                    else
                                                                    {
                                                                        price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDAmount) / TotalTrip);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDAmount);
                                                                }

                                                            }
                                                            else
                                                            {
                                                                if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Cost.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + MarkupFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Net.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                                }
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = price * Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDPercentage) / 100;
                                                                    }
                                                                    else
                                                                    {
                                                                        price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDPercentage) / TotalTrip)) / 100;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].CHDPercentage))) / 100;
                                                                }
                                                            }

                                                        }
                                                        else if (objPriceLoop.PaxType == En_PaxType.INF.ToString())
                                                        {
                                                            if (lstServiceRule[jServiceCnt].INFAmount != null)
                                                            {
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = Convert.ToDecimal(lstServiceRule[jServiceCnt].INFAmount);
                                                                    }
                                                                    else
                                                                    {
                                                                        price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].INFAmount) / TotalTrip);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = Convert.ToDecimal(lstServiceRule[jServiceCnt].INFAmount);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Cost.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + MarkupFee;
                                                                }
                                                                else if (applyOn == En_ApplyOn.Net.ToString())
                                                                {
                                                                    price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                                }
                                                                if (isBundelFare)
                                                                {
                                                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                                    {
                                                                        price = price * Convert.ToDecimal(lstServiceRule[jServiceCnt].INFPercentage) / 100;
                                                                    }
                                                                    else
                                                                    {
                                                                        price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].INFPercentage) / TotalTrip)) / 100;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].INFPercentage))) / 100;
                                                                }
                                                            }
                                                        }

                                                        // Rows of other passenger types keep price at
                                                        // EquivPrice here as well.
                                                        if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                        {
                                                            GrossServicefee = TotalGrossServicefee + price;
                                                            if (isRetain)
                                                                TotalGrossServicefee = TotalGrossServicefee + price;

                                                            if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CreatedBy))
                                                            {
                                                                User objuser = UsersBL.FetchUserByUserName(lstServiceRule[jServiceCnt].CreatedBy);
                                                                if (objuser != null)
                                                                {
                                                                    if (objuser.SubAgencyId == SubAgencyId)
                                                                    {
                                                                        parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                        if (isRetain)
                                                                            TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                        {
                                                            MarkupFee = TotalMarkupFee + price;
                                                            if (isRetain)
                                                                TotalMarkupFee = TotalMarkupFee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                        {
                                                            if (string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode))
                                                            {
                                                                AutoDiscount = TotalAutoDiscount + price;
                                                                if (isRetain)
                                                                    TotalAutoDiscount = TotalAutoDiscount + price;
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                            {
                                                                if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                }
                                                            }
                                                            else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                            {
                                                                if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                                {
                                                                    AutoDiscount = TotalAutoDiscount + price;
                                                                    couponAmount = TotalCouponAmount + price;
                                                                    if (isRetain)
                                                                    {
                                                                        TotalAutoDiscount = TotalAutoDiscount + price;
                                                                        TotalCouponAmount = TotalCouponAmount + price;
                                                                    }
                                                                    lstAirResult[k].isCouponCodeapplied = true;
                                                                    lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                                }
                                                            }
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                        {
                                                            Additionalfee = TotalAdditionalfee + price;
                                                            if (isRetain)
                                                                TotalAdditionalfee = TotalAdditionalfee + price;
                                                        }
                                                        else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.Commission.ToString())
                                                        {
                                                            //Validating Airline Commission
                                                            if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ValidatingAirlineList))
                                                            {
                                                                bool result = false;
                                                                for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                                {
                                                                    string validatingAirline = string.Empty;

                                                                    if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                                    }
                                                                    else
                                                                    {
                                                                        validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[jServiceCnt].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                                    {
                                                                        result = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        result = false;
                                                                    }
                                                                    if (!result)
                                                                        break;
                                                                }
                                                                // Unlike the main loop's PassengerType branch, the
                                                                // commission here comes from the rule's Percentage,
                                                                // not from an ADT or CHD percentage.
                                                                if (result)
                                                                {
                                                                    IsAllowComm = true;
                                                                    Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                    if (isRetain)
                                                                        PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                IsAllowComm = true;
                                                                Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                if (isRetain)
                                                                    PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                            }
                                                        }
                                                    }//End of PassengerType
                                                    #endregion

                                                }
                                                else //if no condition found then apply on PerPax
                                                {
                                                    // This branch mirrors PerPassenger for bundles,
                                                    // including the trip split.
                                                    if (lstServiceRule[jServiceCnt].Amount != null)
                                                    {
                                                        if (isBundelFare)
                                                        {
                                                            if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                            {
                                                                price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                            }
                                                            else
                                                            {
                                                                // Example: Amount 30 over 3 trips gives 10.
                                                                price = (Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount) / TotalTrip);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            price = Convert.ToDecimal(lstServiceRule[jServiceCnt].Amount);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        if (applyOn == En_ApplyOn.BaseFare.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Cost.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.WithMarkup.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + MarkupFee;
                                                        }
                                                        else if (applyOn == En_ApplyOn.Net.ToString())
                                                        {
                                                            price = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + Servicefee;
                                                        }
                                                        if (isBundelFare)
                                                        {
                                                            if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPortNDC.ToString() || lstAirResult[k].Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                                                            {
                                                                price = price * Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage) / 100;
                                                            }
                                                            else
                                                            {
                                                                // Example: Percentage 6 on a base of 100 with 2
                                                                // trips gives 3.
                                                                price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage) / TotalTrip)) / 100;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            price = (price * (Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage))) / 100;
                                                        }
                                                    }

                                                    if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.GrossServiceFee.ToString())
                                                    {
                                                        GrossServicefee = TotalGrossServicefee + price;
                                                        if (isRetain)
                                                            TotalGrossServicefee = TotalGrossServicefee + price;
                                                        if (SubAgencyId > 0 && !string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CreatedBy))
                                                        {
                                                            User objuser = UsersBL.FetchUserByUserName(lstServiceRule[jServiceCnt].CreatedBy);
                                                            if (objuser != null)
                                                            {
                                                                if (objuser.SubAgencyId == SubAgencyId)
                                                                {
                                                                    parentsubagencygrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                    if (isRetain)
                                                                        TotalSubagencyGrossservicefee = TotalSubagencyGrossservicefee + price;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.MarkupFee.ToString())
                                                    {
                                                        MarkupFee = TotalMarkupFee + price;
                                                        if (isRetain)
                                                            TotalMarkupFee = TotalMarkupFee + price;
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AutoDiscount.ToString())
                                                    {
                                                        if (string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode))
                                                        {
                                                            AutoDiscount = TotalAutoDiscount + price;
                                                            if (isRetain)
                                                                TotalAutoDiscount = TotalAutoDiscount + price;
                                                        }
                                                        else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(lstAirResult[k].CouponCode))
                                                        {
                                                            if (IsValidCouponCode(lstAirResult[k].CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                            {
                                                                AutoDiscount = TotalAutoDiscount + price;
                                                                couponAmount = TotalCouponAmount + price;
                                                                if (isRetain)
                                                                {
                                                                    TotalAutoDiscount = TotalAutoDiscount + price;
                                                                    TotalCouponAmount = TotalCouponAmount + price;
                                                                }
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].CouponCode) && !string.IsNullOrEmpty(objAirSearch.Flight_CouponCode))
                                                        {
                                                            if (IsValidCouponCode(objAirSearch.Flight_CouponCode, lstServiceRule[jServiceCnt].CouponCode))
                                                            {
                                                                AutoDiscount = TotalAutoDiscount + price;
                                                                couponAmount = TotalCouponAmount + price;
                                                                if (isRetain)
                                                                {
                                                                    TotalAutoDiscount = TotalAutoDiscount + price;
                                                                    TotalCouponAmount = TotalCouponAmount + price;
                                                                }
                                                                lstAirResult[k].isCouponCodeapplied = true;
                                                                lstAirResult[k].CouponCode = objAirSearch.Flight_CouponCode;
                                                            }
                                                        }
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.AdditionalFee.ToString())
                                                    {
                                                        Additionalfee = TotalAdditionalfee + price;
                                                        if (isRetain)
                                                            TotalAdditionalfee = TotalAdditionalfee + price;
                                                    }
                                                    else if (lstServiceRule[jServiceCnt].SFType == En_ServiceFeeType.Commission.ToString())
                                                    {
                                                        //Validating Airline Commission
                                                        if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].ValidatingAirlineList))
                                                        {
                                                            bool result = false;
                                                            for (int oTIndex = 0; oTIndex < lstAirResult[k].AirResultFromTo.Count(); oTIndex++)
                                                            {
                                                                string validatingAirline = string.Empty;

                                                                if (!string.IsNullOrEmpty(lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode))
                                                                {
                                                                    validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].ValidatingAirlineCode;
                                                                }
                                                                else
                                                                {
                                                                    validatingAirline = lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Contains(",") ? lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode.Split(',')[0] : lstAirResult[k].AirResultFromTo[oTIndex].AirlineCode;
                                                                }

                                                                if (!string.IsNullOrEmpty(validatingAirline) && lstServiceRule[jServiceCnt].ValidatingAirlineList.Split(',').ToList().Any(p => p.ToLower() == validatingAirline.ToLower()))
                                                                {
                                                                    result = true;
                                                                }
                                                                else
                                                                {
                                                                    result = false;
                                                                }
                                                                if (!result)
                                                                    break;
                                                            }
                                                            if (result)
                                                            {
                                                                IsAllowComm = true;
                                                                Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                                if (isRetain)
                                                                    PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IsAllowComm = true;
                                                            Commission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                            if (isRetain)
                                                                PrivateFareAirlineCommission = PrivateFareAirlineCommission + Convert.ToDecimal(lstServiceRule[jServiceCnt].Percentage);
                                                        }
                                                    }
                                                }

                                                // A bundle rule's tour code updates TourCode, which
                                                // the next result resets.
                                                if (!string.IsNullOrEmpty(lstServiceRule[jServiceCnt].TourCode))
                                                {
                                                    TourCode = lstServiceRule[jServiceCnt].TourCode;
                                                }

                                                // Recomputed after each matched rule, so later
                                                // WithMarkup or Net rules build on it; AdditionalFee
                                                // stays out of it.
                                                Servicefee = MarkupFee + GrossServicefee - AutoDiscount;
                                                // The sub-agency fee again copies the latest gross
                                                // share.
                                                parentsubagencyservicefee = parentsubagencygrossservicefee;

                                            }
                                        }
                                    }


                                    //Add Air Service Max or Min
                                    if (currentportal.Air_MinServiceFee > Servicefee)
                                    {
                                        // The shortfall up to the portal minimum goes into
                                        // MarkupFee so the rebuilt ServiceFee reflects it.
                                        MarkupFee = MarkupFee + (Convert.ToDecimal(currentportal.Air_MinServiceFee) - Servicefee);
                                        Servicefee = Convert.ToDecimal(currentportal.Air_MinServiceFee);
                                    }
                                    else if (currentportal.Air_MaxServiceFee < Servicefee)
                                    {
                                        // The excess over the portal maximum goes into
                                        // AutoDiscount so the rebuilt ServiceFee is capped.
                                        AutoDiscount = AutoDiscount + (Servicefee - Convert.ToDecimal(currentportal.Air_MaxServiceFee));
                                        Servicefee = Convert.ToDecimal(currentportal.Air_MaxServiceFee);
                                    }

                                    // Infant bundle rows get the same reset of every fee part.
                                    if (DisableSFforInfant == 1)
                                    {
                                        if (objPriceLoop.PaxType == En_PaxType.INF.ToString())
                                        {
                                            Servicefee = 0;
                                            parentsubagencyservicefee = 0;
                                            MarkupFee = 0;
                                            Additionalfee = 0;
                                            GrossServicefee = 0;
                                            parentsubagencygrossservicefee = 0;
                                            AutoDiscount = 0;
                                            couponAmount = 0;
                                        }

                                    }


                                    // As in the main loop, these first ServiceFee and
                                    // GrossServiceFee writes are replaced by the rebuild below.
                                    objPriceLoop.ServiceFee = Servicefee;
                                    objPriceLoop.ParentSubagencyServiceFee = parentsubagencyservicefee;
                                    // Replaced when the fee is rebuilt from its parts further
                                    // down.
                                    objPriceLoop.OrginalServiceFee = objPriceLoop.ServiceFee;
                                    objPriceLoop.GrossServiceFee = GrossServicefee;
                                    objPriceLoop.ParentSubagencyGrossServiceFee = parentsubagencygrossservicefee;
                                    objPriceLoop.AdditionalFee = Additionalfee;

                                    #region================Apply Commission

                                    //Check For Private Fare Airline
                                    bool chkCommTPBundle = false;
                                    // The private-fare carrier test is repeated for each bundle
                                    // row, using the main result's segment carriers.
                                    if (!String.IsNullOrEmpty(TravelPort_DisabledCommissionPrivateFareAirline))
                                    {
                                        if (TravelPort_DisabledCommissionPrivateFareAirline.ToLower() == "all")
                                        {
                                            chkCommTPBundle = true;
                                        }
                                        else
                                        {
                                            var getairline = new List<string>();
                                            foreach (var fromTo in lstAirResult[k].AirResultFromTo)
                                            {
                                                foreach (var flight in fromTo.FlightDetails)
                                                {
                                                    if (!string.IsNullOrEmpty(flight.AirlineCode) && !getairline.Contains(flight.AirlineCode.ToString()))
                                                    {
                                                        getairline.Add(flight.AirlineCode);
                                                    }
                                                }
                                            }

                                            var strinputairline = TravelPort_DisabledCommissionPrivateFareAirline.Split(',');
                                            for (var i = 0; i < strinputairline.Length; i++)
                                            {
                                                string strairline = strinputairline[i];
                                                if (getairline.Any(code => code == strairline))
                                                {
                                                    chkCommTPBundle = true;
                                                }
                                            }
                                        }
                                    }

                                    //********* To check pvt fare comm appliabl to 
                                    if (lstAirResult[k].Supplier == TalviNex.En_Provider.TravelPort.ToString() && objPriceLoop.PricingMethod == TalviNex.En_Sabre_TicketPricingMethodCode.GuaranteedUsingAirlinePrivateFare.ToString() && chkCommTPBundle)
                                    {
                                        // Zero commission for TravelPort private fares, as for the
                                        // main rows.
                                        objPriceLoop.Commission = 0;
                                        objPriceLoop.IsCommissionAdded = true;
                                        if (!isCommissionApplied)
                                        {
                                            lstAirResult[k].Commission_Percentage = 0;
                                            lstAirResult[k].IsCommissionApplied = true;
                                            isCommissionApplied = true;
                                        }

                                    }
                                    else if (IsAllowComm)
                                    {
                                        objPriceLoop.Commission = Commission;
                                        objPriceLoop.IsCommissionAdded = true;
                                        // The result-level percentage is set only when no main
                                        // fare or earlier bundle row has set it already.
                                        if (!isCommissionApplied)
                                        {
                                            lstAirResult[k].Commission_Percentage = Commission;
                                            lstAirResult[k].IsCommissionApplied = true;
                                            isCommissionApplied = true;
                                        }
                                    }

                                    #endregion

                                    objPriceLoop.OrginalGrossServiceFee = objPriceLoop.GrossServiceFee;
                                    objPriceLoop.MarkupFee = MarkupFee;
                                    objPriceLoop.AutoDiscount = AutoDiscount;
                                    objPriceLoop.CouponAmount = couponAmount;

                                    objPriceLoop.GrossServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.OfflinePaxBankCharge;

                                    // Rebuilt from its parts as in the main loop; the clamp only
                                    // counts through MarkupFee and AutoDiscount.
                                    objPriceLoop.OrginalServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.MarkupFee + objPriceLoop.OfflinePaxBankCharge + objPriceLoop.AgencyFee - objPriceLoop.AutoDiscount - objPriceLoop.ManualDiscount;
                                    objPriceLoop.ServiceFee = objPriceLoop.OrginalServiceFee;


                                    // Other details
                                    objPriceLoop.TotalPrice = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + objPriceLoop.ServiceFee;
                                    // NetPrice for a bundle row also covers its PaxQty passengers.
                                    objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);

                                    // Same optional rounding as the main rows.
                                    if (Currency_RoundOffDecimalDigit_IsActive == 1)
                                    {
                                        try
                                        {
                                            //*********This block is added to Round Off  NetPrice and Adjust it to ServiceFee
                                            //*********This is optional if RuleFeature require it

                                            decimal roundOffTotal = CommonBL.RoundOffTotalByDecimalPlace(objPriceLoop.NetPrice) - objPriceLoop.NetPrice;

                                            objPriceLoop.OrginalGrossServiceFee = objPriceLoop.GrossServiceFee;
                                            // The signed round-off is added to the local
                                            // MarkupFee once, then the fee and prices are rebuilt.
                                            objPriceLoop.MarkupFee = MarkupFee + roundOffTotal;
                                            // AutoDiscount is restored from the local value, which
                                            // already holds any excess from the maximum limit.
                                            objPriceLoop.AutoDiscount = AutoDiscount;
                                            objPriceLoop.GrossServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.OfflinePaxBankCharge;
                                            objPriceLoop.OrginalServiceFee = objPriceLoop.OrginalGrossServiceFee + objPriceLoop.MarkupFee + objPriceLoop.OfflinePaxBankCharge + objPriceLoop.AgencyFee - objPriceLoop.AutoDiscount - objPriceLoop.ManualDiscount;
                                            objPriceLoop.ServiceFee = objPriceLoop.OrginalServiceFee;
                                            // Other details
                                            objPriceLoop.TotalPrice = objPriceLoop.EquivPrice + objPriceLoop.TaxFee + objPriceLoop.ServiceFee;
                                            objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);
                                        }
                                        catch { }
                                    }

                                    //Apply VAT
                                    if (vatdetail.IsVatActive && supplierForVAT != null && supplierForVAT.Contains(lstAirResult[k].Supplier))
                                    {
                                        // VATRate and VATCode are set as for the main rows.
                                        objPriceLoop.VATRate = vatdetail.VatRate;
                                        objPriceLoop.VATCode = vatdetail.VatCode;
                                        // OutputVATLoop is reset for each row, so a row without K7
                                        // reports 0.
                                        objPriceLoop.InputVAT = OutputVATLoop;
                                        // Example: (150 - 70) * 20 / 100 = 16.00 VAT, added to
                                        // TotalPrice below.
                                        objPriceLoop.VATAmount = Math.Round(((objPriceLoop.TotalPrice - objPriceLoop.VATNotApplicable) * objPriceLoop.VATRate / 100), 2);
                                        objPriceLoop.TotalPrice = objPriceLoop.TotalPrice + objPriceLoop.VATAmount;
                                        objPriceLoop.NetPrice = Math.Round(objPriceLoop.TotalPrice * objPriceLoop.PaxQty, 2);
                                    }

                                    // Bundle totals are summed per passenger like the main totals,
                                    // but no passenger count is kept for bundles.
                                    TotalServiceFee = TotalServiceFee + (objPriceLoop.ServiceFee * objPriceLoop.PaxQty);
                                    TotalParentSubagencyServicefee = TotalParentSubagencyServicefee + (objPriceLoop.ParentSubagencyServiceFee * objPriceLoop.PaxQty);
                                    TotalNetPrice = TotalNetPrice + (objPriceLoop.NetPrice);
                                    TotalNetDiscount = TotalNetDiscount + (objPriceLoop.AutoDiscount * objPriceLoop.PaxQty);
                                    TotalNetCouponAmount = TotalNetCouponAmount + (objPriceLoop.CouponAmount * objPriceLoop.PaxQty);
                                }
                            }

                        }
                        //Assign Bundle Service Fee Value
                        lstAirResult[k].BundleFareDetailsList[j].NetPrice = TotalNetPrice;
                        // The bundle's sub-agency total goes into SubagencyNetServiceFee.
                        lstAirResult[k].BundleFareDetailsList[j].ServiceFee = TotalServiceFee;
                        lstAirResult[k].BundleFareDetailsList[j].SubagencyNetServiceFee = TotalParentSubagencyServicefee;
                        lstAirResult[k].BundleFareDetailsList[j].NetDiscount = TotalNetDiscount;
                        // Written for every bundle, and 0 when no coupon rule matched.
                        lstAirResult[k].BundleFareDetailsList[j].CouponAmount = TotalNetCouponAmount;

                        // The average divides by the passenger count from the main fares, because
                        // the bundle loop does not count passengers.
                        if (PaxQty > 0)
                            lstAirResult[k].BundleFareDetailsList[j].AvgPrice = Convert.ToDecimal(Convert.ToDecimal(lstAirResult[k].BundleFareDetailsList[j].NetPrice / PaxQty));
                        else
                            lstAirResult[k].BundleFareDetailsList[j].AvgPrice = 0;
                    }
                }

            }

            // All results are marked applied, including those with no price info.
            lstAirResult.ForEach(r => r.IsServiceFeeApplied = true);
            // The same list instance is returned, so callers see the changes whether they use the
            // return value or their own reference.
            return lstAirResult;
        }
    }
}
