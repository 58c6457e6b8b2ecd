using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        /// <summary>
        /// Fetch the booking by BookingId; null when there is none.
        /// </summary>
        public static BookMaster Fetch_Booking_ByBookingId(int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.BookMaster.Where(b => b.BookingId == BookingId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the passengers of a booking
        /// </summary>
        public static List<BookPaxDetails> Fetch_BookPax_ByBookingId(int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.BookPaxDetails.Where(p => p.BookingId == BookingId).ToList();
            }
        }
    }
}
