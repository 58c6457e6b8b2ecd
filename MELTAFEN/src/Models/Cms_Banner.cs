/*
 * Describes one banner for a page: its type, title, image, text and link, ordering and visibility,
 * language, and creation and change stamps.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_Banner
    {
        public int BannerId { get; set; }
        public int? PageId { get; set; }
        public string BannerType { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// Nullable, so a banner may carry no order value at all.
        /// </summary>
        public int? DisplayOrder { get; set; }
        public bool Visible { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
    }
}
