/*
 * Records meet-and-greet, visa, tour-package and top-up searches as one row each in the shared
 * SearchDetails table, and rebuilds a meet-and-greet search request from a saved row. Each insert
 * method opens its own context and transaction and copies request fields into a new entity. It
 * adds client data (IP, location, device, browser, session id) and the corporate, sub-agency and
 * user ids held in session. It then saves, commits, writes the generated id back into the caller's
 * request and stores that request as JSON in session. On any exception the insert methods log the
 * error and set SearchDetailsFound to "false" instead of rethrowing, so callers learn the outcome
 * only from that session flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// Saves a meet-and-greet search and returns nothing. Success or failure shows only through
        /// the SearchDetailsFound flag and the MGSearchDetails entry in session, which
        /// FillMeetGreetSearchFromsearchDetails later rebuilds from the saved row.
        /// </summary>
        public static void InsertMeetGreetSearchDetails(TalviNex.MeetGreet.MeetGreet_Search_RQ objMGSearch)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    // The transaction wraps a single SaveChanges, and the session is written only
                    // after Commit, so a failed save never leaves a search id in session.
                    using (var transaction = _context.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails searchdetail = new MELTAFEN.Models.SearchDetails();

                        //fill searchdetails table with meetgreet search object to saveetails during search meetgreet
                        searchdetail.MG_Airport = objMGSearch.Airport;
                        searchdetail.MG_FlightNumber = objMGSearch.FlightNumber;
                        // Flight times are stored as raw TimeSpan ticks, for example 14:30 becomes
                        // 14.5 × 3600 × 10,000,000 = 522,000,000,000.
                        // FillMeetGreetSearchFromsearchDetails turns them back with
                        // TimeSpan.FromTicks.
                        searchdetail.MG_FlightTime = objMGSearch.FlightTime.Ticks;
                        searchdetail.MG_Origin = objMGSearch.Origin;
                        searchdetail.MG_Service = objMGSearch.Service;
                        searchdetail.MG_Terminal = objMGSearch.Terminal;
                        searchdetail.MG_TransferAirport = objMGSearch.TransferAirport;
                        // TransferOrigin goes into the MG_TransferDestination column, and the fill
                        // method reads it back from that same column, so the round trip keeps the
                        // value.
                        searchdetail.MG_TransferDestination = objMGSearch.TransferOrigin;
                        searchdetail.MG_TransferFlightNumber = objMGSearch.TransferFlightNumber;
                        searchdetail.MG_TransferFlightTime = objMGSearch.TransferFlightTime.Ticks;
                        searchdetail.MG_TransferTerminal = objMGSearch.TransferTerminal;
                        // A default DateTime means no transfer date was given and is stored as
                        // null. When reading back, a null column leaves TransferFlightDate at
                        // whatever the new request object holds.
                        searchdetail.MG_TransferTravelDate = (DateTime.MinValue == objMGSearch.TransferFlightDate) ? (DateTime?)null : objMGSearch.TransferFlightDate;
                        searchdetail.MG_TravelDate = objMGSearch.TravelDate;
                        searchdetail.TripTypeId = objMGSearch.TripTypeId;
                        searchdetail.Adult = objMGSearch.NumberOfAdult;
                        searchdetail.Child = objMGSearch.NumberOfChildren;
                        searchdetail.Infant = objMGSearch.NumberOfInfant;
                        if (objMGSearch.TripTypeId != 0)
                            searchdetail.TripTypeId = objMGSearch.TripTypeId;
                        // SearchDate keeps only the calendar day, while CreatedDateTime below
                        // keeps the full local time of the insert.
                        searchdetail.SearchDate = DateTime.Today.Date;
                        searchdetail.IPAddress = ZentaVik.Utility.GetClientIPAddress();
                        // Location is looked up from a second call for the client IP rather than
                        // from the value stored just above.
                        searchdetail.Location = CommonBL.GetLocationByIPaddress(ZentaVik.Utility.GetClientIPAddress());
                        searchdetail.Device = CommonBL.GetRequestDevice();
                        searchdetail.Browser = CommonBL.GetBrowserDetails("");
                        // SessionId is left unset when the session has no id.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.Id != null)
                            searchdetail.SessionId = STPSessionHelper.HttpContextHelper.Current.Session.Id;
                        searchdetail.CreatedDateTime = DateTime.Now;
                        // Each id is read from session as text. A missing key gives 0, while a
                        // present but non-numeric value makes Convert.ToInt32 throw a
                        // FormatException, which lands in the catch block and marks the search as
                        // failed.
                        searchdetail.CorporateId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString())) : 0;
                        searchdetail.SubAgencyId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString())) : 0;
                        searchdetail.UserId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        // BookingType tags the row with its module, which is what tells
                        // meet-greet, visa, tour and top-up rows apart in the shared table.
                        searchdetail.BookingType = TalviNex.En_BookingType.MG.ToString();
                        // SearchFrom stays unset when the request gives null or an empty string.
                        if (!string.IsNullOrEmpty(objMGSearch.SearchFrom))
                        {
                            searchdetail.SearchFrom = objMGSearch.SearchFrom;
                        }
                        _context.SearchDetails.Add(searchdetail);
                        // SaveChanges fills in the database-generated SearchId on the entity, and
                        // that id is copied into the request once the commit succeeds.
                        _context.SaveChanges();
                        transaction.Commit();
                        // add Search id in session
                        objMGSearch.SearchId = searchdetail.SearchId;

                        // The stored request now carries the new SearchId, so later steps can read
                        // it from session under MGSearchDetails.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.MGSearchDetails.ToString(), objMGSearch);

                        // "true" here replaces any earlier "false" left in the same session by a
                        // previous failed search.
                        STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "true");
                    }
                }
            }
            catch (Exception ex)
            {
                // Only one level of wrapping is unwrapped: the inner exception's message is used
                // when there is one, otherwise the outer message.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // If the exception is thrown after Commit, for example while writing the session,
                // the row stays saved even though the flag says "false".
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "false");
                VALDEDOR.ErrorLogBL.LogError(TalviNex.En_STP_Module.MeetGreet, TalviNex.En_ErrorType.InternalException, message, true, ex);
            }
        }
        /// <summary>
        /// Returns null when SearchId is zero or negative, when no row is found, or when any
        /// exception is thrown. QuotationNo is not read from the row but copied straight from the
        /// argument into the result.
        /// </summary>
        public static TalviNex.MeetGreet.MeetGreet_Search_RQ FillMeetGreetSearchFromsearchDetails(int SearchId, string QuotationNo)
        {
            try

            {
                if (SearchId > 0)
                {
                    TalviNex.MeetGreet.MeetGreet_Search_RQ objMGSearch = new TalviNex.MeetGreet.MeetGreet_Search_RQ();
                    MELTAFEN.Models.SearchDetails objsearchdetail = new MELTAFEN.Models.SearchDetails();

                    // The empty entity created just above is replaced by the lookup result, and a
                    // null result makes the method return null.
                    objsearchdetail = FetchSearchDetails(SearchId);
                    // fill meetgreet search object from searchdetails object to fetch meetgreet bookingdetails for edit
                    if (objsearchdetail != null)
                    {
                        objMGSearch.Airport = objsearchdetail.MG_Airport;
                        objMGSearch.FlightNumber = objsearchdetail.MG_FlightNumber;
                        // The tick columns are nullable. A null column leaves FlightTime as the
                        // new request object set it, and a present one is cast to long and turned
                        // back into a TimeSpan.
                        if (objsearchdetail.MG_FlightTime != null)

                            objMGSearch.FlightTime = TimeSpan.FromTicks((long)objsearchdetail.MG_FlightTime);
                        objMGSearch.Origin = objsearchdetail.MG_Origin;
                        objMGSearch.Service = objsearchdetail.MG_Service;
                        objMGSearch.Terminal = objsearchdetail.MG_Terminal;
                        objMGSearch.TransferAirport = objsearchdetail.MG_TransferAirport;
                        // Reads TransferOrigin from MG_TransferDestination, matching where
                        // InsertMeetGreetSearchDetails writes it.
                        objMGSearch.TransferOrigin = objsearchdetail.MG_TransferDestination;
                        objMGSearch.TransferFlightNumber = objsearchdetail.MG_TransferFlightNumber;
                        if (objsearchdetail.MG_TransferFlightTime != null)
                            objMGSearch.TransferFlightTime = TimeSpan.FromTicks((long)objsearchdetail.MG_TransferFlightTime);
                        objMGSearch.TransferTerminal = objsearchdetail.MG_TransferTerminal;
                        if (objsearchdetail.MG_TransferTravelDate != null)
                            objMGSearch.TransferFlightDate = Convert.ToDateTime(objsearchdetail.MG_TransferTravelDate);
                        if (objsearchdetail.MG_TravelDate != null)
                            objMGSearch.TravelDate = Convert.ToDateTime(objsearchdetail.MG_TravelDate);
                        // A null TripTypeId in the row keeps the request's existing value.
                        objMGSearch.TripTypeId = objsearchdetail.TripTypeId ?? objMGSearch.TripTypeId;
                        // Null passenger counts become 0 before the cast to short, so a row saved
                        // without counts gives zero adults, children and infants.
                        objMGSearch.NumberOfAdult = (short)objsearchdetail.Adult.GetValueOrDefault();
                        objMGSearch.NumberOfChildren = (short)objsearchdetail.Child.GetValueOrDefault();
                        objMGSearch.NumberOfInfant = (short)objsearchdetail.Infant.GetValueOrDefault();
                        objMGSearch.SearchId = objsearchdetail.SearchId;
                        objMGSearch.QuotationNo = QuotationNo;
                        // Overwrites the MGSearchDetails session entry with the rebuilt request,
                        // the same key the insert method uses. SearchDetailsFound is not changed
                        // here.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.MGSearchDetails.ToString(), objMGSearch);
                        return objMGSearch;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                // The error is logged with both arguments and the method returns null, just as for
                // a missing row, so callers cannot tell a failure from a row that is not found.
                ZentaVik.Log.Error(string.Format("Error in FillMeetGreetSearchFromsearchDetails SearchId {0} and QautationNo {1} CommonSearchDetailsBL", SearchId, QuotationNo), Ex);
                return null;
            }
        }
        /// <summary>
        /// Saves a visa search using the same transaction, session and flag pattern as the
        /// meet-greet insert, storing the request under VisaSearchDetails.
        /// </summary>
        public static void InsertVisaSearchDetails(TalviNex.Visa.Visa_Search_RQ objVisaSearch)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    using (var transaction = _context.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails searchdetail = new MELTAFEN.Models.SearchDetails();
                        // The hdn values win whenever they are not null. Only null is checked, so
                        // an empty hdn string still replaces the visible field's value.
                        if (objVisaSearch.hdnDestination != null)
                        {
                            searchdetail.Visa_Destination = objVisaSearch.hdnDestination;
                        }
                        else
                        {
                            searchdetail.Visa_Destination = objVisaSearch.Destination;
                        }
                        if (objVisaSearch.hdnResidenceCountry != null)
                        {
                            searchdetail.Visa_CountryOfResidence = objVisaSearch.hdnResidenceCountry;
                        }
                        else
                        {
                            searchdetail.Visa_CountryOfResidence = objVisaSearch.ResidenceCountry;
                        }

                        // This outer check only skips a value whose text form is empty. The nested
                        // MinValue comparison is what keeps an unset date out of the column.
                        if (!string.IsNullOrEmpty(objVisaSearch.VisaDepartureDate.ToString()))
                        {
                            // This skips the default DateTime by comparing it with
                            // DateTime.MinValue, so the match does not depend on the culture.
                            if (objVisaSearch.VisaDepartureDate != DateTime.MinValue)
                            {
                                searchdetail.Visa_DepartureDate = objVisaSearch.VisaDepartureDate;
                            }
                        }
                        // BrandID is filled only when the session holds STPBrandId. The meet-greet
                        // and tour inserts never set it.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.STPBrandId.ToString()) != null)
                        {
                            searchdetail.BrandID = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.STPBrandId.ToString()));
                        }
                        searchdetail.BookingType = TalviNex.En_BookingType.Visa.ToString();
                        searchdetail.SearchDate = DateTime.Today.Date;
                        searchdetail.IPAddress = ZentaVik.Utility.GetClientIPAddress();
                        searchdetail.Location = CommonBL.GetLocationByIPaddress(ZentaVik.Utility.GetClientIPAddress());
                        searchdetail.Device = CommonBL.GetRequestDevice();
                        searchdetail.Browser = CommonBL.GetBrowserDetails("");
                        if (STPSessionHelper.HttpContextHelper.Current.Session.Id != null)
                            searchdetail.SessionId = STPSessionHelper.HttpContextHelper.Current.Session.Id;
                        searchdetail.CreatedDateTime = DateTime.Now;
                        searchdetail.CorporateId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString())) : 0;
                        searchdetail.SubAgencyId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString())) : 0;
                        searchdetail.UserId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        searchdetail.VisaType = objVisaSearch.VisaType;
                        // Adult and child counts are cast to int to match the entity columns.
                        searchdetail.Visa_NumberofPax = (int)objVisaSearch.NumberOfAdult;
                        searchdetail.Visa_NumerofChild = (int)objVisaSearch.NumberOfChild;
                        searchdetail.VisaVerificationType = objVisaSearch.VisaVerificationType;
                        _context.SearchDetails.Add(searchdetail);
                        _context.SaveChanges();

                        transaction.Commit();
                        // The generated id is copied back only after the commit, so the session
                        // copy below carries it.
                        objVisaSearch.SearchId = searchdetail.SearchId;
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.VisaSearchDetails.ToString(), objVisaSearch);
                        STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "true");
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "false");
                VALDEDOR.ErrorLogBL.LogError(TalviNex.En_STP_Module.Visa, TalviNex.En_ErrorType.InternalException, message, true, ex);
            }
        }

        /// <summary>
        /// Saves a tour-package search. The package is loaded by PackageId so that its TypeId
        /// decides which leg fields get copied, and the request is then stored in session under
        /// CART_TourBooking.
        /// </summary>
        public static void InsertTourSearchDetails(TalviNex.PackageBooking.PackageBooking objPackageBooking, int PackageId)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {

                    using (var transaction = _context.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails searchdetail = new MELTAFEN.Models.SearchDetails();
                        MELTAFEN.Models.Cms_Package cms_package = new CMS.PackageBAL().FetchById(PackageId);


                        // Every leg writes into the same single row, so later legs overwrite
                        // earlier ones. For example, legs A then B leave B's dates, pax quantity
                        // and names, but if B has zero Nights and A had 3, the row keeps 3,
                        // because Nights and HotelDestinationCity are overwritten only by non-zero
                        // or non-null values.
                        for (int i = 0; i < objPackageBooking.PackageBookingFromTo.Count; i++)
                        {
                            // TypeId picks the mapping: 3 and 1 copy hotel destination, nights and
                            // dates, and only 3 also sets PackageToDate; 4 copies pickup and drop
                            // details and uses the pickup date as PackageFromDate. Any other
                            // TypeId, including a null one read as 0, copies no leg fields.
                            if (cms_package.TypeId.GetValueOrDefault() == 3)
                            {

                                if (objPackageBooking.PackageBookingFromTo[i].Hotel_Destination != null)
                                {
                                    searchdetail.HotelDestinationCity = objPackageBooking.PackageBookingFromTo[i].Hotel_Destination;
                                }
                                if (objPackageBooking.PackageBookingFromTo[i].Nights != 0)
                                {
                                    searchdetail.Nights = objPackageBooking.PackageBookingFromTo[i].Nights;
                                }
                                searchdetail.PackageFromDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].FromDate);
                                searchdetail.PackageToDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].ToDate);
                                searchdetail.PaxQuantity = objPackageBooking.PackageBookingFromTo[i].PaxQty;
                                searchdetail.Package_TourType = objPackageBooking.PackageBookingFromTo[i].PackageType;
                                searchdetail.PackageName = objPackageBooking.PackageBookingFromTo[i].PackageDescription;

                            }
                            else if (cms_package.TypeId.GetValueOrDefault() == 4)
                            {

                                searchdetail.PickUpLocation = objPackageBooking.PackageBookingFromTo[i].PickUpLocation;
                                searchdetail.DropLocation = objPackageBooking.PackageBookingFromTo[i].DropLocation;
                                // For type 4 the pickup date stands in as PackageFromDate, and no
                                // PackageToDate is set.
                                searchdetail.PackageFromDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].PickUpDate);
                                searchdetail.PickupTime = objPackageBooking.PackageBookingFromTo[i].PickUpTime;
                                searchdetail.DropTime = objPackageBooking.PackageBookingFromTo[i].DropTime;
                                searchdetail.Transfer_FlightNo = objPackageBooking.PackageBookingFromTo[i].FlightNo;
                                searchdetail.PaxQuantity = objPackageBooking.PackageBookingFromTo[i].PaxQty;
                                searchdetail.Package_TourType = objPackageBooking.PackageBookingFromTo[i].PackageType;
                                searchdetail.PackageName = objPackageBooking.PackageBookingFromTo[i].PackageDescription;

                            }

                            else if (cms_package.TypeId.GetValueOrDefault() == 1)
                            {

                                if (objPackageBooking.PackageBookingFromTo[i].Hotel_Destination != null)
                                {
                                    searchdetail.HotelDestinationCity = objPackageBooking.PackageBookingFromTo[i].Hotel_Destination;
                                }
                                if (objPackageBooking.PackageBookingFromTo[i].Nights != 0)
                                {
                                    searchdetail.Nights = objPackageBooking.PackageBookingFromTo[i].Nights;
                                }
                                searchdetail.PackageFromDate = Convert.ToDateTime(objPackageBooking.PackageBookingFromTo[i].FromDate);
                                searchdetail.PaxQuantity = objPackageBooking.PackageBookingFromTo[i].PaxQty;
                                searchdetail.Package_TourType = objPackageBooking.PackageBookingFromTo[i].PackageType;
                                searchdetail.PackageName = objPackageBooking.PackageBookingFromTo[i].PackageDescription;
                            }
                        }
                        // These fields come from the whole booking rather than from any leg, so
                        // they are set once after the loop. Unlike the meet-greet insert,
                        // SearchFrom is copied even when it is null or empty.
                        searchdetail.Amount = objPackageBooking.NetTotal;
                        searchdetail.BookingType = TalviNex.En_BookingType.Tour.ToString();
                        searchdetail.SearchFrom = objPackageBooking.SearchFrom;
                        searchdetail.SearchDate = DateTime.Today.Date;
                        searchdetail.IPAddress = ZentaVik.Utility.GetClientIPAddress();
                        searchdetail.Location = CommonBL.GetLocationByIPaddress(ZentaVik.Utility.GetClientIPAddress());
                        searchdetail.Device = CommonBL.GetRequestDevice();
                        searchdetail.Browser = CommonBL.GetBrowserDetails("");
                        // The package id is stored on the row so the search can be tied back to
                        // the package that was loaded above.
                        searchdetail.Tour_PackageID = PackageId;
                        if (STPSessionHelper.HttpContextHelper.Current.Session.Id != null)
                            searchdetail.SessionId = STPSessionHelper.HttpContextHelper.Current.Session.Id;
                        searchdetail.CreatedDateTime = DateTime.Now;
                        searchdetail.CorporateId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString())) : 0;
                        searchdetail.SubAgencyId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString())) : 0;
                        searchdetail.UserId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        _context.SearchDetails.Add(searchdetail);
                        _context.SaveChanges();
                        transaction.Commit();
                        // add Search id in session
                        objPackageBooking.SearchId = searchdetail.SearchId;
                        // Unlike the other inserts, the tour request goes under the
                        // CART_TourBooking key rather than a dedicated search-details key.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.CART_TourBooking.ToString(), objPackageBooking);
                        STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "true");                       
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "false");
                VALDEDOR.ErrorLogBL.LogError(TalviNex.En_STP_Module.Tour, TalviNex.En_ErrorType.InternalException, message, true, ex);
            }
        }

        /// <summary>
        /// Saves a top-up payment search from a dictionary of payment-gateway values. Every key
        /// read here must exist, or the KeyNotFoundException is caught and marks the search as
        /// failed. Because the values are dynamic, assigning one to a typed property is checked
        /// only at run time, and a type mismatch also ends in the catch block.
        /// </summary>
        public static void InsertTopUpSearchDetails(Dictionary<string, dynamic> PgParameters)
        {
            try
            {
                using (STPEntities _context = new STPEntities())
                {
                    using (var transaction = _context.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails searchdetail = new MELTAFEN.Models.SearchDetails();

                        //fill searchdetails table with PaymentGateway search object to savedetails during search
                        searchdetail.PaymentType = PgParameters["PaymentType"].ToString();
                        searchdetail.BookingDetail = PgParameters["TopUpDescription"];
                        searchdetail.Amount = PgParameters["nettotal"];
                        searchdetail.Supplier = PgParameters["paymentgatewayname"];
                        searchdetail.Cost = PgParameters["CardCharges"];
                        // As in the visa insert, BrandID is set only when the session holds
                        // STPBrandId.
                        if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.STPBrandId.ToString()) != null)
                        {
                            searchdetail.BrandID = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.STPBrandId.ToString()));
                        }

                        searchdetail.BookingType = TalviNex.En_BookingType.TopUp.ToString();
                        searchdetail.SearchDate = DateTime.Today.Date;
                        searchdetail.IPAddress = ZentaVik.Utility.GetClientIPAddress();
                        searchdetail.Location = CommonBL.GetLocationByIPaddress(ZentaVik.Utility.GetClientIPAddress());
                        searchdetail.Device = CommonBL.GetRequestDevice();
                        searchdetail.Browser = CommonBL.GetBrowserDetails("");
                        if (STPSessionHelper.HttpContextHelper.Current.Session.Id != null)
                            searchdetail.SessionId = STPSessionHelper.HttpContextHelper.Current.Session.Id;
                        searchdetail.CreatedDateTime = DateTime.Now;
                        searchdetail.CorporateId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.WL_CorporateId.ToString())) : 0;
                        searchdetail.SubAgencyId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString())) : 0;
                        searchdetail.UserId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        // PG_Type receives the same gateway name as Supplier.
                        searchdetail.PG_Type = PgParameters["paymentgatewayname"];

                        _context.SearchDetails.Add(searchdetail);
                        _context.SaveChanges();
                        transaction.Commit();
                        //store new search id in session
                        PgParameters["cartid"] = Convert.ToString(searchdetail.SearchId);
                        STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", PgParameters);
                        STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "true");

                    }
                }
            }
            catch (Exception ex)
            {
                // Same failure handling as the other inserts, logged under the top-up module.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                STPSessionHelper.HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchDetailsFound.ToString(), "false");
                VALDEDOR.ErrorLogBL.LogError(TalviNex.En_STP_Module.TopUps, TalviNex.En_ErrorType.InternalException, message, true, ex);
            }
        }
    }
}
