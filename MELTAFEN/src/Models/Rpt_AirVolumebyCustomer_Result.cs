/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class Rpt_AirVolumebyCustomer_Result : Rpt_AirVolumebyCustomerResult
    {
    }
}
