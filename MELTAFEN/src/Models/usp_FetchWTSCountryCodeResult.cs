/*
 * Holds one country code string per row.
 */
namespace MELTAFEN.Models;

public class usp_FetchWTSCountryCodeResult
{
    public string WTSCountryCode { get; set; }
}
