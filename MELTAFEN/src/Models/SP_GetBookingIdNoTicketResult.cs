/*
 * Holds one booking record's fields as settable properties with no logic; every value-type field
 * is non-nullable, so an unset BookDate reads DateTime.MinValue.
 */
namespace MELTAFEN.Models
{
    public class SP_GetBookingIdNoTicketResult
    {
        public int BookingId { get; set; }
        public string PaymentType { get; set; }
        public string TicketNo { get; set; }
        public string PNRNO { get; set; }
        public long MasterPNRNo { get; set; }
        public bool DisplayinDSR { get; set; }
        public System.DateTime BookDate { get; set; }
        public string BookingType { get; set; }
    }
}
