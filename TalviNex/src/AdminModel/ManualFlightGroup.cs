/*
 * Pairs an outbound and an inbound id into one manual flight group, with an active flag and two
 * template strings.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace TalviNex.AdminModel
{
    public class ManualFlightGroup
    {
        public int ManualFlightGroupId { get; set; }

        [Required]
        public int OutBoundId { get; set; }

        [Required]
        public int InBoundId { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// [param: AllowNull] lets null be assigned to these string setters without a nullable
        /// warning.
        /// </summary>
        public string OutBoundTemplate { get; [param: AllowNull] set; }

        public string InBoundTemplate { get; [param: AllowNull] set; }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this empty
        /// constructor keeps new ManualFlightGroup() available.
        /// </summary>
        public ManualFlightGroup()
        { }

        /// <summary>
        /// Copies all six properties from the given group, which must not be null.
        /// </summary>
        public ManualFlightGroup(ManualFlightGroup objManualFlightGroup)
        {
            ManualFlightGroupId = objManualFlightGroup.ManualFlightGroupId;
            OutBoundId = objManualFlightGroup.OutBoundId;
            InBoundId = objManualFlightGroup.InBoundId;
            IsActive = objManualFlightGroup.IsActive;
            OutBoundTemplate = objManualFlightGroup.OutBoundTemplate;
            InBoundTemplate = objManualFlightGroup.InBoundTemplate;
        }
    }
}
