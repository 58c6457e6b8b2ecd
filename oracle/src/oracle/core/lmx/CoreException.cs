/*
 * Defines an exception that carries a one-byte error code drawn from the constants 1 to 14, with a
 * static table that turns each code into fixed text. The instance getMessage returns the
 * constructor's message while the code is 0; otherwise it returns the table text for the code. The
 * code can be set at construction or changed later through setErrorCode, and the next message
 * lookup reflects the change.
 */
using System;
using System.Runtime.CompilerServices;
namespace oracle.core.lmx
{
	[Serializable]
	public class CoreException : java.lang.Exception
	{
		public const byte UNIMPLEMENTED = 1;

		public const byte UNDERFLOW = 2;

		public const byte OVERFLOW = 3;

		public const byte INVALIDORLN = 4;

		public const byte BADFORMATORLN = 5;

		public const byte INVALIDORLD = 6;

		public const byte BADFORMATORLD = 7;

		public const byte BADYEAR = 8;

		public const byte BADDAYYEAR = 9;

		public const byte BADJULIANDATE = 10;

		public const byte INVALIDINPUTN = 11;

		public const byte NLSNOTSUPPORTED = 12;

		public const byte INVALIDINPUT = 13;

		public const byte CONVERSIONERROR = 14;

		/// <summary>
		/// Indexed directly by code, so entry i belongs to constant i; a new code needs both a
		/// table entry and a raised upper bound in getMessage(byte).
		/// </summary>
		private static readonly string[] _errmsgs;

		private byte ecode;

		/// <summary>
		/// Codes outside 1 to 14 get a fixed text; entry 0 of the table is never returned here.
		/// </summary>
		public static string getMessage(byte code)
		{
			// A C# byte is unsigned, so the lower check rejects only 0; for example, 200 fails the
			// upper check instead.
			int index = code;
			if (index < 1 || index > 14)
			{
				return "Unknown exception";
			}
			return _errmsgs[index];
		}

		static CoreException()
		{
			// Fifteen slots cover indices 0 to 14, matching the highest constant, CONVERSIONERROR.
			_errmsgs = new string[15]
			{
				"Unknown Exception",
				"Unimplemented method called",
				"Underflow Exception",
				"Overflow Exception",
				"Invalid Oracle Number",
				"Bad Oracle Number format",
				"Invalid Oracle Date",
				"Bad Oracle Date format",
				"Year Not in Range",
				"Day of Year Not in Range",
				"Julian Date Not in Range",
				"Invalid Input Number",
				"NLS Not Supported",
				"Invalid Input",
				"Conversion Error"
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CoreException()
		{
		}

		/// <summary>
		/// No message reaches the base here, so a nonzero code is the only source of text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CoreException(byte code)
		{
			this.ecode = code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CoreException(string message)
			: base(message)
		{
		}

		public virtual byte getErrorCode()
		{
			return ecode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getMessage()
		{
			// Code 0 means none was set, so the message given at construction is used; setting a
			// code later overrides that message.
			if (ecode == 0)
			{
				return base.getMessage();
			}
			return getMessage(ecode);
		}

		public virtual void setErrorCode(byte code)
		{
			ecode = code;
		}

		protected CoreException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
