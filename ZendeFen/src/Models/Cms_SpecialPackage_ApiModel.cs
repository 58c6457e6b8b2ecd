/*
 * Plain request model carrying Take, LanguageId and Currency, with no validation or defaults of
 * its own.
 */
namespace ZendeFen.Models
{
    public class Cms_SpecialPackage_ApiModel
    {
        public int Take { get; set; }
        public int LanguageId { get; set; }
        public string Currency { get; set; }
    }
}
