/*
 * Carries one preference rule row: name, number, type, priority, and string filters for supplier,
 * place, hotel, airport and airline.
 */
namespace MELTAFEN.Models;

public class Usp_GetAppliedPreferedRuleResult
{
    public int PreferedId { get; set; }

    public string PreferedRuleName { get; set; }

    public int? PreferenceNumber { get; set; }

    public string PreferedType { get; set; }

    /// <summary>
    /// Priority and PreferenceNumber are nullable, so code that sorts on them must decide where
    /// null rows go.
    /// </summary>
    public int? Priority { get; set; }

    public string Supplier { get; set; }

    public string Country { get; set; }

    public string City { get; set; }

    public string HotelChain { get; set; }

    public string HotelName { get; set; }

    public string Airport { get; set; }

    public string Airline { get; set; }

    public string ApplyTo { get; set; }

    public string AppliedTo_List { get; set; }

    public bool? IsActive { get; set; }
}
