/*
 * Holds one terms-and-conditions text and its remark for a service category and type, plus an
 * optional active flag and created/modified audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TermsAndConditions
    {
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// A non-nullable key, so it reads 0 until set.
        /// </summary>
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ServiceCategory { get; set; }
        public string ServiceType { get; set; }
        public string TermsContent { get; set; }
        public string TermsRemark { get; set; }
    }
}
