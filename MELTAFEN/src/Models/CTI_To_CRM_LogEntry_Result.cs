/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class CTI_To_CRM_LogEntry_Result : CTI_To_CRM_LogEntryResult
    {
    }
}
