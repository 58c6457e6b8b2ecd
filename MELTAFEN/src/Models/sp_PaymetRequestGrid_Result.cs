/*
 * Adds no members; every property and method comes from the base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class sp_PaymetRequestGrid_Result : global::MELTAFEN.Models.sp_PaymetRequestGridResult
    {
        #region Extensibility Method Definitions
        #endregion
    }
}
