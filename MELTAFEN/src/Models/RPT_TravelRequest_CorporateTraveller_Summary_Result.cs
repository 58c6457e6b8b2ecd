/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_TravelRequest_CorporateTraveller_Summary_Result : RPT_TravelRequest_CorporateTraveller_SummaryResult
    {
    }
}
