/*
 * Derives from its base type without adding members, so it carries only inherited data.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class USP_GetPendingPaymentTransaction_Result : global::MELTAFEN.Models.USP_GetPendingPaymentTransactionResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
