/*
 * Gives a Master entry a per-language Value, plus generic codes, back office, branch, email and a
 * nullable ParentId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Master_Lang
    {
        public int MasterLanguageId { get; set; }
        public int MasterId { get; set; }
        public int? LanguageId { get; set; }
        public string Value { get; set; }
        public int? GenericID { get; set; }
        public string GenericCode { get; set; }
        /// <summary>
        /// This is a string here, while MultiSupplierMaster.BackOfficeId is int?.
        /// </summary>
        public string BackOfficeId { get; set; }
        public string Branch { get; set; }
        public string Email { get; set; }
        public int? ParentId { get; set; }
    }
}
