/*
 * Carries a single IP address string as the whole request.
 */
namespace ZendeFen.Models
{
    public class Cms_GeoCountry_ApiModel
    {
        public string IPAddress { get; set; }
    }
}
