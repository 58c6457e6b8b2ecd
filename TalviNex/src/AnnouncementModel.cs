/*
 * Carries one announcement: its text and icon, a date and time window, the company, group and user
 * lists it targets, an active flag and audit stamps. Only Description, StartDate and EndDate carry
 * Required.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex
{
    public class AnnouncementModel
    {
        [Required]
        public string Description { get; set; }
        public string Name { get; set; }
        public string IconUpload { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable DateTime values, so Required alone never fails
        /// for them; an unset date reads as DateTime.MinValue.
        /// </summary>
        [Required]
        public DateTime StartDate { get; set; }
        [Required]
        public DateTime EndDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public short AnnoucementId { get; set; }
        public string? AppliedTo { get; set; }
        public string? CompanyId_List { get; set; }
        public string? GroupId_List { get; set; }
        public string? UserId_List { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
        public int? CreatedByUserId { get; set; }
        public int? ModifiedByUserId { get; set; }
    }
}
