/*
 * Declares a type with an empty body over its base type, adding no fields or methods.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_GetFailTransaction_Result : global::MELTAFEN.Models.Usp_GetFailTransactionResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
