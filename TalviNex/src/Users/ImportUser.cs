/*
 * Groups a user group id, corporate and sub-agency ids, a Type string and a send-mail flag into
 * one object.
 */
using System;

namespace TalviNex.Users
{
    public class ImportUser
    {
        public int UserGroup { get; set; }
        public int CorporateId { get; set; }
        public int SubAgencyId { get; set; }
        public string Type { get; set; } = default!;
        public bool IsSendMail { get; set; }
    }
}
