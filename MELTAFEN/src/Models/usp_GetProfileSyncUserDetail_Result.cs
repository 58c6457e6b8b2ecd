/*
 * Derives from its base type without adding members, so it holds only inherited data.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetProfileSyncUserDetail_Result : global::MELTAFEN.Models.usp_GetProfileSyncUserDetailResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
