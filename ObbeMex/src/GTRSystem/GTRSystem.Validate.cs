/*
 * Turns the supplier's validate reply for one chosen fare into a checked AirResult, and builds the
 * request that asks for it. GTRSystem_ValidateRQ sends the flight_key and tracking_id that search
 * mapping stored on a result, and GTRSystem_BookingDetails.Post returns the reply text.
 * GTRSystem_ValidateRS reads the search criteria from the session to decide which passenger types'
 * baggage to show. It maps the single "data" object into legs, segments, baggage text and
 * per-passenger prices, and requires the summed group totals to equal price.total. Only then does
 * it store the result under the GNR_ValidateRS session key. The search criteria must therefore be
 * in the session before the reply is parsed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Utility;
using System.Reflection;
using System.Text.Json;

namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// Parses the supplier's reply for a single selected fare, checks it against the quoted total,
    /// and saves it to the session.
    /// </summary>
    public class GTRSystem_Validate
    {
        /// <summary>
        /// Throws when the reply is not "success" or when the prices do not add up. Returns null,
        /// and saves nothing, when "data" is empty.
        /// </summary>
        public static AirResult GTRSystem_ValidateRS(string validateResponse)
        {
            // Any exception raised inside this block, including a supplier failure or the price
            // mismatch, reaches the catch at the end. Callers therefore only ever see the
            // CustomErrorMessage text built from it.
            try
            {
                // The same variable is reused later as the key the validated result is saved
                // under, so its value changes partway through the method.
                var session = En_Session.AirSearch;
                // Relies on the search criteria stored in the session. Without them, airSearch is
                // null and the loop below throws.
                var airSearch = SessionHelper.GetObjectFromJson<AirSearch>(session.ToString());
                //get the pax value 
                string paxValue = string.Empty;
                // For example, ADT with Qty 2, CNN with Qty 1 and INF with Qty 0 give "ADTCNNCHD".
                // INF is missing, so infant baggage is not shown.
                foreach (PaxType i in airSearch.PaxType)
                {
                    // A quantity of zero or less leaves that passenger type out of the tag string
                    // entirely.
                    if (i.Qty > 0)
                    {
                        // Builds a tag string of the pax types that have a quantity, for example
                        // "ADTCNNCHD". CNN also adds "CHD" so that baggage keys named CHD match
                        // through Contains.
                        paxValue += i.Type.ToString();
                        // The enum is compared by its name as text, so only the exact name "CNN"
                        // adds the extra tag.
                        if (i.Type.ToString() == "CNN")
                        {
                            paxValue += "CHD";
                        }
                    }
                }
                // Stays null unless "data" has values, which is how the method reports an empty
                // reply without throwing.
                AirResult _validateRS = null;
                //
                var obj = JsonConvert.DeserializeObject<JObject>(validateResponse);
                //
                if (obj == null || obj["status"] == null || obj["status"].ToString() != "success")
                {
                    // The supplier's "reason" becomes the message, and the outer catch wraps it
                    // again.
                    throw new Exception(obj?["reason"]?.ToString() ?? "Unknown error during validation.");
                }
                // Here "data" is a single fare object, not an array of fares, so its fields are
                // read directly rather than in a loop.
                var data = obj["data"];
                // An empty or missing "data" skips both the mapping and the session save, so the
                // value stored from an earlier validation stays in place.
                if (data != null && data.HasValues)
                {
                    // Unlike search mapping, no AirResultId, ResultType or FareFamilyname is set
                    // on this result.
                    AirResult _result = new();
                    // Starts empty so the cabin classes found in the segments below can be
                    // collected without duplicates.
                    _result.ClassList = [];
                    _result.Supplier = En_Provider.GTRSystem.ToString();
                    //
                    if (data["hold_possible"] != null)
                    {
                        // Only "yes" in any letter case allows a hold. A missing key leaves the
                        // property at whatever AirResult starts it with.
                        _result.Babylon_HoldPNR = data["hold_possible"].ToString().ToLower() == "yes";
                    }
                    //get the status of get branded fare
                    if (data["get_branded_fare"] != null)
                    {
                        // Stored lowercased as in search, but nothing in this method reads it
                        // afterwards. It is only carried on the saved result.
                        _result.GTRSystem_branded_fare = data["get_branded_fare"].ToString().ToLower();
                    }
                    // get the flight key for verify
                    if (data["tracking_id"] != null && data["flight_key"] != null)
                    {
                        // The pair is copied only when both keys exist, so a later call to
                        // GTRSystem_ValidateRQ with this result sends the supplier's own values
                        // again.
                        _result.GTRSystem_flight_key = data["flight_key"].ToString();
                        _result.GTRSystem_tracking_id = data["tracking_id"].ToString();

                    }
                    //
                    var flight_group = data["flight_group"];
                    // Without any flight groups, AirResultFromTo is never assigned on this result.
                    if (flight_group != null && flight_group.HasValues)
                    {
                        _result.AirResultFromTo = [];
                        // Each flight_group entry becomes one leg. A leg that ends up with no
                        // segments is not added.
                        foreach (var j in flight_group)
                        {
                            AirResultFromTo _result1 = new();
                            _result1.FlightDetails = [];
                            // Counts the segments already added to this leg. The layover step
                            // reads flightDetailsIndex - 1 as the previous segment, which holds
                            // because the index is increased right after each Add.
                            int flightDetailsIndex = 0; // transit object//
                                                        // operating object name with individual airline name and code
                                                        // marketing object name is same for all only carrioer change

                            var routes = j["routes"];
                            // A group with no routes produces no segments, and the leg is then
                            // dropped further down.
                            if (routes != null && routes.HasValues)
                            {
                                foreach (var k in routes)
                                {
                                    //define the flight details
                                    FlightDetails _flightDetails = new();

                                    // The null-conditional reads let each operating field be
                                    // missing on its own without throwing.
                                    var Operating = k["operating"];
                                    if (Operating?["carrier"] != null)
                                    {
                                        _flightDetails.AirlineCode = Operating["carrier"].ToString();
                                    }
                                    if (Operating?["flight_number"] != null)
                                    {
                                        _flightDetails.FlightNo = Operating["flight_number"].ToString();
                                    }
                                    if (Operating?["carrier_name"] != null)
                                    {
                                        _flightDetails.AirlineName = Operating["carrier_name"].ToString();
                                    }
                                    // The combined name is built only when both the name and the
                                    // code were found. A missing code leaves the plain carrier
                                    // name.
                                    if (_flightDetails.AirlineName != null && _flightDetails.AirlineCode != null)
                                    {
                                        // The display name gets the operating code appended, for
                                        // example "Name(XX)".
                                        _flightDetails.AirlineName = _flightDetails.AirlineName + "(" + _flightDetails.AirlineCode + ")";
                                    }
                                    //// operating airlines
                                    var Marketing = k["marketing"];
                                    // OperatingAirlineCode
                                    if (Marketing?["carrier"] != null)
                                    {
                                        // Unlike in search, this also fires when the operating
                                        // carrier is missing, because a null code is never equal
                                        // to the marketing carrier.
                                        if (_flightDetails.AirlineCode != Marketing["carrier"].ToString())
                                        {
                                            // For example, operating "XX" and marketing "YY" store
                                            // "YY". When the two match, the field stays unset.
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
                                    //
                                    if (k["origin_airport"] != null)
                                    {
                                        // Airport name, city and country are read only in this
                                        // validate mapping. Each missing subfield leaves its
                                        // property unset.
                                        if (k["origin_airport"]["name"] != null)
                                        {
                                            _flightDetails.DepartureAirportName = k["origin_airport"]["name"].ToString();
                                        }
                                        if (k["origin_airport"]["city"] != null)
                                        {
                                            _flightDetails.DepartureCity = k["origin_airport"]["city"].ToString();
                                        }
                                        if (k["origin_airport"]["country"] != null)
                                        {
                                            _flightDetails.DepartureCountryName = k["origin_airport"]["country"].ToString();
                                        }
                                    }
                                    // The destination airport is read the same way as the origin
                                    // airport, and its city later feeds the leg's ArrivalCity.
                                    if (k["destination_airport"] != null)
                                    {
                                        if (k["destination_airport"]["name"] != null)
                                        {
                                            _flightDetails.ArrivalAirportName = k["destination_airport"]["name"].ToString();
                                        }
                                        if (k["destination_airport"]["city"] != null)
                                        {
                                            _flightDetails.ArrivalCity = k["destination_airport"]["city"].ToString();
                                        }
                                        if (k["destination_airport"]["country"] != null)
                                        {
                                            _flightDetails.ArrivalCountryName = k["destination_airport"]["country"].ToString();
                                        }
                                    }
                                    //flight time departure arrival 
                                    if (k["departure_time"] != null && k["arrival_time"] != null)
                                    {
                                        // Convert.ToDateTime parses with the current culture. A
                                        // value it cannot read throws to the outer catch, which
                                        // ends the whole validation and not just this segment.
                                        _flightDetails.DepartureDateTime = Convert.ToDateTime(k["departure_time"].ToString());
                                        _flightDetails.ArrivalDateTime = Convert.ToDateTime(k["arrival_time"].ToString());
                                        // The GMT fields copy the local times, because the reply
                                        // gives no offset to convert with.
                                        _flightDetails.DepartureDateTimeGMT = _flightDetails.DepartureDateTime;
                                        _flightDetails.ArrivalDateTimeGMT = _flightDetails.ArrivalDateTime;
                                    }
                                    //
                                    if (k["aircraft"]?["code"] != null)
                                    {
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
                                        // The segment's flight_time is kept as text. Here it is
                                        // not added into any leg total.
                                        _flightDetails.Duration = k["flight_time"].ToString();
                                    }
                                    //get the class of service
                                    var bookingClass = k["booking_class"];
                                    if (bookingClass != null)
                                    {
                                        // With cabin_class missing, FlightClass starts as null
                                        // before any fareType is appended.
                                        _flightDetails.FlightClass = bookingClass["cabin_class"] != null ? bookingClass["cabin_class"].ToString() : null;
                                        // A fareType is appended after a space. With cabin_class
                                        // missing, this yields " fareType" with a leading space.
                                        _flightDetails.FlightClass += bookingClass["fareType"] != null ? ' ' + bookingClass["fareType"].ToString() : "";

                                        // The cabin code and booking code are each null when their
                                        // key is absent, rather than keeping an earlier value.
                                        _flightDetails.FlightClassCode = bookingClass["cabin_code"] != null ? bookingClass["cabin_code"].ToString() : null;
                                        _flightDetails.ResBookDesigCode = bookingClass["booking_code"] != null ? bookingClass["booking_code"].ToString() : null;
                                        // Null or empty classes are never added, and a repeat is
                                        // skipped. For example, "Economy" on two segments appears
                                        // once.
                                        if (!string.IsNullOrEmpty(_flightDetails.FlightClass) && !_result.ClassList.Contains(_flightDetails.FlightClass))
                                        {
                                            _result.ClassList.Add(_flightDetails.FlightClass);
                                        }
                                    }
                                    // The baggage parsing has its own try, so a failure here
                                    // leaves this segment's baggage empty while the rest of the
                                    // fare is still mapped.
                                    if (k["baggages"] != null)
                                    {
                                        try
                                        {
                                            // The Newtonsoft node is turned back into JSON text
                                            // and re-read with System.Text.Json.
                                            JsonElement baggageGroups = JsonDocument.Parse(k["baggages"].ToString()).RootElement;
                                            JsonElement allCLasses;
                                            allCLasses = new JsonElement();
                                            JsonElement allCarryon;
                                            allCarryon = new JsonElement();
                                            // The flags record whether each section exists. When a
                                            // section is missing, its out value is a default
                                            // JsonElement, and the flags keep TryGetProperty from
                                            // ever being called on it.
                                            bool checkedExists = baggageGroups.TryGetProperty("checked", out allCLasses);
                                            bool carryOnExists = baggageGroups.TryGetProperty("carry_on", out allCarryon);

                                            // Collects one "type → [...]" entry per passenger
                                            // type, in the order the search criteria list them.
                                            string baggageText = "";
                                            // The search criteria are walked again here, not the
                                            // baggage keys. A baggage key that names no searched
                                            // passenger type is therefore never shown.
                                            foreach (PaxType pax in airSearch.PaxType)
                                            {
                                                // The baggage keys here are passenger types, not
                                                // cabin classes as in search results.
                                                string paxKey = pax.Type.ToString();  // ADT, CHD, INF

                                                // This is a substring check against paxValue, so a
                                                // type with Qty 0 is skipped.
                                                if (paxValue.Contains(paxKey))
                                                {
                                                    // Both titles start as null, and only a usable title
                                                    // replaces them. This lets the null checks below
                                                    // decide what is shown.
                                                    string checkedTitle = null;
                                                    string carryOnTitle = null;

                                                    // JsonElement.TryGetProperty matches names exactly,
                                                    // so the baggage key must equal the enum name,
                                                    // including letter case.
                                                    if (checkedExists && allCLasses.TryGetProperty(paxKey, out var checkedGroup))
                                                    {
                                                        // GetProperty throws when "title" is missing, and
                                                        // GetString throws on a non-string value. The empty
                                                        // catch below then drops all baggage text for that
                                                        // segment.
                                                        if (checkedGroup.GetProperty("title").GetString() != null)
                                                        {
                                                            // The title is read a second time to keep it. A
                                                            // value that begins with "0", such as "0 KG", is
                                                            // then treated as no allowance.
                                                            var titleValue = checkedGroup.GetProperty("title").GetString();
                                                            if (titleValue != null && !titleValue.StartsWith("0"))
                                                            {
                                                                checkedTitle = titleValue;
                                                            }
                                                        }
                                                    }

                                                    // Carry-on is looked up under the same passenger key
                                                    // as checked baggage and filtered with the same "0"
                                                    // rule.
                                                    if (carryOnExists && allCarryon.TryGetProperty(paxKey, out var carryOnGroup))
                                                    {
                                                        if (carryOnGroup.GetProperty("title").GetString() != null)
                                                        {
                                                            var titleValue = carryOnGroup.GetProperty("title").GetString();
                                                            if (titleValue != null && !titleValue.StartsWith("0"))
                                                            {
                                                                carryOnTitle = titleValue;
                                                            }
                                                        }
                                                    }

                                                    // A passenger type with neither allowance adds
                                                    // nothing, not even an empty bracket.
                                                    if (checkedTitle != null || carryOnTitle != null)
                                                    {
                                                        // For example, adult checked "20 KG" and carry-on "7
                                                        // KG" add "ADT → [Checked: 20 KG | Carry-on: 7 KG],
                                                        // ". The trailing comma is trimmed after the loop.
                                                        baggageText += $"{paxKey} → [" +
                                                                       (checkedTitle != null ? $"Checked: {checkedTitle}" : "") +
                                                                       (carryOnTitle != null ? $"{(checkedTitle != null ? " | " : "")}Carry-on: {carryOnTitle}" : "") +
                                                                       "], ";
                                                    }
                                                }
                                            }

                                            // Trim trailing comma
                                            baggageText = baggageText.TrimEnd(' ', ',');

                                            // This can be an empty string when no passenger type
                                            // had an allowance.
                                            _flightDetails.BaggageAllowance = baggageText;
                                            // Segments are joined with "/", just as in search.
                                            _result.BaggageDetails = _result.BaggageDetails + (string.IsNullOrEmpty(_result.BaggageDetails) ? "" : "/") + _flightDetails.BaggageAllowance;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    //get the time between flights
                                    if (_result1.FlightDetails.Count() != 0)
                                    {
                                        // The gap format depends on DateTimeUtil.TimeDiffrence.
                                        // Here the duration is not summed into the leg; the leg
                                        // uses the group's flight_time instead.
                                        _flightDetails.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(_result1.FlightDetails[flightDetailsIndex - 1].ArrivalDateTime, _flightDetails.DepartureDateTime);
                                    }
                                    // The segment is added before the index is raised, so after
                                    // each pass flightDetailsIndex equals the number of segments
                                    // in the leg.
                                    _result1.FlightDetails.Add(_flightDetails);
                                    flightDetailsIndex++;
                                }
                            }
                            //
                            if (_result1.FlightDetails.Count > 0)
                            {
                                // The leg's endpoints and times come from its first and last
                                // segments, in the order the routes arrived.
                                int lastIndex = _result1.FlightDetails.Count - 1;
                                _result1.DepartureLocation = _result1.FlightDetails[0].DepartureLocation;
                                // The cities start as airport codes and are replaced below by
                                // airport city names when they exist.
                                _result1.DepartureCity = _result1.FlightDetails[0].DepartureLocation;
                                _result1.ArrivalLocation = _result1.FlightDetails[lastIndex].ArrivalLocation;
                                _result1.ArrivalCity = _result1.FlightDetails[lastIndex].ArrivalLocation;
                                _result1.DepartureDateTime = _result1.FlightDetails[0].DepartureDateTime;
                                _result1.ArrivalDateTime = _result1.FlightDetails[lastIndex].ArrivalDateTime;
                                _result1.AirlineCode = _result1.FlightDetails[0].AirlineCode;
                                // An airport city name from the reply takes the place of the code
                                // fallback. ToString on a string only returns the same value.
                                _result1.ArrivalCity = _result1.FlightDetails[lastIndex].ArrivalCity?.ToString() ?? _result1.ArrivalCity;
                                _result1.DepartureCity = _result1.FlightDetails[0].DepartureCity?.ToString() ?? _result1.DepartureCity;
                                //
                                if (j["flight_time"] != null)
                                {
                                    // The leg duration is the supplier's group flight_time text as
                                    // sent, not an "H M" total computed from the segments as in
                                    // search.
                                    _result1.Duration = j["flight_time"].ToString();
                                }
                                _result.AirResultFromTo.Add(_result1);
                            }
                        }
                    }
                    //
                    if (data["price"] != null && data["price"]["price_breakdown"] != null)
                    {
                        // The price_breakdown array, with one entry per passenger type.
                        var item = data["price"]["price_breakdown"];
                        //
                        decimal totalPrice = data["price"]["total"] != null ? Convert.ToDecimal(data["price"]["total"].ToString()) : decimal.Zero;
                        //
                        List<PriceInfo> priceInfos = [];
                        // Each entry is priced whatever its primary_ptc. An unknown code leaves
                        // PaxType unset, but its amount still counts toward the total.
                        foreach (var priceInfoObjElement in item)
                        {
                            PriceInfo priceInfo = new();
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
                            // passenger_total defaults to 1 when absent. A non-numeric value
                            // throws from Convert.ToInt32 and ends the validation.
                            priceInfo.PaxQty = paxQty;
                            //get the pax type currency
                            if (priceInfoObjElement["currency"] != null)
                            {
                                // Currency is kept per passenger-type entry and is not checked
                                // against the other entries.
                                priceInfo.Currency = priceInfoObjElement["currency"].ToString();
                            }
                            //
                            var gross = priceInfoObjElement["gross"];
                            // A missing gross block or amount counts as zero. The amounts are
                            // parsed with the current culture.
                            decimal BaseFare = gross?["base_fare"] != null ? Convert.ToDecimal(gross["base_fare"].ToString()) : decimal.Zero;
                            decimal Tax = gross?["tax"] != null ? Convert.ToDecimal(gross["tax"].ToString()) : decimal.Zero;
                            decimal Discount = gross?["discount"] != null ? Convert.ToDecimal(gross["discount"].ToString()) : decimal.Zero;
                            decimal Ait = gross?["ait"] != null ? Convert.ToDecimal(gross["ait"].ToString()) : decimal.Zero;
                            decimal Svc_Charge = gross?["service_charge"] != null ? Convert.ToDecimal(gross["service_charge"].ToString()) : decimal.Zero;

                            // The same formula as search: base - discount + AIT + service charge,
                            // with tax kept apart. For example, 1000 - 50 + 3 + 20 = 973.
                            decimal paxEquivAmt = BaseFare - Discount + Ait + Svc_Charge;
                            decimal paxTax = Tax;
                            decimal paxTotalPrice = paxEquivAmt + paxTax;

                            //all price breakdown set here
                            priceInfo.EquivPrice = paxQty > 0 ? paxEquivAmt / paxQty : paxEquivAmt;
                            // Per-passenger figures divide by the group size. A passenger_total of
                            // zero or less leaves the group amount undivided.
                            priceInfo.TaxFee = paxQty > 0 ? paxTax / paxQty : paxTax;
                            // For example, a group total of 2346 for 2 passengers gives a
                            // TotalPrice of 1173 each.
                            priceInfo.TotalPrice = paxQty > 0 ? paxTotalPrice / paxQty : paxTotalPrice;
                            // NetPrice is the undivided group total (2346 in that example), not
                            // TotalPrice multiplied back by the quantity as in search.
                            priceInfo.NetPrice = paxTotalPrice;
                            priceInfos.Add(priceInfo);
                        }

                        // PriceInfo is only set when a price_breakdown exists. Otherwise it and
                        // NetPrice stay unset, and no price check runs.
                        _result.PriceInfo = priceInfos.ToArray();
                        // Must match price.total exactly, down to the last decimal place. Each
                        // entry's NetPrice is the unrounded group total from the supplier.
                        _result.NetPrice = priceInfos.Sum(x => x.NetPrice);
                        //verification the price are correct or not
                        if (totalPrice != _result.NetPrice)
                        {
                            // When price.total is missing, totalPrice is zero, so any fare with a
                            // non-zero breakdown fails here.
                            throw new Exception("Price mismatch detected during validation.");
                        }
                    }
                    //save in session
                    session = En_Session.GNR_ValidateRS;
                    // The session holds the validated fare only after the price check passes.
                    SessionHelper.SetObjectAsJson(session.ToString(), _result);
                    // The result is returned only after it has been saved to the session.
                    _validateRS = _result;
                }
                // Returns the validated fare, or null when "data" was empty.
                return _validateRS;

            }
            catch (Exception ex)
            {
                // The exception type, method and supplier are passed to the shared formatter, so
                // the message names this supplier and method.
                En_ExceptionType enException = En_ExceptionType.Catch;
                var currentMethod = MethodBase.GetCurrentMethod();
                var exception = ex;
                //
                En_Provider supplierName = En_Provider.GTRSystem;
                //
                throw new Exception(ErrorHandling.CustomErrorMessage(enException, currentMethod, exception, supplierName.ToString()));
            }
        }

        /// <summary>
        /// Validates the chosen fare: posts {"flight_key", "tracking_id"} of the result to
        /// GTRSystem_URL/validate with the Apikey and Secretecode headers; returns the reply text
        /// that GTRSystem_ValidateRS reads.
        /// </summary>
        public static string GTRSystem_ValidateRQ(AirResult objAirResult)
        {
            // The body is a compact JSON object with just the two fields search mapping stored on
            // the result.
            string body = new JObject { ["flight_key"] = objAirResult.GTRSystem_flight_key, ["tracking_id"] = objAirResult.GTRSystem_tracking_id }.ToString(Formatting.None);
            // The "Validate" label is passed to the shared Post helper along with the path and
            // body, and its reply text goes back unchanged.
            return GTRSystem_BookingDetails.Post("/validate", body, "Validate");
        }
    }
}
