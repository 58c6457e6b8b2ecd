/*
 * Carries one required CountryCode string, which stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchGRN_CountryCodeResult
{
    public string CountryCode { get; set; } = null!;
}
