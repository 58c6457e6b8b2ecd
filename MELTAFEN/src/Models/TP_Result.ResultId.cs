/*
 * Adds an integer ResultId to TP_Result; if never set, it reads 0.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TP_Result
    {
        public int ResultId { get; set; }
    }
}
