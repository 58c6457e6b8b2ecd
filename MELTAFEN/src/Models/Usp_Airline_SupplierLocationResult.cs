/*
 * Wraps one required Result string, which null! leaves null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_Airline_SupplierLocationResult
{
    public string Result { get; set; } = null!;
}
