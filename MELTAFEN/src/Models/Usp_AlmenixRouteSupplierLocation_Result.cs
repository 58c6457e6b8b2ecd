/*
 * Adds no members to its base type; instances expose only what the base defines.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_AlmenixRouteSupplierLocation_Result : global::MELTAFEN.Models.Usp_AlmenixRouteSupplierLocationResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
