/*
 * Fetches the fare rules for one leg of the offer stored in the session under
 * PreFareRuleSelectedResult and stores them under AirFareRules. FetchRules and FetchRulesForList
 * first look for a supplier-wise remark for the current user. A remark becomes a lone PENALTIES
 * rule and flags the offer IsStaticFareRule. Otherwise an AirFareRulesRequest is filled from the
 * leg, the chosen flight and supplier-specific keys, often taken from the fare bundle selected for
 * that leg, and sent to AirServiceWS.GetAirFareRules. FetchActiveFareRules runs later and returns
 * titles from that session list or, for other suppliers, from active Air_FareRules rows cached per
 * supplier.
 */
using Microsoft.AspNetCore.Http;
using VALDEDOR.WebService;
using VALDEDOR.Supplier;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace VALDEDOR.Air
{
    /// <summary>
    /// Collects fare rules for a chosen offer and keeps them in the session under AirFareRules.
    /// </summary>
    public static class AirFareRulesBL
    {
        /// <summary>
        /// Returns the rule titles for the offer saved before the fare-rule lookup. Depending on
        /// the supplier and the static flag, they come from the session or from the cached database
        /// list.
        /// </summary>
        public static List<string> FetchActiveFareRules()
        {
            // The offer is read from the session, not passed in, so it must already be stored
            // under PreFareRuleSelectedResult. FetchRules reads it from there, while
            // FetchRulesForList writes it back only in some branches. Its Supplier string and
            // IsStaticFareRule flag decide which of the three title sources below is used.
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.PreFareRuleSelectedResult.ToString());
            // FetchRules and FetchRulesForList set this flag when a supplier-wise remark replaced
            // the supplier's own rules. In that case the session list holds a single PENALTIES
            // entry, and its title is returned.
            if (objAirResult.IsStaticFareRule)
            {
                // This branch has no null-conditional guard, so it expects the fetch to have
                // stored a rule list. When the flag comes from a remark, that list holds one rule
                // and the result is just the PENALTIES title.
                return SessionHelper.GetObjectFromJson<List<AirFareRule>>(En_Session.AirFareRules.ToString()).Select(x => x.RuleTitle).ToList();
            }

            // Supplier is a plain string, so each test compares it, case-sensitively, with the
            // enum member's name given by ToString. For example, a Supplier of "Amadeus" matches
            // En_Provider.Amadeus. A supplier that matches here never reaches the checks below.
            if (objAirResult.Supplier == En_Provider.AirArabiaMaldives.ToString() 
                || objAirResult.Supplier == En_Provider.GoMMT.ToString()
                || objAirResult.Supplier == En_Provider.TTBookingApi.ToString()
                || objAirResult.Supplier == En_Provider.ViaCom.ToString()
                || objAirResult.Supplier == En_Provider.Multireisen.ToString()
                || objAirResult.Supplier ==En_Provider.ARGCompanyNDC.ToString()
                || objAirResult.Supplier ==En_Provider.Amadeus.ToString()
                || objAirResult.Supplier ==En_Provider.Padding.ToString()
                || objAirResult.Supplier ==En_Provider.NDCKoream.ToString()
                || objAirResult.Supplier ==En_Provider.OmanAir.ToString()
                || objAirResult.Supplier ==En_Provider.ANINdc.ToString()
                || objAirResult.Supplier ==En_Provider.Ethiopian_AirlinesAPI.ToString()
                || objAirResult.Supplier ==En_Provider.YatraNDC_POST.ToString()
                || objAirResult.Supplier ==En_Provider.NDCTBO.ToString()
                || objAirResult.Supplier ==En_Provider.GoFirst.ToString()
                || objAirResult.Supplier ==En_Provider.Xpal.ToString()
                || objAirResult.Supplier ==En_Provider.NDCMangoApi.ToString()
                || objAirResult.Supplier ==En_Provider.ATKGDS.ToString()
                || objAirResult.Supplier ==En_Provider.RIYA_AV2_CDT.ToString()
				|| objAirResult.Supplier ==En_Provider.IndigoNDC.ToString())
            {
                // The null-conditional operators make this return null when no rule list is in the
                // session yet. They do not throw.
                return SessionHelper.GetObjectFromJson<List<AirFareRule>>(En_Session.AirFareRules.ToString())?.Select(x => x.RuleTitle)?.ToList();
            }
			// NDCTBO, GoFirst, NDCMangoApi, ATKGDS and RIYA_AV2_CDT also appear in the list above,
			// so that branch always returns first for them. FlyaDeal reaches this branch only when
			// its provider code is "ACH". Other FlyaDeal results fall through to the database
			// titles.
			if ((objAirResult.Supplier == En_Provider.FlyaDeal.ToString() && objAirResult.TP_ProviderCode == "ACH")
				||objAirResult.Supplier ==En_Provider.FlyaDealLCC.ToString() 
                ||objAirResult.Supplier ==En_Provider.OneWay.ToString() 
				||objAirResult.Supplier ==En_Provider.FlyDubai.ToString() 
				||objAirResult.Supplier ==En_Provider.GMT_Booking.ToString() 
				||objAirResult.Supplier ==En_Provider.CloudFare.ToString() 
				||objAirResult.Supplier ==En_Provider.NDCTBO.ToString() 
				||objAirResult.Supplier ==En_Provider.GoFirst.ToString() 
				||objAirResult.Supplier ==En_Provider.NDCMangoApi.ToString() 
				||objAirResult.Supplier ==En_Provider.ATKGDS.ToString() 
				||objAirResult.Supplier ==En_Provider.CloudFareExpert.ToString() 
				|| objAirResult.Supplier == En_Provider.RIYA_AV2_CDT.ToString())
			{
				// These suppliers also read their titles from the session list stored by the
				// fetch, but without the null guard of the branch above.
				return SessionHelper.GetObjectFromJson<List<AirFareRule>>(En_Session.AirFareRules.ToString()).Select(x => x.RuleTitle).ToList();
			}
			// Suppliers not listed above get their titles from the Air_FareRules table instead of
			// from the session.
			using (STPEntities objSTPEntities = new STPEntities())
			{

				// The supplier name forms both the cache key suffix and the table filter. For a
				// Supplier of "Abc", the key is "FareRules_Abc", since ToString on an enum member
				// gives its name, and only active rows whose Service_Provider is "Abc" are loaded
				// into it.
				string providerName = objAirResult.Supplier;
				// FetchActive FareRules
				if (CacheManager.CacheFactory.Instance.StaticCache.Get(En_CacheKEY.FareRules.ToString() + "_" + providerName) == null)
				{
					// Only active rows for the current supplier are read, and only when the cache
					// entry is empty.
					CacheManager.CacheFactory.Instance.StaticCache.Add(En_CacheKEY.FareRules.ToString() + "_" + providerName, objSTPEntities.Air_FareRules.Where(c => c.IsActive == true && c.Service_Provider == providerName).Select(s => s.RuleTitle).ToList());
				}
				// The titles are stored under a cache key that includes the supplier, so each
				// supplier gets its own list until that cache entry is removed.
				return (List<string>)CacheManager.CacheFactory.Instance.StaticCache.Get(En_CacheKEY.FareRules.ToString() + "_" + providerName);
			}
		}

        /// <summary>
        /// Builds a supplier-specific fare rule request for one leg (AirResultFromToIndex) and,
        /// optionally, one flight (FlightIndex), then saves the resulting rules to the session.
        /// RQType changes behaviour only for AirArabiaMaldives.
        /// </summary>
        public static void FetchRules(int AirResultFromToIndex, string FlightIndex, string RQType)
        {
            // The offer starts as an empty object and is replaced inside the try block, so any
            // error while reading it is logged and rethrown like every other error in the method.
            AirResult objAirResult = new AirResult();
            try
            {
                using (STPEntities objSTPEntities = new STPEntities())
                {
                    // Every step below reads this offer. The branches that change it write it back
                    // to this same session key, which FetchActiveFareRules reads later.
                    objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.PreFareRuleSelectedResult.ToString());
                    // The search criteria supply the flight type for the round-trip check and the
                    // ResellFlightSearchId used for Manual offers.
                    AirSearch ObjAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                    // Both ids stay 0 unless the lookups below return a value. They are used only
                    // for the remark lookup.
                    int _intSupplierID = 0;
                    int _intUserID = 0;
                    // The list stays empty unless a remark, a Manual record or the supplier call
                    // fills it. It is saved to the session at the end whatever it holds.
                    List<AirFareRule> lstFareRules = new List<AirFareRule>();
                    // Manual results look up the supplier under the Corporate group. Every other
                    // supplier is looked up by name alone.
                    if (objAirResult.Supplier != "Manual")
                        _intSupplierID = SupplierBL.FetchBySupplierName(objAirResult.Supplier, "", false);
                    else
                        _intSupplierID = SupplierBL.FetchBySupplierName(objAirResult.Supplier, En_GroupType.Corporate.ToString(), true);
                    // The user id is read from the session. Convert.ToInt32 turns a missing (null)
                    // value into 0.
                    _intUserID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.STP_UserID.ToString()));

                    // The remark is looked up by supplier id, user id and the Air remark type. A
                    // non-null result means the supplier is not called during this fetch.
                    MELTAFEN.Models.SupplierWiseRemark objStat = SupplierBL.SupplierWiseRemarkDescription(_intSupplierID, _intUserID, En_SupplierWiceRemark.Air.ToString(), true);
                    if (objStat != null)
                    {
                        AirFareRule penStat = new AirFareRule();
                        // The title is the fixed text PENALTIES, and the remark's description
                        // becomes the rule text, so callers see exactly one rule.
                        penStat.RuleTitle = "PENALTIES";
                        penStat.Description = objStat.Description;
                        // This flag is saved back to the session so FetchActiveFareRules later
                        // returns the session titles instead of the cached database ones.
                        objAirResult.IsStaticFareRule = true;
                        // Saving the flagged offer at once lets FetchActiveFareRules see the flag,
                        // even though the supplier is never called.
                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                        // With one rule in the list, the count check below is false and the whole
                        // supplier block is skipped.
                        lstFareRules.Add(penStat);
                    }
                    // The supplier is queried only when no supplier-wise remark was found. A
                    // remark alone becomes the whole rule list.
                    if (lstFareRules.Count() == 0)
                    {
                        // The origin and destination of the requested leg are kept as strings for
                        // the round-trip match below and for the Sabre and LCC filter after the
                        // supplier call. AirResultFromToIndex must be a valid index into
                        // AirResultFromTo, or the lookup throws and the error path runs.
                        string _strOrigin = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation.ToString();
                        string _strDest = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation.ToString();

                        // For a later leg of a round trip that has a separate return result, the
                        // session's AirResultId and TraceId are switched to the return result's
                        // ids. The match requires the return leg to run from this leg's origin to
                        // its destination.
                        if (AirResultFromToIndex > 0)
                        {
                            // Example: for a round trip DXB-BOM, BOM-DXB, leg 1 has origin BOM and
                            // destination DXB. The ids switch only if TBO_ReturnAirResult has a
                            // leg from BOM to DXB. Leg 0 never switches the ids, and neither does
                            // a one-way search.
                            if (ObjAirSearch.FlightType == En_FlightType.RoundTrip.ToString() && objAirResult.TBO_ReturnAirResult != null && objAirResult.TBO_ReturnAirResult.AirResultFromTo.Exists(x => x.ArrivalLocation == _strDest && x.DepartureLocation == _strOrigin))
                            {
                                // Both ids are written as strings and stay switched in the session
                                // after this call returns.
                                SessionHelper.SetObjectAsJson(En_Session.AirResultId.ToString(), objAirResult.TBO_ReturnAirResult.ResultIndex.ToString());
                                // TraceId comes from the same return result as AirResultId, so the
                                // two stored ids always belong to one result.
                                SessionHelper.SetObjectAsJson(En_Session.TraceId.ToString(), objAirResult.TBO_ReturnAirResult.TraceId.ToString());
                            }
                        }

                        //Flyadeal Specific
                        if (objAirResult.Supplier != En_Provider.FlyaLCC.ToString() 
                            && objAirResult.Supplier != En_Provider.ATG.ToString() 
                            && objAirResult.Supplier != En_Provider.FlyaOTA.ToString() 
                            && objAirResult.Supplier != En_Provider.FlyaNDC.ToString() 
                            && objAirResult.Supplier !=En_Provider.FlyaOTANDC.ToString() 
                            && objAirResult.Supplier !=En_Provider.TYPHOON.ToString())
                        {
                            // The excluded suppliers build no request and make no supplier call,
                            // so they end with an empty rule list in the session.
                            AirFareRulesRequest objAirFareRulesRequest = new AirFareRulesRequest();

                            // Null rule fields are sent as empty strings rather than null.
                            objAirFareRulesRequest.FareClass = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FareReference) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FareReference;
                            objAirFareRulesRequest.Airline = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FilingAirline) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FilingAirline;
                            objAirFareRulesRequest.DepartureAirport = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_DepartureLocation) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_DepartureLocation;
                            objAirFareRulesRequest.ArrivalAirport = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_ArrivalLocation) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_ArrivalLocation;
                            // The departure date is copied as it is, without the empty-string
                            // fallback used for the text fields above.
                            objAirFareRulesRequest.DepartureDate = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureDateTime;
                            // Suplier carries the offer's supplier name unchanged.
                            objAirFareRulesRequest.Suplier = objAirResult.Supplier;

                            // Provider Specific
                            objAirFareRulesRequest.SegmentKey = objAirResult.TBOSegmentKey;
                            // The search-time segment key, session id and search-file date are
                            // copied for every supplier. Some branches below replace SegmentKey
                            // with a bundle key or a leg key.
                            objAirFareRulesRequest.SessionId = objAirResult.TBOSessionId;
                            // FlyaDealSearchFileCreateDate is sent for every supplier, not only
                            // for FlyaDeal.
                            objAirFareRulesRequest.SearchResultCreateDate = objAirResult.FlyaDealSearchFileCreateDate;

                            // Each supplier branch adds only the fields that supplier needs. The
                            // tests are independent ifs, so a supplier that matched two of them
                            // would get both sets of fields.
                            if (objAirResult.Supplier == En_Provider.GoMMT.ToString())
                            {
                                objAirFareRulesRequest.GM_SearchId = objAirResult.GM_SearchId;
                                objAirFareRulesRequest.GM_tripid = objAirResult.GM_tripid;
                            }
                            if (objAirResult.Supplier == En_Provider.XAir.ToString())
                            {
                                // XAir sends the offer-level JM_ClassOfService.
                                objAirFareRulesRequest.JM_ClassOfService = objAirResult.JM_ClassOfService;
                            }
                            if (objAirResult.Supplier == En_Provider.ViaCom.ToString())
                            {
                                // ViaCom sends the offer's flight key.
                                objAirFareRulesRequest.ViaComFlightKey = objAirResult.ViaComFlightKey;
                            }
                            // The bundle path runs only when the list exists, is non-empty and has
                            // at least one selected entry. Otherwise the leg's availability key is
                            // used.
                            if (objAirResult.Supplier == En_Provider.SligoWholeSale.ToString())
                            {
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    // The bundle segment key is departure, a hyphen, arrival, then
                                    // the leg count with no separator. For example, DXB to BOM
                                    // with AirFromToCount 1 gives "DXB-BOM1". It must match
                                    // BundleFareDetails.SegmentKey exactly, or no selected bundle
                                    // is found.
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // FirstOrDefault takes the first selected bundle for this
                                    // segment, so if there are duplicates the earlier one in the
                                    // list wins. Null means the selected bundles belong to other
                                    // segments.
                                    BundleFareDetails Sabre = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    // If selected bundles exist but none has this segment key,
                                    // neither branch assigns, and SegmentKey keeps the
                                    // TBOSegmentKey value set above.
                                    if (Sabre != null)
                                    {
                                        // SligoWholeSale with a selected bundle takes the segment
                                        // key from the bundle's fare reference. Without a selected
                                        // bundle it falls back to the leg's fare availability key.
                                        objAirFareRulesRequest.SegmentKey = Sabre.Emirates_FareRefKey;
                                    }
                                }
                                else
                                {
                                    objAirFareRulesRequest.SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AJ_fareAvailabilityKey;
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.AirIndiaExpress.ToString())
                            {
                                // This uses the same three-part test as the SligoWholeSale branch,
                                // but the selected bundle's fare reference goes to the
                                // AirIndiaExpress availability key instead of SegmentKey.
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails Sabre = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (Sabre != null)
                                    {
                                        // If no bundle matches the segment key, the availability
                                        // key is left unset.
                                        objAirFareRulesRequest.AirIndiaExpress_FareAvailabilityKey = Sabre.Emirates_FareRefKey;
                                    }
                                }
                                else
                                {
                                    // With no selected bundle at all, the leg's fare sell key is
                                    // sent.
                                    objAirFareRulesRequest.AirIndiaExpress_FareAvailabilityKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AirIndiaExpress_FareSellKey;
                                }

                            }
                            if (objAirResult.Supplier == En_Provider.Akasa.ToString())
                            {
                                // Akasa always takes the leg's availability key, and bundles are
                                // not consulted.
                                objAirFareRulesRequest.AkasaAir_FareAvailabilityKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AkasaAir_FareAvailabilityKey;
                            }
                            if (objAirResult.Supplier == En_Provider.Multireisen.ToString())
                            {
                                // Multireisen replaces the rule airports set above with the leg's
                                // own locations and adds the offer's item id.
                                objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                                objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                                // Multireisen_ItemId is offer-level, so every leg of the offer
                                // sends the same item id.
                                objAirFareRulesRequest.Multireisen_ItemId = objAirResult.Multireisen_ItemId;
                            }

                            if (objAirResult.Supplier == En_Provider.Spicejet.ToString())
                            {
                                // For Spicejet, a selected bundle for this leg supplies the class
                                // of service, fare basis and rule number. Otherwise they come from
                                // the offer and from the chosen flight.
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // As in the other bundle branches, the key is the leg's
                                    // departure, a hyphen, the arrival and the leg count.
                                    BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();
                                    // The fare basis and rule number come from the first
                                    // fare-family service only. If the bundle has no services, the
                                    // request keeps its earlier values.
                                    if (bundleFareDetailsList != null && bundleFareDetailsList.fareFamilyServiceList != null && bundleFareDetailsList.fareFamilyServiceList.Any())
                                    {
                                        // The bundle's BilletBank_BrandedFareItemId is sent as the
                                        // Spicejet class of service.
                                        objAirFareRulesRequest.Spicejet_ClassOfService = bundleFareDetailsList.BilletBank_BrandedFareItemId;
                                        objAirFareRulesRequest.FareBasisCode = bundleFareDetailsList.fareFamilyServiceList[0].FareBasisCode;
                                        // The first service's RBD_Code is sent in the
                                        // Indigo_RuleNumber field, which this branch also uses.
                                        objAirFareRulesRequest.Indigo_RuleNumber = bundleFareDetailsList.fareFamilyServiceList[0].RBD_Code;
                                    }
                                }
                                else
                                {
                                    // This path indexes FlightDetails by FlightIndex, so
                                    // FlightIndex must fall within the leg's flight list.
                                    objAirFareRulesRequest.Spicejet_ClassOfService = objAirResult.Spicejet_ClassOfService;
                                    // FlightIndex selects the flight within the leg.
                                    // Convert.ToInt32 gives 0 for null and throws for text that is
                                    // not a number.
                                    objAirFareRulesRequest.FareBasisCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].FareBasisCode;
                                    // Both values come from the same flight, so the fare basis and
                                    // the rule number stay paired.
                                    objAirFareRulesRequest.Indigo_RuleNumber = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Indigo_RuleNumber;
                                }

                            }
                            if (objAirResult.Supplier == En_Provider.GoAir.ToString())
                            {
                                // The GoAir branch sends the offer's GoFirst_ClassOfService field.
                                objAirFareRulesRequest.GoFirst_ClassOfService = objAirResult.GoFirst_ClassOfService;
                            }
                            if (objAirResult.Supplier == En_Provider.Indigo.ToString())
                            {
                                // Indigo follows the Spicejet pattern, except that the bundle's
                                // class of service comes from ClassCode_Key.
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();
                                    if (bundleFareDetailsList != null && bundleFareDetailsList.fareFamilyServiceList != null && bundleFareDetailsList.fareFamilyServiceList.Any())
                                    {
                                        objAirFareRulesRequest.Indigo_ClassOfService = bundleFareDetailsList.ClassCode_Key;
                                        objAirFareRulesRequest.FareBasisCode = bundleFareDetailsList.fareFamilyServiceList[0].FareBasisCode;
                                        objAirFareRulesRequest.Indigo_RuleNumber = bundleFareDetailsList.fareFamilyServiceList[0].RBD_Code;
                                    }
                                }
                                else
                                {
                                    // Without a selected bundle, the class comes from the offer,
                                    // and the fare basis and rule number come from the chosen
                                    // flight. Spicejet and Indigo are left out of the generic
                                    // FlightIndex step below, so the values set here are the ones
                                    // sent.
                                    objAirFareRulesRequest.Indigo_ClassOfService = objAirResult.Indigo_ClassOfService;
                                    objAirFareRulesRequest.FareBasisCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].FareBasisCode;
                                    objAirFareRulesRequest.Indigo_RuleNumber = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Indigo_RuleNumber;
                                }
                            }
                            // OmanAir mainly changes the offer rather than the request keys. With
                            // a selected bundle, the bundle's fare family is written onto the
                            // leg's flights.
                            if (objAirResult.Supplier == En_Provider.OmanAir.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {

                                // A non-empty list with no selected entry changes nothing for
                                // OmanAir.
                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    // These airports are set as soon as any bundle is selected,
                                    // even when none matches this segment.
                                    objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                                    objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // Only a bundle selected for this exact segment is applied.
                                    BundleFareDetails OmanAir = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (OmanAir != null)
                                    {
                                        // A matched bundle without services leaves the flights
                                        // unchanged, although the offer is still saved below.
                                        if (OmanAir.fareFamilyServiceList != null && OmanAir.fareFamilyServiceList.Any())
                                        {
                                            // Every flight of the leg takes the bundle's family
                                            // name and first fare basis. The result is written
                                            // back to the session so later steps see the chosen
                                            // fare.
                                            foreach (FlightDetails fl in objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails)
                                            {
                                                fl.FlightClass = OmanAir.fareFamilyname;
                                                // Each flight takes the first service's fare basis,
                                                // even on a leg with several flights.
                                                fl.FareBasisCode = OmanAir.fareFamilyServiceList[0].FareBasisCode;
                                            }
                                            // The bundle's fare reference is kept on the offer as
                                            // Emirates_FareRefKey.
                                            objAirResult.Emirates_FareRefKey = OmanAir.Emirates_FareRefKey;
                                        }
                                        // The session is updated even when the bundle has no
                                        // services, as long as a bundle matched.
                                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                    }
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.Ethiopian_AirlinesAPI.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {
                                // Ethiopian_AirlinesAPI leaves the request untouched and only
                                // stores the matched bundle's ids on the offer.
                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // Matching uses the same segment key format as the other
                                    // bundle branches.
                                    BundleFareDetails Ethiopian = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (Ethiopian != null)
                                    {
                                        // Ethiopian keeps the bundle ids on the result itself, not
                                        // on the request, and persists them to the session.
                                        objAirResult.AirResultFromTo[AirResultFromToIndex].TPNDC_BrandProductIDs = Ethiopian.ResponseID;
                                        // CatalogProductIdentifierID is stored per leg, while
                                        // CatalogProductIdentifier sits on the offer, so a fetch
                                        // for a later leg overwrites the offer-level value.
                                        objAirResult.AirResultFromTo[AirResultFromToIndex].CatalogProductIdentifierID = Ethiopian.BilletBank_BrandedFareItemId;
                                        objAirResult.CatalogProductIdentifier = Ethiopian.OfferID;
                                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                    }
                                }
                            }
                            // YatraNDC_POST follows the OmanAir pattern, including setting the
                            // airports before the bundle is matched.
                            if (objAirResult.Supplier == En_Provider.YatraNDC_POST.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {

                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    // The airports are set from the leg once any bundle in the
                                    // offer is selected.
                                    objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                                    objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails YatraNDC = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (YatraNDC != null)
                                    {
                                        if (YatraNDC.fareFamilyServiceList != null && YatraNDC.fareFamilyServiceList.Any())
                                        {
                                            foreach (FlightDetails fl in objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails)
                                            {
                                                fl.FlightClass = YatraNDC.fareFamilyname;
                                                // Every flight takes the first service's fare basis,
                                                // as in the OmanAir branch.
                                                fl.FareBasisCode = YatraNDC.fareFamilyServiceList[0].FareBasisCode;
                                            }
                                            // YatraNDC stores the bundle's reference in
                                            // OmanAir_FareRefKey on the result.
                                            objAirResult.OmanAir_FareRefKey = YatraNDC.SolinRef;
                                        }
                                        // As with OmanAir, the offer is saved whenever a bundle
                                        // matched, whether or not it had services.
                                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                    }
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.GoFirst.ToString())
                            {
                                // For GoFirst with selected bundles, the rule key is the matched
                                // bundle's brand id. If no bundle matches this segment, the key
                                // stays unset.
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails bundleFareDetails = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (bundleFareDetails != null)
                                    {
                                        // GoFirst uses the bundle's brand id as the rule key when
                                        // a bundle is selected, and the result's PurchaseId
                                        // otherwise.
                                        objAirFareRulesRequest.TP_FareRuleKey = bundleFareDetails.CloudFares_BrandID;
                                    }
                                }
                                else
                                {
                                    // With no selected bundle, the offer's PurchaseId is the rule
                                    // key. GoFirst is skipped in the FlightIndex step below, so
                                    // neither value is overwritten.
                                    objAirFareRulesRequest.TP_FareRuleKey = objAirResult.PurchaseId;
                                }
                            }
                            // RIYA_AV2_CDT and ATKGDS share one branch that changes the leg's
                            // Search_key on the offer and leaves the request as built.
                            if (objAirResult.Supplier == En_Provider.RIYA_AV2_CDT.ToString() || objAirResult.Supplier == En_Provider.ATKGDS.ToString())
                            {
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                                {
                                    if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                    {
                                        var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                            + "-"
                                            + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                        BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                              && c.SegmentKey == SegmentKey
                                                ).FirstOrDefault();

                                        if (bundleFareDetailsList != null)
                                        {
                                            // The selected bundle's fare reference replaces the
                                            // leg's search key and is saved to the session.
                                            objAirResult.AirResultFromTo[AirResultFromToIndex].Search_key = bundleFareDetailsList.Emirates_FareRefKey;
                                            SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                        }
                                    }
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.CloudFareExpert.ToString())
                            {
                                // CloudFareExpert sets no rule key here when selected bundles
                                // exist only for other segments.
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0 && objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails bundleFareDetails = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey
                                            ).FirstOrDefault();

                                    if (bundleFareDetails != null)
                                    {
                                        // CloudFareExpert takes the rule key from the bundle, or
                                        // from the result's fare id when no bundle is selected.
                                        objAirFareRulesRequest.TP_FareRuleKey = bundleFareDetails.AA_BundleIDRT;
                                    }
                                }
                                else
                                {
                                    objAirFareRulesRequest.TP_FareRuleKey = objAirResult.Cockpit_fareId;
                                }
                            }
                            // For CommuniqueNDC, SegmentKey becomes the bundle's brand id only
                            // when a selected bundle matches this segment. Otherwise it keeps the
                            // TBO value.
                            if (objAirResult.Supplier == En_Provider.CommuniqueNDC.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {
                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // The bundle is matched on the selected flag and the segment
                                    // key in one query.
                                    BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey).FirstOrDefault();

                                    if (bundleFareDetailsList != null)
                                    {
                                        objAirFareRulesRequest.SegmentKey = bundleFareDetailsList.CloudFares_BrandID;
                                    }
                                }
                            }
                            // IndigoNDC changes only the offer's price entries, not the request.
                            if (objAirResult.Supplier == En_Provider.IndigoNDC.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {
                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey).FirstOrDefault();

                                    if (bundleFareDetailsList != null)
                                    {
                                        // Every price entry is given the selected bundle's offer
                                        // item id before the result is saved.
                                        objAirResult.PriceInfo.ToList().ForEach(x => x.RePriceOfferItemID = bundleFareDetailsList.OfferItemID);
                                        // The offer is saved only when a bundle matched. Otherwise
                                        // the session keeps its earlier copy.
                                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                    }
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.Xpal.ToString() || objAirResult.Supplier == En_Provider.NDCMangoApi.ToString())
                            {
                                if (objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                                {
                                    if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                    {
                                        var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                            + "-"
                                            + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                        BundleFareDetails bundleFareDetailsList = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                              && c.SegmentKey == SegmentKey).FirstOrDefault();

                                        if (bundleFareDetailsList != null)
                                        {
                                            // Xpal and NDCMangoApi carry the bundle's rule data on
                                            // the result and save it to the session. The request
                                            // itself is not changed here.
                                            objAirResult.SQNDCFareRules = bundleFareDetailsList.TPNDC_CombinabilityCode;
                                            // The bundle's AllowSolinRef becomes the offer's
                                            // FareRules value.
                                            objAirResult.FareRules = bundleFareDetailsList.AllowSolinRef;
                                            // As with IndigoNDC, nothing is saved when no bundle
                                            // matches this segment.
                                            SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                                        }
                                    }
                                }
                            }
                            if (objAirResult.Supplier == En_Provider.FlyAbu.ToString() && objAirResult.BundleFareDetailsList != null && objAirResult.BundleFareDetailsList.Count() > 0)
                            {
                                // Without a selected bundle, FlyAbu keeps the default route and
                                // airline and gets no fare basis, since FlyAbu is also skipped in
                                // the FlightIndex step.
                                if (objAirResult.BundleFareDetailsList.Any(c => c.IsSelectedfare))
                                {
                                    var SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                        + "-"
                                        + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    BundleFareDetails bundleFare_Selected = objAirResult.BundleFareDetailsList.Where(c => c.IsSelectedfare
                                          && c.SegmentKey == SegmentKey).FirstOrDefault();

                                    // FlyAbu rebuilds the route, airline and fare basis from the
                                    // first fare-family service of the selected bundle.
                                    if (bundleFare_Selected != null && bundleFare_Selected.fareFamilyServiceList != null
                                                && bundleFare_Selected.fareFamilyServiceList.Any())
                                    {
                                        objAirFareRulesRequest.DepartureDate = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureDateTime;
                                        objAirFareRulesRequest.DepartureAirport = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_DepartureLocation) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_DepartureLocation;
                                        objAirFareRulesRequest.ArrivalAirport = string.IsNullOrEmpty(objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_ArrivalLocation) ? "" : objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_ArrivalLocation;
                                        // The airline comes from the bundle's first service
                                        // instead of from the leg's filing airline.
                                        objAirFareRulesRequest.Airline = bundleFare_Selected.fareFamilyServiceList[0].FareFamilyAirline;
                                        // This is the only place where FlyAbu gets a fare basis
                                        // code.
                                        objAirFareRulesRequest.FareBasisCode = bundleFare_Selected.fareFamilyServiceList[0].FareBasisCode;
                                    }
                                }
                            }
                            // Most suppliers get their generic TP keys from the chosen flight
                            // here. That overwrites any TP_FareRuleKey or FareBasisCode set
                            // earlier. Indigo, SpiceJet, GoFirst, CloudFareExpert and FlyAbu are
                            // excluded so the bundle-specific keys set above survive.
                            if (!String.IsNullOrEmpty(FlightIndex))
                            {
                                if (objAirResult.Supplier != En_Provider.Indigo.ToString()
                                    && objAirResult.Supplier != En_Provider.Spicejet.ToString()
                                    && objAirResult.Supplier != En_Provider.GoFirst.ToString()
                                    && objAirResult.Supplier != En_Provider.CloudFareExpert.ToString()
                                    && objAirResult.Supplier != En_Provider.FlyAbu.ToString())
                                {
                                    // FlightIndex is converted again on each line. A non-numeric
                                    // value throws and an index out of range fails the lookup, and
                                    // both end in the error path.
                                    objAirFareRulesRequest.TP_FareInfoRef = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_FareInfoRef;
                                    objAirFareRulesRequest.TP_FareRuleKey = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_FareRuleKey;
                                    objAirFareRulesRequest.TP_ProviderCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_ProviderCode;
                                    objAirFareRulesRequest.FareBasisCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].FareBasisCode;

                                    // Example: a leg from JED to RUH with AirFromToCount 1 gives
                                    // "JED-RUH1", which is compared with
                                    // BundleFareDetails.SegmentKey.
                                    var segmentkey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                            + "-"
                                            + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                    // Only FlyaDeal offers with a selected bundle for this segment
                                    // reach the fare-family override.
                                    if (objAirResult.Supplier == En_Provider.FlyaDeal.ToString() && objAirResult.BundleFareDetailsList != null
                                        && objAirResult.BundleFareDetailsList.Any(x => x.SegmentKey == segmentkey && x.IsSelectedfare == true))
                                    {
                                        // The Any check above guarantees that a selected bundle
                                        // exists for this segment. The fare family is then picked
                                        // by the flight's TP_SegmentKey, so each flight of the leg
                                        // takes its own rule keys from the bundle when a family matches.
                                        var fareFamilyData = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == segmentkey
                                                  && x.IsSelectedfare == true).fareFamilyServiceList.FirstOrDefault(f => f.TP_SegmentKey == objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].TP_SegmentKey);

                                        // If no fare family shares the flight's TP_SegmentKey, the
                                        // flight's own keys set just above remain.
                                        if (fareFamilyData != null)
                                        {
                                            // All four keys are replaced together, so the request
                                            // never mixes flight values with fare-family values.
                                            objAirFareRulesRequest.TP_FareInfoRef = fareFamilyData.Rule_TP_FareInfoRef;
                                            objAirFareRulesRequest.TP_FareRuleKey = fareFamilyData.Rule_TP_FareRuleKey;
                                            objAirFareRulesRequest.TP_ProviderCode = fareFamilyData.Rule_TP_ProviderCode;
                                            objAirFareRulesRequest.FareBasisCode = fareFamilyData.FareBasisCode;
                                        }
                                    }
                                }
                            }
                            //Send Flight Details
                            if (objAirResult.Supplier == En_Provider.AirArabiaMaldives.ToString())
                            {
                                // For AirArabiaMaldives, the class, airline, airports and date
                                // come from the chosen flight rather than from the leg, and they
                                // replace the defaults. Convert.ToInt16 turns a null FlightIndex
                                // into 0, so the first flight is used.
                                objAirFareRulesRequest.FareClass = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[Convert.ToInt16(FlightIndex)].FlightClass;
                                objAirFareRulesRequest.Airline = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[Convert.ToInt16(FlightIndex)].AirlineCode;
                                objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[Convert.ToInt16(FlightIndex)].DepartureLocation;
                                objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[Convert.ToInt16(FlightIndex)].ArrivalLocation;
                                objAirFareRulesRequest.DepartureDate = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[Convert.ToInt16(FlightIndex)].DepartureDateTime;

                                // Only a FlightDetails request reloads the result by its id.
                                if (RQType == "FlightDetails")
                                {
                                    AirSearchBL.FetchByAirResultId(objAirResult.AirResultId, true, "");
                                }
                            }

                            if (objAirResult.Supplier == En_Provider.NDCCloudFares.ToString())
                            {
                                // NDCCloudFares uses the leg's fare id as the segment key. The
                                // result is saved so the session matches what was sent.
                                objAirFareRulesRequest.SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].FareId.ToString();
                                // The airports come straight from the leg, not from the Rule_
                                // fields.
                                objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                                objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                                SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                            }


                            //Call Supplier and Get RuleDetails
                            if (objAirResult.Supplier == En_Provider.Manual.ToString())
                            {
                                // Manual results take their penalty text from the manual search
                                // record and skip the supplier call.
                                MELTAFEN.Models.ManualSearchDetails objManual = ManualTemplateBL.GetManualDetailsbyManualSearchId(ObjAirSearch.ResellFlightSearchId);
                                // The Manual record is found through the search's
                                // ResellFlightSearchId. Its TerrifNote becomes the single
                                // PENALTIES rule, since the list is still empty at this point.
                                AirFareRule penStat = new AirFareRule();
                                penStat.RuleTitle = "PENALTIES";
                                penStat.Description = objManual.TerrifNote;
                                // The Manual branch makes no supplier request, so none of the
                                // request fields built above is sent.
                                lstFareRules.Add(penStat);
                            }
                            else
                            {
                                // This replaces the list built so far with the supplier's rules.
                                lstFareRules = AirServiceWS.GetAirFareRules(objAirFareRulesRequest, true);
                            }


                            // The Zeus reference is stored after the supplier call and uses the
                            // chosen flight. A null FlightIndex converts to 0 and picks the first
                            // flight.
                            if (objAirResult.Supplier == En_Provider.ZEUS.ToString())
                            {
                                // Joining a single element yields just that flight's fare info
                                // reference. It is stored for the Zeus fare rule request.
                                string TP_FareInfoRef = string.Join(",", new[] { objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_FareInfoRef });
                                // FetchRulesForList stores a different value under this key: the
                                // references of every flight on every leg.
                                SessionHelper.SetObjectAsJson(En_Session.ZeusFareRuleReq.ToString(), TP_FareInfoRef);
                            }

                            //filter Sabre FareRules
                            if (objAirResult.Supplier == En_Provider.Sabre.ToString() || objAirResult.Supplier == En_Provider.LCC.ToString())
                            {
                                // For Sabre and LCC, a rule is kept when either its origin or its
                                // destination matches this leg.
                                lstFareRules = lstFareRules.FindAll(x => x.Origin == _strOrigin || x.Destination == _strDest);
                            }
                        }
                    }

                    // The list is always saved, even when it is empty, so the session never keeps
                    // rules from an earlier offer.
                    SessionHelper.SetObjectAsJson(En_Session.AirFareRules.ToString(), lstFareRules);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the call's arguments, then rethrown as a business-logic
                // exception that wraps the original.
                Log.Error(string.Format("Error in FetchRules {0} Flight Index {1} And RQType {2}", AirResultFromToIndex, FlightIndex, RQType), ex);
                // MethodBase.GetCurrentMethod names FetchRules in the custom message.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }
        

        /// <summary>
        /// This variant receives the result directly instead of reading it from the session. It
        /// skips the supplier call for a different set of suppliers than FetchRules.
        /// </summary>
        public static void FetchRulesForList(AirResult objAirResult, int AirResultFromToIndex, string FlightIndex)
        {
            try
            {
                using (STPEntities objSTPEntities = new STPEntities())
                {
                    int _intSupplierID = 0;
                    int _intUserID = 0;
                    // The list stays empty unless the remark or the supplier call fills it.
                    List<AirFareRule> lstFareRules = new List<AirFareRule>();
                    // The supplier lookup is the same as in FetchRules: Manual is looked up under
                    // the Corporate group, and any other supplier by name alone.
                    if (objAirResult.Supplier != "Manual")
                        _intSupplierID = SupplierBL.FetchBySupplierName(objAirResult.Supplier, "", false);
                    else
                        _intSupplierID = SupplierBL.FetchBySupplierName(objAirResult.Supplier, En_GroupType.Corporate.ToString(), true);
                    // A missing user id in the session becomes 0.
                    _intUserID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.STP_UserID.ToString()));

                    // A remark found here also skips the supplier call and becomes the only rule.
                    MELTAFEN.Models.SupplierWiseRemark _supplierWiseRemark = SupplierBL.SupplierWiseRemarkDescription(_intSupplierID, _intUserID, En_SupplierWiceRemark.Air.ToString(), true);

                    if (_supplierWiseRemark != null)
                    {
                        AirFareRule penStat = new AirFareRule();
                        penStat.RuleTitle = "PENALTIES";
                        penStat.Description = _supplierWiseRemark.Description;
                        // The passed offer is flagged and written to the session, so
                        // FetchActiveFareRules returns the PENALTIES title for it.
                        objAirResult.IsStaticFareRule = true;
                        SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                        lstFareRules.Add(penStat);
                    }
                    // This variant does not switch the round-trip ids. The leg is read from the
                    // passed offer as it is.
                    if (lstFareRules.Count() == 0)
                    {

                        //FlyaDeal Specific
                        if (objAirResult.Supplier != En_Provider.FlyaLCC.ToString() && objAirResult.Supplier != En_Provider.ATG.ToString()
                            && objAirResult.Supplier != En_Provider.FlyaOTA.ToString() && objAirResult.Supplier != En_Provider.FlyaNDC.ToString()
                            && objAirResult.Supplier !=En_Provider.FlyaOTANDC.ToString() && objAirResult.Supplier !=En_Provider.SriLankan.ToString() 
                            && objAirResult.Supplier !=En_Provider.OmanAir.ToString() && objAirResult.Supplier !=En_Provider.TYPHOON.ToString() 
                            && objAirResult.Supplier !=En_Provider.Flynas.ToString() && objAirResult.Supplier !=En_Provider.Ethiopian_AirlinesAPI.ToString()
                            && objAirResult.Supplier !=En_Provider.YatraNDC_POST.ToString() && objAirResult.Supplier !=En_Provider.Xpal.ToString()
                            && objAirResult.Supplier !=En_Provider.IndigoNDC.ToString() )
                        {
                            // The excluded set is larger than in FetchRules. It adds SriLankan,
                            // OmanAir, Flynas, Ethiopian_AirlinesAPI, YatraNDC_POST, Xpal and
                            // IndigoNDC, and for all of these no request is sent and an empty list
                            // is saved.
                            AirFareRulesRequest objAirFareRulesRequest = new AirFareRulesRequest();

                            // Unlike FetchRules, these fields are sent as they are, so null values
                            // stay null.
                            objAirFareRulesRequest.FareClass = objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FareReference;
                            objAirFareRulesRequest.Airline = objAirResult.AirResultFromTo[AirResultFromToIndex].Rule_FilingAirline;
                            // The airports are the leg's own locations, not the Rule_ fields that
                            // FetchRules uses.
                            objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                            objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                            objAirFareRulesRequest.DepartureDate = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureDateTime;
                            objAirFareRulesRequest.Suplier = objAirResult.Supplier;

                            // Provider Specific
                            objAirFareRulesRequest.SegmentKey = objAirResult.TBOSegmentKey;
                            // SegmentKey and SessionId start from the offer's TBO values. The
                            // NDCCloudFares, SligoWholeSale, CommuniqueNDC and Akasa branches
                            // below replace SegmentKey.
                            objAirFareRulesRequest.SessionId = objAirResult.TBOSessionId;
                            if (objAirResult.Supplier == En_Provider.NDCCloudFares.ToString())
                            {
                                // NDCCloudFares requests the rules for the whole itinerary. The
                                // fare ids of all legs are joined with commas and the airports are
                                // cleared, for example "11,12" for two legs.
                                objAirFareRulesRequest.SegmentKey = String.Join(",", objAirResult.AirResultFromTo.Select(x => x.FareId));
                                objAirFareRulesRequest.DepartureAirport = null;
                                objAirFareRulesRequest.ArrivalAirport = null;
                                // The offer is saved so that the session copy matches this
                                // request.
                                SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                            }
                            // Without a FlightIndex, the TP keys and the fare basis are not sent
                            // at all.
                            if (!String.IsNullOrEmpty(FlightIndex))
                            {
                                // Here every supplier, Indigo and Spicejet included, gets the
                                // chosen flight's keys. There is no exclusion list as in
                                // FetchRules.
                                objAirFareRulesRequest.TP_FareInfoRef = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_FareInfoRef;
                                objAirFareRulesRequest.TP_FareRuleKey = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_FareRuleKey;
                                objAirFareRulesRequest.TP_ProviderCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Rule_TP_ProviderCode;
                                objAirFareRulesRequest.FareBasisCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].FareBasisCode;

                                var segmentkey = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation
                                            + "-"
                                            + objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation + objAirResult.AirResultFromTo[AirResultFromToIndex].AirFromToCount.ToString();

                                // FlyaDeal offers with a selected bundle for this segment replace
                                // those keys with the matching fare family's keys.
                                if (objAirResult.Supplier == En_Provider.FlyaDeal.ToString() && objAirResult.BundleFareDetailsList != null
                                    && objAirResult.BundleFareDetailsList.Any(x => x.SegmentKey == segmentkey && x.IsSelectedfare == true))
                                {
                                    // The selected bundle exists, as checked above. The fare
                                    // family is matched to the chosen flight through
                                    // TP_SegmentKey.
                                    var fareFamilyData = objAirResult.BundleFareDetailsList.FirstOrDefault(x => x.SegmentKey == segmentkey
                                              && x.IsSelectedfare == true).fareFamilyServiceList.FirstOrDefault(f => f.TP_SegmentKey == objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].TP_SegmentKey);

                                    // All four fields come from the fare family found above and
                                    // replace the flight's values.
                                    objAirFareRulesRequest.TP_FareInfoRef = fareFamilyData.Rule_TP_FareInfoRef;
                                    objAirFareRulesRequest.TP_FareRuleKey = fareFamilyData.Rule_TP_FareRuleKey;
                                    objAirFareRulesRequest.TP_ProviderCode = fareFamilyData.Rule_TP_ProviderCode;
                                    objAirFareRulesRequest.FareBasisCode = fareFamilyData.FareBasisCode;
                                }
                            }
                            // GoMMT adds its search and trip ids, as in FetchRules.
                            if (objAirResult.Supplier == En_Provider.GoMMT.ToString())
                            {
                                objAirFareRulesRequest.GM_SearchId = objAirResult.GM_SearchId;
                                objAirFareRulesRequest.GM_tripid = objAirResult.GM_tripid;
                            }
                            if (objAirResult.Supplier == En_Provider.ViaCom.ToString())
                            {
                                objAirFareRulesRequest.ViaComFlightKey = objAirResult.ViaComFlightKey;
                            }

                            // SligoWholeSale always uses the leg's availability key in this
                            // variant, and bundles are not consulted.
                            if (objAirResult.Supplier == En_Provider.SligoWholeSale.ToString())
                            {
                                objAirFareRulesRequest.SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AJ_fareAvailabilityKey;
                            }
                            // CommuniqueNDC takes the leg's Flyadeal_fareAvailabilityKey as its
                            // segment key.
                            if (objAirResult.Supplier == En_Provider.CommuniqueNDC.ToString())
                            {
                                objAirFareRulesRequest.SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].Flyadeal_fareAvailabilityKey;
                            }
                            if (objAirResult.Supplier == En_Provider.Multireisen.ToString())
                            {
                                objAirFareRulesRequest.DepartureAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].DepartureLocation;
                                objAirFareRulesRequest.ArrivalAirport = objAirResult.AirResultFromTo[AirResultFromToIndex].ArrivalLocation;
                                objAirFareRulesRequest.Multireisen_ItemId = objAirResult.Multireisen_ItemId;
                            }
                            if (objAirResult.Supplier == En_Provider.ZEUS.ToString())
                            {
                                // Zeus stores the fare info references of every flight on every
                                // leg, separated by commas.
                                string TP_FareInfoRef = string.Join(",", objAirResult.AirResultFromTo.SelectMany(x => x.FlightDetails).Select(y => y.Rule_TP_FareInfoRef));
                                // Example: two legs whose flights carry the references a, b and c
                                // give "a,b,c".
                                SessionHelper.SetObjectAsJson(En_Session.ZeusFareRuleReq.ToString(), TP_FareInfoRef);
                            }
                            if (objAirResult.Supplier == En_Provider.Yatra_SOLIN_GBDT.ToString())
                            {
                                // Yatra_SOLIN_GBDT makes no change to the request. The passed
                                // offer is only saved to the session.
                                SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                            }

                            if (objAirResult.Supplier == En_Provider.XAir.ToString())
                            {
                                objAirFareRulesRequest.JM_ClassOfService = objAirResult.JM_ClassOfService;
                            }
                            // Spicejet sends only its class of service here. Its fare basis comes
                            // from the FlightIndex step above.
                            if (objAirResult.Supplier == En_Provider.Spicejet.ToString())
                            {
                                objAirFareRulesRequest.Spicejet_ClassOfService = objAirResult.Spicejet_ClassOfService;
                            }
                            // Indigo reads the chosen flight even when FlightIndex is null,
                            // because Convert.ToInt32 gives 0 and the first flight is used.
                            if (objAirResult.Supplier == En_Provider.Indigo.ToString())
                            {
                                objAirFareRulesRequest.Indigo_ClassOfService = objAirResult.Indigo_ClassOfService;
                                objAirFareRulesRequest.FareBasisCode = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].FareBasisCode;
                                objAirFareRulesRequest.Indigo_RuleNumber = objAirResult.AirResultFromTo[AirResultFromToIndex].FlightDetails[System.Convert.ToInt32(FlightIndex)].Indigo_RuleNumber;
                            }
                            if (objAirResult.Supplier == En_Provider.FlyAbu.ToString())
                            {
                                // FlyAbu only has its offer saved. No bundle data is applied in
                                // this variant.
                                SessionHelper.SetObjectAsJson(En_Session.PreFareRuleSelectedResult.ToString(), objAirResult);
                            }
                            if (objAirResult.Supplier == En_Provider.AirIndiaExpress.ToString())
                            {
                                // AirIndiaExpress always sends the leg's fare sell key.
                                objAirFareRulesRequest.AirIndiaExpress_FareAvailabilityKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AirIndiaExpress_FareSellKey;
                            }
                            if (objAirResult.Supplier == En_Provider.Akasa.ToString())
                            {
                                objAirFareRulesRequest.AkasaAir_FareAvailabilityKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AkasaAir_FareAvailabilityKey;
                            }
                            // Akasa sets both its availability key and the segment key, from two
                            // different leg fields.
                            if (objAirResult.Supplier == En_Provider.Akasa.ToString())
                            {
                                objAirFareRulesRequest.SegmentKey = objAirResult.AirResultFromTo[AirResultFromToIndex].AkasaAir_fareAvailabilityKey;
                            }

                            // For all other suppliers the Zeus request value is cleared, so a
                            // value left from an earlier Zeus offer is not reused.
                            if (objAirResult.Supplier != En_Provider.ZEUS.ToString())
                            {
                                SessionHelper.SetObjectAsJson(En_Session.ZeusFareRuleReq.ToString(), null);
                            }
                            // Every supplier that reaches this point, Manual included, is sent to
                            // the supplier service, and no Sabre or LCC filter runs afterwards.
                            lstFareRules = AirServiceWS.GetAirFareRules(objAirFareRulesRequest, true);

                        }
                    }
                    // The list is saved even when it is empty.
                    SessionHelper.SetObjectAsJson(En_Session.AirFareRules.ToString(), lstFareRules);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the leg index, then rethrown as a business-logic
                // exception.
                Log.Error(string.Format("Error in FetchRulesForList ResultIndex {0}", AirResultFromToIndex), ex);
                // MethodBase.GetCurrentMethod names FetchRulesForList in the custom message.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }
    }
}
