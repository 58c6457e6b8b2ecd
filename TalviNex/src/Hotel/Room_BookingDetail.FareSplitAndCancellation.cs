using System;

namespace TalviNex.Hotel
{
    public partial class Room_BookingDetail
    {
        /// <summary>The selected rate basis's fare split (base, tax, additional fee) and its input VAT, as the booking stores them per pax.</summary>
        public decimal Selected_RateBasis_Base { get; set; }
        public decimal Selected_RateBasis_Tax { get; set; }
        public decimal Selected_RateBasis_AdditionalFee { get; set; }
        public decimal Selected_RateBasis_InputVAT { get; set; }
        public int? Selected_RateBasis_VATCode { get; set; }
        /// <summary>The free-cancellation deadline offered to the customer and the one the supplier gave (DateTime.MinValue when none).</summary>
        public DateTime Cancel_Before { get; set; }
        public DateTime Cancel_BeforeBySupplier { get; set; }
        public decimal? CommissionPer { get; set; }
        public string SupplierBookingStatus { get; set; }
        public bool HotelManual_AllowOnHoldBooking { get; set; }
        /// <summary>Almosafer's search and book ids of the chosen rate, kept on the booking for its cancellation.</summary>
        public string SelectedAlmosafer_SearchId { get; set; }
        public string SelectedAlmosafer_BookId { get; set; }
    }
}
