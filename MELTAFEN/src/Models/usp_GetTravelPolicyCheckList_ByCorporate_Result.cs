/*
 * Declares an empty body; all state and behaviour come from its base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetTravelPolicyCheckList_ByCorporate_Result : global::MELTAFEN.Models.usp_GetTravelPolicyCheckList_ByCorporateResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
