/*
 * Converts a Sabre bargain-finder response into a list of AirResult objects, one for each priced
 * itinerary, in the same order. For each itinerary, flight segments are grouped into legs
 * (AirResultFromTo): a segment whose ConnectionInd is null or "O" opens a new leg, and any other
 * value appends the segment to the last leg. The itinerary's pricing entries then become PriceInfo
 * rows, which yield the itinerary totals and average price. Fare-rule data is written onto the
 * last leg. Any failure stops the whole conversion and is rethrown as one wrapped exception.
 */
using ObbeMex.Sabre.Air.BargainFinderPlusRQ;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using static ZentaVik.Utility;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;
using System;
using System.Reflection;
using log4net;
using System.Linq;

namespace ObbeMex.Air.Sabre
{
    public static partial class OTA_BargainFinderPlusWS
    {
        public static List<AirResult> ToAirResult(BargainFinderPlusRS objBargainFinderPlusRS)
        {
            // Each outer iteration adds exactly one result, so lstSearchResults[i] always refers
            // to the result for PricedItineraries[i].
            List<TalviNex.SabreWebservices.AirResult> lstSearchResults = new List<TalviNex.SabreWebservices.AirResult>();

            string FlightClass = "";
            decimal netprice = 0.00M;
            short PaxCount = 1;
            string AirlineCode2LetterMulti = "";
            Shared.Value("Currency_DecimalDigit_Format").ToString();

            try
            {
                int FromToNo = 0;
                for (int i = 0; i < objBargainFinderPlusRS.PricedItineraries.Length; i++)
                {
                    // The running total and passenger count are reset for each itinerary, so the
                    // starting value of 1 given to PaxCount above is never used in any average.
                    netprice = 0;
                    PaxCount = 0;
                    lstSearchResults.Add(new TalviNex.SabreWebservices.AirResult());
                    lstSearchResults[i].ClassList = new List<string>();
                    lstSearchResults[i].AirResultId = i;

                    lstSearchResults[i].Supplier = En_Provider.SabreV5.ToString();
                    lstSearchResults[i].AirResultFromTo = new List<TalviNex.SabreWebservices.AirResultFromTo>();

                    // AirlineCode2LetterMulti collects this itinerary's distinct marketing
                    // airlines, comma separated; the multi-airline flag is set after the segment loop.
                    AirlineCode2LetterMulti = "";

                    // Segments are read in response order, and grouping depends on that order: a
                    // connecting segment is attached to whichever leg was opened last.
                    foreach (BargainFinderPlusRSPricedItineraryFlightSegment objFlight in objBargainFinderPlusRS.PricedItineraries[i].OriginDestinationOption)
                    {
                        FlightClass = objFlight.MarketingCabin;
                        // Both sides are wrapped in commas so only whole codes match. For example,
                        // with the list "AA,BA", code "A" is tested as ",A," against ",AA,BA," and
                        // does not match.
                        if (!("," + AirlineCode2LetterMulti + ",").Contains("," + objFlight.MarketingAirline.Code + ","))
                        {
                            AirlineCode2LetterMulti += (AirlineCode2LetterMulti == "" ? "" : ",") + objFlight.MarketingAirline.Code;
                        }
                        // The segment's elapsed time goes through the minute helper, and the
                        // result is formatted into the Duration text below.
                        int TotalElapsedTime_InMin = Utility.DateTimeUtil.TimeInMin(0, 0, objFlight.ElapsedTime);
                        // Equipment[0] assumes at least one equipment entry per segment. Otherwise
                        // the indexer throws and the catch block wraps the error.
                        TalviNex.SabreWebservices.FlightDetails objFlightDetails = new TalviNex.SabreWebservices.FlightDetails
                        {
                            ArrivalLocation = objFlight.DestinationLocation.LocationCode,
                            ArrivalDateTime = SabreUtility.ToDateTime(objFlight.ArrivalDateTime),
                            DepartureDateTime = SabreUtility.ToDateTime(objFlight.DepartureDateTime),
                            DepartureLocation = objFlight.OriginLocation.LocationCode,
                            FlightNo = objFlight.FlightNumber,
                            RPHNo = objFlight.RPH,
                            AirCraft = objFlight.Equipment[0].AirEquipType,
                            AirCraftCode = objFlight.Equipment[0].AirEquipType,
                            AirlineCode = objFlight.MarketingAirline.Code,
                            ResBookDesigCode = objFlight.ResBookDesigCode,
                            FlightClassCode = FlightClass,
                            Duration = Utility.DateTimeUtil.TimeDiffrenceInStringBFM(0, TotalElapsedTime_InMin, ""),
                            FlightClass = SabreUtility.GetFareClass_String(FlightClass)
                        };
                        // A null or "O" ConnectionInd starts a new leg whose departure and arrival
                        // fields both come from this single segment. Later connecting segments
                        // update only the arrival side.
                        if (objFlight.ConnectionInd == null || objFlight.ConnectionInd == "O")
                        {
                            // Both branches of this conditional give the current Count, which is
                            // the index the new leg receives from the Add on the next line.
                            FromToNo = lstSearchResults[i].AirResultFromTo.Count == 0 ? 0 : lstSearchResults[i].AirResultFromTo.Count;
                            lstSearchResults[i].AirResultFromTo.Add(new TalviNex.SabreWebservices.AirResultFromTo());
                            lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails = new List<TalviNex.SabreWebservices.FlightDetails>();
                            lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.Add(objFlightDetails);
                            lstSearchResults[i].AirResultFromTo[FromToNo].Rule_FilingAirline = objFlight.MarketingAirline.Code;
                            lstSearchResults[i].AirResultFromTo[FromToNo].DepartureLocation = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().DepartureLocation;
                            lstSearchResults[i].AirResultFromTo[FromToNo].DepartureDateTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().DepartureDateTime;
                            lstSearchResults[i].AirResultFromTo[FromToNo].DepartureDateTimeGMT = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().DepartureDateTimeGMT;
                            lstSearchResults[i].AirResultFromTo[FromToNo].DepartureTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().DepartureDateTime;
                            lstSearchResults[i].AirResultFromTo[FromToNo].AirlineCode = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().AirlineCode;
                            // The leg's Duration is the first segment's duration. The connecting
                            // branch below never changes it, so legs with several segments still
                            // show this value.
                            lstSearchResults[i].AirResultFromTo[FromToNo].Duration = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.FirstOrDefault().Duration;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalLocation = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalLocation;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalDateTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTime;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalDateTimeGMT = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTimeGMT;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTime;
                            // FlightStops is overwritten by every segment that reports
                            // StopQuantity, so the last such segment in the leg decides the value.
                            if (objFlight.StopQuantity != null)
                            {
                                lstSearchResults[i].AirResultFromTo[FromToNo].FlightStops = Convert.ToInt16(objFlight.StopQuantity);
                            }
                        }
                        else
                        {
                            // This branch depends on an earlier segment having opened a leg. If a
                            // connecting segment came first, the list would be empty, indexing at
                            // -1 would throw, and the catch would end the conversion.
                            FromToNo = lstSearchResults[i].AirResultFromTo.Count == 0 ? 0 : lstSearchResults[i].AirResultFromTo.Count - 1;

                            // The layover runs from the arrival of the leg's current last segment
                            // to this segment's departure. It is computed before the Add so that
                            // "last" still means the previous segment.
                            if (lstSearchResults[i].AirResultFromTo[lstSearchResults[i].AirResultFromTo.Count - 1].FlightDetails.Count > 0)
                            {
                                int indx = (lstSearchResults[i].AirResultFromTo[lstSearchResults[i].AirResultFromTo.Count - 1].FlightDetails.Count - 1);
                                objFlightDetails.TimeBetweenFlights = Utility.DateTimeUtil.TimeDiffrence(lstSearchResults[i].AirResultFromTo[lstSearchResults[i].AirResultFromTo.Count - 1].FlightDetails[indx].ArrivalDateTime, objFlightDetails.DepartureDateTime);
                            }
                            lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.Add(objFlightDetails);
                            lstSearchResults[i].AirResultFromTo[FromToNo].Rule_FilingAirline = objFlight.MarketingAirline.Code;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalLocation = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalLocation;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalDateTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTime;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalDateTimeGMT = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTimeGMT;
                            lstSearchResults[i].AirResultFromTo[FromToNo].ArrivalTime = lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.LastOrDefault().ArrivalDateTime;
                            if (objFlight.StopQuantity != null)
                            {
                                lstSearchResults[i].AirResultFromTo[FromToNo].FlightStops = Convert.ToInt16(objFlight.StopQuantity);
                            }
                        }
                    }
                    // A comma appears only once a second distinct airline code has been appended,
                    // so single-carrier itineraries keep the flag unset.
                    if (AirlineCode2LetterMulti.Contains(","))
                    {
                        lstSearchResults[i].HasMultipleAirlines = true;
                    }

                    // The PriceInfo array has one slot for each pricing entry, typically one for
                    // each passenger type in the response.
                    TalviNex.SabreWebservices.PriceInfo[] priceinfo = new TalviNex.SabreWebservices.PriceInfo[objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo.Length];
                    for (int j = 0; j < objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo.Length; j++)
                    {
                        priceinfo[j] = new TalviNex.SabreWebservices.PriceInfo();
                        priceinfo[j].PaxType = objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].PassengerTypeQuantity.Code;
                        priceinfo[j].PaxQty = Convert.ToInt32(objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].PassengerTypeQuantity.Quantity);
                        priceinfo[j].EquivPrice = Convert.ToDecimal(objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].ItinTotalFare.EquivFare.Amount);
                        priceinfo[j].TotalPrice = Convert.ToDecimal(objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].ItinTotalFare.TotalFare.Amount);
                        // TaxFee is the per-passenger difference between total and equivalent
                        // fare. For example, a total of 250 with an equivalent of 200 gives 50.
                        priceinfo[j].TaxFee = priceinfo[j].TotalPrice - priceinfo[j].EquivPrice;
                        // NetPrice scales the per-passenger total by quantity, so 2 passengers at
                        // 250 give 500, and netprice accumulates these amounts across passenger
                        // types.
                        priceinfo[j].NetPrice = Convert.ToDecimal(Convert.ToDecimal(priceinfo[j].TotalPrice * priceinfo[j].PaxQty));
                        netprice += priceinfo[j].NetPrice;
                        PaxCount += Convert.ToInt16(priceinfo[j].PaxQty);

                        // Fare-rule fields always go on the itinerary's last leg. Every pricing
                        // entry overwrites them, so the last entry's values remain.
                        FromToNo = lstSearchResults[i].AirResultFromTo.Count == 0 ? 0 : lstSearchResults[i].AirResultFromTo.Count - 1;
                        // FareAdditionalInfo[0] assumes at least one additional-info element for
                        // each pricing entry.
                        lstSearchResults[i].AirResultFromTo[FromToNo].Rule_FareReference = objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.FareBasisCode;
                        lstSearchResults[i].AirResultFromTo[FromToNo].Rule_DepartureLocation = objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.DepartureAirportCode;
                        lstSearchResults[i].AirResultFromTo[FromToNo].Rule_ArrivalLocation = objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.ArrivalAirportCode;
                        // Only segments in the last leg whose own departure and arrival codes both
                        // equal the rule's airports get the fare basis code. A rule covering a
                        // multi-segment leg end to end therefore matches no single segment.
                        lstSearchResults[i].AirResultFromTo[FromToNo].FlightDetails.Where(m => m.DepartureLocation == objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.DepartureAirportCode && m.ArrivalLocation == objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.ArrivalAirportCode).ToList().ForEach(s =>
                        {
                            s.FareBasisCode = objBargainFinderPlusRS.PricedItineraries[i].AirItineraryPricingInfo[j].FareAdditionalInfo[0].RetailerRules.FareBasisCode;
                        });
                    }
                    lstSearchResults[i].PriceInfo = priceinfo;
                    lstSearchResults[i].NetPrice = netprice;
                    // These sums multiply per-passenger amounts by quantity. For 2 ADT at 250
                    // plus 1 CNN at 200, TotalPrice is 700, matching NetPrice.
                    for(int j2 = 0; j2 < lstSearchResults[i].PriceInfo.Length;j2++)
                    {
                        lstSearchResults[i].TaxFee += lstSearchResults[i].PriceInfo[j2].TaxFee * lstSearchResults[i].PriceInfo[j2].PaxQty;
                        lstSearchResults[i].EquivPrice += lstSearchResults[i].PriceInfo[j2].EquivPrice * lstSearchResults[i].PriceInfo[j2].PaxQty;
                        lstSearchResults[i].TotalPrice += lstSearchResults[i].PriceInfo[j2].TotalPrice * lstSearchResults[i].PriceInfo[j2].PaxQty;
                    }
                    // AvgPrice is the net price divided by the summed passenger quantities. For
                    // example, 700 over 3 passengers gives about 233.33. With no pricing entries
                    // PaxCount is 0, so the division throws and the catch wraps the exception.
                    lstSearchResults[i].AvgPrice = Convert.ToDecimal(Convert.ToDecimal(lstSearchResults[i].NetPrice / PaxCount));
                    // The loop index assigned as the id earlier is replaced with -1, so the
                    // returned results carry -1 rather than their position.
                    lstSearchResults[i].AirResultId = -1;
                    lstSearchResults[i].AiravailSegmentId = 0;
                }
                return lstSearchResults;

            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the message built from ex. Because ex is not
                // passed as InnerException, callers see the custom text rather than the original
                // exception type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebServiceError, MethodBase.GetCurrentMethod(), ex, En_Provider.SabreV5.ToString()));
            }
        }
    }
}
