/*
 * Carries one visa status record as settable properties: a system status paired with a VMS status,
 * its codes and an optional generic id, plus who created and modified it, when, and from which IP
 * address.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaStatusMasterModel
    {
        public string SystemStatus { get; set; }
        public int VisaStatusId { get; set; }
        public string VMSStatus { get; set; }
        public string StatusCode { get; set; }
        public int? VMSGenericId { get; set; }
        public string VMSGenericCode { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
    }
}
