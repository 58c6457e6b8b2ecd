/*
 * Links a document number and PNR to a TransNo, which is never null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_LPODetailBookings
    {
        public string DocumentNumber { get; set; }
        public string PNRNo { get; set; }
        public int TransNo { get; set; }
    }
}
