using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Fetch the passengers of a booking
        /// </summary>
        public static List<BookPaxDetails> FetchBooking_PaxDetails(int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.BookPaxDetails.Where(p => p.BookingId == BookingId).ToList();
            }
        }

        /// <summary>
        /// Fetch the booking by BookingId; null when there is none.
        /// </summary>
        public static BookMaster BookMastersByID(int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.BookMaster.Where(b => b.BookingId == BookingId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the passport/visa documents of a booking's passengers
        /// </summary>
        public static List<BookPaxDocumentDetails> FetchBookPaxDocumentDetailsByBookingID(int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.BookPaxDocumentDetails.Where(d => d.BookingId == BookingId).ToList();
            }
        }

        /// <summary>
        /// The BookingId of the passenger's booking; 0 when there is no such passenger.
        /// </summary>
        public static int FatchBookingIDbyPaxID(int PaxId)
        {
            using (var db = new STPEntities())
            {
                return db.BookPaxDetails.Where(p => p.PaxId == PaxId).Select(p => p.BookingId).FirstOrDefault();
            }
        }

        /// <summary>
        /// The bookings made under a trip request (BookMaster.OrderNo).
        /// </summary>
        public static List<BookMaster> FetchListBookingByTRId(long TRId)
        {
            using (var db = new STPEntities())
            {
                return db.BookMaster.Where(b => b.OrderNo == TRId).ToList();
            }
        }
    }
}
