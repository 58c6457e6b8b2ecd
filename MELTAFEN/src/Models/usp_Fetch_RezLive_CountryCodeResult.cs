/*
 * Holds one country code string per row.
 */
namespace MELTAFEN.Models;

public class usp_Fetch_RezLive_CountryCodeResult
{
    public string CountryCode { get; set; }
}
