using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.QCAttributeModel
{
    /// <summary>
    /// QCAttributeViewModel
    /// </summary>
    public class QCAttributeViewModel
    {
        /// <summary>Gets or sets the attribute identifier.</summary>
        [Required]
        public int AttributeId { get; set; }
        /// <summary>
        /// Gets or sets the type of the applied to.
        /// </summary>
        /// <value>
        /// The type of the applied to.
        /// </value>
        public string AppliedTo_Type { get; set; }
        /// <summary>
        /// Gets or sets the applied to list.
        /// </summary>
        /// <value>
        /// The applied to list.
        /// </value>
        public string AppliedTo_List { get; set; }
        /// <summary>
        /// Gets or sets the name of the caption.
        /// </summary>
        /// <value>
        /// The name of the caption.
        /// </value>
        [Required]
        public string CaptionName { get; set; }
        /// <summary>
        /// Gets or sets the type of the caption.
        /// </summary>
        /// <value>
        /// The type of the caption.
        /// </value>
        [Required]
        public string CaptionType { get; set; }
        /// <summary>
        /// Gets or sets the caption value.
        /// </summary>
        /// <value>
        /// The caption value.
        /// </value>
        public string CaptionValue { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is mandatory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mandatory; otherwise, <c>false</c>.
        /// </value>
        public bool IsMandatory { get; set; }
        /// <summary>
        /// Gets or sets the help text.
        /// </summary>
        /// <value>
        /// The help text.
        /// </value>
        public string HelpText { get; set; }
        /// <summary>
        /// Gets or sets the gdsudid.
        /// </summary>
        /// <value>
        /// The gdsudid.
        /// </value>
        public string GDSUdid { get; set; }
        /// <summary>
        /// Gets or sets the queue no.
        /// </summary>
        /// <value>
        /// The queue no.
        /// </value>
        public string QueueNo { get; set; }
        /// <summary>
        /// Gets or sets the maximum length.
        /// </summary>
        /// <value>
        /// The maximum length.
        /// </value>
        public int MaxLength { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        public string Service { get; set; }
        /// <summary>
        /// Gets or sets the type of the booking.
        /// </summary>
        /// <value>
        /// The type of the booking.
        /// </value>
        public string BookingType { get; set; }
        /// <summary>
        /// Gets or sets the execution sequence.
        /// </summary>
        /// <value>
        /// The execution sequence.
        /// </value>
        public int ExecutionSequence { get; set; }
        /// <summary>
        /// Gets or sets the customer group identifier.
        /// </summary>
        /// <value>
        /// The customer group identifier.
        /// </value>
        public int? CustomerGroupID { get; set; }
        /// <summary>
        /// Gets or sets the udid code.
        /// </summary>
        /// <value>
        /// The udid code.
        /// </value>
        public string UDIDCode { get; set; }
        /// <summary>
        /// Gets or sets the umbrella code.
        /// </summary>
        /// <value>
        /// The umbrella code.
        /// </value>
        public string UmbrellaCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [default udid set].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [default udid set]; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultUDIDSet { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow new entry].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow new entry]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowNewEntry { get; set; }

        /// <summary>
        /// The nullable id stays null when this attribute depends on no other one;
        /// DependentUDIDCaption is expected to go with it.
        /// </summary>
        public int? DependentUDID { get; set; }

        public string DependentUDIDCaption { get; set; }

        /// <summary>
        /// Required on a non-nullable int never fails, because a missing value binds as 0. A zero
        /// CorporateId therefore passes validation.
        /// </summary>
        [Required]
        public int CorporateId { get; set; }
        /// <summary>
        /// The model holds a list of its own type, so a tree of attributes can be nested. Nothing
        /// here stops a cycle or bounds its depth.
        /// </summary>
        public List<QCAttributeViewModel> UDIDMasterModelList { get; set; }
        public bool IsImportByGLAccount { get; set; }
        public string ImpAppliedTo_List { get; set; }
        public string ImpBookingType { get; set; }
        public string ImpService { get; set; }
    }
}
