/*
 * Adds Hotel_Code, a plain string auto-property, to the base members.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_fetchHotelBedsHotelCode_Result : usp_fetchHotelBedsHotelCodeResult
{
    public string Hotel_Code { get; set; }
}
