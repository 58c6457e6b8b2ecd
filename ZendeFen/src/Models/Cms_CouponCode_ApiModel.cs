/*
 * Holds a prefix and a service type string for one request.
 */
namespace ZendeFen.Models
{
    public class Cms_CouponCode_ApiModel
    {
        public string prefix { get; set; }
        public string servicetype { get; set; }
    }
}
