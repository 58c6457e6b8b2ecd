/*
 * Holds one row that pairs from and to airports with origin and destination airports, their
 * country codes and a supplier name. Every field is a settable string, and the type has no
 * validation or behaviour of its own.
 */
namespace MELTAFEN.Models;

public class SpGetWebServiceSupplierWiseLocationResult
{
    public string FromAirport
    {
        get;
        set;
    }

    public string ToAirport
    {
        get;
        set;
    }

    public string OriginAirport
    {
        get;
        set;
    }

    public string OriginCountryCode
    {
        get;
        set;
    }

    public string DestinationAirport
    {
        get;
        set;
    }

    public string DestinationCountryCode
    {
        get;
        set;
    }

    public string Supplier
    {
        get;
        set;
    }
}
