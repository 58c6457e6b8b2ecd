/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_AirVolume_BySegment_Result : RPT_AirVolume_BySegmentResult
    {
    }
}
