using System;
using System.Collections.Generic;

namespace TalviNex.PackageSearchNm
{
    /// <summary>
    /// PackageRoomDetail
    /// </summary>
    [Serializable]
    public partial class PackageRoomDetail
    {
        /// <summary>
        /// Gets or sets the number of adults.
        /// </summary>
        /// <value>
        /// The number of adults.
        /// </value>
        public short NumberOfAdult { get; set; }
        /// <summary>
        /// Gets or sets the number of child.
        /// </summary>
        /// <value>
        /// The number of child.
        /// </value>
        public short NumberOfChild { get; set; }
        /// <summary>
        /// Gets or sets the child list.
        /// </summary>
        /// <value>
        /// The child list.
        /// </value>
        public List<Child> ChildList { get; set; }
    }
}
