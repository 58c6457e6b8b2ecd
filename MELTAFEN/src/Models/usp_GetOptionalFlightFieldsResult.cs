/*
 * Holds one result-set row as a flat group of properties; Airline, Supplier, TransType and Country
 * are typed nullable.
 */
namespace MELTAFEN.Models
{
    public class usp_GetOptionalFlightFieldsResult
    {
        public int RuleId { get; set; }
        public int FieldId { get; set; }
        public string FieldName { get; set; } = null!;
        public bool IsMandatory { get; set; }
        public string? Airline { get; set; }
        public string? Supplier { get; set; }
        public string? TransType { get; set; }
        public string? Country { get; set; }
    }
}
