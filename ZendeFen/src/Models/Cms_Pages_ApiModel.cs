/*
 * Pairs a page name with a language ID in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_Pages_ApiModel
    {
        public string PageName { get; set; }
        public int LanguageId { get; set; }
    }
}
