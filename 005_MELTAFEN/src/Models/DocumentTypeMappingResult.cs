#nullable disable

namespace MELTAFEN.Models
{
    public partial class DocumentTypeMappingResult
    {
        public string CreatedBy { get; set; }
        public Guid? GUID { get; set; }
    }
}
