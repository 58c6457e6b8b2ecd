/*
 * The single member TempTravellerUser is 0, so it equals the default value.
 */
namespace TalviNex
{
    public enum En_Temp
    {
        TempTravellerUser,

    }
}
