/*
 * Declares no members of its own; everything is inherited from its base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spUserCorporateExport_Result : spUserCorporateExportResult
    {
    }
}
