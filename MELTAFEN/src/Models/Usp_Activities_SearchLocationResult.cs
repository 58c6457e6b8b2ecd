/*
 * Holds an id/value string pair, both required but null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_Activities_SearchLocationResult
{
    public string id { get; set; } = null!;

    public string value { get; set; } = null!;
}
