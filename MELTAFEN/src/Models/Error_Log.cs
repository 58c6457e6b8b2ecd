/*
 * Holds one logged error: its type, module and description, when it happened, the page and
 * referrer URLs, session and IP address, an optional user id, and Pax name, email and contact
 * number.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Error_Log
    {
        public string Description { get; set; }
        public string ErrorModule { get; set; }
        public DateTime? ErrorOn { get; set; }
        /// <summary>The table's identity key.</summary>
        public int ErrorLogId { get; set; }
        public string ErrorType { get; set; }
        public string IPAddress { get; set; }
        public string PageURL { get; set; }
        public string PaxContactNo { get; set; }
        public string PaxEmail { get; set; }
        public string PaxName { get; set; }
        public string ReferrerURL { get; set; }
        public string SessionId { get; set; }
        /// <summary>
        /// UserId is nullable, so an error can be stored without a user id.
        /// </summary>
        public int? UserId { get; set; }
    }
}
