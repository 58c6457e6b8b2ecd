/*
 * Holds a room contract id with created and modified audit fields; every audit field may be null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_RoomContract
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int RoomContractId { get; set; }
    }
}
