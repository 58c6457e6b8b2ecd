/*
 * Records a traveller's flight or hotel search as one SearchDetails row, and rebuilds a flight
 * search from such a row. Each insert method flattens the request's list-shaped data (flight
 * sectors, passenger groups, rooms and child ages) into fixed numbered columns. It adds request
 * context: client IP, location, device, browser, session id, and the corporate, sub-agency and
 * login ids held in session. It then saves the row and copies the generated SearchId back onto the
 * caller's request object. Both insert methods then store the request as JSON in session and set
 * the IsSearchDetailsAdded session flag to "true". FillAirSearchFromsearchDetails reverses the
 * flight mapping, so the column layout it reads must stay in step with the one
 * InsertAirPNRSearchDetails writes.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex.Hotel;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// Save Details of Search in DB.
        /// </summary>
        /// <param name="objAirSearch"></param>
        /// <param name="objAirResult"></param>
        /// <returns></returns>
        public static void InsertAirPNRSearchDetails(AirSearch objAirSearch, AirResult objAirResult)
        {
            // Any exception from mapping, the database or the session writes is caught below, so
            // the method never throws to its caller. Failure shows only through the
            // IsSearchDetailsAdded session flag set to "false" and the error log entry.
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    // The row is saved inside an explicit transaction; if anything throws before
                    // Commit, disposing the transaction uncommitted rolls the insert back.
                    using (var dbContextTransaction = dbContext.Database.BeginTransaction())
                    {
                        // One SearchDetails entity holds the whole search; columns for sectors,
                        // pax types or trip types the search does not use are simply left unset.
                        SearchDetails objSearchDetails = new SearchDetails();

                        #region Fill search details

                        // sectorCount is 1-based and picks the numbered column set. Only the first
                        // six sectors are stored; a seventh or later FareLocation advances the
                        // counter but matches no branch, so it is dropped. Example: three
                        // multi-city sectors A to B, B to C, C to A fill AirFromCity1 to 3 and
                        // AirToCity1 to 3 and leave slots 4 to 6 unset.
                        int sectorCount = 1;
                        foreach (FareLocation objFare in objAirSearch.FareLocations)
                        {
                            if (sectorCount == 1)
                            {
                                objSearchDetails.AirFromCity1 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity1 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate1 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime1 = objFare.DepartureTime;
                                objSearchDetails.AirSegment1Class = objFare.Segment;
                                objSearchDetails.AirSegment1AirLine = objFare.AirLine;

                                // For a round trip the single FareLocation carries both
                                // directions. Its ArrivalOn and ArrivalTime become the return date
                                // and time, and its return class and airline go into the
                                // AirSegment2 columns. FillAirSearchFromsearchDetails reads them
                                // back into the same fields.
                                if (objAirSearch.FlightType == "RoundTrip")
                                {
                                    objSearchDetails.ReturnDate = objFare.ArrivalOn;
                                    objSearchDetails.ReturnTime = objFare.ArrivalTime;
                                    objSearchDetails.AirSegment2Class = objFare.ReturnSegment;
                                    objSearchDetails.AirSegment2AirLine = objFare.ReturnAirLine;
                                }
                            }
                            else if (sectorCount == 2)
                            {
                                objSearchDetails.AirFromCity2 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity2 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate2 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime2 = objFare.DepartureTime;
                                // The second sector takes its class and airline from Segment and
                                // AirLine, as sectors 3 to 6 do. Both slots share the AirSegment2 columns, so
                                // a round trip and a second multi-city leg fill the same two
                                // columns.
                                objSearchDetails.AirSegment2Class = objFare.Segment;
                                objSearchDetails.AirSegment2AirLine = objFare.AirLine;
                            }
                            else if (sectorCount == 3)
                            {
                                objSearchDetails.AirFromCity3 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity3 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate3 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime3 = objFare.DepartureTime;
                                objSearchDetails.AirSegment3Class = objFare.Segment;
                                objSearchDetails.AirSegment3AirLine = objFare.AirLine;
                            }
                            else if (sectorCount == 4)
                            {
                                objSearchDetails.AirFromCity4 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity4 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate4 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime4 = objFare.DepartureTime;
                                objSearchDetails.AirSegment4Class = objFare.Segment;
                                objSearchDetails.AirSegment4AirLine = objFare.AirLine;
                            }
                            else if (sectorCount == 5)
                            {
                                objSearchDetails.AirFromCity5 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity5 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate5 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime5 = objFare.DepartureTime;
                                objSearchDetails.AirSegment5Class = objFare.Segment;
                                objSearchDetails.AirSegment5AirLine = objFare.AirLine;
                            }
                            else if (sectorCount == 6)
                            {
                                objSearchDetails.AirFromCity6 = objFare.DepartureLocation;
                                objSearchDetails.AirToCity6 = objFare.ArrivalLocation;
                                objSearchDetails.DepartureDate6 = objFare.DepartureOn;
                                objSearchDetails.DepartureTime6 = objFare.DepartureTime;
                                objSearchDetails.AirSegment6Class = objFare.Segment;
                                objSearchDetails.AirSegment6AirLine = objFare.AirLine;
                            }

                            sectorCount++;
                        }

                        // The three trip-type flags are set from exact, case-sensitive string
                        // matches. A FlightType that matches none of them leaves all three unset,
                        // and FillAirSearchFromsearchDetails then leaves FlightType at its
                        // AirSearch default.
                        if (objAirSearch.FlightType == "OneWay")
                        {
                            objSearchDetails.OneWay = true;
                        }
                        else if (objAirSearch.FlightType == "RoundTrip")
                        {
                            objSearchDetails.RoundTrip = true;
                        }
                        else if (objAirSearch.FlightType == "MultiCity")
                        {
                            objSearchDetails.MultiCity = true;
                        }

                        //default values
                        objSearchDetails.Preferredairline = objAirSearch.IncludeAirlines;
                        objSearchDetails.Directflightsonly = objAirSearch.DirectFlightsOnly;
                        objSearchDetails.Class = objAirSearch.Class;
                        // A TripTypeId of 0 counts as not chosen and leaves the column at the
                        // entity's default.
                        if (objAirSearch.TripTypeId != 0)
                        {
                            objSearchDetails.TripTypeId = objAirSearch.TripTypeId;
                        }

                        // Passenger groups are matched by type, not by position; if the list holds
                        // two entries of the same type, the later one overwrites the earlier.
                        // Infants store only a count, with no pax subtype.
                        foreach (PaxType objPax in objAirSearch.PaxType)
                        {
                            //Adult
                            if (objPax.Type == En_PaxType.Adult)
                            {
                                objSearchDetails.Adult = objPax.Qty;
                                objSearchDetails.AirAdultPaxType = objPax.ADTPaxType.ToString();
                            }
                            //Child
                            if (objPax.Type == En_PaxType.Child)
                            {
                                objSearchDetails.Child = objPax.Qty;
                                objSearchDetails.AirChildPaxType = objPax.ChildPaxType.ToString();
                            }
                            //Infant
                            if (objPax.Type == En_PaxType.Infant)
                            {
                                objSearchDetails.Infant = objPax.Qty;
                            }
                        }

                        // SearchDate keeps the calendar day only, while CreatedDateTime below
                        // keeps the full local time of the insert.
                        objSearchDetails.SearchDate = DateTime.Today.Date;
                        objSearchDetails.IPAddress = Utility.GetClientIPAddress();
                        // The location comes from a fresh GetClientIPAddress call, whereas the
                        // hotel insert passes the IPAddress value it has just stored.
                        objSearchDetails.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearchDetails.Device = CommonBL.GetRequestDevice();
                        // Browser details are requested with an empty string here, whereas
                        // InsertHotelSearchDetails passes the detected device.
                        objSearchDetails.Browser = CommonBL.GetBrowserDetails("");

                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearchDetails.SessionId = HttpContextHelper.Current.Session.Id;
                        }

                        objSearchDetails.CreatedDateTime = DateTime.Now;

                        // Each id is read from session as a string. A missing key gives 0, while a
                        // present but non-numeric value makes Convert.ToInt32 throw, which aborts
                        // the insert through the catch block below.
                        objSearchDetails.CorporateId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpID.ToString())) : 0;
                        objSearchDetails.SubAgencyId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpSubID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpSubID.ToString())) : 0;
                        objSearchDetails.UserId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_LoginID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_LoginID.ToString())) : 0;
                        // Both insert methods write the same entity, and BookingType is what
                        // separates air rows from hotel rows.
                        objSearchDetails.BookingType = En_BookingType.Air.ToString();

                        // SaveChanges writes the row and fills the store-generated SearchId on the
                        // entity, so SearchId is read only after it.
                        dbContext.SearchDetails.Add(objSearchDetails);
                        dbContext.SaveChanges();
                        dbContextTransaction.Commit();
                        // The new key is copied onto the caller's AirSearch, so the caller sees it
                        // through the object it passed in. The session copy below is written after
                        // this assignment and so includes the SearchId.
                        objAirSearch.SearchId = objSearchDetails.SearchId;

                        //Set SearchObject in Session
                        SessionHelper.SetObjectAsJson(En_Session.SearchAirObject.ToString(), objAirSearch);
                        // The flag turns "true" only after the commit and the session copy. If
                        // either session write throws, the catch sets the flag to "false" even
                        // though the row is already committed.
                        HttpContextHelper.Current.Session.SetString(En_Session.IsSearchDetailsAdded.ToString(), "true");
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                // The message of the first inner exception is logged when there is one, otherwise
                // the exception's own message; the full exception is still passed to the logger.
                string errorDetails = (ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.IsSearchDetailsAdded.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.Serarch_MOD, En_ErrorType.ApplicationException, errorDetails, true, ex);
            }
        }

        /// <summary>
        /// To fetch search details based on search id from DB and fill AirSearch object
        /// </summary>
        /// <param name="SearchId"></param>
        /// <param name="QuotationNo"></param>
        /// <returns></returns>
        public static AirSearch FillAirSearchFromsearchDetails(int SearchId, string QuotationNo)
        {
            // Returns null in three cases: a SearchId of 0 or less, no row from
            // FetchSearchDetails, or any exception, which is logged with the SearchId and
            // QuotationNo.
            try
            {
                if (SearchId > 0)
                {
                    AirSearch objAir = new AirSearch();
                    SearchDetails objSearchDetails = FetchSearchDetails(SearchId);
                    if (objSearchDetails != null)
                    {
                        List<FareLocation> lstFarelocation = new List<FareLocation>();
                        // The first FareLocation is always built from slot 1, whatever the trip
                        // type; the trip-type flags then decide which extra fields and locations
                        // are added.
                        FareLocation objFarelocation = new FareLocation();
                        //departure Location
                        objFarelocation.DepartureLocation = objSearchDetails.AirFromCity1;
                        objFarelocation.ArrivalLocation = objSearchDetails.AirToCity1;
                        objFarelocation.DepartureOn = objSearchDetails.DepartureDate1;
                        objFarelocation.DepartureTime = objSearchDetails.DepartureTime1;
                        objFarelocation.Segment = objSearchDetails.AirSegment1Class;
                        objFarelocation.AirLine = objSearchDetails.AirSegment1AirLine;

                        // The flags are tested as OneWay, then RoundTrip, then MultiCity below.
                        // MultiCity is checked last, so it overwrites FlightType if more than one
                        // flag was stored true. With no flag true, FlightType stays at the
                        // AirSearch default.
                        if (objSearchDetails.OneWay == true)
                        {
                            objAir.FlightType = "OneWay";
                        }
                        else if (objSearchDetails.RoundTrip == true)
                        {
                            // Mirrors the insert mapping: ReturnDate, ReturnTime and the
                            // AirSegment2 columns go back into the first location's return fields.
                            // Example: a round trip saved with ArrivalOn D and ReturnSegment S
                            // restores ArrivalOn D and ReturnSegment S on the one FareLocation.
                            objFarelocation.ArrivalOn = objSearchDetails.ReturnDate;
                            objFarelocation.ArrivalTime = objSearchDetails.ReturnTime;
                            objFarelocation.ReturnSegment = objSearchDetails.AirSegment2Class;
                            objFarelocation.ReturnAirLine = objSearchDetails.AirSegment2AirLine;
                            objAir.FlightType = "RoundTrip";
                        }
                        // The first location is added before the multi-city check, so it is the
                        // first element of every rebuilt list.
                        lstFarelocation.Add(objFarelocation);

                        // A multi-city search always yields six FareLocations, one per column set,
                        // even if fewer sectors were saved. Slots that were never written come
                        // back with whatever those columns hold. Example: a three-sector search
                        // restores sectors 1 to 3 as saved, plus three more built from slots 4 to
                        // 6.
                        if (objSearchDetails.MultiCity == true)
                        {
                            objAir.FlightType = "MultiCity";
                            objFarelocation = new FareLocation();
                            objFarelocation.DepartureLocation = objSearchDetails.AirFromCity2;
                            objFarelocation.ArrivalLocation = objSearchDetails.AirToCity2;
                            objFarelocation.DepartureOn = objSearchDetails.DepartureDate2;
                            objFarelocation.DepartureTime = objSearchDetails.DepartureTime2;
                            objFarelocation.Segment = objSearchDetails.AirSegment2Class;
                            objFarelocation.AirLine = objSearchDetails.AirSegment2AirLine;
                            lstFarelocation.Add(objFarelocation);

                            objFarelocation = new FareLocation();
                            objFarelocation.DepartureLocation = objSearchDetails.AirFromCity3;
                            objFarelocation.ArrivalLocation = objSearchDetails.AirToCity3;
                            objFarelocation.DepartureOn = objSearchDetails.DepartureDate3;
                            objFarelocation.DepartureTime = objSearchDetails.DepartureTime3;
                            objFarelocation.Segment = objSearchDetails.AirSegment3Class;
                            objFarelocation.AirLine = objSearchDetails.AirSegment3AirLine;
                            lstFarelocation.Add(objFarelocation);

                            objFarelocation = new FareLocation();
                            objFarelocation.DepartureLocation = objSearchDetails.AirFromCity4;
                            objFarelocation.ArrivalLocation = objSearchDetails.AirToCity4;
                            objFarelocation.DepartureOn = objSearchDetails.DepartureDate4;
                            objFarelocation.DepartureTime = objSearchDetails.DepartureTime4;
                            objFarelocation.Segment = objSearchDetails.AirSegment4Class;
                            objFarelocation.AirLine = objSearchDetails.AirSegment4AirLine;
                            lstFarelocation.Add(objFarelocation);

                            objFarelocation = new FareLocation();
                            objFarelocation.DepartureLocation = objSearchDetails.AirFromCity5;
                            objFarelocation.ArrivalLocation = objSearchDetails.AirToCity5;
                            objFarelocation.DepartureOn = objSearchDetails.DepartureDate5;
                            objFarelocation.DepartureTime = objSearchDetails.DepartureTime5;
                            objFarelocation.Segment = objSearchDetails.AirSegment5Class;
                            objFarelocation.AirLine = objSearchDetails.AirSegment5AirLine;
                            lstFarelocation.Add(objFarelocation);

                            objFarelocation = new FareLocation();
                            objFarelocation.DepartureLocation = objSearchDetails.AirFromCity6;
                            objFarelocation.ArrivalLocation = objSearchDetails.AirToCity6;
                            objFarelocation.DepartureOn = objSearchDetails.DepartureDate6;
                            objFarelocation.DepartureTime = objSearchDetails.DepartureTime6;
                            objFarelocation.Segment = objSearchDetails.AirSegment6Class;
                            objFarelocation.AirLine = objSearchDetails.AirSegment6AirLine;
                            lstFarelocation.Add(objFarelocation);
                        }

                        objAir.FareLocations = lstFarelocation;

                        objAir.IncludeAirlines = objSearchDetails.Preferredairline;
                        // Nullable values are read with GetValueOrDefault, so a null column
                        // becomes false or 0 instead of throwing.
                        objAir.DirectFlightsOnly = objSearchDetails.Directflightsonly.GetValueOrDefault();
                        objAir.Class = objSearchDetails.Class;
                        // A stored TripTypeId that is not greater than 0 leaves the AirSearch
                        // default in place, matching the insert, which skips 0.
                        if (objSearchDetails.TripTypeId > 0)
                        {
                            objAir.TripTypeId = (int)objSearchDetails.TripTypeId;
                        }
                        // The passenger array is always rebuilt with exactly three entries, in the
                        // order adult, child, infant, however many groups the original search
                        // held. A group absent at search time comes back with Qty 0.
                        PaxType[] paxType = new PaxType[3];
                        paxType[0] = new PaxType();
                        paxType[1] = new PaxType();
                        paxType[2] = new PaxType();
                        En_ADTPaxType adultPaxType;
                        En_ChildPaxType childPaxType;
                        // If a stored pax subtype string is null or names no enum member, TryParse
                        // returns false and leaves the variable at the enum's default value. The
                        // result is not checked, so that default is what gets assigned.
                        Enum.TryParse(objSearchDetails.AirAdultPaxType, out adultPaxType);
                        Enum.TryParse(objSearchDetails.AirChildPaxType, out childPaxType);

                        paxType[0].Type = En_PaxType.Adult;
                        paxType[0].ADTPaxType = adultPaxType;
                        paxType[1].Type = En_PaxType.Child;
                        paxType[1].ChildPaxType = childPaxType;
                        paxType[2].Type = En_PaxType.Infant;
                        paxType[0].Qty = objSearchDetails.Adult.GetValueOrDefault();
                        paxType[1].Qty = objSearchDetails.Child.GetValueOrDefault();
                        paxType[2].Qty = objSearchDetails.Infant.GetValueOrDefault();
                        objAir.PaxType = paxType;


                        objAir.SearchId = objSearchDetails.SearchId;
                        // QuotationNo comes from the caller, not from the row, and is set on the
                        // rebuilt search before it is written to session.
                        objAir.QuotationNo = QuotationNo;
                        //Set SearchObject in Session
                        SessionHelper.SetObjectAsJson(En_Session.SearchAirObject.ToString(), objAir);

                        return objAir;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed; the caller sees only the null result.
                Log.Error("Error in FillAirSearchFromsearchDetails SearchId " + SearchId + " and QautationNo " + QuotationNo + " CommonSearchDetailsBL", ex);
                return null;
            }
        }


        /// <summary>
        /// To insert the Search Details
        /// </summary>
        /// <param name="objHotelSearch"></param>
        /// <returns></returns>
        public static Hotel_Search_RQ InsertHotelSearchDetails(Hotel_Search_RQ objHotelSearch)
        {
            // On success the same request instance is returned with SearchId set. On failure it is
            // returned as it is, with no error logged and the IsSearchDetailsAdded flag left as it
            // was, unlike the air insert.
            try
            {
                // Unlike the air insert, no explicit transaction is opened; the single SaveChanges
                // call writes the one row.
                using (STPEntities DBContext = new STPEntities())
                {
                    // RoomNumber is 1-based and selects the Room1 to Room5 column sets; a sixth or
                    // later room advances it but matches no branch and is not stored.
                    int RoomNumber = 1;

                    #region Fill search details
                    SearchDetails objSearchDetails = new SearchDetails();
                    objSearchDetails.HotelDestinationCity = objHotelSearch.Destination;
                    objSearchDetails.Check_in_Date = objHotelSearch.CheckInDate;
                    objSearchDetails.Check_out_Date = objHotelSearch.CheckOutDate;
                    objSearchDetails.Nights = objHotelSearch.Night;
                    objSearchDetails.AvailableHotelOnly = objHotelSearch.AvailableOnly;
                    objSearchDetails.HotelNationality = objHotelSearch.Nationality_DOTWCode;
                    objSearchDetails.Residence_Country = objHotelSearch.CountryOfResidence_DOTWCode;
                    //Fill the number of rooms search details
                    foreach (Room objRoom in objHotelSearch.RoomDetail)
                    {
                        // childCounter restarts at 1 for every room, so each room's first child
                        // goes into that room's own Child1_Age column. Only four ages per room
                        // fit; a fifth or later child is skipped. Example: a first room with 2
                        // adults and children aged 5 and 8 stores Room1_Adult 2, Room1_Child 2,
                        // Room1_Child1_Age 5 and Room1_Child2_Age 8.
                        int childCounter = 1;
                        //For first room
                        if (RoomNumber == 1)
                        {
                            objSearchDetails.Room1_Adult = objRoom.NumberOfAdult;
                            objSearchDetails.Room1_Child = objRoom.NumberOfChild;

                            // Ages are read only when NumberOfChild is positive. The count and the
                            // ages are stored independently, so a ChildList shorter than
                            // NumberOfChild leaves the remaining age columns unset.
                            if (objRoom.NumberOfChild > 0)
                            {
                                foreach (Child objChild in objRoom.ChildList)
                                {
                                    if (childCounter == 1)
                                        objSearchDetails.Room1_Child1_Age = objChild.Age;

                                    else if (childCounter == 2)
                                        objSearchDetails.Room1_Child2_Age = objChild.Age;

                                    // The split into two if/else-if pairs still sets exactly one
                                    // column per child, because childCounter can match only one of
                                    // the four values.
                                    if (childCounter == 3)
                                        objSearchDetails.Room1_Child3_Age = objChild.Age;

                                    else if (childCounter == 4)
                                        objSearchDetails.Room1_Child4_Age = objChild.Age;

                                    childCounter = childCounter + 1;
                                }
                            }
                        }
                        //For second room
                        if (RoomNumber == 2)
                        {
                            // Rooms 2 to 5 repeat the room-1 mapping against their own numbered
                            // columns, so a change to the mapping must be made in all five blocks.
                            objSearchDetails.Room2_Adult = objRoom.NumberOfAdult;
                            objSearchDetails.Room2_Child = objRoom.NumberOfChild;

                            if (objRoom.NumberOfChild > 0)
                            {
                                foreach (Child objChild in objRoom.ChildList)
                                {
                                    {
                                        if (childCounter == 1)
                                            objSearchDetails.Room2_Child1_Age = objChild.Age;

                                        else if (childCounter == 2)
                                            objSearchDetails.Room2_Child2_Age = objChild.Age;

                                        if (childCounter == 3)
                                            objSearchDetails.Room2_Child3_Age = objChild.Age;

                                        else if (childCounter == 4)
                                            objSearchDetails.Room2_Child4_Age = objChild.Age;

                                        childCounter = childCounter + 1;
                                    }
                                }
                            }
                        }
                        //For third room
                        if (RoomNumber == 3)
                        {
                            objSearchDetails.Room3_Adult = objRoom.NumberOfAdult;
                            objSearchDetails.Room3_Child = objRoom.NumberOfChild;

                            if (objRoom.NumberOfChild > 0)
                            {
                                foreach (Child objChild in objRoom.ChildList)
                                {
                                    {
                                        if (childCounter == 1)
                                            objSearchDetails.Room3_Child1_Age = objChild.Age;

                                        else if (childCounter == 2)
                                            objSearchDetails.Room3_Child2_Age = objChild.Age;

                                        if (childCounter == 3)
                                            objSearchDetails.Room3_Child3_Age = objChild.Age;

                                        else if (childCounter == 4)
                                            objSearchDetails.Room3_Child4_Age = objChild.Age;

                                        childCounter = childCounter + 1;
                                    }
                                }
                            }
                        }
                        //For fourth room
                        if (RoomNumber == 4)
                        {
                            objSearchDetails.Room4_Adult = objRoom.NumberOfAdult;
                            objSearchDetails.Room4_Child = objRoom.NumberOfChild;

                            if (objRoom.NumberOfChild > 0)
                            {
                                foreach (Child objChild in objRoom.ChildList)
                                {
                                    {
                                        if (childCounter == 1)
                                            objSearchDetails.Room4_Child1_Age = objChild.Age;

                                        else if (childCounter == 2)
                                            objSearchDetails.Room4_Child2_Age = objChild.Age;

                                        if (childCounter == 3)
                                            objSearchDetails.Room4_Child3_Age = objChild.Age;

                                        else if (childCounter == 4)
                                            objSearchDetails.Room4_Child4_Age = objChild.Age;

                                        childCounter = childCounter + 1;
                                    }
                                }
                            }
                        }
                        //For fifth room
                        if (RoomNumber == 5)
                        {
                            objSearchDetails.Room5_Adult = objRoom.NumberOfAdult;
                            objSearchDetails.Room5_Child = objRoom.NumberOfChild;

                            if (objRoom.NumberOfChild > 0)
                            {
                                foreach (Child objChild in objRoom.ChildList)
                                {
                                    {
                                        if (childCounter == 1)
                                            objSearchDetails.Room5_Child1_Age = objChild.Age;

                                        else if (childCounter == 2)
                                            objSearchDetails.Room5_Child2_Age = objChild.Age;

                                        if (childCounter == 3)
                                            objSearchDetails.Room5_Child3_Age = objChild.Age;

                                        else if (childCounter == 4)
                                            objSearchDetails.Room5_Child4_Age = objChild.Age;

                                        childCounter = childCounter + 1;
                                    }
                                }
                            }
                        }
                        RoomNumber = RoomNumber + 1;
                    }
                    objSearchDetails.HotelBudget = (decimal)objHotelSearch.Budget;
                    objSearchDetails.HotelName = objHotelSearch.HotelName;
                    objSearchDetails.HotelStarRating = objHotelSearch.Rating;
                    objSearchDetails.PreferedHotelOnly = objHotelSearch.PreferredOnly;
                    //booking details
                    if (objHotelSearch.TripTypeId != 0)
                    {
                        // As in the air insert, only a nonzero TripTypeId is written.
                        objSearchDetails.TripTypeId = objHotelSearch.TripTypeId;
                    }
                    objSearchDetails.SearchDate = DateTime.Today.Date;
                    objSearchDetails.IPAddress = Utility.GetClientIPAddress();
                    // Location is looked up from the IP just stored, so both columns come from one
                    // GetClientIPAddress call; the browser lookup below receives the detected
                    // device string.
                    objSearchDetails.Location = CommonBL.GetLocationByIPaddress(objSearchDetails.IPAddress);
                    objSearchDetails.Device = CommonBL.GetRequestDevice();
                    objSearchDetails.Browser = CommonBL.GetBrowserDetails(objSearchDetails.Device);

                    if (HttpContextHelper.Current.Session.Id != null)
                    {
                        objSearchDetails.SessionId = HttpContextHelper.Current.Session.Id;
                    }

                    objSearchDetails.CreatedDateTime = DateTime.Now;

                    // Same session-id conversion as the air insert: a missing key gives 0, and a
                    // non-numeric value throws. Here that sends the method to the catch, which
                    // returns the request with its SearchId unchanged.
                    objSearchDetails.CorporateId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpID.ToString())) : 0;
                    objSearchDetails.SubAgencyId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpSubID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_CorpSubID.ToString())) : 0;
                    objSearchDetails.UserId = (HttpContextHelper.Current.Session.GetString(En_Session.Session_LoginID.ToString()) != null) ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Session_LoginID.ToString())) : 0;
                    objSearchDetails.BookingType = En_BookingType.Hotel.ToString();

                    // SearchFrom is copied only when it is non-empty; an empty or null value
                    // leaves the column unset.
                    if (!string.IsNullOrEmpty(objHotelSearch.SearchFrom))
                        objSearchDetails.SearchFrom = objHotelSearch.SearchFrom;

                    DBContext.SearchDetails.Add(objSearchDetails);
                    // SaveChanges fills the generated SearchId on the entity. It is then copied
                    // onto the request, so both the session copy and the returned object carry it.
                    DBContext.SaveChanges();

                    //set SearchID in search object
                    objHotelSearch.SearchId = objSearchDetails.SearchId;

                    //Set SearchObject in Session
                    SessionHelper.SetObjectAsJson(En_Session.SearchHotelObject.ToString(), objHotelSearch);
                    // The flag is set to "true" only after the row is saved. If a session write
                    // throws, the catch still returns the object, whose SearchId is already set.
                    HttpContextHelper.Current.Session.SetString(En_Session.IsSearchDetailsAdded.ToString(), "true");
                    #endregion

                    return objHotelSearch;
                }
            }
            catch (Exception)
            {
                // The caller's object comes back; its SearchId holds the new key only if the
                // failure came after SaveChanges.
                return objHotelSearch;
            }
        }
    }
}
