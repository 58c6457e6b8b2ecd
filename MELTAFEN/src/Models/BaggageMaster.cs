/*
 * Describes one baggage offer for a supplier on a route given by from, to and via countries and a
 * connecting airline, with price, currency, fare type and extra services. BaggagePrice and both
 * flags are non-nullable, so unset values read as 0 and false.
 */
namespace MELTAFEN.Models;

public partial class BaggageMaster
{
    public int BaggageMasterId { get; set; }

    public string? Supplier { get; set; }

    public string? FromCountry { get; set; }

    public string? ToCountry { get; set; }

    public string? ViaCountry { get; set; }

    public string? ConnectingAirlineCode { get; set; }

    public string? BaggageCode { get; set; }

    public string? BaggageAllowance { get; set; }

    public decimal BaggagePrice { get; set; }

    public string? Currency { get; set; }

    public bool IsIncludedBaggage { get; set; }

    public bool IsActive { get; set; }

    public string? FareType { get; set; }

    public string? BrandedFareName { get; set; }

    public string? Meal { get; set; }

    public string? Seat { get; set; }

    public string? OtherService { get; set; }
}
