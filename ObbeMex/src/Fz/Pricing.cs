/*
 * Turns a fare-quote reply into flat AirResult offers, one for each fare type offered on each
 * flight segment. Two entry points do the same work: ToAirResultV1 reads raw SOAP XML and
 * ToAirResult reads an already-typed ViewFareQuote object. Each offer joins the segment to its
 * SegmentDetail and LegDetail records, takes baggage text from BAG taxes, and gets one PriceInfo
 * for each passenger type. When the stored search has more than one FareLocation, offers for the
 * second route become return legs, and each is paired with every outbound offer that lands at
 * least 60 minutes earlier. Prices are then summed and SetBaggageAllowance runs on the final list.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using static ZentaVik.Utility;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Xml.Linq;
using System.Reflection;


namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// Builds AirResult lists from fare-quote replies. It reads passenger counts and the route list
    /// from the AirSearch given to the constructor.
    /// </summary>
    public class Pricing
    {
        /// <summary>
        /// The search request whose PaxType quantities fill PriceInfo.PaxQty and whose
        /// FareLocations decide whether results are paired into round trips.
        /// </summary>
        AirSearch objSearch;

        /// <summary>
        /// Keeps the search object that both conversion methods read. A Pricing instance cannot
        /// price anything without it.
        /// </summary>
        public Pricing(ref AirSearch objAirSearch)
        {
            objSearch = objAirSearch;
        }

        /// <summary>
        /// Parses a raw XML fare-quote reply into offers. It returns null when no offer is built.
        /// Any failure while reading comes back as a plain Exception with a custom message.
        /// </summary>
        public List<AirResult> ToAirResultV1(string Response)
        {
            try
            {
                List<AirResult> objAirResults = new List<AirResult>();
                // Lookups use local element names with no XML namespace, so the envelope and its
                // children must be unqualified. If any step is missing, the next .Element call
                // throws a NullReferenceException, which the catch below rewraps.
                XElement Quote = XDocument.Parse(Response).Element("Envelope").Element("Body").Element("RetrieveFareQuoteResponse").Element("RetrieveFareQuoteResult");
                IEnumerable<XElement> segmentElements = Quote.Element("FlightSegments").Elements("FlightSegment");
                IEnumerable<XElement> segmentDetailsElements = Quote.Element("SegmentDetails").Elements("SegmentDetail");
                // Keeps only tax entries whose TaxCode contains "BAG". Their TaxDesc text later
                // becomes each leg's baggage allowance.
                IEnumerable<XElement> taxDetailsElements = Quote.Element("TaxDetails").Elements("TaxDetail").Where(c => c.Element("TaxCode").Value.Contains("BAG"));

                foreach (var seg in segmentElements)
                {
                    foreach (XElement fareType in seg.Element("FareTypes").Elements("FareType"))
                    {
                        if (fareType != null)
                        {
                            AirResult objAirResult = new AirResult();
                            // Ids count up from 1 in creation order across all segments, e.g. the
                            // third fare type built overall gets 3. The round-trip pairing below
                            // relies on these ids being unique.
                            objAirResult.AirResultId = objAirResults.Count + 1;
                            // An empty FareTypeID becomes "0", so Convert.ToInt32 never sees an
                            // empty string. A missing element still throws.
                            string fareTypeId = string.IsNullOrEmpty(fareType.Element("FareTypeID").Value) ? "0" : fareType.Element("FareTypeID").Value;
                            objAirResult.fzFareTypeId = Convert.ToInt32(fareTypeId);
                            objAirResult.fzFareType = string.IsNullOrEmpty(fareType.Element("FareTypeName").Value) ? "" : fareType.Element("FareTypeName").Value;
                            objAirResult.ClassList = new List<string>();
                            // Only fare type id 1 is marked non-refundable. Every other id,
                            // including the 0 default, is refundable.
                            objAirResult.Is_Refundable = Convert.ToInt32(fareTypeId) == 1 ? false : true;
                            objAirResult.Supplier = En_Provider.Fz.ToString();
                            objAirResult.Is_UCCF_Supported = false;
                            objAirResult.AirResultFromTo = new List<AirResultFromTo>();
                            AirResultFromTo objFromTo = new AirResultFromTo();
                            // An empty LFID gives 0. The raw string, not this number, is what the
                            // SegmentDetail match below compares.
                            int LFID = string.IsNullOrEmpty(seg.Element("LFID").Value) ? 0 : int.Parse(seg.Element("LFID").Value);
                            objFromTo.LFID = LFID;


                            IEnumerable<XElement> fareInfo = fareType.Element("FareInfos").Elements("FareInfo");

                            // Defaults to "0" so fzFareInfoId is 0 when the fare type has no
                            // FareInfo or an empty FareID.
                            string FareID = "0";
                            var FirstFareInfo = fareInfo.FirstOrDefault();
                            if (FirstFareInfo != null)
                            {
                                FareID = string.IsNullOrEmpty(FirstFareInfo.Element("FareID").Value) ? "0" : FirstFareInfo.Element("FareID").Value;
                            }
                            objFromTo.fzFareInfoId = Convert.ToInt32(FareID);

                            // Matches the segment's detail record by LFID and DepartureDate
                            // strings. Single throws when zero or several records match, and that
                            // aborts the whole conversion through the catch.
                            var segmentDetailsElement = segmentDetailsElements.Single(s => s.Element("LFID").Value == seg.Element("LFID").Value && s.Element("DepartureDate").Value == seg.Element("DepartureDate").Value);
                            if (segmentDetailsElement != null)
                            {
                                objFromTo.DepartureLocation = segmentDetailsElement.Element("Origin").Value;
                                objFromTo.DepartureDateTime = Convert.ToDateTime(segmentDetailsElement.Element("DepartureDate").Value);
                                // The parsed date has no time zone kind, so ToUniversalTime treats
                                // it as the server's local time. The GMT fields therefore shift by
                                // the host's offset.
                                objFromTo.DepartureDateTimeGMT = Convert.ToDateTime(segmentDetailsElement.Element("DepartureDate").Value).ToUniversalTime();
                                objFromTo.ArrivalLocation = segmentDetailsElement.Element("Destination").Value;
                                objFromTo.ArrivalDateTime = Convert.ToDateTime(segmentDetailsElement.Element("ArrivalDate").Value);
                                objFromTo.ArrivalDateTimeGMT = Convert.ToDateTime(segmentDetailsElement.Element("ArrivalDate").Value).ToUniversalTime();
                                // FlightTime is rounded to a whole number by Convert.ToInt32
                                // before it goes to the duration helpers.
                                double FlightTime = Convert.ToDouble(segmentDetailsElement.Element("FlightTime").Value);
                                objFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(FlightTime), "");
                                objFromTo.TimeInMins = DateTimeUtil.TimeInMin(0, Convert.ToInt32(FlightTime), "");
                                objFromTo.AirlineCode = segmentDetailsElement.Element("CarrierCode").Value.Trim();
                            }

                            // The cabin comes from the first FareInfo only and is applied to every
                            // leg of this fare type. It stays "" when there is no FareInfo.
                            string cabin = "";
                            if (FirstFareInfo != null)
                            {
                                cabin = Shared.ObvatoCabin(FirstFareInfo.Element("Cabin").Value);
                            }

                            objFromTo.FlightDetails = new List<FlightDetails>();
                            foreach (var flightLeg in seg.Element("FlightLegDetails").Elements("FlightLegDetail"))
                            {
                                // Each FlightLegDetail is joined to its LegDetail by PFID and
                                // DepartureDate. Like the segment lookup, this throws unless
                                // exactly one record matches.
                                var legDetailsElement = Quote.Element("LegDetails").Elements("LegDetail")
                                    .Single(l => l.Element("PFID").Value == flightLeg.Element("PFID").Value && l.Element("DepartureDate").Value == flightLeg.Element("DepartureDate").Value);
                                if (legDetailsElement != null)
                                {
                                    FlightDetails objFlightDetails = new FlightDetails();
                                    objFlightDetails.DepartureLocation = legDetailsElement.Element("Origin").Value;
                                    objFlightDetails.DepartureDateTime = Convert.ToDateTime(legDetailsElement.Element("DepartureDate").Value);
                                    objFlightDetails.DepartureDateTimeGMT = Convert.ToDateTime(legDetailsElement.Element("DepartureDate").Value).ToUniversalTime();
                                    objFlightDetails.ArrivalLocation = legDetailsElement.Element("Destination").Value;
                                    objFlightDetails.ArrivalDateTime = Convert.ToDateTime(legDetailsElement.Element("ArrivalDate").Value);
                                    objFlightDetails.ArrivalDateTimeGMT = Convert.ToDateTime(legDetailsElement.Element("ArrivalDate").Value).ToUniversalTime();
                                    double FlightTime = Convert.ToDouble(legDetailsElement.Element("FlightTime").Value);
                                    objFlightDetails.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(FlightTime), "");
                                    if (objFromTo.FlightDetails != null && objFromTo.FlightDetails.Count > 0)
                                    {
                                        // Layover runs from the previous leg's arrival to this
                                        // leg's departure. The first leg has no earlier leg, so
                                        // its TimeBetweenFlights stays unset.
                                        objFlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(objFromTo.FlightDetails[objFromTo.FlightDetails.Count - 1].ArrivalDateTime, Convert.ToDateTime(legDetailsElement.Element("DepartureDate").Value));
                                    }
                                    objFlightDetails.FlightNo = legDetailsElement.Element("FlightNum").Value;
                                    objFlightDetails.AirlineCode = legDetailsElement.Element("OperatingCarrier").Value.Trim();
                                    // The explicit string cast on XElement yields null when
                                    // FromTerminal is absent, rather than throwing as .Value
                                    // would.
                                    objFlightDetails.TP_Original_Terminal = (string)legDetailsElement.Element("FromTerminal");
                                    // A terminal value "2" becomes "Terminal 2". A missing element
                                    // gives "".
                                    objFlightDetails.DepartureTerminal = legDetailsElement.Element("FromTerminal") != null ? "Terminal " + legDetailsElement.Element("FromTerminal").Value : "";
                                    objFlightDetails.ArrivalTerminal = legDetailsElement.Element("ToTerminal") != null ? "Terminal " + legDetailsElement.Element("ToTerminal").Value : ""; ;
                                    objFlightDetails.TP_Destination_Terminal = objFlightDetails.ArrivalTerminal;
                                    objFlightDetails.FlightClass = cabin;

                                    // ClassList gathers distinct cabins across the offer's legs.
                                    // Here every leg shares one cabin, so it ends with one entry.
                                    if (!objAirResult.ClassList.Contains(cabin))
                                    {
                                        objAirResult.ClassList.Add(cabin);
                                    }
                                    // The aircraft type comes from the segment detail, not from
                                    // the leg, so every leg of a segment reports the same
                                    // aircraft.
                                    objFlightDetails.AirCraft = segmentDetailsElement.Element("AircraftType").Value.Trim();

                                    // Reads the TaxIDs that apply to the first FareInfo. This
                                    // dereferences FirstFareInfo, so a fare type with no FareInfo
                                    // fails here once it has a leg.
                                    var ApplicableTaxDetails = FirstFareInfo.Element("ApplicableTaxDetails").Elements("ApplicableTaxDetail").Select(c => c.Element("TaxID").Value).ToArray();
                                    string bagVal = "";
                                    if (ApplicableTaxDetails != null)
                                    {
                                        // Picks the first BAG tax whose TaxID the fare info lists.
                                        // With no match, bagVal stays "" before it goes to
                                        // FzBaggageAllownce.
                                        var taxInfoList = taxDetailsElements.Where(c => ApplicableTaxDetails.Contains(c.Element("TaxID").Value)).FirstOrDefault();
                                        bagVal = taxInfoList == null ? "" : taxInfoList.Element("TaxDesc").Value;
                                    }

                                    objFlightDetails.BaggageAllowance = Shared.FzBaggageAllownce(bagVal);

                                    objFlightDetails.SeatAvailability = FirstFareInfo.Element("SeatsAvailable").Value.ToString();
                                    // Stores the trimmed fare type name as this leg's fare rule
                                    // reference.
                                    objFlightDetails.Rule_TP_FareInfoRef = fareType.Element("FareTypeName").Value.Trim();
                                    objFromTo.FlightDetails.Add(objFlightDetails);
                                }
                            }

                            // AirlineCode comes from the segment detail's CarrierCode. A comma in
                            // it marks the segment as involving several carriers, and if no detail
                            // was set this line throws.
                            objFromTo.HasMultipleAirlines = objFromTo.AirlineCode.Contains(",") ? true : false;
                            objAirResult.AirResultFromTo.Add(objFromTo);

                            // One PriceInfo is built for each FareInfo, which means one for each
                            // passenger type quoted for this fare type.
                            List<TalviNex.SabreWebservices.PriceInfo> objpriceInfo = new List<TalviNex.SabreWebservices.PriceInfo>();
                            foreach (var fareInfoElement in fareInfo)
                            {
                                TalviNex.SabreWebservices.PriceInfo objPrtceInfo = new TalviNex.SabreWebservices.PriceInfo();
                                // Convert.ToDecimal parses with the current culture, so the
                                // decimal separator in the XML must match the server's culture
                                // settings.
                                objPrtceInfo.EquivPrice = Convert.ToDecimal(fareInfoElement.Element("DisplayFareAmt").Value);
                                objPrtceInfo.OriginalEquivPrice = objPrtceInfo.EquivPrice;
                                string DisplayTaxSum = fareInfoElement.Element("DisplayTaxSum").Value;
                                // TaxFee and ServiceFee both start as the same DisplayTaxSum, so
                                // ServiceFee carries the tax amount here.
                                objPrtceInfo.TaxFee = objPrtceInfo.ServiceFee = Convert.ToDecimal(fareInfoElement.Element("DisplayTaxSum").Value);
                                objPrtceInfo.TotalPrice = Convert.ToDecimal(fareInfoElement.Element("FareAmtInclTax").Value);

                                // PTCID "1" maps to adult and "6" maps to child. Any other value
                                // is treated as infant. Single throws if the search has no entry,
                                // or more than one, for that passenger type.
                                if (fareInfoElement.Element("PTCID").Value == "1")
                                {
                                    objPrtceInfo.PaxType = En_PaxType.ADT.ToString();
                                    objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.ADT).Qty;
                                }
                                else if (fareInfoElement.Element("PTCID").Value == "6")
                                {
                                    objPrtceInfo.PaxType = En_PaxType.CHD.ToString();
                                    objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.CHD).Qty;
                                }
                                else
                                {
                                    objPrtceInfo.PaxType = En_PaxType.INF.ToString();
                                    objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.INF).Qty;
                                }
                                // TotalPrice is the per-passenger amount including tax. For
                                // example, 250 with PaxQty 2 gives NetPrice 500.
                                objPrtceInfo.NetPrice = objPrtceInfo.TotalPrice * objPrtceInfo.PaxQty;

                                // Each FareInfo overwrites DealCode, so the last one processed
                                // wins. PromotionID "0" clears it to "".
                                objAirResult.DealCode = fareInfoElement.Element("PromotionID").Value != "0" ? fareInfoElement.Element("PromotionID").Value.ToString() : "";
                                objpriceInfo.Add(objPrtceInfo);
                            }
                            objAirResult.PriceInfo = objpriceInfo.ToArray();
                            objAirResults.Add(objAirResult);
                        }
                    }
                }

                // Returns null rather than an empty list, so callers must check for null when the
                // reply held no fare types.
                if (objAirResults.Count == 0)
                {
                    return null;
                }

                // More than one FareLocation means a round trip. Only FareLocations[1] is used to
                // pick out return offers.
                if (objSearch.FareLocations.Count > 1)
                {
                    List<AirResult> objReturnAirResults = new List<AirResult>();
                    // Return candidates must match both the departure and the arrival of the
                    // second FareLocation on their first AirResultFromTo.
                    var objAirResultList2 = objAirResults.Where(l => l.AirResultFromTo[0].DepartureLocation == objSearch.FareLocations[1].DepartureLocation
                    && l.AirResultFromTo[0].ArrivalLocation == objSearch.FareLocations[1].ArrivalLocation);
                    List<int> list2Ids = objAirResultList2.Select(s => s.AirResultId).ToList();
                    // Every offer that is not a return candidate is treated as outbound and tried
                    // against each return candidate.
                    foreach (var objAirResult1 in objAirResults.Where(l => !list2Ids.Contains(l.AirResultId)))
                    {
                        foreach (var objAirResult2 in objAirResultList2)
                        {
                            // Requires at least 60 minutes between outbound arrival and return
                            // departure. An outbound landing at 10:00 pairs with a return leaving
                            // at 11:00 but not with one leaving at 10:59.
                            if (objAirResult1.AirResultFromTo[0].ArrivalDateTime.AddMinutes(60) <= objAirResult2.AirResultFromTo[0].DepartureDateTime)
                            {
                                // Works on a deep clone so the same outbound offer can be paired
                                // with many returns without its legs or prices piling up.
                                var objFareResult = ZentaVik.Utility.DeepClone<AirResult>(objAirResult1);
                                // Combined offers are numbered again from 1, in the order they are
                                // produced.
                                objFareResult.AirResultId = objReturnAirResults.Count + 1;
                                objFareResult.AirResultFromTo.Add(objAirResult2.AirResultFromTo[0]);

                                // Adds entry i of the return offer to entry i of the outbound
                                // clone. Both need the same passenger types in the same order, and
                                // the return needs at least as many entries or indexing throws.
                                for (int i = 0; i < objFareResult.PriceInfo.Count(); i++)
                                {
                                    objFareResult.PriceInfo[i].EquivPrice = objFareResult.PriceInfo[i].EquivPrice + objAirResult2.PriceInfo[i].EquivPrice;
                                    objFareResult.PriceInfo[i].ServiceFee = objFareResult.PriceInfo[i].ServiceFee + objAirResult2.PriceInfo[i].ServiceFee;
                                    objFareResult.PriceInfo[i].TaxFee = objFareResult.PriceInfo[i].TaxFee + objAirResult2.PriceInfo[i].TaxFee;
                                    objFareResult.PriceInfo[i].TotalPrice = objFareResult.PriceInfo[i].TotalPrice + objAirResult2.PriceInfo[i].TotalPrice;
                                    // NetPrice is recomputed from the summed TotalPrice. For
                                    // example, outbound 300 plus return 250 gives 550, and with
                                    // PaxQty 2 that is 1100.
                                    objFareResult.PriceInfo[i].NetPrice = objFareResult.PriceInfo[i].TotalPrice * objFareResult.PriceInfo[i].PaxQty;
                                }
                                objReturnAirResults.Add(objFareResult);
                            }
                        }
                    }

                    // Offer-level TaxFee, EquivPrice and TotalPrice add up each PriceInfo's
                    // per-passenger figures, not the PaxQty-multiplied NetPrice. ServiceFee is not
                    // totalled in this method.
                    objReturnAirResults.ForEach(x => x.PriceInfo.ToList().ForEach(y =>
                    {
                        x.TaxFee += y.TaxFee;
                        x.EquivPrice += y.EquivPrice;
                        x.TotalPrice += y.TotalPrice;
                    })); ;
                    // SetBaggageAllowance runs only on the final paired list. Unpaired outbound
                    // and return offers are dropped from the result.
                    FlyDubaiUtility.SetBaggageAllowance(objReturnAirResults);
                    return objReturnAirResults;
                }
                else
                {
                    // For one-way searches, the offer totals are summed straight from each offer's
                    // own PriceInfo entries.
                    objAirResults.ForEach(x => x.PriceInfo.ToList().ForEach(y =>
                    {
                        x.TaxFee += y.TaxFee;
                        x.EquivPrice += y.EquivPrice;
                        x.TotalPrice += y.TotalPrice;
                    }));
                    FlyDubaiUtility.SetBaggageAllowance(objAirResults);
                    return objAirResults;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayerPublic, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.Fz.ToString()));
            }
        }

        /// <summary>
        /// Builds offers from the typed fare-quote object. It follows the same steps as
        /// ToAirResultV1 and also fills YQ, meal, booking-class and fare-basis fields, with
        /// optional de-duplication before round-trip pairing.
        /// </summary>
        public List<AirResult> ToAirResult(FzFareQuote.Pricing.Response.ViewFareQuote QuoteRS)
        {
            try
            {
                List<AirResult> objAirResults = new List<AirResult>();
                FzFareQuote.Pricing.Response.FlightSegment[] segmentElements = QuoteRS.FlightSegments.ToArray();
                // BAG taxes supply the baggage text, the distinct TaxIDs of YQ taxes are used to
                // find each fare info's YQ amount, and MLIN taxes supply the meal fields.
                FzFareQuote.Pricing.Response.TaxDetail[] BaggageFeesDetails = QuoteRS.TaxDetails.Where(c => c.TaxCode.Contains("BAG")).ToArray();
                int[] YQtaxDetails = QuoteRS.TaxDetails.Where(c => c.TaxCode.Contains("YQ")).Select(s => s.TaxID).Distinct().ToArray();
                FzFareQuote.Pricing.Response.TaxDetail[] IndigoTaxDetails = QuoteRS.TaxDetails.Where(c => c.TaxCode.Contains("MLIN")).ToArray();

                foreach (var seg in segmentElements)
                {
                    foreach (FzFareQuote.Pricing.Response.FareType fareType in seg.FareTypes)
                    {
                        AirResult objAirResult = new AirResult();
                        // Ids run from 1 across all segments and fare types. The return-leg split
                        // below tells offers apart by these ids.
                        objAirResult.AirResultId = objAirResults.Count + 1;
                        objAirResult.fzFareTypeId = fareType.FareTypeID;
                        objAirResult.fzFareType = fareType.FareTypeName;
                        objAirResult.ClassList = new List<string>();
                        // Fare type id 1 is non-refundable and any other id is refundable.
                        objAirResult.Is_Refundable = fareType.FareTypeID == 1 ? false : true;
                        objAirResult.Supplier = En_Provider.Fz.ToString();
                        objAirResult.Is_UCCF_Supported = false;
                        objAirResult.AirResultFromTo = new List<AirResultFromTo>();
                        AirResultFromTo objFromTo = new AirResultFromTo();
                        objFromTo.LFID = seg.LFID;
                        // Uses FareInfos[0] throughout this offer, so every fare type must carry
                        // at least one FareInfo or indexing throws.
                        objFromTo.fzFareInfoId = fareType.FareInfos[0].FareID;
                        // Single requires exactly one SegmentDetail with the same LFID and
                        // DepartureDate, and throws otherwise.
                        var segmentDetailsElement = QuoteRS.SegmentDetails.Single(s => s.LFID == seg.LFID && s.DepartureDate == seg.DepartureDate);
                        if (segmentDetailsElement != null)
                        {
                            objFromTo.DepartureLocation = segmentDetailsElement.Origin;
                            objFromTo.DepartureDateTime = segmentDetailsElement.DepartureDate;
                            // ToUniversalTime treats these unzoned times as server-local, so the
                            // GMT values depend on the host's time zone.
                            objFromTo.DepartureDateTimeGMT = Convert.ToDateTime(segmentDetailsElement.DepartureDate).ToUniversalTime();
                            objFromTo.ArrivalLocation = segmentDetailsElement.Destination;
                            objFromTo.ArrivalDateTime = segmentDetailsElement.ArrivalDate;
                            objFromTo.ArrivalDateTimeGMT = Convert.ToDateTime(segmentDetailsElement.ArrivalDate).ToUniversalTime();
                            objFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(segmentDetailsElement.FlightTime), "");
                            objFromTo.TimeInMins = DateTimeUtil.TimeInMin(0, Convert.ToInt32(segmentDetailsElement.FlightTime), "");
                            objFromTo.AirlineCode = segmentDetailsElement.CarrierCode.Trim();
                        }

                        // One cabin, taken from the first FareInfo, is used for every leg of this
                        // fare type.
                        string cabin = Shared.ObvatoCabin(fareType.FareInfos[0].Cabin);

                        objFromTo.FlightDetails = new List<FlightDetails>();
                        foreach (var flightLeg in seg.FlightLegDetails)
                        {
                            // Each leg is joined to exactly one LegDetail by PFID and
                            // DepartureDate. Zero or several matches throw.
                            var legDetailsElement = QuoteRS.LegDetails
                                .Single(l => l.PFID == flightLeg.PFID && l.DepartureDate == flightLeg.DepartureDate);
                            if (legDetailsElement != null)
                            {
                                FlightDetails objFlightDetails = new FlightDetails();
                                objFlightDetails.DepartureLocation = legDetailsElement.Origin;
                                objFlightDetails.DepartureDateTime = legDetailsElement.DepartureDate;
                                objFlightDetails.DepartureDateTimeGMT = Convert.ToDateTime(legDetailsElement.DepartureDate).ToUniversalTime();
                                objFlightDetails.ArrivalLocation = legDetailsElement.Destination;
                                objFlightDetails.ArrivalDateTime = legDetailsElement.ArrivalDate;
                                objFlightDetails.ArrivalDateTimeGMT = Convert.ToDateTime(legDetailsElement.ArrivalDate).ToUniversalTime();
                                objFlightDetails.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(legDetailsElement.FlightTime), "");
                                if (objFromTo.FlightDetails != null && objFromTo.FlightDetails.Count > 0)
                                {
                                    // Layover is measured from the previous leg's arrival to this
                                    // departure. It is left unset for the first leg.
                                    objFlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(objFromTo.FlightDetails[objFromTo.FlightDetails.Count - 1].ArrivalDateTime, legDetailsElement.DepartureDate);
                                }
                                objFlightDetails.FlightNo = legDetailsElement.FlightNum;
                                objFlightDetails.AirlineCode = legDetailsElement.OperatingCarrier.Trim();
                                objFlightDetails.TP_Original_Terminal = legDetailsElement.FromTerminal;
                                objFlightDetails.DepartureTerminal = legDetailsElement.FromTerminal != null ? "Terminal " + legDetailsElement.FromTerminal : "";
                                objFlightDetails.ArrivalTerminal = legDetailsElement.ToTerminal != null ? "Terminal " + legDetailsElement.ToTerminal : ""; ;
                                // Unlike ArrivalTerminal, this keeps the raw ToTerminal value
                                // without the "Terminal " prefix.
                                objFlightDetails.TP_Destination_Terminal = legDetailsElement.ToTerminal;
                                // Combines cabin and fare type name, e.g. cabin "C" and fare type
                                // "Basic" give "C Basic". The de-duplication below compares this
                                // combined value.
                                objFlightDetails.FlightClass = cabin + " " + fareType.FareTypeName.Trim();

                                if (!objAirResult.ClassList.Contains(cabin))
                                {
                                    objAirResult.ClassList.Add(cabin);
                                }
                                objFlightDetails.AirCraft = segmentDetailsElement.AircraftType.Trim();

                                // Baggage text is the TaxDesc of the first BAG tax listed on the
                                // first FareInfo, or "" when none applies.
                                int[] ApplicableTaxDetails = fareType.FareInfos[0].ApplicableTaxDetails.Select(c => c.TaxID).ToArray();
                                var taxInfoList = BaggageFeesDetails.Where(c => ApplicableTaxDetails.Contains(c.TaxID)).FirstOrDefault();
                                string bagVal = taxInfoList == null ? "" : taxInfoList.TaxDesc;
                                objFlightDetails.BaggageAllowance = Shared.FzBaggageAllownce(bagVal);
                                // Overwritten on every leg, so the offer keeps the last leg's
                                // baggage allowance.
                                objAirResult.BaggageDetails = objFlightDetails.BaggageAllowance;

                                int[] ApplicableTaxDetails1 = fareType.FareInfos[0].ApplicableTaxDetails.Select(c => c.TaxID).ToArray();
                                // The first MLIN tax that applies gives the meal code from its
                                // TaxDesc and the meal status from its TaxID. Both are "" when
                                // none applies.
                                var taxInfoList1 = IndigoTaxDetails.Where(c => ApplicableTaxDetails1.Contains(c.TaxID)).FirstOrDefault();
                                string MealStatusCode = taxInfoList1 == null ? "" : taxInfoList1.TaxDesc;
                                string MealStatus = taxInfoList1 == null ? "" : taxInfoList1.TaxID.ToString();

                                objFlightDetails.MealStatusCode = MealStatusCode;
                                objFlightDetails.MealStatus = MealStatus;
                                objFlightDetails.SeatAvailability = fareType.FareInfos[0].SeatsAvailable.ToString();
                                objFlightDetails.Rule_TP_FareInfoRef = fareType.FareTypeName.Trim();
                                // A missing FCCode falls back to booking class "Y".
                                if (fareType.FareInfos[0].FCCode != null)
                                {
                                    objFlightDetails.ResBookDesigCode = fareType.FareInfos[0].FCCode.ToString();
                                }
                                else
                                {
                                    objFlightDetails.ResBookDesigCode = "Y";
                                }

                                // FareBasisCode is left unset when FBCode is null.
                                if (fareType.FareInfos[0].FBCode != null)
                                {
                                    objFlightDetails.FareBasisCode = fareType.FareInfos[0].FBCode.ToString();
                                }
                                objFromTo.FlightDetails.Add(objFlightDetails);
                            }
                        }

                        // A comma in the segment's CarrierCode sets HasMultipleAirlines. This
                        // throws if no segment detail was found.
                        objFromTo.HasMultipleAirlines = objFromTo.AirlineCode.Contains(",") ? true : false;
                        objAirResult.AirResultFromTo.Add(objFromTo);

                        List<TalviNex.SabreWebservices.PriceInfo> objpriceInfo = new List<TalviNex.SabreWebservices.PriceInfo>();
                        foreach (FzFareQuote.Pricing.Response.FareInfo fareInfo in fareType.FareInfos)
                        {
                            TalviNex.SabreWebservices.PriceInfo objPrtceInfo = new TalviNex.SabreWebservices.PriceInfo();
                            // Fare, tax and total come from the typed FareInfo. TaxFee and
                            // ServiceFee both start as DisplayTaxSum.
                            objPrtceInfo.EquivPrice = fareInfo.DisplayFareAmt;
                            objPrtceInfo.OriginalEquivPrice = objPrtceInfo.EquivPrice;
                            objPrtceInfo.TaxFee = objPrtceInfo.ServiceFee = fareInfo.DisplayTaxSum;
                            objPrtceInfo.TotalPrice = fareInfo.FareAmtInclTax;
                            if (YQtaxDetails != null)
                            {
                                // YQ takes the Amt of the first applicable tax whose TaxID is a YQ
                                // tax. It stays at its default when none applies.
                                var taxInfoList = fareInfo.ApplicableTaxDetails.Where(s => YQtaxDetails.Contains(s.TaxID)).FirstOrDefault();
                                if (taxInfoList != null)
                                {
                                    objPrtceInfo.YQ = taxInfoList.Amt;
                                }
                            }

                            // PTCID 1 maps to adult and 6 maps to child, with every other value
                            // treated as infant. Quantities come from the search, and Single
                            // throws if that passenger type is absent or duplicated.
                            if (fareInfo.PTCID == 1)
                            {
                                objPrtceInfo.PaxType = En_PaxType.ADT.ToString();
                                objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.ADT).Qty;
                            }
                            else if (fareInfo.PTCID == 6)
                            {
                                objPrtceInfo.PaxType = En_PaxType.CHD.ToString();
                                objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.CHD).Qty;
                            }
                            else
                            {
                                objPrtceInfo.PaxType = En_PaxType.INF.ToString();
                                objPrtceInfo.PaxQty = objSearch.PaxType.Single(c => c.Type == En_PaxType.INF).Qty;
                            }
                            // NetPrice is the per-passenger TotalPrice times the passenger count.
                            objPrtceInfo.NetPrice = objPrtceInfo.TotalPrice * objPrtceInfo.PaxQty;
                            // The last FareInfo's PromotionID decides DealCode, and 0 gives "".
                            objAirResult.DealCode = fareInfo.PromotionID != 0 ? fareInfo.PromotionID.ToString() : "";
                            objpriceInfo.Add(objPrtceInfo);
                        }
                        objAirResult.PriceInfo = objpriceInfo.ToArray();
                        objAirResults.Add(objAirResult);
                    }
                }

                // An empty build returns null rather than an empty list.
                if (objAirResults.Count == 0)
                {
                    return null;
                }

                if (objSearch.FareLocations.Count > 1)
                {
                    // Reads the Fz_V3_IsDisplayAllFlightForRoundTrip setting. Missing or empty
                    // means 0, which turns de-duplication on. A non-numeric value makes
                    // Convert.ToInt32 throw.
                    int isDisplayAllFlightForRoundTrip = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Fz_V3_IsDisplayAllFlightForRoundTrip")) ? "0" : Shared.Value("Fz_V3_IsDisplayAllFlightForRoundTrip"));
                    List<AirResult> objReturnAirResults = new List<AirResult>();
                    // Here an offer is a return candidate if either its departure or its arrival
                    // matches the second FareLocation. This is looser than the both-must-match
                    // test in ToAirResultV1.
                    var objAirResultList2 = objAirResults.Where(l => l.AirResultFromTo[0].DepartureLocation == objSearch.FareLocations[1].DepartureLocation
                    || l.AirResultFromTo[0].ArrivalLocation == objSearch.FareLocations[1].ArrivalLocation);
                    List<int> list2Ids = objAirResultList2.Select(s => s.AirResultId).ToList();

                    // Outbound offers are all offers whose ids are not among the return
                    // candidates.
                    var objAirResultList1 = objAirResults.Where(l => !list2Ids.Contains(l.AirResultId));
                    List<AirResult> objAirResultList1Common = new List<AirResult>();
                    List<AirResult> objAirResultList2Common = new List<AirResult>();
                    if (isDisplayAllFlightForRoundTrip == 0)
                    {
                        // Keeps only the first offer for each pair of first-leg FlightNo and
                        // FlightClass. Since FlightClass includes the fare type name, different
                        // fare types on the same flight are all kept.
                        foreach (var data in objAirResultList1)
                        {
                            if (objAirResultList1Common.Where(c => c.AirResultFromTo.First().FlightDetails.First().FlightNo == data.AirResultFromTo.First().FlightDetails.First().FlightNo && c.AirResultFromTo.First().FlightDetails.First().FlightClass == data.AirResultFromTo.First().FlightDetails.First().FlightClass).FirstOrDefault() == null)
                            {
                                objAirResultList1Common.Add(data);
                            }
                        }

                        // Applies the same first-seen de-duplication to the return candidates.
                        foreach (var data in objAirResultList2)
                        {
                            if ((objAirResultList2Common.Where(c => c.AirResultFromTo.First().FlightDetails[0].FlightNo == data.AirResultFromTo.First().FlightDetails[0].FlightNo && c.AirResultFromTo.First().FlightDetails.First().FlightClass == data.AirResultFromTo.First().FlightDetails.First().FlightClass)).FirstOrDefault() == null)
                            {
                                objAirResultList2Common.Add(data);
                            }
                        }
                    }
                    else
                    {
                        // With the setting non-zero, every outbound and return offer goes into
                        // pairing unfiltered.
                        objAirResultList1Common = objAirResultList1.ToList();
                        objAirResultList2Common = objAirResultList2.ToList();
                    }

                    foreach (var objAirResult1 in objAirResultList1Common)
                    {
                        foreach (var objAirResult2 in objAirResultList2Common)
                        {
                            // An outbound arriving at 14:00 pairs only with returns departing at
                            // 15:00 or later.
                            if (objAirResult1.AirResultFromTo[0].ArrivalDateTime.AddMinutes(60) <= objAirResult2.AirResultFromTo[0].DepartureDateTime)
                            {
                                // The combined offer starts from CloonAirResult of the outbound
                                // offer, gets a fresh id from 1, and has the return's first
                                // AirResultFromTo appended.
                                var objFareResult = FzV3Search.CloonAirResult(objAirResult1);
                                objFareResult.AirResultId = objReturnAirResults.Count + 1;
                                objFareResult.AirResultFromTo.Add(objAirResult2.AirResultFromTo[0]);

                                // Adds price entries index by index, so both offers must list
                                // passenger types in the same order. The return needs at least as
                                // many entries.
                                for (int i = 0; i < objFareResult.PriceInfo.Count(); i++)
                                {
                                    objFareResult.PriceInfo[i].EquivPrice = objFareResult.PriceInfo[i].EquivPrice + objAirResult2.PriceInfo[i].EquivPrice;
                                    objFareResult.PriceInfo[i].ServiceFee = objFareResult.PriceInfo[i].ServiceFee + objAirResult2.PriceInfo[i].ServiceFee;
                                    objFareResult.PriceInfo[i].TaxFee = objFareResult.PriceInfo[i].TaxFee + objAirResult2.PriceInfo[i].TaxFee;
                                    objFareResult.PriceInfo[i].TotalPrice = objFareResult.PriceInfo[i].TotalPrice + objAirResult2.PriceInfo[i].TotalPrice;
                                    // NetPrice is recomputed after summing. For example, a
                                    // combined TotalPrice of 410 with PaxQty 3 gives 1230.
                                    objFareResult.PriceInfo[i].NetPrice = objFareResult.PriceInfo[i].TotalPrice * objFareResult.PriceInfo[i].PaxQty;
                                }
                                objReturnAirResults.Add(objFareResult);
                            }
                        }
                    }

                    // Offer totals add each passenger type's per-passenger TaxFee, EquivPrice,
                    // TotalPrice and ServiceFee. NetPrice is not included.
                    objReturnAirResults.ForEach(x => x.PriceInfo.ToList().ForEach(y =>
                    {
                        x.TaxFee += y.TaxFee;
                        x.EquivPrice += y.EquivPrice;
                        x.TotalPrice += y.TotalPrice;
                        x.ServiceFee += y.ServiceFee;
                    }));
                    // Baggage allowance is set on the paired list only, and that list is returned
                    // even when it is empty.
                    FlyDubaiUtility.SetBaggageAllowance(objReturnAirResults);
                    return objReturnAirResults;
                }
                else
                {
                    // One-way offers get the same four totals summed from their own PriceInfo
                    // entries.
                    objAirResults.ForEach(x => x.PriceInfo.ToList().ForEach(y =>
                    {
                        x.TaxFee += y.TaxFee;
                        x.EquivPrice += y.EquivPrice;
                        x.TotalPrice += y.TotalPrice;
                        x.ServiceFee += y.ServiceFee;
                    }));
                    FlyDubaiUtility.SetBaggageAllowance(objAirResults);
                    return objAirResults;
                }
            }
            catch (Exception ex)
            {
                // Any failure surfaces as a new plain Exception carrying only the message from
                // CustomErrorMessage. The original exception is not attached as InnerException.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayerPublic, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.Fz.ToString()));
            }
        }
    }
}
