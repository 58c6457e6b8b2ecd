using System;

namespace TalviNex.PackageSearchNm
{
    /// <summary>
    /// ServicePriceCriteria_BookingDetail
    /// </summary>
    [Serializable]
    public partial class ServicePriceCriteria_BookingDetail
    {
        /// <summary>
        /// Gets or sets the selected service price.
        /// </summary>
        /// <value>
        /// The selected service price.
        /// </value>
        public int Selected_ServicePriceId { get; set; }
        /// <summary>
        /// Gets or sets the identifier of the selected service item.
        /// </summary>
        /// <value>
        /// The identifier of the selected service item.
        /// </value>
        public int Selected_ServiceItemId { get; set; }
        /// <summary>
        /// Gets or sets the name of the selected service item.
        /// </summary>
        /// <value>
        /// The name of the selected service item.
        /// </value>
        public string Selected_ServiceItemName { get; set; }
        /// <summary>
        /// Gets or sets the selected adult.
        /// </summary>
        /// <value>
        /// The selected adult.
        /// </value>
        public int Selected_Adult { get; set; }
        /// <summary>
        /// Gets or sets the selected child.
        /// </summary>
        /// <value>
        /// The selected child.
        /// </value>
        public int Selected_Child { get; set; }
        /// <summary>
        /// Gets or sets the age of the selected child.
        /// </summary>
        /// <value>
        /// The age of the selected child.
        /// </value>
        public int Selected_ChildAge { get; set; }
        /// <summary>
        /// Gets or sets the selected amount.
        /// </summary>
        /// <value>
        /// The selected amount.
        /// </value>
        public decimal Selected_Amount { get; set; }
        /// <summary>
        /// Gets or sets the selected cost.
        /// </summary>
        /// <value>
        /// The selected cost.
        /// </value>
        public decimal Selected_Cost { get; set; }
        /// <summary>
        /// Each price line carries its own confirmation number, so one service can show different
        /// numbers per line.
        /// </summary>
        public string Confirmation_No { get; set; }
        /// <summary>
        /// Adult and child ids and names are strings, not ints, so they can hold more than one
        /// passenger per line in whatever format the caller writes.
        /// </summary>
        public string Selected_AdultId { get; set; }
        public string Selected_AdultName { get; set; }
        public string Selected_ChildId { get; set; }
        public string Selected_ChildName { get; set; }
    }
}
