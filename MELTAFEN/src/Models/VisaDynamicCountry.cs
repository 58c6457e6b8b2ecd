/*
 * Row that configures a destination country for visa handling: a type code, its AppliedTo targets,
 * an execution sequence and an active flag. Its audit fields are named Create* and Modify* rather
 * than Created* and Modified*.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaDynamicCountry
    {
        public string AppliedTo { get; set; }
        public string AppliedToList { get; set; }
        public string CountryTypeCode { get; set; }
        public string CreateBy { get; set; }
        public string CreateIP { get; set; }
        public DateTime? CreateOn { get; set; }
        public string DestinationCountry { get; set; }
        public int DestinationCountryID { get; set; }
        public int? ExecuteSequence { get; set; }
        public bool? IsActive { get; set; }
        public string ModifyBy { get; set; }
        public string ModifyIP { get; set; }
        public DateTime? ModifyOn { get; set; }
        public string Type { get; set; }
    }
}
