/*
 * Plain data holder with no logic. Visible and Featured are non-nullable and read false when
 * unset, and Price is text kept beside the numeric PriceBaseCurrency.
 */
namespace MELTAFEN.Models;

public class Sp_FeaturedDestinationResult
{
    public int DestinationId { get; set; }

    public string Title { get; set; }

    public string ShortDescription { get; set; }

    public bool Visible { get; set; }

    public bool Featured { get; set; }

    public int LanguageId { get; set; }

    public string Image { get; set; }

    public string Price { get; set; }

    public decimal? PriceBaseCurrency { get; set; }

    public int? DisplayOrder { get; set; }

    public string KeyName { get; set; }

    public string ExternalUrl { get; set; }
}
