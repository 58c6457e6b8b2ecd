/*
 * A plain record of a baggage option by supplier and route. BaggagePrice is a non-nullable
 * decimal, so an unset price reads 0 rather than null.
 */
namespace MELTAFEN.Models;

public class vw_BaggageMaster
{
    public int BaggageMasterId { get; set; }

    public string Supplier { get; set; }

    public string FromCountry { get; set; }

    public string ToCountry { get; set; }

    public string ViaCountry { get; set; }

    public string ConnectingAirlineCode { get; set; }

    public string BaggageCode { get; set; }

    public string BaggageAllowance { get; set; }

    public decimal BaggagePrice { get; set; }

    public string Currency { get; set; }
}
