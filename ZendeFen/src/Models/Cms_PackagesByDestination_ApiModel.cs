/*
 * Selects packages by destination ID, language ID, type ID and a currency string in one request.
 */
namespace ZendeFen.Models
{
    public class Cms_PackagesByDestination_ApiModel
    {
        public int destinationid { get; set; }
        public int LanguageId { get; set; }
        public int TypeId { get; set; }
        public string Currency { get; set; }
    }
}
