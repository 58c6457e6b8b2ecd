using System.ComponentModel.DataAnnotations;

namespace TalviNex.ServiceItemNm
{
    /// <summary>
    /// ServiceItemModel
    /// </summary>
    public class ServiceItemModel
    {
        /// <summary>Gets or sets the service item identifier.</summary>
        public int ServiceItemId { get; set; }
        /// <summary>
        /// Gets or sets the name of the Service Item.
        /// </summary>
        /// <value>
        /// The name of the Service Item.
        /// </value>
        [Required]
        public string ServiceItemName { get; set; }
        /// <summary>
        /// Gets or sets the STFS mapping name.
        /// </summary>
        /// <value>
        /// The STFS mapping name.
        /// </value>
        public string STFSMappingName { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive { get; set; }
    }
}
