using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.sql
{
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		/// <summary>
		/// The lookup tables over the stored digit bytes (a positive number stores base-100 digit d
		/// as d + 1, a negative one as 101 - d) and the powers of 100 the double conversions use.
		/// </summary>
		static LnxLibThin()
		{
			lnxqone = new byte[] { 193, 2 };
			lnxqtwo = new byte[] { 193, 3 };
			LnxqNegate = new byte[256];
			LnxqFirstDigit = new byte[256];
			LnxqRound_P = new byte[256];
			LnxqRound_N = new byte[256];
			LnxqTruncate_P = new byte[256];
			LnxqTruncate_N = new byte[256];
			LnxqComponents_P = new byte[256][];
			LnxqComponents_N = new byte[256][];
			for (int b = 0; b < 256; b++)
			{
				int p = b - 1, n = 101 - b;
				bool pDigit = p >= 0 && p <= 99, nDigit = n >= 0 && n <= 99;
				LnxqNegate[b] = (byte) (b >= 1 && b <= 101 ? 102 - b : 0);
				LnxqFirstDigit[b] = (byte) (pDigit && p % 10 == 0 ? 1 : 0);
				LnxqRound_P[b] = (byte) (pDigit ? (p + 5) / 10 * 10 + 1 : 0);
				LnxqRound_N[b] = (byte) (nDigit ? 101 - (n + 5) / 10 * 10 : 0);
				LnxqTruncate_P[b] = (byte) (pDigit ? p / 10 * 10 + 1 : 0);
				LnxqTruncate_N[b] = (byte) (nDigit ? 101 - n / 10 * 10 : 0);
				LnxqComponents_P[b] = pDigit ? new byte[] { (byte) (p / 10), (byte) (p % 10) } : new byte[2];
				LnxqComponents_N[b] = nDigit ? new byte[] { (byte) (n / 10), (byte) (n % 10) } : new byte[2];
			}
			LnxqDigit_P = new byte[10][];
			LnxqDigit_N = new byte[10][];
			for (int row = 0; row < 10; row++)
			{
				LnxqDigit_P[row] = new byte[10];
				LnxqDigit_N[row] = new byte[10];
				for (int col = 0; col < 10; col++)
				{
					LnxqDigit_P[row][col] = (byte) (row * 10 + col + 1);
					LnxqDigit_N[row][col] = (byte) (101 - (row * 10 + col));
				}
			}
			// Addition rows: the row index is the sum of the two digit bytes plus the previous row's
			// column 1; column 0 is the result digit byte, column 1 (bit 0: carry or borrow out) the
			// offset the next sum takes. Rows 0 and 1 only give the offset without and with an
			// incoming carry.
			LnxqAdd_PPP = addTable(+1, (r, c) => r - 2, false);
			LnxqAdd_NNN = addTable(-1, (r, c) => 202 - r, true);
			LnxqAdd_PNP = addTable(-1, (r, c) => r - 102, false);
			LnxqAdd_PNN = addTable(+1, (r, c) => 102 - r, true);
			powerTable = new double[8][];
			for (int i = 0; i < 8; i++)
			{
				int k = 128 >> i;
				powerTable[i] = new double[] { k, global::System.Math.Pow(10, 2 * k), global::System.Math.Pow(10, -2 * k) };
			}
			// rows for base-100 exponents 62 down to -84: {exponent, 100^exponent, 100^-exponent}
			factorTable = new double[147][];
			for (int i = 0; i < factorTable.Length; i++)
			{
				int e = 62 - i;
				factorTable[i] = new double[] { e, double.Parse("1e" + (2 * e)), double.Parse("1e" + (-2 * e)) };
			}
		}

		/// <summary>
		/// One addition table: sum(r) gives the base-100 digit value (before the carry wrap) that
		/// row r stands for; carryIn is the offset an incoming carry adds; negative results are
		/// stored as 101 - d.
		/// </summary>
		private static byte[][] addTable(int carryIn, global::System.Func<int, int, int> sum, bool negativeResult)
		{
			byte[][] table = new byte[256][];
			for (int r = 0; r < 256; r++)
			{
				int value = sum(r, 0);
				int carry = value >= 100 || value < 0 ? 1 : 0;
				int digit = ((value % 100) + 100) % 100;
				table[r] = new byte[] { (byte) (negativeResult ? 101 - digit : digit + 1), (byte) (carry == 0 ? 0 : carryIn) };
			}
			table[0][1] = 0;
			table[1][1] = (byte) carryIn;
			return table;
		}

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
