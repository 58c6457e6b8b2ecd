/*
 * Adds no members; all state and behaviour come from its base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class USP_FatchQutationMasterGridData_Result : USP_FatchQutationMasterGridDataResult
{
}
