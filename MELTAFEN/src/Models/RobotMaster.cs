/*
 * Holds the settings and run state of one robot entry: its supplier and credentials, the corporate
 * and sub-agency lists it applies to, a travel-date window, visa filters, its execution order and
 * audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class RobotMaster
    {
        /// <summary>
        /// Each list is kept as one string, so any multiple values have to be split by whoever
        /// reads them.
        /// </summary>
        public string AppliedTo_CorporateList { get; set; }
        public string AppliedTo_SubAgencyList { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsB2CActive { get; set; }
        public string LastActivatedTime { get; set; }
        public string ModifyBy { get; set; }
        public string ModifyIP { get; set; }
        public DateTime? ModifyOn { get; set; }
        /// <summary>
        /// This is an int? while LastActivatedTime is a string, so the two cannot be compared
        /// without converting one of them.
        /// </summary>
        public int? NextRunTime { get; set; }
        public int RId { get; set; }
        public string RobotName { get; set; }
        public string RobotType { get; set; }
        public string Supplier { get; set; }
        public decimal? SupplierDepositAmount { get; set; }
        public string SupplierInputVAT { get; set; }
        public decimal? SupplierTotalCost { get; set; }
        public string UserID { get; set; }
        public string WorkStatus { get; set; }
        public string AgencyName { get; set; }
        public string Password { get; set; }
        public string GDRFA_Status { get; set; }
        public string LastDigit { get; set; }
        public string VisaTypeList { get; set; }
        /// <summary>
        /// Both ends are nullable, so code using this window must handle a missing start or end.
        /// </summary>
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        public int? ExcecutionSequance { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedIP { get; set; }
        public bool? EnableAutoEntry { get; set; }
    }
}
