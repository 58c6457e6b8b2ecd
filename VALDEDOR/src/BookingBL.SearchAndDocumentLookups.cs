/*
 * Single-row and list lookups on BookMaster and BookPaxDocumentDetails, each in its own
 * short-lived STPEntities context.
 */
using MELTAFEN.Models;
using MELTAFEN.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        public static BookMaster FetchByMasterPNRAndBookingtype(long MasterPnr, string Bookingtype, string Supplier)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                // All three of master PNR, booking type and supplier must match; the first match
                // is returned, or null.
                return myEntities.BookMaster.Where(x => x.MasterPNRNo == MasterPnr && x.BookingType == Bookingtype && x.Supplier == Supplier).FirstOrDefault();
            }
        }

        public static BookMaster FetchBookingBySearchId(int SearchId)
        {
            // Any exception, including a failed connection, is swallowed and gives null, the same
            // result as no booking for the search.
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.BookMaster.Where(c => c.SearchId == SearchId).FirstOrDefault();
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// The documents uploaded for one passenger (BookPaxDocumentDetails.BookPaxDetailId is the PaxId).
        /// </summary>
        public static List<BookPaxDocumentDetails> bookPaxDocumentDetailsList(int PaxId)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                // Returns an empty list when the passenger has no documents.
                return myEntities.BookPaxDocumentDetails.Where(x => x.BookPaxDetailId == PaxId).ToList();
            }
        }
    }
}
