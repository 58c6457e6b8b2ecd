/*
 * Pairs a status string with a message string.
 */
namespace ZendeFen.Models
{
    public class Result
    {
        public string Status { get; set; }
        public string Message { get; set; }
    }
}
