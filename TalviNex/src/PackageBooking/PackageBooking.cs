using System;
using System.Collections.Generic;

namespace TalviNex.PackageBooking
{
    /// <summary>
    /// PackageBooking
    /// </summary>
    [Serializable]
    public partial class PackageBooking
    {
        /// <summary>
        /// Gets or sets the package booking from to.
        /// </summary>
        /// <value>
        /// The package booking from to.
        /// </value>
        public List<PackageBookingFromTo> PackageBookingFromTo { get; set; }
        /// <summary>
        /// Gets or sets the net total.
        /// </summary>
        /// <value>
        /// The net total.
        /// </value>
        public decimal NetTotal { get; set; }
        /// <summary>
        /// SearchId links the booking back to the search that produced it; 0 means no search is
        /// linked.
        /// </summary>
        public int SearchId { get; set; }
        public int PG_ReceiptId { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        /// <summary>
        /// The nullable timestamp stays null until a gateway response is recorded.
        /// </summary>
        public DateTime? PG_CreatedOn { get; set; }
        public string PG_ReferenceID { get; set; }
        public string PG_TrackID { get; set; }
        public string PG_ResultCode { get; set; }
        public string PaymentStatus { get; set; }
        /// <summary>
        /// NewSuperPNRNo and TRNo are long, but NewBookingId is int, so the ids have different
        /// ranges and cannot be swapped between fields.
        /// </summary>
        public long NewSuperPNRNo { get; set; }
        public int NewBookingId { get; set; }
        public long TRNo { get; set; }

        /// <summary>
        /// The gateway service fee is kept apart from NetTotal, so whether a total includes it
        /// depends on the code that sums them.
        /// </summary>
        public decimal Selected_PG_ServiceFee { get; set; }

        public bool SendMailForItinerary { get; set; }

        public string PG_CreditCardNo { get; set; }
        public decimal PG_Amount { get; set; }

        public bool IsTRRequest { get; set; }

        public bool IsEmailSend { get; set; }

        public string SearchFrom { get; set; }
        public bool Onrequest { get; set; }
        public bool BookingCheck { get; set; }
        public string PG_Provider { get; set; }
        /// <summary>
        /// PendingAmount appears both on the booking and on each PriceInfo, and nothing here keeps
        /// them in agreement. For example, with deposits of 40 and 60 on two lines whose totals are
        /// 100 each, the lines hold pending amounts of 60 and 40, while this field holds whatever
        /// the caller sets.
        /// </summary>
        public decimal PendingAmount { get; set; }
    }
    /// <summary>
    /// PackageBookingFromTo
    /// </summary>
    [Serializable]
    public partial class PackageBookingFromTo
    {
        /// <summary>
        /// Gets or sets the package identifier.
        /// </summary>
        /// <value>
        /// The package identifier.
        /// </value>
        public int PackageId { get; set; }
        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>
        /// The type of the package.
        /// </value>
        public string PackageType { get; set; }
        /// <summary>
        /// Gets or sets the package description.
        /// </summary>
        /// <value>
        /// The package description.
        /// </value>
        public string PackageDescription { get; set; }
        /// <summary>
        /// Gets or sets the hotel destination.
        /// </summary>
        /// <value>
        /// The hotel destination.
        /// </value>
        public string Hotel_Destination { get; set; }
        /// <summary>
        /// Gets or sets from date.
        /// </summary>
        /// <value>
        /// The from date.
        /// </value>
        public string FromDate { get; set; }
        /// <summary>
        /// Gets or sets to date.
        /// </summary>
        /// <value>
        /// To date.
        /// </value>
        public string ToDate { get; set; }
        /// <summary>
        /// Gets or sets the nights.
        /// </summary>
        /// <value>
        /// The nights.
        /// </value>
        public int Nights { get; set; }
        /// <summary>
        /// Gets or sets the pax qty.
        /// </summary>
        /// <value>
        /// The pax qty.
        /// </value>
        public int PaxQty { get; set; }
        /// <summary>
        /// Gets or sets the transportation destination.
        /// </summary>
        /// <value>
        /// The transportation destination.
        /// </value>
        public string TransPort_Destination { get; set; }
        /// <summary>
        /// Gets or sets the pick up location.
        /// </summary>
        /// <value>
        /// The pick up location.
        /// </value>
        public string PickUpLocation { get; set; }
        /// <summary>
        /// Gets or sets the drop location.
        /// </summary>
        /// <value>
        /// The drop location.
        /// </value>
        public string DropLocation { get; set; }
        /// <summary>
        /// Gets or sets the pick up date.
        /// </summary>
        /// <value>
        /// The pick up date.
        /// </value>
        public string PickUpDate { get; set; }
        /// <summary>
        /// Gets or sets the drop date.
        /// </summary>
        /// <value>
        /// The drop date.
        /// </value>
        public string DropDate { get; set; }
        /// <summary>
        /// Gets or sets the pick up time.
        /// </summary>
        /// <value>
        /// The pick up time.
        /// </value>
        public string PickUpTime { get; set; }
        /// <summary>
        /// Gets or sets the drop time.
        /// </summary>
        /// <value>
        /// The drop time.
        /// </value>
        public string DropTime { get; set; }
        /// <summary>
        /// Gets or sets the flight no.
        /// </summary>
        /// <value>
        /// The flight no.
        /// </value>
        public string FlightNo { get; set; }
        /// <summary>
        /// Gets or sets the package notes.
        /// </summary>
        /// <value>
        /// The package notes.
        /// </value>
        public string PackageNotes { get; set; }
        /// <summary>
        /// Each PriceInfo holds one pricing row, and the array may be null when prices have not
        /// been attached.
        /// </summary>
        public PriceInfo[] PriceInfo { get; set; }

        /// <summary>
        /// Leg dates and times in this class are strings and are not parsed here, so an invalid
        /// date is stored as given.
        /// </summary>
        public string ConfirmationNo { get; set; }
        public string JourneyName { get; set; }

        /// <summary>
        /// TypeId is an integer code whose meaning is defined by the code that sets it.
        /// </summary>
        public int TypeId { get; set; }
    }
    /// <summary>
    /// PriceInfo
    /// </summary>
    [Serializable]
    public partial class PriceInfo
    {
        /// <summary>
        /// Gets or sets the pax qty.
        /// </summary>
        /// <value>
        /// The pax qty.
        /// </value>
        public int PaxQty { get; set; }
        /// <summary>
        /// Gets or sets the fare price.
        /// </summary>
        /// <value>
        /// The fare price.
        /// </value>
        public decimal FarePrice { get; set; }
        /// <summary>
        /// Gets or sets the total price.
        /// </summary>
        /// <value>
        /// The total price.
        /// </value>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Gets or sets the payment fee.
        /// </summary>
        /// <value>
        /// The payment fee.
        /// </value>
        public decimal PaymentFee { get; set; }
        /// <summary>
        /// Gets or sets the net price.
        /// </summary>
        /// <value>
        /// The net price.
        /// </value>
        public decimal NetPrice { get; set; }
        /// <summary>
        /// Gets or sets the child fare price.
        /// </summary>
        /// <value>
        /// The child fare price.
        /// </value>
        public decimal ChildFarePrice { get; set; }
        /// <summary>
        /// Gets or sets the child qty.
        /// </summary>
        /// <value>
        /// The child qty.
        /// </value>
        public int ChildPaxQty { get; set; }

        /// <summary>
        /// The deposit and pending amounts are stored independently. A consistent row would hold
        /// DepositAmount + PendingAmount = TotalPrice, for example 30 + 70 = 100, but nothing here
        /// enforces that.
        /// </summary>
        public decimal DepositAmount { get; set; }
        public decimal PendingAmount { get; set; }
    }
}
