/*
 * Reads a JSON upsell search reply and turns its fare options into fare-family bundles on an
 * existing AirResult, which is changed in place and also returned. The reply is first checked for
 * failure: a "no fares" provider error is tolerated, while any other failure throws. Each fare
 * option becomes one template bundle, and a "Default" bundle built from the AirResult's own fare
 * is added after them; with no fares, a single bundle built from the flight class is used instead.
 * Every template is copied once per AirResultFromTo leg, and prices that share a fare id are
 * averaged across those copies. The cheapest copy on each leg is then flagged, and the result is
 * saved to session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Transactions;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace ObbeMex.Air.Cockpit
{
    /// <summary>
    /// Flight UpSell Search
    /// </summary>
    public partial class Cockpit_SearchUpsell
    {
        /// <summary>
        /// Needs AirResultFromTo, its FlightDetails, Cockpit_fareId, NetPrice and PriceInfo already
        /// filled in on the AirResult passed by ref, because the fallback and "Default" bundles
        /// copy them and every bundle is copied per leg.
        /// </summary>
        public static AirResult Cockpit_SearchUpsellRS(string response, ref AirResult _objAirResult)
        {
            try
            {
                JObject jsonResponse = null;

                // A null or empty response leaves jsonResponse null, and the success check below
                // then throws "Supplier error".
                if (!String.IsNullOrEmpty(response))
                {
                    jsonResponse = JsonConvert.DeserializeObject<JObject>(response);
                }

                bool isNoFaresResponse = false;
                string providerError = "";
                // Each step of the chain is guarded so a reply without an error list gets through,
                // and only the first entry's description is read.
                if (jsonResponse != null
                    && jsonResponse["providerErrorList"] != null
                    && jsonResponse["providerErrorList"].HasValues
                    && jsonResponse["providerErrorList"][0] != null
                    && jsonResponse["providerErrorList"][0]["description"] != null)
                {
                    providerError = jsonResponse["providerErrorList"][0]["description"].ToString();
                    // The match ignores case and looks for a substring, so "No fares available"
                    // counts; such a reply skips the throw below and later takes the fallback
                    // branch.
                    if (providerError.ToLower().Contains("no fares"))
                    {
                        isNoFaresResponse = true;
                    }
                }

                // A missing or false success flag is fatal unless the reply was a no-fares error.
                // If success is true, any provider error text is ignored.
                if (jsonResponse == null || jsonResponse["success"] == null || !jsonResponse["success"].ToObject<bool>())
                {
                    if (!isNoFaresResponse)
                    {
                        throw new Exception(String.IsNullOrEmpty(providerError) ? "Supplier error" : providerError);
                    }
                }

                // Without legs there is nothing to copy bundles onto, so the object comes back
                // untouched and is not saved to session.
                if (_objAirResult == null || _objAirResult.AirResultFromTo == null || _objAirResult.AirResultFromTo.Count == 0)
                {
                    return _objAirResult;
                }

                _objAirResult.ResultType = 2;
                // Bundles from any earlier call are discarded. groupWiseBundleFareDetailsList
                // holds one template per fare option, and these are copied per leg further down.
                _objAirResult.BundleFareDetailsList = new List<BundleFareDetails>();
                var groupWiseBundleFareDetailsList = new List<BundleFareDetails>();

                // Fare options are read only when the reply carries some and is not a no-fares
                // reply; otherwise the else branch builds a single bundle.
                if (!isNoFaresResponse && jsonResponse != null && jsonResponse["availableFareList"] != null &&
                    jsonResponse["availableFareList"].HasValues)
                {
                    foreach (var item in jsonResponse["availableFareList"])
                    {
                        if (item != null)
                        {
                            var _objBundleFareDetail_Cockpit = new BundleFareDetails();
                            // Gathers the itinerary ids from every leg of this fare option into
                            // one list.
                            _objBundleFareDetail_Cockpit.AllowSolinRef = new List<string>();

                            // Set as soon as any non-null fare option is seen, whatever it
                            // contains.
                            _objAirResult.Is_EmiratesConversation = true;

                            // Only the first segment of each itinerary adds a family name, kept in
                            // first-seen order without repeats: legs with "LIGHT" and "FLEX" give
                            // "LIGHT - FLEX", while two "LIGHT" legs give "LIGHT".
                            var fareFamilies = new List<string>();
                            if (item["legList"] != null && item["legList"].HasValues)
                            {
                                foreach (var legItem in item["legList"])
                                {
                                    if (legItem != null && legItem["itineraryList"] != null && legItem["itineraryList"].HasValues)
                                    {
                                        foreach (var itineraryItem in legItem["itineraryList"])
                                        {
                                            if (itineraryItem != null && itineraryItem["id"] != null)
                                                _objBundleFareDetail_Cockpit.AllowSolinRef.Add(itineraryItem["id"].ToString());

                                            if (itineraryItem != null && itineraryItem["segmentList"] != null && itineraryItem["segmentList"].HasValues)
                                            {
                                                var segmentItem = itineraryItem["segmentList"][0];
                                                if (segmentItem != null && segmentItem["airlineFareFamily"] != null)
                                                {
                                                    string fareFamily = segmentItem["airlineFareFamily"].ToString();
                                                    if (!fareFamilies.Contains(fareFamily))
                                                    {
                                                        fareFamilies.Add(fareFamily);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            string combinedFareFamily = string.Join(" - ", fareFamilies);
                            if (item["fareId"] != null)
                                _objBundleFareDetail_Cockpit.AA_BundleIDRT = item["fareId"].ToString();

                            _objBundleFareDetail_Cockpit.fareFamilyname = combinedFareFamily;
                            _objBundleFareDetail_Cockpit.fareFamilyFullName = combinedFareFamily;

                            var baggageInfo = new List<string>();
                            // Baggage is read only from the first segment of the first itinerary
                            // of the first leg and is applied to the whole fare option.
                            var firstItinerary = item["legList"]?[0]?["itineraryList"]?[0]?["segmentList"]?[0];
                            if (firstItinerary != null && firstItinerary["baggageAllowance"] != null)
                            {
                                // A missing quantity becomes 0 and a missing unit becomes empty,
                                // so quantity 2 with unit "PC" gives "Baggage: 2 PC".
                                int qty = firstItinerary["baggageAllowance"]["quantity"] != null ? firstItinerary["baggageAllowance"]["quantity"].ToObject<int>() : 0;
                                string unit = firstItinerary["baggageAllowance"]["unit"] != null ? firstItinerary["baggageAllowance"]["unit"].ToString() : "";
                                baggageInfo.Add("Baggage: " + qty + " " + unit);
                            }

                            // One service entry is always added, even when baggageInfo is empty,
                            // because the per-leg step below writes to fareFamilyServiceList[0].
                            _objBundleFareDetail_Cockpit.fareFamilyServiceList = new List<fareFamilyService>();
                            _objBundleFareDetail_Cockpit.fareFamilyServiceList.Add(new fareFamilyService
                            {
                                freeText = baggageInfo
                            });

                            var priceInfoList = new List<PriceInfo>();
                            decimal totalNetPrice = 0;
                            if (item["passengerTypeFareList"] != null && item["passengerTypeFareList"].HasValues)
                            {
                                foreach (var paxItem in item["passengerTypeFareList"])
                                {
                                    if (paxItem != null)
                                    {
                                        var priceInfo = new PriceInfo();
                                        // A passenger entry with no type code counts as "ADT", and
                                        // one with no count counts as a single passenger.
                                        priceInfo.PaxType = paxItem["passengerTypeCode"] != null ? paxItem["passengerTypeCode"].ToString() : "ADT";
                                        priceInfo.PaxQty = paxItem["count"] != null ? paxItem["count"].ToObject<int>() : 1;

                                        decimal basePriceTotal = 0;
                                        decimal taxTotal = 0;
                                        decimal marginTotal = 0;
                                        string currency = "";

                                        if (paxItem["priceList"] != null && paxItem["priceList"].HasValues)
                                        {
                                            foreach (var priceItem in paxItem["priceList"])
                                            {
                                                if (priceItem != null && priceItem["type"] != null && priceItem["value"] != null)
                                                {
                                                    // Each entry overwrites currency, so the last priced
                                                    // entry's currency wins. Types other than the three
                                                    // below are skipped but still set the currency.
                                                    decimal val = Convert.ToDecimal(priceItem["value"]);
                                                    currency = priceItem["currency"]?["iso"]?.ToString();
                                                    if (priceItem["type"].ToString() == "AGENCY_PURCHASE_PRICE") basePriceTotal += val;
                                                    else if (priceItem["type"].ToString() == "TOTAL_TAX") taxTotal += val;
                                                    else if (priceItem["type"].ToString() == "AGENCY_MARGIN") marginTotal += val;
                                                }
                                            }
                                        }

                                        // The margin is subtracted. For example, purchase 100, tax
                                        // 20 and margin 5 give 115 per passenger, and a count of 2
                                        // gives a net of 230.
                                        decimal pricePerPaxTotal = basePriceTotal + taxTotal - marginTotal;
                                        decimal netPriceForPax = pricePerPaxTotal * priceInfo.PaxQty;

                                        priceInfo.Currency = currency;
                                        priceInfo.EquivPrice = basePriceTotal;
                                        priceInfo.TaxFee = taxTotal;
                                        priceInfo.TotalPrice = pricePerPaxTotal;
                                        priceInfo.NetPrice = netPriceForPax;

                                        // The option's NetPrice is the sum of the net amounts of
                                        // all its passenger types.
                                        totalNetPrice += netPriceForPax;
                                        priceInfoList.Add(priceInfo);
                                    }
                                }
                            }

                            _objBundleFareDetail_Cockpit.PriceInfo = priceInfoList.ToArray();
                            _objBundleFareDetail_Cockpit.NetPrice = totalNetPrice;
                            groupWiseBundleFareDetailsList.Add(_objBundleFareDetail_Cockpit);
                        }
                    }

                    // After the fare options, a "Default" bundle is added that carries the
                    // AirResult's own fare id and prices. It is skipped if the first leg has no
                    // flight details.
                    var fromTo = _objAirResult.AirResultFromTo[0];
                    if (fromTo != null && fromTo.FlightDetails != null && fromTo.FlightDetails.Count > 0)
                    {
                        var flightDetail = fromTo.FlightDetails[0];
                        var bundleFareDetails = new BundleFareDetails
                        {
                            AA_BundleIDRT = _objAirResult.Cockpit_fareId,
                            AllowSolinRef = new List<string>(),
                            fareFamilyname = "Default",
                            fareFamilyFullName = "Default",
                            NetPrice = _objAirResult.NetPrice,
                            PriceInfo = _objAirResult.PriceInfo
                        };

                        var baggageList = new List<string>();
                        // Baggage text comes from the first flight of the first leg only.
                        if (!string.IsNullOrEmpty(flightDetail.BaggageAllowance))
                            baggageList.Add(flightDetail.BaggageAllowance);

                        bundleFareDetails.fareFamilyServiceList = new List<fareFamilyService>
                        {
                            new fareFamilyService
                            {
                                FromAirPort = fromTo.DepartureLocation,
                                ToAirPort = fromTo.ArrivalLocation,
                                freeText = baggageList
                            }
                        };

                        // The bundle is linked to every leg through each leg's Cockpit_id.
                        foreach (var aFT in _objAirResult.AirResultFromTo)
                        {
                            bundleFareDetails.AllowSolinRef.Add(aFT.Cockpit_id);
                        }

                        groupWiseBundleFareDetailsList.Add(bundleFareDetails);
                    }
                }
                else if (_objAirResult != null && _objAirResult.AirResultFromTo != null && _objAirResult.AirResultFromTo.Count > 0)
                {
                    var fromTo = _objAirResult.AirResultFromTo[0];
                    if (fromTo != null && fromTo.FlightDetails != null && fromTo.FlightDetails.Count > 0)
                    {
                        var flightDetail = fromTo.FlightDetails[0];
                        var bundleFareDetails = new BundleFareDetails
                        {
                            AA_BundleIDRT = _objAirResult.Cockpit_fareId,
                            AllowSolinRef = new List<string>(),
                            fareFamilyname = flightDetail.FlightClass ?? "",
                            fareFamilyFullName = flightDetail.FlightClass ?? "",
                            NetPrice = _objAirResult.NetPrice,
                            PriceInfo = _objAirResult.PriceInfo
                        };

                        var baggageList = new List<string>();
                        if (!string.IsNullOrEmpty(flightDetail.BaggageAllowance))
                            baggageList.Add(flightDetail.BaggageAllowance);

                        bundleFareDetails.fareFamilyServiceList = new List<fareFamilyService>
                        {
                            new fareFamilyService
                            {
                                FromAirPort = fromTo.DepartureLocation,
                                ToAirPort = fromTo.ArrivalLocation,
                                freeText = baggageList
                            }
                        };

                        foreach (var aFT in _objAirResult.AirResultFromTo)
                        {
                            bundleFareDetails.AllowSolinRef.Add(aFT.Cockpit_id);
                        }

                        groupWiseBundleFareDetailsList.Add(bundleFareDetails);
                    }
                }

                // IDs keep counting across legs: with 2 legs and 3 templates, leg one gets 1 to 3
                // and leg two gets 4 to 6.
                int bundleId = 1;
                int airFromToCount = 1;
                foreach (var fromToContext in _objAirResult.AirResultFromTo)
                {
                    foreach (var bundleDetail in groupWiseBundleFareDetailsList)
                    {
                        // The per-leg fields are set on the object DeepCopy returns, not on the
                        // template, and that copy is what goes into BundleFareDetailsList.
                        var clonedBundle = DeepCopy<BundleFareDetails>(bundleDetail);

                        clonedBundle.ID = bundleId;
                        // The 1-based leg number makes keys such as "DXB-LHR1" and "LHR-DXB2", so
                        // two legs over the same airport pair still get different keys.
                        clonedBundle.SegmentKey = fromToContext.DepartureLocation + "-" + fromToContext.ArrivalLocation + airFromToCount.ToString();
                        // Both template builders add exactly one service entry, so index 0 exists
                        // here.
                        clonedBundle.fareFamilyServiceList[0].FromAirPort = fromToContext.DepartureLocation;
                        clonedBundle.fareFamilyServiceList[0].ToAirPort = fromToContext.ArrivalLocation;
                        _objAirResult.BundleFareDetailsList.Add(clonedBundle);
                        bundleId++;
                    }
                    // Records on the leg the same number that was used in its bundles' SegmentKey.
                    fromToContext.AirFromToCount = airFromToCount;
                    airFromToCount++;
                }

                if (_objAirResult.BundleFareDetailsList.Count > 0)
                {
                    // Taken from the first copy on the first leg: the first fare option, or the
                    // fallback bundle when there were no fares.
                    _objAirResult.FareFamilyname = _objAirResult.BundleFareDetailsList[0].fareFamilyname;
                }

                // Gathers the per-leg copies of each fare id. Bundles with no id are left out, so
                // they keep their full NetPrice.
                var grouped = _objAirResult.BundleFareDetailsList
                    .Where(x => x.AA_BundleIDRT != null && x.AA_BundleIDRT != "")
                    .GroupBy(x => x.AA_BundleIDRT)
                    .ToDictionary(
                        g => g.Key,
                        g => g.ToList()
                    );

                foreach (var entry in grouped)
                {
                    // All copies in a group start with the same NetPrice, and it is split evenly:
                    // a 600 fare over 2 legs becomes 300 per copy. A group is never empty, so the
                    // division always applies. Fare options that share a fareId fall into one
                    // group, which makes the divisor larger.
                    decimal originalNetPrice = entry.Value.First().NetPrice;
                    int segmentCount = entry.Value.Count;
                    decimal averageNetPrice = segmentCount > 0 ? originalNetPrice / segmentCount : originalNetPrice;
                    foreach (var bundle in entry.Value)
                    {
                        bundle.NetPrice = averageNetPrice;
                        bundle.AvgPrice = averageNetPrice;
                    }
                }
                // The dictionary holds the same objects as BundleFareDetailsList, so both show the
                // averaged prices.
                _objAirResult.GroupedBundleFares = grouped;

                // Groups are formed per leg through SegmentKey. Within each leg the bundle with
                // the lowest NetPrice is flagged, and on a tie the stable OrderBy picks the
                // earlier one in list order.
                _objAirResult.BundleFareDetailsList
                    .GroupBy(x => x.SegmentKey).ToList()
                    .ForEach(g => {
                        var lowest = g.OrderBy(x => x.NetPrice).FirstOrDefault();
                        if (lowest != null) lowest.IsSelectedfare = true;
                    });

                // Stored as JSON under the AirResults session key only on this full path, never on
                // the early return.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResults.ToString(), _objAirResult);
                return _objAirResult;
            }
            catch (Exception ex)
            {
                // Every failure, including the deliberate supplier-error throw, is rethrown as a
                // new exception whose message comes from CustomErrorMessage with the Sabre
                // provider name. ex is passed only to CustomErrorMessage and is not attached as an
                // inner exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Class, MethodBase.GetCurrentMethod(), ex, En_Provider.Sabre.ToString()));
            }
        }
    }
}
