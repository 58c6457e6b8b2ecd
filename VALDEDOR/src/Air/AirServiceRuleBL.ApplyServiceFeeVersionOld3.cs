/*
 * Adds service fees to each air search result by matching the rules from FetchAll_Active against
 * its flight segments and writing fees and price totals back into the same list. For every result
 * it reads the adult, child and infant base prices from PriceInfo. It runs country, city, airline
 * and fare-class rules for each segment through UpdateServiceFeesForPaxTypes2 into a single
 * ServiceRulePrices entry, then applies the General rules once. The combined fee is split by
 * SF_Type into gross service fee, markup and auto-discount buckets. The portal minimum or maximum
 * replaces the fee when it falls outside them, and the buckets are then reconciled with the fee
 * actually applied. Each PriceInfo entry and the result's NetPrice, ServiceFee and AvgPrice are
 * then updated in place.
 */
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {
        /// <summary>
        /// Changes the entries of lstAirResult in place; each result is expected to carry PriceInfo
        /// and AirResultFromTo legs with FlightDetails.
        /// </summary>
        public static List<AirResult> ApplyServiceFee_VersionOld3(List<AirResult> lstAirResult)
        {
            // Only Air_MinServiceFee and Air_MaxServiceFee are read from these settings below, and
            // each is skipped when null.
            MELTAFEN.Models.vw_PortalSettings PtSts = PortalSettingsBL.PortalSettings_User("");

            _ = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString());

            // Read once per call and filtered in memory for every segment; when it is null the
            // loop is skipped and the list comes back unchanged.
            var lstSvcRles = FetchAll_Active();

            // AEFA, ACFA and AIFA take the adult, child and infant EquivPrice from PriceInfo, and
            // AEFAX, ACFAX and AIFAX take the matching TotalPrice; these six are the base amounts
            // passed to every UpdateServiceFeesForPaxTypes2 call.
            decimal AEFA = new decimal();
            decimal ACFA = new decimal();

            decimal AEFAX = new decimal();
            decimal ACFAX = new decimal();

            decimal AIFA = new decimal();
            decimal AIFAX = new decimal();

            // AEFAT/ACFAT/AIFAT, AEFG/ACFG/AIFG and AEFH/ACFH/AIFH total, per passenger type, the
            // rule amounts whose SF_Type is GrossServiceFee, MarkupFee and AutoDiscount
            // respectively.
            decimal AEFAT = new decimal();
            decimal ACFAT = new decimal();
            decimal AIFAT = new decimal();
            decimal AEFG = new decimal();
            decimal ACFG = new decimal();
            decimal AIFG = new decimal();
            decimal AEFH = new decimal();
            decimal ACFH = new decimal();
            decimal AIFH = new decimal();
            // AUSF_TYPE and AUSFX, AUCFX, AUIFX receive the General rule output, while AELUSF,
            // AELUCF and AELUIF hold the combined fee for adult, child and infant.
            string AUSF_TYPE = "";
            decimal AUSFX = new decimal();
            decimal AUCFX = new decimal();
            decimal AUIFX = new decimal();
            decimal AELUSF = new decimal();
            decimal AELUCF = new decimal();
            decimal AELUIF = new decimal();

            if (lstSvcRles != null)
            {
                for (int i = 0; i < lstAirResult.Count; i++)
                {
                    // Fee totals are cleared for each result so amounts from one itinerary are not
                    // added into the next.
                    AELUSF = (decimal)0;
                    AELUCF = (decimal)0;
                    AELUIF = (decimal)0;
                    AUSFX = (decimal)0;
                    AUCFX = (decimal)0;
                    AUIFX = (decimal)0;
                    AEFAT = (decimal)0;
                    ACFAT = (decimal)0;
                    AIFAT = (decimal)0;
                    AEFG = (decimal)0;
                    ACFG = (decimal)0;
                    AIFG = (decimal)0;
                    AEFH = (decimal)0;
                    ACFH = (decimal)0;
                    AIFH = (decimal)0;

                    // Only Adult, Children and Infant entries are read; if two entries share a
                    // type, the later one's prices are used.
                    foreach (var PriceInfoEntry in lstAirResult[i].PriceInfo)
                    {
                        if (PriceInfoEntry.PaxType == (En_PaxType.Adult).ToString())
                        {
                            AEFA = PriceInfoEntry.EquivPrice;
                            AEFAX = PriceInfoEntry.TotalPrice;
                        }
                        else if (PriceInfoEntry.PaxType == (En_PaxType.Children).ToString())
                        {
                            ACFA = PriceInfoEntry.EquivPrice;
                            ACFAX = PriceInfoEntry.TotalPrice;
                        }
                        else if (PriceInfoEntry.PaxType == (En_PaxType.Infant).ToString())
                        {
                            AIFA = PriceInfoEntry.EquivPrice;
                            AIFAX = PriceInfoEntry.TotalPrice;
                        }
                    }

                    string _countryCode = String.Empty;
                    string _cityCode = String.Empty;
                    string _airLinesCode = String.Empty;

                    List<Air_ServiceRule> lstAirSvcRleTemp = null;

                    AirSearch Search = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());

                    // A single entry is created and nothing else is added, so every rule kind
                    // below writes into that one entry and the summing loop later sees exactly one
                    // element.
                    List<ServiceRulePrices> lstAirSvcRlePrices = new List<ServiceRulePrices>(); 
                    lstAirSvcRlePrices.Add(new ServiceRulePrices());
                    // Every leg and every segment is visited with the same ref fields, so what
                    // those fields hold afterwards depends on whether
                    // UpdateServiceFeesForPaxTypes2 adds to them or replaces them.
                    for (int is_1 = 0; is_1 < lstAirResult[i].AirResultFromTo.Count; is_1++)
                    {
                        for (int j = 0; j < lstAirResult[i].AirResultFromTo[is_1].FlightDetails.Count; j++)
                        {
                            // Country rules are chosen by the segment's arrival country, not its
                            // departure.
                            _countryCode = lstAirResult[i].AirResultFromTo[is_1].FlightDetails[j].ArrivalCountryCode;
                            lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Country.ToString() && c.CountryCode.Contains(_countryCode)).ToList();
                            UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].CountryRule.SF_Adult, ref lstAirSvcRlePrices[0].CountryRule.SF_Child, ref lstAirSvcRlePrices[0].CountryRule.SF_Infant, ref lstAirSvcRlePrices[0].CountryRule.SF_Type);

                            // City rules likewise match on the arrival city of the segment.
                            _cityCode = lstAirResult[i].AirResultFromTo[is_1].FlightDetails[j].ArrivalCityCode;
                            lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.City.ToString() && c.CityCodeList.Contains(_cityCode)).ToList();
                            UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].CityRule.SF_Adult, ref lstAirSvcRlePrices[0].CityRule.SF_Child, ref lstAirSvcRlePrices[0].CityRule.SF_Infant, ref lstAirSvcRlePrices[0].CityRule.SF_Type);

                            // Airline rules without a deal code come first; deal-code rules for
                            // the same airline are tried only when none match and the result has a
                            // non-null DealCode, whose value itself is not compared with the rule.
                            _airLinesCode = lstAirResult[i].AirResultFromTo[is_1].FlightDetails[j].AirlineCode;
                            lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Airlines.ToString() && c.IsDealcode == false && c.AirlineCodeList.Contains(_airLinesCode)).ToList();
                            if (lstAirSvcRleTemp.Count == 0 && lstAirResult[i].DealCode != null)
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Airlines.ToString() && c.IsDealcode == true && c.AirlineCodeList.Contains(_airLinesCode)).ToList();
                            }
                            UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].AirlinesRule.SF_Adult, ref lstAirSvcRlePrices[0].AirlinesRule.SF_Child, ref lstAirSvcRlePrices[0].AirlinesRule.SF_Infant, ref lstAirSvcRlePrices[0].AirlinesRule.SF_Type);

                            // The segment's class decides which class-specific rule set is applied
                            // after the generic one.
                            string FlightClass = lstAirResult[i].AirResultFromTo[is_1].FlightDetails[j].FlightClass.ToString(); 
                            // Fare-class rules whose list is Any or null apply to every segment,
                            // in addition to the class-specific match below, and both write to the
                            // same FareClassRule fields.
                            lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && (c.FareClassList == "Any".ToString() || c.FareClassList == null)).ToList();
                            UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[0].FareClassRule.SF_Child, ref lstAirSvcRlePrices[0].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[0].FareClassRule.SF_Type);

                            // FareClassList is compared with a string above, so Contains here
                            // tests for a substring: a rule listing Premium Business also matches
                            // a Business segment.
                            if (FlightClass == "Business".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("Business".ToString())).ToList();
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[0].FareClassRule.SF_Child, ref lstAirSvcRlePrices[0].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[0].FareClassRule.SF_Type);
                            }
                            if (FlightClass == "Economy".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("Economy".ToString())).ToList();
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[0].FareClassRule.SF_Child, ref lstAirSvcRlePrices[0].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[0].FareClassRule.SF_Type);
                            }
                            if (FlightClass == "First".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("First".ToString())).ToList();
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[0].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[0].FareClassRule.SF_Child, ref lstAirSvcRlePrices[0].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[0].FareClassRule.SF_Type);
                            }
                            if (FlightClass == "Premium Business".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("Premium Business".ToString())).ToList();
                                // Count - 1 is always 0 here because the list holds only the entry
                                // added above, so the premium classes write to the same fields as
                                // the other classes.
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Child, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Type);
                            }
                            if (FlightClass == "Premium Economy".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("Premium Economy".ToString())).ToList();
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Child, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Type);
                            }
                            if (FlightClass == "Premium First".ToString())
                            {
                                lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClass.ToString() && c.FareClassList.Contains("Premium First".ToString())).ToList();
                                UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Adult, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Child, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Infant, ref lstAirSvcRlePrices[lstAirSvcRlePrices.Count - 1].FareClassRule.SF_Type);
                            }
                        }
                    }

                    // Sums the four rule kinds per passenger type; with one entry this runs once
                    // per result.
                    foreach (ServiceRulePrices sd in lstAirSvcRlePrices)
                    {
                        // Every matched amount is added to the combined fee whatever its SF_Type,
                        // discounts included; the subtraction after the General rule makes up for
                        // that.
                        AELUSF = AELUSF + sd.CountryRule.SF_Adult + sd.CityRule.SF_Adult + sd.AirlinesRule.SF_Adult + sd.FareClassRule.SF_Adult;
                        AELUCF = AELUCF + sd.CountryRule.SF_Child + sd.CityRule.SF_Child + sd.AirlinesRule.SF_Child + sd.FareClassRule.SF_Child;
                        AELUIF = AELUIF + sd.CountryRule.SF_Infant + sd.CityRule.SF_Infant + sd.AirlinesRule.SF_Infant + sd.FareClassRule.SF_Infant;

                        // Each rule kind carries one SF_Type, so its amounts land in at most one
                        // bucket; a type outside the three lands in none but still counts in the
                        // combined fee.
                        if (sd.AirlinesRule.SF_Type == "GrossServiceFee" 
                            || sd.CityRule.SF_Type == "GrossServiceFee" 
                            || sd.CountryRule.SF_Type == "GrossServiceFee" 
                            || sd.FareClassRule.SF_Type == "GrossServiceFee")
                        {
                            AEFAT = AEFAT + (sd.CountryRule.SF_Type == "GrossServiceFee" ? sd.CountryRule.SF_Adult : (decimal)0) + (sd.CityRule.SF_Type == "GrossServiceFee" ? sd.CityRule.SF_Adult : (decimal)0) + (sd.AirlinesRule.SF_Type == "GrossServiceFee" ? sd.AirlinesRule.SF_Adult : (decimal)0) + (sd.FareClassRule.SF_Type == "GrossServiceFee" ? sd.FareClassRule.SF_Adult : (decimal)0);
                            ACFAT = ACFAT + (sd.CountryRule.SF_Type == "GrossServiceFee" ? sd.CountryRule.SF_Child : (decimal)0) + (sd.CityRule.SF_Type == "GrossServiceFee" ? sd.CityRule.SF_Child : (decimal)0) + (sd.AirlinesRule.SF_Type == "GrossServiceFee" ? sd.AirlinesRule.SF_Child : (decimal)0) + (sd.FareClassRule.SF_Type == "GrossServiceFee" ? sd.FareClassRule.SF_Child : (decimal)0);
                            AIFAT = AIFAT + (sd.CountryRule.SF_Type == "GrossServiceFee" ? sd.CountryRule.SF_Infant : (decimal)0) + (sd.CityRule.SF_Type == "GrossServiceFee" ? sd.CityRule.SF_Infant : (decimal)0) + (sd.AirlinesRule.SF_Type == "GrossServiceFee" ? sd.AirlinesRule.SF_Infant : (decimal)0) + (sd.FareClassRule.SF_Type == "GrossServiceFee" ? sd.FareClassRule.SF_Infant : (decimal)0);
                        }
                        if (sd.AirlinesRule.SF_Type == "MarkupFee"
                            || sd.CityRule.SF_Type == "MarkupFee"
                            || sd.CountryRule.SF_Type == "MarkupFee"
                            || sd.FareClassRule.SF_Type == "MarkupFee")
                        {
                            AEFG = AEFG + (sd.CountryRule.SF_Type == "MarkupFee" ? sd.CountryRule.SF_Adult : (decimal)0) + (sd.CityRule.SF_Type == "MarkupFee" ? sd.CityRule.SF_Adult : (decimal)0) + (sd.AirlinesRule.SF_Type == "MarkupFee" ? sd.AirlinesRule.SF_Adult : (decimal)0) + (sd.FareClassRule.SF_Type == "MarkupFee" ? sd.FareClassRule.SF_Adult : (decimal)0);
                            ACFG = ACFG + (sd.CountryRule.SF_Type == "MarkupFee" ? sd.CountryRule.SF_Child : (decimal)0) + (sd.CityRule.SF_Type == "MarkupFee" ? sd.CityRule.SF_Child : (decimal)0) + (sd.AirlinesRule.SF_Type == "MarkupFee" ? sd.AirlinesRule.SF_Child : (decimal)0) + (sd.FareClassRule.SF_Type == "MarkupFee" ? sd.FareClassRule.SF_Child : (decimal)0);
                            AIFG = AIFG + (sd.CountryRule.SF_Type == "MarkupFee" ? sd.CountryRule.SF_Infant : (decimal)0) + (sd.CityRule.SF_Type == "MarkupFee" ? sd.CityRule.SF_Infant : (decimal)0) + (sd.AirlinesRule.SF_Type == "MarkupFee" ? sd.AirlinesRule.SF_Infant : (decimal)0) + (sd.FareClassRule.SF_Type == "MarkupFee" ? sd.FareClassRule.SF_Infant : (decimal)0);
                        }
                        if (sd.AirlinesRule.SF_Type == "AutoDiscount"
                            || sd.CityRule.SF_Type == "AutoDiscount"
                            || sd.CountryRule.SF_Type == "AutoDiscount"
                            || sd.FareClassRule.SF_Type == "AutoDiscount")
                        {
                            AEFH = AEFH + (sd.CountryRule.SF_Type == "AutoDiscount" ? sd.CountryRule.SF_Adult : (decimal)0) + (sd.CityRule.SF_Type == "AutoDiscount" ? sd.CityRule.SF_Adult : (decimal)0) + (sd.AirlinesRule.SF_Type == "AutoDiscount" ? sd.AirlinesRule.SF_Adult : (decimal)0) + (sd.FareClassRule.SF_Type == "AutoDiscount" ? sd.FareClassRule.SF_Adult : (decimal)0);
                            ACFH = ACFH + (sd.CountryRule.SF_Type == "AutoDiscount" ? sd.CountryRule.SF_Child : (decimal)0) + (sd.CityRule.SF_Type == "AutoDiscount" ? sd.CityRule.SF_Child : (decimal)0) + (sd.AirlinesRule.SF_Type == "AutoDiscount" ? sd.AirlinesRule.SF_Child : (decimal)0) + (sd.FareClassRule.SF_Type == "AutoDiscount" ? sd.FareClassRule.SF_Child : (decimal)0);
                            AIFH = AIFH + (sd.CountryRule.SF_Type == "AutoDiscount" ? sd.CountryRule.SF_Infant : (decimal)0) + (sd.CityRule.SF_Type == "AutoDiscount" ? sd.CityRule.SF_Infant : (decimal)0) + (sd.AirlinesRule.SF_Type == "AutoDiscount" ? sd.AirlinesRule.SF_Infant : (decimal)0) + (sd.FareClassRule.SF_Type == "AutoDiscount" ? sd.FareClassRule.SF_Infant : (decimal)0);
                        }
                    }

                    // General rules are applied once per result rather than once per segment,
                    // using the same base prices.
                    lstAirSvcRleTemp = lstSvcRles.Where(c => c.ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.General.ToString()).ToList();
                    UpdateServiceFeesForPaxTypes2(lstAirSvcRleTemp, AEFA, AEFAX, ACFA, ACFAX, AIFA, AIFAX, ref AUSFX, ref AUCFX, ref AUIFX, ref AUSF_TYPE);

                    AELUSF = AELUSF + AUSFX;
                    AELUCF = AELUCF + AUCFX;
                    AELUIF = AELUIF + AUIFX;

                    // General amounts follow the same bucket split as the segment rules.
                    if (AUSF_TYPE == "GrossServiceFee")
                    {
                        AEFAT = AEFAT + AUSFX;
                        ACFAT = ACFAT + AUCFX;
                        AIFAT = AIFAT + AUIFX;
                    }
                    else if (AUSF_TYPE == "MarkupFee")
                    {
                        AEFG = AEFG + AUSFX;
                        ACFG = ACFG + AUCFX;
                        AIFG = AIFG + AUIFX;
                    }
                    else if (AUSF_TYPE == "AutoDiscount")
                    {
                        AEFH = AEFH + AUSFX;
                        ACFH = ACFH + AUCFX;
                        AIFH = AIFH + AUIFX;
                    }

                    // If discount amounts come back as positive values, they were added into the
                    // combined fee, so subtracting twice the discount total turns them into
                    // reductions: gross 10 with discount 3 gives 13, then 13 - 6 = 7.
                    AELUSF = AELUSF - (new decimal(2)) * AEFH;
                    AELUCF = AELUCF - (new decimal(2)) * ACFH;
                    AELUIF = AELUIF - (new decimal(2)) * AIFH;

                    // _BookingFee and _NetPrice are summed over passenger types weighted by
                    // PaxQty, and _PaxCount counts passengers for the average.
                    decimal _BookingFee = 0;
                    decimal _EquivPrice = 0;
                    decimal _NetPrice = 0;
                    decimal _PaxCount = 0;
                    decimal _GrossServiceFee = 0;
                    decimal _MarkupFee = 0;
                    decimal _AutoDiscount = 0;

                    foreach (var PriceInfoEntry in lstAirResult[i].PriceInfo)
                    {
                        // Only _EquivPrice is cleared for each entry, so a passenger type outside
                        // the three starts from a fee of 0 before the minimum check.
                        _EquivPrice = 0;
                        if (PriceInfoEntry.PaxType == En_PaxType.Adult.ToString())
                        {
                            _EquivPrice = AELUSF;
                            _GrossServiceFee = AEFAT;
                            _MarkupFee = AEFG;
                            _AutoDiscount = AEFH;
                        }
                        else if (PriceInfoEntry.PaxType == En_PaxType.Children.ToString())
                        {
                            _EquivPrice = AELUCF;
                            _GrossServiceFee = ACFAT;
                            _MarkupFee = ACFG;
                            _AutoDiscount = ACFH;
                        }
                        else if (PriceInfoEntry.PaxType == En_PaxType.Infant.ToString())
                        {
                            _EquivPrice = AELUIF;
                            _GrossServiceFee = AIFAT;
                            _MarkupFee = AIFG;
                            _AutoDiscount = AIFH;
                        }

                        // The minimum is checked before the maximum; the chosen amount is added to
                        // whatever ServiceFee already held, and OrginalServiceFee copies the new
                        // value. For example, a computed fee of 7 with a minimum of 12 adds 12.
                        if (PtSts.Air_MinServiceFee != null && PtSts.Air_MinServiceFee > _EquivPrice)
                        {
                            PriceInfoEntry.ServiceFee = PriceInfoEntry.ServiceFee + Convert.ToDecimal(PtSts.Air_MinServiceFee);
                            PriceInfoEntry.OrginalServiceFee = PriceInfoEntry.ServiceFee;

                            // The booking fee counts the per-passenger amount once per passenger,
                            // so 12 for two adults adds 24.
                            _BookingFee = _BookingFee + Convert.ToDecimal(PtSts.Air_MinServiceFee) * PriceInfoEntry.PaxQty;
                        }
                        else if (PtSts.Air_MaxServiceFee != null && PtSts.Air_MaxServiceFee < _EquivPrice)
                        {
                            PriceInfoEntry.ServiceFee = PriceInfoEntry.ServiceFee + Convert.ToDecimal(PtSts.Air_MaxServiceFee);
                            PriceInfoEntry.OrginalServiceFee = PriceInfoEntry.ServiceFee;

                            _BookingFee = _BookingFee + Convert.ToDecimal(PtSts.Air_MaxServiceFee) * PriceInfoEntry.PaxQty;
                        }
                        else
                        {
                            // Within the limits, the computed fee itself is applied.
                            PriceInfoEntry.ServiceFee = PriceInfoEntry.ServiceFee + _EquivPrice;
                            PriceInfoEntry.OrginalServiceFee = PriceInfoEntry.ServiceFee;

                            _BookingFee = _BookingFee + _EquivPrice * PriceInfoEntry.PaxQty;
                        }

                        // Reconciles the buckets with the applied fee: any excess goes to markup
                        // and any shortfall to discount, so markup + gross - discount equals
                        // ServiceFee. Starting from ServiceFee 0 with gross 10 and discount 3 (net
                        // 7), a fee of 12 raises markup by 5, and a maximum of 4 raises discount
                        // by 3, giving 10 - 6 = 4.
                        if (PriceInfoEntry.ServiceFee > _MarkupFee + _GrossServiceFee - _AutoDiscount)
                        {
                            _MarkupFee = _MarkupFee + (PriceInfoEntry.ServiceFee - (_MarkupFee + _GrossServiceFee - _AutoDiscount));
                        }
                        else if (PriceInfoEntry.ServiceFee < _MarkupFee + _GrossServiceFee - _AutoDiscount)
                        {
                            _AutoDiscount = _AutoDiscount + (_MarkupFee + _GrossServiceFee - _AutoDiscount - PriceInfoEntry.ServiceFee);
                        }

                        // The bucket amounts are added to the entry rather than assigned, so any
                        // values it already held are kept.
                        PriceInfoEntry.GrossServiceFee = PriceInfoEntry.GrossServiceFee + _GrossServiceFee;
                        PriceInfoEntry.MarkupFee = PriceInfoEntry.MarkupFee + _MarkupFee;
                        PriceInfoEntry.AutoDiscount = PriceInfoEntry.AutoDiscount + _AutoDiscount;

                        // TotalPrice is per passenger: base fare plus applied fee plus tax;
                        // NetPrice multiplies it by PaxQty.
                        PriceInfoEntry.TotalPrice = PriceInfoEntry.EquivPrice + PriceInfoEntry.ServiceFee + PriceInfoEntry.TaxFee;
                        PriceInfoEntry.NetPrice = Convert.ToDecimal((Convert.ToDecimal(PriceInfoEntry.TotalPrice * PriceInfoEntry.PaxQty)));
                        _NetPrice = _NetPrice + PriceInfoEntry.NetPrice;
                        _PaxCount = _PaxCount + PriceInfoEntry.PaxQty;
                    }

                    // The result's ServiceFee is the passenger-weighted fee total, not the
                    // per-passenger fee.
                    lstAirResult[i].NetPrice = _NetPrice;
                    lstAirResult[i].ServiceFee = _BookingFee;

                    // AvgPrice is NetPrice per passenger; if PaxQty sums to 0 across PriceInfo,
                    // decimal division throws DivideByZeroException.
                    lstAirResult[i].AvgPrice = Convert.ToDecimal(Convert.ToDecimal(lstAirResult[i].NetPrice / _PaxCount));
                }
            }
            // The same list instance is returned, with its entries changed in place.
            return lstAirResult;
        }
    }
}
