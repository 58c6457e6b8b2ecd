using MELTAFEN.Models;
using MELTAFEN.Data;
using System.Linq;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        public static BookMaster FetchByMasterPNRAndBookingtype(long MasterPnr, string Bookingtype, string Supplier)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                return myEntities.BookMaster.Where(x => x.MasterPNRNo == MasterPnr && x.BookingType == Bookingtype && x.Supplier == Supplier).FirstOrDefault();
            }
        }
    }
}
