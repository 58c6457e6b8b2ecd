/*
 * Holds a document path and name stored against a booking by BookingId.
 */
namespace MELTAFEN.Models
{
    public class PackageServiceVourcher
    {
        public int PackVoucherId { get; set; }
        public int BookingId { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }
}
