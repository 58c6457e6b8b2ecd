/*
 * Maps a status code to a system status and a VMS status, along with a VMS generic code and id and
 * the audit columns.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaStatusMaster
    {
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string StatusCode { get; set; }
        public string SystemStatus { get; set; }
        public string VMSGenericCode { get; set; }
        public int? VMSGenericId { get; set; }
        public string VMSStatus { get; set; }
        /// <summary>
        /// VisaStatusId is the only non-nullable column.
        /// </summary>
        public int VisaStatusId { get; set; }
    }
}
