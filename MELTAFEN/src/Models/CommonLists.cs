/*
 * Gives one dropdown entry for one language; Type groups the entries, and Name and Value give the
 * shown and stored text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CommonLists
    {
        public int DropdownId { get; set; }
        public int LanguageId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// SortOrder is a string, so ordering by it compares text: "10" sorts before "9".
        /// </summary>
        public string SortOrder { get; set; }
    }
}
