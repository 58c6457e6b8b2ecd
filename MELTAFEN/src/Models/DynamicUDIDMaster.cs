/*
 * This part of DynamicUDIDMaster holds the nullable UDID and UDIDSET numbers with their string
 * values, the Corporate as text, and an active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DynamicUDIDMaster
    {
        public string Corporate { get; set; }
        public bool? IsActive { get; set; }
        public int? UDID { get; set; }
        public int? UDIDSET { get; set; }
        public string UDIDSETValue { get; set; }
        public string UDIDValue { get; set; }
    }
}
