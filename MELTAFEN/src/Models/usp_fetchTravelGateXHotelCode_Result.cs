/*
 * Adds a HotelCode string auto-property to the inherited base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_fetchTravelGateXHotelCode_Result : usp_fetchTravelGateXHotelCodeResult
{
    public string HotelCode { get; set; }
}
