/*
 * Wraps one required Location string, which null! leaves null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_Air_Line_ListResult
{
    public string Location { get; set; } = null!;
}
