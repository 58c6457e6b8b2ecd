/*
 * Carries a single language ID as the whole request.
 */
namespace ZendeFen.Models
{
    public class Cms_CommonLanguage_ApiModel
    {
        public int LanguageId { get; set; }
    }
}
