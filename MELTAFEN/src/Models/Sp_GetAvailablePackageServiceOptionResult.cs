/*
 * Holds one service option's policies, age rules and per-passenger prices as settable properties
 * with no logic. The schema attribute pins the three price columns to a database decimal type.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class Sp_GetAvailablePackageServiceOptionResult
    {
        public int OptionId { get; set; }
        public int ServiceId { get; set; }
        public int? ProviderOptionId { get; set; }
        public string ProviderOptionName { get; set; }
        public string ChildAge { get; set; }
        public string InfantAge { get; set; }
        public string OptionDescription { get; set; }
        public string CancellationPolicy { get; set; }
        public string CancellationPolicyDescription { get; set; }
        public string ChildPolicyDescription { get; set; }
        public string Duration { get; set; }
        public string TimeZone { get; set; }
        public bool? IsWithoutAdult { get; set; }
        /// <summary>
        /// IsTourGuide is an int? while the other Is-prefixed flags are bool?, so it is read as a
        /// number, not as true or false.
        /// </summary>
        public int? IsTourGuide { get; set; }
        public bool? CompulsoryOptions { get; set; }
        public bool? IsHideRateBreakup { get; set; }
        public bool? IsHourly { get; set; }
        /// <summary>
        /// decimal(18,0) means 18 digits with scale 0, so the mapped column holds whole numbers
        /// only, though the C# decimal itself can still carry a fraction such as 12.50.
        /// </summary>
        [Column(TypeName = "decimal(18,0)")]
        public decimal? ADTPrice { get; set; }
        [Column(TypeName = "decimal(18,0)")]
        public decimal? CHDPrice { get; set; }
        [Column(TypeName = "decimal(18,0)")]
        public decimal? INFPrice { get; set; }
        public bool? IsActive { get; set; }
        public int? MaximumPax { get; set; }
        public int? ExecutionSequence { get; set; }
        public bool? DisableServiceFee { get; set; }
    }
}
