/*
 * Inherits all members from its base type and adds none.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_Tour_SearchPackage_Result : global::MELTAFEN.Models.Usp_Tour_SearchPackageResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
