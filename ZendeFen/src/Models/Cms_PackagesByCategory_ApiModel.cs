/*
 * Selects packages by category ID, language ID, type ID and a currency string in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_PackagesByCategory_ApiModel
    {
        public int categoryId { get; set; }
        public int LanguageId { get; set; }
        public int TypeId { get; set; }
        public string Currency { get; set; }
    }
}
