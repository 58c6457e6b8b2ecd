/*
 * Marks each search result of a booking service as in or out of corporate travel policy, and
 * records a price range and a cheapest and dearest comparison in session. SetPolicy first casts
 * the incoming list to the type for the named service and reads the stored search object and
 * policy rows from session. It then seeds a minimum and maximum price from the first result, scans
 * the rest for the range, and saves the search object back. Next it takes a code for each result
 * from SetPolicyInResult, using the first policy row's startstid, and gives the corporate default
 * nature to results left with neither flag. Finally it rebuilds the minimum and maximum comparison
 * rows from the final flags and stores them as a summary. All four service branches follow this
 * order and write their summaries under one session key, and the flags are set on the caller's own
 * result objects, which are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex;
using ObbeMex;
using STPSessionHelper;

namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {
        /// <summary>
        /// Extension on object so any search result list can be passed in; service must be exactly
        /// "Flight", "Hotel", "Insurance" or "MeetGreet", and lstResult must be the matching List
        /// type, or the cast fails and the outer catch returns the list unchanged.
        /// </summary>
        public static object SetPolicy(this object lstResult, string service)
        {
            // Any exception anywhere below is swallowed and the input list is returned as is, so a
            // partial run can leave some results marked and some session entries written while
            // others are not.
            try
            {
                // Policy rows come from session JSON; when none are stored this is null and every
                // result keeps whatever policy flags it already had.
                List<usp_GetTravelPolicyCheckList_ByCorporate_Result> lstTravelPolicies = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.Session_TravelPolicy.ToString());
                // Fallback nature for results the rule check leaves unmarked: 1 marks them in
                // policy, 2 out of policy, anything else leaves both flags false. An empty or
                // missing setting counts as 0.
                int TravelPolicy_DefaultNature = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("TravelPolicy_DefaultNature")) ? "0" : Shared.Value("TravelPolicy_DefaultNature"));
                // The comparison is exact and case-sensitive. Any other service value, including
                // null, matches no branch, so nothing is cast, marked or written to session, and
                // the list comes back untouched.
                if (service == "Flight")
                {
                    // If this comes back null and the list has results, setting minprice on it
                    // throws, and the outer catch returns the list before any session write.
                    TalviNex.SabreWebservices.AirSearch objAirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Session_AirSearch.ToString());
                    // The cast only succeeds for a List of AirResult. Any other list type throws
                    // InvalidCastException before any session write, and the outer catch hands
                    // back the input unchanged.
                    List<TalviNex.SabreWebservices.AirResult> lstAirResult = (List<TalviNex.SabreWebservices.AirResult>)lstResult;
                    // Holds the two comparison rows, minimum then maximum. It is only filled and
                    // stored when the list is non-empty.
                    List<TalviNex.TripPlanner.FlightComparisonDetails> lstFlight = new List<TalviNex.TripPlanner.FlightComparisonDetails>();
                    // These start as blank rows. When there are no results they stay blank and are
                    // never stored, because the summary block below needs a non-empty list.
                    TalviNex.TripPlanner.FlightComparisonDetails objMinimum = new TalviNex.TripPlanner.FlightComparisonDetails();
                    TalviNex.TripPlanner.FlightComparisonDetails objMaximum = new TalviNex.TripPlanner.FlightComparisonDetails();
                    // These seed values read the first result before policy marking; the search
                    // range is seeded from item 0 so that the loop below only needs strict
                    // comparisons.
                    if (lstAirResult.Count > 0)
                    {
                        // Seeding both ends from item 0, rather than keeping the stored values,
                        // means the range reflects only this result set. Without the seed, a
                        // minprice left from an earlier search could stay lower than every new
                        // price.
                        objAirSearch.minprice = lstAirResult[0].NetPrice;
                        // Assumes each result has at least one leg and each leg at least one
                        // flight detail; an empty leg list throws here and lands in the outer
                        // catch.
                        objAirSearch.minpricedescription = lstAirResult[0].AirResultFromTo[0].AirlineName + " : " + lstAirResult[0].AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + lstAirResult[0].AirResultFromTo[0].Duration;
                        // Each multi-leg field joins one value per leg with " | ", so two legs
                        // with 0 and 1 stops give Stops "No Stop | 1". Class takes each leg's
                        // first flight detail. The times use the 12-hour "hh:mm tt" pattern, so
                        // 14:05 becomes "02:05 PM" in an English culture.
                        objMinimum = new TalviNex.TripPlanner.FlightComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Min,
                            Airline = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => (x.Stops != 0 ? x.Stops.ToString() : "No Stop"))),
                            Duration = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            DeptTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = lstAirResult[0].NetPrice
                        };

                        // The maximum starts at the same price as the minimum, so for a single
                        // result both ends and both descriptions name that one result.
                        objAirSearch.maxprice = lstAirResult[0].NetPrice;
                        objAirSearch.maxpricedescription = lstAirResult[0].AirResultFromTo[0].AirlineName + " : " + lstAirResult[0].AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + lstAirResult[0].AirResultFromTo[0].Duration;
                        objMaximum = new TalviNex.TripPlanner.FlightComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Max,
                            Airline = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => (x.Stops != 0 ? x.Stops.ToString() : "No Stop"))),
                            Duration = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            DeptTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = lstAirResult[0].NetPrice
                        };
                    }

                    // Strict comparisons keep the earliest result on ties, for example prices 250,
                    // 200, 200 keep the first 200 as the minimum description.
                    lstAirResult.ForEach(x =>
                    {
                        // On an empty list minprice and maxprice keep whatever the stored search
                        // object held from earlier.
                        if (objAirSearch.minprice > x.NetPrice)
                        {
                            objAirSearch.minprice = x.NetPrice;
                            // The description reads only the first leg and its first flight
                            // detail, unlike the comparison rows, which join every leg.
                            objAirSearch.minpricedescription = x.AirResultFromTo[0].AirlineName + " : " + x.AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + x.AirResultFromTo[0].Duration;
                        }

                        // Worked example: prices 250, 300, 180 seed both ends at 250. The second
                        // result then raises maxprice to 300, and the third lowers minprice to
                        // 180, each replacing its description.
                        if (objAirSearch.maxprice < x.NetPrice)
                        {
                            objAirSearch.maxprice = x.NetPrice;
                            objAirSearch.maxpricedescription = x.AirResultFromTo[0].AirlineName + " : " + x.AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + x.AirResultFromTo[0].Duration;
                        }
                    });

                    // The search object is written back with its new price range before policy
                    // marking, so its descriptions do not depend on the policy flags.
                    SessionHelper.SetObjectAsJson(En_Session.Session_AirSearch.ToString(), objAirSearch);

                    // Policy rows that are present but empty are a different case. There
                    // FirstOrDefault yields null, reading startstid throws, and the outer catch
                    // returns the list after the search object has already been saved.
                    if (lstTravelPolicies != null)
                    {
                        // Iterates the same list instance as lstAirResult, so the flags set here
                        // are what the summary pass and the final save see.
                        foreach (var airResult in (List<TalviNex.SabreWebservices.AirResult>)lstResult)
                        {
                            // Only the first policy row's startstid is used for every result, so
                            // the order of rows in the session list decides which rule set
                            // applies.
                            int policy = SetPolicyInResult(Convert.ToInt16(lstTravelPolicies.FirstOrDefault().startstid), "Flight", airResult);
                            // Codes 1 and 2 set one flag and clear the other as a pair, so these
                            // codes never leave a result with both flags true.
                            if (policy == 1)
                            {
                                airResult.Is_InPolicy = true;
                                airResult.Is_OutPolicy = false;
                            }
                            else if (policy == 2)
                            {
                                airResult.Is_OutPolicy = true;
                                airResult.Is_InPolicy = false;
                            }
                            else if (policy == 0)
                            {
                                // A zero result clears both flags so the default-nature pass below
                                // can pick the result up. Any other code leaves the flags as they
                                // were.
                                airResult.Is_InPolicy = airResult.Is_OutPolicy = false;
                            }
                        }
                        // Every result still carrying neither flag, whether cleared just above or
                        // never set, gets the corporate default nature.
                        if (((List<TalviNex.SabreWebservices.AirResult>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false) != null)
                        {
                            ((List<TalviNex.SabreWebservices.AirResult>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false).ToList().ForEach(x =>
                            {
                                // Worked example: with default nature 2, results that got code 0,
                                // or that arrived unflagged and got another code, end up with
                                // OutPolicy true. Results coded 1 or 2 are not touched because
                                // they already carry a flag.
                                if (TravelPolicy_DefaultNature == 1)
                                {
                                    x.Is_InPolicy = true;
                                    x.Is_OutPolicy = false;
                                }
                                else if (TravelPolicy_DefaultNature == 2)
                                {
                                    x.Is_OutPolicy = true;
                                    x.Is_InPolicy = false;
                                }
                                else
                                {
                                    // Leaves the result with neither flag, so both the comparison
                                    // rows and the saved list show it as neither in nor out of
                                    // policy.
                                    x.Is_OutPolicy = x.Is_InPolicy = false;
                                }
                            });
                        }
                    }

                    // The comparison summary is built only after policy marking, so its InPolicy
                    // and OutPolicy values reflect the final flags. The preview objects built
                    // before marking are replaced here.
                    if (lstAirResult.Count > 0)
                    {
                        // With equal prices, the stable LINQ sort keeps list order, so the first
                        // result at the top or bottom price wins; for example prices 300, 100, 100
                        // give the second item as the minimum.
                        var objMAx = lstAirResult.OrderByDescending(c => c.NetPrice).ToList().FirstOrDefault();
                        // Because the strict scan above also keeps the earliest result on ties,
                        // objMin and objMAx are the same results whose texts went into
                        // minpricedescription and maxpricedescription. The list is non-empty here,
                        // so neither can be null.
                        var objMin = lstAirResult.OrderBy(c => c.NetPrice).ToList().FirstOrDefault();
                        // Rebuilt from the marked result, so InPolicy and OutPolicy match the
                        // flags in the list saved below. OutPolicyReason is always empty in this
                        // method.
                        objMinimum = new TalviNex.TripPlanner.FlightComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Min,
                            Airline = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => (x.Stops != 0 ? x.Stops.ToString() : "No Stop"))),
                            Duration = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = (objMin.Is_InPolicy ? true : false),
                            OutPolicy = (objMin.Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            DeptTime = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", objMin.AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = objMin.NetPrice
                        };
                        // Same field layout as the minimum row. With a single result, both rows
                        // describe the same item and differ only in Type.
                        objMaximum = new TalviNex.TripPlanner.FlightComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Max,
                            Airline = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => (x.Stops != 0 ? x.Stops.ToString() : "No Stop"))),
                            Duration = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = (objMAx.Is_InPolicy ? true : false),
                            OutPolicy = (objMAx.Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            DeptTime = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", objMAx.AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = objMAx.NetPrice
                        };
                        // The stored list always holds exactly two rows in this order: minimum
                        // first, then maximum.
                        lstFlight.Add(objMinimum);
                        lstFlight.Add(objMaximum);

                        // AirResut holds a new empty AirResult, so the stored summary carries data
                        // from this search only through its comparison rows.
                        TalviNex.TripPlanner.TripPlanner_FlightSummary objTLFlightSummary = new TalviNex.TripPlanner.TripPlanner_FlightSummary
                        {
                            AirResut = new TalviNex.SabreWebservices.AirResult(),
                            lstFlightComparisonDetails = lstFlight
                        };
                        // Removing before setting ensures the new summary fully replaces any
                        // earlier one under this key.
                        HttpContextHelper.Current.Session.Remove(En_Session.Session_FlightSummary.ToString());
                        SessionHelper.SetObjectAsJson(En_Session.Session_FlightSummary.ToString(), objTLFlightSummary);
                    }

                    // The whole result list, with its policy flags now set, is saved for later
                    // steps under the base-fare key.
                    SessionHelper.SetObjectAsJson(En_Session.SearchResultBaseFare.ToString(), lstAirResult);
                }
                else if (service == "Hotel")
                {
                    // Same sequence as flights: seed from the first result, scan for the range,
                    // save the search, mark policy, then build the comparison summary.
                    TalviNex.Hotel.Hotel_Search_RQ objHotelSearch = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Session_HotelSearch.ToString());
                    // Cast to the hotel result list. This is the same instance that the policy
                    // loop marks and that the final save writes.
                    List<TalviNex.Hotel.Hotel_Search_Result> lstAirResult = (List<TalviNex.Hotel.Hotel_Search_Result>)lstResult;
                    List<TalviNex.TripPlanner.HotelComparisonDetails> lstHotel = new List<TalviNex.TripPlanner.HotelComparisonDetails>();
                    TalviNex.TripPlanner.HotelComparisonDetails objMinimum = new TalviNex.TripPlanner.HotelComparisonDetails();
                    TalviNex.TripPlanner.HotelComparisonDetails objMaximum = new TalviNex.TripPlanner.HotelComparisonDetails();
                    // Seeding happens only when hotels exist. Otherwise the stored search keeps
                    // its earlier minprice and maxprice, because the scan below then has nothing
                    // to compare.
                    if (lstAirResult.Count > 0)
                    {
                        objHotelSearch.minprice = lstAirResult[0].PriceFrom;
                        objHotelSearch.minpricedescription = lstAirResult[0].HotelName;
                        // Rating turns HotelCategory into text, so 0 gives No Star and 4 gives 4
                        // Star. Amount is PriceFrom rounded to two places, so 120.456 becomes
                        // 120.46, while minprice keeps the unrounded value.
                        objMinimum = new TalviNex.TripPlanner.HotelComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Min,
                            HotelName = lstAirResult[0].HotelName,
                            Rating = lstAirResult[0].HotelCategory == 0 ? "No Star" : lstAirResult[0].HotelCategory + " Star",
                            Location = lstAirResult[0].Address,
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = Math.Round(lstAirResult[0].PriceFrom, 2)
                        };

                        // With a single hotel, minprice and maxprice are equal and both
                        // descriptions carry that hotel's name.
                        objHotelSearch.maxprice = lstAirResult[0].PriceFrom;
                        objHotelSearch.maxpricedescription = lstAirResult[0].HotelName;
                        objMaximum = new TalviNex.TripPlanner.HotelComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Max,
                            HotelName = lstAirResult[0].HotelName,
                            Rating = lstAirResult[0].HotelCategory == 0 ? "No Star" : lstAirResult[0].HotelCategory + " Star",
                            Location = lstAirResult[0].Address,
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = Math.Round(lstAirResult[0].PriceFrom, 2)
                        };

                    }

                    // Errors in this scan are swallowed so the session save and policy marking
                    // still run.
                    try
                    {
                        // The seed came from item 0 and this scan is strict, so ties keep the
                        // earlier hotel. An exception partway leaves min and max at whatever had
                        // been reached.
                        lstAirResult.ForEach(x =>
                        {
                            if (objHotelSearch.minprice > x.PriceFrom)
                            {
                                objHotelSearch.minprice = x.PriceFrom;
                                objHotelSearch.minpricedescription = x.HotelName;
                                // This pass builds comparison rows from unmarked results; the
                                // second pass after marking overwrites them.
                                objMinimum = new TalviNex.TripPlanner.HotelComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Min,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory + " Star",
                                    Location = x.Address,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = Math.Round(x.PriceFrom, 2)
                                };
                            }

                            // Worked example: PriceFrom 150, 90, 200 ends with minprice 90 and
                            // maxprice 200, each with that hotel's name as its description.
                            if (objHotelSearch.maxprice < x.PriceFrom)
                            {
                                objHotelSearch.maxprice = x.PriceFrom;
                                objHotelSearch.maxpricedescription = x.HotelName;
                                // This maximum row comes from the unmarked hotel. When the list is
                                // non-empty, the final pass replaces it, and it survives only if
                                // that pass fails before reaching the dearest hotel.
                                objMaximum = new TalviNex.TripPlanner.HotelComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Max,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory + " Star",
                                    Location = x.Address,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = Math.Round(x.PriceFrom, 2)
                                };
                            }
                        });
                    }
                    catch (Exception ex) { }

                    // The hotel search is saved with its range before marking, so this save stands
                    // even when the policy step later throws.
                    SessionHelper.SetObjectAsJson(En_Session.Session_HotelSearch.ToString(), objHotelSearch);

                    // Marking works as for flights. Each hotel gets a rule code from the first
                    // policy row's startstid, and then hotels left with neither flag get the
                    // default nature.
                    if (lstTravelPolicies != null)
                    {
                        foreach (var airResult in (List<TalviNex.Hotel.Hotel_Search_Result>)lstResult)
                        {
                            // Passes the literal Hotel with each result, and only the returned
                            // integer code is used here.
                            int policy = SetPolicyInResult(Convert.ToInt16(lstTravelPolicies.FirstOrDefault().startstid), "Hotel", airResult);
                            if (policy == 1)
                            {
                                airResult.Is_InPolicy = true;
                                airResult.Is_OutPolicy = false;
                            }
                            else if (policy == 2)
                            {
                                airResult.Is_OutPolicy = true;
                                airResult.Is_InPolicy = false;
                            }
                            else if (policy == 0)
                            {
                                // Code 0 clears both flags so the default-nature pass takes this
                                // hotel. A code other than 0, 1 or 2 keeps the incoming flags, so
                                // such a hotel skips that pass only if it already had a flag.
                                airResult.Is_InPolicy = airResult.Is_OutPolicy = false;
                            }
                        }
                        // The filter is turned into a list once, before any flag changes, so every
                        // hotel left with neither flag after the rule loop is included, wherever
                        // it sits in the list.
                        if (((List<TalviNex.Hotel.Hotel_Search_Result>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false) != null)
                        {
                            ((List<TalviNex.Hotel.Hotel_Search_Result>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false).ToList().ForEach(x =>
                            {
                                if (TravelPolicy_DefaultNature == 1)
                                {
                                    x.Is_InPolicy = true;
                                    x.Is_OutPolicy = false;
                                }
                                else if (TravelPolicy_DefaultNature == 2)
                                {
                                    x.Is_OutPolicy = true;
                                    x.Is_InPolicy = false;
                                }
                                else
                                {
                                    x.Is_OutPolicy = x.Is_InPolicy = false;
                                }
                            });
                        }
                    }

                    // Recomputes min and max after policy marking so the comparison rows carry
                    // final flags. The first result's rows are always rebuilt, so they carry
                    // final flags when it is itself the cheapest or dearest.
                    try
                    {
                        // This pass has its own try, so a failure while building rows still lets
                        // the summary and the hotel list be saved with whichever rows were built.
                        if (lstAirResult.Count > 0)
                        {
                            // Local minPrice and maxPrice are used only to pick rows. The search
                            // object's range was already saved and is not changed here.
                            decimal minPrice = lstAirResult[0].PriceFrom;
                            decimal maxPrice = lstAirResult[0].PriceFrom;
                            // Worked example: PriceFrom 150, 90, 200, 90 builds both rows from
                            // item 0 first. The minimum row then moves to item 1 and the maximum
                            // to item 2. Item 3 ties at 90 and does not replace item 1.
                            lstAirResult.ForEach(delegate (TalviNex.Hotel.Hotel_Search_Result x)
                            {
                            // minPrice
                            if (minPrice > x.PriceFrom || object.ReferenceEquals(x, lstAirResult[0]))
                                {
                                    minPrice = x.PriceFrom;
                                    // Rows in this pass fill Location from the hotel's Location
                                    // property, while the earlier rows used Address.
                                    objMinimum = new TalviNex.TripPlanner.HotelComparisonDetails
                                    {
                                        Type = TalviNex.TripPlanner.ComparisonType.Min,
                                        HotelName = x.HotelName,
                                        Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory + " Star",
                                        Location = x.Location,
                                        InPolicy = (x.Is_InPolicy ? true : false),
                                        OutPolicy = (x.Is_OutPolicy ? true : false),
                                        OutPolicyReason = "",
                                        Amount = Math.Round(x.PriceFrom, 2)
                                    };
                                }
                                // maxPrice
                                if (maxPrice < x.PriceFrom || object.ReferenceEquals(x, lstAirResult[0]))
                                {
                                    // Equal maximum prices keep the earlier hotel, since only a
                                    // strictly higher price, or item 0 itself, rebuilds the row.
                                    maxPrice = x.PriceFrom;
                                    objMaximum = new TalviNex.TripPlanner.HotelComparisonDetails
                                    {
                                        Type = TalviNex.TripPlanner.ComparisonType.Max,
                                        HotelName = x.HotelName,
                                        Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory + " Star",
                                        Location = x.Location,
                                        InPolicy = (x.Is_InPolicy ? true : false),
                                        OutPolicy = (x.Is_OutPolicy ? true : false),
                                        OutPolicyReason = "",
                                        Amount = Math.Round(x.PriceFrom, 2)
                                    };
                                }
                            });
                        }
                    }
                    catch (Exception ex) { }

                    // Both rows are always added, even for an empty result list, in which case
                    // they are the blank objects created at the start.
                    lstHotel.Add(objMinimum);
                    lstHotel.Add(objMaximum);

                    // HotelResut holds a new empty search request, so only the comparison rows
                    // carry this search's data.
                    TalviNex.TripPlanner.TripPlanner_HotelSummary objTLHotelSummary = new TalviNex.TripPlanner.TripPlanner_HotelSummary
                    {
                        HotelResut = new TalviNex.Hotel.Hotel_Search_RQ(),
                        lstHotelComparisonDetails = lstHotel
                    };
                    // The hotel summary is stored under the same session key as the flight
                    // summary, so whichever service ran last owns that entry.
                    HttpContextHelper.Current.Session.Remove(En_Session.Session_FlightSummary.ToString());
                    SessionHelper.SetObjectAsJson(En_Session.Session_FlightSummary.ToString(), objTLHotelSummary);

                    // The hotel list with final policy flags is saved for the booking steps.
                    SessionHelper.SetObjectAsJson(En_Session.Session_HotelResult.ToString(), lstAirResult);
                }
                else if (service == "Insurance")
                {
                    // Insurance follows the hotel pattern, with the insurance summary also written
                    // under the flight summary key, but only when there are results.
                    TalviNex.Insurance.Ins_Search_RQ objInsSearch = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.Session_ProductSearch.ToString());
                    // Any list type other than Ins_Product_Quotation throws here, and the outer
                    // catch returns the list with no insurance session writes.
                    List<TalviNex.Insurance.Ins_Product_Quotation> lstAirResult = (List<TalviNex.Insurance.Ins_Product_Quotation>)lstResult;
                    // Collects the two insurance rows. It is added to and stored only when
                    // quotations exist.
                    List<TalviNex.TripPlanner.InsuranceComparisonDetails> lstHotel = new List<TalviNex.TripPlanner.InsuranceComparisonDetails>();
                    TalviNex.TripPlanner.InsuranceComparisonDetails objMinimum = new TalviNex.TripPlanner.InsuranceComparisonDetails();
                    TalviNex.TripPlanner.InsuranceComparisonDetails objMaximum = new TalviNex.TripPlanner.InsuranceComparisonDetails();
                    // Seeds from the first quotation's Price. Unlike hotel amounts, insurance
                    // amounts are copied without rounding.
                    if (lstAirResult.Count > 0)
                    {
                        objInsSearch.minprice = lstAirResult[0].Price;
                        // Description is product name and duration, for example "Basic Cover : 7";
                        // the comparison row adds " Days" to the same duration.
                        objInsSearch.minpricedescription = lstAirResult[0].ProductName + " : " + lstAirResult[0].Duration;
                        objMinimum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Min,
                            ProductName = lstAirResult[0].ProductName,
                            Duration = lstAirResult[0].Duration + " Days",
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = lstAirResult[0].Price
                        };

                        // With one quotation, both ends and both descriptions name it.
                        objInsSearch.maxprice = lstAirResult[0].Price;
                        objInsSearch.maxpricedescription = lstAirResult[0].ProductName + " : " + lstAirResult[0].Duration;
                        objMaximum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Max,
                            ProductName = lstAirResult[0].ProductName,
                            Duration = lstAirResult[0].Duration + " Days",
                            InPolicy = (lstAirResult[0].Is_InPolicy ? true : false),
                            OutPolicy = (lstAirResult[0].Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = lstAirResult[0].Price
                        };

                    }

                    // Scan errors are swallowed so that the search save, the marking and the final
                    // pass still run, as in the hotel branch.
                    try
                    {
                        lstAirResult.ForEach(x =>
                        {
                            // Worked example: prices 40, 25, 60, 25 end with minprice 25 from the
                            // second quotation and maxprice 60. The fourth quotation, equal at 25,
                            // does not replace the second.
                            if (objInsSearch.minprice > x.Price)
                            {
                                objInsSearch.minprice = x.Price;
                                objInsSearch.minpricedescription = x.ProductName + " : " + x.Duration;
                                objMinimum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Min,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.Price
                                };
                            }

                            // After the seed, min is no greater than max, so a later quotation can
                            // move at most one end: a price below min cannot also be above max.
                            if (objInsSearch.maxprice < x.Price)
                            {
                                objInsSearch.maxprice = x.Price;
                                objInsSearch.maxpricedescription = x.ProductName + " : " + x.Duration;
                                objMaximum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Max,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.Price
                                };
                            }
                        });
                    }
                    catch (Exception ex) { }

                    // Saved under the product search key before marking, so the stored range and
                    // descriptions do not depend on policy flags.
                    SessionHelper.SetObjectAsJson(En_Session.Session_ProductSearch.ToString(), objInsSearch);

                    if (lstTravelPolicies != null)
                    {
                        foreach (var airResult in (List<TalviNex.Insurance.Ins_Product_Quotation>)lstResult)
                        {
                            // Each quotation is checked against the first policy row only, as for
                            // flights and hotels.
                            int policy = SetPolicyInResult(Convert.ToInt16(lstTravelPolicies.FirstOrDefault().startstid), "Insurance", airResult);
                            // Code 1 or 2 sets the matching flag and clears the other. Code 0
                            // clears both so the default nature applies next.
                            if (policy == 1)
                            {
                                airResult.Is_InPolicy = true;
                                airResult.Is_OutPolicy = false;
                            }
                            else if (policy == 2)
                            {
                                airResult.Is_OutPolicy = true;
                                airResult.Is_InPolicy = false;
                            }
                            else if (policy == 0)
                            {
                                airResult.Is_InPolicy = airResult.Is_OutPolicy = false;
                            }
                        }
                        // Runs over all quotations, including any that arrived with neither flag
                        // and got a code other than 0, 1 or 2, so those also take the default
                        // nature.
                        if (((List<TalviNex.Insurance.Ins_Product_Quotation>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false) != null)
                        {
                            ((List<TalviNex.Insurance.Ins_Product_Quotation>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false).ToList().ForEach(x =>
                            {
                                if (TravelPolicy_DefaultNature == 1)
                                {
                                    x.Is_InPolicy = true;
                                    x.Is_OutPolicy = false;
                                }
                                else if (TravelPolicy_DefaultNature == 2)
                                {
                                    x.Is_OutPolicy = true;
                                    x.Is_InPolicy = false;
                                }
                                else
                                {
                                    x.Is_OutPolicy = x.Is_InPolicy = false;
                                }
                            });
                        }
                    }

                    // Final min and max pass after marking; ties keep the earlier quotation
                    // because the comparisons are strict.
                    if (lstAirResult.Count > 0)
                    {
                        // Local trackers are seeded from item 0. ReferenceEquals forces item 0 to
                        // rebuild both rows with its final flags, even though the seeded preview
                        // already described it.
                        decimal minPrice = lstAirResult[0].Price;
                        decimal maxPrice = lstAirResult[0].Price;
                        // Unlike the hotel final pass, this one has no try of its own. An
                        // exception here goes to the outer catch and skips the summary and the
                        // quotation save.
                        lstAirResult.ForEach(delegate (TalviNex.Insurance.Ins_Product_Quotation x)
                        {
                        // minPrice
                        if (minPrice > x.Price || object.ReferenceEquals(x, lstAirResult[0]))
                            {
                                minPrice = x.Price;
                                objMinimum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Min,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.Price
                                };
                            }
                            // maxPrice
                            if (maxPrice < x.Price || object.ReferenceEquals(x, lstAirResult[0]))
                            {
                                maxPrice = x.Price;
                                objMaximum = new TalviNex.TripPlanner.InsuranceComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Max,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.Price
                                };
                            }
                        });
                        // Rows are added only inside the non-empty check, so with no quotations
                        // the shared summary key is not touched and keeps any summary stored
                        // earlier.
                        lstHotel.Add(objMinimum);
                        lstHotel.Add(objMaximum);
                        // InsuranceResult holds a new empty request, and only the comparison rows
                        // carry data from this search.
                        TalviNex.TripPlanner.TripPlanner_InsuranceSummary objTLHotelSummary = new TalviNex.TripPlanner.TripPlanner_InsuranceSummary
                        {
                            InsuranceResult = new TalviNex.Insurance.Ins_Search_RQ(),
                            lstInsuranceComparisonDetails = lstHotel
                        };
                        HttpContextHelper.Current.Session.Remove(En_Session.Session_FlightSummary.ToString());
                        SessionHelper.SetObjectAsJson(En_Session.Session_FlightSummary.ToString(), objTLHotelSummary);
                    }

                    // The quotation list with final flags is saved whether or not it is empty.
                    SessionHelper.SetObjectAsJson(En_Session.Session_ProductQuotation.ToString(), lstAirResult);
                }
                else if (service == "MeetGreet")
                {
                    // Meet-and-greet works only on results whose Remark is in the fixed set listed
                    // below; others are left out of the price range, rule checks and summary.
                    TalviNex.MeetGreet.MeetGreet_Search_RQ objMeetGreetSearch = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.Session_MeetGreetSearch.ToString());
                    // Cast to the meet-and-greet list. The steps below filter it on Remark, while
                    // the final save keeps every item.
                    List<TalviNex.MeetGreet.MeetGreet_Search_Result> lstAirResult = (List<TalviNex.MeetGreet.MeetGreet_Search_Result>)lstResult;
                    // Holds the two meet-and-greet rows. It is filled and stored only when objmr
                    // was found.
                    List<TalviNex.TripPlanner.MeetGreetComparisonDetails> lstHotel = new List<TalviNex.TripPlanner.MeetGreetComparisonDetails>();
                    TalviNex.TripPlanner.MeetGreetComparisonDetails objMinimum = new TalviNex.TripPlanner.MeetGreetComparisonDetails();
                    TalviNex.TripPlanner.MeetGreetComparisonDetails objMaximum = new TalviNex.TripPlanner.MeetGreetComparisonDetails();
                    // The seed is the first result in that set; when no result is in the set,
                    // objmr is null and the seed is skipped.
                    var objmr = lstAirResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN").ToList().FirstOrDefault();
                    // With no result in the Remark set, the stored search keeps its earlier range,
                    // the scan below finds nothing, and no summary is written.
                    if (objmr != null)
                    {
                        // Prices here come from TotalBasePrice. The description joins the product
                        // name and the result's own ProductCategory with " : ".
                        objMeetGreetSearch.minprice = objmr.TotalBasePrice;
                        objMeetGreetSearch.minpricedescription = objmr.ProductName + " : " + objmr.ProductCategory;
                        // ProductName joins code and name with #, so code A1 and name Basic give
                        // A1#Basic. ProductCategory comes from the stored search's Service, not
                        // from the result.
                        objMinimum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Min,
                            ProductName = objmr.ProductCode + "#" + objmr.ProductName,
                            ProductCategory = objMeetGreetSearch.Service,
                            InPolicy = (objmr.Is_InPolicy ? true : false),
                            OutPolicy = (objmr.Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = objmr.TotalBasePrice
                        };

                        // The maximum is seeded from the same first filtered result, so one
                        // qualifying result yields equal minimum and maximum.
                        objMeetGreetSearch.maxprice = objmr.TotalBasePrice;
                        objMeetGreetSearch.maxpricedescription = objmr.ProductName + " : " + objmr.ProductCategory;
                        objMaximum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                        {
                            Type = TalviNex.TripPlanner.ComparisonType.Max,
                            ProductName = objmr.ProductCode + "#" + objmr.ProductName,
                            ProductCategory = objMeetGreetSearch.Service,
                            InPolicy = (objmr.Is_InPolicy ? true : false),
                            OutPolicy = (objmr.Is_OutPolicy ? true : false),
                            OutPolicyReason = "",
                            Amount = objmr.TotalBasePrice
                        };

                    }

                    try
                    {
                        // The same Remark filter must stay in step across the seed, this scan,
                        // policy marking and the final pass, or the range and summary will cover
                        // different items.
                        lstAirResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN").ToList().ForEach(x =>
                        {
                            // Worked example: filtered prices 80, 120, 60 seed at 80 and end with
                            // minprice 60 and maxprice 120. Items outside the Remark set never
                            // move either end.
                            if (objMeetGreetSearch.minprice > x.TotalBasePrice)
                            {
                                objMeetGreetSearch.minprice = x.TotalBasePrice;
                                objMeetGreetSearch.minpricedescription = x.ProductName + " : " + x.ProductCategory;
                                objMinimum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Min,
                                    ProductName = x.ProductCode + "#" + x.ProductName,
                                    ProductCategory = objMeetGreetSearch.Service,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.TotalBasePrice
                                };
                            }

                            if (objMeetGreetSearch.maxprice < x.TotalBasePrice)
                            {
                                objMeetGreetSearch.maxprice = x.TotalBasePrice;
                                objMeetGreetSearch.maxpricedescription = x.ProductName + " : " + x.ProductCategory;
                                objMaximum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Max,
                                    ProductName = x.ProductCode + "#" + x.ProductName,
                                    ProductCategory = objMeetGreetSearch.Service,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.TotalBasePrice
                                };
                            }
                        });
                    }
                    catch (Exception ex) { }

                    // The search object is saved with the range of filtered results only.
                    SessionHelper.SetObjectAsJson(En_Session.Session_MeetGreetSearch.ToString(), objMeetGreetSearch);

                    if (lstTravelPolicies != null)
                    {
                        // Only filtered results get a rule check, but the default-nature pass
                        // below covers the whole list, so results outside the set take the
                        // corporate default.
                        foreach (var airResult in ((List<TalviNex.MeetGreet.MeetGreet_Search_Result>)lstResult).Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN").ToList())
                        {
                            // The incoming service name is passed through here, where other
                            // branches pass a literal; both equal "MeetGreet" at this point.
                            int policy = SetPolicyInResult(Convert.ToInt16(lstTravelPolicies.FirstOrDefault().startstid), service, airResult);
                            // Codes are handled as in the other services: 1 means in policy, 2
                            // means out of policy, 0 clears both flags, and any other code keeps
                            // the incoming flags.
                            if (policy == 1)
                            {
                                airResult.Is_InPolicy = true;
                                airResult.Is_OutPolicy = false;
                            }
                            else if (policy == 2)
                            {
                                airResult.Is_OutPolicy = true;
                                airResult.Is_InPolicy = false;
                            }
                            else if (policy == 0)
                            {
                                airResult.Is_InPolicy = airResult.Is_OutPolicy = false;
                            }
                        }
                        // Covers every meet-and-greet result. With default nature 1, a result
                        // outside the Remark set that arrived unflagged ends up InPolicy true
                        // without any rule check.
                        if (((List<TalviNex.MeetGreet.MeetGreet_Search_Result>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false) != null)
                        {
                            ((List<TalviNex.MeetGreet.MeetGreet_Search_Result>)lstResult).Where(x => x.Is_InPolicy == false && x.Is_OutPolicy == false).ToList().ForEach(x =>
                            {
                                if (TravelPolicy_DefaultNature == 1)
                                {
                                    x.Is_InPolicy = true;
                                    x.Is_OutPolicy = false;
                                }
                                else if (TravelPolicy_DefaultNature == 2)
                                {
                                    x.Is_OutPolicy = true;
                                    x.Is_InPolicy = false;
                                }
                                else
                                {
                                    x.Is_OutPolicy = x.Is_InPolicy = false;
                                }
                            });
                        }
                    }

                    // Gated on objmr rather than on the list count, so a list holding only results
                    // outside the Remark set gets no summary.
                    if (objmr != null)
                    {
                        // Like the earlier seed, this one takes the first result in the Remark
                        // set; its rows are always rebuilt with the final flags.
                        decimal minPrice = objmr.TotalBasePrice;
                        // The seed is objmr's price rather than item 0's, since item 0 may lie
                        // outside the Remark set.
                        decimal maxPrice = objmr.TotalBasePrice;
                        // The ReferenceEquals test against objmr fires on the first iteration,
                        // because objmr is the first item this same filter yields from the same
                        // list. Both rows therefore start from it.
                        lstAirResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN").ToList().ForEach(delegate (TalviNex.MeetGreet.MeetGreet_Search_Result x)
                        {
                        // minPrice
                        if (minPrice > x.TotalBasePrice || object.ReferenceEquals(x, objmr))
                            {
                                minPrice = x.TotalBasePrice;
                                objMinimum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Min,
                                    ProductName = x.ProductCode + "#" + x.ProductName,
                                    ProductCategory = objMeetGreetSearch.Service,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.TotalBasePrice
                                };
                            }
                            // maxPrice
                            if (maxPrice < x.TotalBasePrice || object.ReferenceEquals(x, objmr))
                            {
                                maxPrice = x.TotalBasePrice;
                                objMaximum = new TalviNex.TripPlanner.MeetGreetComparisonDetails
                                {
                                    Type = TalviNex.TripPlanner.ComparisonType.Max,
                                    ProductName = x.ProductCode + "#" + x.ProductName,
                                    ProductCategory = objMeetGreetSearch.Service,
                                    InPolicy = (x.Is_InPolicy ? true : false),
                                    OutPolicy = (x.Is_OutPolicy ? true : false),
                                    OutPolicyReason = "",
                                    Amount = x.TotalBasePrice
                                };
                            }
                        });
                        // Both rows are built after policy marking from filtered results.
                        lstHotel.Add(objMinimum);
                        lstHotel.Add(objMaximum);
                        // MeetGreetResut holds a new empty search request, and only the comparison
                        // rows carry this search's data.
                        TalviNex.TripPlanner.TripPlanner_MeetGreetSummary objTLHotelSummary = new TalviNex.TripPlanner.TripPlanner_MeetGreetSummary
                        {
                            MeetGreetResut = new TalviNex.MeetGreet.MeetGreet_Search_RQ(),
                            lstMeetGreetComparisonDetails = lstHotel
                        };
                        HttpContextHelper.Current.Session.Remove(En_Session.Session_FlightSummary.ToString());
                        // Stored only when a qualifying result exists. Otherwise the shared
                        // summary key keeps whatever an earlier service stored.
                        SessionHelper.SetObjectAsJson(En_Session.Session_FlightSummary.ToString(), objTLHotelSummary);
                    }

                    // The full list, including results outside the Remark set, is saved with its
                    // final flags.
                    SessionHelper.SetObjectAsJson(En_Session.Session_MGQuatation.ToString(), lstAirResult);
                }

                // The same list instance is returned, now carrying the policy flags set above, so
                // callers can keep chaining.
                return lstResult;
            }
            catch (Exception ex)
            {
                // The exception is discarded without being logged or rethrown, and the caller gets
                // back the same list instance it passed in.
                return lstResult;
            }
        }
    }
}
