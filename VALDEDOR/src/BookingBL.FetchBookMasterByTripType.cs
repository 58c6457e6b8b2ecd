using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// The bookings made under the given trip type (BookMaster.TripType holds the search's TripTypeId).
        /// </summary>
        public static List<BookMaster> FetchBookMasterByTripType(int TripTypeId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.TripType == TripTypeId).ToList();
            }
        }
    }
}
