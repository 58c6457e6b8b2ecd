/*
 * Turns an SSR availability response into per-passenger baggage and meal offers on a flight
 * result, and adds an infant price line when the search had infants but the result has none. The
 * method reads the search criteria from session and walks every journey of the result against
 * every SSR segment in the response. For a journey whose first flight matches a segment's leg
 * stations, it builds priced ancillary templates, then clones each template for every non-infant
 * passenger. A second pass over the same response sums the INFT fee into a new PriceInfo. The
 * updated result, with the list of ancillary categories found, is written back to session under
 * the AirResult key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using STPSessionHelper;
using System.Xml.Serialization;
using ObbeMex.Indigo;
using ObbeMex.Indigo.Air.BookingManager;
namespace ObbeMex.SyriVik
{
    public partial class IndigoGetSSRAvailabilityForBooking
    {
        /// <summary>
        /// Changes objAirResult in place, stores it in session and returns nothing. It expects the
        /// session to hold an AirSearch, and the response, its segment list, each PaxFee and each
        /// ServiceCharges list to be non-null. Any exception, including a null dereference, is
        /// rethrown as a plain Exception whose message is built for the Indigo flight-search error
        /// type.
        /// </summary>
        public static void AddToResult(AirResult objAirResult, GetSSRAvailabilityForBookingResponse sSRAvailabilityForBookingResponse)
        {
            try
            {
                // Number of infants requested in the search. It stays 0 when the search had none,
                // and then the infant pricing block further down is skipped.
                int REqQy = 0;
                // Running Id for every cloned ancillary. It is not reset between journeys, so Ids
                // start at 1 and stay unique across the whole result for this call.
                int z = 1;
                // Distinct category names (Baggage, Meal) seen in any journey; this becomes
                // AvailableAncillaryServices at the end.
                List<string> availAncillaries = new List<string>();
                En_Session session = En_Session.AirSearch;
                // The search criteria are read back from session rather than passed in, so this
                // must run after the search step has stored them.
                AirSearch req = SessionHelper.GetObjectFromJson<AirSearch>(session.ToString());
                // If several INF entries have a positive Qty, the last one wins; entries with Qty
                // 0 leave REqQy unchanged.
                foreach (var item in req.PaxType)
                {
                    if (item.Qty > 0 && item.Type == En_PaxType.INF)
                    {
                        REqQy = item.Qty;
                    }
                }
                for (int index = 0; index < objAirResult.AirResultFromTo.Count(); index++)
                {
                    // Each journey's list is replaced rather than appended to, so calling this
                    // again on the same result drops earlier offers instead of duplicating them.
                    objAirResult.AirResultFromTo[index].listAncillaryServices = new List<AncillaryServices>();
                    // Every response segment is tried against every journey, and a journey
                    // collects offers from each segment that matches it.
                    foreach (var ssrsegment in sSRAvailabilityForBookingResponse.SSRAvailabilityForBookingResponse.SSRSegmentList)
                    {
                        for (int flightindex = 0; flightindex < objAirResult.AirResultFromTo[index].FlightDetails.Count(); flightindex++)
                        {
                            // Only the journey's first flight is compared, and both stations must
                            // match exactly. A segment for a later connecting flight matches
                            // nothing, and its SSRs are ignored. For example, a journey DEL-BOM
                            // via JAI matches only a segment keyed DEL-JAI.
                            if (flightindex == 0 && ssrsegment.LegKey.DepartureStation == objAirResult.AirResultFromTo[index].FlightDetails[flightindex].DepartureLocation && ssrsegment.LegKey.ArrivalStation == objAirResult.AirResultFromTo[index].FlightDetails[flightindex].ArrivalLocation)
                            {
                                // Priced templates for this segment, one per PaxSSRPriceList entry
                                // of each accepted SSR. They carry no passenger yet and are cloned
                                // per passenger below.
                                List<AncillaryServices> listAncillaryServices = new List<AncillaryServices>();
                                for (int availablessrindex = 0; availablessrindex < ssrsegment.AvailablePaxSSRList.Count(); availablessrindex++)
                                {
                                    // Domestic baggage codes are taken for every journey. A code
                                    // that is not listed here, not in the international list and
                                    // not recognised by GetMealItem adds nothing.
                                    if (ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "XBPA" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "XBPB" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "XBPC" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "XBPD" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "XBPE")
                                    {
                                        foreach (var paxssr in ssrsegment.AvailablePaxSSRList[availablessrindex].PaxSSRPriceList)
                                        {
                                            AncillaryServices objancillaryservices = new AncillaryServices();
                                            objancillaryservices.SSRcode = ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode;
                                            // Amount is the sum of every charge whose type is not
                                            // IncludedTax, and Currency comes from the last such
                                            // charge. For example, charges of 500 (ServiceCharge)
                                            // and 90 (IncludedTax) give Amount 500.
                                            for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                            {
                                                if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() != "IncludedTax")
                                                {
                                                    objancillaryservices.Amount = objancillaryservices.Amount + paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                }
                                            }
                                            // Description is keyed on the fee code, not the SSR
                                            // code. If the fee code is none of these five,
                                            // Description stays unset.
                                            if (paxssr.PaxFee.FeeCode == "XBPA")
                                                objancillaryservices.Description = "5 Kg";
                                            if (paxssr.PaxFee.FeeCode == "XBPB")
                                                objancillaryservices.Description = "10 Kg";
                                            if (paxssr.PaxFee.FeeCode == "XBPC")
                                                objancillaryservices.Description = "15 Kg";
                                            if (paxssr.PaxFee.FeeCode == "XBPD")
                                                objancillaryservices.Description = "30 Kg";
                                            if (paxssr.PaxFee.FeeCode == "XBPE")
                                                objancillaryservices.Description = "3 Kg";
                                            // SystemServicesType is the enum name used for the
                                            // category list, while ServicesType below is a literal
                                            // display label for the same category.
                                            objancillaryservices.SystemServicesType = En_AncillaryServicesType.Baggage.ToString();
                                            if (!availAncillaries.Contains(objancillaryservices.SystemServicesType))
                                                availAncillaries.Add(objancillaryservices.SystemServicesType);
                                            // A second pass over the same charges adds the same
                                            // non-IncludedTax total to TotalPrice, OriginalAmount
                                            // and BasePrice. For a fresh object all three end
                                            // equal to Amount, which is 500 in the example above.
                                            for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                            {
                                                if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() != "IncludedTax")
                                                {
                                                    objancillaryservices.TotalPrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.OriginalAmount += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.BasePrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                }
                                            }
                                            objancillaryservices.ServicesType = "Baggage";
                                            objancillaryservices.IsSelected = false;
                                            // SegmentDetails uses the journey's overall endpoints,
                                            // not the matched leg's stations.
                                            objancillaryservices.SegmentDetails = objAirResult.AirResultFromTo[index].DepartureLocation + "-" + objAirResult.AirResultFromTo[index].ArrivalLocation;
                                            listAncillaryServices.Add(objancillaryservices);
                                        }
                                    }
                                    // International baggage codes are offered only when the
                                    // journey is flagged international; on other journeys these
                                    // SSRs are skipped.
                                    if (objAirResult.AirResultFromTo[index].Indigo_Is_International)
                                    {
                                        if (ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "IXBA" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "IXBB" || ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "IXBC")
                                        {
                                            foreach (var paxssr in ssrsegment.AvailablePaxSSRList[availablessrindex].PaxSSRPriceList)
                                            {
                                                AncillaryServices objancillaryservices = new AncillaryServices();
                                                objancillaryservices.SSRcode = ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode;
                                                // Unlike the domestic branch, Amount is not
                                                // accumulated here; only TotalPrice, OriginalAmount
                                                // and BasePrice receive the non-IncludedTax total.
                                                for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                                {
                                                    if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() != "IncludedTax")
                                                    {
                                                        objancillaryservices.TotalPrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                        objancillaryservices.OriginalAmount += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                        objancillaryservices.BasePrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                        objancillaryservices.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                    }
                                                }
                                                // As with domestic baggage, the label depends on the
                                                // fee code, and an unmatched fee code leaves
                                                // Description unset.
                                                if (paxssr.PaxFee.FeeCode == "IXBA")
                                                    objancillaryservices.Description = "International Connections Baggage – 8kgs";
                                                if (paxssr.PaxFee.FeeCode == "IXBB")
                                                    objancillaryservices.Description = "International Connections Baggage – 15kgs";
                                                if (paxssr.PaxFee.FeeCode == "IXBC")
                                                    objancillaryservices.Description = "International Connections Baggage – 30kgs";

                                                objancillaryservices.SystemServicesType = En_AncillaryServicesType.Baggage.ToString();
                                                if (!availAncillaries.Contains(objancillaryservices.SystemServicesType))
                                                    availAncillaries.Add(objancillaryservices.SystemServicesType);
                                                objancillaryservices.ServicesType = "Baggage";
                                                objancillaryservices.IsSelected = false;
                                                objancillaryservices.SegmentDetails = objAirResult.AirResultFromTo[index].DepartureLocation + "-" + objAirResult.AirResultFromTo[index].ArrivalLocation;

                                                listAncillaryServices.Add(objancillaryservices);
                                            }
                                        }
                                    }
                                    // A return of "NA" skips the SSR, and any other string becomes
                                    // the meal Description. It is called for every SSR, including
                                    // the baggage codes already handled above.
                                    string getmeal = GetMealItem(ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode);
                                    if (getmeal != "NA")
                                    {
                                        foreach (var paxssr in ssrsegment.AvailablePaxSSRList[availablessrindex].PaxSSRPriceList)
                                        {
                                            AncillaryServices objancillaryservices = new AncillaryServices();
                                            objancillaryservices.SSRcode = ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode;
                                            // Priced the same way as domestic baggage: Amount and
                                            // the three price fields all get the non-IncludedTax
                                            // total.
                                            for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                            {
                                                if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() != "IncludedTax")
                                                {
                                                    objancillaryservices.Amount = objancillaryservices.Amount + paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                }
                                            }
                                            objancillaryservices.Description = getmeal;
                                            objancillaryservices.SystemServicesType = En_AncillaryServicesType.Meal.ToString();
                                            if (!availAncillaries.Contains(objancillaryservices.SystemServicesType))
                                                availAncillaries.Add(objancillaryservices.SystemServicesType);
                                            for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                            {
                                                if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() != "IncludedTax")
                                                {
                                                    objancillaryservices.TotalPrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.OriginalAmount += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.BasePrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                    objancillaryservices.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                }
                                            }
                                            objancillaryservices.ServicesType = "Meal";
                                            objancillaryservices.IsSelected = false;
                                            objancillaryservices.SegmentDetails = objAirResult.AirResultFromTo[index].DepartureLocation + "-" + objAirResult.AirResultFromTo[index].ArrivalLocation;

                                            listAncillaryServices.Add(objancillaryservices);
                                        }
                                    }
                                }
                                // Every template is cloned once per passenger of each non-infant
                                // PriceInfo line, in template, price-line, passenger order. For
                                // example, 2 templates with ADT qty 2 and CHD qty 1 yield 6
                                // entries: refs ADT 1, ADT 2 and CHD 1, repeated for each
                                // template, with Ids continuing from z.
                                foreach (var itabagg in listAncillaryServices)
                                {
                                    for (int index2 = 0; index2 < objAirResult.PriceInfo.Count(); index2++)
                                    {
                                        // Infant lines get no ancillaries; the check compares
                                        // against the literal string INF.
                                        if (objAirResult.PriceInfo[index2].PaxType != "INF")
                                        {
                                            int ptacount = 0;
                                            while (ptacount < objAirResult.PriceInfo[index2].PaxQty)
                                            {
                                                // The copy constructor gives each passenger an
                                                // object of its own, so setting the traveller fields
                                                // does not touch the template or other passengers'
                                                // entries.
                                                AncillaryServices Serv = new AncillaryServices(itabagg);
                                                // BookingTravelerRef is the pax type plus a 1-based
                                                // position within that price line, for example ADT
                                                // 2.
                                                Serv.BookingTravelerRef = objAirResult.PriceInfo[index2].PaxType + " " + (ptacount + 1);
                                                Serv.Id = z;
                                                Serv.PaxType = objAirResult.PriceInfo[index2].PaxType;
                                                z++;
                                                ptacount++;
                                                objAirResult.AirResultFromTo[index].listAncillaryServices.Add(Serv);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // Runs only when the search asked for infants and the priced result has no INF
                // line yet; null entries in PriceInfo are skipped by the check.
                if (REqQy != 0 && !objAirResult.PriceInfo.Any(p => p != null && p.PaxType == En_PaxType.INF.ToString()))
                {
                    PriceInfo[] data = new PriceInfo[objAirResult.PriceInfo.Length + 1];

                    data = objAirResult.PriceInfo;
                    // Array.Resize copies the current PriceInfo entries into an array one element
                    // longer. The new last slot stays null unless an INFT fee is found below. It
                    // is assigned back to PriceInfo at the end of this block only when filled.
                    Array.Resize(ref data, objAirResult.PriceInfo.Length + 1);
                    // One PriceInfo is shared by every matching leg and journey, so INFT charges
                    // from all matches add up in it.
                    PriceInfo objprice = new PriceInfo();
                    foreach (var ssrsegment in sSRAvailabilityForBookingResponse.SSRAvailabilityForBookingResponse.SSRSegmentList)
                    {
                        for (int index = 0; index < objAirResult.AirResultFromTo.Count(); index++)
                        {
                            for (int flightindex = 0; flightindex < objAirResult.AirResultFromTo[index].FlightDetails.Count(); flightindex++)
                            {
                                // This matches a leg when both its departure and its arrival
                                // station match the journey's first flight, as in the ancillary
                                // pass at the top.
                                if (flightindex == 0 && (ssrsegment.LegKey.DepartureStation == objAirResult.AirResultFromTo[index].FlightDetails[flightindex].DepartureLocation && ssrsegment.LegKey.ArrivalStation == objAirResult.AirResultFromTo[index].FlightDetails[flightindex].ArrivalLocation))
                                {
                                    // PaxType and PaxQty are set as soon as any leg matches, even
                                    // before an INFT fee is found.
                                    objprice.PaxType = En_PaxType.INF.ToString();
                                    objprice.PaxQty = REqQy;
                                    for (int availablessrindex = 0; availablessrindex < ssrsegment.AvailablePaxSSRList.Count(); availablessrindex++)
                                    {
                                        if (ssrsegment.AvailablePaxSSRList[availablessrindex].SSRCode == "INFT")
                                        {
                                            foreach (var paxssr in ssrsegment.AvailablePaxSSRList[availablessrindex].PaxSSRPriceList)
                                            {
                                                // Both the SSR code and the fee code must be INFT
                                                // for the fee to count.
                                                if (paxssr.PaxFee.FeeCode == "INFT")
                                                {
                                                    for (int serchargeindex = 0; serchargeindex < paxssr.PaxFee.ServiceCharges.Count(); serchargeindex++)
                                                    {
                                                        // Unlike the ancillary pricing, only charges whose
                                                        // type is exactly ServiceCharge count here; every
                                                        // other type is left out.
                                                        if (paxssr.PaxFee.ServiceCharges[serchargeindex].ChargeType.ToString() == "ServiceCharge")
                                                        {
                                                            objprice.EquivPrice += paxssr.PaxFee.ServiceCharges[serchargeindex].Amount;
                                                            objprice.Currency = paxssr.PaxFee.ServiceCharges[serchargeindex].CurrencyCode;
                                                        }
                                                    }
                                                    // TotalPrice is recomputed after each fee from the
                                                    // running EquivPrice and the TaxFee the new
                                                    // PriceInfo holds. For example, with TaxFee 0, two
                                                    // matched journeys charging 1500 each give
                                                    // EquivPrice 3000, and with REqQy 2, NetPrice is
                                                    // 6000.
                                                    objprice.TotalPrice = objprice.TaxFee + objprice.EquivPrice;
                                                    objprice.NetPrice = objprice.TotalPrice * objprice.PaxQty;
                                                    // The same object is stored again on each match, so
                                                    // the slot holds the latest totals.
                                                    data[objAirResult.PriceInfo.Length] = objprice;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // PriceInfo is replaced by the longer array only when an INFT fee filled the
                    // new slot; otherwise the result keeps its original lines.
                    if (data[objAirResult.PriceInfo.Length] != null)
                        objAirResult.PriceInfo = data;
                    // Indigo_Price gets the infant NetPrice added in either case. When no INFT fee
                    // matched, NetPrice is the value the new PriceInfo was created with.
                    objAirResult.Indigo_Price += objprice.NetPrice;
                }
                // Only categories that produced at least one template appear here; if no segment
                // matched, this is an empty array.
                objAirResult.AvailableAncillaryServices = availAncillaries.ToArray();

                session = En_Session.AirResult;
                // Stored under the AirResult key, so code reading that key sees the ancillaries
                // and any infant line; the caller's object has already been changed in place too.
                SessionHelper.SetObjectAsJson(session.ToString(), objAirResult);
            }
            catch (Exception ex)
            {
                // The original exception is passed to ErrorHandling.CustomErrorMessage, and only
                // the resulting message text is kept in the new Exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.FlightSearch, MethodBase.GetCurrentMethod(), ex, En_Provider.Indigo.ToString()));
            }
        }
    }
}
