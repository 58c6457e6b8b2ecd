/*
 * Adds service fees to air search results and recomputes their per-passenger and overall prices.
 * For each result that has a zero commission percentage, it reads the adult, child and infant
 * prices, walks every segment of every direction, and collects fees from country, city, airline
 * and fare-class rules into per-direction buckets. It then sums the buckets, lets the general
 * rules act on those sums, clamps each passenger type's fee to the portal's minimum and maximum,
 * and writes new totals back onto the price entries and the result. The fee-rule helper takes each
 * fee field by ref, so all rule matching flows into shared accumulators rather than return values.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {
        /// <summary>
        /// Mutates the passed list in place and returns the same instance; results whose commission
        /// percentage is not zero, and every result when no active rules are loaded, come back
        /// unchanged.
        /// </summary>
        public static List<AirResult> ApplyServiceFee_VersionOld2(List<AirResult> lstAirResult)
        {
            // Portal settings are fetched with an empty user argument and are used only for the
            // minimum and maximum service fee clamp further down.
            vw_PortalSettings vw_PortalSettings = PortalSettingsBL.PortalSettings_User("");
            string.IsNullOrEmpty(Shared.Value("Currency_DecimalDigit_Format").ToString());

            // Active rules are loaded once and filtered in memory for every segment of every
            // result, so each rule category below is a LINQ filter over this one list.
            var lstServiceRules = FetchAll_Active();

            // Set to each price entry's passenger quantity in the pricing loop and used to scale
            // the per-passenger total into a net price.
            decimal multipier = 1;

            // These six price holders are declared outside the result loop and assigned from the
            // matching price entries before any rule matching, so the rule helper always receives
            // the fares as they were before this method's own TotalPrice writes at the end.
            decimal EquivPrice_ADT = 0;
            decimal TotalPrice_ADT = 0;
            decimal EquivPrice_CHD = 0;
            decimal TotalPrice_CHD = 0;
            decimal EquivPrice_INF = 0;
            decimal TotalPrice_INF = 0;
            decimal countryServiceFeeAdult = 0;
            decimal countryServiceFeeChild = 0;
            decimal countryServiceFeeInfant = 0;

            // Read once with a default of "0"; only the value 1 changes behaviour, zeroing the
            // rule-derived infant fee.
            int MISC_DisableSFforInfant = Shared.Value<int>("MISC_DisableSFforInfant", "0");

            if (lstServiceRules != null)
            {
                for (int i = 0; i < lstAirResult.Count; i++)
                {
                    if (lstAirResult[i].Commission_Percentage == 0)
                    {
                        // The three accumulators are reset per result because they are summed into
                        // below and then passed by ref to the general rules.
                        countryServiceFeeAdult = 0;
                        countryServiceFeeChild = 0;
                        countryServiceFeeInfant = 0;
                        // Passenger types other than ADT, CNN and INF are ignored here and later
                        // receive a zero rule fee.
                        foreach (PriceInfo priceInfo in lstAirResult[i].PriceInfo)
                        {
                            if (priceInfo.PaxType == En_PaxType.ADT.ToString())
                            {
                                EquivPrice_ADT = priceInfo.EquivPrice;
                                TotalPrice_ADT = priceInfo.TotalPrice;
                            }
                            else if (priceInfo.PaxType == En_PaxType.CNN.ToString())
                            {
                                EquivPrice_CHD = priceInfo.EquivPrice;
                                TotalPrice_CHD = priceInfo.TotalPrice;
                            }
                            else if (priceInfo.PaxType == En_PaxType.INF.ToString())
                            {
                                EquivPrice_INF = priceInfo.EquivPrice;
                                TotalPrice_INF = priceInfo.TotalPrice;
                            }
                        }


                        string _countryCode = "";
                        string _cityCode = "";
                        string _airLinesCode = "";

                        #region Service Fees

                        // Each bucket holds separate country, city, airline and fare-class fee
                        // fields for adult, child and infant. For a one-way or multi-city search a
                        // single bucket is created up front and shared by every direction; for a
                        // round trip a new bucket is added per direction inside the loop, so a
                        // round trip with two directions ends with two buckets.
                        List<ServiceRulePrices> lstServiceRulePrices = new List<ServiceRulePrices>();
                        // The search stored in the session decides the bucket layout, so this
                        // method depends on that session entry being set for the current request.
                        var SabreAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.SabreAirSearch.ToString());
                        if (SabreAirSearch.FlightType != En_FlightType.RoundTrip.ToString())
                        {
                            lstServiceRulePrices.Add(new ServiceRulePrices());
                        }
                        for (int itemAirResultFromTo = 0; itemAirResultFromTo < lstAirResult[i].AirResultFromTo.Count; itemAirResultFromTo++)
                        {
                            if (SabreAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                            {
                                lstServiceRulePrices.Add(new ServiceRulePrices());
                            }
                            for (int itemAirResultFromTo_FlightDetails = 0; itemAirResultFromTo_FlightDetails < lstAirResult[i].AirResultFromTo[itemAirResultFromTo].FlightDetails.Count; itemAirResultFromTo_FlightDetails++)
                            {
                                _countryCode = lstAirResult[i].AirResultFromTo[itemAirResultFromTo].FlightDetails[itemAirResultFromTo_FlightDetails].ArrivalCountryCode;
                                // Country rules are matched on the segment's arrival country only;
                                // every fee call in this loop writes by ref into the last bucket
                                // in the list, which is the current direction's bucket on a round
                                // trip or the single shared bucket otherwise.
                                UpdateServiceFeesForPaxTypes(
                                    lstServiceRules.Where(
                                     x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Country.ToString()
                                     && x.CountryCode.Contains(_countryCode)).ToList(), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CountryRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CountryRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CountryRule.SF_Infant);

                                _cityCode = lstAirResult[i].AirResultFromTo[itemAirResultFromTo].FlightDetails[itemAirResultFromTo_FlightDetails].ArrivalCityCode;
                                // City rules are matched against the arrival city code, again
                                // targeting the current bucket's city fields.
                                UpdateServiceFeesForPaxTypes(
                                    lstServiceRules.Where(
                                        x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.City.ToString()
                                        && x.CityCodeList.Contains(_cityCode)).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CityRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CityRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].CityRule.SF_Infant);

                                _airLinesCode = lstAirResult[i].AirResultFromTo[itemAirResultFromTo].FlightDetails[itemAirResultFromTo_FlightDetails].AirlineCode;
                                // Airline rules are matched on the segment's airline code and
                                // write into the airline fields of the current bucket.
                                UpdateServiceFeesForPaxTypes(
                                    lstServiceRules.Where(
                                        x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Airlines.ToString()
                                        && x.AirlineCodeList.Contains(_airLinesCode)).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].AirlinesRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].AirlinesRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].AirlinesRule.SF_Infant);

                                // The fare-class name is compared below with exact string
                                // equality, so values such as "Premium Economy" must match
                                // including the space and case.
                                string strFareClass = lstAirResult[i].AirResultFromTo[itemAirResultFromTo].FlightDetails[itemAirResultFromTo_FlightDetails].FlightClass.ToString();
                                // Rules whose fare-class list is "Any" or null apply to every
                                // segment regardless of class, and they write into the same
                                // fare-class fields that the class-specific rules below also
                                // receive.
                                UpdateServiceFeesForPaxTypes(
                                    lstServiceRules.Where(
                                        x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                              && (x.FareClassList == "Any" || x.FareClassList == null)).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                // Class-specific matching uses substring Contains on the rule's
                                // list, so a rule listing "Premium Business" also matches a plain
                                // Business segment, because that text contains "Business".
                                if (strFareClass == "Business")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                       lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("Business")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }
                                if (strFareClass == "Economy")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                       lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("Economy")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }
                                if (strFareClass == "First")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                         lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("First")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }
                                if (strFareClass == "Premium Business")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                     lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("Premium Business")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }
                                if (strFareClass == "Premium Economy")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                     lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("Premium Economy")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }
                                if (strFareClass == "Premium First")
                                {
                                    UpdateServiceFeesForPaxTypes(
                                   lstServiceRules.Where(
                                            x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString()
                                                && x.FareClassList.Contains("Premium First")).ToList(
                                    ), EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Adult, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Child, ref lstServiceRulePrices[lstServiceRulePrices.Count - 1].FareClassRule.SF_Infant);
                                }

                            }
                        }
                        // Although named for country fees, these totals add all four rule
                        // categories across every bucket. Example: a round trip with adult country
                        // fee 5 and airline fee 3 in the outbound bucket and country fee 5 in the
                        // return bucket gives an adult total of 13.
                        foreach (ServiceRulePrices itemServiceRulePrices in lstServiceRulePrices)
                        {
                            countryServiceFeeAdult = countryServiceFeeAdult + itemServiceRulePrices.CountryRule.SF_Adult + itemServiceRulePrices.CityRule.SF_Adult + itemServiceRulePrices.AirlinesRule.SF_Adult + itemServiceRulePrices.FareClassRule.SF_Adult;
                            countryServiceFeeChild = countryServiceFeeChild + itemServiceRulePrices.CountryRule.SF_Child + itemServiceRulePrices.CityRule.SF_Child + itemServiceRulePrices.AirlinesRule.SF_Child + itemServiceRulePrices.FareClassRule.SF_Child;
                            countryServiceFeeInfant = countryServiceFeeInfant + itemServiceRulePrices.CountryRule.SF_Infant + itemServiceRulePrices.CityRule.SF_Infant + itemServiceRulePrices.AirlinesRule.SF_Infant + itemServiceRulePrices.FareClassRule.SF_Infant;
                        }
                        // General rules are applied last and receive the summed totals by ref, so
                        // whatever they do acts on the combined fee rather than on any single
                        // bucket.
                        UpdateServiceFeesForPaxTypes(
                                    lstServiceRules.Where(
                                        x => x.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.General.ToString()).ToList(),
                                    EquivPrice_ADT, TotalPrice_ADT, EquivPrice_CHD, TotalPrice_CHD, EquivPrice_INF, TotalPrice_INF,
                                    ref countryServiceFeeAdult, ref countryServiceFeeChild, ref countryServiceFeeInfant);

                        #endregion

                        // AvgPrice is used as a running passenger count, not as a price, until it
                        // becomes the divisor at the end.
                        decimal TotalServiceFee = 0;
                        decimal ReturnSF = 0;
                        decimal NetPrice = 0;
                        decimal NetDiscount = 0;
                        decimal AvgPrice = 0;

                        foreach (PriceInfo priceInfo in lstAirResult[i].PriceInfo)
                        {
                            multipier = priceInfo.PaxQty;

                            // Reset per price entry so a passenger type that is not ADT, CNN or
                            // INF contributes a zero rule fee.
                            ReturnSF = 0;
                            if (priceInfo.PaxType == En_PaxType.ADT.ToString())
                            {
                                ReturnSF = countryServiceFeeAdult;
                            }
                            else if (priceInfo.PaxType == En_PaxType.CNN.ToString())
                            {
                                ReturnSF = countryServiceFeeChild;
                            }
                            else if (priceInfo.PaxType == En_PaxType.INF.ToString())
                            {
                                ReturnSF = countryServiceFeeInfant;
                                // The zeroed infant fee still passes through the clamp below, so
                                // with a configured minimum of 10 an infant is charged 10.
                                if (MISC_DisableSFforInfant == 1)
                                {
                                    ReturnSF = 0;
                                }
                            }

                            // The clamp runs only when a minimum is configured. Example with
                            // minimum 10 and maximum 50: a rule fee of 4 becomes 10, 60 becomes 50
                            // and 30 stays 30. A null maximum makes the lifted comparison false,
                            // which sends the fee to the unclamped branch.
                            if (vw_PortalSettings.Air_MinServiceFee != null)
                            {
                                if (vw_PortalSettings.Air_MinServiceFee > Convert.ToDecimal(ReturnSF))
                                {
                                    // The chosen fee is added to any service fee already on the
                                    // entry per passenger, while the result total scales it by
                                    // passenger count; for 2 adults at 20 each the total grows by
                                    // 40.
                                    priceInfo.ServiceFee = priceInfo.ServiceFee + Convert.ToDecimal(vw_PortalSettings.Air_MinServiceFee);
                                    TotalServiceFee = TotalServiceFee + Convert.ToDecimal(Convert.ToDecimal(vw_PortalSettings.Air_MinServiceFee) * priceInfo.PaxQty);
                                }
                                else if (vw_PortalSettings.Air_MaxServiceFee < Convert.ToDecimal(ReturnSF))
                                {
                                    priceInfo.ServiceFee = priceInfo.ServiceFee + Convert.ToDecimal(vw_PortalSettings.Air_MaxServiceFee);
                                    TotalServiceFee = TotalServiceFee + Convert.ToDecimal(Convert.ToDecimal(vw_PortalSettings.Air_MaxServiceFee) * priceInfo.PaxQty);
                                }
                                else
                                {
                                    priceInfo.ServiceFee = priceInfo.ServiceFee + Convert.ToDecimal(ReturnSF);
                                    TotalServiceFee = TotalServiceFee + Convert.ToDecimal(Convert.ToDecimal(ReturnSF) * priceInfo.PaxQty);
                                }
                            }
                            else
                            {
                                // With no minimum configured, the rule-derived fee is applied as
                                // is, with no maximum check.
                                priceInfo.ServiceFee = priceInfo.ServiceFee + Convert.ToDecimal(ReturnSF);
                                TotalServiceFee = TotalServiceFee + Convert.ToDecimal(Convert.ToDecimal(ReturnSF) * priceInfo.PaxQty);
                            }



                            // TotalPrice is overwritten here from the equivalent price plus the
                            // accumulated per-passenger fee; this happens after all rule matching,
                            // which read the earlier TotalPrice values. Example: equivalent 300
                            // and fee 20 give 320.
                            priceInfo.TotalPrice = priceInfo.EquivPrice + priceInfo.ServiceFee;
                            priceInfo.NetPrice = Convert.ToDecimal(Convert.ToDecimal(priceInfo.TotalPrice * priceInfo.PaxQty));

                            // The net price is the per-passenger total times the quantity; the 320
                            // adult total with quantity 2 gives 640.
                            priceInfo.NetPrice = Convert.ToDecimal(Convert.ToDecimal(priceInfo.TotalPrice * multipier));

                            NetPrice = NetPrice + priceInfo.NetPrice;
                            // Accumulates the passenger count across price entries; adults 2 and a
                            // child 1 give 3.
                            AvgPrice = AvgPrice + multipier;
                            // Auto-discounts are summed as stored on each entry and are not
                            // subtracted from the net price here.
                            NetDiscount = NetDiscount + priceInfo.AutoDiscount;
                        }

                        lstAirResult[i].NetPrice = NetPrice;
                        lstAirResult[i].NetDiscount = NetDiscount;
                        lstAirResult[i].ServiceFee = TotalServiceFee;
                        // Average price per passenger is the summed net price divided by the total
                        // passenger count, with no rounding. Example: 640 for two adults plus 250
                        // for one child is 890, and 890 / 3 is about 296.67.
                        lstAirResult[i].AvgPrice = Convert.ToDecimal(Convert.ToDecimal(lstAirResult[i].NetPrice / AvgPrice));
                    }
                }
            }

            // The same list reference is returned, so callers holding the input see the updated
            // fees and prices as well.
            return lstAirResult;
        }

    }
}
