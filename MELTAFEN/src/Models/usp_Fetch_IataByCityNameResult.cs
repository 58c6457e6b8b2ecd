/*
 * Holds one city code string per row.
 */
namespace MELTAFEN.Models;

public class usp_Fetch_IataByCityNameResult
{
    public string Iata_City_Code { get; set; }
}
