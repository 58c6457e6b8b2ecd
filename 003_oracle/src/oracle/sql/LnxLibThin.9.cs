using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.sql
{
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		/// <summary>Sign of a number: -1, 0 or 1 (an infinity counts by its sign).</summary>
		public int lnxsgn(byte[] number)
		{
			if (NUMBER._isZero(number))
				return 0;
			return NUMBER._isPositive(number) ? 1 : -1;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxsub(byte[] left, byte[] right)
		{
			return lnxadd(left, lnxneg(right));
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxtan(byte[] number)
		{
			return lnxqtra(number, LNXQTAN);
		}

		/// <summary>The integer part of a number as a long.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public long lnxsni(byte[] number)
		{
			return NUMBER.toBigDecimal(number).longValue();
		}

		/// <summary>Truncates to decimalPlace digits after the point (a negative count truncates left of it).</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxtru(byte[] number, int decimalPlace)
		{
			return setScale(number, decimalPlace, java.math.BigDecimal.ROUND_DOWN);
		}

		/// <summary>Rounds half away from zero to decimalPlace digits after the point.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxrou(byte[] number, int decimalPlace)
		{
			return setScale(number, decimalPlace, java.math.BigDecimal.ROUND_HALF_UP);
		}

		/// <summary>
		/// Fits a number to NUMBER(precision, scale): rounds to scale digits after the point and sets
		/// overflow[0] when more than precision digits are left.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxsca(byte[] number, int precision, int scale, bool[] overflow)
		{
			byte[] rounded = lnxrou(number, scale);
			if (NUMBER._isZero(rounded) || NUMBER._isInf(rounded))
			{
				overflow[0] = NUMBER._isInf(rounded);
				return rounded;
			}
			java.math.BigDecimal value = NUMBER.toBigDecimal(rounded);
			int integerDigits = value.precision() - value.scale();
			overflow[0] = integerDigits > precision - scale;
			return rounded;
		}

		/// <summary>Square root by Newton's iteration from the double estimate; a negative number has none.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxsqr(byte[] number)
		{
			int sign = lnxsgn(number);
			if (sign == 0 || NUMBER._isPosInf(number))
				return number;
			if (sign < 0)
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.INVALIDINPUTN));
			byte[] root = lnxren(global::System.Math.Sqrt(lnxnur(number)));
			byte[] two = lnxmin(2L);
			for (int i = 0; i < 4; i++)
				root = lnxdiv(lnxadd(root, lnxdiv(number, root)), two);
			return root;
		}

		private static byte[] setScale(byte[] number, int decimalPlace, int roundingMode)
		{
			if (NUMBER._isZero(number) || NUMBER._isInf(number))
				return number;
			java.math.BigDecimal value = NUMBER.toBigDecimal(number);
			if (value.scale() <= decimalPlace)
				return number;
			return NUMBER.toBytes(value.setScale(decimalPlace, roundingMode));
		}
	}
}
