/*
 * Plain data holder with the company PCC, type and name, a person's first, last and display names,
 * and role text. It also holds a last-activity time and a status flag, and both of those may be
 * null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetRegisteredUsersResult
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Role { get; set; }
        public DateTime? LastActivityDate { get; set; }
        public bool? UserStatus { get; set; }
    }
}
