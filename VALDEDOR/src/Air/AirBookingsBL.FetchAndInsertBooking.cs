/*
 * Reads and writes flight bookings. Three lookups return a booking by PNR or id, and its passenger
 * rows, each using its own context and logging any failure before returning null. InsertAirBooking
 * turns the flight result, search, passenger request and user held in session into a master row
 * with passenger and segment rows, all saved in one transaction. It then writes the new id back to
 * session for the steps that follow. A result that already has a filed PNR is handed to
 * UpdateAirBooking instead of being inserted again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        public static BookMaster Fetch_LatestBooking_ByPNR(string PNR)
        {
            try
            {
                using (STPEntities objdb = new STPEntities())
                {
                    // When several bookings share a PNR, the one with the highest BookingId is
                    // returned. Null is returned when there is none or the query fails.
                    return objdb.BookMaster.Where(w => w.PNRNo == PNR).OrderByDescending(w=>w.BookingId).Take(1).SingleOrDefault();
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error in Fetch_LatestBooking_ByPNR PNR " + PNR, ex);
                return null;
            }
        }

        public static BookMaster Fetch_Booking_ByBookingId(int BookingId)
        {
            try
            {
                using (STPEntities objdb = new STPEntities())
                {
                    // BookingId selects a single booking, so the result is that booking or null,
                    // including on error.
                    return objdb.BookMaster.Where(w => w.BookingId==BookingId).OrderByDescending(w => w.BookingId).Take(1).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Fetch_Booking_ByBookingId BookingId {BookingId}", ex);
                return null;
            }
        }

        public static List<BookPaxDetails> Fetch_BookPax_ByBookingId(int BookingId)
        {
            try
            {
                using (STPEntities objdb = new STPEntities())
                {
                    // No passengers gives an empty list, while a query error gives null. Callers
                    // should handle both.
                    return objdb.BookPaxDetails.Where(w => w.BookingId == BookingId).OrderByDescending(w => w.BookingId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Fetch_BookPax_ByBookingId BookingId {BookingId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Saves the flight booking in session (AirResult, AirSearch, PassengerDetailsRequest) as a
        /// new booking: its master row, one row per passenger (Passengers, else the request's) with
        /// the fare of its type, and one row per flight, in one transaction. The booking is held
        /// (not ticketed) until UpdateAirBooking; PQNo is its price quote, GSA_SubAgencyId the
        /// sub-agency a GSA staff booked for. A result that already has a filed PNR is updated
        /// instead. The new id is kept on the session's AirResult (NewBookingId).
        /// </summary>
        public static bool InsertAirBooking(bool PaymentSuccess, string PQNo, List<PassengerDetails> Passengers, int GSA_SubAgencyId = 0)
        {
            // This read sits outside the try, so an error here reaches the caller. A null result,
            // however, only fails at the next line, which is inside the try, and is therefore
            // logged and returned as false.
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            try
            {
                if (objAirResult.Air_PNR_FiledInfo != null)
                {
                    // The update's outcome is returned as is, and no new rows are written on this
                    // path.
                    return UpdateAirBooking(PaymentSuccess);
                }
                AirSearch aSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                PassengerDetailsRequest request = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                // The passed list wins only when it has entries. paxs[0] is taken as the lead
                // name, so an empty list from both sources throws, and the failure is logged and
                // returns false.
                List<PassengerDetails> paxs = Passengers == null || Passengers.Count == 0 ? request.PassengerDetails : Passengers;
                // Nothing reaches the database until the single SaveChanges below. Any exception
                // before Commit disposes the transaction uncommitted, so no partial booking is
                // left behind.
                using (STPEntities db = new STPEntities())
                using (var transaction = db.Database.BeginTransaction())
                {
                    // The first leg supplies the travel date, departure, airline and, except for
                    // multi-city trips, the arrival. For example, DXB→LHR→DXB stores LHR as the
                    // arrival, while a multi-city DXB→LHR then LHR→JFK stores JFK. The booking
                    // starts with nothing paid and the full net price remaining.
                    BookMaster book = new BookMaster
                    {
                        STP_BID = Get_New_BID(),
                        BookingType = Enum.GetName(typeof(En_BookingType), En_BookingType.Flight),
                        Supplier = objAirResult.Supplier,
                        PNRNo = objAirResult.PNRNo,
                        TP_ProviderCode = objAirResult.AirlinePNRNo,
                        SearchId = aSearch?.SearchId,
                        QuoteNo = PQNo,
                        ContactNo = request.Phone_CountryCode + request.Phone_PhoneNumber,
                        EmailAddress = request.Email,
                        PaymentType = request.PaymentType.ToString(),
                        Remarks = request.Remarks,
                        Currency = string.IsNullOrEmpty(objAirResult.BookCurrency) ? objAirResult.Currency : objAirResult.BookCurrency,
                        Rate = objAirResult.BookCurrencyRate,
                        CurrencyCode = OBVATOStaticData.ST_Currency,
                        TotalAmount = objAirResult.NetPrice,
                        BookDate = DateTime.Now,
                        BookDate_Air_PNR_Booking = DateTime.Now,
                        TravelDate = objAirResult.AirResultFromTo[0].DepartureDateTime,
                        CreatedOn = DateTime.Now,
                        CreatedBy = user?.UserName,
                        IPAddress = Utility.GetClientIPAddress(),
                        BookingDevice = CommonBL.GetRequestDevice(),
                        MainPersonName = paxs[0].FirstName + " " + paxs[0].SurName,
                        Air_IsTicketIssued = false,
                        Is_Booking_Success = false,
                        UserId = user?.UserId,
                        UserId_Air_PNR_Booking = user?.UserId,
                        AdultCount = (short)paxs.Count(p => p.Type == En_PaxType.ADT),
                        ChildCount = (short)paxs.Count(p => p.Type == En_PaxType.CNN),
                        InfantCount = (short)paxs.Count(p => p.Type == En_PaxType.INF),
                        PaxCount = (short)paxs.Count,
                        Airline = objAirResult.AirResultFromTo[0].FlightDetails[0].AirlineCode,
                        AirJourneyType = aSearch?.FlightType,
                        AirDepartureCode = objAirResult.AirResultFromTo[0].DepartureLocation,
                        AirArrivalCode = aSearch != null && aSearch.FlightType == En_FlightType.MultiCity.ToString() ? objAirResult.AirResultFromTo.Last().ArrivalLocation : objAirResult.AirResultFromTo[0].ArrivalLocation,
                        AttemptCount = 1,
                        Paid = 0,
                        Remaining = objAirResult.NetPrice
                    };
                    // Ids come from session as strings. An empty value or "0" means none and is
                    // stored as null, and text that is not a number makes Convert.ToInt32 throw,
                    // which ends in the catch.
                    string corporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString());
                    string subAgencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString());
                    book.CorporateId = string.IsNullOrEmpty(corporateId) || corporateId == "0" ? (int?)null : Convert.ToInt32(corporateId);
                    // A positive GSA_SubAgencyId always wins. For example, 7 stores 7 whatever the
                    // session holds, while 0 with a session value of "15" stores 15.
                    book.SubAgencyId = GSA_SubAgencyId > 0 ? GSA_SubAgencyId : string.IsNullOrEmpty(subAgencyId) || subAgencyId == "0" ? (int?)null : Convert.ToInt32(subAgencyId);
                    db.BookMaster.Add(book);

                    // Object initializer assignments run in order, so IsMainPerson reads row
                    // before ParentReferenceNo = row++ advances it. The first passenger is
                    // therefore main with reference 1, and the next ones get 2, 3 and so on.
                    int row = 1;
                    foreach (PassengerDetails pax in paxs)
                    {
                        // Each passenger takes the first price line whose PaxType equals its type
                        // name. When no line matches, every fare field on that row is null.
                        PriceInfo price = objAirResult.PriceInfo.FirstOrDefault(p => p.PaxType == pax.Type.ToString());
                        db.BookPaxDetails.Add(new BookPaxDetails
                        {
                            Booking = book,
                            IsMainPerson = row == 1,
                            ParentReferenceNo = row++,
                            Type = pax.Type.ToString(),
                            Title = pax.Title,
                            FirstName = pax.FirstName.Trim(),
                            LastName = pax.SurName.Trim(),
                            FullName = pax.FirstName.Trim() + " " + pax.SurName,
                            DOB = pax.DateOfBirth == DateTime.MinValue ? (DateTime?)null : pax.DateOfBirth,
                            Gender = pax.Gender,
                            DocumentNumber = pax.DocumentNumber,
                            DocumentType = pax.DocumentType,
                            DocumentNationality = pax.DocumentNationalityCountry,
                            DocumentCountry = pax.DocumentIssueCountry,
                            DocumentIssueDate = pax.DocumentIssueDate == DateTime.MinValue ? (DateTime?)null : pax.DocumentIssueDate,
                            DocumentExpireDate = pax.DocumentExpireDate == DateTime.MinValue ? (DateTime?)null : pax.DocumentExpireDate,
                            Email = request.Email,
                            Phone = request.Phone_CountryCode + request.Phone_PhoneNumber,
                            FareBasisCode = objAirResult.AirResultFromTo[0].FlightDetails[0].FareBasisCode,
                            BaseFare = price?.EquivPrice,
                            Tax = price?.TaxFee,
                            GrossServiceFee = price?.GrossServiceFee,
                            MarkupFee = price?.MarkupFee,
                            AgencyFee = price?.AgencyFee,
                            AutoDiscount = price?.AutoDiscount,
                            ManualDiscount = price?.ManualDiscount,
                            VATAmount = price?.VATAmount,
                            Total = price?.TotalPrice
                        });
                    }
                    // Segments are written for every flight of every leg, in order. DeptCode and
                    // ArrivalCode prefer the city code and fall back to the airport code.
                    // ClassName keeps the text before the first "(", with trailing spaces trimmed,
                    // so "Economy (Y)" becomes "Economy".
                    foreach (FlightDetails f in objAirResult.AirResultFromTo.SelectMany(a => a.FlightDetails))
                    {
                        db.BookingSegment.Add(new BookingSegment
                        {
                            Booking = book,
                            Airline = f.AirlineCode,
                            FlightNo = f.FlightNo,
                            DeptCode = !string.IsNullOrEmpty(f.DepartureCityCode) ? f.DepartureCityCode : f.DepartureLocation,
                            ArrivalCode = !string.IsNullOrEmpty(f.ArrivalCityCode) ? f.ArrivalCityCode : f.ArrivalLocation,
                            DeptAirportCode = f.DepartureLocation,
                            ArrivalAirportCode = f.ArrivalLocation,
                            ClassName = f.FlightClass?.Split('(')[0].TrimEnd(),
                            Classcode = f.ResBookDesigCode,
                            DeptDateTime = f.DepartureDateTime == DateTime.MinValue ? (DateTime?)null : f.DepartureDateTime,
                            ArrivalDatetime = f.ArrivalDateTime == DateTime.MinValue ? (DateTime?)null : f.ArrivalDateTime
                        });
                    }
                    // The Booking navigation links the passenger and segment rows to the master
                    // row, so this one save inserts all of them and fills in their BookingId.
                    db.SaveChanges();
                    transaction.Commit();
                    // BookingId is read only after the save, and the session is updated only after
                    // a successful commit.
                    objAirResult.NewBookingId = book.BookingId;
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one, because database
                // errors usually carry their detail there.
                string msg = "PNR no. : " + objAirResult?.PNRNo + " " + (ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.AirBookingInsert, msg, true, ex);
                return false;
            }
        }
    }
}
