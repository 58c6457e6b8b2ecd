using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Adds no members; every column comes from spGetConfigResult.
    /// </summary>
    public class spGetConfig_Result : spGetConfigResult
    {
        public bool? DisplayForOther { get; set; }
        public bool? Is_Encrypt { get; set; }
        public string Val { get; set; }
    }
}
