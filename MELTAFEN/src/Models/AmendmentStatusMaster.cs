/*
 * Describes an amendment option: its display name and type, the corporate and sub-agency ID
 * strings it covers, and who last modified it.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class AmendmentStatusMaster
    {
        public string AmendmentDisplayName { get; set; }
        public int AmendmentID { get; set; }
        public string AmendmentType { get; set; }
        public int? AmendmentTypeID { get; set; }
        public string Corporateids { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// These two flags are plain bools that default to false, unlike the nullable IsActive.
        /// </summary>
        public bool IsB2CAllowWithLogin { get; set; }
        public bool IsB2CAllowWithoutLogin { get; set; }
        public string Subagencyids { get; set; }
        public string ModifyIP { get; set; }
        public DateTime? ModifyOn { get; set; }
        public string Modifyby { get; set; }
    }
}
