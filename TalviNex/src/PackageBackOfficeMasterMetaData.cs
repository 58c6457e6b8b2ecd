/*
 * Declares internal, sealed data-annotation rules that mark five back-office package fields as
 * required: package, type, supplier, item and cost, all with the same error message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex
{
    internal sealed class PackageBackOfficeMasterMetaData
    {
        [Required(ErrorMessage ="This is From Sealed Class")]
        public Nullable<int> PackageID { get; set; }

        [Required(ErrorMessage = "This is From Sealed Class")]
        public Nullable<int> PackageTypeID { get; set; }

        [Required(ErrorMessage = "This is From Sealed Class")]
        public Nullable<int> SupplierID { get; set; }

        [Required(ErrorMessage = "This is From Sealed Class")]
        public String Package_ItemID { get; set; }

        /// <summary>
        /// Cost is nullable so a missing value arrives as null and fails Required; a plain decimal
        /// would default to 0 and pass.
        /// </summary>
        [Required(ErrorMessage = "This is From Sealed Class")]
        public Nullable<decimal> Cost { get; set; }
    }
}
