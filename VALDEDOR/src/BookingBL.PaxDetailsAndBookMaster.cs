/*
 * Looks up and updates BookPaxDetails and BookMaster rows. Each method opens its own STPEntities
 * context and disposes it before returning, so any entity returned is no longer tracked.
 */
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        public static BookPaxDetails FetchPaxDetails(int bookingId, string FirstName, string Surname)
        {
            using (STPEntities context = new STPEntities())
            {
                // Names must match exactly. The result is null when no passenger matches, and the
                // call throws when two passengers of the booking share both names.
                return context.BookPaxDetails.Where(c => c.BookingId == bookingId && c.FirstName == FirstName && c.LastName == Surname).SingleOrDefault();
            }
        }

        public static void UpdateBookingMaster(BookMaster ObjBookMaster)
        {
            using (STPEntities ObjTransaction = new STPEntities()) //Step1
            {
                var transaction = ObjTransaction.Database.BeginTransaction(); //Step2

                // Update marks every column as modified, so the whole row is written from
                // ObjBookMaster before the commit.
                ObjTransaction.BookMaster.Update(ObjBookMaster);

                ObjTransaction.SaveChanges();  //Step3
                transaction.Commit();
            }
        }

        public static BookMaster Get_PNR_BY_bookingId(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                // Throws if two BookMaster rows share the booking id.
                return objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
            }
        }
    }
}
