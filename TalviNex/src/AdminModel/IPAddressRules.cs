/*
 * Defines an IP address range rule as four From and four To octet fields, with remarks and flags
 * for active, include and general rules.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class IPAddressRules
    {
        public int IPAddressRuleId { get; set; }
        //FromIP
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int From_FirstBit { get; set; }
        /// <summary>
        /// Each octet is its own int; [RegularExpression] tests the value's text form, so a
        /// negative octet such as -1 fails while any non-negative number matches.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int From_SecondBit { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int From_ThirdBit { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int From_FourthBit { get; set; }
        //ToIp
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int To_FirstBit { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int To_SecondBit { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int To_ThirdBit { get; set; }
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public int To_FourthBit { get; set; }
        public string Remarks { get; set; }


        public bool IsActive { get; set; }
        public bool IsInclude { get; set; }

        public bool IsGeneral { get; set; }
    }
}
