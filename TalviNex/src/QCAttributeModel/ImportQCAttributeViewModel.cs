using System.ComponentModel.DataAnnotations;

namespace TalviNex.QCAttributeModel
{
    /// <summary>
    /// ImportQCAttributeViewModel
    /// </summary>
    public class ImportQCAttributeViewModel
    {
        /// <summary>Gets or sets the imp attribute identifier.</summary>
        [Required]
        public int ImpAttributeId { get; set; }
        /// <summary>
        /// Gets or sets the type of the imp applied to.
        /// </summary>
        /// <value>
        /// The type of the imp applied to.
        /// </value>
        public string ImpAppliedTo_Type { get; set; }
        /// <summary>
        /// Gets or sets the IMP applied to list.
        /// </summary>
        /// <value>
        /// The IMP applied to list.
        /// </value>
        public string ImpAppliedTo_List { get; set; }
        /// <summary>
        /// Gets or sets the Imp caption type.
        /// </summary>
        /// <value>
        /// The Imp caption type.
        /// </value>
        [Required]
        public string ImpCaptionType { get; set; }
        /// <summary>
        /// Gets or sets the Imp is mandatory.
        /// </summary>
        /// <value>
        /// The Imp is mandatory.
        /// </value>
        public bool ImpIsMandatory { get; set; }
        /// <summary>
        /// Gets or sets the Imp help text.
        /// </summary>
        /// <value>
        /// The Imp help text.
        /// </value>
        public string ImpHelpText { get; set; }
        /// <summary>
        /// Gets or sets the Imp gdsudid.
        /// </summary>
        /// <value>
        /// The Imp gdsudid.
        /// </value>
        public string ImpGDSUdid { get; set; }
        /// <summary>
        /// Gets or sets the Imp queue no.
        /// </summary>
        /// <value>
        /// The Imp queue no.
        /// </value>
        public string ImpQueueNo { get; set; }
        /// <summary>
        /// Gets or sets the Imp maximum length.
        /// </summary>
        /// <value>
        /// The Imp maximum length.
        /// </value>
        public int ImpMaxLength { get; set; }
        /// <summary>
        /// Gets or sets the Imp is active.
        /// </summary>
        /// <value>
        /// The Imp is active.
        /// </value>
        public bool ImpIsActive { get; set; }
        /// <summary>
        /// Gets or sets the Imp service.
        /// </summary>
        /// <value>
        /// The Imp service.
        /// </value>
        public string ImpService { get; set; }
        /// <summary>
        /// Gets or sets the Imp type of the booking.
        /// </summary>
        /// <value>
        /// The Imp type of the booking.
        /// </value>
        public string ImpBookingType { get; set; }
        /// <summary>
        /// Gets or sets the customer group identifier.
        /// </summary>
        /// <value>
        /// The customer group identifier.
        /// </value>
        public int? CustomerGroupID { get; set; }

        /// <summary>
        /// Property added to identify corporate imported detail
        /// </summary>
        public int? CorporateId { get; set; }

        /// <summary>
        /// set true if qc attribute imported with ledger code
        /// </summary>
        public bool IsImportByGLAccount { get; set; }
    }
}
