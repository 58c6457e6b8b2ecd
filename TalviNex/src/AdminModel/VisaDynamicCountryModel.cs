/*
 * Plain record for a visa dynamic country entry: id, type, country type code, destination country,
 * applied-to target and list, execution sequence, active flag and audit fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaDynamicCountryModel
    {
        public int VisaDynamicCountryid { get; set; }
        public string VisaDynamicCountryType { get; set; }
        public string CountryTypeCode { get; set; }
        public string DestinationCountry { get; set; }
        public string AppliedTo { get; set; }
        public string AppliedToList { get; set; }
        /// <summary>
        /// Names keep their exact spelling, such as ExcecutionSequance, isActive and Modifyby, so
        /// anything that maps these properties by name must use the same spelling.
        /// </summary>
        public int? ExcecutionSequance { get; set; }
        public bool? isActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Modifyby { get; set; }
        public DateTime? Modifyon { get; set; }
        public string CreateIP { get; set; }
        public string ModifyIP { get; set; }
    }
}
