/*
 * Holds required HotelCode and ImgUrl strings, both null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchTBOV2HotelDetailsResult
{
    public string HotelCode { get; set; } = null!;

    public string ImgUrl { get; set; } = null!;
}
