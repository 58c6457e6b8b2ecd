/*
 * Plain record linking a user to a proxy user for an optional period, with an id, an active flag
 * and creation and change audit fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class ProxyUserMasterModel
    {
        public string UserId { get; set; }
        public string ProxyUserId { get; set; }
        /// <summary>
        /// Both dates are nullable, and nothing here checks that FromDate comes before ToDate.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
    }
}
