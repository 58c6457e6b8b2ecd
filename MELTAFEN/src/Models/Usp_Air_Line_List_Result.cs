/*
 * Empty subclass: all of its members come from the base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class Usp_Air_Line_List_Result : Usp_Air_Line_ListResult
    {
    }
}
