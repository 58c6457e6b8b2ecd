using System;

namespace TalviNex.PackageSearchNm
{
    /// <summary>
    /// Child
    /// </summary>
    [Serializable]
    public partial class Child
    {
        /// <summary>
        /// Gets or sets the age.
        /// </summary>
        /// <value>
        /// The age.
        /// </value>
        public short Age { get; set; }
    }
}
