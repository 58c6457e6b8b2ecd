/*
 * Describes a blog category with its name, text, image, key name and meta fields, an active flag,
 * language and audit stamps.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_Blog_Category
    {
        public int BlogCategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Nullable here, whereas Cms_Banner and Cms_Category declare LanguageId as a plain int.
        /// </summary>
        public int? LanguageId { get; set; }
        public string KeyName { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
    }
}
