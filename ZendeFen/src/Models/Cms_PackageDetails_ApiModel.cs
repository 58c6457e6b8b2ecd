/*
 * Carries a single integer package ID as the request.
 */
namespace ZendeFen.Models
{
    public class Cms_PackageDetails_ApiModel
    {
        public int packageid { get; set; }
    }
}
