/*
 * Describes a category with type, title, text, image, visibility and featured flags, price text
 * and base-currency price, key and meta fields, language, and the linked Cms_PackageCategory
 * entries. The constructor starts that collection as an empty HashSet.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace MELTAFEN.Models
{
    public class Cms_Category
    {
        public Cms_Category()
        {
            Cms_PackageCategory = new HashSet<Cms_PackageCategory>();
        }

        public int CategoryId { get; set; }
        public int? TypeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public bool Visible { get; set; }
        public bool Featured { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int LanguageId { get; set; }
        /// <summary>
        /// Price is text while PriceBaseCurrency is a nullable decimal; nothing here keeps the two
        /// in step.
        /// </summary>
        public string Price { get; set; }
        public decimal? PriceBaseCurrency { get; set; }
        public string KeyName { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }

        public virtual Language Language { get; set; }
        public virtual ICollection<Cms_PackageCategory> Cms_PackageCategory { get; set; }
    }
}
