#nullable disable

namespace MELTAFEN.Models
{
    public partial class Master_Lang
    {
        public int? LanguageId { get; set; }
        public string Value { get; set; }
    }
}
