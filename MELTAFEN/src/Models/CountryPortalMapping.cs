/*
 * Maps a country code to a portal entry: its URL, AgentCode, AuthKey and Password, an optional
 * Userid, an active flag, and audit fields for who created and modified it, when and from which IP
 * address.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CountryPortalMapping
    {
        public string AgentCode { get; set; }
        public string AuthKey { get; set; }
        public string CountryCode { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Password { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Userid is spelled with a lower-case id, unlike Id on this class; refer to it exactly as
        /// written.
        /// </summary>
        public int? Userid { get; set; }
    }
}
