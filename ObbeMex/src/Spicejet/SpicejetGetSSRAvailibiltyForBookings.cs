/*
 * Merges an SSR availability response into an air result that is already built. Excess baggage and
 * meal offers become per-passenger AncillaryServices entries on each direction of travel, and INFT
 * fees become an extra child PriceInfo row added to the price. Three passes run in order over the
 * same segment list: baggage, then meal, then child pricing. The baggage and meal passes append to
 * the same per-direction list, so entry Ids keep counting from its current size. The child count
 * comes from the AirSearch held in the session, the result is written back under SearchResult, and
 * any failure is rethrown with a provider-tagged message.
 */
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Indigo.Air.BookingManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObbeMex.Air.Spicejet
{
    public partial class SpicejetGetSSRAvailibiltyForBookings
    {
        /// <summary>
        /// Changes objAirResult in place and also saves it to the session, so the caller's object
        /// and the saved copy both carry the new entries. The search must already be in the
        /// session. PriceInfo, AirResultFromTo, FlightDetails and the response's segment and SSR
        /// lists must be non-null; a null there throws and is rethrown by the catch below.
        /// </summary>
        public static void AddToResult(AirResult objAirResult, GetSSRAvailabilityForBookingResponse sSRAvailabilityForBookingResponse)
        {
            // Collects each distinct service type that produced at least one row, e.g. "Baggage"
            // and "Meal". It is copied onto the result before the session save and again after
            // the try block.
            List<string> AvailableAncillaryServices = new List<string>();
            try
            {
                int ChildQTY;
                // Only the child quantity is taken from the stored search. Nothing else from it is
                // used in this method.
                AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(TalviNex.En_Session.AirSearch.ToString());
                ChildQTY = 0;
                // Child rows are not summed: if several Child entries have Qty above zero, the
                // last one wins. A search with two adults and one child gives ChildQTY 1.
                foreach (var item in objAirSearch.PaxType)
                {
                    if (item.Qty > 0 && item.Type == TalviNex.En_PaxType.Child)
                    {
                        ChildQTY = item.Qty;
                    }
                }
                #region Baggage Type

                // Every SSR segment is compared with every direction. One segment can feed several
                // directions if they depart from the same station.
                foreach (var ssrsegment in sSRAvailabilityForBookingResponse.SSRAvailabilityForBookingResponse.SSRSegmentList)
                {
                    for (int i = 0; i < ((objAirResult.AirResultFromTo).Count()); i++)
                    {
                        // All flights are iterated, but the j == 0 test below lets only the first
                        // flight of each direction take part.
                        for (int j = 0; j < ((objAirResult.AirResultFromTo[i].FlightDetails).Count()); j++)
                        {
                            if (j == 0)
                            {
                                // A leg matches if it shares its departure with the first flight,
                                // so a flight returned as several legs is counted once. The meal
                                // match below needs both stations to agree.
                                if (ssrsegment.LegKey.DepartureStation == objAirResult.AirResultFromTo[i].FlightDetails[j].DepartureLocation)
                                {
                                    // ASid starts at the list's current count, so each new entry's
                                    // Id equals its index in listAncillaryServices. With three
                                    // entries already present, the next ones get Ids 3, 4 and 5.
                                    int ASid = 0;
                                    if (objAirResult.AirResultFromTo[i].listAncillaryServices == null)
                                    {
                                        objAirResult.AirResultFromTo[i].listAncillaryServices = new List<AncillaryServices>();
                                    }
                                    else
                                    {
                                        ASid = (objAirResult.AirResultFromTo[i].listAncillaryServices).Count();
                                    }

                                    // Every SSR in the segment is scanned. Only the codes tested
                                    // below are treated as baggage here; the others are left to
                                    // the meal pass.
                                    for (int k = 0; k < ((ssrsegment.AvailablePaxSSRList).Count()); k++)
                                    {
                                        // These seven SSR codes are the only ones this pass turns
                                        // into baggage entries.
                                        if (ssrsegment.AvailablePaxSSRList[k].SSRCode == "EB05" ||
                                            ssrsegment.AvailablePaxSSRList[k].SSRCode == "EB10" ||
                                            ssrsegment.AvailablePaxSSRList[k].SSRCode == "EB15" ||
                                            ssrsegment.AvailablePaxSSRList[k].SSRCode == "EB20" ||
                                            ssrsegment.AvailablePaxSSRList[k].SSRCode == "EB30" ||
                                            ssrsegment.AvailablePaxSSRList[k].SSRCode == "XTB1" || ssrsegment.AvailablePaxSSRList[k].SSRCode == "XTB2")
                                        {
                                            // Each price item of the SSR produces its own set of
                                            // entries, so an SSR with two price items gives two
                                            // entries per passenger.
                                            foreach (var item in ssrsegment.AvailablePaxSSRList[k].PaxSSRPriceList)
                                            {

                                                foreach (var price in objAirResult.PriceInfo)
                                                {

                                                    // Rows whose PaxType is Child get no baggage. Rows
                                                    // of 2 and 1 passengers yield three entries for each
                                                    // price item.
                                                    if (price.PaxType != TalviNex.En_PaxType.Child.ToString())
                                                    {
                                                        for (int i1 = 0; i1 < price.PaxQty; i1++)
                                                        {
                                                            AncillaryServices listAncillaryServices = new AncillaryServices();
                                                            listAncillaryServices.SystemServicesType = TalviNex.En_AncillaryServicesType.Baggage.ToString();
                                                            listAncillaryServices.ServicesType = "Baggage";
                                                            listAncillaryServices.SSRcode = ssrsegment.AvailablePaxSSRList[k].SSRCode;
                                                            // The description is chosen by the price item's
                                                            // FeeCode, not by the SSR code tested above. If
                                                            // FeeCode matches none of the seven, no Description
                                                            // is assigned.
                                                            if (item.PaxFee.FeeCode == "EB05")
                                                            {
                                                                listAncillaryServices.Description = "Excess Baggage 5 Kg";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "EB10")
                                                            {
                                                                listAncillaryServices.Description = "Excess Baggage 10 Kg";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "EB15")
                                                            {
                                                                listAncillaryServices.Description = "Excess Baggage 15 Kg";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "EB20")
                                                            {
                                                                listAncillaryServices.Description = "Excess Baggage 20 Kg";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "EB30")
                                                            {
                                                                listAncillaryServices.Description = "Excess Baggage 30 Kg";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "XTB1")
                                                            {
                                                                listAncillaryServices.Description = "1 Extra Piece";
                                                            }
                                                            else if (item.PaxFee.FeeCode == "XTB2")
                                                            {
                                                                listAncillaryServices.Description = "2 Extra Piece";
                                                            }

                                                            // The label names the whole direction, not the
                                                            // single leg, so a direction from X through Y to Z
                                                            // reads "X-Z".
                                                            listAncillaryServices.SegmentDetails = objAirResult.AirResultFromTo[i].DepartureLocation + "-" + objAirResult.AirResultFromTo[i].ArrivalLocation;
                                                            if (!AvailableAncillaryServices.Contains(listAncillaryServices.SystemServicesType))
                                                                AvailableAncillaryServices.Add(listAncillaryServices.SystemServicesType);


                                                            // Every charge except IncludedTax adds the same
                                                            // amount to TotalPrice, BasePrice and
                                                            // OriginalAmount. A ServiceCharge of 500, a Tax of
                                                            // 90 and an IncludedTax of 76 add 590 to each.
                                                            // Currency keeps the code of the last charge
                                                            // counted.
                                                            for (int ii = 0; ii < (item.PaxFee.ServiceCharges).Count(); ii++)
                                                            {

                                                                if (item.PaxFee.ServiceCharges[ii].ChargeType.ToString() != "IncludedTax")
                                                                {
                                                                    listAncillaryServices.TotalPrice += item.PaxFee.ServiceCharges[ii].Amount;
                                                                    listAncillaryServices.BasePrice += (item.PaxFee.ServiceCharges[ii].Amount);
                                                                    listAncillaryServices.OriginalAmount += item.PaxFee.ServiceCharges[ii].Amount;
                                                                    listAncillaryServices.Currency = item.PaxFee.ServiceCharges[ii].CurrencyCode;
                                                                }

                                                            }

                                                            // Passengers are numbered from 1 within each
                                                            // PriceInfo row. A row with PaxType P and PaxQty 2
                                                            // gives "P 1" and "P 2".
                                                            listAncillaryServices.BookingTravelerRef = (price.PaxType) + " " + (i1 + 1);
                                                            listAncillaryServices.Id = ASid;
                                                            objAirResult.AirResultFromTo[i].listAncillaryServices.Add(listAncillaryServices);
                                                            // The increment keeps Id in step with the entry's
                                                            // position in the list.
                                                            ASid++;
                                                        }

                                                    }
                                                }

                                            }

                                        }

                                    }

                                }
                            }
                        }
                    }
                }
                #endregion

                #region Meal Type
                // The meal pass starts from the lists as the baggage pass left them. A direction
                // that got baggage keeps those entries, and the meal Ids follow after them.
                foreach (var ssrsegment in sSRAvailabilityForBookingResponse.SSRAvailabilityForBookingResponse.SSRSegmentList)
                {
                    foreach (var rs in objAirResult.AirResultFromTo)
                    {
                        // Unlike the baggage pass, every flight in the direction is checked here.
                        foreach (var FlightDetails in rs.FlightDetails)
                        {
                            if (ssrsegment.LegKey.DepartureStation == FlightDetails.DepartureLocation && (ssrsegment.LegKey.ArrivalStation == FlightDetails.ArrivalLocation))
                            {
                                // Ids are assigned the same way as in the baggage pass and
                                // continue after any entries already in the list.
                                int ASid = 0;
                                if (rs.listAncillaryServices == null)
                                {
                                    rs.listAncillaryServices = new List<AncillaryServices>();
                                }
                                else
                                {
                                    ASid = (rs.listAncillaryServices).Count();
                                }



                                for (int i = 0; i < ((ssrsegment.AvailablePaxSSRList).Count()); i++)
                                {

                                    // GetMealItem turns the SSR code into a description. Any code
                                    // for which it returns "NA" is not treated as a meal and
                                    // produces nothing.
                                    string SSRDesc = GetMealItem(ssrsegment.AvailablePaxSSRList[i].SSRCode);
                                    if (SSRDesc != "NA")
                                    {
                                        foreach (var item in ssrsegment.AvailablePaxSSRList[i].PaxSSRPriceList)
                                        {
                                            foreach (var price in objAirResult.PriceInfo)
                                            {
                                                // As with baggage, PriceInfo rows whose PaxType is
                                                // Child get no meal entries.
                                                if (price.PaxType != TalviNex.En_PaxType.Child.ToString())
                                                {

                                                    // With two or more stop airports, one stop labels
                                                    // the meal. With zero or one stop, the flight's own
                                                    // stations label it.
                                                    if (FlightDetails.StopAirports!=null && FlightDetails.StopAirports.Count>1)
                                                    {

                                                        // The stop with the largest Duration is chosen.
                                                        // Count above 1 guarantees First finds an element,
                                                        // and because OrderByDescending is stable, a tie
                                                        // goes to the earliest stop in the list.
                                                        var segment = FlightDetails.StopAirports.OrderByDescending(s => s.Duration).First();
                                                        for (int i1 = 0; i1 < price.PaxQty; i1++)
                                                        {
                                                            AncillaryServices listAncillaryServices = new AncillaryServices();
                                                            listAncillaryServices.SystemServicesType = TalviNex.En_AncillaryServicesType.Meal.ToString();
                                                            listAncillaryServices.ServicesType = "Meal";
                                                            listAncillaryServices.SSRcode = ssrsegment.AvailablePaxSSRList[i].SSRCode;
                                                            listAncillaryServices.Description = SSRDesc;

                                                            // The label uses that stop's OriginCode and
                                                            // LocationCode rather than the flight's endpoints.
                                                            listAncillaryServices.SegmentDetails = segment.OriginCode + "-" + segment.LocationCode;
                                                            if (!AvailableAncillaryServices.Contains(listAncillaryServices.SystemServicesType))
                                                                AvailableAncillaryServices.Add(listAncillaryServices.SystemServicesType);


                                                            // Charges are summed as in the baggage pass:
                                                            // everything but IncludedTax adds to all three
                                                            // totals, and Currency follows the last counted
                                                            // charge.
                                                            for (int k = 0; k < ((item.PaxFee.ServiceCharges).Count()); k++)
                                                            {


                                                                if (item.PaxFee.ServiceCharges[k].ChargeType.ToString() != "IncludedTax")
                                                                {
                                                                    listAncillaryServices.TotalPrice += item.PaxFee.ServiceCharges[k].Amount;
                                                                    listAncillaryServices.BasePrice += (item.PaxFee.ServiceCharges[k].Amount);
                                                                    listAncillaryServices.OriginalAmount += item.PaxFee.ServiceCharges[k].Amount;
                                                                    listAncillaryServices.Currency = item.PaxFee.ServiceCharges[k].CurrencyCode;
                                                                }

                                                            }
                                                            // The traveler reference uses the same per-row
                                                            // numbering from 1 as the baggage entries.
                                                            listAncillaryServices.BookingTravelerRef = (price.PaxType) + " " + (i1 + 1);
                                                            listAncillaryServices.Id = ASid;
                                                            rs.listAncillaryServices.Add(listAncillaryServices);
                                                            ASid++;

                                                        }
                                                    }
                                                    else
                                                    {

                                                        // This branch differs from the one above only in how
                                                        // SegmentDetails is built.
                                                        for (int i1 = 0; i1 < price.PaxQty; i1++)
                                                        {
                                                            AncillaryServices listAncillaryServices = new AncillaryServices();
                                                            listAncillaryServices.SystemServicesType = TalviNex.En_AncillaryServicesType.Meal.ToString();
                                                            listAncillaryServices.ServicesType = "Meal";
                                                            listAncillaryServices.SSRcode = ssrsegment.AvailablePaxSSRList[i].SSRCode;
                                                            listAncillaryServices.Description = SSRDesc;
                                                            // Here the label is the matched flight's own
                                                            // stations, which are the same ones the leg matched
                                                            // on.
                                                            listAncillaryServices.SegmentDetails = FlightDetails.DepartureLocation + "-" + FlightDetails.ArrivalLocation;


                                                            if (!AvailableAncillaryServices.Contains(listAncillaryServices.SystemServicesType))
                                                                AvailableAncillaryServices.Add(listAncillaryServices.SystemServicesType);


                                                            for (int k = 0; k < ((item.PaxFee.ServiceCharges).Count()); k++)
                                                            {


                                                                if (item.PaxFee.ServiceCharges[k].ChargeType.ToString() != "IncludedTax")
                                                                {
                                                                    listAncillaryServices.TotalPrice += item.PaxFee.ServiceCharges[k].Amount;
                                                                    listAncillaryServices.BasePrice += (item.PaxFee.ServiceCharges[k].Amount);
                                                                    listAncillaryServices.OriginalAmount += item.PaxFee.ServiceCharges[k].Amount;
                                                                    listAncillaryServices.Currency = item.PaxFee.ServiceCharges[k].CurrencyCode;
                                                                }

                                                            }
                                                            listAncillaryServices.BookingTravelerRef = (price.PaxType) + " " + (i1 + 1);
                                                            listAncillaryServices.Id = ASid;
                                                            rs.listAncillaryServices.Add(listAncillaryServices);
                                                            ASid++;
                                                        }
                                                    }

                                                }
                                            }

                                        }

                                    }

                                }


                            }

                        }
                    }

                }


                // Child pricing runs only when the search had a child quantity. It runs after both
                // ancillary passes, so the row added here gets no baggage or meal entries.
                if (ChildQTY != 0)
                {
                    // priceInfo first refers to the current array. Array.Resize then gives it a
                    // new array one longer, with the old rows copied and a null last slot, so
                    // objAirResult.PriceInfo stays unchanged until the assignment below.
                    TalviNex.SabreWebservices.PriceInfo[] priceInfo = new TalviNex.SabreWebservices.PriceInfo[objAirResult.PriceInfo.Length + 1];
                    priceInfo = objAirResult.PriceInfo;
                    Array.Resize(ref priceInfo, objAirResult.PriceInfo.Length + 1);
                    // A single PriceInfo gathers INFT charges from every matching segment and
                    // direction. It is stored into the last slot on each match, so that slot
                    // always holds this same object.
                    TalviNex.SabreWebservices.PriceInfo objPriceInfo = new TalviNex.SabreWebservices.PriceInfo();

                    foreach (var ssrsegment in sSRAvailabilityForBookingResponse.SSRAvailabilityForBookingResponse.SSRSegmentList)
                    {
                        for (int i = 0; i < ((objAirResult.AirResultFromTo).Count()); i++)
                        {
                            for (int j = 0; j < ((objAirResult.AirResultFromTo[i].FlightDetails).Count()); j++)
                            {
                                if (j == 0)
                                {
                                    // This is the same first-flight, departure-only leg match as
                                    // the baggage pass.
                                    if (ssrsegment.LegKey.DepartureStation == objAirResult.AirResultFromTo[i].FlightDetails[j].DepartureLocation)
                                    {
                                        // PaxType and PaxQty are set again on every match, always
                                        // to the same values.
                                        objPriceInfo.PaxType = TalviNex.En_PaxType.Child.ToString();
                                        objPriceInfo.PaxQty = ChildQTY;
                                        for (int k = 0; k < ((ssrsegment.AvailablePaxSSRList).Count()); k++)
                                        {
                                            // Both the SSR code and the price item's FeeCode must
                                            // be INFT for its charges to be counted.
                                            if (ssrsegment.AvailablePaxSSRList[k].SSRCode == "INFT")
                                            {
                                                foreach (var item in ssrsegment.AvailablePaxSSRList[k].PaxSSRPriceList)
                                                {
                                                    if (item.PaxFee.FeeCode == "INFT")
                                                    {
                                                        for (int ii = 0; ii < ((item.PaxFee.ServiceCharges).Count()); ii++)
                                                        {
                                                            // Only ServiceCharge and Tax are counted.
                                                            // IncludedTax and other types are ignored, and
                                                            // Currency takes the code of the last ServiceCharge.
                                                            if (item.PaxFee.ServiceCharges[ii].ChargeType.ToString() == "ServiceCharge")
                                                            {
                                                                objPriceInfo.EquivPrice += item.PaxFee.ServiceCharges[ii].Amount;
                                                                objPriceInfo.Currency = item.PaxFee.ServiceCharges[ii].CurrencyCode;
                                                            }
                                                            if (item.PaxFee.ServiceCharges[ii].ChargeType.ToString() == "Tax")
                                                            {
                                                                objPriceInfo.TaxFee += item.PaxFee.ServiceCharges[ii].Amount;
                                                            }


                                                        }

                                                        // The totals are recomputed after each matching item
                                                        // from sums that keep growing. A ServiceCharge of
                                                        // 1000 and a Tax of 180 on each of two segments,
                                                        // with ChildQTY 2, give EquivPrice 2000, TaxFee 360,
                                                        // TotalPrice 2360 and NetPrice 4720.
                                                        objPriceInfo.TotalPrice = objPriceInfo.TaxFee + objPriceInfo.EquivPrice;
                                                        objPriceInfo.NetPrice = objPriceInfo.TotalPrice * objPriceInfo.PaxQty;

                                                        // The index is the old array's length, which is the
                                                        // extra slot Array.Resize added.
                                                        priceInfo[(objAirResult.PriceInfo.Length)] = objPriceInfo;

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The extra slot is filled only when at least one INFT fee matched. Otherwise
                    // the resized array is dropped and PriceInfo keeps its original rows.
                    if (priceInfo[objAirResult.PriceInfo.Length] != null)
                        objAirResult.PriceInfo = priceInfo;
                    // The children's net price is added to the booking total. If no INFT fee
                    // matched, this adds zero and PriceInfo is left as it was.
                    objAirResult.Indigo_Price += objPriceInfo.NetPrice;
                }

                #endregion


                // The result is saved here, after AvailableAncillaryServices is set.
                objAirResult.AvailableAncillaryServices = AvailableAncillaryServices.ToArray();
                // The session copy is written only after all three passes succeed. If one fails
                // partway, the entries already appended stay on objAirResult but are not saved.
                SessionHelper.SetObjectAsJson(TalviNex.En_Session.SearchResult.ToString(), objAirResult);
            }
            catch (Exception ex)
            {
                // Only the message built by ErrorHandling.CustomErrorMessage travels with the new
                // exception. The original exception is not set as its inner exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.Page, MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.Spicejet.ToString()));
            }
            // This runs after the session save and only when no exception was thrown.
            objAirResult.AvailableAncillaryServices = AvailableAncillaryServices.ToArray();
        }
    }
}
