/*
 * Adds one string, Iata_City_Code, as an auto-property over the base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_Fetch_IataByCityName_Result : usp_Fetch_IataByCityNameResult
{
    public string Iata_City_Code { get; set; }
}
