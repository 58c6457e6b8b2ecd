/*
 * Empty body over its base type; it declares no members of its own.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_LocationList_MessageDetail_Result : global::MELTAFEN.Models.Usp_LocationList_MessageDetailResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
