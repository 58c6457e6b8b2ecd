/*
 * Adds a CityCode auto-property, a plain string, to its base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_Fetch_STPHotel_CityCode_Result : usp_Fetch_STPHotel_CityCodeResult
{
    public string CityCode { get; set; }
}
