/*
 * Builds the approval view of a trip request. It loads the request's bookings and passengers, adds
 * their approval history when asked, and sorts each booking into a per-service list of a
 * TripPlanner. GetOrderApproveHistoryByTRId collects the booking ids first and then filters
 * vw_OrderApproveHistory by that id list in the database. GetTripPlanner calls it only when
 * WithHistory is set, and then matches passengers and history to each booking in memory by booking
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.TripPlanner;

namespace VALDEDOR.ApproveOrder
{
    public static partial class OrderApproveBL
    {
        /// <summary>
        /// The approval history of every booking made under the trip request.
        /// </summary>
        public static List<vw_OrderApproveHistory> GetOrderApproveHistoryByTRId(long TRId)
        {
            // The ids are cast to int? so that Contains compares against the nullable
            // BookingMasterID column; a request with no bookings returns no history.
            var bookingIds = FetchListBookingByTRId(TRId).Select(b => (int?)b.BookingId).ToList();
            using (var db = new STPEntities())
            {
                // ToList runs the query before the context is disposed.
                return db.vw_OrderApproveHistory.Where(h => bookingIds.Contains(h.BookingMasterID)).ToList();
            }
        }

        /// <summary>
        /// The trip planner of the trip request: its bookings by service with their passengers and,
        /// with WithHistory, their approval history.
        /// </summary>
        public static TripPlanner GetTripPlanner(long TRId, bool WithHistory)
        {
            List<BookMaster> lstBooking = FetchListBookingByTRId(TRId);
            List<TripPlanner_paxDetail> lstPax = BookingBL.FetchTripPaxByTRId(TRId);
            // Without history, each detail gets an empty TRHistory list rather than null.
            List<vw_OrderApproveHistory> lstHistory = WithHistory ? GetOrderApproveHistoryByTRId(TRId) : new List<vw_OrderApproveHistory>();
            TripPlanner objTripPlanner = new TripPlanner { TRRequestNo = TRId, paxDetail = lstPax, lstOrderApprove = new List<OrderApprove>() };
            // Every booking adds an OrderApprove entry, even one whose type matches none of the
            // branches below.
            foreach (BookMaster booking in lstBooking)
            {
                objTripPlanner.lstOrderApprove.Add(new OrderApprove { BookingMasterID = booking.BookingId });
                // SuperPNRNo and Requester are overwritten on each pass, so they end up holding
                // the last booking's values; a null MasterPNRNo becomes its type's default.
                objTripPlanner.SuperPNRNo = booking.MasterPNRNo.GetValueOrDefault();
                objTripPlanner.Requester = booking.CreatedBy;
                var pax = lstPax.Where(p => p.BookingId == booking.BookingId).ToList();
                var history = lstHistory.Where(h => h.BookingMasterID == booking.BookingId).ToList();
                string bookingType = booking.BookingType;
                // The booking type is compared with the enum names as strings. A service list is
                // created only on that service's first booking, so a service without bookings
                // leaves its list null.
                if (bookingType == En_BookingType.FLIGHT.ToString())
                {
                    (objTripPlanner.FlightBooking ??= new List<TripPlanner_FlightDetail>()).Add(new TripPlanner_FlightDetail { bookMaster = booking, paxDetail = pax, TRHistory = history });
                }
                else if (bookingType == En_BookingType.HOTEL.ToString())
                {
                    (objTripPlanner.HotelBooking ??= new List<TripPlanner_HotelDetail>()).Add(new TripPlanner_HotelDetail { bookMaster = booking, paxDetail = pax, TRHistory = history });
                }
                else if (bookingType == En_BookingType.INSURANCE.ToString())
                {
                    (objTripPlanner.InsuranceBooking ??= new List<TripPlanner_InsuranceDetail>()).Add(new TripPlanner_InsuranceDetail { bookMaster = booking, paxDetail = pax, TRHistory = history });
                }
                else if (bookingType == En_BookingType.MEETGREET.ToString())
                {
                    (objTripPlanner.MeetGreetBooking ??= new List<TripPlanner_MeetGreetDetail>()).Add(new TripPlanner_MeetGreetDetail { bookMaster = booking, paxDetail = pax, TRHistory = history });
                }
            }
            // With no bookings the planner carries only TRRequestNo, the passengers and an empty
            // lstOrderApprove.
            return objTripPlanner;
        }
    }
}
