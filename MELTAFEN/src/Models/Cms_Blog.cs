/*
 * Holds one blog post: category, title, key name, short and full text, images, meta fields,
 * publish and popular flags, language, and audit stamps.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_Blog
    {
        public int BlogId { get; set; }
        public int? BlogCategoryId { get; set; }
        public string BlogTitle { get; set; }
        public string KeyName { get; set; }
        public string ShortDescription { get; set; }
        public string BlogDescription { get; set; }
        public string BlogCoverImage { get; set; }
        public string BlogImage { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        /// <summary>
        /// IsPublish and IsPopular are nullable, so null is a third state besides true and false.
        /// </summary>
        public bool? IsPublish { get; set; }
        public bool? IsPopular { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int? LanguageId { get; set; }
    }
}
