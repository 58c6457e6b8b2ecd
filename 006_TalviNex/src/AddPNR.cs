using System;

namespace TalviNex
{
    public class AddPNR
    {
        public int TemplateId { get; set; }
        public string PNRNo { get; set; }
        public short AdultCount { get; set; }
        public short ChildCount { get; set; }
    }
}
