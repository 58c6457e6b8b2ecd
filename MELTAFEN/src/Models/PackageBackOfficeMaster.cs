/*
 * Holds one package back-office row: package, type and supplier ids, an item id, cost, price, VAT
 * rate and audit fields.
 */
using System;

namespace MELTAFEN.Models
{
    public class PackageBackOfficeMaster
    {
        public int PackageBackofficeID { get; set; }
        public int? PackageID { get; set; }
        public int? PackageTypeID { get; set; }
        public int? SupplierID { get; set; }
        /// <summary>
        /// Package_ItemID is a string, unlike the int? ids above it.
        /// </summary>
        public string Package_ItemID { get; set; }
        /// <summary>
        /// Cost and Price are separate nullable decimals; no margin is computed here, so callers
        /// must handle null in either one.
        /// </summary>
        public decimal? Cost { get; set; }
        public decimal? Price { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIP { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIP { get; set; }
        public decimal? Vat_rate { get; set; }
    }
}
