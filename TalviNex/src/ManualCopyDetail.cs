using System;

namespace TalviNex
{
    /// <summary>
    /// A request to copy a manual flight template: an A2A template under a new PNR, or any other
    /// template onto the ticked weekdays between two dates.
    /// </summary>
    public class ManualCopyDetail
    {
        public int TemplateId { get; set; }
        public string TemplateType { get; set; }
        public string PNRNo { get; set; }
        public decimal? TotalCost { get; set; }
        public string UtilizedPNR { get; set; }
        public int? UtilizedAmount { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
    }
}
