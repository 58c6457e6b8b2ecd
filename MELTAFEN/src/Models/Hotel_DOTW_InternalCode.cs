/*
 * Holds a code name and type, optionally tied to a language through the nullable LanguageId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_DOTW_InternalCode
    {
        public string CodeName { get; set; }
        public string CodeType { get; set; }
        public int? LanguageId { get; set; }
    }
}
