/*
 * Prices a list of air search results and labels each one's trip shape, changing the given objects
 * in place and returning the same list. ApplyServiceFee_VersionOld4 reads the active service-fee
 * rules and the portal settings once. It then tests every rule against the session user and each
 * flight detail, and writes per-PriceInfo fees, totals and an average price. Because it reads the
 * user IDs and the AirSearch object from the session, it needs a live HTTP session.
 * AirAvailabilityServiceFee classifies each result by its segments' locations, and ExternalPNR by
 * its country codes; both write the label only onto the first segment.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using TalviNex;
using static System.Net.Mime.MediaTypeNames;
using AutoMapper;
using STPSessionHelper;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {
        #region RunTime Applying

        /// <summary>
        /// For every flight detail of every segment, all four running sums start at zero. Each rule
        /// then adds its fixed Amount, or its Percentage of EquivPrice, when it matches. The
        /// PriceInfo items and the result totals are rewritten after every rule, so the values left
        /// at the end come from the last rule pass of the last flight detail.
        /// </summary>
        public static List<AirResult> ApplyServiceFee_VersionOld4(List<AirResult> lstAirResult)
        {
            // Supplies Air_MinServiceFee and Air_MaxServiceFee, which clamp every computed service
            // fee below.
            var ObjPortalSettings = PortalSettingsBL.PortalSettings_User("");
            var setting = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            int n;
            List<Air_ServiceRule> lstSBRuleExt = new List<Air_ServiceRule>();


            #region FetchAll_Active
            // GET ALL Air_ServiceRule FOR RULE VALIDATION WITHOUT CHECK USER & TRIP TYPE
            lstSBRuleExt = FetchAll_Active();
            #endregion


            // True while the current rule still matches; a rejection sets it to false, and it is
            // set back to true after each rule's pricing pass.
            bool Testvalue = true;
            for (n = 0; n <= lstAirResult.Count - 1; n++)
            {
                string strArrCountryCode = "";
                string strArrCityCode = "";
                string airLineCodes = "";
                string strClass = "";

                // The search criteria are read again from the session for every result; the
                // trip-type check only uses them when the value is not null.
                AirSearch objSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());


                for (int v = 0; v <= lstAirResult[n].AirResultFromTo.Count - 1; v++)
                {

                    #region Mark Up and Tax Region

                    for (int b = 0; b <= lstAirResult[n].AirResultFromTo[v].FlightDetails.Count - 1; b++)
                    {
                        // These sums are reset for each flight detail but not for each rule or
                        // PriceInfo item, so later rules and items add on top of earlier ones.
                        decimal total = 0;
                        decimal grossServiceFee = 0;
                        decimal markupFee = 0;
                        decimal autoDiscount = 0;

                        #region SABRE RULE/ FARE RULE VALIDATION

                        // With no active rules, the else branch still prices every item, using
                        // only the portal minimum and maximum.
                        if (lstSBRuleExt != null && lstSBRuleExt.Count > 0)
                        {

                            for (int i = 0; i <= lstSBRuleExt.Count - 1; i++)
                            {
                                //'Apply one by one on each traveller
                                //'Apply User Type
                                if (HttpContextHelper.Current.Session.GetString(En_Session.User_SubAccountID.ToString()) != null)
                                {
                                    // When a sub-account is in session, only SubAgentID rules
                                    // whose AppliedTo_List contains that ID wrapped in '#'
                                    // qualify. For example, "#12#34#" matches ID 34 but not ID 3.
                                    if (lstSBRuleExt[i].AppliedTo_Type != En_ServiceFeeType_Applied_Type.SubAgentID.ToString() || lstSBRuleExt[i].AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.User_SubAccountID.ToString()).ToString() + "#") == false)
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                    else if (((objSearch!= null)) && lstSBRuleExt[i].TripTypeRuleId_List != null && lstSBRuleExt[i].TripTypeRuleId_List.Contains("#" + objSearch.TripTypeId + "#") == false)
                                    {
                                        // The trip type is checked only for sub-agent users. A
                                        // null search or a null TripTypeRuleId_List lets the rule
                                        // pass.
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                    else
                                    {
                                        // A matching sub-agent rule jumps straight to the route
                                        // checks, so the account check below runs only when no
                                        // sub-account is in session.
                                        goto SubAgentValidated;
                                    }
                                }
                                if (HttpContextHelper.Current.Session.GetString(En_Session.User_AccountID.ToString()) != null)
                                {
                                    // An account user needs an AccountID rule that lists the
                                    // account ID in the same '#'-wrapped form; any other rule type
                                    // is rejected.
                                    if ((lstSBRuleExt[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.AccountID.ToString()) && lstSBRuleExt[i].AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.User_AccountID.ToString()).ToString() + "#"))
                                    {
                                        goto SubAgentValidated;
                                    }
                                    else
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if ((lstSBRuleExt[i].AppliedTo_Type != En_ServiceFeeType_Applied_Type.NotLogin.ToString()) || !string.IsNullOrEmpty(lstSBRuleExt[i].AppliedTo_List))
                                {
                                    // With no user IDs in session, only NotLogin rules whose
                                    // AppliedTo_List is null or empty fall through to the route
                                    // checks.
                                    Testvalue = false;
                                    goto nextfunction;
                                }

                                //'Apply Filter By ServiceRule Applied To
                                SubAgentValidated:
                                // Country Code Validation
                                strArrCountryCode = lstAirResult[n].AirResultFromTo[v].FlightDetails[b].ArrivalCountryCode;
                                // Domestic rules with a non-null CountryCode must contain the
                                // arrival country of this flight detail.
                                if (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.Domestic.ToString() && lstSBRuleExt[i].CountryCode != null && lstSBRuleExt[i].CountryCode.Contains(strArrCountryCode) == false)
                                {
                                    Testvalue = false;
                                    goto nextfunction;
                                }
                                // City Code Validation
                                strArrCityCode = lstAirResult[n].AirResultFromTo[v].FlightDetails[b].ArrivalCityCode;
                                // International rules with a non-null CityCodeList must contain
                                // the arrival city of this flight detail.
                                if (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.International.ToString() && lstSBRuleExt[i].CityCodeList != null && lstSBRuleExt[i].CityCodeList.Contains(strArrCityCode) == false)
                                {
                                    Testvalue = false;
                                    goto nextfunction;
                                }
                                // Airline Code Validation
                                airLineCodes = lstAirResult[n].AirResultFromTo[v].FlightDetails[b].AirlineCode;

                                // Airline and deal-code checks apply only to FareRule rules.
                                if (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareRule.ToString())
                                {
                                    if (lstSBRuleExt[i].AirlineCodeList != null && lstSBRuleExt[i].AirlineCodeList.Contains(airLineCodes) == false)
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                    //Fare Rule Validation
                                    //Deal is Null means fare rule require
                                    if (lstSBRuleExt[i].IsDealcode == true && lstAirResult[n].DealCode == null)
                                    {
                                        // A FareRule marked IsDealcode matches only results that
                                        // carry a DealCode.
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }

                                //FareClass Validation
                                strClass = lstAirResult[n].AirResultFromTo[v].FlightDetails[b].FlightClass.ToString();
                                // A FareClassRule with a non-null list other than "Any" that does
                                // not list this flight's class is rejected here, before the cabin
                                // checks below.
                                if (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName == En_Air_ServiceRuleTypes.FareClassRule.ToString() && lstSBRuleExt[i].FareClassList != null && lstSBRuleExt[i].FareClassList != "Any".ToString() && !lstSBRuleExt[i].FareClassList.Contains(strClass))
                                {
                                    Testvalue = false;
                                    goto nextfunction;
                                }
                                else if (strClass == "Business".ToString())
                                {
                                    // For the six named cabins, any rule with a non-null
                                    // FareClassList must be a FareClassRule that lists that cabin.
                                    // So a FareClassRule whose list is "Any" is rejected for a
                                    // "Business" flight, while a rule with a null FareClassList
                                    // passes.
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("Business".ToString())))
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if (strClass == "Economy".ToString())
                                {
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("Economy".ToString())))
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if (strClass == "First".ToString())
                                {
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("First".ToString())))
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if (strClass == "Premium Business".ToString())
                                {
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("Premium Business".ToString())))
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if (strClass == "Premium Economy".ToString())
                                {
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("Premium Economy".ToString())))
                                    {
                                        Testvalue = false;
                                        goto nextfunction;
                                    }
                                }
                                else if (strClass == "Premium First".ToString())
                                {
                                    if (lstSBRuleExt[i].FareClassList != null && (lstSBRuleExt[i].ServiceRuleType.ServiceRuleName != En_Air_ServiceRuleTypes.FareClassRule.ToString() || !lstSBRuleExt[i].FareClassList.Contains("Premium First".ToString())))
                                    {
                                        // This branch has no goto, but control reaches
                                        // nextfunction next either way.
                                        Testvalue = false;
                                    }
                                }
                            // Rejected rules also arrive here: the loop below adds nothing for
                            // them, yet still clamps and rewrites every item's fees from the sums
                            // gathered so far.
                            nextfunction:
                                decimal ar = 0;
                                decimal sr = 0;
                                decimal sr1 = 0;


                                // ar, sr and sr1 collect this pass's net price, service fee and
                                // passenger count across all PriceInfo rows.
                                foreach (PriceInfo item in lstAirResult[n].PriceInfo)
                                {

                                    decimal discountBefore = autoDiscount;
                                    // A matching rule with an Amount uses it and ignores
                                    // Percentage. If Amount is null, Percentage is used.
                                    if (lstSBRuleExt[i].Amount != null && Testvalue != false)
                                    {
                                        total = total + System.Convert.ToDecimal(lstSBRuleExt[i].Amount);
                                        if (lstSBRuleExt[i].SFType == "GrossServiceFee")
                                        {

                                            grossServiceFee = grossServiceFee + System.Convert.ToDecimal(lstSBRuleExt[i].Amount);

                                        }
                                        if (lstSBRuleExt[i].SFType == "MarkupFee")
                                        {


                                            markupFee = markupFee + System.Convert.ToDecimal(lstSBRuleExt[i].Amount);
                                        }
                                        if (lstSBRuleExt[i].SFType == "AutoDiscount")
                                        {

                                            autoDiscount = autoDiscount + System.Convert.ToDecimal(lstSBRuleExt[i].Amount);
                                        }

                                    }
                                    else if (lstSBRuleExt[i].Percentage != null)
                                    {
                                        if (Testvalue == true)
                                        {
                                            // Percentages apply to each item's EquivPrice; for
                                            // example, 5 on an EquivPrice of 200 adds 10.
                                            total = total + (item.EquivPrice * System.Convert.ToDecimal(lstSBRuleExt[i].Percentage) /100);
                                            if (lstSBRuleExt[i].SFType == "GrossServiceFee")
                                            {

                                                grossServiceFee = grossServiceFee + (item.EquivPrice * System.Convert.ToDecimal(lstSBRuleExt[i].Percentage) / 100);

                                            }
                                            if (lstSBRuleExt[i].SFType == "MarkupFee")
                                            {

                                                markupFee = markupFee + (item.EquivPrice * System.Convert.ToDecimal(lstSBRuleExt[i].Percentage) / 100);
                                            }
                                            if (lstSBRuleExt[i].SFType == "AutoDiscount")
                                            {
                                                autoDiscount = autoDiscount + (item.EquivPrice * System.Convert.ToDecimal(lstSBRuleExt[i].Percentage) / 100);
                                            }

                                        }
                                    }


                                    // Each pass subtracts twice the discount added in this pass,
                                    // since that discount was also added to total above.
                                    total = total - 2 * (autoDiscount - discountBefore);

                                    //For to check the minimum service fee.
                                    if (ObjPortalSettings.Air_MinServiceFee != null && ObjPortalSettings.Air_MinServiceFee > total)
                                    {
                                        // The minimum is checked first, so when the minimum is
                                        // above the maximum, a total below the minimum gets the
                                        // minimum.
                                        item.ServiceFee = System.Convert.ToDecimal(ObjPortalSettings.Air_MinServiceFee);
                                        item.OrginalServiceFee = item.ServiceFee;
                                        sr = sr +  System.Convert.ToDecimal(ObjPortalSettings.Air_MinServiceFee) * item.PaxQty;
                                    }
                                    //For to check the Maximum service fee.
                                    else if (ObjPortalSettings.Air_MaxServiceFee != null && ObjPortalSettings.Air_MaxServiceFee < total)
                                    {
                                        item.ServiceFee = System.Convert.ToDecimal(ObjPortalSettings.Air_MaxServiceFee);
                                        item.OrginalServiceFee = item.ServiceFee;
                                        sr = sr + System.Convert.ToDecimal(ObjPortalSettings.Air_MaxServiceFee) * item.PaxQty;
                                    }
                                    else
                                    {
                                        //variable to store the totals when multiple rows
                                        item.ServiceFee = total;
                                        item.OrginalServiceFee = item.ServiceFee;
                                        sr = sr + total * item.PaxQty;


                                    }



                                    //done for the service fee calculation with 3 fees

                                    if (item.ServiceFee > (markupFee + grossServiceFee - autoDiscount))
                                    {
                                        // After this step, markupFee + grossServiceFee -
                                        // autoDiscount equals item.ServiceFee. A clamped fee of 25
                                        // against buckets summing to 10 raises markupFee by 15; a
                                        // fee of 5 raises autoDiscount by 5.
                                        markupFee = markupFee + (item.ServiceFee - (markupFee + grossServiceFee - autoDiscount));
                                    }
                                    else if (item.ServiceFee < (markupFee + grossServiceFee - autoDiscount))
                                    {
                                        autoDiscount = autoDiscount + ((markupFee + grossServiceFee - autoDiscount) - item.ServiceFee);

                                    }
                                    //end  of service fee calculations


                                    item.GrossServiceFee = grossServiceFee;
                                    item.MarkupFee = markupFee;
                                    item.AutoDiscount = autoDiscount;


                                    // Example: EquivPrice 200, ServiceFee 10 and TaxFee 30 give
                                    // TotalPrice 240; with PaxQty 2, NetPrice is 480.
                                    item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;

                                    //for multiple rows calculations                  
                                    item.NetPrice = System.Convert.ToDecimal(System.Convert.ToDecimal(item.TotalPrice * item.PaxQty));

                                    //variable to store the totals when multiple rows
                                    ar = ar + item.NetPrice;
                                    //variable to store the totals when multiple rows
                                    sr1 = sr1 + item.PaxQty;

                                }

                                // Written after every rule, so a later rule replaces these totals.
                                // Continuing the example, ar 480 and sr1 2 give an AvgPrice of
                                // 240. An empty PriceInfo list leaves sr1 at zero, and the decimal
                                // division then throws DivideByZeroException.
                                lstAirResult[n].NetPrice = ar;
                                //variable to store the totals when multiple rows
                                lstAirResult[n].ServiceFee = sr;
                                //variable to store the totals when multiple rows
                                lstAirResult[n].AvgPrice = System.Convert.ToDecimal(System.Convert.ToDecimal(lstAirResult[n].NetPrice / sr1));
                                // Resets the match flag so the next rule is tested from scratch.
                                Testvalue = true;
                            }
                        }
                        else
                        {

                            //for multiple row
                            decimal sres = 0;
                            decimal ar2 = 0;
                            decimal sr2 = 0;

                            // With no rules, each item's base fee is zero before clamping. So a
                            // positive Air_MinServiceFee becomes the fee, and otherwise the fee
                            // stays zero.
                            foreach (PriceInfo item in lstAirResult[n].PriceInfo)
                            {

                                total = 0;
                                //For to check the minimum service fee.
                                if (ObjPortalSettings.Air_MinServiceFee != null && ObjPortalSettings.Air_MinServiceFee > total)
                                {
                                    item.ServiceFee = System.Convert.ToDecimal(ObjPortalSettings.Air_MinServiceFee);
                                    item.OrginalServiceFee = item.ServiceFee;
                                    //for multiple row
                                    sres = sres + (System.Convert.ToDecimal(ObjPortalSettings.Air_MinServiceFee) * item.PaxQty);

                                }
                                //For to check the Maximum service fee.
                                else if (ObjPortalSettings.Air_MaxServiceFee != null && ObjPortalSettings.Air_MaxServiceFee < total)
                                {
                                    item.ServiceFee = System.Convert.ToDecimal(ObjPortalSettings.Air_MaxServiceFee);
                                    item.OrginalServiceFee = item.ServiceFee;
                                    //for multiple row
                                    sres = sres + (System.Convert.ToDecimal(ObjPortalSettings.Air_MaxServiceFee) * item.PaxQty);
                                }
                                else
                                {
                                    //variable to store the totals when multiple rows
                                    item.ServiceFee = total;
                                    item.OrginalServiceFee = item.ServiceFee;
                                    //for multiple rows
                                    sres = sres + (total * item.PaxQty); 

                                }
                                //done for the service fee calculation with 3 fees
                                if (item.ServiceFee > (markupFee + grossServiceFee - autoDiscount))
                                {

                                    // The sums start at zero here and are not reset per item. With
                                    // a minimum of 5, the first item raises markupFee to 5, and
                                    // later items need no change.
                                    markupFee = markupFee + (item.ServiceFee - (markupFee + grossServiceFee - autoDiscount));
                                }
                                else if (item.ServiceFee < (markupFee + grossServiceFee - autoDiscount))
                                {
                                    autoDiscount = autoDiscount + ((markupFee + grossServiceFee - autoDiscount) - item.ServiceFee);
                                }
                                //end of service fee calculations

                                item.GrossServiceFee = grossServiceFee;
                                item.MarkupFee = markupFee;
                                item.AutoDiscount = autoDiscount;

                                item.TotalPrice = item.EquivPrice + item.ServiceFee + item.TaxFee;


                                //for multiple rows calculations  
                                item.NetPrice = Convert.ToDecimal(Convert.ToDecimal(item.TotalPrice * item.PaxQty));
                                

                                //for multiple rows
                                ar2 = ar2 + item.NetPrice;
                                sr2 = sr2 + item.PaxQty;

                            }
                            //for multiple aco rows
                            lstAirResult[n].NetPrice = ar2;
                            lstAirResult[n].ServiceFee = sres;
                            // An empty PriceInfo list makes sr2 zero, and this decimal division
                            // then throws DivideByZeroException.
                            lstAirResult[n].AvgPrice = System.Convert.ToDecimal(System.Convert.ToDecimal(lstAirResult[n].NetPrice / sr2));

                        }
                        #endregion



                    }

                    #endregion

                }

            }
            return lstAirResult;
        }

        /// <summary>
        /// Labels each result by its segment count plus ARNK and by how the segments connect. The
        /// label goes into the first segment's JourneyType.
        /// </summary>
        public static List<AirResult> AirAvailabilityServiceFee(List<AirResult> listAirResult)
        {
            // ArrivalFlightLeg is never changed in this method, so flightLeg - ArrivalFlightLeg
            // equals flightLeg.
            int flightLeg = 0, ArrivalFlightLeg = 0;
            string tripType = "";
            string arrival = "";
            string depatature = "";
            // Set to "1" when any segment arrives where the next one departs; it is reset for each
            // result.
            string sameCityCode = "0";

            for (int i = 0; i < listAirResult.Count; i++)
            {
                sameCityCode = "0";
                for (int j = 0; j < listAirResult[i].AirResultFromTo.Count(); j++)
                {
                    // The same value is assigned on every pass; ARNK adds its count to the number
                    // of segments.
                    flightLeg = listAirResult[i].AirResultFromTo.Count() + listAirResult[i].ARNK;
                    depatature = listAirResult[i].AirResultFromTo[0].DepartureLocation;
                    // After the loop, arrival holds the last segment's arrival and depatature the
                    // first segment's departure.
                    arrival = listAirResult[i].AirResultFromTo[j].ArrivalLocation;
                    var depCityCode = listAirResult[i].AirResultFromTo[j].DepartureCityCode;
                    var arrcityCode = listAirResult[i].AirResultFromTo[j].ArrivalCityCode;

                    // The last segment has no successor, so j + 1 is only read for earlier
                    // segments.
                    if (listAirResult[i].AirResultFromTo.Count() != 1 && j != listAirResult[i].AirResultFromTo.Count() - 1)
                    {
                        if (listAirResult[i].AirResultFromTo[j].ArrivalLocation == listAirResult[i].AirResultFromTo[j + 1].DepartureLocation)
                        {
                            sameCityCode = "1";
                        }
                    }
                }
                // Example: segments A to B and B to A with ARNK 0 give flightLeg 2, a connected
                // pair, and a journey ending where it began, so the result is RoundTrip.
                if (flightLeg == 2 && sameCityCode == "1" && arrival == depatature)
                {
                    tripType = "RoundTrip";
                }
                else if (flightLeg == 1)
                {
                    tripType = "OneWay";
                }
                else if ((flightLeg - ArrivalFlightLeg) == 2)
                {
                    if (arrival == depatature && sameCityCode == "1")
                    {
                        // This condition repeats the first test. So with flightLeg 2, segments A
                        // to B and B to C, or a single segment plus ARNK 1, become MultiCity.
                        tripType = "RoundTrip";
                    }
                    else
                    {
                        tripType = "MultiCity";
                    }
                }
                else
                {
                    tripType = "MultiCity";
                }
                // A result with no segments has no first element to receive the label. It would
                // also keep flightLeg and arrival from the previous result.
                listAirResult[i].AirResultFromTo[0].JourneyType = tripType;
            }
            return listAirResult;
        }
        /// <summary>
        /// Classifies external PNR results by country codes instead of locations. It compares the
        /// first flight's departure country with the arrival country of the last flight read.
        /// </summary>
        public static List<AirResult> ExternalPNR(List<AirResult> listAirResult)
        {
            // ArrivalFlightLeg stays zero, so the differences tested below equal flightLeg.
            int flightLeg = 0, ArrivalFlightLeg = 0;
            string departureCountry = "";
            string departureAirportName = "";
            string arrivalCountry = "";
            string arrivalAirportName = "";
            string tripType = "";
            string firstleg = "";

            for (int i = 0; i < listAirResult.Count; i++)
            {
                for (int j = 0; j < listAirResult[i].AirResultFromTo.Count(); j++)
                {
                    // Segment count plus ARNK, as in AirAvailabilityServiceFee.
                    flightLeg = listAirResult[i].AirResultFromTo.Count() + listAirResult[i].ARNK;
                    if (listAirResult[i].AirResultFromTo[j].FlightDetails != null)
                    {
                        for (int f = 0; f < listAirResult[i].AirResultFromTo[j].FlightDetails.Count(); f++)
                        {
                            // Segments whose FlightDetails is null are skipped. The country values
                            // then come from the last segment that has details, and they can carry
                            // over from a previous result.
                            departureCountry = listAirResult[i].AirResultFromTo[0].FlightDetails[0].DepartureCountryCode;
                            departureAirportName = listAirResult[i].AirResultFromTo[0].FlightDetails[0].DepartureAirportName;
                            arrivalCountry = listAirResult[i].AirResultFromTo[j].FlightDetails[f].ArrivalCountryCode;
                            arrivalAirportName = listAirResult[i].AirResultFromTo[j].FlightDetails[f].ArrivalAirportName;
                            // firstleg is the arrival country of the first flight in the last
                            // segment read.
                            firstleg = listAirResult[i].AirResultFromTo[j].FlightDetails[0].ArrivalCountryCode;
                        }
                    }
                    var depCityCode = listAirResult[i].AirResultFromTo[j].DepartureCityCode;
                    var arrcityCode = listAirResult[i].AirResultFromTo[j].ArrivalCityCode;
                }
                // Example: two segments going from country P to Q and then from Q back to P give
                // RoundTrip. P to Q and then Q to R fall through to MultiCity.
                if (flightLeg == 2 && ArrivalFlightLeg == 0 && departureCountry == arrivalCountry)
                {
                    tripType = "RoundTrip";
                }
                else if (flightLeg == 1)
                {
                    // A single segment is OneWay, whatever its flights' countries are.
                    tripType = "OneWay";
                }
                else if ((flightLeg - ArrivalFlightLeg) == 1)
                {
                    tripType = "OneWay";
                    if (departureCountry != firstleg && departureCountry == arrivalCountry)
                    {
                        tripType = "RoundTrip";
                    }
                }
                else if ((flightLeg - ArrivalFlightLeg) == 2)
                {
                    // Reached only with flightLeg 2 and differing countries, so the result is
                    // MultiCity.
                    if (departureCountry == arrivalCountry)
                    {
                        tripType = "RoundTrip";
                    }
                    else
                    {
                        tripType = "MultiCity";
                    }
                }
                else
                {
                    // Three or more legs always count as MultiCity.
                    tripType = "MultiCity";
                }
                // Only the first segment's JourneyType is set; a result with no segments has no
                // element to receive it.
                listAirResult[i].AirResultFromTo[0].JourneyType = tripType;
            }
            return listAirResult;
        }
        #endregion
    }
}
