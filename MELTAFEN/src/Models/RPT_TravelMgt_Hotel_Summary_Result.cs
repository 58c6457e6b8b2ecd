/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_TravelMgt_Hotel_Summary_Result : RPT_TravelMgt_Hotel_SummaryResult
    {
    }
}
