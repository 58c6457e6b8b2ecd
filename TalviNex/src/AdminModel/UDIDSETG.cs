using System;

namespace TalviNex.AdminModel
{
    /// <summary>One UDID of a company's UDID set (DynamicUDIDMaster): its code, value and side.</summary>
    public class UDIDSETG
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public int IsNonCore { get; set; }
        public int CommenType { get; set; }
    }
}
