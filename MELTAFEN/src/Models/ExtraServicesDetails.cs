/*
 * Holds one priced extra-service plan for a language and service type, with a description, an
 * active flag and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ExtraServicesDetails
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Id is a nullable int here, unlike most keys in these models.
        /// </summary>
        public int? Id { get; set; }
        public bool? IsActive { get; set; }
        public int? LanguageId { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string PlanName { get; set; }
        public decimal? Price { get; set; }
        public string ServiceType { get; set; }
    }
}
