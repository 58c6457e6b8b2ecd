/*
 * Carries a language ID and a term string in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_Airlines_ApiModel
    {
        public int LanguageId { get; set; }
        public string term { get; set; }
    }
}
