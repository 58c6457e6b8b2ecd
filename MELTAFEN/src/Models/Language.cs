/*
 * Holds one language with a nullable Published flag and a name.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Language
    {
        public int LanguageId { get; set; }
        public bool? Published { get; set; }
        /// <summary>
        /// This is a string, so sorting by it puts "10" before "9".
        /// </summary>
        public string DisplayOrder { get; set; }
        public string Name { get; set; }
    }
}
