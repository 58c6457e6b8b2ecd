/*
 * Holds one blog post and its category's CategoryName and CategoryKeyName in a single flat object
 * with no behaviour. IsPublish and IsPopular are bool?, so code that tests them must handle null
 * apart from false.
 */
using System;

namespace MELTAFEN.Models;

public class Vw_Blog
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

    public bool? IsPublish { get; set; }

    public bool? IsPopular { get; set; }

    /// <summary>
    /// CreatedOn and ModifiedOn are both nullable, so neither is sure to have a value.
    /// </summary>
    public DateTime? CreatedOn { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? ModifiedOn { get; set; }

    public string ModifiedBy { get; set; }

    public int? LanguageId { get; set; }

    public string CategoryName { get; set; }

    public string CategoryKeyName { get; set; }
}
