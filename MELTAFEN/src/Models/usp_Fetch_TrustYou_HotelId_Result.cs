/*
 * Holds four strings, HotelCode, CityCode, Supplier and TrustYouId, each in a private field behind
 * a [DataMember] property. Setters assign only when the new string differs in content and do
 * nothing else. No member checks one value against another, so any of them may be null on its own.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_Fetch_TrustYou_HotelId_Result : usp_Fetch_TrustYou_HotelIdResult
{
    private string _hotelCode;

    private string _cityCode;

    private string _supplier;

    private string _trustYouId;

    [DataMember]
    public string HotelCode
    {
        get
        {
            return _hotelCode;
        }
        set
        {
            if (_hotelCode != value)
            {
                _hotelCode = value;
            }
        }
    }

    [DataMember]
    public string CityCode
    {
        get
        {
            return _cityCode;
        }
        set
        {
            if (_cityCode != value)
            {
                _cityCode = value;
            }
        }
    }

    [DataMember]
    public string Supplier
    {
        get
        {
            return _supplier;
        }
        set
        {
            if (_supplier != value)
            {
                _supplier = value;
            }
        }
    }

    [DataMember]
    public string TrustYouId
    {
        get
        {
            return _trustYouId;
        }
        set
        {
            // TrustYouId is text, not a number, so no parsing or range check happens here.
            if (_trustYouId != value)
            {
                _trustYouId = value;
            }
        }
    }
}
