/*
 * Holds one queue with its number, GDS name, description and two nullable flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QueMaster
    {
        public string Description { get; set; }
        public bool? FilterbyRights { get; set; }
        public string GDSName { get; set; }
        public bool? IsActive { get; set; }
        public int QueID { get; set; }
        public int? QueNumber { get; set; }
    }
}
