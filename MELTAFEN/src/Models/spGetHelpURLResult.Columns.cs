/*
 * Result row that maps a page name to its help URL.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetHelpURLResult
    {
        public string PageName { get; set; }
        public string HelpsURL { get; set; }
    }
}
