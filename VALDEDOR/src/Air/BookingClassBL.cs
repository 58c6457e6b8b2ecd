/*
 * Returns every BookingClass row from the database as one unfiltered list.
 */
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Air
{
    public class BookingClassBL
    {
        public static List<BookingClass> FetchAll()
        {
            using (var _db = new MELTAFEN.Data.STPEntities())
            {
                return _db.BookingClass.ToList();
            }
        }
    }
}
