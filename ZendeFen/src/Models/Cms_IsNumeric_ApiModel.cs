/*
 * Wraps a single string value sent on its own.
 */
namespace ZendeFen.Models
{
    public class Cms_IsNumeric_ApiModel
    {
        public string value { get; set; }
    }
}
