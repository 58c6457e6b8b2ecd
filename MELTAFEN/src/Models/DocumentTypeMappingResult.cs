/*
 * Holds one result row that pairs a document name with a visa group type, a nationality and a
 * destination country, plus its status, creator and a nullable GUID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DocumentTypeMappingResult
    {
        public string CreatedBy { get; set; }
        public Guid? GUID { get; set; }
        public string DocumentName { get; set; }
        public string VisaGroupTypeName { get; set; }
        public string Nationality { get; set; }
        public string DestinationCountryName { get; set; }
        public string Status { get; set; }
    }
}
