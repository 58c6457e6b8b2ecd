/*
 * Turns a SalamAir fare quote response into the search results list: one result per flight segment
 * and fare type, each with its journey, its flight legs, baggage text and per-passenger-type
 * prices. Currency and baggage text come from settings keyed by the search's multi-supplier id,
 * and supplier labels come from static data. For a round-trip search, the one-way results are then
 * paired into outbound plus return results, and only those pairs are returned. Any exception is
 * rethrown as a new exception whose message comes from the shared error handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeMex.FzFareQuote.Pricing.Response;
using TalviNex.SabreWebservices;
using ZentaVik;
using static ZentaVik.Utility;

namespace ObbeMex.Air.SalamAir
{
    /// <summary>
    /// Stateless converter; its one static method builds all of its results from its two arguments
    /// and shared static settings.
    /// </summary>
    public class SalamAirPricing
    {
        /// <summary>
        /// Returns an empty list when the response, its segments or its tax details are missing.
        /// Returns null when tax details exist but no result was built. Otherwise it returns the
        /// one-way list, or for round trips the paired list.
        /// </summary>
        public static List<AirResult> ToAirResult(AirSearch objAirSearch, ViewFareQuote fareQuoteRS)
        {
            try
            {
                // Supplier list used to stamp a display name on each result, and later on each
                // round-trip pair, when the search carries a positive MultiSupplierId found in it.
                var multiSupplierInfo = TalviNex.OBVATOStaticData.MultiSupplierInfo;               

                // These four settings are read once per call: the currency is copied onto every
                // price entry, and the three baggage strings are chosen by cabin name for each
                // leg.
                string currency = Shared.Value("SalamAir_Currency", objAirSearch.MultiSupplierId);
                string baggageAllowance = Shared.Value("SalamAir_Friendly_Baggage", objAirSearch.MultiSupplierId);
                string friendlyBaggageAllowance = Shared.Value("SalamAir_FriendlyValue_Baggage", objAirSearch.MultiSupplierId);
                string friendlyPlusBaggageAllowance = Shared.Value("SalamAir_FriendlyPlus_Baggage", objAirSearch.MultiSupplierId);

                List<AirResult> allAirResult = new List<AirResult>();

                // A null response or a response without segments skips all building and ends in
                // the empty list returned at the end.
                if (fareQuoteRS != null && fareQuoteRS.FlightSegments != null)
                {
                    var flightSegments = fareQuoteRS.FlightSegments.ToArray();

                    // Without tax details no result is built at all, so the method returns the
                    // empty list.
                    if (fareQuoteRS.TaxDetails != null)
                    {
                        // Holds tax type id 152 once if any tax detail carries it, and is
                        // otherwise empty. The price step uses it to find the YQ amount in each
                        // fare info.
                        int[] YQtaxDetails = fareQuoteRS.TaxDetails.Where(i => i.TaxTypeID == 152).Select(i => i.TaxTypeID).Distinct().ToArray();

                        // One result is built per segment and fare type pair. For example, 2
                        // segments with 3 fare types each give 6 results.
                        foreach (FlightSegment seg in flightSegments)
                        {
                            if (seg.FareTypes != null)
                            {
                                foreach (FareType fareType in seg.FareTypes)
                                {
                                    AirResult objAirResult = new AirResult();
                                    if (objAirSearch.MultiSupplierId > 0 && multiSupplierInfo != null)
                                    {
                                        if (multiSupplierInfo.Any(i => i.Id == objAirSearch.MultiSupplierId))
                                        {                                            
                                            objAirResult.MultiSupplierName = multiSupplierInfo.FirstOrDefault(i => i.Id == objAirSearch.MultiSupplierId).DisplaySupplierName;
                                            objAirResult.MultiSupplierId = objAirSearch.MultiSupplierId;
                                        }
                                    }
                                    // Ids are 1-based and follow insertion order, so the first
                                    // result gets 1 and the sixth gets 6.
                                    objAirResult.AirResultId = allAirResult.Count + 1;
                                    objAirResult.SalamAir_FareTypeId = fareType.FareTypeID;
                                    if (!string.IsNullOrEmpty(fareType.FareTypeName))
                                    {
                                        objAirResult.SalamAir_FareType = fareType.FareTypeName;
                                    }
                                    objAirResult.ClassList = new List<string>();
                                    // Fare type id 1 is marked non-refundable; every other id is
                                    // marked refundable.
                                    objAirResult.Is_Refundable = fareType.FareTypeID != 1 ? true : false;
                                    objAirResult.Supplier = TalviNex.En_Provider.SalamAir.ToString();
                                    objAirResult.Is_UCCF_Supported = false;
                                    objAirResult.AirResultFromTo = new List<AirResultFromTo>();

                                    AirResultFromTo objAirResultFromTo = new AirResultFromTo();
                                    objAirResultFromTo.LFID = seg.LFID;

                                    // The fare info id and bundle code for the journey come from
                                    // the first fare info only.
                                    if (fareType.FareInfos != null && fareType.FareInfos.Count() > 0)
                                    {
                                        objAirResultFromTo.SalamAir_FareInfoId = fareType.FareInfos[0].FareID;
                                        objAirResultFromTo.SalamAir_BundleCode = fareType.FareInfos[0].BundleCode;
                                    }

                                    // If segment details are missing, the result is still added
                                    // further down, but with no journey and no prices.
                                    if (fareQuoteRS.SegmentDetails != null)
                                    {
                                        // Single throws when no segment detail, or more than one,
                                        // matches the segment's LFID. The outer catch then wraps
                                        // that exception.
                                        var objSegmemt = fareQuoteRS.SegmentDetails.Single(i => i.LFID == seg.LFID);
                                        if (objSegmemt != null)
                                        {
                                            if (!string.IsNullOrEmpty(objSegmemt.Origin))
                                            {
                                                objAirResultFromTo.DepartureLocation = objSegmemt.Origin;
                                            }
                                            objAirResultFromTo.DepartureDateTime = objSegmemt.DepartureDate;
                                            // Convert.ToDateTime then ToUniversalTime treats a
                                            // date without time zone information as local time of
                                            // the machine when producing the GMT value.
                                            objAirResultFromTo.DepartureDateTimeGMT = Convert.ToDateTime(objSegmemt.DepartureDate).ToUniversalTime();
                                            if (!string.IsNullOrEmpty(objSegmemt.Destination))
                                            {
                                                objAirResultFromTo.ArrivalLocation = objSegmemt.Destination;
                                            }
                                            objAirResultFromTo.ArrivalDateTime = objSegmemt.ArrivalDate;
                                            objAirResultFromTo.ArrivalDateTimeGMT = Convert.ToDateTime(objSegmemt.ArrivalDate).ToUniversalTime();
                                            // Duration text and minutes both come from the
                                            // segment's FlightTime, converted with
                                            // Convert.ToInt32.
                                            objAirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(objSegmemt.FlightTime));
                                            objAirResultFromTo.TimeInMins = DateTimeUtil.TimeInMin(0, Convert.ToInt32(objSegmemt.FlightTime));
                                            if (!string.IsNullOrEmpty(objSegmemt.CarrierCode))
                                            {
                                                objAirResultFromTo.AirlineCode = objSegmemt.CarrierCode.Trim();
                                            }

                                            // Legs and prices are only built when fare infos
                                            // exist. Otherwise the result ends up with an empty
                                            // journey list and no PriceInfo.
                                            if (fareType.FareInfos != null)
                                            {
                                                // A single cabin is derived from the fare type name
                                                // and applied to every leg of this result. The three
                                                // baggage checks below compare against it.
                                                string cabin = Shared.ObvatoCabin(fareType.FareTypeName);
                                                objAirResultFromTo.FlightDetails = new List<FlightDetails>();
                                                if (seg.FlightLegDetails != null)
                                                {
                                                    foreach (var flightLeg in seg.FlightLegDetails)
                                                    {
                                                        if (fareQuoteRS.LegDetails != null)
                                                        {
                                                            // Each leg id must match exactly one leg detail, or
                                                            // Single throws. Legs are added in the order of the
                                                            // segment's FlightLegDetails.
                                                            var objLegDetail = fareQuoteRS.LegDetails.Single(a => a.FlightLegDetailsID == flightLeg.FlightLegDetailsID);
                                                            if (objLegDetail != null)
                                                            {
                                                                FlightDetails objFlightDetails = new FlightDetails();
                                                                if (!string.IsNullOrEmpty(objLegDetail.Origin))
                                                                {
                                                                    objFlightDetails.DepartureLocation = objLegDetail.Origin;
                                                                }
                                                                objFlightDetails.DepartureDateTime = objLegDetail.DepartureDate;
                                                                objFlightDetails.DepartureDateTimeGMT = Convert.ToDateTime(objLegDetail.DepartureDate).ToUniversalTime();
                                                                if (!string.IsNullOrEmpty(objLegDetail.Destination))
                                                                {
                                                                    objFlightDetails.ArrivalLocation = objLegDetail.Destination;
                                                                }
                                                                objFlightDetails.ArrivalDateTime = objLegDetail.ArrivalDate;
                                                                objFlightDetails.ArrivalDateTimeGMT = Convert.ToDateTime(objLegDetail.ArrivalDate).ToUniversalTime();
                                                                objFlightDetails.Duration = DateTimeUtil.TimeDiffrenceInString(0, Convert.ToInt32(objLegDetail.FlightTime));
                                                                // Only from the second leg onward: the gap runs from
                                                                // the previous leg's arrival to this leg's
                                                                // departure, so the first leg has no connection
                                                                // time.
                                                                if (objAirResultFromTo.FlightDetails != null && objAirResultFromTo.FlightDetails.Count > 0)
                                                                {
                                                                    objFlightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(objAirResultFromTo.FlightDetails[objAirResultFromTo.FlightDetails.Count - 1].ArrivalDateTime, objLegDetail.DepartureDate);
                                                                }
                                                                if (!string.IsNullOrEmpty(objLegDetail.FlightNum))
                                                                {
                                                                    objFlightDetails.FlightNo = objLegDetail.FlightNum;
                                                                }
                                                                if (!string.IsNullOrEmpty(objLegDetail.OperatingCarrier))
                                                                {
                                                                    objFlightDetails.AirlineCode = objLegDetail.OperatingCarrier.Trim();
                                                                }
                                                                if (!string.IsNullOrEmpty(objLegDetail.FromTerminal))
                                                                {
                                                                    objFlightDetails.TP_Original_Terminal = objLegDetail.FromTerminal;
                                                                    // The raw terminal is kept as is, and the display
                                                                    // form prefixes it, e.g. "2" becomes "Terminal 2".
                                                                    objFlightDetails.DepartureTerminal = objLegDetail.FromTerminal != null ? "Terminal " + objLegDetail.FromTerminal : "";
                                                                }
                                                                if (!string.IsNullOrEmpty(objLegDetail.ToTerminal))
                                                                {
                                                                    objFlightDetails.ArrivalTerminal = objLegDetail.ToTerminal != null ? "Terminal " + objLegDetail.ToTerminal : "";
                                                                    objFlightDetails.TP_Destination_Terminal = objLegDetail.ToTerminal;
                                                                }
                                                                objFlightDetails.FlightClass = cabin;
                                                                // Since the cabin is the same for every leg of one
                                                                // fare type, ClassList holds at most one entry here.
                                                                if (!objAirResult.ClassList.Contains(cabin))
                                                                {
                                                                    objAirResult.ClassList.Add(cabin);
                                                                }
                                                                // The baggage text is chosen by exact cabin name. A
                                                                // cabin matching none of the three names leaves the
                                                                // leg's allowance unset.
                                                                if (objFlightDetails.FlightClass == "Friendly")
                                                                {
                                                                    objFlightDetails.BaggageAllowance = baggageAllowance;
                                                                }
                                                                if (objFlightDetails.FlightClass == "Friendly Value")
                                                                {
                                                                    objFlightDetails.BaggageAllowance = friendlyBaggageAllowance;
                                                                }
                                                                if (objFlightDetails.FlightClass == "Friendly Plus")
                                                                {
                                                                    objFlightDetails.BaggageAllowance = friendlyPlusBaggageAllowance;
                                                                }
                                                                // Overwritten on every leg, so the result's baggage
                                                                // text is the last leg's allowance.
                                                                objAirResult.BaggageDetails = objFlightDetails.BaggageAllowance;
                                                                if (!string.IsNullOrEmpty(objLegDetail.AircraftType))
                                                                {
                                                                    objFlightDetails.AirCraft = objLegDetail.AircraftType.Trim();
                                                                    objFlightDetails.AirCraftCode = objLegDetail.AircraftType.Trim();
                                                                }
                                                                // Seat count, booking code and fare basis all come
                                                                // from the first fare info, so at least one fare
                                                                // info is expected by this point.
                                                                objFlightDetails.SeatAvailability = fareType.FareInfos[0].SeatsAvailable.ToString();
                                                                if (!string.IsNullOrEmpty(fareType.FareTypeName))
                                                                {
                                                                    objFlightDetails.Rule_TP_FareInfoRef = fareType.FareTypeName.Trim();
                                                                }
                                                                if (fareType.FareInfos[0].FCCode != null)
                                                                {
                                                                    objFlightDetails.ResBookDesigCode = fareType.FareInfos[0].FCCode.ToString();
                                                                }
                                                                if (fareType.FareInfos[0].FBCode != null)
                                                                {
                                                                    objFlightDetails.FareBasisCode = fareType.FareInfos[0].FBCode.ToString();
                                                                }

                                                                objAirResultFromTo.FlightDetails.Add(objFlightDetails);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Set only when the carrier code contains a comma.
                                                // For example, "OV" gives false and "OV,WY" gives
                                                // true.
                                                objAirResultFromTo.HasMultipleAirlines = !string.IsNullOrEmpty(objAirResultFromTo.AirlineCode) && objAirResultFromTo.AirlineCode.Contains(",");
                                                objAirResult.AirResultFromTo.Add(objAirResultFromTo);

                                                #region PriceInfo
                                                // One price entry per fare info, which here means
                                                // one per passenger type. Totals on the result add
                                                // up each entry times its passenger count.
                                                List<PriceInfo> objPriceInfos = new List<PriceInfo>();
                                                foreach (var fareInfo in fareType.FareInfos)
                                                {
                                                    PriceInfo objPriceInfo = new PriceInfo();
                                                    objPriceInfo.EquivPrice = fareInfo.DisplayFareAmt;
                                                    objPriceInfo.OriginalEquivPrice = objPriceInfo.EquivPrice;
                                                    objPriceInfo.TotalPrice = fareInfo.FareAmtInclTax;
                                                    objPriceInfo.Currency = currency;
                                                    // A nonzero display tax sum becomes both the tax and
                                                    // the service fee. Otherwise the tax is derived and
                                                    // the service fee is left untouched. Example: total
                                                    // 50, display fare 40, tax sum 0 gives tax 10.
                                                    if (fareInfo.DisplayTaxSum != 0)
                                                    {
                                                        objPriceInfo.TaxFee = objPriceInfo.ServiceFee = fareInfo.DisplayTaxSum;
                                                    }
                                                    else
                                                    {
                                                        objPriceInfo.TaxFee = objPriceInfo.TotalPrice - objPriceInfo.EquivPrice;
                                                    }
                                                    
                                                    if (YQtaxDetails != null)
                                                    {
                                                        // Takes the first applicable tax whose type id is in
                                                        // the set; its amount becomes YQ. When none matches,
                                                        // YQ stays at its default.
                                                        var objTax = fareInfo.ApplicableTaxDetails.Where(i => YQtaxDetails.Contains(i.TaxTypeID)).FirstOrDefault();
                                                        if (objTax != null)
                                                        {
                                                            objPriceInfo.YQ = objTax.Amt;
                                                        }
                                                    }

                                                    // PTCID 1 maps to adult, 6 to child and any other
                                                    // value to infant. Single throws unless the search
                                                    // lists exactly one entry for the mapped code.
                                                    if (fareInfo.PTCID == 1)
                                                    {
                                                        objPriceInfo.PaxType = TalviNex.En_PaxType.ADT.ToString();
                                                        objPriceInfo.PaxQty = objAirSearch.PaxType.Single(i => i.Code == "ADT").Qty;
                                                    }
                                                    else if (fareInfo.PTCID == 6)
                                                    {
                                                        objPriceInfo.PaxType = TalviNex.En_PaxType.CHD.ToString();
                                                        objPriceInfo.PaxQty = objAirSearch.PaxType.Single(i => i.Code == "CHD").Qty;
                                                    }
                                                    else
                                                    {
                                                        objPriceInfo.PaxType = TalviNex.En_PaxType.INF.ToString();
                                                        objPriceInfo.PaxQty = objAirSearch.PaxType.Single(i => i.Code == "INF").Qty;
                                                    }
                                                    // Example: total 50 per adult with 2 adults gives
                                                    // net 100. The result's EquivPrice then grows by 2 ×
                                                    // 40 = 80, TaxFee by 2 × 10 = 20 and TotalPrice by
                                                    // 100.
                                                    objPriceInfo.NetPrice = objPriceInfo.TotalPrice * objPriceInfo.PaxQty;

                                                    // Reassigned for each fare info, so the last fare
                                                    // info's promotion decides the deal code; promotion
                                                    // 0 gives an empty string.
                                                    objAirResult.DealCode = fareInfo.PromotionID == 0 ? "" : fareInfo.PromotionID.ToString();   
                                                    objAirResult.PC_Price += objPriceInfo.NetPrice;   
                                                    objAirResult.EquivPrice += objPriceInfo.EquivPrice * objPriceInfo.PaxQty;
                                                    objAirResult.TaxFee += objPriceInfo.TaxFee * objPriceInfo.PaxQty;
                                                    objAirResult.TotalPrice += objPriceInfo.TotalPrice * objPriceInfo.PaxQty;
                                                    objAirResult.Currency = objPriceInfo.Currency;
                                                    objPriceInfos.Add(objPriceInfo);
                                                }
                                                objAirResult.PriceInfo = objPriceInfos.ToArray();
                                                #endregion
                                            }
                                        }
                                    }
                                    allAirResult.Add(objAirResult);
                                }
                            }
                        }

                        // Null here, unlike the empty list returned for a missing response, so
                        // callers must handle both.
                        if (allAirResult.Count == 0)
                        {
                            return null;
                        }

                        // Round-trip pairing: results whose first journey departs from the second
                        // fare location's departure, or arrives at its arrival, count as return
                        // options. One-journey results outside that set count as outbound options.
                        if (objAirSearch.FlightType == TalviNex.En_FlightType.RoundTrip.ToString())
                        {
                            List<int> list2Ids = allAirResult.Where(l => l.AirResultFromTo[0].DepartureLocation == objAirSearch.FareLocations[1].DepartureLocation || l.AirResultFromTo[0].ArrivalLocation == objAirSearch.FareLocations[1].ArrivalLocation).Select(l => l.AirResultId).ToList();
                            List<AirResult> combineRound = new List<AirResult>();
                            foreach (var t in allAirResult.Where(l => l.AirResultFromTo.Count == 1 && !list2Ids.Contains(l.AirResultId)))
                            {
                                foreach (var r in allAirResult.Where(l => l.AirResultFromTo[0].DepartureLocation == objAirSearch.FareLocations[1].DepartureLocation || l.AirResultFromTo[0].ArrivalLocation == objAirSearch.FareLocations[1].ArrivalLocation))
                                {
                                    // The return must depart at least 60 minutes after the
                                    // outbound arrives. With arrival at 10:00, a return at 10:59
                                    // is skipped and one at 11:00 is kept.
                                    if (t.AirResultFromTo[0].ArrivalDateTime.AddMinutes(60) > r.AirResultFromTo[0].DepartureDateTime)
                                    {
                                        continue;
                                    }

                                    // Each kept pair starts from the outbound result. Its totals
                                    // are zeroed and rebuilt below from the summed price entries.
                                    AirResult cr = new AirResult(t);
                                    if (objAirSearch.MultiSupplierId > 0 && multiSupplierInfo != null)
                                    {
                                        if (multiSupplierInfo.Any(i => i.Id == objAirSearch.MultiSupplierId))
                                        {                                            
                                            cr.MultiSupplierName = multiSupplierInfo.FirstOrDefault(i => i.Id == objAirSearch.MultiSupplierId).DisplaySupplierName;
                                            cr.MultiSupplierId = objAirSearch.MultiSupplierId;
                                        }
                                    }
                                    cr.PC_Price = 0;
                                    cr.EquivPrice = 0;
                                    cr.TaxFee = 0;
                                    cr.TotalPrice = 0;
                                    // Pair ids restart at 1 and follow the order in which pairs
                                    // are kept.
                                    cr.AirResultId = combineRound.Count + 1;
                                    // The return journey becomes the second entry, after the
                                    // outbound journey copied from the outbound result.
                                    cr.AirResultFromTo.Add(r.AirResultFromTo[0]);

                                    // Price entries are paired by index, so both results are
                                    // expected to list passenger types in the same order and
                                    // count. Example: adult total 50 outbound plus 60 return gives
                                    // 110, and with 2 adults net 220.
                                    for (int p = 0; p < cr.PriceInfo.Count(); p++)
                                    {
                                        cr.PriceInfo[p].EquivPrice = cr.PriceInfo[p].EquivPrice + r.PriceInfo[p].EquivPrice;
                                        cr.PriceInfo[p].ServiceFee = cr.PriceInfo[p].ServiceFee + r.PriceInfo[p].ServiceFee;
                                        cr.PriceInfo[p].TaxFee = cr.PriceInfo[p].TaxFee + r.PriceInfo[p].TaxFee;
                                        cr.PriceInfo[p].TotalPrice = cr.PriceInfo[p].TotalPrice + r.PriceInfo[p].TotalPrice;
                                        cr.PriceInfo[p].NetPrice = cr.PriceInfo[p].TotalPrice * cr.PriceInfo[p].PaxQty;

                                        cr.PC_Price += cr.PriceInfo[p].NetPrice;
                                        cr.EquivPrice += cr.PriceInfo[p].EquivPrice * cr.PriceInfo[p].PaxQty;
                                        cr.TaxFee += cr.PriceInfo[p].TaxFee * cr.PriceInfo[p].PaxQty;
                                        cr.TotalPrice += cr.PriceInfo[p].TotalPrice * cr.PriceInfo[p].PaxQty;
                                        // Currency is taken from the last price entry; every entry
                                        // carries the same configured currency.
                                        cr.Currency = cr.PriceInfo[p].Currency;
                                    }
                                    combineRound.Add(cr);
                                }
                            }
                            // Only pairs are returned for a round trip. Unpaired one-way results
                            // are dropped, and the list is empty when no pair passes the 60-minute
                            // rule.
                            return combineRound;
                        }
                    }
                }
                return allAirResult;
            }
            catch (Exception ex)
            {
                // The new exception carries only the message built from the trap type, the current
                // method, the caught exception and the provider name.
                throw new Exception(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.Trap, System.Reflection.MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.SalamAir.ToString()));
            }
        }     
    }
}
