/*
 * One row of spGetRegisteredUsers: a user's company, names, role and last activity date.
 */
using System;

namespace ELVALIO
{
    public partial class spGetRegisteredUsers_Result
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Role { get; set; }
        public Nullable<System.DateTime> LastActivityDate { get; set; }
        /// <summary>
        /// Nullable bool, so the status has three states: true, false, or null for a NULL column.
        /// </summary>
        public Nullable<bool> UserStatus { get; set; }
    }
}
