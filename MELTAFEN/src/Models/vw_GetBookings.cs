/*
 * Carries one booking row: master PNR number, issue date, branch, corporate, reporting, sub-agency
 * and user ids, status, service, client, PNR, passenger name, net amount and creator.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_GetBookings
    {
        public long? MasterPNRNo { get; set; }
        /// <summary>
        /// This is the only non-nullable value here, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Book_Issue_Date { get; set; }
        public int? Branchid { get; set; }
        public int? CorporateId { get; set; }
        public int? ReportingTo { get; set; }
        public int? SubAgencyId { get; set; }
        public int? UserId { get; set; }
        public string Status { get; set; }
        public int? TransNo { get; set; }
        public string Service { get; set; }
        public string Client { get; set; }
        public string PNRNo { get; set; }
        public string PaxName { get; set; }
        public decimal? NetAmount { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
    }
}
