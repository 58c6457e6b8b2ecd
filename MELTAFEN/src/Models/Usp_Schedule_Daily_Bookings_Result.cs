/*
 * Adds no members to its base type, so instances behave exactly like the base.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_Schedule_Daily_Bookings_Result : global::MELTAFEN.Models.Usp_Schedule_Daily_BookingsResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
