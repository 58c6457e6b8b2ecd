/*
 * Wraps one required OrderDetails string, which null! leaves null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_FetchOrderNumberResult
{
    public string OrderDetails { get; set; } = null!;
}
