/*
 * Extends its base with a single string auto-property, WTSCountryCode, initially null.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_FetchWTSCountryCode_Result : usp_FetchWTSCountryCodeResult
{
    public string WTSCountryCode { get; set; }
}
