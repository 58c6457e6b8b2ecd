using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.ApproveOrder
{
    /// <summary>
    /// The bookings of a trip request (an order that goes through approval).
    /// </summary>
    public static partial class OrderApproveBL
    {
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
