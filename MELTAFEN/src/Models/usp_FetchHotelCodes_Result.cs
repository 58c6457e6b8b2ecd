/*
 * Carries two string hotel codes, DOTW_HotelCode and GTA_HotelCode, which are independent and null
 * until set. Each setter assigns only when the content changes.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_FetchHotelCodes_Result : usp_FetchHotelCodesResult
{
    private string _dOTW_HotelCode;

    private string _gTA_HotelCode;

    [DataMember]
    public string DOTW_HotelCode
    {
        get
        {
            return _dOTW_HotelCode;
        }
        set
        {
            // Ordinal content comparison, so codes that differ only in letter case count as
            // different and are stored.
            if (_dOTW_HotelCode != value)
            {
                _dOTW_HotelCode = value;
            }
        }
    }

    [DataMember]
    public string GTA_HotelCode
    {
        get
        {
            return _gTA_HotelCode;
        }
        set
        {
            if (_gTA_HotelCode != value)
            {
                _gTA_HotelCode = value;
            }
        }
    }
}
