/*
 * Holds one supplier's id, name, back-office id and type, a SupplierBL string and an optional
 * VMS_SupplierID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Supplier
    {
        public string BackOfficeId { get; set; }
        public string BackOfficeType { get; set; }
        public string SupplierBL { get; set; }
        public int SupplierId { get; set; }
        public string SupplierName { get; set; }
        public int? VMS_SupplierID { get; set; }
        /// <summary>
        /// A plain bool, so it reads false unless set.
        /// </summary>
        public bool ManualforFlight { get; set; }
    }
}
