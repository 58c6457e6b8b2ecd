/*
 * Empty subclass whose instances behave exactly like those of its base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class Usp_GenerateNextMasterPNRNo_Result : Usp_GenerateNextMasterPNRNoResult
{
}
