/*
 * Holds one shared message text, ending in a space, for universal record version conflicts.
 */
namespace TalviNex
{
    public static class ST_TravelPort
    {
        public static string Version_Error = "Universal record is being updated by another user or wrong version retrieved. Please retrieve the reservation again and try again. UR version is ";
    }
}
