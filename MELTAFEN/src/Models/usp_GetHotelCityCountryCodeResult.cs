/*
 * Wraps a single Result string, which is null until something assigns it.
 */
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class usp_GetHotelCityCountryCodeResult
    {
        public string Result { get; set; }
    }
}
