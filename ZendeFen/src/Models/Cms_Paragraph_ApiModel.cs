/*
 * Pairs a key name with a language ID in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_Paragraph_ApiModel
    {
        public string keyName { get; set; }
        public int LanguageId { get; set; }
    }
}
