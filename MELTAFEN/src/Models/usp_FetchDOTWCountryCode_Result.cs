/*
 * Extends its base with one auto-implemented string, Dotw_CountryCode, null until set.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_FetchDOTWCountryCode_Result : usp_FetchDOTWCountryCodeResult
{
    public string Dotw_CountryCode { get; set; }
}
