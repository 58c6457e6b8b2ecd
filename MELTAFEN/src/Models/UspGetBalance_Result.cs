/*
 * Empty body: all state and behaviour come from its base type.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class UspGetBalance_Result : global::MELTAFEN.Models.UspGetBalanceResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
