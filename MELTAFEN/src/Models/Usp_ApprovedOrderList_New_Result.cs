/*
 * Holds one row of the approved order list as typed values, most of them nullable, each behind its
 * own property marked with DataMember. Every getter returns its private backing field, and every
 * setter compares the incoming value with that field before writing, using a test that suits the
 * type: content comparison for strings, value plus HasValue for nullable numbers, HasValue then
 * ticks for nullable DateTimes, and plain != for the one int. No property reads or writes another
 * property's field, so they can be assigned in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

/// <summary>
/// Result row of the approved order list. Every setter writes its backing field only when the new
/// value differs and does nothing else, so assigning an equal value is a no-op rather than a
/// change.
/// </summary>
public class Usp_ApprovedOrderList_New_Result : Usp_ApprovedOrderList_NewResult
{
    /// <summary>
    /// Every backing field starts at its type default: null for the strings and nullable fields,
    /// and 0 for _isMyTrip. The getters return these defaults until the first assignment.
    /// </summary>
    private string _prefixOrderNo;

    private long? _orderNo;

    private string _corporate;

    private int? _transNo;

    private string _tRPrefix;

    private DateTime? _approvedDate;

    private int? _handlingConSultand;

    private string _bookingType;

    private DateTime? _bookDate;

    private string _journeyName;

    private string _ordered_By;

    private string _approved_By;

    private string _status;

    private DateTime? _travelDate;

    private string _booking_Detail;

    private string _pax_Detail;

    private string _pNRNo;

    private string _lPO_Number;

    private decimal? _total;

    private int? _corporateId;

    private int? _userId;

    private int? _travellerid;

    private int? _approveuserid;

    private string _documentNumber;

    private int? _reportingTouserid;

    private long? _masterPNRNo;

    private int? _branchId;

    private string _nextApprovalId;

    private string _tripReason;

    private int _isMyTrip;

    [DataMember]
    public string PrefixOrderNo
    {
        get
        {
            return _prefixOrderNo;
        }
        set
        {
            // String != is ordinal and case-sensitive: "abc" over "ABC" writes, and null and ""
            // count as different values.
            if (_prefixOrderNo != value)
            {
                _prefixOrderNo = value;
            }
        }
    }

    [DataMember]
    public long? OrderNo
    {
        get
        {
            return _orderNo;
        }
        set
        {
            // The stored value is read once into a local, and both the value test and the HasValue
            // test below run against that copy and the incoming value.
            long? orderNo = _orderNo;
            long? newValue = value;
            // The HasValue test keeps null and 0 apart. GetValueOrDefault gives 0 for both, so
            // without it, setting 0 over null or null over 0 would be skipped.
            if (!(orderNo.GetValueOrDefault() == newValue.GetValueOrDefault() && orderNo.HasValue == newValue.HasValue))
            {
                _orderNo = value;
            }
        }
    }

    [DataMember]
    public string Corporate
    {
        get
        {
            return _corporate;
        }
        set
        {
            // String != compares content, not references. Assigning a different string instance
            // with the same characters skips the write, so the field keeps pointing at the earlier
            // instance.
            if (_corporate != value)
            {
                _corporate = value;
            }
        }
    }

    [DataMember]
    public int? TransNo
    {
        get
        {
            return _transNo;
        }
        set
        {
            int? transNo = _transNo;
            int? newValue = value;
            // Stored 5, set 5: both sides give 5 and both have a value, so the inner test is true,
            // the negation is false and nothing is written. Stored 5, set null: the values are 5
            // and 0 and differ, so null is written.
            if (!(transNo.GetValueOrDefault() == newValue.GetValueOrDefault() && transNo.HasValue == newValue.HasValue))
            {
                _transNo = value;
            }
        }
    }

    [DataMember]
    public string TRPrefix
    {
        get
        {
            return _tRPrefix;
        }
        set
        {
            if (_tRPrefix != value)
            {
                _tRPrefix = value;
            }
        }
    }

    [DataMember]
    public DateTime? ApprovedDate
    {
        get
        {
            return _approvedDate;
        }
        set
        {
            DateTime? approvedDate = _approvedDate;
            DateTime? dateTime = value;
            // DateTime equality compares ticks only and ignores Kind, so a UTC value with the same
            // ticks as the stored local one counts as equal and the stored Kind stays. Null over
            // null skips the write, and null against a value always writes.
            if (approvedDate.HasValue != dateTime.HasValue || (approvedDate.HasValue && approvedDate.GetValueOrDefault() != dateTime.GetValueOrDefault()))
            {
                _approvedDate = value;
            }
        }
    }

    [DataMember]
    public int? HandlingConSultand
    {
        get
        {
            return _handlingConSultand;
        }
        set
        {
            int? handlingConSultand = _handlingConSultand;
            int? newValue = value;
            // Stored 0, set 0: the values match and both sides have a value, so the write is
            // skipped. The HasValue half only decides the outcome when one side is null and the
            // other is 0.
            if (!(handlingConSultand.GetValueOrDefault() == newValue.GetValueOrDefault() && handlingConSultand.HasValue == newValue.HasValue))
            {
                _handlingConSultand = value;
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
            if (_bookingType != value)
            {
                _bookingType = value;
            }
        }
    }

    [DataMember]
    public DateTime? BookDate
    {
        get
        {
            return _bookDate;
        }
        set
        {
            DateTime? bookDate = _bookDate;
            DateTime? dateTime = value;
            // With both sides null, the first clause is false and the second stops at HasValue, so
            // the write is skipped without comparing ticks. When exactly one side is null, the
            // first clause is true and the ticks are never read.
            if (bookDate.HasValue != dateTime.HasValue || (bookDate.HasValue && bookDate.GetValueOrDefault() != dateTime.GetValueOrDefault()))
            {
                _bookDate = value;
            }
        }
    }

    /// <summary>
    /// No Name is given, so DataMember uses the property name with its lower-case first letter as
    /// the member name. Renaming it changes the serialized name.
    /// </summary>
    [DataMember]
    public string journeyName
    {
        get
        {
            return _journeyName;
        }
        set
        {
            if (_journeyName != value)
            {
                _journeyName = value;
            }
        }
    }

    [DataMember]
    public string Ordered_By
    {
        get
        {
            return _ordered_By;
        }
        set
        {
            if (_ordered_By != value)
            {
                _ordered_By = value;
            }
        }
    }

    [DataMember]
    public string Approved_By
    {
        get
        {
            return _approved_By;
        }
        set
        {
            if (_approved_By != value)
            {
                _approved_By = value;
            }
        }
    }

    [DataMember]
    public string Status
    {
        get
        {
            return _status;
        }
        set
        {
            if (_status != value)
            {
                _status = value;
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
            // Stored and new values with the same tick count skip the write, even if their Kind
            // differs. A difference of one tick is enough to write.
            if (travelDate.HasValue != dateTime.HasValue || (travelDate.HasValue && travelDate.GetValueOrDefault() != dateTime.GetValueOrDefault()))
            {
                _travelDate = value;
            }
        }
    }

    [DataMember]
    public string Booking_Detail
    {
        get
        {
            return _booking_Detail;
        }
        set
        {
            if (_booking_Detail != value)
            {
                _booking_Detail = value;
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
    public string LPO_Number
    {
        get
        {
            return _lPO_Number;
        }
        set
        {
            if (_lPO_Number != value)
            {
                _lPO_Number = value;
            }
        }
    }

    [DataMember]
    public decimal? Total
    {
        get
        {
            return _total;
        }
        set
        {
            decimal? total = _total;
            decimal? newValue = value;
            // Decimal equality ignores scale: 1.0m == 1.00m. Setting 1.00 over a stored 1.0 is
            // therefore skipped, and the value keeps one decimal place when it is formatted or
            // serialized.
            if (!(total.GetValueOrDefault() == newValue.GetValueOrDefault() && total.HasValue == newValue.HasValue))
            {
                // On a write the incoming decimal is stored as given, scale included. Setting 2.50
                // over null keeps both decimal places. A later 2.5 leaves the field at 2.50,
                // because the two values compare equal.
                _total = value;
            }
        }
    }

    [DataMember]
    public int? CorporateId
    {
        get
        {
            return _corporateId;
        }
        set
        {
            int? corporateId = _corporateId;
            int? newValue = value;
            // Same test as the other int? ids. Stored null, set 7: the values are 0 and 7 and
            // differ, so 7 is written. Setting 7 again then matches on both value and HasValue,
            // and the write is skipped.
            if (!(corporateId.GetValueOrDefault() == newValue.GetValueOrDefault() && corporateId.HasValue == newValue.HasValue))
            {
                _corporateId = value;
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
            if (!(userId.GetValueOrDefault() == newValue.GetValueOrDefault() && userId.HasValue == newValue.HasValue))
            {
                _userId = value;
            }
        }
    }

    [DataMember]
    public int? Travellerid
    {
        get
        {
            return _travellerid;
        }
        set
        {
            int? travellerid = _travellerid;
            int? newValue = value;
            if (!(travellerid.GetValueOrDefault() == newValue.GetValueOrDefault() && travellerid.HasValue == newValue.HasValue))
            {
                _travellerid = value;
            }
        }
    }

    [DataMember]
    public int? Approveuserid
    {
        get
        {
            return _approveuserid;
        }
        set
        {
            int? approveuserid = _approveuserid;
            int? newValue = value;
            if (!(approveuserid.GetValueOrDefault() == newValue.GetValueOrDefault() && approveuserid.HasValue == newValue.HasValue))
            {
                _approveuserid = value;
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
            // The value is stored exactly as given. There is no trimming or case folding, so "ab1"
            // and "AB1" count as different document numbers, and the second assignment replaces
            // the first.
            if (_documentNumber != value)
            {
                _documentNumber = value;
            }
        }
    }

    [DataMember]
    public int? ReportingTouserid
    {
        get
        {
            return _reportingTouserid;
        }
        set
        {
            int? reportingTouserid = _reportingTouserid;
            int? newValue = value;
            if (!(reportingTouserid.GetValueOrDefault() == newValue.GetValueOrDefault() && reportingTouserid.HasValue == newValue.HasValue))
            {
                _reportingTouserid = value;
            }
        }
    }

    [DataMember]
    public long? MasterPNRNo
    {
        get
        {
            return _masterPNRNo;
        }
        set
        {
            long? masterPNRNo = _masterPNRNo;
            long? newValue = value;
            // Compared as long, so values beyond the int range work the same way. Stored
            // 5000000000, set 5000000000 skips the write, and set 5000000001 writes.
            if (!(masterPNRNo.GetValueOrDefault() == newValue.GetValueOrDefault() && masterPNRNo.HasValue == newValue.HasValue))
            {
                _masterPNRNo = value;
            }
        }
    }

    [DataMember]
    public int? BranchId
    {
        get
        {
            return _branchId;
        }
        set
        {
            int? branchId = _branchId;
            int? newValue = value;
            // Stored null, set null: both sides give 0 with no value, so the write is skipped.
            // Stored 3, set null: the values are 3 and 0, so null is written and the getter
            // returns null from then on.
            if (!(branchId.GetValueOrDefault() == newValue.GetValueOrDefault() && branchId.HasValue == newValue.HasValue))
            {
                _branchId = value;
            }
        }
    }

    /// <summary>
    /// Held as a string, unlike the int ids above, so it compares as text: "07" and "7" are
    /// different values and both writes happen.
    /// </summary>
    [DataMember]
    public string NextApprovalId
    {
        get
        {
            return _nextApprovalId;
        }
        set
        {
            if (_nextApprovalId != value)
            {
                _nextApprovalId = value;
            }
        }
    }

    [DataMember]
    public string TripReason
    {
        get
        {
            return _tripReason;
        }
        set
        {
            // A value that differs only by trailing spaces, such as "Meeting " over "Meeting",
            // counts as different and is written, since the comparison makes no allowance for
            // whitespace.
            if (_tripReason != value)
            {
                _tripReason = value;
            }
        }
    }

    /// <summary>
    /// Plain int, unlike the nullable numeric columns. It reads 0 until set and cannot hold "no
    /// value".
    /// </summary>
    [DataMember]
    public int IsMyTrip
    {
        get
        {
            return _isMyTrip;
        }
        set
        {
            // On a new instance, assigning 0 is skipped because the field already reads 0. The
            // getter gives 0 either way. Any other value, including a negative one, is written
            // when it differs from the stored int.
            if (_isMyTrip != value)
            {
                _isMyTrip = value;
            }
        }
    }
}
