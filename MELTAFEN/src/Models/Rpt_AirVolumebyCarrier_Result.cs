/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class Rpt_AirVolumebyCarrier_Result : Rpt_AirVolumebyCarrierResult
    {
    }
}
