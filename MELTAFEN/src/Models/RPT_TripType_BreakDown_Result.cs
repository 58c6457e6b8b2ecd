/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_TripType_BreakDown_Result : RPT_TripType_BreakDownResult
    {
    }
}
