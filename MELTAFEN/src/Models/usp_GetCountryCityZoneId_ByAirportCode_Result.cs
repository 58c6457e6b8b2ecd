/*
 * Declares an empty body over its base type; it adds no fields, properties or methods.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetCountryCityZoneId_ByAirportCode_Result : global::MELTAFEN.Models.usp_GetCountryCityZoneId_ByAirportCodeResult
    {
        #region Extensibility Method Definitions
        #endregion


    }
}
