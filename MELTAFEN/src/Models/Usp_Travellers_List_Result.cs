/*
 * Empty body whose only contents are those inherited from its base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_Travellers_List_Result : global::MELTAFEN.Models.Usp_Travellers_ListResult
    {
        #region Extensibility Method Definitions
        #endregion
    }
}
