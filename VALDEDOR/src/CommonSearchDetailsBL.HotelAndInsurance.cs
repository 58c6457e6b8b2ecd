/*
 * Saves hotel and insurance search requests as rows of the SearchDetails table and later rebuilds
 * the request objects from those rows. Each insert method flattens the request into fixed columns
 * and adds client and session data such as IP address, location, device, browser, session id and
 * numeric ids. It saves the row inside a transaction, copies the generated SearchId back onto the
 * request, caches the request in session as JSON and sets a success flag there. Each fill method
 * reads a row through FetchSearchDetails, rebuilds the request, attaches the quotation number and
 * caches it in session. Failures in all four methods are logged and swallowed, so callers must
 * check the session flag or a null return.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {

        #region Hotel
        /// <summary>
        /// Stores a manually entered hotel booking as a SearchDetails row marked as a template,
        /// carrying the hotel's address, phone, room type, rate basis, cost, VAT, tariff note and
        /// PNR as well as the search criteria. Nothing is returned: on success the caller finds the
        /// request in session under hotel_search with its SearchId set, and the insert flag holds
        /// "true".
        /// </summary>
        public static void InsertHotelSearchDetails_Manual(Hotel_Search_RQ objHotelSearch)
        {
            try
            {

                // The context and its transaction are both disposed at the end of the using
                // blocks, so an exception before Commit leaves the transaction uncommitted.
                using (STPEntities db = new STPEntities())
                {
                    using (var trans = db.Database.BeginTransaction())
                    {
                        // One-based position of the current room in RoomDetail; it selects which
                        // RoomN_ column set the room fills.
                        int count = 1;
                        SearchDetails objSearchDetails = new SearchDetails();

                        // These fields are copied as they are, with no null or range checks, so
                        // blank values from the request are stored as they are.
                        objSearchDetails.HotelDestinationCity = objHotelSearch.Destination;
                        objSearchDetails.Check_in_Date = objHotelSearch.CheckInDate;
                        objSearchDetails.Check_out_Date = objHotelSearch.CheckOutDate;
                        objSearchDetails.Nights = objHotelSearch.Night;
                        objSearchDetails.HotelNationality = objHotelSearch.Nationality_DOTWCode;
                        objSearchDetails.Residence_Country = objHotelSearch.CountryOfResidence_DOTWCode;



                        // Only positions 1 to 5 have a matching branch. A sixth or later room
                        // still advances count but nothing of it is stored, and when fewer than
                        // five rooms are given the remaining RoomN_ columns stay unset.
                        foreach (Room room in objHotelSearch.RoomDetail)
                        {
                            // Reset for each room, so every room's children fill that room's
                            // Child1..Child4 columns starting from the first slot.
                            var countChild = 1;

                            // The branches for rooms 1 to 5 are identical apart from the column
                            // names they write.
                            if (count == 1)
                            {
                                objSearchDetails.Room1_Adult = room.NumberOfAdult;
                                objSearchDetails.Room1_Child = room.NumberOfChild;

                                // The child loop runs only when NumberOfChild is positive, so
                                // ChildList is read only then. The stored child count is the
                                // request's NumberOfChild, not the number of children in
                                // ChildList.
                                if (room.NumberOfChild > 0)
                                {
                                    foreach (Child child in room.ChildList)
                                    {
                                        // The first pair of checks covers positions 1 and 2 and
                                        // the second pair covers 3 and 4, so each position writes
                                        // exactly one age column. A fifth or later child matches
                                        // none of them and its age is dropped.
                                        if (countChild == 1)
                                        {
                                            objSearchDetails.Room1_Child1_Age = child.Age;
                                        }
                                        else if (countChild == 2)
                                        {
                                            objSearchDetails.Room1_Child2_Age = child.Age;
                                        }
                                        if (countChild == 3)
                                        {
                                            objSearchDetails.Room1_Child3_Age = child.Age;
                                        }
                                        else if (countChild == 4)
                                        {
                                            objSearchDetails.Room1_Child4_Age = child.Age;
                                        }

                                        // For example, ages 5, 8 and 11 fill Child1_Age=5,
                                        // Child2_Age=8 and Child3_Age=11, and Child4_Age stays
                                        // unset.
                                        countChild++;
                                    }
                                }
                            }
                            // Room 2 follows the same pattern as room 1, writing to the Room2_
                            // columns.
                            if (count == 2)
                            {
                                objSearchDetails.Room2_Adult = room.NumberOfAdult;
                                objSearchDetails.Room2_Child = room.NumberOfChild;

                                if (room.NumberOfChild > 0)
                                {
                                    foreach (Child child in room.ChildList)
                                    {
                                        if (countChild == 1)
                                        {
                                            objSearchDetails.Room2_Child1_Age = child.Age;
                                        }
                                        else if (countChild == 2)
                                        {
                                            objSearchDetails.Room2_Child2_Age = child.Age;
                                        }
                                        if (countChild == 3)
                                        {
                                            objSearchDetails.Room2_Child3_Age = child.Age;
                                        }
                                        else if (countChild == 4)
                                        {
                                            objSearchDetails.Room2_Child4_Age = child.Age;
                                        }

                                        countChild++;
                                    }
                                }
                            }
                            // Room 3, same pattern, Room3_ columns.
                            if (count == 3)
                            {
                                objSearchDetails.Room3_Adult = room.NumberOfAdult;
                                objSearchDetails.Room3_Child = room.NumberOfChild;

                                if (room.NumberOfChild > 0)
                                {
                                    foreach (Child child in room.ChildList)
                                    {
                                        if (countChild == 1)
                                        {
                                            objSearchDetails.Room3_Child1_Age = child.Age;
                                        }
                                        else if (countChild == 2)
                                        {
                                            objSearchDetails.Room3_Child2_Age = child.Age;
                                        }
                                        if (countChild == 3)
                                        {
                                            objSearchDetails.Room3_Child3_Age = child.Age;
                                        }
                                        else if (countChild == 4)
                                        {
                                            objSearchDetails.Room3_Child4_Age = child.Age;
                                        }
                                        countChild++;
                                    }
                                }
                            }
                            // Room 4, same pattern, Room4_ columns.
                            if (count == 4)
                            {
                                objSearchDetails.Room4_Adult = room.NumberOfAdult;
                                objSearchDetails.Room4_Child = room.NumberOfChild;

                                if (room.NumberOfChild > 0)
                                {
                                    foreach (Child child in room.ChildList)
                                    {
                                        if (countChild == 1)
                                        {
                                            objSearchDetails.Room4_Child1_Age = child.Age;
                                        }
                                        else if (countChild == 2)
                                        {
                                            objSearchDetails.Room4_Child2_Age = child.Age;
                                        }
                                        if (countChild == 3)
                                        {
                                            objSearchDetails.Room4_Child3_Age = child.Age;
                                        }
                                        else if (countChild == 4)
                                        {
                                            objSearchDetails.Room4_Child4_Age = child.Age;
                                        }
                                        countChild++;
                                    }
                                }
                            }
                            // Room 5 is the last position with columns, so it is the last room
                            // that is stored.
                            if (count == 5)
                            {
                                objSearchDetails.Room5_Adult = room.NumberOfAdult;
                                objSearchDetails.Room5_Child = room.NumberOfChild;

                                if (room.NumberOfChild > 0)
                                {
                                    foreach (Child child in room.ChildList)
                                    {
                                        if (countChild == 1)
                                        {
                                            objSearchDetails.Room5_Child1_Age = child.Age;
                                        }
                                        else if (countChild == 2)
                                        {
                                            objSearchDetails.Room5_Child2_Age = child.Age;
                                        }
                                        if (countChild == 3)
                                        {
                                            objSearchDetails.Room5_Child3_Age = child.Age;
                                        }
                                        else if (countChild == 4)
                                        {
                                            objSearchDetails.Room5_Child4_Age = child.Age;
                                        }
                                        countChild++;
                                    }
                                }
                            }
                            // Incremented for every room, including rooms after the fifth, so
                            // later rooms can never write over rooms 1 to 5.
                            count++;
                        }

                        // Filters and the manual booking's own data are copied after the rooms.
                        // Their order among these assignments does not matter, since all of them
                        // go into the same unsaved entity.
                        objSearchDetails.HotelBudget = objHotelSearch.Budget;
                        objSearchDetails.HotelName = objHotelSearch.HotelName;
                        objSearchDetails.HotelStarRating = objHotelSearch.Rating;
                        objSearchDetails.PreferedHotelOnly = objHotelSearch.PreferredOnly;
                        objSearchDetails.HotelChains = objHotelSearch.HotelChains;

                        objSearchDetails.HotelAddress = objHotelSearch.HotelAddress;
                        objSearchDetails.HotelPhoneNo = objHotelSearch.HotelPhoneNo;
                        objSearchDetails.HotelRoomType = objHotelSearch.HotelRoomType;
                        objSearchDetails.HotelRateBasis = objHotelSearch.HotelRateBasis;
                        objSearchDetails.Cost = objHotelSearch.Cost;
                        objSearchDetails.VAT = objHotelSearch.VAT;
                        objSearchDetails.TerrifNote = objHotelSearch.TerrifNote;
                        // The manual PNR number is stored in the row's general PNRNo column.
                        objSearchDetails.PNRNo = objHotelSearch.ManualPNRNo;
                        // Flags the row as a template. The insurance insert never sets this flag,
                        // so this distinguishes manually entered hotel rows.
                        objSearchDetails.IsTemplate = true;

                        // Zero is treated as "no trip type", so the column keeps whatever default
                        // the entity gives it instead of being set to 0.
                        if (objHotelSearch.TripTypeId != 0)
                        {
                            objSearchDetails.TripTypeId = objHotelSearch.TripTypeId;
                        }

                        // SearchDate keeps only the calendar day, while CreatedDateTime further
                        // down records the full local timestamp.
                        objSearchDetails.SearchDate = DateTime.Today.Date;
                        objSearchDetails.IPAddress = Utility.GetClientIPAddress();
                        // Looks up the client IP a second time to resolve a location from it. Both
                        // lookups read the same request, so they are expected to give the same
                        // address.
                        objSearchDetails.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearchDetails.Device = CommonBL.GetRequestDevice();
                        objSearchDetails.Browser = CommonBL.GetBrowserDetails("");

                        // The session id is copied only when present, so a request without one
                        // leaves SessionId unset.
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearchDetails.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        objSearchDetails.CreatedDateTime = DateTime.Now;

                        // Each id is read from session as a string. A missing value becomes 0, and
                        // a present value is parsed with Convert.ToInt32, e.g. "42" gives 42. A
                        // non-numeric string throws, which sends control to the catch block and
                        // sets the insert flag to "false".
                        objSearchDetails.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        objSearchDetails.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        objSearchDetails.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        // The booking type text separates hotel rows from insurance rows within
                        // the shared SearchDetails table.
                        objSearchDetails.BookingType = En_BookingType.Hotel.ToString();


                        // An empty or null SearchFrom is not written, so the column keeps its
                        // default in that case.
                        if (!string.IsNullOrEmpty(objHotelSearch.SearchFrom))
                        {
                            objSearchDetails.SearchFrom = objHotelSearch.SearchFrom;
                        }

                        // The row is saved and then the transaction is committed. SearchId is read
                        // only after SaveChanges, once the database has assigned the new key.
                        db.SearchDetails.Add(objSearchDetails);
                        db.SaveChanges();
                        trans.Commit();

                        // Writes the new key back onto the caller's request object, so the
                        // caller's own reference and the session copy both hold it.
                        objHotelSearch.SearchId = objSearchDetails.SearchId;
                        // The request is serialized into session under hotel_search. The fill
                        // method below writes under a different key, search.
                        SessionHelper.SetObjectAsJson(En_Session.hotel_search.ToString(), objHotelSearch);

                        // The session flag is set to "true" only after the commit has succeeded,
                        // so a failure anywhere above leaves it set to "false" by the catch block.
                        HttpContextHelper.Current.Session.SetString(En_Session.isHotelSearchRequestBalInserted.ToString(), "true");

                    }
                }

            }
            catch (Exception ex)
            {
                // Logs the inner exception's message when there is one, which for database errors
                // is usually the more specific message. Otherwise it logs the outer message. The
                // full exception is passed along as well.
                var InnerException = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Hotel, En_ErrorType.HotelInsertSearchDetailExeption, InnerException, true, ex);

                // The exception is not rethrown. Callers learn of the failure only through this
                // flag being "false".
                HttpContextHelper.Current.Session.SetString(En_Session.isHotelSearchRequestBalInserted.ToString(), "false");
            }
        }

        /// <summary>
        /// Fetch the Requset from Search Details Table On Passed Search ID and sets the session 'search' of class Hotel_Search_RQ then retunrs object
        /// if Search ID is passed as zero then returns NULL
        /// if No Search record found based on passed search id in Search Details Table then return NULL
        /// </summary>
        /// <param name="SearchId">Unique parameter to Fetch Request</param>
        /// <param name="QuotationNo">Params will sets to state avoid session exepire and will fetch In callback from URL when user visits back the site</param>
        /// <returns></returns>
        public static Hotel_Search_RQ FillHotelSearchFromsearchDetails(int SearchId, string QuotationNo)
        {
            // Every failure, including a null RoomN column cast below, is caught and turned into a
            // null return after logging.
            try
            {
                // A SearchId of zero or less skips the database lookup entirely.
                if (SearchId > 0)
                {
                    Hotel_Search_RQ objHotel_Search_RQ = new Hotel_Search_RQ();
                    // FetchSearchDetails supplies the SearchDetails row; a null result means no
                    // row with that id and leads to a null return.
                    var obj = FetchSearchDetails(SearchId);

                    if (obj != null)
                    {
                        objHotel_Search_RQ.Destination = obj.HotelDestinationCity;
                        // A null date or night count keeps the value the new Hotel_Search_RQ
                        // already had instead of overwriting it with null.
                        objHotel_Search_RQ.CheckInDate = obj.Check_in_Date ?? objHotel_Search_RQ.CheckInDate;
                        objHotel_Search_RQ.CheckOutDate = obj.Check_out_Date ?? objHotel_Search_RQ.CheckOutDate;
                        objHotel_Search_RQ.Night = obj.Nights ?? objHotel_Search_RQ.Night;
                        // A null flag becomes false.
                        objHotel_Search_RQ.AvailableOnly = obj.AvailableHotelOnly ?? default;
                        objHotel_Search_RQ.Nationality_DOTWCode = obj.HotelNationality;
                        objHotel_Search_RQ.CountryOfResidence_DOTWCode = obj.Residence_Country;
                        List<Room> roomlists = new List<Room>();

                        // Room 1 is always created and added, whatever is stored in the other
                        // RoomN columns.
                        Room room = new Room(); // room 1

                        // Casting a null Room1_Adult to short throws InvalidOperationException,
                        // which the catch turns into a null return. A row that gives room 1 no
                        // adult count therefore cannot be restored.
                        room.NumberOfAdult = (short)obj.Room1_Adult;
                        // NumberOfChild comes from the stored count, while ChildList holds only
                        // the ages that are non-null, so the two can differ. When the count is
                        // null, ChildList is not assigned at all.
                        if (obj.Room1_Child != null) // if room 1 has child
                        {
                            room.NumberOfChild = (short)obj.Room1_Child;
                            List<Child> childs1 = new List<Child>();
                            // Ages are appended in slot order and null slots are skipped. For
                            // example, Child1_Age=4, Child2_Age=null and Child3_Age=9 give a list
                            // of [4, 9].
                            if (obj.Room1_Child1_Age != null) // room 1 child 1 exists
                            {
                                var Childage1 = new Child();
                                Childage1.Age = (short)obj.Room1_Child1_Age;
                                childs1.Add(Childage1);
                            }
                            if (obj.Room1_Child2_Age != null) // room 1 child 2 exists
                            {
                                var Childage2 = new Child();
                                Childage2.Age = (short)obj.Room1_Child2_Age;
                                childs1.Add(Childage2);
                            }
                            if (obj.Room1_Child3_Age != null) // room 1 child 3 exists
                            {
                                var Childage3 = new Child();
                                Childage3.Age = (short)obj.Room1_Child3_Age;
                                childs1.Add(Childage3);
                            }
                            if (obj.Room1_Child4_Age != null) // room 1 child 4 exists
                            {
                                var Childage4 = new Child();
                                Childage4.Age = (short)obj.Room1_Child4_Age;
                                childs1.Add(Childage4);
                            }
                            room.ChildList = childs1;
                        }
                        // Room 1 goes in first, so the list keeps the room order used when the row
                        // was written.
                        roomlists.Add(room); // room 1

                        // Rooms 2 to 5 are each added only when their adult count is non-null.
                        // Every room is checked on its own, so a null room 3 does not stop room 4
                        // from being added.
                        if (obj.Room2_Adult != null)
                        {
                            room = new Room();  // room 2

                            room.NumberOfAdult = (short)obj.Room2_Adult;
                            if (obj.Room2_Child != null) // if room 2 has child
                            {
                                room.NumberOfChild = (short)obj.Room2_Child;
                                List<Child> childs2 = new List<Child>();
                                if (obj.Room2_Child1_Age != null) // room 2 child 1 exists
                                {
                                    var Childage1 = new Child();
                                    Childage1.Age = (short)obj.Room2_Child1_Age;
                                    childs2.Add(Childage1);
                                }
                                if (obj.Room2_Child2_Age != null) // room 2 child 2 exists
                                {
                                    var Childage2 = new Child();
                                    Childage2.Age = (short)obj.Room2_Child2_Age;
                                    childs2.Add(Childage2);
                                }
                                if (obj.Room2_Child3_Age != null) // room 2 child 3 exists
                                {
                                    var Childage3 = new Child();
                                    Childage3.Age = (short)obj.Room2_Child3_Age;
                                    childs2.Add(Childage3);
                                }
                                if (obj.Room2_Child4_Age != null) // room 2 child 4 exists
                                {
                                    var Childage4 = new Child();
                                    Childage4.Age = (short)obj.Room2_Child4_Age;
                                    childs2.Add(Childage4);
                                }
                                room.ChildList = childs2;
                            }
                            roomlists.Add(room);
                        }
                        // Room 3 is rebuilt in the same way from the Room3_ columns.
                        if (obj.Room3_Adult != null)
                        {
                            room = new Room(); // Room 3

                            room.NumberOfAdult = (short)obj.Room3_Adult;
                            if (obj.Room3_Child != null) // if room 3 has child
                            {
                                room.NumberOfChild = (short)obj.Room3_Child;
                                List<Child> childs3 = new List<Child>();
                                if (obj.Room3_Child1_Age != null) // room 3 child 1 exists
                                {
                                    var Childage1 = new Child();
                                    Childage1.Age = (short)obj.Room3_Child1_Age;
                                    childs3.Add(Childage1);
                                }
                                if (obj.Room3_Child2_Age != null) // room 3 child 2 exists
                                {
                                    var Childage2 = new Child();
                                    Childage2.Age = (short)obj.Room3_Child2_Age;
                                    childs3.Add(Childage2);
                                }
                                if (obj.Room3_Child3_Age != null) // room 3 child 3 exists
                                {
                                    var Childage3 = new Child();
                                    Childage3.Age = (short)obj.Room3_Child3_Age;
                                    childs3.Add(Childage3);
                                }
                                if (obj.Room3_Child4_Age != null) // room 3 child 4 exists
                                {
                                    var Childage4 = new Child();
                                    Childage4.Age = (short)obj.Room3_Child4_Age;
                                    childs3.Add(Childage4);
                                }
                                room.ChildList = childs3;
                            }
                            roomlists.Add(room);
                        }

                        // Room 4 is rebuilt in the same way from the Room4_ columns.
                        if (obj.Room4_Adult != null)
                        {
                            room = new Room(); // Room 4

                            room.NumberOfAdult = (short)obj.Room4_Adult;
                            if (obj.Room4_Child != null) // if room 4 has child
                            {
                                room.NumberOfChild = (short)obj.Room4_Child;
                                List<Child> childs4 = new List<Child>();
                                if (obj.Room4_Child1_Age != null) // room 4 child 1 exists
                                {
                                    var Childage1 = new Child();
                                    Childage1.Age = (short)obj.Room4_Child1_Age;
                                    childs4.Add(Childage1);
                                }
                                if (obj.Room4_Child2_Age != null) // room 4 child 2 exists
                                {
                                    var Childage2 = new Child();
                                    Childage2.Age = (short)obj.Room4_Child2_Age;
                                    childs4.Add(Childage2);
                                }
                                if (obj.Room4_Child3_Age != null) // room 4 child 3 exists
                                {
                                    var Childage3 = new Child();
                                    Childage3.Age = (short)obj.Room4_Child3_Age;
                                    childs4.Add(Childage3);
                                }
                                if (obj.Room4_Child4_Age != null) // room 4 child 4 exists
                                {
                                    var Childage4 = new Child();
                                    Childage4.Age = (short)obj.Room4_Child4_Age;
                                    childs4.Add(Childage4);
                                }
                                room.ChildList = childs4;
                            }
                            roomlists.Add(room);
                        }

                        // Room 5 is the last room the row can hold, so at most five rooms are
                        // returned.
                        if (obj.Room5_Adult != null)
                        {
                            room = new Room(); // Room 5

                            room.NumberOfAdult = (short)obj.Room5_Adult;
                            if (obj.Room5_Child != null) // if room 5 has child
                            {
                                room.NumberOfChild = (short)obj.Room5_Child;
                                List<Child> childs5 = new List<Child>();
                                if (obj.Room5_Child1_Age != null) // room 5 child 1 exists
                                {
                                    var Childage1 = new Child();
                                    Childage1.Age = (short)obj.Room5_Child1_Age;
                                    childs5.Add(Childage1);
                                }
                                if (obj.Room5_Child2_Age != null) // room 5 child 2 exists
                                {
                                    var Childage2 = new Child();
                                    Childage2.Age = (short)obj.Room5_Child2_Age;
                                    childs5.Add(Childage2);
                                }
                                if (obj.Room5_Child3_Age != null) // room 5 child 3 exists
                                {
                                    var Childage3 = new Child();
                                    Childage3.Age = (short)obj.Room5_Child3_Age;
                                    childs5.Add(Childage3);
                                }
                                if (obj.Room5_Child4_Age != null) // room 5 child 4 exists
                                {
                                    var Childage4 = new Child();
                                    Childage4.Age = (short)obj.Room5_Child4_Age;
                                    childs5.Add(Childage4);
                                }
                                room.ChildList = childs5;
                            }
                            roomlists.Add(room);
                        }
                        // Replaces any room list the new request had with the rebuilt one.
                        objHotel_Search_RQ.RoomDetail = roomlists;
                        // A null budget keeps the request's existing Budget. Otherwise the stored
                        // value is cast to int.
                        objHotel_Search_RQ.Budget = (obj.HotelBudget != null) ? (int)obj.HotelBudget : objHotel_Search_RQ.Budget;
                        objHotel_Search_RQ.HotelName = obj.HotelName;
                        objHotel_Search_RQ.Rating = obj.HotelStarRating;
                        // A null flag becomes false.
                        objHotel_Search_RQ.PreferredOnly = obj.PreferedHotelOnly ?? default;

                        // A null or non-positive stored trip type fails this check, so the request
                        // keeps its own default TripTypeId.
                        if (obj.TripTypeId > 0)
                        {
                            objHotel_Search_RQ.TripTypeId = (int)obj.TripTypeId;
                        }

                        objHotel_Search_RQ.SearchId = obj.SearchId;
                        // The quotation number comes from the caller, not from the row, and it
                        // travels with the cached request.
                        objHotel_Search_RQ.QuotationNo = QuotationNo;

                        // will set the request objHotel_Search_RQ to session to future use
                        SessionHelper.SetObjectAsJson(En_Session.search.ToString(), objHotel_Search_RQ);
                        // The same object that was cached under the search key is returned.
                        return objHotel_Search_RQ;
                    }
                    // No row was found for a positive SearchId, and nothing is written to session.
                    return null;
                }
                // SearchId was zero or negative.
                return null;
            }
            catch (Exception ex)
            {
                // The error is logged with both inputs and swallowed; the caller receives null.
                Log.Error($"Error in FillHotelSearchFromsearchDetails SearchId {SearchId} and QautationNo {QuotationNo} CommonSearchDetailsBL", ex);
                return null;
            }
        }
        #endregion

        #region Insurance
        /// <summary>
        /// Stores an insurance search request as a SearchDetails row tagged with the Insurance
        /// booking type. It follows the hotel insert's sequence of save, commit, write back the
        /// SearchId, cache in session and set the flag.
        /// </summary>
        public static void InsertInsSearchDetails(Ins_Search_RQ objInsSearch)
        {
            try
            {

                // As in the hotel insert, an exception before Commit leaves the transaction
                // uncommitted when the using blocks dispose it.
                using (STPEntities db = new STPEntities())
                {
                    using (var trans = db.Database.BeginTransaction())
                    {
                        SearchDetails objSearchDetails = new SearchDetails();

                        // Only the Ins_ columns are used here. Room and hotel columns are left
                        // unset on insurance rows.
                        objSearchDetails.Ins_CountryOfResidence = objInsSearch.RecidenceCountry;
                        objSearchDetails.Ins_Destination = objInsSearch.Destination;

                        // The default DateTime value (year 1, January 1) is treated as "not
                        // entered", so the column stays unset instead of storing that date.
                        if (objInsSearch.DepartureDate != new DateTime())
                        {
                            objSearchDetails.Ins_DepartureDate = objInsSearch.DepartureDate;
                        }
                        // Same rule for the return date. An annual trip with no return date
                        // therefore stores no Ins_ReturnDate.
                        if (objInsSearch.ReturnDate != new DateTime())
                        {
                            objSearchDetails.Ins_ReturnDate = objInsSearch.ReturnDate;
                        }

                        // Traveller counts and the annual flag are copied as they are.
                        objSearchDetails.Ins_NumberofAdult = objInsSearch.NumberOfAdult;
                        objSearchDetails.Ins_NumberofChild = objInsSearch.NumberOfChildren;
                        objSearchDetails.Ins_NumberOfSenior = objInsSearch.NumberOfSenior;
                        objSearchDetails.Ins_AnnualTrip = objInsSearch.IsAnualTrip;

                        // Unlike the hotel insert, the trip type is assigned even when it is zero.
                        objSearchDetails.TripTypeId = objInsSearch.TripTypeId;
                        objSearchDetails.SearchDate = DateTime.Today.Date;
                        objSearchDetails.IPAddress = Utility.GetClientIPAddress();
                        objSearchDetails.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        objSearchDetails.Device = CommonBL.GetRequestDevice();
                        objSearchDetails.Browser = CommonBL.GetBrowserDetails("");

                        // The session id is copied only when present.
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            objSearchDetails.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        objSearchDetails.CreatedDateTime = DateTime.Now;

                        // Same parsing as the hotel insert: a missing session value becomes 0, and
                        // a non-numeric one throws and ends in the catch block.
                        objSearchDetails.CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString())) : 0;
                        objSearchDetails.SubAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString())) : 0;
                        objSearchDetails.UserId = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                        // Marks the row as an insurance search, separating it from hotel rows in
                        // the same table.
                        objSearchDetails.BookingType = En_BookingType.Insurance.ToString();


                        // An empty or null SearchFrom is not written.
                        if (!string.IsNullOrEmpty(objInsSearch.SearchFrom))
                        {
                            objSearchDetails.SearchFrom = objInsSearch.SearchFrom;
                        }

                        // SearchId is copied back after the save, once the database has assigned
                        // it.
                        db.SearchDetails.Add(objSearchDetails);
                        db.SaveChanges();
                        trans.Commit();

                        objInsSearch.SearchId = objSearchDetails.SearchId;
                        // Caches the request under Ins_search, the same key that
                        // FillInsSearchFromsearchDetails writes.
                        SessionHelper.SetObjectAsJson(En_Session.Ins_search.ToString(), objInsSearch);

                        // Writes the success flag to the same session key the hotel insert uses.
                        HttpContextHelper.Current.Session.SetString(En_Session.isHotelSearchRequestBalInserted.ToString(), "true");

                    }
                }

            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message, falling back to the outer one.
                var InnerException = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                // Here the flag is set to "false" before logging, the reverse of the hotel catch
                // block. The exception is swallowed either way.
                HttpContextHelper.Current.Session.SetString(En_Session.isHotelSearchRequestBalInserted.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.Insurance, En_ErrorType.InsuranceInsertSearchDetailExeption, InnerException, true, ex);
            }
        }

        /// <summary>
        /// Fetch the Requset from Search Details Table On Passed Search ID and sets the session 'Ins_search' of class Ins_Search_RQ then retunrs object
        /// if Search ID is passed as zero then returns NULL
        /// if No Search record found based on passed search id in Search Details Table then return NULL
        /// </summary>
        /// <param name="SearchId">Unique parameter to Fetch Request</param>
        /// <param name="QuotationNo">Params will sets to state avoid session exepire and will fetch In callback from URL when user visits back the site</param>
        /// <returns></returns>
        public static Ins_Search_RQ FillInsSearchFromsearchDetails(int SearchId, string QuotationNo)
        {
            // Any exception, such as a failed conversion, is logged and turned into a null return.
            try
            {
                // A SearchId of zero or less returns null without touching the database.
                if (SearchId > 0)
                {
                    Ins_Search_RQ objinsrqt = new Ins_Search_RQ();
                    // A null row means the id was not found, which leads to a null return.
                    var obj = FetchSearchDetails(SearchId);

                    if (obj != null)
                    {
                        objinsrqt.RecidenceCountry = obj.Ins_CountryOfResidence;
                        objinsrqt.Destination = obj.Ins_Destination;
                        // A null departure date leaves the request's DepartureDate at its default
                        // value.
                        if (obj.Ins_DepartureDate != null) { objinsrqt.DepartureDate = (Convert.ToDateTime(obj.Ins_DepartureDate)); }
                        // The return date is restored only when the annual-trip flag is false or
                        // null. Annual trips come back without a return date even when one was
                        // stored.
                        if (obj.Ins_AnnualTrip != true)
                        {
                            if (obj.Ins_ReturnDate != null)
                            {
                                objinsrqt.ReturnDate = (Convert.ToDateTime(obj.Ins_ReturnDate));
                            }
                        }

                        // GetValueOrDefault turns a null count into 0 before the cast to short, so
                        // missing counts never throw here.
                        objinsrqt.NumberOfAdult = (short)obj.Ins_NumberofAdult.GetValueOrDefault();
                        objinsrqt.NumberOfChildren = (short)obj.Ins_NumberofChild.GetValueOrDefault();
                        objinsrqt.NumberOfSenior = (short)obj.Ins_NumberOfSenior.GetValueOrDefault();
                        // A null annual flag becomes false.
                        objinsrqt.IsAnualTrip = obj.Ins_AnnualTrip.GetValueOrDefault();

                        // A null or non-positive stored trip type leaves the request's default in
                        // place.
                        if (obj.TripTypeId > 0)
                        {
                            objinsrqt.TripTypeId = (int)obj.TripTypeId;
                        }

                        objinsrqt.SearchId = obj.SearchId;
                        // The caller's quotation number is attached to the request, not read from
                        // the row.
                        objinsrqt.QuotationNo = QuotationNo;

                        // will set the request objinsrqt to session to future use
                        SessionHelper.SetObjectAsJson(En_Session.Ins_search.ToString(), objinsrqt);
                        // The request just cached under Ins_search is returned.
                        return objinsrqt;
                    }
                    // No row was found for this positive SearchId.
                    return null;
                }
                // SearchId was zero or negative.
                return null;
            }
            catch (Exception ex)
            {
                // The error is logged with both inputs and the caller receives null.
                Log.Error($"Error in FillInsSearchFromsearchDetails SearchId {SearchId} and QautationNo {QuotationNo} CommonSearchDetailsBL", ex);
                return null;
            }

        }
        #endregion
    }
}
