/*
 * Declares an empty body over its base type, adding no state.
 */
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_Summary_Report_Result : global::MELTAFEN.Models.Usp_Summary_ReportResult
    {
        #region Extensibility Method Definitions
        #endregion

    }
}
