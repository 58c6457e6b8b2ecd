/*
 * Adds no members; its whole shape is defined by the base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class Usp_GenerateNextLOPNO_Result : Usp_GenerateNextLOPNOResult
{
}
