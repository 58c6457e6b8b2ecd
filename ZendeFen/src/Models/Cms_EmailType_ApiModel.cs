/*
 * Wraps a single email type string as the whole request.
 */
namespace ZendeFen.Models
{
    public class Cms_EmailType_ApiModel
    {
        public string EmailType { get; set; }
    }
}
