/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_TravelRequest_Corporate_Detail_Result : RPT_TravelRequest_Corporate_DetailResult
    {
    }
}
