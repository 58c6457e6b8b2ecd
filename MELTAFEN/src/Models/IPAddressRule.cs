/*
 * Describes an IP address range by its From and To ends, and links users through
 * IPAddressRule_User_Link. Each end is stored both as a string and as four int parts, and setting
 * one form does not change the other.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class IPAddressRule
    {
        public int From_FirstBit { get; set; }
        public int From_FourthBit { get; set; }
        public string From_IPAddress { get; set; }
        public int From_SecondBit { get; set; }
        public int From_ThirdBit { get; set; }
        public int IPAddressRuleId { get; set; }
        /// <summary>
        /// It has no initializer, so it is null until assigned.
        /// </summary>
        public ICollection<IPAddressRule_User_Link> IPAddressRule_User_Link { get; set; }
        public bool? IsGeneral { get; set; }
        public int To_FirstBit { get; set; }
        public int To_FourthBit { get; set; }
        public string To_IPAddress { get; set; }
        public int To_SecondBit { get; set; }
        public int To_ThirdBit { get; set; }
    }
}
