/*
 * Extends its base with one settable HotelCode string that is null by default.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class usp_fetchRestelHotelCode_Result : usp_fetchRestelHotelCodeResult
{
    public string HotelCode { get; set; }
}
