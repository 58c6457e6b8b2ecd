/*
 * Holds one search record: adult, child and infant counts, departure and arrival places and dates,
 * a PNR number, and the IDs of the user, corporate, sub-agency, template and search it belongs to.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class A2ASearchDetails
    {
        public int A2ASearchID { get; set; }
        public int? AdultCount { get; set; }
        public DateTime? ArrivalDate { get; set; }
        public string ArrivalLocation { get; set; }
        public int? ChildCount { get; set; }
        public int? CorporateID { get; set; }
        public DateTime? CreatedDateTime { get; set; }
        public DateTime? DepartureDate { get; set; }
        public string DepartureLocation { get; set; }
        public int? InfantCount { get; set; }
        public int? ManualTemplateID { get; set; }
        public string PNRNo { get; set; }
        public int? SearchID { get; set; }
        public int? SubAgencyID { get; set; }
        public int? UserID { get; set; }
    }
}
