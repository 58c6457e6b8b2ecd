/*
 * Describes one string resource: its id, language id and name, resource name, type and value,
 * provider, a DoNotOverWrite marker kept as text, an IsOld flag, and the modifying user and date.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_LocaleStringResource
    {
        public string DoNotOverWrite { get; set; }
        public bool? IsOld { get; set; }
        public int? LanguageID { get; set; }
        public string LanguageName { get; set; }
        public int? LocaleStringResourceID { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ResourceName { get; set; }
        public string ResourceType { get; set; }
        public string ResourceValue { get; set; }
        public string Type { get; set; }
        public string Provider { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
    }
}
