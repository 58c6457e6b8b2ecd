/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_AirVolume_ByAdvancePurchaseDays_Result : RPT_AirVolume_ByAdvancePurchaseDaysResult
    {
    }
}
