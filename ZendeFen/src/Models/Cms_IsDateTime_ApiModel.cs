/*
 * Wraps a single text value sent on its own.
 */
namespace ZendeFen.Models
{
    public class Cms_IsDateTime_ApiModel
    {
        public string text { get; set; }
    }
}
