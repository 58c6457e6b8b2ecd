/*
 * Small reads and updates of one booking's master, passenger and segment rows, each through its
 * own STPEntities context, so returned entities are no longer tracked and updates mark whole rows
 * as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        public static void UpdateIsTRDone(int BookingId, bool IsTrDone)
        {
            using (STPEntities ObjTransaction = new STPEntities())
            {
                // Loaded through another context, so Update marks every column as modified and
                // writes the whole row back.
                BookMaster _bookMaster = BookingBL.Fetch_By_BookingId(BookingId);
                _bookMaster.IsTRdone = IsTrDone;
                ObjTransaction.BookMaster.Update(_bookMaster);
                ObjTransaction.SaveChanges();
            }
        }

        public static BookPaxDetails FetchPaxDetailsByPaxId(int PaxId)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault returns null when no passenger has this id and throws when more
                // than one does.
                return context.BookPaxDetails.Where(c => c.PaxId == PaxId).SingleOrDefault();
            }
        }

        public static void UpdatePaxDetails(BookPaxDetails ObjBookpax)
        {
            using (STPEntities ObjTransaction = new STPEntities()) //Step1
            {
                // The explicit transaction wraps the save and is committed only after SaveChanges
                // succeeds.
                var transaction = ObjTransaction.Database.BeginTransaction(); //Step2

                // Attach followed by Update marks every property as modified, so the whole
                // passenger row is overwritten with the passed values.
                ObjTransaction.BookPaxDetails.Attach(ObjBookpax);
                ObjTransaction.BookPaxDetails.Update(ObjBookpax);

                ObjTransaction.SaveChanges();  //Step3
                transaction.Commit();
            }
        }

        public static string Get_SupplierBy_bookingId(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                var objBkMaster = objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                // An empty string means no booking was found; a found booking returns its Supplier
                // as it stands.
                if (objBkMaster == null) return "";
                return objBkMaster.Supplier;
            }
        }

        public static int Get_SearchIDBy_bookingId(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                var objBkMaster = objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                // Zero means no booking was found; a found booking must have a SearchId, since
                // .Value on an empty nullable throws InvalidOperationException.
                if (objBkMaster == null) return 0;
                return objBkMaster.SearchId.Value;
            }
        }

        public static string Get_TotalAmount(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                var objBkMaster = objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                if (objBkMaster == null) return "";
                // Convert.ToString formats the amount with the current culture, and an empty
                // string means no booking was found.
                return Convert.ToString(objBkMaster.TotalAmount);
            }
        }

        /// <summary>
        /// Returns an empty list when the booking has no segments, so callers never get null.
        /// </summary>
        public static List<BookingSegment> FetchSegment_By_BookingID(int BookingId)
        {
            using(STPEntities entities = new ())
            {
                return (from B in entities.BookingSegment
                        where B.BookingId == BookingId
                        select B).ToList();
            }
        }
    }
}
