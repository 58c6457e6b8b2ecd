/*
 * Defines a visitor-analysis row as private fields behind DataMember-tagged properties, and ends
 * with an empty usage-history row type. Each getter returns its field, and each setter stores a
 * value only when it differs from the current one. No property validates, trims or converts input,
 * so nulls, empty strings and out-of-range dates pass straight through. A row starts from the
 * parameterless constructor with every reference and nullable field null and the int fields 0,
 * then is filled one property at a time in any order.
 */
#pragma warning disable 1591
#pragma warning disable 0169
using System;
using System.Linq.Expressions;
using System.Text.Json;
using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
	public class sp_VisitorAnalysis_Result : sp_VisitorAnalysisResult
	{

		/// <summary>
		/// Non-nullable int, so an unset brand reads as 0 rather than as missing.
		/// </summary>
		private int _BrandId;

		private string _SessionId;

		/// <summary>
		/// Nullable ids keep "none" apart from 0; setting null over a stored 12 stores null,
		/// because the lifted != sees the two as different.
		/// </summary>
		private System.Nullable<int> _CorporateId;

		private System.Nullable<int> _SubAgencyId;

		private int _SearchId;

		private string _BookingType;

		/// <summary>
		/// Nullable DateTime equality compares ticks only, so the same clock value with a different
		/// DateTimeKind counts as unchanged, and the setter keeps the old Kind.
		/// </summary>
		private System.Nullable<System.DateTime> _CreatedDateTime;

		private System.Nullable<System.DateTime> _SearchDate;

		private string _SearchFrom;

		private string _Device;

		private string _Browser;

		private string _Location;

		private string _IPAddress;

		private string _Customer;

		private string _Type;

		private string _Journey;

		private System.Nullable<System.DateTime> _DepartureDate;

		private System.Nullable<System.DateTime> _ReturnDate;

		private string _BookingStatus;

		private string _PaxEmail;

		private string _PaxName;

		private string _PaxPhone;

		private string _PaymentRreferenceNo;

		private string _Airline;

		private string _ClassName;

		private string _PaymentGatewayName;

		private string _Supplier;

		/// <summary>
		/// Sets nothing; all state comes from later property assignments.
		/// </summary>
		public sp_VisitorAnalysis_Result()
		{
		}

		/// <summary>
		/// DataMemberAttribute with default settings uses the property name as the serialized
		/// member name.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int BrandId
		{
			get
			{
				return this._BrandId;
			}
			set
			{
				// Skipping an equal write changes nothing observable, since the setter has no
				// other effect; every property below follows the same pattern.
				if ((this._BrandId != value))
				{
					this._BrandId = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string SessionId
		{
			get
			{
				return this._SessionId;
			}
			set
			{
				// String != compares contents with case sensitivity, so "abc" replaces "ABC" while
				// an equal copy of the current text is skipped.
				if ((this._SessionId != value))
				{
					this._SessionId = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> CorporateId
		{
			get
			{
				return this._CorporateId;
			}
			set
			{
				if ((this._CorporateId != value))
				{
					this._CorporateId = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<int> SubAgencyId
		{
			get
			{
				return this._SubAgencyId;
			}
			set
			{
				if ((this._SubAgencyId != value))
				{
					this._SubAgencyId = value;
				}
			}
		}

		/// <summary>
		/// A non-nullable int like BrandId, so a row that never had it assigned shows 0.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int SearchId
		{
			get
			{
				return this._SearchId;
			}
			set
			{
				if ((this._SearchId != value))
				{
					this._SearchId = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string BookingType
		{
			get
			{
				return this._BookingType;
			}
			set
			{
				if ((this._BookingType != value))
				{
					this._BookingType = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> CreatedDateTime
		{
			get
			{
				return this._CreatedDateTime;
			}
			set
			{
				if ((this._CreatedDateTime != value))
				{
					this._CreatedDateTime = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> SearchDate
		{
			get
			{
				return this._SearchDate;
			}
			set
			{
				if ((this._SearchDate != value))
				{
					this._SearchDate = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string SearchFrom
		{
			get
			{
				return this._SearchFrom;
			}
			set
			{
				if ((this._SearchFrom != value))
				{
					this._SearchFrom = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Device
		{
			get
			{
				return this._Device;
			}
			set
			{
				if ((this._Device != value))
				{
					this._Device = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Browser
		{
			get
			{
				return this._Browser;
			}
			set
			{
				if ((this._Browser != value))
				{
					this._Browser = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this._Location = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this._IPAddress = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Customer
		{
			get
			{
				return this._Customer;
			}
			set
			{
				if ((this._Customer != value))
				{
					this._Customer = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Journey
		{
			get
			{
				return this._Journey;
			}
			set
			{
				if ((this._Journey != value))
				{
					this._Journey = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> DepartureDate
		{
			get
			{
				return this._DepartureDate;
			}
			set
			{
				// Nothing ties DepartureDate to ReturnDate: a return earlier than the departure,
				// or a return with no departure, is stored as given.
				if ((this._DepartureDate != value))
				{
					this._DepartureDate = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> ReturnDate
		{
			get
			{
				return this._ReturnDate;
			}
			set
			{
				if ((this._ReturnDate != value))
				{
					this._ReturnDate = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string BookingStatus
		{
			get
			{
				return this._BookingStatus;
			}
			set
			{
				if ((this._BookingStatus != value))
				{
					this._BookingStatus = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaxEmail
		{
			get
			{
				return this._PaxEmail;
			}
			set
			{
				if ((this._PaxEmail != value))
				{
					this._PaxEmail = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaxName
		{
			get
			{
				return this._PaxName;
			}
			set
			{
				if ((this._PaxName != value))
				{
					this._PaxName = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaxPhone
		{
			get
			{
				return this._PaxPhone;
			}
			set
			{
				if ((this._PaxPhone != value))
				{
					this._PaxPhone = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentRreferenceNo
		{
			get
			{
				return this._PaymentRreferenceNo;
			}
			set
			{
				if ((this._PaymentRreferenceNo != value))
				{
					this._PaymentRreferenceNo = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Airline
		{
			get
			{
				return this._Airline;
			}
			set
			{
				if ((this._Airline != value))
				{
					this._Airline = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ClassName
		{
			get
			{
				return this._ClassName;
			}
			set
			{
				if ((this._ClassName != value))
				{
					this._ClassName = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PaymentGatewayName
		{
			get
			{
				return this._PaymentGatewayName;
			}
			set
			{
				if ((this._PaymentGatewayName != value))
				{
					this._PaymentGatewayName = value;
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Supplier
		{
			get
			{
				return this._Supplier;
			}
			set
			{
				if ((this._Supplier != value))
				{
					this._Supplier = value;
				}
			}
		}
	}

	/// <summary>
	/// Second type in this file: an empty subclass that takes every member from its base.
	/// </summary>
	public class sp_WS_Usage_History_Result : sp_WS_Usage_HistoryResult
	{
	}
}
#pragma warning restore 1591
