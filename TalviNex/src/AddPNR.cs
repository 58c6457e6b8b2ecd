namespace TalviNex
{
    /// <summary>
    /// One row of the admin "add PNR" grid: a new A2A template is copied from
    /// <see cref="TemplateId"/> for <see cref="PNRNo"/>.
    /// </summary>
    public class AddPNR
    {
        public int TemplateId { get; set; }
        public string PNRNo { get; set; }
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
        public string AirlinePNR { get; set; }
        public int? CorporateAgencyGroupId { get; set; }
        public string UtilizedPNR { get; set; }
        public decimal? TotalCost { get; set; }
        public int? UtilizedAmount { get; set; }
        public bool? IsPublish { get; set; }
        public string PAX { get; set; }
    }
}
