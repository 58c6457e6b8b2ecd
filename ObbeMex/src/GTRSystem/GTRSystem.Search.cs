/*
 * Builds a fare search request for GTR and turns GTR's JSON reply into AirResult objects.
 * GTRSystem_SearchRQ flattens an AirSearch into legs, passenger counts and cabin class, serializes
 * them and hands them to GTRSystem_BookingDetails.Post. The reply text then goes to
 * GTRSystem_AirResult, which walks data → flight_group → routes to build one AirResult per offer,
 * one AirResultFromTo per flight group and one FlightDetails per route. It then reads the price
 * breakdown per passenger type, and offers with no price breakdown are dropped before the list is
 * returned.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using System.Text.Json;
using System.Xml;

namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state; the request builder and
    /// the reply parser are linked only by the reply string passed from one to the other.
    /// </summary>
    public class GTRSystem_Search
    {
        /// <summary>
        /// Asks GTR for the fares of the search: the legs (origin, destination, departure_date; the
        /// return leg from ArrivalOn on a round trip), the passenger counts and the cabin class,
        /// posted as JSON to GTRSystem_URL/search with the Apikey and Secretecode headers. Returns
        /// the reply text, which GTRSystem_AirResult maps.
        /// </summary>
        public static string GTRSystem_SearchRQ(AirSearch objAirSearch)
        {
            // Builds one leg per FareLocations entry, in list order; both airports go through
            // STPFunctions.GetAirlinesCode, and the date is sent as a four-digit year, two-digit
            // month and two-digit day.
            var legs = objAirSearch.FareLocations.Select(l => new { origin = STPFunctions.GetAirlinesCode(l.DepartureLocation), destination = STPFunctions.GetAirlinesCode(l.ArrivalLocation), departure_date = l.DepartureOn.ToString("yyyy-MM-dd") }).ToList();
            // A return leg is added only when FlightType equals the RoundTrip enum name exactly
            // and the first location has an ArrivalOn; a round trip without ArrivalOn is sent with
            // only its outbound legs.
            if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString() && objAirSearch.FareLocations[0].ArrivalOn.HasValue)
            {
                // The return leg swaps the already converted codes of the first leg, so no second
                // lookup is needed. Its anonymous object must keep the same property names, types
                // and order as the Select projection above, or it becomes a different type and
                // cannot be added to legs.
                legs.Add(new { origin = legs[0].destination, destination = legs[0].origin, departure_date = objAirSearch.FareLocations[0].ArrivalOn.Value.ToString("yyyy-MM-dd") });
            }
            // Passenger counts sum Qty over every PaxType entry of that type, so two ADT entries
            // of 1 and 2 give adult = 3, and a type with no entries gives 0; journey_type and
            // cabin_class are sent as the raw strings from the search.
            string body = JsonConvert.SerializeObject(new
            {
                journey_type = objAirSearch.FlightType,
                routes = legs,
                adult = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.ADT).Sum(p => p.Qty),
                child = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.CNN).Sum(p => p.Qty),
                infant = objAirSearch.PaxType.Where(p => p.Type == En_PaxType.INF).Sum(p => p.Qty),
                cabin_class = objAirSearch.Class
            });
            return GTRSystem_BookingDetails.Post("/search", body, "Search");
        }

        /// <summary>
        /// Parses a GTR search reply into AirResult objects; a reply whose status is not "success",
        /// or whose data is missing or empty, yields an empty list rather than an error.
        /// </summary>
        public static List<AirResult> GTRSystem_AirResult(string SearchResponse)
        {

            List<AirResult> _airResult = new();
            // Parsing runs before the try block, so a reply that is not valid JSON throws the
            // serializer's own exception instead of the wrapped one raised in the catch below.
            var obj = JsonConvert.DeserializeObject<JObject>(SearchResponse);

            try
            {
                if (obj != null)
                {
                    // The comparison is exact and case-sensitive, so "Success" or "SUCCESS" is
                    // treated as a failed search.
                    if (obj["status"] != null && obj["status"].ToString() == "success")
                    {
                        var data = obj["data"];
                        // ResultIndex counts the results already built in this reply, so each
                        // result gets its own AirResultId.
                        int ResultIndex = 0;//define result index 
                        if (data != null && data.HasValues)
                        { // parse airline array                                                                                
                            // data is read by integer position, so it is treated as a JSON array
                            // of offers, and each element becomes one AirResult.
                            for (int i = 0; i < data.Count(); i++)
                            {
                                var item = data[i];
                                AirResult _result = new();
                                _result.ClassList = [];
                                _result.Supplier = En_Provider.GTRSystem.ToString();
                                // Ids are one-based in reply order (first offer 1, second 2) and
                                // are assigned before the price filter at the end, so the returned
                                // list can have gaps where unpriced offers were dropped.
                                _result.AirResultId = ResultIndex + 1;
                                ResultIndex++;
                                if (item["hold_possible"] != null)
                                {
                                    // Only "yes", in any letter case, turns the hold flag on; any
                                    // other value, or a missing key, leaves it false.
                                    _result.Babylon_HoldPNR = item["hold_possible"].ToString().ToLower() == "yes";
                                }
                                //get the status of get branded fare
                                if (item["get_branded_fare"] != null)
                                {
                                    _result.GTRSystem_branded_fare = item["get_branded_fare"].ToString().ToLower();
                                }
                                //if it is branded set the family name as "A"
                                if (_result.GTRSystem_branded_fare == "yes")
                                {
                                    // "A" is only a starting value for branded offers: each route
                                    // below that carries a cabin_class overwrites FareFamilyname,
                                    // so it ends as the cabin class of the last such route read.
                                    _result.FareFamilyname = "A";
                                }
                                //set the final result type
                                _result.ResultType = 2;
                                // get the flight key for verify
                                if (item["tracking_id"] != null && item["flight_key"] != null)
                                {
                                    // Both keys must be present; if either is missing, neither the
                                    // flight key nor the tracking id is stored for the offer.
                                    _result.GTRSystem_flight_key = item["flight_key"].ToString();
                                    _result.GTRSystem_tracking_id = item["tracking_id"].ToString();

                                }
                                //
                                var flight_group = item["flight_group"];
                                if (flight_group != null && flight_group.HasValues)
                                {
                                    _result.AirResultFromTo = [];
                                    // Each flight_group element becomes one AirResultFromTo, and
                                    // flightDetailsIndex restarts at zero for it, so connection
                                    // times are measured only between routes of the same group.
                                    foreach (var j in flight_group)
                                    {
                                        AirResultFromTo _result1 = new();
                                        _result1.FlightDetails = [];
                                        // The index counts routes already added to this group, so
                                        // flightDetailsIndex - 1 points at the previous route when
                                        // the gap is computed.
                                        int flightDetailsIndex = 0;//explain index                                                              

                                        // transit object//
                                        // operating object name with individual airline name and code
                                        // marketing object name is same for all only carrioer change

                                        var routes = j["routes"];
                                        if (routes != null && routes.HasValues)
                                        {
                                            foreach (var k in routes)
                                            {
                                                //define the flight details
                                                FlightDetails _flightDetails = new();

                                                // Carrier, flight number and airline name are taken
                                                // from the operating object, not from marketing.
                                                var Operating = k["operating"];
                                                if (Operating != null)
                                                {
                                                    if (Operating["carrier"] != null)
                                                    {
                                                        _flightDetails.AirlineCode = Operating["carrier"].ToString();
                                                    }
                                                    if (Operating["flight_number"] != null)
                                                    {
                                                        _flightDetails.FlightNo = Operating["flight_number"].ToString();
                                                    }
                                                    if (Operating["carrier_name"] != null)
                                                    {
                                                        _flightDetails.AirlineName = Operating["carrier_name"].ToString();
                                                    }
                                                }
                                                //// operating airlines
                                                var Marketing = k["marketing"];
                                                // OperatingAirlineCode
                                                if (Marketing != null && Marketing["carrier"] != null)
                                                {
                                                    // The marketing carrier is kept in
                                                    // OperatingAirlineCode only when an operating
                                                    // carrier was read and the two codes differ; when
                                                    // they match, or no operating carrier exists,
                                                    // OperatingAirlineCode stays unset.
                                                    if (_flightDetails.AirlineCode != null && _flightDetails.AirlineCode != Marketing["carrier"].ToString())
                                                    {
                                                        _flightDetails.OperatingAirlineCode = Marketing["carrier"].ToString();
                                                    }
                                                }
                                                // origin destination 
                                                // 
                                                if (k["origin"] != null)
                                                {
                                                    _flightDetails.DepartureLocation = k["origin"].ToString();
                                                }
                                                if (k["destination"] != null)
                                                {
                                                    _flightDetails.ArrivalLocation = k["destination"].ToString();
                                                }
                                                //flight time departure arrival 
                                                if (k["departure_time"] != null && k["arrival_time"] != null)
                                                {
                                                    // Both times are set only when both keys exist, and
                                                    // Convert.ToDateTime reads them with the current
                                                    // culture; the GMT fields receive the same values
                                                    // with no time-zone conversion.
                                                    _flightDetails.DepartureDateTime = Convert.ToDateTime(k["departure_time"].ToString());
                                                    _flightDetails.ArrivalDateTime = Convert.ToDateTime(k["arrival_time"].ToString());
                                                    _flightDetails.DepartureDateTimeGMT = _flightDetails.DepartureDateTime;
                                                    _flightDetails.ArrivalDateTimeGMT = _flightDetails.ArrivalDateTime;
                                                }
                                                //
                                                if (k["aircraft"]?["code"] != null)
                                                {
                                                    // The aircraft code is read only when an aircraft
                                                    // object exists and has a code key; the
                                                    // null-conditional keeps a missing aircraft from
                                                    // throwing.
                                                    _flightDetails.AirCraft = k["aircraft"]["code"].ToString();
                                                }
                                                if (k["origin_terminal"] != null)
                                                {
                                                    _flightDetails.TP_Original_Terminal = k["origin_terminal"].ToString();
                                                }
                                                if (k["destination_terminal"] != null)
                                                {
                                                    _flightDetails.TP_Destination_Terminal = k["destination_terminal"].ToString();
                                                }
                                                //
                                                if (k["flight_time"] != null)
                                                {
                                                    // Duration keeps flight_time as text, but the total
                                                    // below reads it with XmlConvert.ToTimeSpan, so it
                                                    // must be an xs:duration such as PT2H15M, or the
                                                    // whole parse fails through the catch.
                                                    _flightDetails.Duration = k["flight_time"].ToString();
                                                }
                                                var bookingClass = k["booking_class"];
                                                if (bookingClass != null)
                                                {
                                                    if (bookingClass["cabin_class"] != null)
                                                    {
                                                        _flightDetails.FlightClass = bookingClass["cabin_class"]?.ToString() ?? "";
                                                        //if branded 
                                                        //Flight class
                                                        //Family name =flight class
                                                        if (_result.GTRSystem_branded_fare == "yes")
                                                        {
                                                            _result.FareFamilyname = _flightDetails.FlightClass;
                                                        }
                                                    }
                                                    if (bookingClass["cabin_code"] != null)
                                                    {
                                                        _flightDetails.FlightClassCode = bookingClass["cabin_code"].ToString();
                                                    }
                                                    if (bookingClass["booking_code"] != null)
                                                    {
                                                        _flightDetails.ResBookDesigCode = bookingClass["booking_code"].ToString();
                                                    }
                                                    // ClassList gathers distinct cabin classes in
                                                    // first-seen order across all groups of the offer:
                                                    // routes in Economy, Economy and Business give
                                                    // [Economy, Business].
                                                    if (_result.ClassList.Count >= 1)
                                                    {
                                                        if (!_result.ClassList.Contains(_flightDetails.FlightClass))
                                                        {
                                                            _result.ClassList.Add(_flightDetails.FlightClass);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _result.ClassList.Add(_flightDetails.FlightClass);
                                                    }
                                                }
                                                if (k["baggages"] != null)
                                                {
                                                    // The baggages token is re-serialized and parsed
                                                    // again with System.Text.Json. A key missing from it
                                                    // leaves its JsonElement at default with ValueKind
                                                    // Undefined, which fails the Object checks below, so
                                                    // nothing is summarized for that key.
                                                    JsonElement baggageGroups = JsonDocument.Parse(k["baggages"].ToString()).RootElement;
                                                    string checkedBag = "";
                                                    JsonElement allCLasses;
                                                    allCLasses = new JsonElement();
                                                    JsonElement allCarryon;
                                                    allCarryon = new JsonElement();
                                                    baggageGroups.TryGetProperty("checked", out allCLasses);
                                                    baggageGroups.TryGetProperty("carry_on", out allCarryon);

                                                    if (allCLasses.ValueKind != JsonValueKind.Null)
                                                    {
                                                        if (allCLasses.ValueKind != JsonValueKind.Null && allCLasses.ValueKind == JsonValueKind.Object)
                                                        {
                                                            // Loop over booking class codes like "1", "2", ..., "15", "F", "J", "Y", "business"
                                                            foreach (JsonProperty classGroup in allCLasses.EnumerateObject())
                                                            {
                                                                // Entries are driven by the names under checked; a
                                                                // class that appears only under carry_on is never
                                                                // listed.
                                                                string cabinClassLetter = classGroup.Name;
                                                                string checkedTitle = null;
                                                                string carryonTitle = null;

                                                                // Get checked baggage title if available
                                                                if (classGroup.Value.TryGetProperty(
                                                                        "title", out JsonElement title1)
                                                                    && title1.ValueKind != JsonValueKind.Null)
                                                                {
                                                                    checkedTitle = title1.GetString();
                                                                }

                                                                // Get carry-on baggage title if available
                                                                if (allCarryon.ValueKind == JsonValueKind.Object &&
                                                                    allCarryon.TryGetProperty(cabinClassLetter, out JsonElement carryonGroup) &&
                                                                    carryonGroup.TryGetProperty("title", out JsonElement title2)
                                                                    && title2.ValueKind != JsonValueKind.Null)
                                                                {
                                                                    carryonTitle = title2.GetString();
                                                                }

                                                                // Only include if at least one has a meaningful value
                                                                bool hasChecked = !string.IsNullOrWhiteSpace(checkedTitle) && !checkedTitle.StartsWith("0");
                                                                bool hasCarryon = !string.IsNullOrWhiteSpace(carryonTitle) && !carryonTitle.StartsWith("0");

                                                                // For class Y with 20 KG checked and 7 KG carry-on
                                                                // this appends "Y → [Checked: 20 KG | Carry-on: 7
                                                                // KG], "; with carry-on only it appends "Y →
                                                                // [Carry-on: 7 KG], ".
                                                                if (hasChecked || hasCarryon)
                                                                {
                                                                    // Only add a valuable string
                                                                    checkedBag += $"{cabinClassLetter} → [" +
                                                                         (hasChecked ? $"Checked: {checkedTitle}" : "") +
                                                                         (hasCarryon ? $"{(hasChecked ? " | " : "")}Carry-on: {carryonTitle}" : "") + "], ";
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Trim trailing comma
                                                    checkedBag = checkedBag.TrimEnd(' ', ',');

                                                    // The trim before this removes the final ", "
                                                    // separator; when no class qualified, the summary
                                                    // stays empty.
                                                    _flightDetails.BaggageAllowance = checkedBag;
                                                    // BaggageDetails joins every route's summary with
                                                    // "/" in route order across all groups of the offer,
                                                    // so two routes give "first/second".
                                                    _result.BaggageDetails = _result.BaggageDetails + (string.IsNullOrEmpty(_result.BaggageDetails) ? "" : "/") + checkedBag;
                                                }
                                                //

                                                //get the xml string between flight timing (convert into time span format)
                                                if (_result1.FlightDetails.Count() != 0)
                                                {
                                                    // Calculate the time span
                                                    TimeSpan TimeBetweenFlights = (_flightDetails.DepartureDateTime - _result1.FlightDetails[flightDetailsIndex - 1].ArrivalDateTime).Duration();
                                                    // The first route of a group has no earlier route
                                                    // and gets no TimeBetweenFlights. Later routes store
                                                    // the absolute gap from the previous arrival as an
                                                    // xs:duration, so an arrival at 10:00 and a next
                                                    // departure at 12:30 give "PT2H30M".
                                                    _flightDetails.TimeBetweenFlights = XmlConvert.ToString(TimeBetweenFlights);
                                                }
                                                // The index is advanced before the add, so it always
                                                // equals the number of routes already added; the
                                                // count check and the -1 lookup above depend on this
                                                // pairing.
                                                flightDetailsIndex++;

                                                _result1.FlightDetails.Add(_flightDetails);
                                            }
                                        }
                                        // A group with no routes produces no AirResultFromTo, so
                                        // an offer can end with fewer legs than flight groups.
                                        if (_result1.FlightDetails.Count > 0)
                                        {
                                            int lastIndex = _result1.FlightDetails.Count - 1;
                                            // Group endpoints come from the first and last route
                                            // in reply order, and the group's AirlineCode is the
                                            // operating carrier of its first route.
                                            _result1.DepartureLocation = _result1.FlightDetails[0].DepartureLocation;
                                            _result1.DepartureDateTime = _result1.FlightDetails[0].DepartureDateTime;
                                            _result1.ArrivalLocation = _result1.FlightDetails[lastIndex].ArrivalLocation;
                                            _result1.ArrivalDateTime = _result1.FlightDetails[lastIndex].ArrivalDateTime;
                                            _result1.AirlineCode = _result1.FlightDetails[0].AirlineCode;
                                            //getting total flight duration and assign
                                            var totalDuration = TimeSpan.Zero; var duration = "";
                                            foreach (var _fd in _result1.FlightDetails)
                                            {
                                                if (!string.IsNullOrEmpty(_fd.Duration))
                                                {
                                                    // Total journey time sums every route's flight time
                                                    // and every connection gap: flights of 2h and 3h
                                                    // with a 1h30m connection give 6h30m.
                                                    totalDuration += XmlConvert.ToTimeSpan(_fd.Duration);
                                                }
                                                if (!string.IsNullOrEmpty(_fd.TimeBetweenFlights))
                                                {
                                                    totalDuration += XmlConvert.ToTimeSpan(_fd.TimeBetweenFlights);
                                                }
                                            }
                                            // Hours come from TotalHours truncated to an int and
                                            // minutes from the Minutes part, so 26 hours 5 minutes
                                            // reads "26H 5M" rather than rolling into days, and
                                            // seconds are dropped.
                                            duration = $"{(int)totalDuration.TotalHours}H {totalDuration.Minutes}M";
                                            _result1.Duration = duration;
                                            _result.AirResultFromTo.Add(_result1);
                                        }
                                    }
                                }
                                //
                                if (item["price"] != null && item["price"]["price_breakdown"] != null)
                                {
                                    // Prices are read only when both price and price_breakdown
                                    // exist; otherwise PriceInfo stays null and the final filter
                                    // removes the offer.
                                    var priceInfoObj = item["price"]["price_breakdown"];

                                    List<PriceInfo> priceInfos = new List<PriceInfo>();
                                    for (int p = 0; p < priceInfoObj.Count(); p++)
                                    {
                                        var priceInfoObjElement = priceInfoObj[p];
                                        PriceInfo priceInfo = new();
                                        // A primary_ptc other than ADT, CNN or INF leaves PaxType
                                        // unset, but the entry is still added and priced.
                                        if (priceInfoObjElement["primary_ptc"]?.ToString() == "ADT")
                                        {
                                            priceInfo.PaxType = En_PaxType.ADT.ToString();
                                        }
                                        else if (priceInfoObjElement["primary_ptc"]?.ToString() == "CNN")
                                        {
                                            priceInfo.PaxType = En_PaxType.CNN.ToString();
                                        }
                                        else if (priceInfoObjElement["primary_ptc"]?.ToString() == "INF")
                                        {
                                            priceInfo.PaxType = En_PaxType.INF.ToString();
                                        }
                                        //get the pax quantity
                                        int paxQty = priceInfoObjElement["passenger_total"] != null ? Convert.ToInt32(priceInfoObjElement["passenger_total"].ToString()) : 1;
                                        priceInfo.PaxQty = paxQty;
                                        //get the pax type currency
                                        if (priceInfoObjElement["currency"] != null)
                                        {
                                            priceInfo.Currency = priceInfoObjElement["currency"].ToString();
                                        }
                                        //
                                        var gross = priceInfoObjElement["gross"];
                                        // Each missing gross amount counts as zero, and
                                        // Convert.ToDecimal reads the text with the current
                                        // culture.
                                        decimal BaseFare = gross?["base_fare"] != null ? Convert.ToDecimal(gross["base_fare"].ToString()) : decimal.Zero;
                                        decimal Tax = gross?["tax"] != null ? Convert.ToDecimal(gross["tax"].ToString()) : decimal.Zero;
                                        decimal Discount = gross?["discount"] != null ? Convert.ToDecimal(gross["discount"].ToString()) : decimal.Zero;
                                        decimal Ait = gross?["ait"] != null ? Convert.ToDecimal(gross["ait"].ToString()) : decimal.Zero;
                                        decimal Svc_Charge = gross?["service_charge"] != null ? Convert.ToDecimal(gross["service_charge"].ToString()) : decimal.Zero;

                                        // The gross amounts cover every passenger of the entry.
                                        // For example, base 10000, discount 500, ait 50, service
                                        // 100, tax 2000 and 2 passengers give an equivalent of
                                        // 9650 and a total of 11650, which is 4825, 1000 and 5825
                                        // per passenger.
                                        decimal paxEquivAmt = BaseFare - Discount + Ait + Svc_Charge;
                                        decimal paxTax = Tax;
                                        decimal paxTotalPrice = paxEquivAmt + paxTax;

                                        //all price breakdown set here
                                        priceInfo.EquivPrice = paxQty > 0 ? paxEquivAmt / paxQty : paxEquivAmt;
                                        priceInfo.TaxFee = paxQty > 0 ? paxTax / paxQty : paxTax;
                                        priceInfo.TotalPrice = paxQty > 0 ? paxTotalPrice / paxQty : paxTotalPrice;
                                        // NetPrice multiplies the per-passenger total back by the
                                        // count, giving 11650 in the example above; when
                                        // passenger_total is 0 the division is skipped and
                                        // NetPrice becomes 0.
                                        priceInfo.NetPrice = priceInfo.TotalPrice * paxQty;
                                        priceInfos.Add(priceInfo);
                                    }
                                    _result.PriceInfo = priceInfos.ToArray();
                                    // The offer's NetPrice is the sum of the entry NetPrices, so
                                    // an adult entry of 11650 and a child entry of 4000 give
                                    // 15650; an empty price_breakdown gives 0.
                                    _result.NetPrice = decimal.Zero;
                                    foreach (var j in priceInfos)
                                    {
                                        _result.NetPrice += j.NetPrice;
                                    }
                                }

                                _airResult.Add(_result);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure inside the parse is replaced by a new Exception whose message comes
                // from ErrorHandling.CustomErrorMessage for this method and provider, so callers
                // see one exception type however the reply is malformed.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Catch, MethodBase.GetCurrentMethod(), ex, En_Provider.GTRSystem.ToString()));
            }

            //Filter the noresult fare
            var finalresults = new List<AirResult>();
            //
            if (_airResult.Count() > 0)
            {
                foreach (AirResult j in _airResult)
                {
                    // Only offers that had a price_breakdown are kept; one with an empty breakdown
                    // still passes, with an empty PriceInfo array and NetPrice 0.
                    if (j.PriceInfo != null)
                    {
                        finalresults.Add(j);
                    }
                }
            }
            // The returned list keeps the reply's order of offers, minus those removed by the
            // price filter.
            return finalresults;
        }

    }
}
