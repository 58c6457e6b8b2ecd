/*
 * Adds the SAPTokenID string to SAPTravelRequest as a separate partial declaration.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SAPTravelRequest
    {
        public string SAPTokenID { get; set; }
    }
}
