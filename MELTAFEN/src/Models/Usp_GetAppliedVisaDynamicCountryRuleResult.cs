/*
 * Holds a country code and its name.
 */
namespace MELTAFEN.Models;

public class Usp_GetAppliedVisaDynamicCountryRuleResult
{
    public string CountryCode { get; set; }

    public string CountryName { get; set; }
}
