/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_HotelSummary_By_City_Property_Result : RPT_HotelSummary_By_City_PropertyResult
    {
    }
}
