/*
 * Adds nothing to its base type; all members are inherited unchanged.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class Usp_Air_SearchLocation_Result : Usp_Air_SearchLocationResult
    {
    }
}
