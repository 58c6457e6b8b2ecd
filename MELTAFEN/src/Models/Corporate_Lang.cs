/*
 * Gives one language's CompanyName for a corporate, keyed by CorporateId and LanguageId, as
 * collected by Corporate.Corporate_Lang.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate_Lang
    {
        public int CorporateId { get; set; }
        public int LanguageId { get; set; }
        public string CompanyName { get; set; }
    }
}
