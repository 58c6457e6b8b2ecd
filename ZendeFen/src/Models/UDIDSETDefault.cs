using System.Collections.Generic;
using TalviNex.AdminModel;

namespace ZendeFen.Models
{
    /// <summary>The company's UDID sets (selling and master) shown on the booking page.</summary>
    public class UDIDSETDefault
    {
        public int QCAttrCoSubId { get; set; }
        public List<UDIDSETG> WLUDIDSETs { get; set; }
        public List<UDIDSETG> WLUDIDSETs_Master_I { get; set; }
        public UDIDSETGS UDIDSETGSMaster { get; set; }
    }
}
