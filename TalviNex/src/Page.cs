/*
 * PageMetadata holds the page validation rules and is tied to Cms_Page through MetadataType, which
 * points a class at a separate class holding its annotations.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex
{
    [MetadataType(typeof(PageMetadata))]
    public class Cms_Page
    {
    }

    public class PageMetadata
    {
        [Required]
        public string PageTitle { get; set; }

        [Required]
        public string KeyName { get; set; }

        /// <summary>
        /// ShortDescription is the one field without Required, so it may be left empty.
        /// </summary>
        public string ShortDescription { get; set; }

        [Required]
        public string FieldDescription { get; set; }

        [Required]
        public string MetaTitle { get; set; }

        [Required]
        public string MetaDescription { get; set; }

        [Required]
        public string MetaTag { get; set; }
    }
}
