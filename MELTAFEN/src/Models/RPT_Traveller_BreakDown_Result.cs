/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_Traveller_BreakDown_Result : RPT_Traveller_BreakDownResult
    {
    }
}
