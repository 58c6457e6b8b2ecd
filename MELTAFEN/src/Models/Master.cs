/*
 * Holds a MasterId with its Name; Master_Lang holds the same int MasterId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Master
    {
        public int MasterId { get; set; }
        public string Name { get; set; }
    }
}
