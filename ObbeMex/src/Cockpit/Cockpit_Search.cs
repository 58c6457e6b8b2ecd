/*
 * Searches the Cockpit supplier for air fares and turns its JSON reply into AirResult objects.
 * Cockpit_SearchRQ builds a JSON body from an AirSearch and posts it. Cockpit_SearchRS parses the
 * reply text; the two methods share no state. In a fare, each leg offers several itinerary
 * options, and every combination of one option per leg becomes its own AirResult. Each such result
 * carries the fare's id and pricing, plus segment times, baggage text, layovers and leg durations
 * worked out along the way. Supplier-reported failures and parse errors come out as exceptions
 * built through ErrorHandling.CustomErrorMessage, while a missing, empty or zero-result reply
 * gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace ObbeMex.Air.Cockpit
{
    /// <summary>
    /// Stateless holder of the request builder and the response parser; both methods are static.
    /// </summary>
    public class Cockpit_Search
    {
        /// <summary>
        /// Asks Cockpit for the fares of the search: the legs (departure and arrival airports and
        /// date; the return leg from ArrivalOn on a round trip) and the passenger counts, with the
        /// Cockpit_login/Cockpit_password credentials, posted to Cockpit_URL + "/search". The reply
        /// text is what Cockpit_SearchRS reads.
        /// </summary>
        public static string Cockpit_SearchRQ(AirSearch objAirSearch)
        {
            // One leg per FareLocation, in the same order. Airports go through
            // STPFunctions.GetAirlinesCode and the date is written as yyyy-MM-dd.
            var legs = objAirSearch.FareLocations.Select(l => new { departure = STPFunctions.GetAirlinesCode(l.DepartureLocation), destination = STPFunctions.GetAirlinesCode(l.ArrivalLocation), departureDate = l.DepartureOn.ToString("yyyy-MM-dd") }).ToList();
            // The return leg is only added when FlightType equals the RoundTrip name and the first
            // location has an ArrivalOn. A round trip without ArrivalOn is therefore sent as one
            // way.
            if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString() && objAirSearch.FareLocations[0].ArrivalOn.HasValue)
            {
                // The added object has the same property names, order and types as the projected
                // legs, so the compiler gives it the same anonymous type and List.Add accepts it.
                // It reverses the first leg: CMB→DXB gains DXB→CMB on the ArrivalOn date.
                legs.Add(new { departure = legs[0].destination, destination = legs[0].departure, departureDate = objAirSearch.FareLocations[0].ArrivalOn.Value.ToString("yyyy-MM-dd") });
            }
            // Passenger types with a zero Qty are left out of passengerTypeList entirely rather
            // than sent with a count of 0.
            string request = JsonConvert.SerializeObject(new
            {
                login = Shared.Value("Cockpit_login"),
                password = Shared.Value("Cockpit_password"),
                legList = legs,
                passengerTypeList = objAirSearch.PaxType.Where(p => p.Qty > 0).Select(p => new { passengerTypeCode = p.Type.ToString(), count = p.Qty }).ToList(),
            });
            // A null Cockpit_URL becomes an empty base. Trimming a trailing '/' keeps a base that
            // ends in a slash from producing '//search'. The headers dictionary is empty.
            return SupplierHttp.Post((Shared.Value("Cockpit_URL") ?? "").TrimEnd('/') + "/search", request, "application/json", new Dictionary<string, string>(), En_Provider.Cockpit.ToString(), "Cockpit_SearchRQ");
        }

        /// <summary>
        /// Parses a Cockpit search reply into AirResults. It returns an empty list when the text is
        /// empty, has no success flag, reports zero results or has no fares. Any exception inside,
        /// including the supplier-error one thrown below, is caught and rethrown as a Search-type
        /// error.
        /// </summary>
        public static List<AirResult> Cockpit_SearchRS(string SearchResponse)
        {
            List<AirResult> AirResultlist = new List<AirResult>();
            JObject Response = null;

            try
            {
                if (!string.IsNullOrEmpty(SearchResponse))
                {
                    Response = JsonConvert.DeserializeObject<JObject>(SearchResponse);
                }

                // An empty or null reply, or one without a success field, is treated as "no
                // results" and not as an error.
                if (Response == null || Response["success"] == null)
                {
                    return AirResultlist;
                }

                // When success is false, the first providerErrorList description becomes the
                // message, and "Supplier error" is used when there is none. The outer catch then
                // wraps this exception a second time.
                if (Response["success"] != null && Response["success"].ToObject<bool>() == false)
                {
                    string errorMessage = "Supplier error";
                    if (Response["providerErrorList"] != null && Response["providerErrorList"].HasValues &&
                       Response["providerErrorList"][0] != null &&
                       Response["providerErrorList"][0]["description"] != null)
                    {
                        errorMessage = Response["providerErrorList"][0]["description"].ToString();
                    }
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Search, MethodBase.GetCurrentMethod(), new Exception(errorMessage), En_Provider.Cockpit.ToString()));
                }

                // A resultCount of 0 ends parsing early. A missing resultCount falls through to
                // the fare list checks.
                if (Response["resultCount"] != null && Response["resultCount"].ToObject<int>() == 0)
                {
                    return AirResultlist;
                }

                JToken availableFareList = Response["availableFareList"];
                if (availableFareList == null || !availableFareList.HasValues)
                {
                    return AirResultlist;
                }

                // The id runs across all fares and all combinations, starting at 1. It is taken
                // when the result is created, so results dropped later for having no itineraries
                // leave gaps in the numbering.
                int resultId = 1;
                foreach (JToken fare in availableFareList)
                {
                    // Fares without a non-empty fareId are skipped, since every result must carry
                    // Cockpit_fareId.
                    if (fare == null || fare["fareId"] == null || string.IsNullOrEmpty(fare["fareId"].ToString()))
                    {
                        continue;
                    }

                    string fareId = fare["fareId"].ToString();
                    JToken legList = fare["legList"];

                    if (legList == null || !legList.HasValues)
                    {
                        continue;
                    }

                    // One list of itinerary options per leg. Legs with no itineraries are skipped,
                    // so their combinations simply have fewer legs.
                    List<List<JToken>> itineraryLists = new List<List<JToken>>();
                    foreach (JToken leg in legList)
                    {
                        if (leg == null || leg["itineraryList"] == null || !leg["itineraryList"].HasValues)
                        {
                            continue;
                        }
                        itineraryLists.Add(leg["itineraryList"].ToList());
                    }

                    if (itineraryLists.Count == 0)
                    {
                        continue;
                    }

                    // Cartesian product of the leg option lists. The seed is one empty sequence,
                    // and each step extends every partial combination with every option of the
                    // next leg, in leg order. With options A,B on leg 1 and C,D,E on leg 2, this
                    // yields AC, AD, AE, BC, BD, BE.
                    var combinedItineraries = itineraryLists
    .Aggregate(
        new List<IEnumerable<JToken>> { Enumerable.Empty<JToken>() },
        (acc, next) => acc.SelectMany(a => next, (a, b) => a.Concat(new[] { b })).ToList()
    );
                    foreach (IEnumerable<JToken> itineraryCombination in combinedItineraries)
                    {
                        // Every combination gets its own AirResult sharing the fare id. ClassList
                        // and AirResultFromTo start empty so the loops below can add to them.
                        AirResult result = new AirResult
                        {
                            Supplier = En_Provider.Cockpit.ToString(),
                            AirResultId = resultId++,
                            ResultType = 2,
                            ClassList = new List<string>(),
                            AirResultFromTo = new List<AirResultFromTo>(),
                            Cockpit_fareId = fareId,
                        };

                        foreach (JToken itin in itineraryCombination)
                        {
                            // Itineraries without an id are skipped, because each AirResultFromTo
                            // records Cockpit_id.
                            if (itin == null || itin["id"] == null)
                            {
                                continue;
                            }

                            AirResultFromTo airFromTo = new AirResultFromTo
                            {
                                FlightDetails = new List<FlightDetails>(),
                                Cockpit_id = itin["id"].ToString(),
                            };

                            JToken segmentList = itin["segmentList"];
                            if (segmentList != null && segmentList.HasValues)
                            {
                                foreach (JToken segment in segmentList)
                                {
                                    if (segment == null)
                                    {
                                        continue;
                                    }

                                    FlightDetails flightDetail = new FlightDetails();

                                    if (segment["marketingAirline"] != null)
                                    {
                                        flightDetail.AirlineCode = segment["marketingAirline"]["iata"]?.ToString();
                                        flightDetail.AirlineName = segment["marketingAirline"]["name"]?.ToString();
                                    }

                                    flightDetail.OperatingAirlineCode = segment["operatingAirline"]?["iata"]?.ToString();
                                    flightDetail.FlightNo = segment["flightNumber"]?.ToString();
                                    flightDetail.DepartureLocation = segment["departure"]?["iata"]?.ToString();
                                    flightDetail.ArrivalLocation = segment["destination"]?["iata"]?.ToString();

                                    flightDetail.AirCraft = segment["equipmentType"]?["code"]?.ToString();
                                    flightDetail.FlightClass = segment["cabinClass"]?.ToString();
                                    flightDetail.ResBookDesigCode = segment["bookingClassCode"]?.ToString();

                                    // ClassList collects each distinct non-empty cabin class
                                    // across all legs of this one result, in the order first seen.
                                    if (!string.IsNullOrEmpty(flightDetail.FlightClass) && !result.ClassList.Contains(flightDetail.FlightClass))
                                    {
                                        result.ClassList.Add(flightDetail.FlightClass);
                                    }

                                    // Times are only set when all four date and time objects are
                                    // present. Otherwise the segment keeps default DateTime values
                                    // and an empty Duration, so it adds nothing to the leg total.
                                    if (segment["departureDate"] != null && segment["departureTimeOfDay"] != null &&
                                        segment["arrivalDate"] != null && segment["arrivalTimeOfDay"] != null)
                                    {
                                        // Times are built from the supplier's year, month, day,
                                        // hour and minute fields, with seconds fixed at 0 and no
                                        // time zone attached.
                                        flightDetail.DepartureDateTime = new DateTime(
                                            segment["departureDate"]["year"].ToObject<int>(),
                                            segment["departureDate"]["month"].ToObject<int>(),
                                            segment["departureDate"]["day"].ToObject<int>(),
                                            segment["departureTimeOfDay"]["hour"].ToObject<int>(),
                                            segment["departureTimeOfDay"]["minute"].ToObject<int>(),
                                            0);

                                        flightDetail.ArrivalDateTime = new DateTime(
                                            segment["arrivalDate"]["year"].ToObject<int>(),
                                            segment["arrivalDate"]["month"].ToObject<int>(),
                                            segment["arrivalDate"]["day"].ToObject<int>(),
                                            segment["arrivalTimeOfDay"]["hour"].ToObject<int>(),
                                            segment["arrivalTimeOfDay"]["minute"].ToObject<int>(),
                                            0);

                                        flightDetail.DepartureDateTimeGMT = flightDetail.DepartureDateTime;
                                        flightDetail.ArrivalDateTimeGMT = flightDetail.ArrivalDateTime;

                                        // This is the wall-clock difference: departing 10:00 and
                                        // arriving 13:30 gives 3:30, which XmlConvert writes as
                                        // "PT3H30M".
                                        TimeSpan duration = flightDetail.ArrivalDateTime - flightDetail.DepartureDateTime;
                                        TimeSpan positiveDuration = duration.Duration(); // Ensure positive value
                                        flightDetail.Duration = System.Xml.XmlConvert.ToString(positiveDuration);
                                    }

                                    string bagAdult = "";
                                    string bagInfant = "";


                                    if (segment["baggageAllowance"] != null)
                                    {
                                        int? quantity = segment["baggageAllowance"]["quantity"]?.ToObject<int>();
                                        string unit = segment["baggageAllowance"]["unit"]?.ToString();

                                        // With quantity 23 and unit KG this gives "23 KG". A
                                        // missing quantity interpolates as empty and gives " KG".
                                        bagAdult = $"{quantity} {unit}";

                                    }

                                    if (segment["infantBaggageAllowance"] != null)
                                    {
                                        int? quantity = segment["infantBaggageAllowance"]["quantity"]?.ToObject<int>();
                                        string unit = segment["infantBaggageAllowance"]["unit"]?.ToString();

                                        // Infant allowance is bracketed, so the combined text
                                        // reads like "23 KG [INF: 10 KG]". With neither allowance
                                        // present, the text is empty.
                                        bagInfant = $"[INF: {quantity} {unit}]";
                                    }


                                    flightDetail.BaggageAllowance = $"{bagAdult} {bagInfant}".Trim();
                                    // Each segment's allowance text is appended to the result-wide
                                    // BaggageDetails string in segment order.
                                    result.BaggageDetails = result.BaggageDetails += flightDetail.BaggageAllowance;

                                    // Layover is measured only against the previous segment of the
                                    // same itinerary, so the first segment has none. Arriving
                                    // 12:00 and departing 14:15 gives "PT2H15M".
                                    if (airFromTo.FlightDetails.Count > 0)
                                    {
                                        FlightDetails lastFlight = airFromTo.FlightDetails[airFromTo.FlightDetails.Count - 1];
                                        TimeSpan layover = flightDetail.DepartureDateTime - lastFlight.ArrivalDateTime;
                                        TimeSpan layoverDuration = layover.Duration();
                                        flightDetail.TimeBetweenFlights = System.Xml.XmlConvert.ToString(layoverDuration);
                                    }

                                    airFromTo.FlightDetails.Add(flightDetail);
                                }

                                // An itinerary whose segments all were null is not added to the
                                // result. An itinerary with no segmentList at all is also never
                                // added, because it never enters this block.
                                if (airFromTo.FlightDetails.Count == 0)
                                {
                                    continue;
                                }

                                int lastIndex = airFromTo.FlightDetails.Count - 1;
                                airFromTo.DepartureLocation = airFromTo.FlightDetails[0].DepartureLocation;
                                airFromTo.ArrivalLocation = airFromTo.FlightDetails[lastIndex].ArrivalLocation;
                                airFromTo.DepartureDateTime = airFromTo.FlightDetails[0].DepartureDateTime;
                                airFromTo.ArrivalDateTime = airFromTo.FlightDetails[lastIndex].ArrivalDateTime;
                                airFromTo.AirlineCode = airFromTo.FlightDetails[0].AirlineCode;

                                // The leg duration is the sum of flight times and layovers. For
                                // example, 3h30 + 2h15 layover + 1h00 = 6h45, written "6H 45M".
                                // Hours come from TotalHours, so 26h05 stays "26H 5M" and does not
                                // wrap into days.
                                TimeSpan totalDuration = TimeSpan.Zero;
                                foreach (FlightDetails fd in airFromTo.FlightDetails)
                                {
                                    if (!string.IsNullOrEmpty(fd.Duration))
                                    {
                                        totalDuration += System.Xml.XmlConvert.ToTimeSpan(fd.Duration);
                                    }
                                    if (!string.IsNullOrEmpty(fd.TimeBetweenFlights))
                                    {
                                        totalDuration += System.Xml.XmlConvert.ToTimeSpan(fd.TimeBetweenFlights);
                                    }
                                }

                                airFromTo.Duration = $"{(int)totalDuration.TotalHours}H {totalDuration.Minutes}M";
                                result.AirResultFromTo.Add(airFromTo);
                            }
                        }

                        // Prices come from the fare, not the combination, so every combination of
                        // one fare gets identical PriceInfo and NetPrice.
                        JToken passengerTypeFareList = fare["passengerTypeFareList"];
                        if (passengerTypeFareList != null && passengerTypeFareList.HasValues)
                        {
                            List<PriceInfo> priceInfos = new List<PriceInfo>();

                            foreach (JToken paxFare in passengerTypeFareList)
                            {
                                if (paxFare == null)
                                {
                                    continue;
                                }

                                PriceInfo priceInfo = new PriceInfo();

                                // A missing passengerTypeCode defaults to ADT and a missing count
                                // defaults to 1.
                                priceInfo.PaxType = paxFare["passengerTypeCode"]?.ToString() ?? "ADT";

                                int count = paxFare["count"]?.ToObject<int>() ?? 1;
                                priceInfo.PaxQty = count;

                                decimal equivAmount = 0;
                                decimal taxesAmount = 0;
                                decimal fee = 0;
                                string currency = "";

                                JToken priceList = paxFare["priceList"];
                                if (priceList != null && priceList.HasValues)
                                {
                                    foreach (JToken price in priceList)
                                    {
                                        if (price == null || price["type"] == null || price["value"] == null)
                                        {
                                            continue;
                                        }

                                        // Price entries missing type or value are skipped above.
                                        // Types other than the three handled in the switch are
                                        // ignored.
                                        var type = price["type"].ToString();
                                        var value = Convert.ToDecimal(price["value"]);

                                        // The currency is overwritten by each priced entry, so the
                                        // last entry with a type and value decides it. If that
                                        // entry has no currency, the result is null.
                                        currency = price["currency"]?["iso"]?.ToString();

                                        switch (type)
                                        {
                                            case "AGENCY_PURCHASE_PRICE":
                                                equivAmount += value;
                                                break;
                                            case "TOTAL_TAX":
                                                taxesAmount += value;
                                                break;
                                            case "AGENCY_MARGIN":
                                                fee += value;
                                                break;
                                        }
                                    }
                                }

                                // Per-passenger total is purchase price plus tax minus margin. For
                                // example, 100 + 20 − 5 = 115, and with count 2 the NetPrice
                                // becomes 230.
                                decimal totalPrice = equivAmount + taxesAmount - fee;
                                decimal netPrice = totalPrice * count;

                                priceInfo.Currency = currency;
                                priceInfo.EquivPrice = equivAmount;
                                priceInfo.TaxFee = taxesAmount;
                                priceInfo.TotalPrice = totalPrice;
                                priceInfo.NetPrice = netPrice;

                                priceInfos.Add(priceInfo);
                            }

                            result.PriceInfo = priceInfos.ToArray();
                            // Result NetPrice is the sum over passenger types. It stays unset when
                            // the fare has no passengerTypeFareList.
                            result.NetPrice = priceInfos.Sum(p => p.NetPrice);
                        }

                        // Results without any usable itinerary are dropped. Every kept result
                        // therefore has at least one leg, and each leg has at least one segment.
                        if (result.AirResultFromTo.Count > 0)
                        {
                            AirResultlist.Add(result);
                        }

                    }


                }

                // Because of that guarantee, the [0][0] lookups below always find a segment. The
                // first segment's cabin class names the fare family, with "Basic" used when the
                // class is null.
                if (AirResultlist.Count > 0)
                {
                    foreach (AirResult result in AirResultlist)
                    {
                        if (result.AirResultFromTo[0].FlightDetails[0].FlightClass != null)
                        {
                            result.FareFamilyname = result.AirResultFromTo[0].FlightDetails[0].FlightClass;
                        }
                        else
                            result.FareFamilyname = "Basic";
                    }
                }

            }
            catch (Exception ex)
            {
                // Both parse failures and the supplier-error exception end here and are rethrown
                // with the Search exception type and the Cockpit provider name.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Search, MethodBase.GetCurrentMethod(), ex, En_Provider.Cockpit.ToString()));
            }

            return AirResultlist;

        }
    }
}
