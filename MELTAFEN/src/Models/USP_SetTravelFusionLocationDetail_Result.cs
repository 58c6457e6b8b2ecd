/*
 * Declares a type with an empty body over its base type; every member comes from that base.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class USP_SetTravelFusionLocationDetail_Result : global::MELTAFEN.Models.USP_SetTravelFusionLocationDetailResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
