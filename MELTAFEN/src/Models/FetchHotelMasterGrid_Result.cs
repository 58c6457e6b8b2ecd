/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class FetchHotelMasterGrid_Result : FetchHotelMasterGridResult
    {
    }
}
