/*
 * Holds the five text fields of a contact message. All are plain strings, and nothing here checks
 * them.
 */
namespace ZendeFen.Models
{
    public class Cms_SaveContactUs_ApiModel
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}
