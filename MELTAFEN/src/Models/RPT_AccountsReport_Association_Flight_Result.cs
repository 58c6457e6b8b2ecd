/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_AccountsReport_Association_Flight_Result : RPT_AccountsReport_Association_FlightResult
    {
    }
}
