/*
 * Plain holder for one amendment setting: the subagencies and corporates it covers, the amendment
 * type and display name, B2C access flags and an active flag.
 */
using System;

namespace TalviNex.AdminModel
{
    public class AmendmentStatus
    {
        /// <summary>
        /// Each set of ids is stored as one string, not as a list.
        /// </summary>
        public string SubagencyIds { get; set; }
        public string CorporateIds { get; set; }
        public int AmendmentID { get; set; }
        public string AmendmentType { get; set; }
        public bool IsB2CAllowWithLogin { get; set; }
        public bool IsB2CAllowWithoutLogin { get; set; }
        public bool? IsActive { get; set; }
        public string AmendmentDisplayName { get; set; }
        public int? AmendmentTypeID { get; set; }
    }
}
