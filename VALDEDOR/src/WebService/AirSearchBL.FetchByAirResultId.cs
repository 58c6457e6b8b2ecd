/*
 * Takes one cached flight search result from the session by id and lets the caller's fare-family
 * choice and any per-supplier bundle data overwrite its prices, keys, classes and baggage. It then
 * stores the result back in the session. When IsCallWS is true and the supplier is on the
 * fare-quote list, it also fare-quotes the result, converts currency for most suppliers, applies
 * service fees, applies an optional agent adjustment read from the session, and records a previous
 * price for later comparison. The session is the shared state throughout: it must already hold the
 * search result list and the search criteria, and it receives the chosen result, the previous
 * price and several cached records. A failure after the first save is logged, the cached entry's
 * result-level IsBestWorkAway is cleared, and a wrapped exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using TalviNex.SabreWebservices;
using TalviNex;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL 
    {
        /// <summary>
        /// Returns the same object it last saves in the session under AirResult. With IsCallWS
        /// false the method stops after the bundle handling and the session save, unless the
        /// supplier is one that forces IsCallWS back to true inside the try block. fareFamilyName
        /// is compared with bundle names by exact, case-sensitive equality.
        /// </summary>
        public static TalviNex.SabreWebservices.AirResult FetchByAirResultId(int AirResultId, bool IsCallWS = true, string fareFamilyName = "")
        {            
            // The list and the search criteria must already be in the session from the search
            // step. objAirResult below is an element of this list, so every change made to it
            // before the fare quote is also visible in lstAirResult, which the catch block saves
            // back.
            List<AirResult> lstAirResult = STPSessionHelper.SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResultLists.ToString());
            // The search criteria are read only for FlightType, in the bundle branches that treat
            // round-trip and multi-city legs differently.
            AirSearch objAirSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.objAirSearch.ToString());
            // SingleOrDefault throws if two cached results share the id. An unknown id gives null,
            // and the supplier check on the next line then fails.
            AirResult objAirResult = lstAirResult.Where(x => x.AirResultId == AirResultId).SingleOrDefault();
            // This runs before any fare-family or bundle handling. The trace id and fare UUIDs
            // saved here are therefore always the search-time values, even when a different bundle
            // is chosen below.
            if(objAirResult.Supplier== En_Provider.Sabre.ToString())
            {
                // For Sabre, the trace id and the per-passenger-type fare UUIDs from search go
                // into the session for the later booking steps.
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(En_Session.Indigotransactionid.ToString(), objAirResult.TPTraceId);
                // The three fare UUIDs are written through the JSON helper, while the trace id
                // above is a plain session string.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.basefarefortravellingalone.ToString(), objAirResult.TPADTUUID);
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.basefarefortravellingwithchild.ToString(), objAirResult.TPCNNUUID);
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.basefarefortravellingwithinfant.ToString(), objAirResult.TPINFUUID);
            }
            // FareFamilyname is overwritten even with an empty argument. Several supplier branches
            // below fill it from the first matching bundle only while it is empty.
            objAirResult.FareFamilyname = fareFamilyName;
            // The explicit fare-family choice applies only when a bundle carries exactly that
            // name. Otherwise the result keeps its search-time prices.
            if (!string.IsNullOrEmpty(fareFamilyName) && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(x => x.fareFamilyname == fareFamilyName))
            {
                // The Any test in the condition guarantees a match, so FirstOrDefault cannot
                // return null here. With duplicate names, the first bundle in list order wins.
                var objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.fareFamilyname == fareFamilyName).FirstOrDefault();
                // Unmatched bundles lose IsLbckHand, so later lookups of "the bundle marked
                // IsLbckHand" land on the chosen family. This line does not set the flag on the
                // chosen bundle itself.
                objAirResult.BundleFareDetailsList.Where(x => x.fareFamilyname != fareFamilyName).ToList().ForEach(x => { x.IsLbckHand = false; });

                // Prices and fee components are taken as a whole from the chosen bundle, replacing
                // the search-time values.
                objAirResult.PriceInfo = objBundleFareDetails.PriceInfo;
                objAirResult.NetPrice = objBundleFareDetails.NetPrice;
                objAirResult.ServiceFee = objBundleFareDetails.ServiceFee;
                // The parent subagency fee is read from the bundle's SubagencyNetServiceFee, a
                // field whose name differs from the one it fills.
                objAirResult.ParentSubagencyServiceFee = objBundleFareDetails.SubagencyNetServiceFee;
                objAirResult.NetDiscount = objBundleFareDetails.NetDiscount;
                objAirResult.CouponAmount = objBundleFareDetails.CouponAmount;
                objAirResult.AvgPrice = objBundleFareDetails.AvgPrice;
                // Amadeus results with price type "N" are left out here and handled in their own
                // branch below.
                if (objAirResult.Supplier == En_Provider.Amadeus.ToString() && objAirResult.Amadeus_PriceType != "N")
                {
                    // Every flight of every leg is visited. Each connecting flight therefore looks
                    // up its own baggage row through its own FareSearchReferenceCode.
                    foreach (var itemm in objAirResult.AirResultFromTo)
                    {
                        foreach (var flight in itemm.FlightDetails)
                        {
                            // Baggage is cleared first, so a flight with no matching adult baggage
                            // row ends up empty rather than keeping the old text.
                            flight.BaggageAllowance = string.Empty;
                            // Baggage rows match a flight by FareSearchReferenceCode. Only rows
                            // whose passenger type is "ADULT", in any case, are used.
                            if (objBundleFareDetails.BaggageDetails.Any(x => x.passengerType.ToUpper() == "ADULT" && x.segmentkey == flight.FareSearchReferenceCode))
                            {
                                // This lookup repeats the filter of the Any test above, so
                                // FirstOrDefault always finds a row. If several rows match, the
                                // first one's flightbagallowance is used. A row with a null
                                // passengerType throws at ToUpper.
                                string flightBaggageAllowance = objBundleFareDetails.BaggageDetails.Where(x => x.passengerType.ToUpper() == "ADULT" && x.segmentkey == flight.FareSearchReferenceCode).FirstOrDefault().flightbagallowance;
                                flight.BaggageAllowance = flightBaggageAllowance;
                            }
                        }
                    }
                }
                else if (objAirResult.Supplier == En_Provider.Sabre.ToString() && objAirResult.TP_ProviderCode == "ACH")
                {
                    // This mapping runs only when the caller named a fare family that a bundle
                    // carries. The bundle-recalculation block further down repeats the same
                    // mapping for this supplier and provider code when some bundle carries
                    // IsBestWorkAway.
                    foreach (var itemm in objAirResult.AirResultFromTo)
                    {
                        foreach (var flights in itemm.FlightDetails)
                        {
                            // The service is found by comparing its fare-family name with the
                            // flight's current FlightClass, ignoring case. If none matches,
                            // FirstOrDefault returns null and the next line throws.
                            fareFamilyService fareFamilyService = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault(x => x.SQNDC_FareFamilyname.ToLower() == flights.FlightClass.ToLower());
                            // The booking code, host token, segment key and fare basis all come
                            // from the same matched service. A flight therefore always carries a
                            // matching set taken from one fare-family service.
                            flights.ResBookDesigCode = fareFamilyService.RBD_Code;
                            flights.TP_HostToken = fareFamilyService.DESCid;
                            // FlightClass is rewritten to the service's own spelling of the family
                            // name, so a second pass still matches case-insensitively.
                            flights.FlightClass = fareFamilyService.SQNDC_FareFamilyname;
                            flights.TP_SegmentKey = fareFamilyService.TP_SegmentKey;
                            flights.FareBasisCode = fareFamilyService.FareBasisCode;
                        }
                    }
                }
            }
            // The per-supplier block below runs only for bundle fares where at least one bundle
            // has IsBestWorkAway set.
            if (ZentaVik.CommonFunctions.IsBundelFare(objAirResult) && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
            {
                // The flag tested here is the one on each bundle. It is not the result-level
                // IsBestWorkAway that the catch block at the end clears. When no bundle carries
                // it, none of the supplier branches below run, and the result keeps only the
                // fare-family changes made above.
                if (objAirResult.BundleFareDetailsList.Any(x => x.IsBestWorkAway))
                {
                    // This branch changes no prices. Each leg only receives its bundle's family
                    // name, bundled service id and check-in baggage text, and the result keeps the
                    // PriceInfo it already had.
                    if (objAirResult.Supplier == En_Provider.Akasa.ToString())
                    {
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            // Each leg is keyed as departure-arrival followed by the leg counter,
                            // for example "DXB-KHI1". Bundles are stored with the same SegmentKey
                            // format.
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Only the first bundle listed for the leg is used, and other bundles
                            // with the same SegmentKey are ignored in this branch. A leg with no
                            // bundle is left unchanged.
                            BundleFareDetails bundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            // Only the first leg with a bundle sets the result-level family name,
                            // and only when the caller gave none.
                            if (bundleFareDetails != null && string.IsNullOrEmpty(objAirResult.FareFamilyname))
                            {
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                            }
                            if (bundleFareDetails != null)
                            {
                                // "Basic" is never copied as a bundled service id, so for that
                                // family the leg keeps whatever id it already had.
                                if (!string.IsNullOrEmpty(bundleFareDetails.AA_BundleID) && bundleFareDetails.AA_BundleID != "Basic")
                                {
                                    itemm.AA_BunldedServiceId = bundleFareDetails.AA_BundleID;
                                }
                                // The leg-level fare-info reference and every flight's reference
                                // below take the same short family name, so the leg and its
                                // flights always agree.
                                itemm.Rule_TP_FareInfoRef = bundleFareDetails.fareFamilyname;
                                string checkInBagsFly = string.Empty;
                                // Check-in bags come from FlyDubai_FareBaggage, keyed by family
                                // name, and are joined as "20kg, 30kg". A family missing from the
                                // map leaves the text empty.
                                if (!string.IsNullOrEmpty(bundleFareDetails.fareFamilyname) && objAirResult.FlyDubai_FareBaggage != null && objAirResult.FlyDubai_FareBaggage.TryGetValue(bundleFareDetails.fareFamilyname, out List<string> checkInBags))
                                {
                                    checkInBagsFly = string.Join(", ", checkInBags);
                                }
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    flights.Rule_TP_FareInfoRef = bundleFareDetails.fareFamilyname;

                                    // Baggage already on a flight is kept. The family-level text
                                    // only fills flights that have none.
                                    if (string.IsNullOrEmpty(flights.BaggageAllowance))
                                    {
                                        flights.BaggageAllowance = checkInBagsFly;
                                    }
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.AirArabia.ToString())
                    {
                        // Totals are reset before the legs are summed. PriceInfo is rebuilt with
                        // one entry per passenger type.
                        List<PriceInfo> priceInfoList = new List<PriceInfo>();
                        // These totals are written again only when a passenger entry is merged. If
                        // every passenger type appears once across all bundles, for example on a
                        // single leg with one bundle, they stay at zero and only PriceInfo carries
                        // amounts.
                        objAirResult.EK_Price = 0;
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        // Class becomes the literal "Economy" whatever family is chosen. The
                        // family name goes only to the first flight of each leg, further down.
                        objAirResult.Class = "Economy";
                        objAirResult.BaggageDetails = string.Empty;
                        // Legs are taken in AirResultFromTo order. That order decides which leg
                        // creates each passenger entry and which later legs merge into it and fill
                        // the round-trip or multi-city slots.
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Every bundle whose SegmentKey matches the leg is used, not just one.
                            // Two bundles on the same leg would both add their amounts to the same
                            // passenger entries.
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                // The bundle's PriceInfo array must be present, because the loop
                                // reads its Length. A null array throws here.
                                var priceInfoArray = bundleFareDetails.PriceInfo;

                                for (int i = 0; i < priceInfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceInfoArray[i];
                                    // Entries are merged on PassengerTypeCode plus PaxType. The
                                    // first leg adds a new entry and later legs add their amounts
                                    // to it. For example, an adult at 100 outbound and 120 return
                                    // gives 220.
                                    if (priceInfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceInfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        // Result-level totals are overwritten by whichever
                                        // passenger entry was merged last. With several passenger
                                        // types they show that type's running sum, not a grand
                                        // total.
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.EK_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                        // The round-trip and multi-city ids are written on every
                                        // merge. That includes a second bundle for an already-seen
                                        // passenger type on the first leg, not only a later leg.
                                        if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                                        {
                                            // The second leg's offer item id goes into the
                                            // round-trip slot on the merged entry. The first leg's
                                            // ids were set when the entry was created.
                                            priceinfo.OfferItemID_RT = bundlePriceInfo.OfferItemID_OW;
                                            // OfferIDRound comes from the bundle being merged, so
                                            // with one passenger type it is the second leg's
                                            // offer. The outbound OfferID stays as it was set when
                                            // the entry was created.
                                            objAirResult.OfferIDRound = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            // Only the first flight of the leg gets the family,
                                            // booking code and baggage. Connecting flights on the
                                            // same leg keep their search values.
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                        else if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString())
                                        {
                                            // With three or more legs, each later leg overwrites
                                            // these multi-city ids, so the last leg's offer and
                                            // offer item ids remain. The slot holds one value, not
                                            // one per leg.
                                            priceinfo.OfferItemID_MultiCity_2 = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferID_MultiCity_2 = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    else
                                    {
                                        // The entry is a new PriceInfo built from the bundle's
                                        // one, and the += above act on it. The first leg also sets
                                        // the outbound OfferID and ResponseID here.
                                        priceInfoList.Add(new PriceInfo(bundlePriceInfo));
                                        // A passenger type that first appears on a later leg also
                                        // lands here. It then rewrites OfferID and ResponseID with
                                        // that later leg's values.
                                        objAirResult.OfferID = bundleFareDetails.OfferID;
                                        objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                        itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                        itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                        itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    }
                                }
                            }
                        }
                        // PriceInfo is replaced only after all legs are processed. If no bundle
                        // matched any leg, it becomes an empty array.
                        objAirResult.PriceInfo = priceInfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.AirAsia.ToString())
                    {
                        // ResultType 1 builds a combined PriceInfo across legs. ResultType 2 takes
                        // the price from the selected bundle after the keys are applied.
                        if (objAirResult.ResultType == 1)
                        {
                            // Unlike the branch above, the result-level totals are not reset
                            // first. They keep their search-time values until some passenger entry
                            // is merged.
                            List<PriceInfo> priceinfoList = new List<PriceInfo>();
                            foreach (var itemm in objAirResult.AirResultFromTo)
                            {
                                string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                                // Each matching bundle rewrites the leg's search key and
                                // branded-fares key, so with several bundles on one leg the last
                                // bundle's keys remain.
                                List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                                foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                                {
                                    if (objAirResult.Is_GetBrandedFaresCall)
                                    {
                                        // The same fare reference key feeds both the branded-fares
                                        // key, when that call was used, and the search key.
                                        itemm.GetBrandedFares_key = bundleFareDetails.Emirates_FareRefKey;
                                    }
                                    itemm.Search_key = bundleFareDetails.Emirates_FareRefKey;
                                    // RBD_Segment_Key holds "code$segmentRef" pairs joined by '+',
                                    // with an optional trailing '+'. For example, "Y$S1+Q$S2+"
                                    // gives Y for S1 and Q for S2. A part without '$' throws an
                                    // index error.
                                    string[] strjourneySellKey = bundleFareDetails.RBD_Segment_Key.TrimEnd('+').Split('+');
                                    // A new passenger entry below sets the first flight's
                                    // FlightClass to the family name. The ClassCode_Key pass that
                                    // follows then overwrites FlightClass on every flight whose
                                    // segment ref matches, so for those flights the class code
                                    // wins.
                                    var priceinfoArray = bundleFareDetails.PriceInfo;
                                    for (int i = 0; i < priceinfoArray.Length; i++)
                                    {
                                        var bundlePriceInfo = priceinfoArray[i];
                                        if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                        {
                                            PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                            priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                            priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                            priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                            priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                            priceinfo.Currency = bundlePriceInfo.Currency;
                                            objAirResult.EquivPrice = priceinfo.EquivPrice;
                                            objAirResult.TaxFee = priceinfo.TaxFee;
                                            objAirResult.TotalPrice = priceinfo.TotalPrice;
                                            objAirResult.EK_Price = priceinfo.NetPrice;
                                            objAirResult.Currency = priceinfo.Currency;
                                        }
                                        else
                                        {
                                            priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                            objAirResult.OfferID = bundleFareDetails.OfferID;
                                            objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    // Each pair is compared with every flight of the leg. A
                                    // segment ref shared by two flights sets the code on both, and
                                    // a later pair with the same ref overwrites an earlier one.
                                    foreach (var prefixkey in strjourneySellKey)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            // Codes go only to flights whose KplusSegmentRef
                                            // matches, so an unmatched ref leaves that flight's
                                            // booking code unchanged.
                                            if (flight.KplusSegmentRef == segmentKey)
                                            {
                                                flight.ResBookDesigCode = prefix;
                                            }
                                        }
                                    }
                                    // ClassCode_Key uses the same "value$segmentRef+" layout as
                                    // RBD_Segment_Key, but sets FlightClass instead.
                                    string[] strClassCode = bundleFareDetails.ClassCode_Key.TrimEnd('+').Split('+');
                                    foreach (var prefixkey in strClassCode)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.KplusSegmentRef == segmentKey)
                                            {
                                                flight.FlightClass = prefix;
                                            }
                                        }
                                    }
                                }
                            }
                            // PriceInfo becomes the merged list, with one entry per passenger type
                            // seen on any leg.
                            objAirResult.PriceInfo = priceinfoList.ToArray();
                        }
                        else if (objAirResult.ResultType == 2)
                        {
                            // ResultType values other than 1 and 2 match neither block, and the
                            // result's prices, keys and classes stay as they were.
                            foreach (var itemm in objAirResult.AirResultFromTo)
                            {
                                string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                                List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                                foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                                {
                                    if (objAirResult.Is_GetBrandedFaresCall)
                                    {
                                        itemm.GetBrandedFares_key = bundleFareDetails.Emirates_FareRefKey;
                                    }
                                    itemm.Search_key = bundleFareDetails.Emirates_FareRefKey;
                                    string[] strjourneySellKey = bundleFareDetails.RBD_Segment_Key.TrimEnd('+').Split('+');
                                    // The first service's baggage text is applied to every flight
                                    // of the leg. A bundle with an empty service list throws at
                                    // index 0.
                                    string baggageDetails = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    foreach (var flight in itemm.FlightDetails)
                                    {
                                        flight.BaggageAllowance = baggageDetails;
                                        // BaggageDetails is appended once per flight with no
                                        // separator. With two flights at "20kg" it reads
                                        // "20kg20kg".
                                        objAirResult.BaggageDetails += baggageDetails;
                                    }
                                    // Booking codes and classes are applied here in the same way
                                    // as for ResultType 1, through KplusSegmentRef.
                                    foreach (var prefixkey in strjourneySellKey)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.KplusSegmentRef == segmentKey)
                                            {
                                                flight.ResBookDesigCode = prefix;
                                            }
                                        }
                                    }
                                    string[] strClassCode = bundleFareDetails.ClassCode_Key.TrimEnd('+').Split('+');
                                    foreach (var prefixkey in strClassCode)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.KplusSegmentRef == segmentKey)
                                            {
                                                flight.FlightClass = prefix;
                                            }
                                        }
                                    }
                                }
                            }
                            // The price comes from the one bundle still marked IsLbckHand. If none
                            // is marked, query is null and the next line throws.
                            var query = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                            objAirResult.PriceInfo = query.PriceInfo;
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.FlyDubai.ToString())
                    {
                        // The passenger list starts empty. The result-level totals are not reset
                        // in this branch but are set from the list after each leg.
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Only the first bundle for each leg is used here, unlike the branches
                            // that loop over every bundle of the leg.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey);
                            // A leg with no bundle is skipped, and it adds nothing to the
                            // passenger list or the totals.
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // The leg and each of its flights take the same short family name
                                // as their fare-info reference.
                                itemm.Rule_TP_FareInfoRef = objBundleFareDetails.fareFamilyname;
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    flight.Rule_TP_FareInfoRef = objBundleFareDetails.fareFamilyname;
                                }
                                var priceinfoArray = objBundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    // One lookup finds an existing entry. Null means the passenger
                                    // type has not been seen on an earlier leg.
                                    PriceInfo priceinfo = priceinfoList.FirstOrDefault(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                    if (priceinfo != null)
                                    {
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                        // OfferID and ResponseID come from whichever leg first
                                        // introduces a passenger type. For a type present on the
                                        // first leg, these are the first leg's ids.
                                        objAirResult.OfferID = objBundleFareDetails.OfferID;
                                        objAirResult.ResponseID = objBundleFareDetails.ResponseID;
                                        // The flight and service lists are checked before
                                        // indexing. A leg with no flights, or a bundle with no
                                        // services, is therefore skipped here rather than
                                        // throwing.
                                        if (itemm.FlightDetails.Any())
                                        {
                                            itemm.FlightDetails[0].FlightClass = objBundleFareDetails.fareFamilyname;
                                            if (objBundleFareDetails.fareFamilyServiceList != null && objBundleFareDetails.fareFamilyServiceList.Any())
                                            {
                                                itemm.FlightDetails[0].BaggageAllowance = objBundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                            }
                                        }
                                    }
                                }
                                // The result-level totals reflect the first passenger type in the
                                // list, with its amounts summed over the legs processed so far.
                                PriceInfo firstPriceInfo = priceinfoList.FirstOrDefault();
                                if (firstPriceInfo != null)
                                {
                                    // For example, with the adult entry added first, adult 300 and
                                    // child 200 after two legs leave the result totals at 300, the
                                    // adult amount.
                                    objAirResult.EquivPrice = firstPriceInfo.EquivPrice;
                                    objAirResult.TaxFee = firstPriceInfo.TaxFee;
                                    objAirResult.TotalPrice = firstPriceInfo.TotalPrice;
                                    objAirResult.EK_Price = firstPriceInfo.NetPrice;
                                    objAirResult.Currency = firstPriceInfo.Currency;
                                }
                            }
                        }
                        // PriceInfo is replaced only after every leg has been processed.
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.Jazeera.ToString())
                    {
                        // Class and baggage are reset, and each leg then overwrites
                        // BaggageDetails, so the last leg with a service wins.
                        objAirResult.Class = "Economy";
                        objAirResult.BaggageDetails = string.Empty;
                        // FN_Price starts at zero, so the loop below builds it only from the
                        // bundles chosen in this call.
                        objAirResult.FN_Price = 0;
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Only the first bundle listed for each leg is used. A leg without one
                            // adds nothing to the prices or to FN_Price.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey);
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // FN_Price is summed across legs. The service-bundle code is the
                                // last leg's full family name.
                                objAirResult.FN_Price += objBundleFareDetails.FN_Price;
                                objAirResult.FN_ServiceBundleCode = objBundleFareDetails.fareFamilyFullName;
                                // Only the first service is read. A bundle with no services leaves
                                // baggage, refund and flight fields as they were, but still adds
                                // its prices below.
                                fareFamilyService fareFamilyServices = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault();
                                if (fareFamilyServices != null)
                                {
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    if (!string.IsNullOrEmpty(fareFamilyServices.RefundText))
                                    {
                                        // The fare is marked refundable as soon as any leg's
                                        // service carries refund text. Nothing here sets it back
                                        // to false.
                                        objAirResult.Is_Refundable = true;
                                        objAirResult.RefundRules = fareFamilyServices.RefundText;
                                    }
                                    // Every flight of the leg, not just the first, gets the family
                                    // name, baggage text and service bundle code.
                                    foreach (var fltdetail in itemm.FlightDetails)
                                    {
                                        fltdetail.FlightClass = objBundleFareDetails.fareFamilyname;
                                        fltdetail.BaggageAllowance = fareFamilyServices.BaggageText;
                                        fltdetail.ServiceBundleCode = objBundleFareDetails.fareFamilyFullName;
                                        // The fare-info reference gets the full family name here,
                                        // while the earlier branches that fill Rule_TP_FareInfoRef
                                        // use the short fareFamilyname.
                                        fltdetail.Rule_TP_FareInfoRef = objBundleFareDetails.fareFamilyFullName;
                                    }
                                }
                                var priceinfoArray = objBundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var priceInfo = priceinfoArray[i];
                                    PriceInfo priceinfo = priceinfoList.FirstOrDefault(x => x.PassengerTypeCode == priceInfo.PassengerTypeCode && x.PaxType == priceInfo.PaxType);
                                    if (priceinfo == null)
                                    {
                                        priceinfoList.Add(new PriceInfo(priceInfo));
                                    }
                                    else
                                    {
                                        priceinfo.EquivPrice += priceInfo.EquivPrice;
                                        priceinfo.TaxFee += priceInfo.TaxFee;
                                        // Only EquivPrice, TaxFee and TotalPrice are summed across
                                        // legs here. NetPrice and Currency stay as on the first
                                        // leg's entry.
                                        priceinfo.TotalPrice += priceInfo.TotalPrice;
                                    }
                                }
                            }
                        }
                        // The result-level EquivPrice, TaxFee and TotalPrice are not written in
                        // this branch. Only PriceInfo and FN_Price carry the new amounts.
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.FlyaDeal.ToString())
                    {
                        // The passenger list is built across legs the same way as in the other
                        // merge branches, and its entries' NetPrice later feeds F3_Price.
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Each matching bundle rewrites the leg's availability key and service
                            // bundle codes, so with several bundles on a leg the last one's keys
                            // remain.
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                // The fare availability key and service bundle codes come from
                                // bundle fields with other names. These are what this supplier's
                                // booking steps read.
                                itemm.Flyadeal_fareAvailabilityKey = bundleFareDetails.CloudFares_BrandID;
                                itemm.Flyadeal_serviceBundleCodes = bundleFareDetails.Emirates_FareRefKey;
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    flight.SupplierFareName = bundleFareDetails.fareFamilyname;
                                    // Every flight gets the first service's baggage text. A bundle
                                    // without services throws here.
                                    flight.BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                }
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.EK_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                    }
                                    else
                                    {
                                        // A new entry leaves the result totals untouched, and they
                                        // change only when a passenger type is merged. A
                                        // single-leg result with one bundle therefore keeps its
                                        // search-time EquivPrice, TaxFee and TotalPrice.
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                        // F3_Price is the sum of NetPrice over passenger-type entries, not
                        // multiplied by PaxQty. For example, adult 200 plus child 150 gives 350.
                        objAirResult.F3_Price = 0;
                        // F3_Price is rebuilt from the merged list just assigned, so it matches
                        // PriceInfo rather than any search-time amount.
                        foreach (var item in objAirResult.PriceInfo)
                        {
                            objAirResult.F3_Price += item.NetPrice;
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.Flynas.ToString())
                    {
                        // BaggageDetails is rebuilt by appending below, so it is cleared first.
                        // Otherwise the search-time text would stay at the front.
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                // The Flynas bundle code is stored in the AkasaAir_BundleCode
                                // field on each leg.
                                itemm.AkasaAir_BundleCode = bundleFareDetails.CloudFares_BrandID;
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                }
                                // The baggage text is read once per bundle from the first service,
                                // so every matching service below writes the same text. A bundle
                                // with no services throws here.
                                string checkInBagsFly = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    // Only services labelled "FlyNas" whose RBD is not "SG" set
                                    // flight data. If several match, the last one wins for booking
                                    // code and fare basis.
                                    List<fareFamilyService> fareFamilyServices = bundleFareDetails.fareFamilyServiceList.Where(x => x.FareFamilyAirline == "FlyNas" && x.RBD_Code != "SG").ToList();
                                    foreach (var itemmm in fareFamilyServices)
                                    {
                                        flights.BaggageAllowance = checkInBagsFly;
                                        // Baggage text is appended once per matching service per
                                        // flight, with no separator.
                                        objAirResult.BaggageDetails += checkInBagsFly;
                                        // OperatingAirlineCode receives the service's
                                        // FareFamilyAirline, which the filter above fixes to one
                                        // literal label. Every matched flight therefore carries
                                        // that same label.
                                        flights.OperatingAirlineCode = itemmm.FareFamilyAirline;
                                        flights.ResBookDesigCode = itemmm.RBD_Code;
                                        flights.FareBasisCode = itemmm.FareBasisCode;
                                    }
                                }
                            }
                        }
                        // The price comes from the single bundle marked IsLbckHand. EquivPrice and
                        // TaxFee are the first passenger entry's values, and TotalPrice is left as
                        // it was.
                        BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                        // The price step looks across all bundles, not per leg, so the first
                        // bundle marked IsLbckHand decides PriceInfo for the whole result even
                        // with several legs.
                        objAirResult.PriceInfo = objBundleFareDetails.PriceInfo;
                        // FirstOrDefault over the passenger entries gives 0 for both values when
                        // the PriceInfo array is empty.
                        objAirResult.EquivPrice = objBundleFareDetails.PriceInfo.Select(a => a.EquivPrice).FirstOrDefault();
                        objAirResult.TaxFee = objBundleFareDetails.PriceInfo.Select(a => a.TaxFee).FirstOrDefault();
                    }
                    else if (objAirResult.Supplier == En_Provider.GTRSystem.ToString())
                    {
                        // Only ResultType 2 is handled. Other values change nothing in this
                        // branch.
                        if (objAirResult.ResultType == 2)
                        {
                            // Only the first leg's bundle is used. Its brand option applies to the
                            // whole result.
                            string SegmentKey = $"{objAirResult.AirResultFromTo[0].DepartureLocation}-{objAirResult.AirResultFromTo[0].ArrivalLocation}{objAirResult.AirResultFromTo[0].AirFromToCount}";
                            // Only the brand option changes, while prices, classes and baggage
                            // keep their search-time values. An empty AirResultFromTo throws at
                            // index 0 just above.
                            BundleFareDetails bundleFareDetails = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey);
                            if (bundleFareDetails != null)
                            {
                                objAirResult.GTRSystem_brand_option = bundleFareDetails.GTRSystem_brand_option;
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.AirKlikTunisair.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // As in the earlier reset-and-merge branch, these totals are written only
                        // on a merge. They stay zero when no passenger type repeats across the
                        // bundles.
                        objAirResult.EK_Price = 0;
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            // The last bundle of the last leg decides FareFamilyname. Each leg's
                            // journey and fare keys come from its own bundle.
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                // The journey and availability keys are copied whole, not split.
                                // With several bundles on one leg, the last bundle's keys remain.
                                itemm.AJ_journeyKey = bundleFareDetails.RBD_Segment_Key;
                                itemm.AJ_fareAvailabilityKey = bundleFareDetails.Emirates_FareRefKey;
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.EK_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                        // Round-trip and multi-city merges fill the second-leg
                                        // slots and the first flight's fields in the same way as
                                        // the earlier reset-and-merge branch.
                                        if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                                        {
                                            priceinfo.OfferItemID_RT = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferIDRound = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                        else if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString())
                                        {
                                            priceinfo.OfferItemID_MultiCity_2 = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferID_MultiCity_2 = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                        objAirResult.OfferID = bundleFareDetails.OfferID;
                                        objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                        itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                        itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                        itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    }
                                }
                            }
                        }
                        // PriceInfo ends with one entry per passenger type seen on any leg.
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.Cockpit.ToString())
                    {
                        // Only ResultType 2 is handled, and prices are never recalculated in this
                        // branch.
                        if (objAirResult.ResultType == 2)
                        {
                            // Only the first leg's bundle is read. Its AllowSolinRef list supplies
                            // one id per leg in order, so that single bundle carries the ids for
                            // every leg.
                            string SegmentKey = $"{objAirResult.AirResultFromTo[0].DepartureLocation}-{objAirResult.AirResultFromTo[0].ArrivalLocation}{objAirResult.AirResultFromTo[0].AirFromToCount}";
                            BundleFareDetails bundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            if (bundleFareDetails != null)
                            {
                                // The fare id and per-leg ids come from the first leg's bundle.
                                // AllowSolinRef must hold at least one entry per leg, in leg
                                // order, or indexing fails.
                                objAirResult.Cockpit_fareId = bundleFareDetails.AA_BundleIDRT;                                    
                                int AllowSolinRef = 0;
                                foreach (var itemm in objAirResult.AirResultFromTo)
                                {
                                    itemm.Cockpit_id = bundleFareDetails.AllowSolinRef[AllowSolinRef];
                                    AllowSolinRef++;
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.AirSial.ToString())
                    {
                        // BaggageDetails is cleared and then set by each leg that has a service,
                        // so the last such leg's text remains.
                        objAirResult.BaggageDetails = string.Empty;
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Only the first bundle per leg is used. A leg without a bundle adds
                            // nothing to AS_Price or PriceInfo.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // AS_Price accumulates each leg's bundle NetPrice on top of
                                // whatever value the result already holds.
                                objAirResult.AS_Price += objBundleFareDetails.NetPrice;
                                fareFamilyService fareFamilyServices = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault();
                                if (fareFamilyServices != null)
                                {
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    foreach (var itemmm in itemm.FlightDetails)
                                    {
                                        itemmm.SupplierFareName = objBundleFareDetails.fareFamilyname;
                                        itemmm.BaggageAllowance = fareFamilyServices.BaggageText;
                                        itemmm.ServiceBundleCode = objBundleFareDetails.fareFamilyFullName;
                                        // The fare type is stored per flight from the bundle's
                                        // AA_BundleID.
                                        itemmm.AirSial_FareType = objBundleFareDetails.AA_BundleID;
                                    }
                                }
                                var priceinfoArray = objBundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    // A merge adds only EquivPrice, TaxFee and TotalPrice.
                                    // NetPrice and Currency keep the first leg's values, and the
                                    // result-level totals are not touched.
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                    }
                                }
                            }
                        }
                        // PriceInfo ends with one entry per passenger type seen on any leg.
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.FlySpice.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // The Spicejet price is reset and then summed from each bundle's FN_Price.
                        // The product class is the last bundle's ClassCode_Key.
                        objAirResult.Spicejet_Price = 0;
                        objAirResult.TotalPrice = 0;
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                // FareFamilyname is overwritten by every bundle, so the last
                                // bundle of the last leg wins.
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                // The journey and fare sell keys are copied whole from the bundle,
                                // one pair per leg.
                                itemm.Spicejet_JourneySellKey = bundleFareDetails.RBD_Segment_Key;
                                itemm.Spicejet_FareSellKey = bundleFareDetails.Emirates_FareRefKey;
                                objAirResult.Spicejet_ProductClass = bundleFareDetails.ClassCode_Key;
                                // For example, bundles with FN_Price 120 and 95 on two legs give a
                                // Spicejet_Price of 215.
                                objAirResult.Spicejet_Price += bundleFareDetails.FN_Price;
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        // EK_Price is not written in this branch. The summed
                                        // bundle price is carried by Spicejet_Price instead.
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                        // Only the round-trip case fills second-leg ids and
                                        // first-flight fields on a merge. For other trip types,
                                        // later legs merge amounts but keep their search-time
                                        // flight fields.
                                        if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                                        {
                                            priceinfo.OfferItemID_RT = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferIDRound = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    else
                                    {
                                        // A new entry sets only the first flight's fields. OfferID
                                        // and ResponseID are not written anywhere in this branch.
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                        itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                        itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                        itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    }
                                }
                            }
                        }
                        // The result-level TotalPrice, reset above, gets a value again only if a
                        // passenger type is merged.
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.Bookingagora.ToString())
                    {
                        if (objAirResult.ResultType == 1)
                        {
                            // The steps match the ResultType 1 block earlier, but booking codes
                            // and classes are matched through each flight's BookingagoraSegmentRef
                            // instead of KplusSegmentRef.
                            List<PriceInfo> priceinfoList = new List<PriceInfo>();
                            foreach (var itemm in objAirResult.AirResultFromTo)
                            {
                                string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                                List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                                foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                                {
                                    if (objAirResult.Is_GetBrandedFaresCall)
                                    {
                                        itemm.GetBrandedFares_key = bundleFareDetails.Emirates_FareRefKey;
                                    }
                                    itemm.Search_key = bundleFareDetails.Emirates_FareRefKey;
                                    // The "code$segmentRef+" pairs are parsed the same way as
                                    // before. A pair without '$' throws an index error when split
                                    // below.
                                    string[] strjourneySellKey = bundleFareDetails.RBD_Segment_Key.TrimEnd('+').Split('+');
                                    var priceinfoArray = bundleFareDetails.PriceInfo;
                                    for (int i = 0; i < priceinfoArray.Length; i++)
                                    {
                                        var bundlePriceInfo = priceinfoArray[i];
                                        if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                        {
                                            PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                            priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                            priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                            priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                            priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                            priceinfo.Currency = bundlePriceInfo.Currency;
                                            objAirResult.EquivPrice = priceinfo.EquivPrice;
                                            objAirResult.TaxFee = priceinfo.TaxFee;
                                            objAirResult.TotalPrice = priceinfo.TotalPrice;
                                            objAirResult.EK_Price = priceinfo.NetPrice;
                                            objAirResult.Currency = priceinfo.Currency;
                                        }
                                        else
                                        {
                                            priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                            objAirResult.OfferID = bundleFareDetails.OfferID;
                                            objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    foreach (var prefixkey in strjourneySellKey)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.BookingagoraSegmentRef == segmentKey)
                                            {
                                                flight.ResBookDesigCode = prefix;
                                            }
                                        }
                                    }
                                    string[] strClassCode = bundleFareDetails.ClassCode_Key.TrimEnd('+').Split('+');
                                    foreach (var prefixkey in strClassCode)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.BookingagoraSegmentRef == segmentKey)
                                            {
                                                flight.FlightClass = prefix;
                                            }
                                        }
                                    }
                                }
                            }
                            objAirResult.PriceInfo = priceinfoList.ToArray();
                        }
                        else if (objAirResult.ResultType == 2)
                        {
                            // The steps match the earlier ResultType 2 block, with matching
                            // through BookingagoraSegmentRef and the price taken from the
                            // IsLbckHand bundle after the loop.
                            foreach (var itemm in objAirResult.AirResultFromTo)
                            {
                                string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                                List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                                foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                                {
                                    if (objAirResult.Is_GetBrandedFaresCall)
                                    {
                                        itemm.GetBrandedFares_key = bundleFareDetails.Emirates_FareRefKey;
                                    }
                                    itemm.Search_key = bundleFareDetails.Emirates_FareRefKey;
                                    string[] strjourneySellKey = bundleFareDetails.RBD_Segment_Key.TrimEnd('+').Split('+');
                                    string baggageDetails = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    foreach (var flight in itemm.FlightDetails)
                                    {
                                        flight.BaggageAllowance = baggageDetails;
                                        // Baggage text is appended once per flight with no
                                        // separator, as in the earlier ResultType 2 block.
                                        objAirResult.BaggageDetails += baggageDetails;
                                    }
                                    foreach (var prefixkey in strjourneySellKey)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.BookingagoraSegmentRef == segmentKey)
                                            {
                                                flight.ResBookDesigCode = prefix;
                                            }
                                        }
                                    }
                                    string[] strClassCode = bundleFareDetails.ClassCode_Key.TrimEnd('+').Split('+');
                                    foreach (var prefixkey in strClassCode)
                                    {
                                        string[] prefixKeyParts = prefixkey.Split('$');
                                        string prefix = prefixKeyParts[0];
                                        string segmentKey = prefixKeyParts[1];
                                        foreach (var flight in itemm.FlightDetails)
                                        {
                                            if (flight.BookingagoraSegmentRef == segmentKey)
                                            {
                                                flight.FlightClass = prefix;
                                            }
                                        }
                                    }
                                }
                            }
                            // With no bundle marked IsLbckHand this is null, and the next line
                            // throws.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                            objAirResult.PriceInfo = objBundleFareDetails.PriceInfo;
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.OmanAir.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // Totals are reset. Family name and booking codes are set on every flight
                        // of the leg, not only the first.
                        objAirResult.OmanAir_Price = 0;
                        // These totals and OmanAir_Price are written only on a merge, so they stay
                        // zero when no passenger type repeats across the legs' bundles.
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        // OmanAir_Price takes the merged NetPrice of whichever
                                        // passenger entry was merged last.
                                        objAirResult.OmanAir_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                        // For a round trip, the merging leg sets the result's
                                        // family name and OfferIDRound, and it sets every flight's
                                        // class and booking code. Other trip types merge amounts
                                        // only, so later legs' flights keep their values.
                                        if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                                        {
                                            objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                            priceinfo.OfferItemID_RT = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferIDRound = bundleFareDetails.OfferID;
                                            foreach (var flights in itemm.FlightDetails)
                                            {
                                                flights.FlightClass = bundleFareDetails.fareFamilyname;
                                                flights.ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A new entry sets the family name and outbound ids and
                                        // updates every flight of the leg. A bundle with no
                                        // services throws at index 0.
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                        objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                        objAirResult.OfferID = bundleFareDetails.OfferID;
                                        objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                        foreach (var flights in itemm.FlightDetails)
                                        {
                                            flights.FlightClass = bundleFareDetails.fareFamilyname;
                                            flights.ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                        }
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.AirIndiaX.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // The reset works as in the other merge branches, so passenger types that
                        // appear only once leave these totals at zero.
                        objAirResult.EK_Price = 0;
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                // The last bundle processed decides FareFamilyname. Each leg
                                // stores its own bundle's journey and fare sell keys, copied
                                // whole.
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                itemm.AirIndiaExpress_JourneySellKey = bundleFareDetails.RBD_Segment_Key;
                                itemm.AirIndiaExpress_FareSellKey = bundleFareDetails.Emirates_FareRefKey;
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.EK_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                        // The round-trip and multi-city handling matches the
                                        // earlier reset-and-merge branches: second-leg ids go into
                                        // the RT or MultiCity_2 slots, and only the first flight
                                        // changes.
                                        if (objAirSearch.FlightType == En_FlightType.RoundTrip.ToString())
                                        {
                                            priceinfo.OfferItemID_RT = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferIDRound = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                        else if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString())
                                        {
                                            priceinfo.OfferItemID_MultiCity_2 = bundlePriceInfo.OfferItemID_OW;
                                            objAirResult.OfferID_MultiCity_2 = bundleFareDetails.OfferID;
                                            itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                            itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                            itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                        }
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                        objAirResult.OfferID = bundleFareDetails.OfferID;
                                        objAirResult.ResponseID = bundleFareDetails.ResponseID;
                                        itemm.FlightDetails[0].FlightClass = bundleFareDetails.fareFamilyname;
                                        itemm.FlightDetails[0].ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                        itemm.FlightDetails[0].BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.BraveVo.ToString())
                    {
                        objAirResult.BaggageDetails = string.Empty;
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();                            
                        // BraveVo_Price is reset and then rebuilt as the sum of each leg bundle's
                        // NetPrice.
                        objAirResult.BraveVo_Price = 0;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // The origin-destination options go to the leg unchanged from the
                                // first bundle for that leg.
                                itemm.BraveVo_OriginDestinationOptions = objBundleFareDetails.BraveVo_OriginDestinationOptions;
                                // For example, two legs whose bundles have NetPrice 180 and 220
                                // give a BraveVo_Price of 400.
                                objAirResult.BraveVo_Price += objBundleFareDetails.NetPrice;
                                fareFamilyService fareFamilyServices = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault();
                                if (fareFamilyServices != null)
                                {
                                    // Each leg with a service overwrites BaggageDetails, so the
                                    // last such leg's text remains.
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    foreach (var itemmm in itemm.FlightDetails)
                                    {
                                        itemmm.SupplierFareName = objBundleFareDetails.fareFamilyname;
                                        itemmm.BaggageAllowance = fareFamilyServices.BaggageText;
                                        itemmm.ServiceBundleCode = objBundleFareDetails.fareFamilyFullName;
                                        // Index 0 is the same service held in fareFamilyServices,
                                        // so this lookup cannot fail inside the null check.
                                        itemmm.ResBookDesigCode = objBundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                    }
                                }
                                var priceinfoArray = objBundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        // NetPrice and Currency are not merged here. They keep the
                                        // values of the first leg's entry.
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        // The itinerary total fare is summed per passenger type
                                        // alongside the other amounts.
                                        priceinfo.BraveVo_ItinTotalFare += bundlePriceInfo.BraveVo_ItinTotalFare;
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.FlyErbil.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // These totals are written only on a merge, so a result whose passenger
                        // types each appear once keeps them at zero.
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        // FlyErbil keeps its itinerary total as a string, taken from the last
                        // merged entry's NetPrice.
                        objAirResult.FlyErbil_ItinTotalFare = string.Empty;
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails.ToList())
                            {
                                // The family name is overwritten per bundle, so the last bundle of
                                // the last leg wins.
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    // Every flight of the leg gets the family name as FlightClass.
                                    // An empty service list throws at the baggage check just
                                    // below.
                                    flight.FlightClass = bundleFareDetails.fareFamilyname;
                                    // A null baggage text leaves the flight's existing allowance
                                    // unchanged. An empty string still overwrites it.
                                    if (bundleFareDetails.fareFamilyServiceList[0].BaggageText != null)
                                    {
                                        flight.BaggageAllowance = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                    }
                                }
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        // Convert.ToString formats the decimal with the current
                                        // culture, so the decimal separator in this string follows
                                        // the server's culture settings.
                                        objAirResult.FlyErbil_ItinTotalFare = Convert.ToString(priceinfo.NetPrice);
                                        objAirResult.Currency = priceinfo.Currency;
                                    }
                                    else
                                    {
                                        // A new entry leaves FlyErbil_ItinTotalFare empty. It
                                        // stays empty unless some passenger type is merged.
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.FlyDubaiNDC.ToString())
                    {
                        // BaggageDetails is rebuilt by appending, so it is cleared first.
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                }
                                // The baggage text is taken from the first service and reused for
                                // each matching service. A bundle without services throws here.
                                string checkInBagsFly = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    // This is the same pattern as Flynas, but it filters on the
                                    // "FlyDubai" label.
                                    List<fareFamilyService> fareFamilyServices = bundleFareDetails.fareFamilyServiceList.Where(x => x.FareFamilyAirline == "FlyDubai" && x.RBD_Code != "SG").ToList();
                                    foreach (var itemmm in fareFamilyServices)
                                    {
                                        flights.BaggageAllowance = checkInBagsFly;
                                        objAirResult.BaggageDetails += checkInBagsFly;
                                        flights.OperatingAirlineCode = itemmm.FareFamilyAirline;
                                        flights.ResBookDesigCode = itemmm.RBD_Code;
                                        flights.FareBasisCode = itemmm.FareBasisCode;
                                    }
                                }
                            }
                        }
                        // The price comes from the first IsLbckHand bundle in the whole list,
                        // whichever leg it belongs to. With none marked, this throws.
                        BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                        objAirResult.PriceInfo = objBundleFareDetails.PriceInfo;
                        objAirResult.EquivPrice = objBundleFareDetails.PriceInfo.Select(a => a.EquivPrice).FirstOrDefault();
                        objAirResult.TaxFee = objBundleFareDetails.PriceInfo.Select(a => a.TaxFee).FirstOrDefault();
                    }
                    else if (objAirResult.Supplier == En_Provider.FlyGas.ToString())
                    {
                        objAirResult.BaggageDetails = string.Empty;
                        // This branch changes ids, codes and baggage but never PriceInfo or the
                        // result totals. Those keep the values they had before this block.
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                }
                                // The brand product ids and catalog ids come from ResponseID,
                                // BilletBank_BrandedFareItemId and OfferID. The result-level
                                // catalog values come from the last bundle processed.
                                itemm.TPNDC_BrandProductIDs = bundleFareDetails.ResponseID;
                                itemm.CatalogProductIdentifierID = bundleFareDetails.BilletBank_BrandedFareItemId;
                                objAirResult.CatalogProductIdentifier = bundleFareDetails.OfferID;
                                objAirResult.TPNDC_CombinabilityCode = bundleFareDetails.TPNDC_CombinabilityCode;
                                string checkInBagsFly = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    // Only services labelled "FG-OFW" with an RBD other than "SG"
                                    // set flight codes.
                                    List<fareFamilyService> fareFamilyServices = bundleFareDetails.fareFamilyServiceList.Where(x => x.FareFamilyAirline == "FG-OFW" && x.RBD_Code != "SG").ToList();
                                    foreach (var itemmm in fareFamilyServices)
                                    {
                                        flights.BaggageAllowance = checkInBagsFly;
                                        objAirResult.BaggageDetails += checkInBagsFly;
                                        flights.OperatingAirlineCode = itemmm.FareFamilyAirline;
                                        flights.ResBookDesigCode = itemmm.RBD_Code;
                                        flights.FareBasisCode = itemmm.FareBasisCode;
                                    }
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.Indigo.ToString())
                    {
                        // Prices are not recalculated here. Each leg only gets its first bundle's
                        // sell keys, family name and booking codes.
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // The Indigo fare sell key is read from OfferItemID and the
                                // journey sell key from OfferID.
                                itemm.Indigo_FareSellKey = objBundleFareDetails.OfferItemID;
                                itemm.Indigo_JourneySellKey = objBundleFareDetails.OfferID;
                                fareFamilyService fareFamilyServices = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault();
                                if (fareFamilyServices != null)
                                {
                                    // The last leg with a service decides BaggageDetails.
                                    // Per-flight BaggageAllowance is not set in this branch.
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    foreach (var itemmm in itemm.FlightDetails)
                                    {
                                        itemmm.FlightClass = objBundleFareDetails.fareFamilyname;
                                        // The RBD read through index 0 comes from the same first
                                        // service, so it exists inside this null check.
                                        itemmm.ResBookDesigCode = objBundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                    }
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.PCFares.ToString())
                    {
                        // Class is fixed to the literal "Economy", and PC_Price and baggage are
                        // rebuilt from the legs below.
                        objAirResult.Class = "Economy";
                        objAirResult.BaggageDetails = string.Empty;
                        objAirResult.PC_Price = 0;
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            if (objBundleFareDetails != null)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                                // For example, FN_Price 90 outbound and 110 return give a PC_Price
                                // of 200.
                                objAirResult.PC_Price += objBundleFareDetails.FN_Price;
                                // Each leg's LFID comes from the bundle's LogicalFlightID. The
                                // category, service and SSR ids are copied to every flight.
                                itemm.LFID = objBundleFareDetails.LogicalFlightID;
                                fareFamilyService fareFamilyServices = objBundleFareDetails.fareFamilyServiceList.FirstOrDefault();
                                if (fareFamilyServices != null)
                                {
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    foreach (var itemmm in itemm.FlightDetails)
                                    {
                                        itemmm.FlightClass = objBundleFareDetails.fareFamilyname;
                                        itemmm.BaggageAllowance = fareFamilyServices.BaggageText;
                                        itemmm.ServiceBundleCode = objBundleFareDetails.fareFamilyFullName;
                                        // The category, service and SSR ids come from the bundle,
                                        // not from the service, so every flight of the leg carries
                                        // the same three values.
                                        itemmm.SalamAir_CategoryID = objBundleFareDetails.CatagoryID;
                                        itemmm.SalamAir_ServiceID = objBundleFareDetails.ServiceID;
                                        itemmm.SalamAir_SSRCode = objBundleFareDetails.SSRCode;
                                    }
                                }
                                var priceinfoArray = objBundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var priceInfo = priceinfoArray[i];
                                    PriceInfo priceinfo = priceinfoList.FirstOrDefault(x => x.PassengerTypeCode == priceInfo.PassengerTypeCode && x.PaxType == priceInfo.PaxType);
                                    if (priceinfo == null)
                                    {
                                        priceinfoList.Add(new PriceInfo(priceInfo));
                                    }
                                    else
                                    {
                                        // As in the earlier branch with the same pattern, only
                                        // EquivPrice, TaxFee and TotalPrice accumulate. NetPrice
                                        // and Currency stay as on the first leg.
                                        priceinfo.EquivPrice += priceInfo.EquivPrice;
                                        priceinfo.TaxFee += priceInfo.TaxFee;
                                        priceinfo.TotalPrice += priceInfo.TotalPrice;
                                    }
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.SQNDC.ToString())
                    {
                        objAirResult.BaggageDetails = string.Empty;
                        // SQNDC_Price starts at zero and is summed below from each leg's
                        // IsLbckHand bundle.
                        objAirResult.SQNDC_Price = 0;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            // The first bundle of a leg supplies family name and baggage, while
                            // the price adds the leg's bundle marked IsLbckHand. Each leg needs
                            // both, or the code throws.
                            BundleFareDetails objBundleFareDetailsLbckHand = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey && x.IsLbckHand);
                            if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                            {
                                objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                            }
                            foreach (var flight in itemm.FlightDetails)
                            {
                                // Baggage is cleared and then refilled from the first bundle's
                                // adult rows by FareSearchReferenceCode, so a flight with no
                                // matching row ends up empty.
                                flight.BaggageAllowance = string.Empty;
                                if (objBundleFareDetails.BaggageDetails.Any(x => x.passengerType.ToUpper() == "ADULT" && x.segmentkey == flight.FareSearchReferenceCode))
                                {
                                    string flightBaggageAllowance = objBundleFareDetails.BaggageDetails.FirstOrDefault(x => x.passengerType.ToUpper() == "ADULT" && x.segmentkey == flight.FareSearchReferenceCode).flightbagallowance;
                                    flight.BaggageAllowance = flightBaggageAllowance;
                                }
                            }
                            // SQNDC_Price is reset above and rebuilt as the sum of the selected
                            // bundles' FN_Price across legs.
                            objAirResult.SQNDC_Price += objBundleFareDetailsLbckHand.FN_Price;
                        }
                        // This takes the first IsLbckHand bundle in the whole list, whichever leg
                        // it belongs to. With two legs, PriceInfo therefore comes from one leg
                        // only, while SQNDC_Price above sums both.
                        BundleFareDetails objBundleFareDetail = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                        objAirResult.PriceInfo = objBundleFareDetail.PriceInfo;
                        objAirResult.EquivPrice = objBundleFareDetail.PriceInfo.Select(a => a.EquivPrice).FirstOrDefault();
                        objAirResult.TaxFee = objBundleFareDetail.PriceInfo.Select(a => a.TaxFee).FirstOrDefault();
                    }
                    else if (objAirResult.Supplier == En_Provider.Amadeus.ToString() && objAirResult.Amadeus_PriceType == "N")
                    {
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // A leg without a bundle throws only while FareFamilyname is still
                            // empty. Once the name is set, later legs' bundles are not read.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            // For Amadeus price type "N", only the family name comes from the
                            // legs. All pricing comes from the single selected bundle below.
                            if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                            {
                                objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                            }
                        }
                        BundleFareDetails objBundleFareDetail = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                        objAirResult.PriceInfo = objBundleFareDetail.PriceInfo;
                        objAirResult.EquivPrice = objBundleFareDetail.PriceInfo.Select(a => a.EquivPrice).FirstOrDefault();
                        objAirResult.TaxFee = objBundleFareDetail.PriceInfo.Select(a => a.TaxFee).FirstOrDefault();
                    }
                    else if (objAirResult.Supplier == En_Provider.GoAir.ToString())
                    {
                        // FN_Price starts at zero and sums each leg's IsLbckHand bundle. A leg
                        // without a selected bundle throws when its FN_Price is read.
                        objAirResult.FN_Price = 0;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                            // The price comes from the leg's selected bundle. Family, remark,
                            // refund and flight codes come from the first bundle of the leg.
                            BundleFareDetails objBundleFareDetailsLbckHand = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey && x.IsLbckHand);
                            if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                            {
                                objAirResult.FareFamilyname = objBundleFareDetails.fareFamilyname;
                            }
                            objAirResult.FN_Price += objBundleFareDetailsLbckHand.FN_Price;
                            // The service bundle code and AirlineRemark come from the leg's first
                            // bundle, so the last leg processed decides both.
                            objAirResult.FN_ServiceBundleCode = objBundleFareDetails.fareFamilyname;
                            objAirResult.AirlineRemark = objBundleFareDetails.OfferRemark;
                            // Every service is walked, and each non-null one overwrites
                            // BaggageDetails, so the last service of the last leg decides it.
                            foreach (fareFamilyService fareFamilyServices in objBundleFareDetails.fareFamilyServiceList)
                            {
                                if (fareFamilyServices != null)
                                {
                                    objAirResult.BaggageDetails = fareFamilyServices.BaggageText;
                                    if (!string.IsNullOrEmpty(fareFamilyServices.RefundText))
                                    {
                                        objAirResult.Is_Refundable = true;
                                        objAirResult.RefundRules = fareFamilyServices.RefundText;
                                    }
                                    // RBD_Segment_Key lists "flightNo+code" pairs joined by '-',
                                    // where the number is the 1-based position of the flight
                                    // within the leg. For example, "1+Y-2+B" gives Y to the first
                                    // flight and B to the second.
                                    string[] flightKeys = objBundleFareDetails.RBD_Segment_Key.Split('-');
                                    // flightIndex restarts at 1 for every service in the list.
                                    // Each service therefore applies its codes to the leg's
                                    // flights from the first one.
                                    int flightIndex = 1;
                                    // Baggage text lists one "DEP->ARR: allowance" part per
                                    // flight, separated by " || ". For example, "DXB->KHI: 20kg ||
                                    // KHI->LHE: 15kg".
                                    string[] baggageParts = fareFamilyServices.BaggageText?.Split(new string[] { " || " }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var itemmm in itemm.FlightDetails)
                                    {
                                        // FlightClass gets the full family name, while
                                        // ServiceBundleCode gets the short one.
                                        itemmm.FlightClass = objBundleFareDetails.fareFamilyFullName;
                                        itemmm.ServiceBundleCode = objBundleFareDetails.fareFamilyname;                                            
                                        foreach (var key in flightKeys)
                                        {
                                            var keyParts = key.Split('+');
                                            // A key without exactly one '+' is skipped. The break
                                            // keeps the first key for this position, so "1+Y-1+B"
                                            // gives Y.
                                            if (keyParts.Length == 2 && keyParts[0] == flightIndex.ToString())
                                            {
                                                itemmm.ResBookDesigCode = keyParts[1];
                                                break;
                                            }
                                        }                                            
                                        if (baggageParts != null)
                                        {
                                            foreach (var baggagePart in baggageParts)
                                            {
                                                // A part without a colon is skipped, and that
                                                // flight's baggage stays as it was.
                                                var baggageSplit = baggagePart.Split(new char[] { ':' }, StringSplitOptions.None);
                                                if (baggageSplit.Length >= 2)
                                                {
                                                    string routeSegment = baggageSplit[0].Trim();
                                                    // The allowance is everything after the first colon,
                                                    // so later colons stay in the text.
                                                    string baggageAllowance = baggagePart.Substring(baggagePart.IndexOf(':') + 1).Trim();                                                        
                                                    // A route must split into exactly two codes on "->".
                                                    // A route such as "DXB->KHI->LHE" has three parts
                                                    // and is skipped.
                                                    string[] routeComponents = routeSegment.Split(new string[] { "->" }, StringSplitOptions.None);
                                                    if (routeComponents.Length == 2)
                                                    {
                                                        string departureCode = routeComponents[0].Trim();
                                                        string arrivalCode = routeComponents[1].Trim();
                                                        // Allowances match a flight by its departure and
                                                        // arrival codes, not by position. A route that is
                                                        // missing leaves that flight's baggage unchanged.
                                                        if (itemmm.DepartureLocation == departureCode && itemmm.ArrivalLocation == arrivalCode)
                                                        {
                                                            itemmm.BaggageAllowance = baggageAllowance;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }                                            
                                        // The counter advances once per flight, whether or not a
                                        // code or an allowance was found for it.
                                        flightIndex++;
                                    }
                                }
                            }
                        }
                        // PriceInfo, EquivPrice and TaxFee come from the first IsLbckHand bundle
                        // of the whole list, while FN_Price above sums each leg's selected bundle.
                        BundleFareDetails objBundleFareDetail = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).FirstOrDefault();
                        objAirResult.PriceInfo = objBundleFareDetail.PriceInfo;
                        objAirResult.EquivPrice = objBundleFareDetail.PriceInfo.Select(a => a.EquivPrice).FirstOrDefault();
                        objAirResult.TaxFee = objBundleFareDetail.PriceInfo.Select(a => a.TaxFee).FirstOrDefault();
                    }
                    else if (objAirResult.Supplier == En_Provider.AkasaAir.ToString())
                    {
                        List<PriceInfo> priceinfoList = new List<PriceInfo>();
                        // These totals and AkasaAir_Price are reset and then change only on a
                        // merge, as in the other reset-and-merge branches.
                        objAirResult.AkasaAir_Price = 0;
                        objAirResult.EquivPrice = 0;
                        objAirResult.TaxFee = 0;
                        objAirResult.TotalPrice = 0;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                // The availability key is read from the bundle's OfferID. Both leg
                                // keys are overwritten by each bundle of the leg, so the last one
                                // remains.
                                itemm.AkasaAir_FareAvailabilityKey = bundleFareDetails.OfferID;
                                itemm.AkasaAir_BundleCode = bundleFareDetails.AkasaAir_BundleCode;
                                var priceinfoArray = bundleFareDetails.PriceInfo;
                                for (int i = 0; i < priceinfoArray.Length; i++)
                                {
                                    var bundlePriceInfo = priceinfoArray[i];
                                    if (priceinfoList.Any(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType))
                                    {
                                        PriceInfo priceinfo = priceinfoList.First(x => x.PassengerTypeCode == bundlePriceInfo.PassengerTypeCode && x.PaxType == bundlePriceInfo.PaxType);
                                        priceinfo.EquivPrice += bundlePriceInfo.EquivPrice;
                                        priceinfo.TaxFee += bundlePriceInfo.TaxFee;
                                        priceinfo.TotalPrice += bundlePriceInfo.TotalPrice;
                                        priceinfo.NetPrice += bundlePriceInfo.NetPrice;
                                        priceinfo.Currency = bundlePriceInfo.Currency;
                                        objAirResult.EquivPrice = priceinfo.EquivPrice;
                                        objAirResult.TaxFee = priceinfo.TaxFee;
                                        objAirResult.TotalPrice = priceinfo.TotalPrice;
                                        objAirResult.AkasaAir_Price = priceinfo.NetPrice;
                                        objAirResult.Currency = priceinfo.Currency;
                                    }
                                    else
                                    {
                                        priceinfoList.Add(new PriceInfo(bundlePriceInfo));
                                    }
                                }
                                // Every flight of the leg gets the family name after this bundle's
                                // prices are merged.
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    flight.FlightClass = bundleFareDetails.fareFamilyname;
                                }
                            }
                        }
                        objAirResult.PriceInfo = priceinfoList.ToArray();
                    }
                    else if (objAirResult.Supplier == En_Provider.CloudFares.ToString())
                    {
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // Only the leg's bundle marked IsLbckHand is used. With several legs,
                            // the last leg's price and family name end up on the result.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey && x.IsLbckHand);
                            // A leg without a bundle marked IsLbckHand gives null here, and
                            // reading CloudFares_Price throws.
                            objAirResult.CloudFares_Price = objBundleFareDetails.CloudFares_Price;
                            objAirResult.CloudFares_fareFamilyname = objBundleFareDetails.fareFamilyname;
                            // The service list is only checked for null and is not read. A null
                            // list leaves the leg's flights unchanged, while the price and family
                            // name above still apply.
                            if (objBundleFareDetails.fareFamilyServiceList != null)
                            {
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    flight.FlightClass = objBundleFareDetails.fareFamilyFullName;
                                    flight.ServiceBundleCode = objBundleFareDetails.fareFamilyname;
                                    flight.CloudFares_fareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.CloudFaresNDC.ToString())
                    {
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            // The per-leg handling matches the branch above, so the last leg's
                            // selected bundle sets the result price and family name.
                            BundleFareDetails objBundleFareDetails = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == SegmentKey && x.IsLbckHand);
                            objAirResult.CloudFares_Price = objBundleFareDetails.CloudFares_Price;
                            objAirResult.CloudFares_fareFamilyname = objBundleFareDetails.fareFamilyname;
                            if (objBundleFareDetails.fareFamilyServiceList != null)
                            {
                                foreach (var flight in itemm.FlightDetails)
                                {
                                    flight.FlightClass = objBundleFareDetails.fareFamilyFullName;
                                    flight.ServiceBundleCode = objBundleFareDetails.fareFamilyname;
                                    flight.CloudFares_fareFamilyname = objBundleFareDetails.fareFamilyname;
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.Sabre.ToString())
                    {
                        // Every bundle still marked IsLbckHand contributes its family name. The
                        // price fields come from the first of them.
                        List<BundleFareDetails> lstLbckHandBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand)?.ToList();
                        // The names follow the list order of the selected bundles, so the joined
                        // family name lists them in that order.
                        string fareFamilyNames = string.Join("-", lstLbckHandBundleFareDetails.Select(x => x.fareFamilyname).ToList());
                        if (lstLbckHandBundleFareDetails != null && lstLbckHandBundleFareDetails.Count() > 0)
                        {
                            // Repeated names are collapsed in order of first appearance. For
                            // example, "Light-Light-Flex" becomes "Light-Flex".
                            objAirResult.FareFamilyname = string.Join("-", fareFamilyNames.Split('-').Distinct());
                            // All seven price fields come from the first selected bundle. This is
                            // the same set that the explicit fare-family choice at the top copies.
                            objAirResult.PriceInfo = lstLbckHandBundleFareDetails[0].PriceInfo;
                            objAirResult.NetPrice = lstLbckHandBundleFareDetails[0].NetPrice;
                            objAirResult.ServiceFee = lstLbckHandBundleFareDetails[0].ServiceFee;
                            objAirResult.ParentSubagencyServiceFee = lstLbckHandBundleFareDetails[0].SubagencyNetServiceFee;
                            objAirResult.NetDiscount = lstLbckHandBundleFareDetails[0].NetDiscount;
                            objAirResult.CouponAmount = lstLbckHandBundleFareDetails[0].CouponAmount;
                            objAirResult.AvgPrice = lstLbckHandBundleFareDetails[0].AvgPrice;
                            if (objAirResult.TP_ProviderCode == "ACH")
                            {
                                foreach (var itemm in objAirResult.AirResultFromTo)
                                {
                                    string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                                    // This takes the first bundle listed for the leg, not the
                                    // IsLbckHand one. The service lookup therefore uses that
                                    // bundle's services even when another bundle of the leg was
                                    // selected.
                                    BundleFareDetails query = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).FirstOrDefault();
                                    foreach (var flights in itemm.FlightDetails)
                                    {
                                        // The service is matched case-insensitively on the
                                        // flight's current FlightClass, the same way as the ACH
                                        // handling above. A class with no match throws on the next
                                        // line.
                                        fareFamilyService fareFamilyService = query.fareFamilyServiceList.FirstOrDefault(x => x.SQNDC_FareFamilyname.ToLower() == flights.FlightClass.ToLower());
                                        flights.ResBookDesigCode = fareFamilyService.RBD_Code;
                                        flights.TP_HostToken = fareFamilyService.DESCid;
                                        flights.FlightClass = fareFamilyService.SQNDC_FareFamilyname;
                                        flights.TP_SegmentKey = fareFamilyService.TP_SegmentKey;
                                        flights.FareBasisCode = fareFamilyService.FareBasisCode;
                                    }
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.Pegasus.ToString())
                    {
                        // No prices are recalculated. The result takes the offer ids and family
                        // name of the last bundle processed.
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                objAirResult.OfferID = bundleFareDetails.OfferID;
                                objAirResult.OfferItemID = bundleFareDetails.OfferItemID;
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    flights.FlightClass = bundleFareDetails.fareFamilyname;
                                    // Every flight gets the first service's RBD. A bundle without
                                    // services throws here.
                                    flights.ResBookDesigCode = bundleFareDetails.fareFamilyServiceList[0].Emirates_RBD;
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.Verteil.ToString())
                    {
                        objAirResult.BaggageDetails = string.Empty;
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            foreach (var bundleFareDetails in lstBundleFareDetails)
                            {
                                if (string.IsNullOrEmpty(objAirResult.FareFamilyname))
                                {
                                    objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                }
                                // Price comes from the first bundle of each leg, so the last leg
                                // processed sets the result's PriceInfo.
                                objAirResult.PriceInfo = lstBundleFareDetails[0].PriceInfo;
                                // These fields are overwritten by each bundle, so the last bundle
                                // processed supplies them. The fare group key is read from
                                // AllowSolinRef, the offer refs from ResponseID and the shopping
                                // response id from GTRSystem_tracking_id.
                                objAirResult.Verteil_FareGroup_ListKey = bundleFareDetails.AllowSolinRef;
                                objAirResult.Verteil_OfferID = bundleFareDetails.OfferID;
                                objAirResult.AirlineOffer_refs = bundleFareDetails.ResponseID;
                                objAirResult.Verteil_PriceMetadata = bundleFareDetails.Verteill_PriceMetadata;
                                objAirResult.Verteil_SHOPPING_RESPONSE_ID = bundleFareDetails.GTRSystem_tracking_id;
                                objAirResult.Verteil_OwnerCode = bundleFareDetails.OwnerCode;
                                // A bundle without services throws here at index 0.
                                string checkInBagsFly = bundleFareDetails.fareFamilyServiceList[0].BaggageText;
                                foreach (var flights in itemm.FlightDetails)
                                {
                                    // Segment data is copied only from services whose
                                    // TP_SegmentKey equals the flight's. Baggage is the bundle's
                                    // first service text, appended once per match.
                                    foreach (var itemmm in bundleFareDetails.fareFamilyServiceList.Where(x => x.TP_SegmentKey == flights.TP_SegmentKey))
                                    {
                                        flights.BaggageAllowance = checkInBagsFly;
                                        objAirResult.BaggageDetails += checkInBagsFly;
                                        flights.OperatingAirlineCode = itemmm.FareFamilyAirline;
                                        flights.Verteil_SegmentKey = itemmm.TP_SegmentKey;
                                        flights.Verteil_MarketingCarrier = itemmm.MarketingCarrier;
                                        flights.Verteil_OperatingCarrier = itemmm.OparatingCarrier;
                                        flights.Verteil_ClassOfService_ref = itemmm.Rule_TP_FareInfoRef;
                                        flights.Verteil_ClassOfService_code = itemmm.Rule_TP_FareRuleKey;
                                        flights.FareBasisCode = itemmm.FareBasisCode;
                                    }
                                }
                            }
                        }
                    }
                    else if (objAirResult.Supplier == En_Provider.PKFares.ToString())
                    {
                        // Prices and baggage are not changed in this branch. Only the family name,
                        // the solution id, the tag and the flight classes are set.
                        foreach (var itemm in objAirResult.AirResultFromTo)
                        {
                            string SegmentKey = $"{itemm.DepartureLocation}-{itemm.ArrivalLocation}{itemm.AirFromToCount}";
                            List<BundleFareDetails> lstBundleFareDetails = objAirResult.BundleFareDetailsList.Where(x => x.SegmentKey == SegmentKey).ToList();
                            if (lstBundleFareDetails != null)
                            {
                                foreach (var bundleFareDetails in lstBundleFareDetails)
                                {
                                    // Solution id and tag come from the last bundle processed.
                                    // Every flight of each leg gets that bundle's family as
                                    // FlightClass.
                                    objAirResult.FareFamilyname = bundleFareDetails.fareFamilyname;
                                    // The solution id is read from the bundle's AA_BundleIDRT.
                                    objAirResult.PKFares_solutionId = bundleFareDetails.AA_BundleIDRT;
                                    objAirResult.PKFares_Tag = bundleFareDetails.PKFares_Tag;
                                    foreach (var flight in itemm.FlightDetails)
                                    {
                                        flight.FlightClass = bundleFareDetails.fareFamilyname;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is saved once here, before any fare quote, so the chosen bundle survives
            // even if the steps below fail.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
            // An empty config value becomes "" here and "0" in the settings below. A non-numeric
            // value for B2B_MultiWallet_IsActive throws before the try block, so the catch-side
            // cleanup does not run.
            string multiWalletSupplier = string.IsNullOrEmpty(ObbeMex.Shared.Value("OBVATO_MultiWalletSupplier")) ? "" : ObbeMex.Shared.Value("OBVATO_MultiWalletSupplier");
            // Multi-wallet counts as active only for the exact value 1. Any other number leaves
            // both balance checks below off.
            int Multiwallet_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_MultiWallet_IsActive")) ? "0" : ObbeMex.Shared.Value("B2B_MultiWallet_IsActive"));
            // This general balance check runs for every supplier and before the try block, whether
            // or not the result will be fare-quoted.
            if (Multiwallet_IsActive == 1)
            {
                // This balance check runs outside the try block, so any failure from it reaches
                // the caller without clearing IsBestWorkAway.
                VALDEDOR.MultiWallet.MultiWalletBL.BalanceCheckWalletMaster(En_STP_Module.B2B.ToString());
            }
            // Everything from here on is inside the try. A failure in the fare quote, conversion,
            // fees or agent adjustment is logged and rethrown by the catch.
            try
            {
                int isGDSSupplier = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TBO_GDSEnable")) ? "0" : ObbeMex.Shared.Value("TBO_GDSEnable"));

                if (objAirResult.Supplier == En_Provider.Spyder.ToString())
                {
                    // Spyder results are always fare-quoted, whatever the caller passed for
                    // IsCallWS.
                    IsCallWS = true;
                }
                // Fz_IsV3 and Pegasus_V21_3_IsActive count as on only when they equal the string
                // "1". An unset value reads as "0".
                string isV3 = string.IsNullOrEmpty(ObbeMex.Shared.Value("Fz_IsV3")) ? "0" : ObbeMex.Shared.Value("Fz_IsV3");
                string Pegasus_V21_3_IsActive = string.IsNullOrEmpty(ObbeMex.Shared.Value("Pegasus_V21_3_IsActive")) ? "0" : ObbeMex.Shared.Value("Pegasus_V21_3_IsActive");
                // With IsCallWS false, the result is only saved to the session. There is no fare
                // quote, conversion or fee step.
                if (IsCallWS == true)
                {
                    // Only suppliers in this list go through fare quote and repricing; any other
                    // supplier is saved as it is. FlyDubai also appears without the isV3
                    // condition, so the flag changes only the later isFlyDubaiV3 handling, not
                    // entry here.
                    if (objAirResult.Supplier == En_Provider.TBO.ToString() || objAirResult.Supplier == En_Provider.MAN.ToString()
                        || objAirResult.Supplier == En_Provider.Amadeus.ToString() || objAirResult.Supplier == En_Provider.Spring.ToString()
                        || objAirResult.Supplier == En_Provider.TravelFusion.ToString() || objAirResult.Supplier == En_Provider.SalamAir.ToString()
                        || objAirResult.Supplier == En_Provider.Flyone.ToString() || objAirResult.Supplier == En_Provider.OneApi.ToString()
                        || objAirResult.Supplier == En_Provider.Akasa.ToString() || objAirResult.Supplier == En_Provider.AirArabiaKNR.ToString()
                        || objAirResult.Supplier == En_Provider.IndigoKNR.ToString() || objAirResult.Supplier == En_Provider.KNR.ToString()
                        || objAirResult.Supplier == En_Provider.AirKlikTunisair.ToString() || objAirResult.Supplier == En_Provider.TunisAir.ToString()
                        || objAirResult.Supplier == En_Provider.TunisAirKNR.ToString() || objAirResult.Supplier == En_Provider.Spyder.ToString()
                        || objAirResult.Supplier == En_Provider.FlyaDeal.ToString() || objAirResult.Supplier == En_Provider.AirMandalay.ToString()
                        || objAirResult.Supplier == En_Provider.AirSial.ToString() || (objAirResult.Supplier == En_Provider.FlyDubai.ToString() && isV3 == "1")
                        || objAirResult.Supplier == En_Provider.FlyExpress.ToString() || objAirResult.Supplier == En_Provider.AirAsia.ToString()
                        || objAirResult.Supplier == En_Provider.BraveVo.ToString() || objAirResult.Supplier == En_Provider.Jazeera.ToString()
                        || objAirResult.Supplier == En_Provider.AirArabia.ToString() || objAirResult.Supplier == En_Provider.Indigo.ToString()
                        || objAirResult.Supplier == En_Provider.Airjamhariya.ToString() || objAirResult.Supplier == En_Provider.Nokair.ToString()
                        || objAirResult.Supplier == En_Provider.Passur.ToString() || objAirResult.Supplier == En_Provider.Spicejet.ToString()
                        || objAirResult.Supplier == En_Provider.AirIndiaX.ToString() || objAirResult.Supplier == En_Provider.Alisarda.ToString()
                        || objAirResult.Supplier == En_Provider.PCFares.ToString() || objAirResult.Supplier == En_Provider.OmanAir.ToString()
                        || objAirResult.Supplier == En_Provider.AkasaAir.ToString() || objAirResult.Supplier == En_Provider.BookingJini.ToString()
                        || objAirResult.Supplier == En_Provider.BulgariaAir.ToString() || objAirResult.Supplier == En_Provider.Indigo.ToString()
                        || objAirResult.Supplier == En_Provider.AirIQ.ToString() || objAirResult.Supplier == En_Provider.Cleartrip.ToString()
                        || objAirResult.Supplier == En_Provider.Yatra.ToString() || objAirResult.Supplier == En_Provider.AeroVista.ToString()
                        || objAirResult.Supplier == En_Provider.FlyJinnah.ToString() || objAirResult.Supplier == En_Provider.RubyFares.ToString()
                        || objAirResult.Supplier == En_Provider.RBP.ToString() || objAirResult.Supplier == En_Provider.Flynas.ToString()
                        || objAirResult.Supplier == En_Provider.FlyErbil.ToString() || objAirResult.Supplier == En_Provider.PKFares.ToString()
                        || objAirResult.Supplier == En_Provider.FlyGas.ToString() || objAirResult.Supplier == En_Provider.IraqiAirways.ToString()
                        || objAirResult.Supplier == En_Provider.Flybaghdad.ToString() || objAirResult.Supplier == En_Provider.URAirlines.ToString()
                        || objAirResult.Supplier == En_Provider.OmanAir.ToString() || objAirResult.Supplier == En_Provider.Verteil.ToString()
                        || objAirResult.Supplier == En_Provider.AkbarTravels.ToString() || objAirResult.Supplier == En_Provider.CloudFaresNDC.ToString()
                        || objAirResult.Supplier == En_Provider.SQNDC.ToString() || objAirResult.Supplier == En_Provider.GoAir.ToString()
                        || objAirResult.Supplier == En_Provider.FlyDubai.ToString() || objAirResult.Supplier == En_Provider.FlySpice.ToString()
                        || objAirResult.Supplier == En_Provider.Travelpack.ToString() || objAirResult.Supplier == En_Provider.GTRSystem.ToString()
                        || objAirResult.Supplier == En_Provider.CloudFares.ToString() || objAirResult.Supplier == En_Provider.Cockpit.ToString()
                        || objAirResult.Supplier == En_Provider.Bookingagora.ToString() || objAirResult.Supplier == En_Provider.AirIndiaX.ToString()
                        || objAirResult.Supplier == En_Provider.FlyDubaiNDC.ToString() || objAirResult.Supplier == En_Provider.Kiwi.ToString()
                        || (objAirResult.Supplier == En_Provider.Pegasus.ToString() && Pegasus_V21_3_IsActive == "1"))
                    {
                        // PreviousPrice records the price the agent saw before the fare quote, so
                        // it can be compared with the quoted price later.
                        decimal PreviousPrice = 0;
                        // The bundle path needs at least one bundle still marked IsLbckHand.
                        // Otherwise the PriceInfo path below is used, even for a bundle fare.
                        if (ZentaVik.CommonFunctions.IsBundelFare(objAirResult) && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0
                            && objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).Any())
                        {
                            // ToList takes the selected bundles once, so the sum covers exactly
                            // the bundles marked at this point.
                            foreach (var bundleFareDetails in objAirResult.BundleFareDetailsList.Where(x => x.IsLbckHand).ToList())
                            {
                                foreach (var item in bundleFareDetails.PriceInfo)
                                {
                                    // For bundle fares the pre-quote price is summed over every
                                    // bundle still marked IsLbckHand, with infants included. For
                                    // example, two selected bundles, each with 2 adults at 100,
                                    // give 400.
                                    PreviousPrice += (item.TotalPrice * item.PaxQty);
                                }
                            }
                        }
                        else
                        {
                            // For non-bundle fares infants are left out of the pre-quote total.
                            // Each remaining pax type adds TotalPrice × PaxQty, so 2 adults at 150
                            // plus 1 child at 100 gives 400.
                            foreach (var item in objAirResult.PriceInfo.Where(x => x.PaxType != "INF"))
                            {
                                PreviousPrice += (item.TotalPrice * item.PaxQty);
                            }
                        }
                        // This is stored as a plain decimal string under the literal key
                        // "PreviousPrice". It is overwritten below when a wallet is present.
                        STPSessionHelper.HttpContextHelper.Current.Session.SetString("PreviousPrice", PreviousPrice.ToString());

                        // The IndiGo wallet balance check runs only when multi-wallet is active
                        // and this supplier name is one of the comma-separated entries in
                        // OBVATO_MultiWalletSupplier. That list uses exact matches.
                        if (objAirResult.Supplier == En_Provider.Indigo.ToString() && Multiwallet_IsActive == 1 && multiWalletSupplier.Split(",").Any(x => x == objAirResult.Supplier))
                        {
                            // This second balance check is limited to one supplier named in the
                            // configured list. A failure here is caught, logged and rethrown.
                            VALDEDOR.MultiWallet.MultiWalletBL.BalanceCheckWalletMaster(En_STP_Module.B2B.ToString());
                        }

                        // GST-related agency and corporate records are cached only for these four
                        // suppliers, and only when B2B_Enable_GSTDetails is 1.
                        if (((objAirResult.Supplier == En_Provider.Indigo.ToString()) || (objAirResult.Supplier == En_Provider.FlySpice.ToString())
                            || (objAirResult.Supplier == En_Provider.AirIndiaX.ToString()) || (objAirResult.Supplier == En_Provider.AkasaAir.ToString()))
                            && (Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_Enable_GSTDetails")) ? "0" : ObbeMex.Shared.Value("B2B_Enable_GSTDetails")) == 1))
                        {
                            int BalanceAgencyId = 0;
                            int CorporateId = 0;
                            // A missing session value leaves the id at 0, and that skips the
                            // lookup below. A non-numeric value makes Convert.ToInt32 throw.
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.BalanceAgencyId.ToString()) != null)
                            {
                                BalanceAgencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.BalanceAgencyId.ToString()));
                            }
                            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                            {
                                CorporateId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                            }
                            if (BalanceAgencyId > 0)
                            {
                                // The sub-agency view and the corporate records are cached as JSON
                                // in the session. A failed lookup is caught below like any other
                                // failure.
                                MELTAFEN.Models.vw_SubAgency vw_SubAgencyCached = VALDEDOR.Users.SubAgencyBL.FetchByIdFromView(BalanceAgencyId);
                                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.vw_SubAgencyCached.ToString(), vw_SubAgencyCached);
                            }
                            if (CorporateId > 0)
                            {
                                MELTAFEN.Models.vw_Corporate vw_CorporateCached = VALDEDOR.Users.CorporateBL.FetchCorporateListAutocompleteById(CorporateId);
                                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.vw_CorporateCached.ToString(), vw_CorporateCached);
                                // GetGLAccountNo returns a Corporate record, which is stored under
                                // the vw_CorporateAccountCached key.
                                MELTAFEN.Models.Corporate Corporate = VALDEDOR.Users.CorporateBL.GetGLAccountNo(CorporateId);
                                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.vw_CorporateAccountCached.ToString(), Corporate);
                            }
                        }

                        // IsCallWS is already true on this path, so the fare quote always runs
                        // here.
                        if (IsCallWS == true)
                        {
                            // The fare quote returns the result object that all later steps work
                            // on. Anything set on the earlier instance survives only if
                            // GetFareQuote carries it over.
                            objAirResult = ObbeMex.AirServiceWS.GetFareQuote(objAirResult);
                        }

                        // The conversion and fee methods take a list, so the single result is
                        // wrapped in one. They work on the object held in the list, which is read
                        // back after the fees.
                        List<AirResult> lstAirResults = new List<AirResult>();
                        lstAirResults.Add(objAirResult);
                        // This is true only for one supplier with Fz_IsV3 on. It keeps that
                        // supplier out of the conversion below.
                        bool isFlyDubaiV3 = objAirResult.Supplier == En_Provider.FlyDubai.ToString() && isV3 == "1";
                        // An unset BackOffice_IQD_Supplier leaves suppliersAreValid false, so
                        // conversion follows the supplier rules below.
                        string suppliers = ObbeMex.Shared.Value("BackOffice_IQD_Supplier");
                        bool suppliersAreValid = false;

                        if (!string.IsNullOrEmpty(suppliers))
                        {
                            List<string> listOfsuppliersToValidate = new List<string>();
                            listOfsuppliersToValidate = suppliers.Split(',').ToList();
                            // Matching is by case-insensitive substring, so a configured entry
                            // "fly" matches any supplier name containing it. Entries are split on
                            // commas without trimming, so a leading space is part of the entry.
                            if (objAirResult != null && !string.IsNullOrEmpty(objAirResult.Supplier) && listOfsuppliersToValidate.Any(x => objAirResult.Supplier.ToUpper().Contains(x.ToUpper())))
                            {
                                // The session flag is only ever set to "true" here. Nothing in
                                // this method clears it when a later result's supplier does not
                                // match.
                                STPSessionHelper.HttpContextHelper.Current.Session.SetString(En_Session.IsBackOffice_IQD_Supplier.ToString(), "true");
                                suppliersAreValid = true;
                            }
                        }
                        // Suppliers flagged by the BackOffice IQD setting skip currency conversion
                        // entirely. Service fees are still applied to them below.
                        if (!suppliersAreValid)
                        {
                            // The first two suppliers named in this condition are never converted
                            // on this path. For the second one that holds only while its V21_3
                            // setting is off.
                            if (objAirResult.Supplier != En_Provider.TravelFusion.ToString()
                                && (objAirResult.Supplier != En_Provider.Pegasus.ToString() || Pegasus_V21_3_IsActive == "1"))
                            {
                                // Suppliers named in this second list skip currency conversion in
                                // this method entirely, and so does an Amadeus result with price
                                // type "N".
                                if (!isFlyDubaiV3 && objAirResult.Supplier != En_Provider.Spyder.ToString()
                                    && objAirResult.Supplier != En_Provider.AirSial.ToString() && objAirResult.Supplier != En_Provider.BraveVo.ToString()
                                    && objAirResult.Supplier != En_Provider.AirMandalay.ToString() && objAirResult.Supplier != En_Provider.Passur.ToString()
                                    && objAirResult.Supplier != En_Provider.Spicejet.ToString() && objAirResult.Supplier != En_Provider.PCFares.ToString()
                                    && objAirResult.Supplier != En_Provider.AkasaAir.ToString() && objAirResult.Supplier != En_Provider.BulgariaAir.ToString()
                                    && objAirResult.Supplier != En_Provider.Indigo.ToString() && objAirResult.Supplier != En_Provider.FlySpice.ToString()
                                    && !(objAirResult.Supplier == En_Provider.Amadeus.ToString() && objAirResult.Amadeus_PriceType == "N")
                                    && objAirResult.Supplier != En_Provider.GoAir.ToString())
                                {
                                    // These suppliers are converted only when the supplier marked
                                    // an infant reprice. Otherwise their prices keep the currency
                                    // the fare quote returned.
                                    if (objAirResult.Supplier != En_Provider.AirKlikTunisair.ToString() && objAirResult.Supplier != En_Provider.AirIndiaX.ToString()
                                        && objAirResult.Supplier != En_Provider.AkasaAir.ToString() && objAirResult.Supplier != En_Provider.RubyFares.ToString()
                                        && objAirResult.Supplier != En_Provider.SQNDC.ToString() && objAirResult.Supplier != En_Provider.Jazeera.ToString()
                                        && objAirResult.Supplier != En_Provider.Kiwi.ToString())
                                    {
                                        // All remaining suppliers on the fare-quote list are
                                        // converted in full, before fees are applied.
                                        SetCurrencyConvertToAirResult(lstAirResults);
                                    }
                                    else
                                    {
                                        // Both flags are checked independently. If both are set,
                                        // the infant conversion runs twice on the same list.
                                        if (objAirResult.AJ_IsINFRePrice)
                                        {
                                            // The infant-only conversion runs on the same one-item
                                            // list, so it changes objAirResult itself.
                                            SetCurrencyConvertToAirResultINF(lstAirResults);
                                        }
                                        if (objAirResult.AkasaAir_IsINFRePrice)
                                        {
                                            SetCurrencyConvertToAirResultINF(lstAirResults);
                                        }
                                    }
                                }
                            }
                        }
                        // AirMandalay domestic sectors are converted here even though the wider
                        // condition above excludes AirMandalay.
                        if (objAirResult.Supplier == En_Provider.AirMandalay.ToString() && objAirResult.Myanmar_FlightSector == "DOMESTIC")
                        {
                            // This runs whether or not the IQD check above matched, so a domestic
                            // result of this supplier can be converted here even when it was
                            // flagged.
                            SetCurrencyConvertToAirResult(lstAirResults);
                        }
                        // Service fees are applied after currency conversion, so the fee rules see
                        // converted prices.
                        VALDEDOR.Air.AirServiceRuleBL.ApplyServiceFee(lstAirResults);
                        // The result is read back from the list so objAirResult and the list entry
                        // are the same object for the steps below.
                        objAirResult = lstAirResults[0];

                        // A TBO return leg is carried as a separate AirResult. It gets its own
                        // service-fee pass, then FareAddition combines it into the main result.
                        if (objAirResult.Supplier == En_Provider.TBO.ToString() && objAirResult.TBO_ReturnAirResult != null)
                        {
                            // The return leg is converted and fee-applied on its own one-item
                            // list, and only then is FareAddition called with the main result.
                            List<AirResult> lstReturnAirResult = new List<AirResult>();
                            lstReturnAirResult.Add(lstAirResults[0].TBO_ReturnAirResult);
                            SetCurrencyConvertToAirResult(lstReturnAirResult);
                            VALDEDOR.Air.AirServiceRuleBL.ApplyServiceFee(lstReturnAirResult);
                            ObbeMex.Air.TBO.AirGetFareQuoteWS.FareAddition(objAirResult);
                        }

                        // The adjustment runs only when the session holds an "amount" string. An
                        // empty or all-space value skips it.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString("amount") != null)
                        {
                            decimal totalfareadjust;
                            totalfareadjust = 0;
                            // With no sign and no percent, identifier stays "+", so "15" adds 15.
                            string identifier = "+";

                            // The session "amount" is an agent adjustment written as an optional
                            // sign and/or percent around a number, such as "+5", "-10%" or "15".
                            // Spaces are stripped before parsing.
                            string feestring = Convert.ToString(STPSessionHelper.HttpContextHelper.Current.Session.GetString("amount")) ?? "";
                            // Spaces are removed only from pricecount. Each branch below rebuilds
                            // feestring from it, so the parsed number never contains spaces.
                            string pricecount = Convert.ToString(STPSessionHelper.HttpContextHelper.Current.Session.GetString("amount")) ?? "";
                            pricecount = pricecount.Replace(" ", "");
                            if (pricecount != "")
                            {
                                // The combined sign-and-percent checks come before the
                                // single-character checks. Otherwise "-10%" would match the plain
                                // '-' test first. For example, "-10%" gives identifier "-%" and
                                // feestring "10", and "+5" gives identifier "+" and feestring "5".
                                if ((pricecount.IndexOf('-') >= 0) && (pricecount.IndexOf('%') >= 0))
                                {
                                    identifier = "-%";
                                    pricecount.Replace("-", "").Replace("%", "");
                                    feestring = pricecount.Replace("-", "").Replace("%", "");
                                }
                                else if ((pricecount.IndexOf('+') >= 0) && (pricecount.IndexOf('%') >= 0))
                                {
                                    identifier = "+%";
                                    pricecount.Replace("+", "").Replace("%", "");
                                    feestring = pricecount.Replace("+", "").Replace("%", "");
                                }
                                else if (pricecount.IndexOf('-') >= 0)
                                {
                                    // A value with '-' and no '%' is a fixed reduction. For
                                    // example, "-10" gives identifier "-" and amount 10.
                                    identifier = "-";
                                    pricecount.Replace("-", "");
                                    feestring = pricecount.Replace("-", "");
                                }
                                else if (pricecount.IndexOf('+') >= 0)
                                {
                                    identifier = "+";
                                    pricecount.Replace("+", "");
                                    feestring = pricecount.Replace("+", "");
                                }
                                else if (pricecount.IndexOf('%') >= 0)
                                {
                                    // A bare percent such as "5%" gives identifier "%" and amount
                                    // 5.
                                    identifier = "%";
                                    pricecount.Replace("%", "");
                                    feestring = pricecount.Replace("%", "");
                                }
                                // Convert.ToDecimal throws on anything left that is not numeric.
                                // The exception is caught below, which clears the result's
                                // IsBestWorkAway flag and rethrows.
                                totalfareadjust = Convert.ToDecimal(feestring);

                                // The fare-quoted result goes into the session before the
                                // agent-fee step. CalculateAgentFeelevel2 is given only the id,
                                // the amount and the sign, and its return value replaces
                                // objAirResult.
                                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                                // The returned object replaces objAirResult, and that object is
                                // what the wallet step, the final save and the return use.
                                objAirResult = VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeelevel2(totalfareadjust, AirResultId, identifier);
                            }
                        }

                        // A WalletMaster in the session triggers the recalculation. Without one,
                        // PreviousPrice keeps the figure stored before the fare quote.
                        if (STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.WalletMaster>(STPSessionHelper.HttpContextHelper.Current.Session, En_Session.WalletMaster.ToString()) != null)
                        {
                            PreviousPrice = 0;
                            // When a wallet is in session, PreviousPrice is recomputed after fare
                            // quote, conversion and fees. This time both infants and children are
                            // excluded, so only adult-type lines count.
                            foreach (var item in objAirResult.PriceInfo.Where(x => x.PaxType != "INF" && x.PaxType != "CHD").ToList())
                            {
                                // For example, 2 adults at 150 plus 1 child at 100 now give 300,
                                // where the earlier sum gave 400 with the same prices.
                                PreviousPrice += (item.TotalPrice * item.PaxQty);
                            }

                            // The previous value under the same literal key is overwritten, so
                            // later readers see only this adult-only figure.
                            STPSessionHelper.HttpContextHelper.Current.Session.SetString("PreviousPrice", PreviousPrice.ToString());
                        }
                    }
                }
                // This final save replaces the one above with the quoted, converted and
                // fee-adjusted result.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                // The caller gets the same object that was just saved. With IsCallWS false, it is
                // the bundle-adjusted search result.
                return objAirResult;
            }
            catch (Exception ex)
            {
                // The id goes into the log text, so a failure can be traced to one cached result.
                ZentaVik.Log.Error("Error in FetchByAirResultId AirResultId " + AirResultId, ex);
                // On failure, IsBestWorkAway is cleared on the cached search entry for this id and
                // the list is saved back. The next call for the same result then skips the
                // bundle-recalculation block, which runs only when some bundle has that flag.
                lstAirResult.Where(x => x.AirResultId == AirResultId).ToList().ForEach(x => { x.IsBestWorkAway = false; });
                // objAirResult was taken from this list, so the saved list also carries the bundle
                // changes made to that entry before the fare quote.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResultLists.ToString(), lstAirResult);
                // The caller receives a new Exception whose message CustomErrorMessage builds from
                // the current method and the caught exception. The original exception type is not
                // rethrown.
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.LOG, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""));
            }
        }
    }
}
