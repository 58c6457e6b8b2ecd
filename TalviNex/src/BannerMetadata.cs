using System;

namespace TalviNex
{
    /// <summary>
    /// Form model of a banner; the admin maps it to and from Cms_Banner field for field.
    /// </summary>
    public class BannerMetadata
    {
        public int BannerId { get; set; }
        public Nullable<int> PageId { get; set; }
        public string BannerType { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
        public bool Visible { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
    }
}
