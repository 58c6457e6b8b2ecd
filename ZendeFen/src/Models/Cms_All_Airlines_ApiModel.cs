/*
 * Describes one airline: its ID and code plus names in several languages. LanguageId is nullable,
 * so it may be absent.
 */
namespace ZendeFen.Models
{
    public class Cms_All_Airlines_ApiModel
    {
        public int AirlineId { get; set; }
        public int? LanguageId { get; set; }
        public string EnlishName { get; set; }
        public string ArName { get; set; }
        public string AirlineCode { get; set; }
        public string ChName { get; set; }
        public string KuName { get; set; }
    }
}
