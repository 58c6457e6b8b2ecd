/*
 * Preference row for a user, holding a service type with airline, hotel and loyalty fields.
 * Everything except PreferenceId is nullable, so any of these may be absent.
 */
namespace MELTAFEN.Models;

public partial class UserPreference
{
    public int PreferenceId { get; set; }

    public int? UserId { get; set; }

    public string? ServiceType { get; set; }

    public string? Airline { get; set; }

    public string? HotelName { get; set; }

    public string? HotelChain { get; set; }

    public string? LoyalityProgramNumber { get; set; }

    public string? AirlineApplicable { get; set; }
}
