/*
 * Finds the cheapest and the most expensive entry in one list of search results (flights, hotels,
 * insurance quotes or meet-and-greet products) and writes the outcome into session state. The
 * service string chooses the branch and decides which list type the untyped lstResult is cast to.
 * Each branch follows the same steps: read the saved search request from session, seed min and max
 * from a first result, scan the list to update the request's minprice, maxprice and their
 * descriptions, and save the request back. It then scans again to build a two-entry comparison
 * list, minimum first and maximum second, wraps it in a trip-planner summary and stores it under
 * the StpTravelPlanner key. A service value other than the four literals touches no session key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex.TripPlanner;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using System.Data;
using System.Data.OleDb;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using TalviNex.Hotel;
using TalviNex.MeetGreet;
using TalviNex.Insurance;

namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {
        /// <summary>
        /// Written as an extension on object so a caller can write
        /// results.SetMinMaxDetailTPSummary("Hotel"). The service check uses ==, so it is
        /// case-sensitive and must match "Flight", "Hotel", "Insurance" or "MeetGreet" exactly.
        /// Nothing is returned; every result goes into session.
        /// </summary>
        public static void SetMinMaxDetailTPSummary(this object lstResult, String service)
        {
            // The outer try logs any failure that no inner try catches, such as a failed cast or
            // reading element 0 of an empty list. Session writes that finished before the failure
            // are kept.
            try
            {
                // In the flight branch the price is AirResult.NetPrice. The text descriptions use
                // only the first leg (AirResultFromTo[0]) and that leg's first FlightDetails
                // entry.
                if (service == "Flight")
                {
                    // This search request is updated in place and written back under the same
                    // AirSearch key once the first scan ends.
                    AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                    // A direct cast. If lstResult is not really a List<AirResult>, an
                    // InvalidCastException goes to the outer catch before any session write.
                    List<AirResult> lstAirResult = (List<AirResult>)lstResult;
                    // This list always ends up with exactly two entries, the minimum and then the
                    // maximum.
                    List<FlightComparisonDetails> lstFlightComparisonDetails = new List<FlightComparisonDetails> { };
                    // These defaults are replaced only when the list has at least one result.
                    FlightComparisonDetails objMinimumFlight = new FlightComparisonDetails();
                    FlightComparisonDetails objMaximumFlight = new FlightComparisonDetails();

                    // Seeding from a real first element means the scans below replace a value only
                    // on a strictly lower or strictly higher price. On an empty list the seeding
                    // is skipped.
                    if (lstAirResult.Count > 0)
                    {
                        // Example with prices 500, 300, 800: minprice and maxprice both start at
                        // 500, and the scan ends with minprice 300 and maxprice 800.
                        objAirSearch.minprice = lstAirResult[0].NetPrice;

                        // The description is the first leg's airline name, class and duration
                        // joined by " : ".
                        objAirSearch.minpricedescription = lstAirResult[0].AirResultFromTo[0].AirlineName + " : " + lstAirResult[0].AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + lstAirResult[0].AirResultFromTo[0].Duration;

                        // Leg fields are joined with " | " in leg order, so a two-leg trip gives
                        // two airline names separated by a bar. Stops shows "No Stop" for zero and
                        // the count otherwise. Times use the "hh:mm tt" pattern, which is 12-hour
                        // time with an AM/PM designator. Type 0 tags the minimum entry.
                        objMinimumFlight = new FlightComparisonDetails()
                        {
                            Type = 0,
                            Airline = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Stops != 0 ? x.Stops.ToString() : "No Stop")),
                            Duration = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = lstAirResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstAirResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            DeptTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = lstAirResult[0].NetPrice
                        };

                        // maxprice gets the same seed as minprice, so a list with one result gives
                        // a maximum equal to its minimum.
                        objAirSearch.maxprice = lstAirResult[0].NetPrice;

                        // Same format as the minimum description.
                        objAirSearch.maxpricedescription = lstAirResult[0].AirResultFromTo[0].AirlineName + " : " + lstAirResult[0].AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + lstAirResult[0].AirResultFromTo[0].Duration;

                        // This is the same projection as the minimum entry, tagged Type 2. With
                        // one result, both entries describe the same flight.
                        objMaximumFlight = new FlightComparisonDetails()
                        {
                            Type = 2,
                            Airline = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.AirlineName)),
                            Class = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.FlightDetails[0].FlightClass)),
                            Stops = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Stops != 0 ? x.Stops.ToString() : "No Stop")),
                            Duration = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.Duration)),
                            InPolicy = lstAirResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstAirResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            DeptTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.DepartureDateTime.ToString("hh:mm tt"))),
                            ArrTime = string.Join(" | ", lstAirResult[0].AirResultFromTo.ToList().Select(x => x.ArrivalDateTime.ToString("hh:mm tt"))),
                            Amount = lstAirResult[0].NetPrice
                        };
                    }

                    // The first scan updates only the session search request. Because the tests
                    // are strict, the earliest result wins a tie: prices 300, 300 keep the
                    // description of the first 300.
                    lstAirResult.ForEach((x) =>
                    {
                        // The comparison is against the request's own minprice, which was seeded
                        // from element 0 just above.
                        if (objAirSearch.minprice > x.NetPrice)
                        {
                            objAirSearch.minprice = x.NetPrice;
                            objAirSearch.minpricedescription = x.AirResultFromTo[0].AirlineName + " : " + x.AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + x.AirResultFromTo[0].Duration;
                        }

                        if (objAirSearch.maxprice < x.NetPrice)
                        {
                            objAirSearch.maxprice = x.NetPrice;
                            objAirSearch.maxpricedescription = x.AirResultFromTo[0].AirlineName + " : " + x.AirResultFromTo[0].FlightDetails[0].FlightClass + " : " + x.AirResultFromTo[0].Duration;
                        }
                    });
                    // The request is saved before the summary is built, so its min and max persist
                    // even if a later step throws.
                    SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objAirSearch);

                    // The second scan keeps its own local min and max, again seeded from element
                    // 0. On an empty list this read throws to the outer catch, so the
                    // StpTravelPlanner entry is left as it was and the error is logged.
                    decimal min_Price = lstAirResult[0].NetPrice;
                    decimal max_Price = lstAirResult[0].NetPrice;

                    // This scan uses the same seed and the same strict tests as the first, so it
                    // ends on the same cheapest and dearest results. Each new extreme replaces the
                    // whole comparison object instead of changing its fields.
                    lstAirResult.ForEach((x) =>
                    {
                        // Worked trace for prices 500, 300, 800: the first element changes
                        // nothing, 300 replaces the minimum entry and 800 replaces the maximum
                        // entry.
                        if (min_Price > x.NetPrice)
                        {
                            min_Price = x.NetPrice;
                            objMinimumFlight = new FlightComparisonDetails()
                            {
                                Type = 0,
                                Airline = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.AirlineName)),
                                Class = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.FlightDetails[0].FlightClass)),
                                Stops = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.Stops != 0 ? y.Stops.ToString() : "No Stop")),
                                Duration = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.Duration)),
                                InPolicy = x.Is_InPolicy == true ? true : false,
                                OutPolicy = x.Is_OutPolicy == true ? true : false,
                                OutPolicyReason = String.Empty,
                                DeptTime = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.DepartureDateTime.ToString("hh:mm tt"))),
                                ArrTime = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.ArrivalDateTime.ToString("hh:mm tt"))),
                                Amount = x.NetPrice
                            };
                        }

                        if (max_Price < x.NetPrice)
                        {
                            max_Price = x.NetPrice;
                            objMaximumFlight = new FlightComparisonDetails()
                            {
                                Type = 2,
                                Airline = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.AirlineName)),
                                Class = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.FlightDetails[0].FlightClass)),
                                Stops = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.Stops != 0 ? y.Stops.ToString() : "No Stop")),
                                Duration = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.Duration)),
                                InPolicy = x.Is_InPolicy == true ? true : false,
                                OutPolicy = x.Is_OutPolicy == true ? true : false,
                                OutPolicyReason = String.Empty,
                                DeptTime = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.DepartureDateTime.ToString("hh:mm tt"))),
                                ArrTime = string.Join(" | ", x.AirResultFromTo.ToList().Select(y => y.ArrivalDateTime.ToString("hh:mm tt"))),
                                Amount = x.NetPrice
                            };
                        }
                    });

                    // The minimum entry is added first and the maximum second, so each one's
                    // position in the list is fixed.
                    lstFlightComparisonDetails.Add(objMinimumFlight);
                    lstFlightComparisonDetails.Add(objMaximumFlight);

                    // AirResut is given an empty AirResult; only the comparison list carries the
                    // computed data.
                    TripPlanner_FlightSummary objTripPlanner_FlightSummary = new TripPlanner_FlightSummary()
                    {
                        AirResut = new AirResult() { },
                        lstFlightComparisonDetails = lstFlightComparisonDetails
                    };

                    // The previous trip-planner entry is removed, whichever service wrote it,
                    // before this flight summary is stored under the same key.
                    HttpContextHelper.Current.Session.Remove(En_Session.StpTravelPlanner.ToString());
                    SessionHelper.SetObjectAsJson(En_Session.StpTravelPlanner.ToString(), objTripPlanner_FlightSummary);
                }
                else if (service == "Hotel")
                {
                    // In the hotel branch the price is PriceFrom and the description is only
                    // HotelName. The search request is read from, and saved back to, the
                    // HotelSearch key.
                    TalviNex.Hotel.Hotel_Search_RQ objHotelSearch = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelSearch.ToString());
                    // A direct cast to List<Hotel_Search_Result>. A mismatch is caught and logged
                    // by the outer try.
                    List<Hotel_Search_Result> lstHotelResult = (List<Hotel_Search_Result>)lstResult;
                    List<HotelComparisonDetails> lstHotelComparisonDetails = new List<HotelComparisonDetails> { };
                    HotelComparisonDetails objMinimum = new HotelComparisonDetails();
                    HotelComparisonDetails objMaximum = new HotelComparisonDetails();

                    // Without results, objHotelSearch keeps the minprice and maxprice it already
                    // held in session.
                    if (lstHotelResult.Count > 0)
                    {
                        // Seeding from the first hotel gives the strict comparisons in the scan a
                        // real starting value.
                        objHotelSearch.minprice = lstHotelResult[0].PriceFrom;

                        objHotelSearch.minpricedescription = lstHotelResult[0].HotelName;

                        // Rating turns HotelCategory into text: 0 becomes "No Star" and 4 becomes
                        // "4 Star". In this projection Location is filled from Address. Type 0
                        // tags the minimum entry.
                        objMinimum = new HotelComparisonDetails()
                        {
                            Type = 0,
                            HotelName = lstHotelResult[0].HotelName,
                            Rating = lstHotelResult[0].HotelCategory == 0 ? "No Star" : lstHotelResult[0].HotelCategory.ToString() + " Star",
                            Location = lstHotelResult[0].Address,
                            InPolicy = lstHotelResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstHotelResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = lstHotelResult[0].PriceFrom
                        };

                        // With a single hotel, maxprice equals minprice and both descriptions name
                        // that hotel.
                        objHotelSearch.maxprice = lstHotelResult[0].PriceFrom;

                        objHotelSearch.maxpricedescription = lstHotelResult[0].HotelName;

                        // This is the same projection tagged Type 2, so the two entries differ
                        // only in Type until the scan finds different extremes.
                        objMaximum = new HotelComparisonDetails()
                        {
                            Type = 2,
                            HotelName = lstHotelResult[0].HotelName,
                            Rating = lstHotelResult[0].HotelCategory == 0 ? "No Star" : lstHotelResult[0].HotelCategory.ToString() + " Star",
                            Location = lstHotelResult[0].Address,
                            InPolicy = lstHotelResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstHotelResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = lstHotelResult[0].PriceFrom
                        };
                    }

                    // The first scan has its own try with an empty catch. An exception from any
                    // hotel ends the scan silently, and the min and max found so far are still
                    // saved below.
                    try
                    {
                        // Strict tests mean the first hotel among equal prices is kept.
                        lstHotelResult.ForEach((x) =>
                        {
                            // For prices 120, 90, 150, minprice moves from 120 to 90 and maxprice
                            // from 120 to 150.
                            if (objHotelSearch.minprice > x.PriceFrom)
                            {
                                objHotelSearch.minprice = x.PriceFrom;
                                objHotelSearch.minpricedescription = x.HotelName;

                                objMinimum = new HotelComparisonDetails()
                                {
                                    Type = 0,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory.ToString() + " Star",
                                    Location = x.Address,
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.PriceFrom
                                };
                            }

                            if (objHotelSearch.maxprice < x.PriceFrom)
                            {
                                objHotelSearch.maxprice = x.PriceFrom;
                                objHotelSearch.maxpricedescription = x.HotelName;

                                objMaximum = new HotelComparisonDetails()
                                {
                                    Type = 2,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory.ToString() + " Star",
                                    Location = x.Address,
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.PriceFrom
                                };
                            }
                        });
                    }
                    catch (Exception) { }

                    // The updated request goes back under HotelSearch whether the scan finished or
                    // was cut short.
                    SessionHelper.SetObjectAsJson(En_Session.HotelSearch.ToString(), objHotelSearch);

                    // Reading element 0 happens inside this try. On an empty list the exception is
                    // swallowed here, so the hotel summary below is still written with the two
                    // default-constructed entries.
                    try
                    {
                        decimal min_Price = lstHotelResult[0].PriceFrom;
                        decimal max_Price = lstHotelResult[0].PriceFrom;

                        // The second scan rebuilds objMinimum and objMaximum from scratch, using
                        // local seeds taken from element 0.
                        lstHotelResult.ForEach((x) =>
                        {
                            if (min_Price > x.PriceFrom)
                            {
                                min_Price = x.PriceFrom;

                                // In this scan Location is taken from the result's Location
                                // property.
                                objMinimum = new HotelComparisonDetails()
                                {
                                    Type = 0,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory.ToString() + " Star",
                                    Location = x.Location,
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.PriceFrom
                                };
                            }

                            // The test is strict, so a later hotel with the same top price does
                            // not replace the earlier one.
                            if (max_Price < x.PriceFrom)
                            {
                                max_Price = x.PriceFrom;
                                objMaximum = new HotelComparisonDetails()
                                {
                                    Type = 2,
                                    HotelName = x.HotelName,
                                    Rating = x.HotelCategory == 0 ? "No Star" : x.HotelCategory.ToString() + " Star",
                                    Location = x.Location,
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.PriceFrom
                                };
                            }
                        });
                    }
                    catch (Exception) { }

                    // The minimum entry always goes first and the maximum second.
                    lstHotelComparisonDetails.Add(objMinimum);
                    lstHotelComparisonDetails.Add(objMaximum);

                    // HotelResut is given an empty request object; only the comparison list
                    // carries data.
                    TripPlanner_HotelSummary objTripPlanner_HotelSummary = new TripPlanner_HotelSummary()
                    {
                        HotelResut = new TalviNex.Hotel.Hotel_Search_RQ() { },
                        lstHotelComparisonDetails = lstHotelComparisonDetails
                    };

                    // The previous trip-planner entry is removed before the hotel summary is
                    // stored under the shared StpTravelPlanner key.
                    HttpContextHelper.Current.Session.Remove(En_Session.StpTravelPlanner.ToString());
                    SessionHelper.SetObjectAsJson(En_Session.StpTravelPlanner.ToString(), objTripPlanner_HotelSummary);
                }
                else if (service == "Insurance")
                {
                    // In the insurance branch the price is Price and the description is
                    // "ProductName : Duration". The search request lives under the SearchInsurance
                    // key.
                    TalviNex.Insurance.Ins_Search_RQ objInsSearch = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.SearchInsurance.ToString());
                    // A direct cast to List<Ins_Product_Quotation>. A mismatch goes to the outer
                    // catch.
                    List<Ins_Product_Quotation> lstInsResult = (List<Ins_Product_Quotation>)lstResult;
                    List<InsuranceComparisonDetails> lstInsComparisonDetails = new List<InsuranceComparisonDetails> { };
                    InsuranceComparisonDetails objMinimum = new InsuranceComparisonDetails();
                    InsuranceComparisonDetails objMaximum = new InsuranceComparisonDetails();

                    // Without quotations the request keeps the min and max it already held in
                    // session.
                    if (lstInsResult.Count > 0)
                    {
                        // The first quotation seeds both bounds so the scan's strict tests have a
                        // real starting value.
                        objInsSearch.minprice = lstInsResult[0].Price;

                        objInsSearch.minpricedescription = lstInsResult[0].ProductName + " : " + lstInsResult[0].Duration;

                        // Duration gets " Days" appended, so a duration of 7 is shown as "7 Days",
                        // while the description above shows the bare 7.
                        objMinimum = new InsuranceComparisonDetails()
                        {
                            Type = 0,
                            ProductName = lstInsResult[0].ProductName,
                            Duration = lstInsResult[0].Duration + " Days",
                            InPolicy = lstInsResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstInsResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = lstInsResult[0].Price
                        };

                        objInsSearch.maxprice = lstInsResult[0].Price;

                        objInsSearch.maxpricedescription = lstInsResult[0].ProductName + " : " + lstInsResult[0].Duration;

                        // This is the same projection tagged Type 2. With one quotation, both
                        // entries describe it.
                        objMaximum = new InsuranceComparisonDetails()
                        {
                            Type = 2,
                            ProductName = lstInsResult[0].ProductName,
                            Duration = lstInsResult[0].Duration + " Days",
                            InPolicy = lstInsResult[0].Is_InPolicy == true ? true : false,
                            OutPolicy = lstInsResult[0].Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = lstInsResult[0].Price
                        };
                    }

                    // As in the hotel branch, an exception during this scan is swallowed, and the
                    // partial min and max are still saved.
                    try
                    {
                        lstInsResult.ForEach((x) =>
                        {
                            // Worked trace for prices 40, 25, 60: minprice becomes 25 and maxprice
                            // becomes 60. The first 40 changes nothing.
                            if (objInsSearch.minprice > x.Price)
                            {
                                objInsSearch.minprice = x.Price;
                                objInsSearch.minpricedescription = x.ProductName + " : " + x.Duration;

                                objMinimum = new InsuranceComparisonDetails()
                                {
                                    Type = 0,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.Price
                                };
                            }

                            if (objInsSearch.maxprice < x.Price)
                            {
                                objInsSearch.maxprice = x.Price;
                                objInsSearch.maxpricedescription = x.ProductName + " : " + x.Duration;

                                objMaximum = new InsuranceComparisonDetails()
                                {
                                    Type = 2,
                                    ProductName = x.ProductName,
                                    Duration = x.Duration + " Days",
                                    InPolicy = x.Is_InPolicy == true ? true : false,
                                    OutPolicy = x.Is_OutPolicy == true ? true : false,
                                    OutPolicyReason = String.Empty,
                                    Amount = x.Price
                                };
                            }
                        });
                    }
                    catch (Exception) { }
                    // The request is saved before the second scan, which here has no inner try.
                    SessionHelper.SetObjectAsJson(En_Session.SearchInsurance.ToString(), objInsSearch);
                    // On an empty list this read throws to the outer catch, so, unlike the hotel
                    // branch, the trip-planner entry is not replaced.
                    decimal min_Price = lstInsResult[0].Price;
                    decimal max_Price = lstInsResult[0].Price;

                    // The second scan starts from the element-0 seeds and uses the same strict
                    // tests, so it picks the same quotations as the first scan.
                    lstInsResult.ForEach((x) =>
                    {
                        if (min_Price > x.Price)
                        {
                            min_Price = x.Price;
                            objMinimum = new InsuranceComparisonDetails()
                            {
                                Type = 0,
                                ProductName = x.ProductName,
                                Duration = x.Duration + " Days",
                                InPolicy = x.Is_InPolicy == true ? true : false,
                                OutPolicy = x.Is_OutPolicy == true ? true : false,
                                OutPolicyReason = String.Empty,
                                Amount = x.Price
                            };
                        }

                        if (max_Price < x.Price)
                        {
                            max_Price = x.Price;
                            objMaximum = new InsuranceComparisonDetails()
                            {
                                Type = 2,
                                ProductName = x.ProductName,
                                Duration = x.Duration + " Days",
                                InPolicy = x.Is_InPolicy == true ? true : false,
                                OutPolicy = x.Is_OutPolicy == true ? true : false,
                                OutPolicyReason = String.Empty,
                                Amount = x.Price
                            };
                        }
                    });

                    // The fixed order is minimum first, then maximum.
                    lstInsComparisonDetails.Add(objMinimum);
                    lstInsComparisonDetails.Add(objMaximum);

                    // InsuranceResult is given an empty request object; the comparison list holds
                    // the data.
                    TripPlanner_InsuranceSummary objTripPlanner_InsuranceSummary = new TripPlanner_InsuranceSummary()
                    {
                        InsuranceResult = new TalviNex.Insurance.Ins_Search_RQ() { },
                        lstInsuranceComparisonDetails = lstInsComparisonDetails
                    };

                    // The previous trip-planner entry is removed before the insurance summary is
                    // stored.
                    HttpContextHelper.Current.Session.Remove(En_Session.StpTravelPlanner.ToString());
                    SessionHelper.SetObjectAsJson(En_Session.StpTravelPlanner.ToString(), objTripPlanner_InsuranceSummary);
                }
                else if (service == "MeetGreet")
                {
                    // In the meet-and-greet branch the price is TotalBasePrice and the description
                    // is "ProductName : ProductCategory". The request is read from, and saved back
                    // to, the MeetGreetSearch key.
                    TalviNex.MeetGreet.MeetGreet_Search_RQ objMeetGreetSearch = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreetSearch.ToString());
                    // A direct cast. A wrong list type goes to the outer catch.
                    List<TalviNex.MeetGreet.MeetGreet_Search_Result> lstMeetGreetResult = (List<TalviNex.MeetGreet.MeetGreet_Search_Result>)lstResult;
                    List<MeetGreetComparisonDetails> lstMeetGreetComparisonDetails = new List<MeetGreetComparisonDetails> { };
                    MeetGreetComparisonDetails objMinimum = new MeetGreetComparisonDetails();
                    MeetGreetComparisonDetails objMaximum = new MeetGreetComparisonDetails();

                    // Only results whose Remark is one of the listed codes are considered.
                    // FirstOrDefault returns null when none match, and the seed is then skipped.
                    MeetGreet_Search_Result objMeetGreet_Search_Result1 = lstMeetGreetResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN").ToList().FirstOrDefault();
                    // When no result matches, the first scan below compares against the minprice
                    // and maxprice already stored in the session request, not against any result.
                    if (objMeetGreet_Search_Result1 != null)
                    {
                        // The first matching result seeds both bounds for the strict comparisons
                        // in the first scan.
                        objMeetGreetSearch.minprice = objMeetGreet_Search_Result1.TotalBasePrice;

                        objMeetGreetSearch.minpricedescription = objMeetGreet_Search_Result1.ProductName + " : " + objMeetGreet_Search_Result1.ProductCategory;

                        // ProductName joins code and name with "#", so code P1 and name Transfer
                        // give "P1#Transfer". ProductCategory is copied from the search request's
                        // Service, not from the result.
                        objMinimum = new MeetGreetComparisonDetails()
                        {
                            Type = 0,
                            ProductName = objMeetGreet_Search_Result1.ProductCode + "#" + objMeetGreet_Search_Result1.ProductName,
                            ProductCategory = objMeetGreetSearch.Service,
                            InPolicy = objMeetGreet_Search_Result1.Is_InPolicy == true ? true : false,
                            OutPolicy = objMeetGreet_Search_Result1.Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = objMeetGreet_Search_Result1.TotalBasePrice
                        };

                        // With one matching result, maxprice equals minprice.
                        objMeetGreetSearch.maxprice = objMeetGreet_Search_Result1.TotalBasePrice;

                        objMeetGreetSearch.maxpricedescription = objMeetGreet_Search_Result1.ProductName + " : " + objMeetGreet_Search_Result1.ProductCategory;

                        // This is the same projection tagged Type 2.
                        objMaximum = new MeetGreetComparisonDetails()
                        {
                            Type = 2,
                            ProductName = objMeetGreet_Search_Result1.ProductCode + "#" + objMeetGreet_Search_Result1.ProductName,
                            ProductCategory = objMeetGreetSearch.Service,
                            InPolicy = objMeetGreet_Search_Result1.Is_InPolicy == true ? true : false,
                            OutPolicy = objMeetGreet_Search_Result1.Is_OutPolicy == true ? true : false,
                            OutPolicyReason = String.Empty,
                            Amount = objMeetGreet_Search_Result1.TotalBasePrice
                        };
                    }

                    // An exception during this scan is swallowed, and whatever min and max were
                    // reached are still saved.
                    try
                    {
                        // The same remark filter is applied again, and ToList produces the list
                        // that ForEach walks.
                        lstMeetGreetResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN")
                                .ToList().ForEach((x) =>
                                {
                                    // Strict tests keep the earliest matching result when prices
                                    // tie.
                                    if (objMeetGreetSearch.minprice > x.TotalBasePrice)
                                    {
                                        objMeetGreetSearch.minprice = x.TotalBasePrice;
                                        objMeetGreetSearch.minpricedescription = x.ProductName + " : " + x.ProductCategory;

                                        objMinimum = new MeetGreetComparisonDetails()
                                        {
                                            Type = 0,
                                            ProductName = x.ProductCode + "#" + x.ProductName,
                                            ProductCategory = objMeetGreetSearch.Service,
                                            InPolicy = x.Is_InPolicy == true ? true : false,
                                            OutPolicy = x.Is_OutPolicy == true ? true : false,
                                            OutPolicyReason = String.Empty,
                                            Amount = x.TotalBasePrice
                                        };
                                    }

                                    // Worked trace for matching prices 80, 50, 95: maxprice moves
                                    // from 80 to 95 and minprice from 80 to 50.
                                    if (objMeetGreetSearch.maxprice < x.TotalBasePrice)
                                    {
                                        objMeetGreetSearch.maxprice = x.TotalBasePrice;
                                        objMeetGreetSearch.maxpricedescription = x.ProductName + " : " + x.ProductCategory;

                                        objMaximum = new MeetGreetComparisonDetails()
                                        {
                                            Type = 2,
                                            ProductName = x.ProductCode + "#" + x.ProductName,
                                            ProductCategory = objMeetGreetSearch.Service,
                                            InPolicy = x.Is_InPolicy == true ? true : false,
                                            OutPolicy = x.Is_OutPolicy == true ? true : false,
                                            OutPolicyReason = String.Empty,
                                            Amount = x.TotalBasePrice
                                        };
                                    }
                                });
                    }
                    catch (Exception) { }

                    // The request is saved back before the comparison entries are built.
                    SessionHelper.SetObjectAsJson(En_Session.MeetGreetSearch.ToString(), objMeetGreetSearch);

                    // These local seeds come from element 0 of the whole list, before the remark
                    // filter is applied. On an empty list the read throws to the outer catch, and
                    // the trip-planner entry is not replaced.
                    decimal min_Price = lstMeetGreetResult[0].TotalBasePrice;
                    decimal max_Price = lstMeetGreetResult[0].TotalBasePrice;

                    // Only results that pass the filter are compared against the local seeds. If
                    // no filtered price beats a seed, that entry keeps the object set during
                    // seeding or the first scan.
                    lstMeetGreetResult.Where(x => x.Remark == "DXB_GMG" || x.Remark == "DXB_SMG" || x.Remark == "DXB_BMG" || x.Remark == "DXB_PAX_TRNS" || x.Remark == "DXB_FTRNS" || x.Remark == "DXB_MG_VISA_CAN")
                                .ToList().ForEach((x) =>
                                {
                                    // A strictly lower price replaces the whole minimum object.
                                    if (min_Price > x.TotalBasePrice)
                                    {
                                        min_Price = x.TotalBasePrice;
                                        objMinimum = new MeetGreetComparisonDetails()
                                        {
                                            Type = 0,
                                            ProductName = x.ProductCode + "#" + x.ProductName,
                                            ProductCategory = objMeetGreetSearch.Service,
                                            InPolicy = x.Is_InPolicy == true ? true : false,
                                            OutPolicy = x.Is_OutPolicy == true ? true : false,
                                            OutPolicyReason = String.Empty,
                                            Amount = x.TotalBasePrice
                                        };
                                    }

                                    // A strictly higher price replaces the whole maximum object.
                                    if (max_Price < x.TotalBasePrice)
                                    {
                                        max_Price = x.TotalBasePrice;
                                        objMaximum = new MeetGreetComparisonDetails()
                                        {
                                            Type = 2,
                                            ProductName = x.ProductCode + "#" + x.ProductName,
                                            ProductCategory = objMeetGreetSearch.Service,
                                            InPolicy = x.Is_InPolicy == true ? true : false,
                                            OutPolicy = x.Is_OutPolicy == true ? true : false,
                                            OutPolicyReason = String.Empty,
                                            Amount = x.TotalBasePrice
                                        };
                                    }
                                });

                    // The minimum entry is added first and the maximum second.
                    lstMeetGreetComparisonDetails.Add(objMinimum);
                    lstMeetGreetComparisonDetails.Add(objMaximum);

                    // MeetGreetResut is given an empty request object; the comparison list carries
                    // the data.
                    TripPlanner_MeetGreetSummary objTripPlanner_MeetGreetSummary = new TripPlanner_MeetGreetSummary()
                    {
                        MeetGreetResut = new TalviNex.MeetGreet.MeetGreet_Search_RQ() { },
                        lstMeetGreetComparisonDetails = lstMeetGreetComparisonDetails
                    };

                    // The previous trip-planner entry is removed before the meet-and-greet summary
                    // is stored.
                    HttpContextHelper.Current.Session.Remove(En_Session.StpTravelPlanner.ToString());
                    SessionHelper.SetObjectAsJson(En_Session.StpTravelPlanner.ToString(), objTripPlanner_MeetGreetSummary);
                }
            }
            catch (Exception ex)
            {
                // The service name is appended to the message, for example "... for Hotel". The
                // method does not rethrow, so a caller sees a failure only in the log.
                ErrorLogBL.LogError(En_STP_Module.BAL, En_ErrorType.Error, "Error While Updating TripPlannerSummary Minumum Maximum Detail for " + service, true, ex);
            }
        }
    }
}
