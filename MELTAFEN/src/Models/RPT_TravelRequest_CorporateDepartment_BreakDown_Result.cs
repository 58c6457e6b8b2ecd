/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_TravelRequest_CorporateDepartment_BreakDown_Result : RPT_TravelRequest_CorporateDepartment_BreakDownResult
    {
    }
}
