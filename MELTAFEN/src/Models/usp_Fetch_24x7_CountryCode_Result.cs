/*
 * Adds one auto-implemented string, CountryCode, to the inherited base members.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_Fetch_24x7_CountryCode_Result : usp_Fetch_24x7_CountryCodeResult
{
    public string CountryCode { get; set; }
}
