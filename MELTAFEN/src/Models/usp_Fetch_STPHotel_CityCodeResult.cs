/*
 * Holds one city code string per row.
 */
namespace MELTAFEN.Models;

public class usp_Fetch_STPHotel_CityCodeResult
{
    public string CityCode { get; set; }
}
