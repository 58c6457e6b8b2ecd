/*
 * Declares an empty class with no members, so instances carry no data.
 */
namespace MELTAFEN.Models
{
    public class Usp_GetVisaDocumentReportResult
    {
    }
}
