/*
 * Saves an air search as one SearchDetails row plus optional TemplatePaxDetails rows, inside a
 * single database transaction, then records the outcome in the session. InsertAirSearchDetails
 * handles a live search. It spreads the requested locations over numbered slot columns and adds
 * fare rows only for a manual booking that has a ManualSearchId. InsertAirSearchDetails_Manual
 * saves a reusable template with flight numbers, baggage, PNRs and per-passenger fares. Both
 * methods save the search row first, read its SearchId for the child rows, save again and commit.
 * Success sets the Sabre_OnlineAPIs session flag to "true"; any exception is logged, sets it to
 * "false" and does not reach the caller.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using FlightType = TalviNex.En_FlightType;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// Builds and stores a SearchDetails row from objAirSearch. On success it writes the new
        /// SearchId back into objAirSearch and caches a new AirSearch built from it in the session
        /// under the Search key. The caller gets no return value and no exception, so success can
        /// only be checked through objAirSearch.SearchId or the Sabre_OnlineAPIs session flag.
        /// </summary>
        public static void InsertAirSearchDetails(AirSearch objAirSearch)
        {
            // This outer catch also receives whatever the inner catch rethrows, so every failure
            // ends with the flag set to "false" and is swallowed here.
            try
            {
                using (var entities = new STPEntities())
                {
                    // This inner try exists so a failure can be logged with the whole request
                    // serialized while the object is still in scope. It then rethrows into the
                    // outer handler.
                    try
                    {


                        // Both SaveChanges calls run under this transaction. If an exception is
                        // thrown before Commit, disposing the transaction rolls back the search
                        // row as well as any passenger rows.
                        using (IDbContextTransaction tran = entities.Database.BeginTransaction())
                        {
                            SearchDetails searchdetails = new SearchDetails();
                            // count is the 1-based slot number for the current FareLocations item.
                            // The first location fills the columns ending in 1, the second those
                            // ending in 2, and so on.
                            int count = 1;
                            // Only the order of FareLocations decides the slot. Items past the
                            // sixth are dropped unless FlightType is Nomad, which allows slots 7
                            // to 10; anything past the tenth is always dropped.
                            foreach (var item in objAirSearch.FareLocations)
                            {
                                if (count == 1)
                                {
                                    searchdetails.AirFromCity1 = item.DepartureLocation;
                                    searchdetails.AirToCity1 = item.ArrivalLocation;
                                    searchdetails.DepartureDate1 = item.DepartureOn;
                                    searchdetails.DepartureTime1 = item.DepartureTime;
                                    searchdetails.AirSegment1Class = item.Segment;
                                    searchdetails.AirSegment1AirLine = item.AirLine;
                                    // For a round trip the first location also carries the return
                                    // leg. Its return class and airline go into the segment 2
                                    // columns. If a second location exists, the count == 2 branch
                                    // overwrites those two columns with that location's outbound
                                    // values.
                                    if (objAirSearch.FlightType == FlightType.RoundTrip.ToString())
                                    {
                                        searchdetails.ReturnDate = item.ArrivalOn;
                                        searchdetails.ReturnTime = item.ArrivalTime;
                                        searchdetails.AirSegment2Class = item.ReturnSegment;
                                        searchdetails.AirSegment2AirLine = item.ReturnAirLine;
                                    }
                                    // Arrival date and time are stored only for a manual booking
                                    // flight; for other searches these columns keep their
                                    // defaults.
                                    if(objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate1 = item.ArrivalDate;
                                        searchdetails.ArrivalTime1 = item.ManualArrivalTime;
                                    }

                                    // Min and max nights are copied for every slot, whatever the
                                    // flight type.
                                    searchdetails.AirMinNight1 = item.MinToNights;
                                    searchdetails.AirMaxNight1 = item.MaxToNights;
                                }
                                else if (count == 2)
                                {
                                    // The second location has no return fields. Only the first
                                    // location's round-trip data is mapped.
                                    searchdetails.AirFromCity2 = item.DepartureLocation;
                                    searchdetails.AirToCity2 = item.ArrivalLocation;
                                    searchdetails.DepartureDate2 = item.DepartureOn;
                                    searchdetails.DepartureTime2 = item.DepartureTime;
                                    searchdetails.AirSegment2Class = item.Segment;
                                    searchdetails.AirSegment2AirLine = item.AirLine;
                                    if (objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate2 = item.ArrivalDate;
                                        searchdetails.ArrivalTime2 = item.ManualArrivalTime;
                                    }

                                    searchdetails.AirMinNight2 = item.MinToNights;
                                    searchdetails.AirMaxNight2 = item.MaxToNights;
                                }
                                else if (count == 3)
                                {
                                    searchdetails.AirFromCity3 = item.DepartureLocation;
                                    searchdetails.AirToCity3 = item.ArrivalLocation;
                                    searchdetails.DepartureDate3 = item.DepartureOn;
                                    searchdetails.DepartureTime3 = item.DepartureTime;
                                    searchdetails.AirSegment3Class = item.Segment;
                                    searchdetails.AirSegment3AirLine = item.AirLine;
                                    if (objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate3 = item.ArrivalDate;
                                        searchdetails.ArrivalTime3 = item.ManualArrivalTime;
                                    }

                                    searchdetails.AirMinNight3 = item.MinToNights;
                                    searchdetails.AirMaxNight3 = item.MaxToNights;
                                }
                                else if (count == 4)
                                {
                                    searchdetails.AirFromCity4 = item.DepartureLocation;
                                    searchdetails.AirToCity4 = item.ArrivalLocation;
                                    searchdetails.DepartureDate4 = item.DepartureOn;
                                    searchdetails.DepartureTime4 = item.DepartureTime;
                                    searchdetails.AirSegment4Class = item.Segment;
                                    searchdetails.AirSegment4AirLine = item.AirLine;
                                    if (objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate4 = item.ArrivalDate;
                                        searchdetails.ArrivalTime4 = item.ManualArrivalTime;
                                    }

                                    searchdetails.AirMinNight4 = item.MinToNights;
                                    searchdetails.AirMaxNight4 = item.MaxToNights;
                                }
                                else if (count == 5)
                                {
                                    searchdetails.AirFromCity5 = item.DepartureLocation;
                                    searchdetails.AirToCity5 = item.ArrivalLocation;
                                    searchdetails.DepartureDate5 = item.DepartureOn;
                                    searchdetails.DepartureTime5 = item.DepartureTime;
                                    searchdetails.AirSegment5Class = item.Segment;
                                    searchdetails.AirSegment5AirLine = item.AirLine;
                                    if (objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate5 = item.ArrivalDate;
                                        searchdetails.ArrivalTime5 = item.ManualArrivalTime;
                                    }

                                    searchdetails.AirMinNight5 = item.MinToNights;
                                    searchdetails.AirMaxNight5 = item.MaxToNights;
                                }
                                else if (count == 6)
                                {
                                    searchdetails.AirFromCity6 = item.DepartureLocation;
                                    searchdetails.AirToCity6 = item.ArrivalLocation;
                                    searchdetails.DepartureDate6 = item.DepartureOn;
                                    searchdetails.DepartureTime6 = item.DepartureTime;
                                    searchdetails.AirSegment6Class = item.Segment;
                                    searchdetails.AirSegment6AirLine = item.AirLine;
                                    if (objAirSearch.IsManualBooking_Flight)
                                    {
                                        searchdetails.ArrivalDate6 = item.ArrivalDate;
                                        searchdetails.ArrivalTime6 = item.ManualArrivalTime;
                                    }

                                    searchdetails.AirMinNight6 = item.MinToNights;
                                    searchdetails.AirMaxNight6 = item.MaxToNights;
                                }
                                else if (count == 7 && objAirSearch.FlightType == FlightType.Nomad.ToString())
                                {
                                    searchdetails.AirToCity7 = item.ArrivalLocation;
                                    searchdetails.AirMinNight7 = item.MinToNights;
                                    searchdetails.AirMaxNight7 = item.MaxToNights;
                                }
                                else if (count == 8 && objAirSearch.FlightType == FlightType.Nomad.ToString())
                                {
                                    searchdetails.AirToCity8 = item.ArrivalLocation;
                                    searchdetails.AirMinNight8 = item.MinToNights;
                                    searchdetails.AirMaxNight8 = item.MaxToNights;
                                }
                                else if (count == 9 && objAirSearch.FlightType == FlightType.Nomad.ToString())
                                {
                                    searchdetails.AirToCity9 = item.ArrivalLocation;
                                    searchdetails.AirMinNight9 = item.MinToNights;
                                    searchdetails.AirMaxNight9 = item.MaxToNights;
                                }
                                else if (count == 10 && objAirSearch.FlightType == FlightType.Nomad.ToString())
                                {
                                    searchdetails.AirToCity10 = item.ArrivalLocation;
                                    searchdetails.AirMinNight10 = item.MinToNights;
                                    searchdetails.AirMaxNight10 = item.MaxToNights;
                                }
                                // count advances even for skipped items, so slot numbers stay tied
                                // to list position.
                                count++;
                            }
                            // At most one trip-type flag is set. A FlightType string that matches
                            // none of the four enum names leaves all four flags at their defaults.
                            if (objAirSearch.FlightType == FlightType.OneWay.ToString())
                            {
                                searchdetails.OneWay = true;
                            }
                            else if (objAirSearch.FlightType == FlightType.RoundTrip.ToString())
                            {
                                searchdetails.RoundTrip = true;
                            }
                            else if (objAirSearch.FlightType == FlightType.MultiCity.ToString())
                            {
                                searchdetails.MultiCity = true;
                            }
                            else if (objAirSearch.FlightType == FlightType.Nomad.ToString())
                            {
                                searchdetails.Nomad = true;
                            }
                            searchdetails.Preferredairline = objAirSearch.IncludeAirlines;
                            searchdetails.Directflightsonly = objAirSearch.DirectFlightsOnly;
                            searchdetails.Class = objAirSearch.Class;
                            // A TripTypeId of 0 is treated as "not chosen", so the column keeps
                            // its default instead of storing 0.
                            if (objAirSearch.TripTypeId != 0)
                            {
                                searchdetails.TripTypeId = objAirSearch.TripTypeId;
                            }
                            // Both the long and the short enum names count as the same passenger
                            // kind, so Adult and ADT both fill the adult columns. If the list
                            // holds two entries of one kind, the later entry overwrites the
                            // earlier. Entries of any other kind are ignored.
                            foreach (var pax in objAirSearch.PaxType)
                            {
                                if (pax.Type == En_PaxType.Adult || pax.Type == En_PaxType.ADT)
                                {
                                    searchdetails.Adult = pax.Qty;
                                    // The adult sub-type is stored as its enum name. The child
                                    // branch does the same with ChildPaxType.
                                    searchdetails.AirAdultPaxType = pax.ADTPaxType.ToString();
                                }
                                if (pax.Type == En_PaxType.Child || pax.Type == En_PaxType.CNN)
                                {
                                    searchdetails.Child = pax.Qty;
                                    searchdetails.AirChildPaxType = pax.ChildPaxType.ToString();
                                }

                                if (pax.Type == En_PaxType.Infant || pax.Type == En_PaxType.INF)
                                {
                                    // Infants have only a quantity; no sub-type column is written.
                                    searchdetails.Infant = pax.Qty;
                                }
                            }
                            // SearchFrom is copied only when it has text, so a null or empty value
                            // leaves the column at its default.
                            if (!String.IsNullOrEmpty(objAirSearch.SearchFrom))
                            {
                                searchdetails.SearchFrom = objAirSearch.SearchFrom;
                            }
                            searchdetails.CouponCode = objAirSearch.Flight_CouponCode;
                            // SearchDate holds only today's date. CreatedDateTime further down
                            // holds the full local time of the insert.
                            searchdetails.SearchDate = DateTime.Today.Date;
                            searchdetails.IPAddress = Utility.GetClientIPAddress();
                            // The client IP is read again for the location lookup, so Location is
                            // derived from the same request as IPAddress.
                            searchdetails.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                            searchdetails.Device = CommonBL.GetRequestDevice();
                            searchdetails.Browser = CommonBL.GetBrowserDetails(string.Empty);
                            if (HttpContextHelper.Current.Session.Id != null)
                            {
                                searchdetails.SessionId = HttpContextHelper.Current.Session.Id;
                            }
                            searchdetails.CreatedDateTime = DateTime.Now;
                            // Each id is read from the session as text. A missing key gives 0;
                            // text that is not a whole number makes Convert.ToInt32 throw, and the
                            // row is then rolled back through the catch path. The same rule
                            // applies to the next two lines.
                            searchdetails.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                            searchdetails.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                            searchdetails.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                            searchdetails.BookingType = En_BookingType.paynow.ToString(); //if Direct Booking paynow
                            // The search row must be saved before any passenger row is added,
                            // because passenger rows take their SearchId from it.
                            entities.SearchDetails.Add(searchdetails);
                            entities.SaveChanges();

                            // The id is written back to the caller's object and to Log before the
                            // second save and the commit. If either of those fails, objAirSearch
                            // still holds the id of a row that was rolled back.
                            objAirSearch.SearchId = searchdetails.SearchId;
                            Log.searchId = objAirSearch.SearchId;
                            // Fare rows are added only for a manual booking flight that also has a
                            // non-zero ManualSearchId. Otherwise the second SaveChanges below has
                            // nothing new to write.
                            if (objAirSearch.IsManualBooking_Flight && objAirSearch.ManualSearchId!=0)
                            {
                                // i counts the passenger entries with a positive quantity and is
                                // matched against the expected order: adult at 0, child at 1,
                                // infant at 2.
                                int i = 0;

                                for (int a = 0; a < objAirSearch.PaxType.Count(); a++)
                                {
                                    // Entries with a quantity of 0 are skipped without advancing
                                    // i. With Adult 2, Child 0, Infant 1, the adult is filled at i
                                    // = 0. The infant then arrives at i = 1, fails the i == 2
                                    // test, and is added with only SearchId set.
                                    if (objAirSearch.PaxType[a].Qty > 0)
                                    {
                                        TemplatePaxDetails pax = new TemplatePaxDetails();
                                        TalviNex.SabreWebservices.PaxType paxType = objAirSearch.PaxType[a];
                                        // Only the long enum names are checked in this block. An
                                        // entry typed ADT, CNN or INF matches no branch, but a row
                                        // holding just SearchId is still added.
                                        if (paxType.Type == En_PaxType.Adult && i == 0)
                                        {
                                            pax.Type = paxType.ADTPaxType.ToString();
                                            pax.Qty = paxType.Qty;
                                            // Total is treated as a per-passenger figure and
                                            // multiplied by the quantity. For example, Total 150
                                            // with Qty 2 stores 300, while BaseFare, Tax and the
                                            // other amounts are stored unmultiplied.
                                            pax.Total = paxType.Total * paxType.Qty;
                                            pax.BaseFare = paxType.BaseFare;
                                            pax.Tax = paxType.Tax;
                                            pax.ExtraBaggage = paxType.ExtraBaggage;
                                            pax.BaggageAmt = paxType.BaggageAmt;
                                            pax.VAT = paxType.VAT;
                                        }
                                        else if (paxType.Type == En_PaxType.Child && i == 1)
                                        {
                                            pax.Type = paxType.ChildPaxType.ToString();
                                            pax.Qty = paxType.Qty;
                                            pax.Total = paxType.Total * paxType.Qty;
                                            pax.BaseFare = paxType.BaseFare;
                                            pax.Tax = paxType.Tax;
                                            pax.ExtraBaggage = paxType.ExtraBaggage;
                                            pax.BaggageAmt = paxType.BaggageAmt;
                                            pax.VAT = paxType.VAT;
                                        }
                                        else if (paxType.Type == En_PaxType.Infant && i == 2)
                                        {
                                            // Infants have no sub-type, so the row stores the enum
                                            // name of Type itself.
                                            pax.Type = paxType.Type.ToString();
                                            pax.Qty = paxType.Qty;
                                            pax.Total = paxType.Total * paxType.Qty;
                                            pax.BaseFare = paxType.BaseFare;
                                            pax.Tax = paxType.Tax;
                                            pax.ExtraBaggage = paxType.ExtraBaggage;
                                            pax.BaggageAmt = paxType.BaggageAmt;
                                            pax.VAT = paxType.VAT;
                                        }
                                        // i advances for every added row, whether or not a branch
                                        // filled it.
                                        i++;
                                        pax.SearchId = searchdetails.SearchId;
                                        entities.TemplatePaxDetails.Add(pax);
                                    }
                               }
                            }

                           

                            // This save writes the passenger rows; it still runs when none were
                            // added.
                            entities.SaveChanges();
                            tran.Commit();

                            // The session is updated only after a successful commit. It receives a
                            // new AirSearch built from objAirSearch, which by now carries the new
                            // SearchId.
                            SessionHelper.SetObjectAsJson(En_Session.Search.ToString(), new AirSearch(objAirSearch));
                            // "true" tells later session readers that this search was stored. The
                            // catch handler writes "false" instead.
                            HttpContextHelper.Current.Session.SetString(En_Session.Sabre_OnlineAPIs.ToString(), "true");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The whole request is serialized into the log message so the failing
                        // input can be rebuilt from the log.
                        string searchDetails = JsonConvert.SerializeObject(objAirSearch);
                        ZentaVik.Log.Error("Error in InsertAirSearchDetails Search " + searchDetails + " CommonSearchDetailsBL", ex);
                        // throw; keeps the original stack trace when passing the exception to the
                        // outer handler.
                        throw;
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Only one level of InnerException is read. A deeper cause appears only through
                // the exception object passed to LogError.
                string errMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                HttpContextHelper.Current.Session.SetString(En_Session.Sabre_OnlineAPIs.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BAL, En_ErrorType.InsertAirSearchDetails, errMsg, true, ex);
            }
        }


        /// <summary>
        /// Saves objAirSearch as an active template: one SearchDetails row with IsTemplate set,
        /// plus a TemplatePaxDetails row for each passenger entry that has a BaseFare.
        /// Preconditions: ManualPNRNo must not be null, because it is upper-cased. On success,
        /// objAirSearch itself is cached in the session under Sabre_SeacrhResults. Failures are
        /// logged and swallowed, as in InsertAirSearchDetails, but without the serialized request.
        /// </summary>
        public static void InsertAirSearchDetails_Manual(AirSearch objAirSearch)
        {
            try
            {
                using (var entities = new STPEntities())
                {
                    // As in the other method, the search row and the passenger rows are committed
                    // together or rolled back together.
                    using (IDbContextTransaction tran = entities.Database.BeginTransaction())
                    {

                        SearchDetails searchdetails = new SearchDetails();
                        // Passenger rows are collected in paxlist first because their SearchId is
                        // only known after the search row is saved.
                        List<TemplatePaxDetails> paxlist = new List<TemplatePaxDetails>();
                        int count = 1;
                        // Only the first six locations fill slot columns; there is no Nomad
                        // extension here. The FD and MasterPNRNo checks below still run for every
                        // location, including ones past the sixth.
                        foreach (var item in objAirSearch.FareLocations)
                        {
                            if (count == 1)
                            {
                                searchdetails.AirFromCity1 = item.DepartureLocation;
                                searchdetails.AirToCity1 = item.ArrivalLocation;
                                searchdetails.DepartureDate1 = item.DepartureOn;
                                searchdetails.DepartureTime1 = item.DepartureTime;
                                searchdetails.AirSegment1Class = item.Segment;
                                searchdetails.AirSegment1AirLine = item.AirLine;
                                searchdetails.ArrivalDate1 = item.ArrivalDate;
                                searchdetails.ArrivalTime1 = item.ManualArrivalTime;
                                // Template slots also keep the flight number, baggage and duration
                                // in minutes, which the live-search method does not store.
                                searchdetails.FlightNo1 = item.FlightNo;
                                searchdetails.Baggage1 = item.Baggage;
                                searchdetails.Duration1 = item.DurationMins;
                                // ResBookDesigCode is a single column that every slot writes, so
                                // the last of the first six locations decides its stored value.
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;

                                // The round-trip return mapping is the same as in
                                // InsertAirSearchDetails, including a second location overwriting
                                // the segment 2 class and airline.
                                if (objAirSearch.FlightType == FlightType.RoundTrip.ToString())
                                {
                                    searchdetails.ReturnDate = item.ArrivalOn;
                                    searchdetails.ReturnTime = item.ArrivalTime;
                                    searchdetails.AirSegment2Class = item.ReturnSegment;
                                    searchdetails.AirSegment2AirLine = item.ReturnAirLine;
                                }
                            }
                            else if (count == 2)
                            {
                                searchdetails.AirFromCity2 = item.DepartureLocation;
                                searchdetails.AirToCity2 = item.ArrivalLocation;
                                searchdetails.DepartureDate2 = item.DepartureOn;
                                searchdetails.DepartureTime2 = item.DepartureTime;
                                searchdetails.AirSegment2Class = item.Segment;
                                searchdetails.AirSegment2AirLine = item.AirLine;
                                searchdetails.ArrivalDate2 = item.ArrivalDate;
                                searchdetails.ArrivalTime2 = item.ManualArrivalTime;
                                searchdetails.FlightNo2 = item.FlightNo;
                                searchdetails.Baggage2 = item.Baggage;
                                searchdetails.Duration2 = item.DurationMins;
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;
                            }
                            else if (count == 3)
                            {
                                searchdetails.AirFromCity3 = item.DepartureLocation;
                                searchdetails.AirToCity3 = item.ArrivalLocation;
                                searchdetails.DepartureDate3 = item.DepartureOn;
                                searchdetails.DepartureTime3 = item.DepartureTime;
                                searchdetails.AirSegment3Class = item.Segment;
                                searchdetails.AirSegment3AirLine = item.AirLine;
                                searchdetails.ArrivalDate3 = item.ArrivalDate;
                                searchdetails.ArrivalTime3 = item.ManualArrivalTime;
                                searchdetails.FlightNo3 = item.FlightNo;
                                searchdetails.Baggage3 = item.Baggage;
                                searchdetails.Duration3 = item.DurationMins;
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;
                            }
                            else if (count == 4)
                            {
                                searchdetails.AirFromCity4 = item.DepartureLocation;
                                searchdetails.AirToCity4 = item.ArrivalLocation;
                                searchdetails.DepartureDate4 = item.DepartureOn;
                                searchdetails.DepartureTime4 = item.DepartureTime;
                                searchdetails.AirSegment4Class = item.Segment;
                                searchdetails.AirSegment4AirLine = item.AirLine;
                                searchdetails.ArrivalDate4 = item.ArrivalDate;
                                searchdetails.ArrivalTime4 = item.ManualArrivalTime;
                                searchdetails.FlightNo4 = item.FlightNo;
                                searchdetails.Baggage4 = item.Baggage;
                                searchdetails.Duration4 = item.DurationMins;
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;
                            }
                            else if (count == 5)
                            {
                                searchdetails.AirFromCity5 = item.DepartureLocation;
                                searchdetails.AirToCity5 = item.ArrivalLocation;
                                searchdetails.DepartureDate5 = item.DepartureOn;
                                searchdetails.DepartureTime5 = item.DepartureTime;
                                searchdetails.AirSegment5Class = item.Segment;
                                searchdetails.AirSegment5AirLine = item.AirLine;
                                searchdetails.ArrivalDate5 = item.ArrivalDate;
                                searchdetails.ArrivalTime5 = item.ManualArrivalTime;
                                searchdetails.FlightNo5 = item.FlightNo;
                                searchdetails.Baggage5 = item.Baggage;
                                searchdetails.Duration5 = item.DurationMins;
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;
                            }
                            else if (count == 6)
                            {
                                searchdetails.AirFromCity6 = item.DepartureLocation;
                                searchdetails.AirToCity6 = item.ArrivalLocation;
                                searchdetails.DepartureDate6 = item.DepartureOn;
                                searchdetails.DepartureTime6 = item.DepartureTime;
                                searchdetails.AirSegment6Class = item.Segment;
                                searchdetails.AirSegment6AirLine = item.AirLine;
                                searchdetails.ArrivalDate6 = item.ArrivalDate;
                                searchdetails.ArrivalTime6 = item.ManualArrivalTime;
                                searchdetails.FlightNo6 = item.FlightNo;
                                searchdetails.Baggage6 = item.Baggage;
                                searchdetails.Duration6 = item.DurationMins;
                                searchdetails.ResBookDesigCode = item.ResBookDesigCode;
                            }
                            // FD stores the slot number of the last location flagged ManualFD.
                            // With the second and third locations flagged, FD ends as 3. With none
                            // flagged, FD keeps its default.
                            if (item.ManualFD)
                            {
                                searchdetails.FD = count;
                            }
                            // The last location with a non-null MasterPNRNo sets the column,
                            // upper-cased.
                            if (item.MasterPNRNo != null)
                            {
                                searchdetails.MasterPNRNo = item.MasterPNRNo.ToUpper();
                            }
                            count++;
                        }

                        // Passenger entries are mapped purely by position, whatever their Type:
                        // index 0 is stored as the adult sub-type, 1 as the child sub-type and 2
                        // as Infant. Entries from index 3 on produce an empty row.
                        int i = 0;

                        foreach (var item in objAirSearch.PaxType)
                        {
                            TemplatePaxDetails pax = new TemplatePaxDetails();
                            if (i == 0)
                            {
                                pax.Type = item.ADTPaxType.ToString();
                                // Template rows take Manual_Qty, and Total is stored as given
                                // rather than multiplied by the quantity as the live-search method
                                // does.
                                pax.Qty = item.Manual_Qty;
                                pax.BaseFare = item.BaseFare;
                                pax.Tax = item.Tax;
                                pax.ExtraBaggage = item.ExtraBaggage;
                                pax.BaggageAmt = item.BaggageAmt;
                                pax.VAT = item.VAT;
                                pax.Total = item.Total;
                                // Penalty is stored only for template rows.
                                pax.Penalty = item.Penalty;
                            }
                            else if (i == 1)
                            {
                                pax.Type = item.ChildPaxType.ToString();
                                pax.Qty = item.Manual_Qty;
                                pax.BaseFare = item.BaseFare;
                                pax.Tax = item.Tax;
                                pax.ExtraBaggage = item.ExtraBaggage;
                                pax.BaggageAmt = item.BaggageAmt;
                                pax.VAT = item.VAT;
                                pax.Total = item.Total;
                                pax.Penalty = item.Penalty;
                            }
                            else if (i == 2)
                            {
                                pax.Type = En_PaxType.Infant.ToString();
                                pax.Qty = item.Manual_Qty;
                                pax.BaseFare = item.BaseFare;
                                pax.Tax = item.Tax;
                                pax.ExtraBaggage = item.ExtraBaggage;
                                pax.BaggageAmt = item.BaggageAmt;
                                pax.VAT = item.VAT;
                                pax.Total = item.Total;
                                pax.Penalty = item.Penalty;

                            }
                            // An entry without a BaseFare is not saved, but i still advances, so
                            // the positional mapping of later entries is unchanged.
                            if (item.BaseFare != null)
                            {
                                paxlist.Add(pax);
                            }
                            i++;
                        }
                        // There is no Nomad branch here, so a Nomad template gets no trip-type
                        // flag.
                        if (objAirSearch.FlightType == FlightType.OneWay.ToString())
                        {
                            searchdetails.OneWay = true;
                        }
                        else if (objAirSearch.FlightType == FlightType.RoundTrip.ToString())
                        {
                            searchdetails.RoundTrip = true;
                        }
                        else if (objAirSearch.FlightType == FlightType.MultiCity.ToString())
                        {
                            searchdetails.MultiCity = true;
                        }
                        searchdetails.Preferredairline = objAirSearch.IncludeAirlines;
                        searchdetails.Directflightsonly = objAirSearch.DirectFlightsOnly;
                        searchdetails.Supplier = objAirSearch.ManualSupplier;
                        // ToUpper throws on a null ManualPNRNo. The exception ends in the catch
                        // block, and nothing is saved.
                        searchdetails.PNRNo = objAirSearch.ManualPNRNo.ToUpper();
                        searchdetails.Class = objAirSearch.Class;
                        searchdetails.TemplateName = objAirSearch.ManualSearch;
                        // ManualMaxPax is converted with Convert.ToInt32, so a value that cannot
                        // be converted throws and nothing is saved.
                        searchdetails.MaxPax = Convert.ToInt32(objAirSearch.ManualMaxPax);
                        // IsTemplate and IsTemplateActive mark this row as a stored template,
                        // unlike rows from the live-search method.
                        searchdetails.IsTemplate = true;
                        if (objAirSearch.TripTypeId != 0)
                        {
                            searchdetails.TripTypeId = objAirSearch.TripTypeId;
                        }
                        // The search-level counts use Qty, not Manual_Qty, and only the long enum
                        // names. A template whose entries are typed ADT, CNN or INF leaves these
                        // columns empty while its fare rows are still saved.
                        foreach (var pax in objAirSearch.PaxType)
                        {
                            if (pax.Type == En_PaxType.Adult)
                            {
                                searchdetails.Adult = pax.Qty;
                                searchdetails.AirAdultPaxType = pax.ADTPaxType.ToString();
                            }
                            if (pax.Type == En_PaxType.Child)
                            {
                                searchdetails.Child = pax.Qty;
                                searchdetails.AirChildPaxType = pax.ChildPaxType.ToString();
                            }
                            if (pax.Type == En_PaxType.Infant)
                            {
                                searchdetails.Infant = pax.Qty;
                            }
                        }
                        if (!String.IsNullOrEmpty(objAirSearch.SearchFrom))
                        {
                            searchdetails.SearchFrom = objAirSearch.SearchFrom;
                        }
                        searchdetails.IsTemplateActive = true;
                        searchdetails.SearchDate = DateTime.Today.Date;
                        searchdetails.IPAddress = Utility.GetClientIPAddress();
                        searchdetails.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        searchdetails.Device = CommonBL.GetRequestDevice();
                        searchdetails.Browser = CommonBL.GetBrowserDetails(string.Empty);
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            searchdetails.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        searchdetails.CreatedDateTime = DateTime.Now;
                        // Same session lookup as in InsertAirSearchDetails: a missing key gives 0,
                        // and non-numeric text throws.
                        searchdetails.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        searchdetails.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        searchdetails.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        searchdetails.BookingType = En_BookingType.paynow.ToString(); //if Direct Booking paynow
                        // The search row is saved first so its SearchId is filled, then its
                        // passenger rows are saved, all inside the transaction.
                        entities.SearchDetails.Add(searchdetails);
                        entities.SaveChanges();

                        foreach (var lst in paxlist)
                        {
                            // SearchId is read here after SaveChanges has run on this row.
                            lst.SearchId = searchdetails.SearchId;
                            entities.TemplatePaxDetails.Add(lst);
                        }
                        // This second save writes the collected passenger rows before the commit
                        // makes both saves permanent.
                        entities.SaveChanges();
                        tran.Commit();

                        // Unlike the live-search method, SearchId is copied to the caller's object
                        // only after the commit succeeds.
                        objAirSearch.SearchId = searchdetails.SearchId;
                        // The caller's own object, not a copy, is cached under
                        // Sabre_SeacrhResults, so the session and the caller hold the same data
                        // including SearchId.
                        SessionHelper.SetObjectAsJson(En_Session.Sabre_SeacrhResults.ToString(), objAirSearch);
                        HttpContextHelper.Current.Session.SetString(En_Session.Sabre_OnlineAPIs.ToString(), "true");

                    }
                }
            }
            catch (Exception ex)
            {
                // Only one level of InnerException is used for the message, as in the other
                // method.
                string errMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // The flag is set to "false" on any failure. The same session key set to "true"
                // above marks success.
                HttpContextHelper.Current.Session.SetString(En_Session.Sabre_OnlineAPIs.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BAL, En_ErrorType.InsertAirSearchDetails_Manual, errMsg, true, ex);
            }
        }

        


    }

}
