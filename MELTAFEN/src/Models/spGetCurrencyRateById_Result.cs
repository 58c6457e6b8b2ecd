/*
 * Empty subclass: all of its members come from the base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spGetCurrencyRateById_Result : spGetCurrencyRateByIdResult
    {
    }
}
