/*
 * Holds eleven trip-history values, each in a private field behind a [DataMember] property whose
 * setter assigns only when the new value differs from the stored one. Nothing else happens on set:
 * there is no event, no base call and no validation. Strings compare by content, the other types
 * with ==, and the nullable ones also compare presence, so null and a default value count as
 * different.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class usp_B2CTripHistory_Result : usp_B2CTripHistoryResult
{
    /// <summary>
    /// Reads 0 on a new instance, unlike the nullable fields below, which start as null.
    /// </summary>
    private long _masterPNRNo;

    private string _bookingType;

    private string _pNRNo;

    private string _pax_Detail;

    /// <summary>
    /// Non-nullable, so TransNo reads 0 until it is assigned.
    /// </summary>
    private int _transNo;

    private DateTime? _issueDate;

    private DateTime? _travelDate;

    private string _documentNumber;

    private int? _userId;

    private string _ticketType;

    private bool? _displayinDSR;

    [DataMember]
    public long MasterPNRNo
    {
        get
        {
            return _masterPNRNo;
        }
        set
        {
            if (_masterPNRNo != value)
            {
                _masterPNRNo = value;
            }
        }
    }

    [DataMember]
    public string BookingType
    {
        get
        {
            return _bookingType;
        }
        set
        {
            // String != compares contents ordinally, so assigning an equal but separate string
            // keeps the earlier instance.
            if (_bookingType != value)
            {
                _bookingType = value;
            }
        }
    }

    [DataMember]
    public string PNRNo
    {
        get
        {
            return _pNRNo;
        }
        set
        {
            if (_pNRNo != value)
            {
                _pNRNo = value;
            }
        }
    }

    [DataMember]
    public string Pax_Detail
    {
        get
        {
            return _pax_Detail;
        }
        set
        {
            if (_pax_Detail != value)
            {
                _pax_Detail = value;
            }
        }
    }

    [DataMember]
    public int TransNo
    {
        get
        {
            return _transNo;
        }
        set
        {
            if (_transNo != value)
            {
                _transNo = value;
            }
        }
    }

    [DataMember]
    public DateTime? IssueDate
    {
        get
        {
            return _issueDate;
        }
        set
        {
            DateTime? issueDate = _issueDate;
            DateTime? dateTime = value;
            // Assigns when exactly one side has a value, or both have values that differ. Example:
            // stored null and new date give HasValue false vs true, so it assigns, while two nulls
            // skip. DateTime != compares ticks only, so a value that differs only in Kind counts
            // as equal and the old Kind stays.
            if (issueDate.HasValue != dateTime.HasValue || (issueDate.HasValue && issueDate.GetValueOrDefault() != dateTime.GetValueOrDefault()))
            {
                _issueDate = value;
            }
        }
    }

    [DataMember]
    public DateTime? TravelDate
    {
        get
        {
            return _travelDate;
        }
        set
        {
            DateTime? travelDate = _travelDate;
            DateTime? dateTime = value;
            // Same presence-then-value test as IssueDate, with the same Kind behaviour.
            if (travelDate.HasValue != dateTime.HasValue || (travelDate.HasValue && travelDate.GetValueOrDefault() != dateTime.GetValueOrDefault()))
            {
                _travelDate = value;
            }
        }
    }

    [DataMember]
    public string DocumentNumber
    {
        get
        {
            return _documentNumber;
        }
        set
        {
            if (_documentNumber != value)
            {
                _documentNumber = value;
            }
        }
    }

    [DataMember]
    public int? UserId
    {
        get
        {
            return _userId;
        }
        set
        {
            int? userId = _userId;
            int? newValue = value;
            // Assigns unless both the defaults and the HasValue flags match. Example: stored null,
            // new 0 gives defaults 0 == 0 but HasValue false vs true, so 0 is stored.
            if (!(userId.GetValueOrDefault() == newValue.GetValueOrDefault() && userId.HasValue == newValue.HasValue))
            {
                _userId = value;
            }
        }
    }

    [DataMember]
    public string TicketType
    {
        get
        {
            return _ticketType;
        }
        set
        {
            if (_ticketType != value)
            {
                _ticketType = value;
            }
        }
    }

    [DataMember]
    public bool? DisplayinDSR
    {
        get
        {
            return _displayinDSR;
        }
        set
        {
            bool? displayinDSR = _displayinDSR;
            bool? newValue = value;
            // Example: stored null, new false: both defaults are false, but HasValue differs, so
            // false replaces null.
            if (!(displayinDSR.GetValueOrDefault() == newValue.GetValueOrDefault() && displayinDSR.HasValue == newValue.HasValue))
            {
                _displayinDSR = value;
            }
        }
    }
}
