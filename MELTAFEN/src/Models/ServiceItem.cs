/*
 * Holds one service item: its id, name, a STFSMappingName string and an optional active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ServiceItem
    {
        public bool? IsActive { get; set; }
        public string STFSMappingName { get; set; }
        public int ServiceItemId { get; set; }
        public string ServiceItemName { get; set; }
    }
}
