/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class RPT_FailedDetail_Result : RPT_FailedDetailResult
    {
    }
}
