/*
 * Wraps bytes encoded in a character set and converts them into Java values. Every constructor
 * that takes a value ends in setValue, which records the character set and its Oracle id and hands
 * the bytes to the base Datum storage through setShareBytes. The numeric, date, time, boolean and
 * JDBC conversions all read stringValue, which calls toString. toString decodes through getString,
 * and if decoding throws SQLException it falls back to a hexadecimal dump, so those conversions
 * never see that exception from decoding. The static constructor sets the default character set
 * and the shared empty array before any instance uses them.
 */
using System;
using java.lang;

namespace oracle.sql
{
	public class CHAR : Datum
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void ResetDefaults()
		{
		}
		/// <summary>
		/// Exposes the set built by the static constructor; it is also the fallback whenever a null
		/// set is passed in.
		/// </summary>
		public static CharacterSet DEFAULT_CHARSET { get { return DefaultCharacterSet; } }
		internal static CharacterSet DefaultCharacterSet;
		/// <summary>
		/// Left null after the protected parameterless constructor alone; getCharacterSet then
		/// builds it from oracleId.
		/// </summary>
		private CharacterSet charSet;
		/// <summary>
		/// Kept in step with charSet by setValue, so getCharacterSet rebuilds the same set when
		/// charSet is null.
		/// </summary>
		private int oracleId;
		/// <summary>
		/// Shared zero-length array that setValue stores in place of a null value, so the stored
		/// bytes are not null after that path.
		/// </summary>
		private static byte[] empty;
		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CHAR(string str, CharacterSet cs) : this()
		{
			// Resolved here because cs.convert is called before setValue, which would otherwise do
			// the fallback.
			if (cs == null)
			{
				cs = DefaultCharacterSet;
			}
			setValue(cs.convert(str), cs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CharacterSet getCharacterSet()
		{
			if (charSet == null)
			{
				// An unset id of 0 is replaced with -1, the same id the static constructor passes
				// to CharacterSet.make for the default set.
				if (oracleId == 0)
				{
					oracleId = -1;
				}
				charSet = CharacterSet.make(oracleId);
			}
			return charSet;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getString()
		{
			// Decodes only the first getLength() bytes of the stored array; a decoding failure
			// surfaces as SQLException, which toString catches.
			return getCharacterSet().toString(shareBytes(), 0, (int)getLength());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override long longValue()
		{
			long result = 0;
			try
			{
				// Parses the text, so "42" gives 42, while "4.2" or hex fallback text such as
				// "0x41" throws NumberFormatException, which is turned into a SQLException.
				result = java.lang.Long.valueOf(stringValue()).longValue();
			}
			catch (NumberFormatException)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(59);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void setValue(byte[] value, CharacterSet cs)
		{
			// A null cs falls back to the default, so charSet is non-null after this call.
			charSet = cs != null ? cs : DefaultCharacterSet;
			oracleId = charSet.getOracleId();
			setShareBytes(value != null ? value : empty);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string stringValue()
		{
			return toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string result;
			try
			{
				// The fallback builds "0x" followed by two hex digits per byte, high nibble first,
				// so the bytes 0x41 0x0F give "0x410F".
				result = getString();
			}
			catch (java.sql.SQLException)
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.append("0x");
				byte[] bytes = shareBytes();
				for (int i = 0; i < bytes.Length; i++)
				{
					// The sbyte cast sign-extends before the shift, but the mask with 15 keeps
					// only the four nibble bits.
					stringBuffer.append((char)(sbyte)oracle.jdbc.util.RepConversion.nibbleToHex((byte)(sbyte)(bytes[i] >> 4 & 15)));
					stringBuffer.append((char)(sbyte)oracle.jdbc.util.RepConversion.nibbleToHex((byte)(sbyte)(bytes[i] & 15)));
				}
				result = stringBuffer.toString();
			}
			return result;
		}

		/// <summary>Class-initialization hook: a call makes sure the static initialization has run.</summary>
		internal static void __clinit() { }

		/// <summary>
		/// Runs before any instance is made, so DefaultCharacterSet and empty are set before the
		/// constructors and setValue read them.
		/// </summary>
		static CHAR()
		{
			DefaultCharacterSet = CharacterSet.make(-1);
			empty = new byte[0];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal CHAR()
		{
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CHAR(object obj, CharacterSet cs) : this(java.lang.Object.instancehelper_toString(obj), cs)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CHAR(byte[] barr, int i1, int i2, CharacterSet cs) : this()
		{
			// Copies i2 bytes starting at offset i1 into a new array, so later changes to barr do
			// not reach this value; a range outside barr makes the copy fail.
			byte[] copy = new byte[i2];
			IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(barr, i1, copy, 0, i2);
			setValue(copy, cs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CHAR(byte[] barr, CharacterSet cs) : this()
		{
			// Unlike the offset constructor, this passes the caller's array to setValue without
			// copying it here.
			setValue(barr, cs);
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.InputStream asciiStreamValue()
		{
			return getStream();
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.math.BigDecimal bigDecimalValue()
		{
			java.math.BigDecimal result = null;
			try
			{
				// Text that BigDecimal cannot parse is reported through DBError.check_error,
				// naming this method.
				result = new java.math.BigDecimal(stringValue());
			}
			catch (NumberFormatException)
			{
				oracle.jdbc.dbaccess.DBError.check_error(12, "bigDecimalValue");
			}
			return result;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.InputStream binaryStreamValue()
		{
			return getStream();
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool booleanValue()
		{
			// false only for null or exactly "0"; "00", "false" and the empty string all give
			// true.
			string value = stringValue();
			int result;
			if (value == null)
			{
				result = 0;
			}
			else if (java.lang.String.instancehelper_length(value) == 1 && java.lang.String.instancehelper_charAt(value, 0) == '0')
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte byteValue()
		{
			long value = longValue();
			// Rejects values outside the sbyte range, so "200" fails; "-5" passes and returns the
			// byte with the same bits, 0xFB.
			if (value > 127L | value < -128L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(26);
			}
			int narrowed = (sbyte)(int)value;
			return (byte) narrowed;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.Reader characterStreamValue()
		{
			// Reads getString directly, so a decoding failure throws instead of giving the hex
			// fallback.
			return new java.io.StringReader(getString());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.sql.Date dateValue()
		{
			// java.sql.Date.valueOf accepts only the yyyy-[m]m-[d]d form and throws
			// IllegalArgumentException otherwise, which is not caught here.
			return java.sql.Date.valueOf(stringValue());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override double doubleValue()
		{
			double result = 0;
			try
			{
				result = java.lang.Double.valueOf(stringValue()).doubleValue();
			}
			catch (NumberFormatException)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(59);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			int result;
			// Two CHAR values holding the same text in different character sets compare unequal,
			// because the sets are compared before the base equality.
			if (!(obj is CHAR) || !getCharacterSet().equals(((CHAR)obj).getCharacterSet()) || !base.equals(obj))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override float floatValue()
		{
			float result = 0f;
			try
			{
				result = java.lang.Float.valueOf(stringValue()).floatValue();
			}
			catch (NumberFormatException)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(59);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getStringWithReplacement()
		{
			byte[] bytes = shareBytes();
			// Unlike getString, this decodes the whole array length rather than getLength() bytes,
			// and it goes through the replacing decoder of the set.
			return getCharacterSet().toStringWithReplacement(bytes, 0, bytes.Length);
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int intValue()
		{
			long value = longValue();
			// Same range check as byteValue but for int, so "3000000000" is rejected while
			// "-2147483648" passes.
			if (value > 2147483647L | value < -2147483648L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(26);
			}
			return (int)value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool isConvertibleTo(java.lang.Class c)
		{
			string name = c.getName();
			// Class names must match one of these eight exactly; any other name, including
			// java.lang.Integer or java.lang.Boolean, gives false.
			if (java.lang.String.instancehelper_compareTo(name, "java.lang.String") == 0 || java.lang.String.instancehelper_compareTo(name, "java.lang.Long") == 0 || java.lang.String.instancehelper_compareTo(name, "java.math.BigDecimal") == 0 || java.lang.String.instancehelper_compareTo(name, "java.io.InputStream") == 0 || java.lang.String.instancehelper_compareTo(name, "java.sql.Date") == 0 || java.lang.String.instancehelper_compareTo(name, "java.sql.Time") == 0 || java.lang.String.instancehelper_compareTo(name, "java.sql.Timestamp") == 0 || java.lang.String.instancehelper_compareTo(name, "java.io.Reader") == 0)
			{
				return true;
			}
			return false;
		}

		public override object makeJdbcArray(int i)
		{
			// Returns a string array of length i whose elements are all null.
			return new string[i];
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.sql.Time timeValue()
		{
			return java.sql.Time.valueOf(stringValue());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.sql.Timestamp timestampValue()
		{
			return java.sql.Timestamp.valueOf(stringValue());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object toJdbc()
		{
			// Gives the decoded text, or the "0x" hex text when decoding fails.
			return stringValue();
		}
	}

}
