/*
 * Holds one booking summary: ids, user and contact strings, booking date and type, passenger
 * count, payment type and five money amounts. Each value sits in a private field behind a
 * DataMember property, and each setter stores a new value only when it compares unequal. No member
 * computes or checks another, so the class carries values exactly as assigned.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System;
namespace MELTAFEN.Models
{

public class Usp_GetBookingDetails_Result : Usp_GetBookingDetailsResult 
{
	
	private Int32 _bookingId;
	
	/// <summary>
	/// Userid is nullable, unlike BookingId, so a booking can carry no user id.
	/// </summary>
	private Nullable<Int32> _userid;
	
	private string _displayName;
	
	/// <summary>
	/// BookDate is not nullable and reads as DateTime.MinValue until set.
	/// </summary>
	private System.DateTime _bookDate;
	
	private string _bookingType;
	
	/// <summary>
	/// PaxCount is Int16, so counts above 32767 must be converted before assignment.
	/// </summary>
	private Int16 _paxCount;
	
	private string _emailAddress;
	
	private string _mainPersonName;
	
	private string _paymentType;
	
	/// <summary>
	/// The five amounts are independent decimals: nothing derives NetAmount or Remaining from
	/// TotalAmount, ServiceFee or Paid, so a caller must set each one.
	/// </summary>
	private decimal _totalAmount;
	
	private decimal _serviceFee;
	
	private decimal _netAmount;
	
	private decimal _paid;
	
	private decimal _remaining;

[DataMember]
	public Int32 BookingId
	{
		get
		{
			return _bookingId;
		}
		set
		{
			if (_bookingId != value)
			{
				_bookingId = value;
			}
		}
	}

[DataMember]
	public Nullable<Int32> Userid
	{
		get
		{
			return _userid;
		}
		set
		{
			if (_userid != value)
			{
				_userid = value;
			}
		}
	}

[DataMember]
	public string DisplayName
	{
		get
		{
			return _displayName;
		}
		set
		{
			if (_displayName != value)
			{
				_displayName = value;
			}
		}
	}

[DataMember]
	public System.DateTime BookDate
	{
		get
		{
			return _bookDate;
		}
		set
		{
			if (_bookDate != value)
			{
				_bookDate = value;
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
	public Int16 PaxCount
	{
		get
		{
			return _paxCount;
		}
		set
		{
			if (_paxCount != value)
			{
				_paxCount = value;
			}
		}
	}

[DataMember]
	public string EmailAddress
	{
		get
		{
			return _emailAddress;
		}
		set
		{
			if (_emailAddress != value)
			{
				_emailAddress = value;
			}
		}
	}

[DataMember]
	public string MainPersonName
	{
		get
		{
			return _mainPersonName;
		}
		set
		{
			if (_mainPersonName != value)
			{
				_mainPersonName = value;
			}
		}
	}

[DataMember]
	public string PaymentType
	{
		get
		{
			return _paymentType;
		}
		set
		{
			if (_paymentType != value)
			{
				_paymentType = value;
			}
		}
	}

[DataMember]
	public decimal TotalAmount
	{
		get
		{
			return _totalAmount;
		}
		set
		{
			if (_totalAmount != value)
			{
				_totalAmount = value;
			}
		}
	}

[DataMember]
	public decimal ServiceFee
	{
		get
		{
			return _serviceFee;
		}
		set
		{
			if (_serviceFee != value)
			{
				_serviceFee = value;
			}
		}
	}

[DataMember]
	public decimal NetAmount
	{
		get
		{
			return _netAmount;
		}
		set
		{
			if (_netAmount != value)
			{
				_netAmount = value;
			}
		}
	}

[DataMember]
	public decimal Paid
	{
		get
		{
			return _paid;
		}
		set
		{
			if (_paid != value)
			{
				_paid = value;
			}
		}
	}

[DataMember]
	public decimal Remaining
	{
		get
		{
			return _remaining;
		}
		set
		{
			// Decimal comparison ignores scale: assigning 10.50 over a stored 10.5 compares equal,
			// and the stored 10.5 keeps its scale.
			if (_remaining != value)
			{
				_remaining = value;
			}
		}
	}
}
}
