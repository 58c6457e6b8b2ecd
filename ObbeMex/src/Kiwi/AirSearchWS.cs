using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.Classes;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Kiwi
{
    /// <summary>
    /// Kiwi deals: the cheapest fare to each destination (the search's arrival city when it has
    /// one) from the search's departure city over the coming days. The search goes as JSON to
    /// Kiwi_Url + "/DealsSearch" with Kiwi_APIkey as the apikey header; the reply lists the offers
    /// under "data" (flyFrom, flyTo, price, local_departure, local_arrival, route: its flights with
    /// their airline, flight_no, cabin (fare_category) and fare_family) in the reply's "currency". It
    /// counts the adults, children and infants searched (ADULT/CNN/INF or Adult/Child/Infant), and a
    /// round trip sends the return leg's date (return_from/return_to).
    /// </summary>
    public class AirSearchWS
    {
        public static string DealsSearchRequest(AirSearch objSearch)
        {
            string url = Shared.Value(Const_Kiwi.Kiwi_Url);
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(Const_Kiwi.Kiwi_Url + " is not set");
            }
            DateTime start = objSearch.FareLocations[0].DepartureOn.Date > DateTime.Today ? objSearch.FareLocations[0].DepartureOn.Date : DateTime.Today;
            bool round = objSearch.FlightType == En_FlightType.RoundTrip.ToString();
            string returnOn = round && objSearch.FareLocations[0].ArrivalOn.HasValue ? objSearch.FareLocations[0].ArrivalOn.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : null;
            var request = new
            {
                fly_from = ZentaVik.STPFunctions.GetAirlinesCode(objSearch.FareLocations[0].DepartureLocation),
                fly_to = ZentaVik.STPFunctions.GetAirlinesCode(objSearch.FareLocations[0].ArrivalLocation),
                date_from = start.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                date_to = start.AddMonths(1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                return_from = returnOn,
                return_to = returnOn,
                flight_type = round ? "round" : "oneway",
                adults = objSearch.PaxType.Where(p => p.Type == En_PaxType.ADULT || p.Type == En_PaxType.Adult).Sum(p => p.Qty),
                children = objSearch.PaxType.Where(p => p.Type == En_PaxType.CNN || p.Type == En_PaxType.Child).Sum(p => p.Qty),
                infants = objSearch.PaxType.Where(p => p.Type == En_PaxType.INF || p.Type == En_PaxType.Infant).Sum(p => p.Qty),
                curr = Shared.Value(Const_Kiwi.Kiwi_Currency),
                one_for_city = 1
            };
            var headers = new Dictionary<string, string> { { "apikey", Shared.Value(Const_Kiwi.Kiwi_APIkey) } };
            return SupplierHttp.Post(url.TrimEnd('/') + "/DealsSearch", JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), "application/json", headers, En_Provider.Kiwi.ToString(), "DealsSearch");
        }

        public static List<AirResult> DealsToAirResult(string Response, AirSearch objSearch)
        {
            List<AirResult> results = new List<AirResult>();
            JObject reply = JObject.Parse(Response);
            string currency = (string)reply["currency"];
            var paxQty = new[] { ("ADT", En_PaxType.ADULT, En_PaxType.Adult), ("CNN", En_PaxType.CNN, En_PaxType.Child), ("INF", En_PaxType.INF, En_PaxType.Infant) }
                .Select(t => (Type: t.Item1, Qty: objSearch.PaxType.Where(p => p.Type == t.Item2 || p.Type == t.Item3).Sum(p => p.Qty))).ToList();
            int passengers = paxQty.Sum(t => t.Qty);
            foreach (JObject offer in (reply["data"] as JArray ?? new JArray()).OfType<JObject>())
            {
                decimal price = (decimal?)offer["price"] ?? 0;
                List<JObject> route = (offer["route"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                var legs = new List<AirResultFromTo>();
                foreach (var direction in route.GroupBy(s => (int?)s["return"] ?? 0).OrderBy(g => g.Key))
                {
                    legs.Add(Leg(direction.ToList()));
                }
                if (legs.Count == 0)
                {
                    legs.Add(Leg(new List<JObject> { offer }));
                }
                results.Add(new AirResult
                {
                    AirResultId = results.Count + 1,
                    Supplier = En_Provider.Kiwi.ToString(),
                    NetPrice = price,
                    Currency = currency,
                    AirResultFromTo = legs,
                    PriceInfo = paxQty.Where(t => t.Type == "ADT" || t.Qty > 0).Select(t => Fare(currency, t.Type, t.Qty, price, passengers)).ToArray()
                });
            }
            return results;
        }

        /// <summary>
        /// The price row of one passenger type: the offer's price (for every passenger searched)
        /// shared equally, as base fare and per-passenger price with no tax, which the service-fee
        /// step rebuilds the price from.
        /// </summary>
        private static PriceInfo Fare(string currency, string paxType, int paxQty, decimal price, int passengers)
        {
            decimal perPassenger = passengers > 0 ? price / passengers : price;
            return new PriceInfo { Currency = currency, PaxType = paxType, PaxQty = paxQty, EquivPrice = perPassenger, TotalPrice = perPassenger, NetPrice = perPassenger * paxQty };
        }

        /// <summary>One direction of the route: from its first flight to its last, with a flight row for each (airline, flight_no, cabin, fare family).</summary>
        private static AirResultFromTo Leg(List<JObject> flights)
        {
            return new AirResultFromTo
            {
                DepartureLocation = (string)flights[0]["flyFrom"],
                ArrivalLocation = (string)flights[^1]["flyTo"],
                DepartureDateTime = (DateTime?)flights[0]["local_departure"] ?? DateTime.MinValue,
                ArrivalDateTime = (DateTime?)flights[^1]["local_arrival"] ?? DateTime.MinValue,
                FlightDetails = flights.Select(f => new FlightDetails
                {
                    AirlineCode = (string)f["airline"],
                    FlightNo = (string)f["flight_no"],
                    FlightClass = (string)f["fare_category"],
                    SupplierFareName = (string)f["fare_family"],
                    DepartureLocation = (string)f["flyFrom"],
                    ArrivalLocation = (string)f["flyTo"],
                    DepartureDateTime = (DateTime?)f["local_departure"] ?? DateTime.MinValue,
                    ArrivalDateTime = (DateTime?)f["local_arrival"] ?? DateTime.MinValue
                }).ToList()
            };
        }
    }
}
