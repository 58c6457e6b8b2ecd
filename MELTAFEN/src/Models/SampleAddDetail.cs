/*
 * Holds one SampleAdd record: its integer id, its type and its target string.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SampleAddDetail
    {
        public string SampleAddFor { get; set; }
        public int SampleAddId { get; set; }
        public string SampleAddType { get; set; }
    }
}
