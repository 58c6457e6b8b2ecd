/*
 * Validation-annotated models for blog categories and blog posts, each carrying display text, meta
 * fields, audit stamps and an optional language id. The [Required] attributes take effect only
 * when data-annotation validation runs on bound input.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Blog
{
    public class BlogCategoryModel
    {
        /// <summary>
        /// Required on a non-nullable int never fails, because the value is never null; an unset id
        /// of 0 passes.
        /// </summary>
        [Required]
        public int BlogCategoryId { get; set; }
        /// <summary>
        /// Not Required, unlike Description and KeyName, so a category passes validation without a
        /// name.
        /// </summary>
        public string CategoryName { get; set; }
        [Required(ErrorMessage = "Please Enter Description")]
        public string Description { get; set; }
        public string Image { get; set; }
        public bool IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Non-nullable here, unlike BlogModel.ModifiedOn, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int? LanguageId { get; set; }
        [Required(ErrorMessage = "Please Enter Key Name")]
        public string KeyName { get; set; }
        [Required]
        public string MetaTitle { get; set; }
        [Required]
        public string MetaDescription { get; set; }
        [Required]
        public string MetaTag { get; set; }
    }

    public class BlogModel
    {
        public int BlogId { get; set; }
        /// <summary>
        /// Nullable, so a post may have no category. The link to BlogCategoryModel.BlogCategoryId
        /// is by value only, and nothing here checks that the id exists.
        /// </summary>
        public int? BlogCategoryId { get; set; }
        [Required(ErrorMessage = "Please Enter Blog Title")]
        public string BlogTitle { get; set; }
        [Required(ErrorMessage = "Please Enter key Name")]
        public string KeyName { get; set; }
        [Required]
        public string ShortDescription { get; set; }
        [Required(ErrorMessage = "Please Enter Description")]
        public string BlogDescription { get; set; }
        public string BlogCoverImage { get; set; }
        public string BlogImage { get; set; }
        [Required]
        public string MetaTitle { get; set; }
        [Required]
        public string MetaDescription { get; set; }
        [Required]
        public string MetaTag { get; set; }
        public bool IsPublish { get; set; }
        public bool IsPopular { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int? LanguageId { get; set; }
    }
}
