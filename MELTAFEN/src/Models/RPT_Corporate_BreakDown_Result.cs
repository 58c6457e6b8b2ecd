/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_Corporate_BreakDown_Result : RPT_Corporate_BreakDownResult
    {
    }
}
