/*
 * Links a UserId string to a booking, both through the BookingId key and through a Booking object
 * reference.
 */
namespace MELTAFEN.Models
{
    public class PackagePaxUser
    {
        public int PackagePaxDetailId { get; set; }
        public int BookingId { get; set; }
        public string UserId { get; set; }

        public virtual BookMaster Booking { get; set; }
    }
}
