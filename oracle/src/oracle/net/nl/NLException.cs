/*
 * Exception carrying a short error number and a 200-slot message table indexed by that number.
 * Only the short constructor fills the table and sets errno; the other constructors allocate an
 * empty table and leave errno 0. getNLErrorMsg picks a category from the number range and formats
 * code, category and message into one string.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace oracle.net.nl
{
	[Serializable]
	[SourceFile(null)]
	public class NLException : Throwable
	{
		private const int MAXMESSAGES = 200;

		private string[] msgs;

		private short errno;

		public const short Success = 0;

		public const short InvalidContinuationCharacter = 1;

		public const short ReservedCode2 = 2;

		public const short ReservedCode3 = 3;

		public const short ReservedCode4 = 4;

		public const short NlnvFormatError = 100;

		public const short NullAtomRightHandSide = 101;

		public const short ReservedCode102 = 102;

		public const short ReservedCode103 = 103;

		public const short ReservedCode104 = 104;

		public const short NlnvRangeEnd = 199;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NLException(short s)
		{
			int i = s;
			// The table must exist before initMessages writes into it, and swapping these two
			// calls would throw.
			msgs = new string[MAXMESSAGES];
			initMessages();
			errno = (short) i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initMessages()
		{
			// Only slots 0 to 4 and 100 to 104 get text; every other slot stays null.
			msgs[0] = "";
			msgs[1] = "Invalid continuation character after Comment";
			msgs[2] = "";
			msgs[3] = "";
			msgs[4] = "";
			msgs[100] = "NLNV String Format Error";
			msgs[101] = "Null RHS for Atom";
			msgs[102] = "";
			msgs[103] = "";
			msgs[104] = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NLException()
		{
			// errno stays 0 here, so getNLErrorMsg reports code 0 as "NL:Internal".
			msgs = new string[MAXMESSAGES];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NLException(string str) : base(str)
		{
			msgs = new string[MAXMESSAGES];
		}

		public virtual short getNLErrno()
		{
			return errno;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getNLErrorMsg()
		{
			int index = errno;
			string msgTypeMessage =  "";
			// Codes above 198 are clamped to the last slot, 199, which holds no text and gets no
			// category; for example, errno 250 gives "Error: 250 -- -" plus slot 199.
			if (errno > msgs.Length - 2)
			{
				index = msgs.Length - 1;
			}
			// 0 to 99 is "NL:Internal" and 100 to 198 is "NLNV"; errno 101 gives "Error: 101 --
			// NLNV-Null RHS for Atom".
			if (index < 100)
			{
				msgTypeMessage = "NL:Internal";
			}
			else if (index < 199)
			{
				msgTypeMessage = "NLNV";
			}

			string result = new StringBuffer("Error: ").append(errno).append(" -- ").append(msgTypeMessage).append("-").append(msgs[index])
				.toString();
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void printNLErrorMsg()
		{
			// Prints the table size (200), then every slot, including the unset ones.
			java.lang.System.@out.println(new StringBuffer("Messages ").append(msgs.Length).toString());
			for (int index = 0; index < msgs.Length; index++)
			{
				java.lang.System.@out.println(new StringBuffer("Message ").append(index).append(": ").append(msgs[index]).toString());
			}
		}

		[HideFromJava]
		protected NLException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
		}
	}
}
