/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_ServiceWiseMonthlySummary_BreakDown_Result : RPT_ServiceWiseMonthlySummary_BreakDownResult
    {
    }
}
