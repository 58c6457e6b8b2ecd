using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.PackageSearchNm
{
    /// <summary>
    /// Package_Search_RQ
    /// </summary>
    [Serializable]
    public partial class Package_Search_RQ
    {
        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        /// <value>
        /// The destination.
        /// </value>
        public string Destination { get; set; }
        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Gets or sets the age.
        /// </summary>
        /// <value>
        /// The age.
        /// </value>
        public short Age { get; set; }
        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>
        /// The type of the package.
        /// </value>
        public string PackageType { get; set; }
        /// <summary>
        /// Gets or sets the number of adults.
        /// </summary>
        /// <value>
        /// The number of adults.
        /// </value>
        public short NumberOfAdult { get; set; }
        /// <summary>
        /// Gets or sets the number of children.
        /// </summary>
        /// <value>
        /// The number of children.
        /// </value>
        public short NumberOfChildren { get; set; }
        /// <summary>
        /// Gets or sets the number of infants.
        /// </summary>
        /// <value>
        /// The number of infants.
        /// </value>
        public short NumberOfInfant { get; set; }
        /// <summary>
        /// Gets or sets the identifier of the selected package.
        /// </summary>
        /// <value>
        /// The identifier of the selected package.
        /// </value>
        public string Selected_PackageId { get; set; }
        /// <summary>
        /// Gets or sets the name of the Selected Package.
        /// </summary>
        /// <value>
        /// The name of the Selected Package.
        /// </value>
        public string Selected_PackageName { get; set; }
        /// <summary>
        /// Gets or sets the selected destination.
        /// </summary>
        /// <value>
        /// The selected destination.
        /// </value>
        public string Selected_Destination { get; set; }
        /// <summary>
        /// Gets or sets the type of the Selected Package.
        /// </summary>
        /// <value>
        /// The type of the Selected Package.
        /// </value>
        public string Selected_PackageType { get; set; }
        /// <summary>
        /// Gets or sets the package details.
        /// </summary>
        /// <value>
        /// The package details.
        /// </value>
        public string Selected_PackageDetails { get; set; }
        /// <summary>
        /// Gets or sets the total services.
        /// </summary>
        /// <value>
        /// The total services.
        /// </value>
        public short TotalServices { get; set; }
        /// <summary>
        /// Gets or sets the total amount.
        /// </summary>
        /// <value>
        /// The total amount.
        /// </value>
        public decimal Selected_TotalAmount { get; set; }
        /// <summary>
        /// Gets or sets the original total amount.
        /// </summary>
        /// <value>
        /// The original total amount.
        /// </value>
        public decimal Selected_OriginalTotalAmount { get; set; }
        /// <summary>
        /// Gets or sets the net amount.
        /// </summary>
        /// <value>
        /// The net amount.
        /// </value>
        public decimal Selected_NetAmount { get; set; }
        /// <summary>
        /// Gets or sets the original net amount.
        /// </summary>
        /// <value>
        /// The original net amount.
        /// </value>
        public decimal Selected_OrginalNetAmount { get; set; }
        /// <summary>
        /// Gets or sets the service fee.
        /// </summary>
        /// <value>
        /// The service fee.
        /// </value>
        public decimal Selected_ServiceFee { get; set; }
        /// <summary>
        /// Gets or sets the origin service fee.
        /// </summary>
        /// <value>
        /// The origin service fee.
        /// </value>
        public decimal Selected_OriginServiceFee { get; set; }
        /// <summary>
        /// Gets or sets the pg service fee.
        /// </summary>
        /// <value>
        /// The pg service fee.
        /// </value>
        public decimal Selected_PG_ServiceFee { get; set; }
        /// <summary>
        /// Gets or sets the sub agent fee.
        /// </summary>
        /// <value>
        /// The sub agent fee.
        /// </value>
        public decimal Selected_SubAgentFee { get; set; }
        /// <summary>
        /// Gets or sets the original sub agent fee.
        /// </summary>
        /// <value>
        /// The original sub agent fee.
        /// </value>
        public decimal Selected_OriginalSubAgentFee { get; set; }
        /// <summary>
        /// The booking window is separate from the travel window StartDate/EndDate. Nothing here
        /// checks that either start comes before its end.
        /// </summary>
        public DateTime BookStartDate { get; set; }
        public DateTime BookEndDate { get; set; }
        public bool AllowLPO { get; set; }
        /// <summary>
        /// The package and room detail lists may be null when they are not bound. Callers that
        /// enumerate them should handle null as well as empty.
        /// </summary>
        public List<PackageDetail> PackageDetailList { get; set; }
        public List<PackageRoomDetail> PackageRoomDetailList { get; set; }
        /// <summary>
        /// These payment-gateway fields are filled only after payment, so they hold defaults (0 or
        /// null) before it.
        /// </summary>
        public int PG_ReceiptId { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        public string PG_CreditCardNo { get; set; }
        public decimal PG_Amount { get; set; }

        /// <summary>
        /// The pattern allows digits only, so a Night of 0 still validates. Required on an int adds
        /// no check, because a missing value binds as 0.
        /// </summary>
        [Required]
        [RegularExpression("[0-9]+")]
        public int Night { get; set; }

        /// <summary>
        /// The captcha value is required for model validation, but it is checked against the issued
        /// challenge elsewhere.
        /// </summary>
        [Required]
        public string CaptchaValue { get; set; }
        /// <summary>
        /// NewBookingId stays 0 until a booking has been created.
        /// </summary>
        public int NewBookingId { get; set; }
    }
}
