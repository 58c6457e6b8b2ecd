/*
 * Empty body whose members all come from the base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class usp_GetFamilyMember_Result : global::MELTAFEN.Models.usp_GetFamilyMemberResult
    {
        #region Extensibility Method Definitions
        #endregion


    }
}
