/*
 * Carries two nullable counts, Updated and Inserted, with no logic.
 */
using System;

namespace MELTAFEN.Models
{
    public class USP_SetTravelFusionLocationDetailResult
    {
        public Nullable<int> Updated { get; set; }
        public Nullable<int> Inserted { get; set; }
    }
}
