/*
 * Pairs a language ID with a name in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_Config_ApiModel
    {
        public int LanguageId { get; set; }
        public string Name { get; set; }
    }
}
