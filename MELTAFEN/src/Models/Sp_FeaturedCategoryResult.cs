/*
 * Plain data holder with no logic for one category entry, with display flags, audit stamps, a
 * price and meta text.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_FeaturedCategoryResult
{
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
    /// Price is text while PriceBaseCurrency is a nullable decimal, and this class does not link
    /// the two.
    /// </summary>
    public string Price { get; set; }

    public decimal? PriceBaseCurrency { get; set; }

    public string KeyName { get; set; }

    public string MetaTitle { get; set; }

    public string MetaDescription { get; set; }

    public string MetaTag { get; set; }
}
