/*
 * Empty body; its members all come from the base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_ManageDestination_City_Result : global::MELTAFEN.Models.Usp_ManageDestination_CityResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
