/*
 * Builds an OpenTravel low-fare search request for one airline, sends it through
 * FlybaghdadCommon.GetResponse and turns the XML reply into a list of AirResult objects.
 * OTA_AirLowFareSearchRQ builds the request XML from an AirSearch by string concatenation and
 * returns the raw reply text, which the caller then passes to ToAirResult. ToAirResult walks each
 * priced itinerary, then each leg and each flight segment within it, to fill flight details,
 * per-leg summaries, per-passenger-type prices added into itinerary totals, and a text summary of
 * the refund and change rules. Both methods are stateless; any failure while parsing is rethrown
 * as one wrapped exception.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Utility;

using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Reflection;

namespace ObbeMex.Air.Flybaghdad
{
    /// <summary>
    /// Static and holds no fields, so each call builds its request or parses its reply without
    /// depending on any earlier call.
    /// </summary>
    public static class OTA_AirLowFareSearchWS
    {
        /// <summary>
        /// Asks Fly Baghdad for the lowest fares of the search: an OTA_AirLowFareSearchRQ with the
        /// Flybaghdad_AgentID as requestor, one OriginDestinationInformation per leg (the return
        /// leg from ArrivalOn on a round trip) and the passenger counts (children as CHD), sent to
        /// Flybaghdad_URL; the reply text, which ToAirResult maps.
        /// </summary>
        public static string OTA_AirLowFareSearchRQ(AirSearch objAirSearch)
        {
            // Each fare location becomes one outbound leg tuple (date, from, to), kept in the same
            // order as FareLocations.
            var legs = objAirSearch.FareLocations.Select(l => (l.DepartureOn, l.DepartureLocation, l.ArrivalLocation)).ToList();
            // A return leg is added only when the flight type string equals the RoundTrip enum
            // name and the first location has an ArrivalOn date; for example A to B on d1 with
            // ArrivalOn d2 gives the legs (d1, A, B) and (d2, B, A).
            if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString() && objAirSearch.FareLocations[0].ArrivalOn.HasValue)
            {
                legs.Add((objAirSearch.FareLocations[0].ArrivalOn.Value, objAirSearch.FareLocations[0].ArrivalLocation, objAirSearch.FareLocations[0].DepartureLocation));
            }
            // The departure time is always written as T00:00:00, so only the date of each leg is
            // sent. Both location codes pass through GetAirlinesCode before they are written. Only
            // ADT, CNN and INF entries with a quantity above zero become PassengerTypeQuantity
            // elements, so 2 ADT and 1 CNN give Code='ADT' Quantity='2' and Code='CHD'
            // Quantity='1'.
            string request = "<OTA_AirLowFareSearchRQ xmlns='http://www.opentravel.org/OTA/2003/05' EchoToken='50987' TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now)
                + "' Target='" + Shared.Value("Flybaghdad_Target") + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>"
                + "<POS><Source AirlineVendorID='IF' ISOCountry='IQ' ISOCurrency='USD'><RequestorID Type='5' ID='" + Shared.Value("Flybaghdad_AgentID") + "'/></Source></POS>"
                + string.Concat(legs.Select(l => "<OriginDestinationInformation><DepartureDateTime>" + l.Item1.ToString("yyyy-MM-dd") + "T00:00:00</DepartureDateTime><OriginLocation LocationCode='"
                    + STPFunctions.GetAirlinesCode(l.Item2) + "'/><DestinationLocation LocationCode='" + STPFunctions.GetAirlinesCode(l.Item3) + "'/></OriginDestinationInformation>"))
                + "<TravelerInfoSummary><AirTravelerAvail>" + string.Concat(objAirSearch.PaxType.Where(p => p.Qty > 0 && (p.Type == En_PaxType.ADT || p.Type == En_PaxType.CNN || p.Type == En_PaxType.INF))
                    .Select(p => "<PassengerTypeQuantity Code='" + (p.Type == En_PaxType.CNN ? "CHD" : p.Type.ToString()) + "' Quantity='" + p.Qty + "'/>"))
                + "</AirTravelerAvail></TravelerInfoSummary></OTA_AirLowFareSearchRQ>";
            // The request name tells the shared helper which operation it is calling, and the
            // reply text comes back unparsed.
            return FlybaghdadCommon.GetResponse(request, FlybaghdadCommon.En_RequestName.OTA_AirLowFareSearchWS);
        }

        /// <summary>
        /// Returns an empty list when the reply has no PricedItinerary elements. A missing required
        /// element or attribute, or an unparsable number or date, throws and reaches the catch at
        /// the end.
        /// </summary>
        public static List<AirResult> ToAirResult(string ObjRespoce)
        {
            List<AirResult> lstAirResult = new List<AirResult>();
            try
            {
                // Removing the default namespace declaration lets the plain-name Element and
                // Elements lookups below match. This replace only matches that exact double-quoted
                // form; if it does not match, the root lookup returns null and the next call
                // throws.
                ObjRespoce = ObjRespoce.Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", "");

                XDocument xmlDoc = XDocument.Parse(ObjRespoce);

                int count = 0;

                foreach (XElement _PricedItineraries in xmlDoc.Element("OTA_AirLowFareSearchRS").Elements("PricedItineraries").Elements("PricedItinerary"))
                {
                    AirResult objAirResult = new AirResult();

                    objAirResult.Supplier = En_Provider.Flybaghdad.ToString();

                    // These two properties store the parsed elements as XML text, with the
                    // namespace already removed.
                    objAirResult.Flybaghdad_OriginDestinationOptions = _PricedItineraries.Element("AirItinerary").Element("OriginDestinationOptions").ToString();
                    objAirResult.Flybaghdad_ItinTotalFare = _PricedItineraries.Element("AirItineraryPricingInfo").Element("ItinTotalFare").ToString();

                    // count is incremented per itinerary, so results in one reply get AirResultId 1, 2, 3 and so on.
                    objAirResult.AirResultId = ++count;
                    // Each OriginDestinationOption becomes one AirResultFromTo, in reply order.
                    objAirResult.AirResultFromTo = new List<AirResultFromTo>();

                    foreach (XElement _OriginDestinationOption in _PricedItineraries.Elements("AirItinerary").Elements("OriginDestinationOptions").Elements("OriginDestinationOption"))
                    {
                        AirResultFromTo objAirResultFromTo = new AirResultFromTo();

                        objAirResultFromTo.FlightDetails = new List<FlightDetails>();

                        // count_FlightSegment is the index of the current segment and is used to
                        // find the previous segment's arrival for the connection time.
                        int count_FlightSegment = 0;

                        // SumOfMinutes adds up only the segments' own Duration values, so time
                        // spent on the ground between flights is not included.
                        int SumOfMinutes = 0;

                        foreach (XElement _FlightSegment in _OriginDestinationOption.Elements("FlightSegment"))
                        {
                            string DepartureDateTime = _FlightSegment.Attribute("DepartureDateTime").Value;
                            string ArrivalDateTime = _FlightSegment.Attribute("ArrivalDateTime").Value;
                            // The cabin class is derived from the booking code by
                            // SabreUtility.GetFareClass_String. Class lists and segment details
                            // use this derived value.
                            string Class = SabreUtility.GetFareClass_String(_FlightSegment.Attribute("ResBookDesigCode").Value);

                            FlightDetails objFlightDetails = new FlightDetails();

                            // Terminals are optional, and each one is set only when its attribute
                            // is present.
                            if (_FlightSegment.Attribute("DepartureTerminal") != null) { objFlightDetails.TP_Original_Terminal = _FlightSegment.Attribute("DepartureTerminal").Value; }
                            if (_FlightSegment.Attribute("ArrivalTerminal") != null) { objFlightDetails.TP_Destination_Terminal = _FlightSegment.Attribute("ArrivalTerminal").Value; }

                            // The marketing carrier's code is preferred. If it is missing,
                            // OperatingAirline must have a Code attribute or this line throws.
                            if (_FlightSegment.Element("MarketingAirline") != null && _FlightSegment.Element("MarketingAirline").Attribute("Code") != null)
                                objFlightDetails.AirlineCode = _FlightSegment.Element("MarketingAirline").Attribute("Code").Value;
                            else
                                objFlightDetails.AirlineCode = _FlightSegment.Element("OperatingAirline").Attribute("Code").Value;

                            objFlightDetails.ResBookDesigCode = _FlightSegment.Attribute("ResBookDesigCode").Value;
                            objFlightDetails.FlightNo = _FlightSegment.Attribute("FlightNumber").Value;
                            objFlightDetails.AirCraft = _FlightSegment.Element("Equipment").Attribute("AirEquipType").Value;
                            objFlightDetails.ArrivalLocation = _FlightSegment.Element("ArrivalAirport").Attribute("LocationCode").Value;
                            objFlightDetails.DepartureLocation = _FlightSegment.Element("DepartureAirport").Attribute("LocationCode").Value;

                            // OperatingAirlineCode is filled only when the operating carrier
                            // differs from the code stored above, so it stays unset on a flight
                            // that the same carrier markets and operates.
                            if (objFlightDetails.AirlineCode != _FlightSegment.Element("OperatingAirline").Attribute("Code").Value)
                                objFlightDetails.OperatingAirlineCode = _FlightSegment.Element("OperatingAirline").Attribute("Code").Value;

                            objFlightDetails.FlightClass = Class;

                            // ClassList collects each distinct class across every segment of the
                            // itinerary, in first-seen order. For example, segments in Y, Y and C
                            // give ["Y", "C"]. The two branches below together add a class only
                            // when it is not already present.
                            if (objAirResult.ClassList == null)
                                objAirResult.ClassList = new List<string>();

                            // FlightClassList
                            if (objAirResult.ClassList.Count >= 1)
                            {
                                if (!objAirResult.ClassList.Contains(objFlightDetails.FlightClass))
                                {
                                    objAirResult.ClassList.Add(objFlightDetails.FlightClass);
                                }
                            }
                            else
                            {
                                objAirResult.ClassList.Add(objFlightDetails.FlightClass);
                            }

                            if (_FlightSegment.Attribute("Duration") != null)
                            {
                                // The first two digits after the colon is removed are read as
                                // hours and the next two as minutes, so "02:35" becomes "0235",
                                // which gives 2 h 35 min and adds 155 to SumOfMinutes. A value
                                // with fewer than four digits throws. A segment with no Duration
                                // attribute adds nothing and leaves its Duration unset.
                                string duration = _FlightSegment.Attribute("Duration").Value.ToString().Replace(":", "");

                                int hour = System.Convert.ToInt16(duration.Substring(0, 2));
                                int min = System.Convert.ToInt16(duration.Substring(2, 2));

                                objFlightDetails.Duration = DateTimeUtil.TimeDiffrenceInString(hour, min, "");

                                SumOfMinutes += (hour * 60) + min;
                            }

                            // DateTimeOffset.Parse(...).DateTime keeps the local clock time for the
                            // plain fields, while the GMT fields take the UTC value of the same
                            // instant.
                            objFlightDetails.DepartureDateTime = DateTimeOffset.Parse(DepartureDateTime).DateTime;
                            objFlightDetails.DepartureDateTimeGMT = DateTimeOffset.Parse(DepartureDateTime).UtcDateTime;

                            objFlightDetails.ArrivalDateTime = DateTimeOffset.Parse(ArrivalDateTime).DateTime;
                            objFlightDetails.ArrivalDateTimeGMT = DateTimeOffset.Parse(ArrivalDateTime).UtcDateTime;
                            // The first segment of a leg gets no TimeBetweenFlights. Each later
                            // segment's value is measured from the previous segment's local
                            // arrival to this segment's local departure.
                            if (count_FlightSegment != 0)
                                objFlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(objAirResultFromTo.FlightDetails[count_FlightSegment - 1].ArrivalDateTime, objFlightDetails.DepartureDateTime);

                            objAirResultFromTo.FlightDetails.Add(objFlightDetails);

                            count_FlightSegment++;
                        }
                        // The leg summary takes its start from the first segment and its end from
                        // the last. An option with no FlightSegment makes FlightDetails[0] throw.
                        int countFF = objAirResultFromTo.FlightDetails.Count;
                        objAirResultFromTo.DepartureLocation = objAirResultFromTo.FlightDetails[0].DepartureLocation.ToString();
                        objAirResultFromTo.DepartureDateTime = objAirResultFromTo.FlightDetails[0].DepartureDateTime;
                        objAirResultFromTo.DepartureDateTimeGMT = objAirResultFromTo.FlightDetails[0].DepartureDateTimeGMT;
                        objAirResultFromTo.ArrivalLocation = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalLocation.ToString();
                        objAirResultFromTo.ArrivalDateTime = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalDateTime;
                        objAirResultFromTo.ArrivalDateTimeGMT = objAirResultFromTo.FlightDetails[(countFF - 1)].ArrivalDateTimeGMT;
                        objAirResultFromTo.AirlineCode = objAirResultFromTo.FlightDetails[0].AirlineCode.ToString();

                        // A leg with one segment reuses that segment's Duration string, which
                        // stays unset if the attribute was missing. A leg with more segments
                        // formats the summed flight minutes, so segments of 90 and 120 minutes are
                        // shown as 210 minutes.
                        if (objAirResultFromTo.FlightDetails.Count == 1)
                        {
                            objAirResultFromTo.Duration = objAirResultFromTo.FlightDetails[0].Duration;
                        }
                        else
                        {
                            objAirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInStringBFM(0, SumOfMinutes, "");
                        }

                        objAirResult.AirResultFromTo.Add(objAirResultFromTo);
                    }

                    List<PriceInfo> lstPriceInfo = new List<PriceInfo>();
                    // Each PTC_FareBreakdown holds per-passenger amounts for one passenger type.
                    // The reply's CHD code is mapped back to CNN, reversing the renaming done when
                    // the request was built.
                    foreach (XElement _PTC_FareBreakdown in _PricedItineraries.Element("AirItineraryPricingInfo").Element("PTC_FareBreakdowns").Elements("PTC_FareBreakdown"))
                    {
                        PriceInfo objPriceInfo = new PriceInfo();
                        if (_PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Code").Value == "CHD")
                            objPriceInfo.PaxType = "CNN";
                        else
                            objPriceInfo.PaxType = _PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Code").Value;
                        objPriceInfo.PaxQty = Convert.ToInt32(_PTC_FareBreakdown.Element("PassengerTypeQuantity").Attribute("Quantity").Value);

                        objPriceInfo.Currency = _PTC_FareBreakdown.Element("PassengerFare").Element("BaseFare").Attribute("CurrencyCode").Value;
                        objPriceInfo.EquivPrice = System.Convert.ToDecimal(_PTC_FareBreakdown.Element("PassengerFare").Element("BaseFare").Attribute("Amount").Value);
                        objPriceInfo.TotalPrice = System.Convert.ToDecimal(_PTC_FareBreakdown.Element("PassengerFare").Element("TotalFare").Attribute("Amount").Value);

                        // Tax is derived as total minus base for one passenger. For example, a
                        // base of 100 and a total of 130 give a TaxFee of 30.
                        objPriceInfo.TaxFee = (objPriceInfo.TotalPrice) - (objPriceInfo.EquivPrice);

                        // Baggage is written as quantity then unit, for example "20 KG", and is
                        // set only when FareBaggageAllowance exists.
                        if (_PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance") != null)
                            objPriceInfo.Baggage = _PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance").Attribute("UnitOfMeasureQuantity").Value.ToString() + " " + _PTC_FareBreakdown.Element("PassengerFare").Element("FareBaggageAllowance").Attribute("UnitOfMeasure").Value.ToString();

                        // NetPrice and the three itinerary totals below are multiplied by the
                        // quantity. For 2 ADT at base 100 and total 130, NetPrice is 260, and 200,
                        // 60 and 260 are added to the itinerary's EquivPrice, TaxFee and
                        // TotalPrice.
                        objPriceInfo.NetPrice = Convert.ToDecimal(objPriceInfo.TotalPrice * objPriceInfo.PaxQty);

                        objAirResult.EquivPrice += ((objPriceInfo.EquivPrice) * (objPriceInfo.PaxQty));
                        objAirResult.TaxFee += ((objPriceInfo.TaxFee) * (objPriceInfo.PaxQty));
                        objAirResult.TotalPrice += ((objPriceInfo.TotalPrice) * (objPriceInfo.PaxQty));

                        lstPriceInfo.Add(objPriceInfo);
                    }

                    #region Refundable And Transferable Rules

                    // When there is no FareInfos element, Is_Refundable and RefundRules are not
                    // set for this itinerary.
                    if (_PricedItineraries.Element("AirItineraryPricingInfo").Element("FareInfos") != null)
                    {
                        string VoluntaryRules = string.Empty;
                        bool IsRefundable = false;

                        // j numbers the fare blocks from 1, so the text reads "1. XXX To YYY [ ...
                        // ] 2. ..." in FareInfo order.
                        int j = 1;

                        foreach (XElement _FareInfo in _PricedItineraries.Element("AirItineraryPricingInfo").Element("FareInfos").Elements("FareInfo"))
                        {
                            string RefundRules = j.ToString() + ". " + _FareInfo.Element("DepartureAirport").Attribute("LocationCode").Value.ToString() + " To " + _FareInfo.Element("ArrivalAirport").Attribute("LocationCode").Value.ToString() + " [ ";

                            j++;

                            // A FareInfo without RuleInfo still adds its numbered route with empty
                            // brackets. When RuleInfo is present, ChargesRules with both
                            // VoluntaryRefunds and VoluntaryChanges and their VolChangeInd
                            // attributes must exist, or the lookups throw.
                            if (_FareInfo.Element("RuleInfo") != null)
                            {
                                // Refundable Rule Starts
                                if (_FareInfo.Element("RuleInfo").Element("ChargesRules").Element("VoluntaryRefunds").Attribute("VolChangeInd").Value.ToString() == "true")
                                {
                                    // Refunds are enabled only when VolChangeInd is exactly the
                                    // lowercase string "true". One such fare is enough to mark the
                                    // whole itinerary refundable, since the flag is never reset.
                                    IsRefundable = true;
                                    // Each Penalty adds one phrase. A DepartureStatus that is
                                    // neither BEFORE nor AFTER, compared without regard to case,
                                    // adds no phrase but can still add a penalty amount.
                                    foreach (XElement _VoluntaryRefunds in _FareInfo.Element("RuleInfo").Element("ChargesRules").Element("VoluntaryRefunds").Elements("Penalty"))
                                    {
                                        if (_VoluntaryRefunds.Attribute("DepartureStatus") != null)
                                        {
                                            if (_VoluntaryRefunds.Attribute("DepartureStatus").Value.ToString().ToUpper() == "BEFORE")
                                            {
                                                RefundRules += " Refundable Before Departure " + "";
                                            }
                                            else if (_VoluntaryRefunds.Attribute("DepartureStatus").Value.ToString().ToUpper() == "AFTER")
                                            {
                                                RefundRules += " Refundable After Departure " + "";
                                            }
                                        }
                                        else
                                        {
                                            RefundRules += " Refundable " + "";
                                        }

                                        // The penalty text requires a CurrencyCode whenever Amount
                                        // is present.
                                        if (_VoluntaryRefunds.Attribute("Amount") != null)
                                        {
                                            RefundRules = RefundRules + " ( Penalty " + _VoluntaryRefunds.Attribute("CurrencyCode").Value.ToString() + " " + _VoluntaryRefunds.Attribute("Amount").Value.ToString() + " + Additional Fee ) ";
                                        }
                                    }
                                }
                                // Refundable Rule Ends



                                // Transferable Rules Staerts
                                if (_FareInfo.Element("RuleInfo").Element("ChargesRules").Element("VoluntaryChanges").Attribute("VolChangeInd").Value.ToString() == "true")
                                {
                                    // Change penalties follow the same pattern as refund
                                    // penalties, with phrases starting with a comma, but they
                                    // never affect IsRefundable.
                                    foreach (XElement _VoluntaryChanges in _FareInfo.Element("RuleInfo").Element("ChargesRules").Element("VoluntaryChanges").Elements("Penalty"))
                                    {
                                        if (_VoluntaryChanges.Attribute("DepartureStatus") != null)
                                        {
                                            if (_VoluntaryChanges.Attribute("DepartureStatus").Value.ToString().ToUpper() == "BEFORE")
                                            {
                                                RefundRules += ", Changeable Before Departure " + "";
                                            }
                                            else if (_VoluntaryChanges.Attribute("DepartureStatus").Value.ToString().ToUpper() == "AFTER")
                                            {
                                                RefundRules += ", Changeable After Departure " + "";
                                            }
                                        }
                                        else
                                        {
                                            RefundRules += ", Changeable " + "";
                                        }

                                        if (_VoluntaryChanges.Attribute("Amount") != null)
                                        {
                                            RefundRules = RefundRules + " ( Penalty " + _VoluntaryChanges.Attribute("CurrencyCode").Value.ToString() + " " + _VoluntaryChanges.Attribute("Amount").Value.ToString() + " + Additional Fee ) ";
                                        }
                                    }
                                }
                                //Transferable Rules Ends
                            }

                            // The closing bracket is added on every path, so each fare block ends
                            // with "] " whether or not any rules were found.
                            RefundRules += "] ";

                            VoluntaryRules += RefundRules;
                        }

                        // VoluntaryRules is non-empty whenever any FareInfo exists, since each
                        // block writes its route and brackets, so Is_Refundable is taken from
                        // whether any fare enables voluntary refunds.
                        if (!string.IsNullOrEmpty(VoluntaryRules))
                        {
                            objAirResult.Is_Refundable = IsRefundable;
                            objAirResult.RefundRules = VoluntaryRules;
                        }
                    }
                    #endregion

                    // PriceInfo keeps one entry per fare breakdown, in reply order.
                    objAirResult.PriceInfo = lstPriceInfo.ToArray();

                    // The ticketing carrier is taken from the first leg's airline. An itinerary
                    // with no OriginDestinationOption makes this index throw.
                    objAirResult.Ticket_VendorPrefCode = objAirResult.AirResultFromTo[0].AirlineCode;

                    lstAirResult.Add(objAirResult);
                }

                return lstAirResult;
            }
            catch (Exception ex)
            {
                // The caught exception is passed to ErrorHandling.CustomErrorMessage only to build
                // the message text, and the new exception carries just that message with no
                // InnerException.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.OTA, MethodBase.GetCurrentMethod(), ex, En_Provider.Flybaghdad.ToString()));
            }
        }
    }
}
