using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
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
    }
}
