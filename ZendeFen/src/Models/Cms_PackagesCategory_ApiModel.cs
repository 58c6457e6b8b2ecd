/*
 * Carries a language ID and a type ID together in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_PackagesCategory_ApiModel
    {
        public int LanguageId { get; set; }
        public int TypeId { get; set; }
    }
}
