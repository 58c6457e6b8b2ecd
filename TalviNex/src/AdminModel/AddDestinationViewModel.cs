/*
 * Plain view model for a destination entry: image URL, ids, heading and description texts, and an
 * active flag.
 */
using System;

namespace TalviNex.AdminModel
{
    public class AddDestinationViewModel
    {
        public string AddImageUrl { get; set; }
        public int AddDestinationId { get; set; }
        public int ThemeId { get; set; }
        public string Destination { get; set; }
        public string Address { get; set; }
        public string HeadingText { get; set; }
        public string DescriptionText { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? IsActive { get; set; }
    }
}
