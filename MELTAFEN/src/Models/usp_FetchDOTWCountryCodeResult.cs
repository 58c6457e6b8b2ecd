/*
 * Carries one required Dotw_CountryCode string, which stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchDOTWCountryCodeResult
{
    public string Dotw_CountryCode { get; set; } = null!;
}
