/*
 * Adds nothing to its base type; every member is inherited.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetCrossSaleList_Result : global::MELTAFEN.Models.usp_GetCrossSaleListResult
    {
        #region Extensibility Method Definitions
        #endregion


    }
}
