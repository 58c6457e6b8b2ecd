/*
 * Carries the state of a package search: the selected package, its room details, search and
 * booking ids, receipt and PNR numbers, optional destination ids, a service fee and a booking
 * flag.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.DynamicPackage
{
    public class SearchPackageModel
    {
        public int NewBookingId { get; set; }
        public PackageResults SelectedPackage { get; set; }
        public List<PackageRoomDetails> PackageRoom { get; set; }
        public int SearchID { get; set; }
        public int PG_ReceiptId { get; set; }
        public long NewSuperPNRNo { get; set; }
        public int? FromDestinationId { get; set; }
        public int? ToDestinationId { get; set; }
        public decimal Selected_PG_ServiceFee { get; set; }
        public long TRNo { get; set; }
        public bool BookingCheck { get; set; }
    }
}
