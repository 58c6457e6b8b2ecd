/*
 * Holds one flight form field: an integer key, a name and a nullable active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FlightFieldMaster
    {
        public int FieldId { get; set; }
        public bool? IsActive { get; set; }
        public string FieldName { get; set; }
    }
}
