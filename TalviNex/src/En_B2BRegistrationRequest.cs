/*
 * Seven registration kinds 0 to 6; ReSellHotel (2) and ResellHotel (5) differ only in case.
 */
namespace TalviNex
{
    public enum En_B2BRegistrationRequest
    {
        SubAgency=0, Corporate, ReSellHotel, ReSellFlight,
        SubAgent,
        ResellHotel,
        ResellFlight
    }
}
