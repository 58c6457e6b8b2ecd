/*
 * Exposes a single nullable UserId per row and nothing else.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_TransectionDetail
    {
        public int? UserId { get; set; }
    }
}
