/*
 * Represents a number held as a byte array: an exponent byte followed by base-100 digits, with
 * sign and bias folded into the bytes. It converts between that form and Java and .NET numeric
 * types and text. The static toBytes overloads encode values, and the static toX methods decode
 * them, using _fromLnxFmt and _toLnxFmt to move between the stored array and a plain array of a
 * signed exponent followed by digits 0 to 99. Instance accessors and arithmetic hand the wrapped
 * bytes to these statics or to an LnxLib that _getLnxLib picks once and caches in _slnxlib. Class
 * initialization encodes MAX_LONG and MIN_LONG through that library, so the library is chosen
 * before any other member runs.
 */
namespace oracle.sql {

	public class NUMBER : oracle.sql.Datum
	{
		/// <summary>
		/// Encodings of long.MaxValue and long.MinValue, built in the static constructor; toLong
		/// uses them as range bounds under Datum.compareBytes.
		/// </summary>
		internal static byte[] MAX_LONG;

		internal static byte[] MIN_LONG;

		private const int CHARACTER_ZERO = 48;

		private static readonly java.math.BigDecimal BIGDEC_NEGZERO;

		private static readonly java.math.BigDecimal BIGDEC_ZERO;

		private static readonly java.math.BigDecimal BIGDEC_ONE;

		private static readonly java.math.BigInteger BIGINT_ZERO;

		private static readonly java.math.BigInteger BIGINT_HUND;

		private const byte DIGEND = 21;

		private const byte ODIGEND = 9;

		/// <summary>
		/// Size of the base-100 digit buffer in the BigDecimal and BigInteger encoders: 22
		/// base-10^6 groups yield at most 66 digits.
		/// </summary>
		private const int HUNDIGMAX = 66;

		/// <summary>
		/// Longest two's-complement array from toByteArray that the BigDecimal and BigInteger
		/// encoders accept; longer input throws.
		/// </summary>
		private const int BIGINTARRAYMAX = 54;

		private const double BIGRATIO = 0.1505149978319906;

		/// <summary>
		/// Length of the base-10^6 group array in the big-number encoders, and of the digit buffer
		/// in toBytes(string, int).
		/// </summary>
		private const int BIGLENMAX = 22;

		internal const byte LNXM_NUM = 22;

		/// <summary>
		/// High bit of the exponent byte. It is set for zero and positive values and clear for
		/// negative ones, which is what _isPositive tests.
		/// </summary>
		internal const int LNXSGNBT = 128;

		internal const byte LNXDIGS = 20;

		/// <summary>
		/// Exponent bias. A positive base-100 exponent e is stored as e + 128 + 64 + 1, so exponent
		/// 0 gives 193 and the value 1 encodes as {193, 2}.
		/// </summary>
		internal const byte LNXEXPBS = 64;

		internal const double ORANUM_FBASE = 100;

		internal const int LNXBASE = 100;

		internal const byte IEEE_DBL_DIG = 15;

		private const byte IEEE_FLT_DIG = 6;

		internal const int LNXEXPMX = 127;

		internal const int LNXEXPMN = 0;

		internal const int LNXMXOUT = 40;

		internal const int LNXMXFMT = 64;

		private const byte BYTE_MAX_VALUE = 127;

		private const byte BYTE_MIN_VALUE = 128;

		private const short SHORT_MAX_VALUE = 32767;

		private const short SHORT_MIN_VALUE = -32768;

		private static readonly byte[] PI;

		private static readonly byte[] E;

		private static readonly byte[] LN10;

		private static LnxLib _slnxlib;

		private static LnxLib _thinlib;

		private static int DBL_MAX;

		private static int INT_MAX;

		private static float FLOAT_MAX_INT;

		private static float FLOAT_MIN_INT;

		private static double DOUBLE_MAX_INT;

		private static double DOUBLE_MIN_INT;

		private static double DOUBLE_MAX_INT_2;

		private static double DOUBLE_MIN_INT_2;

		private static object drvType;

		private static string LANGID;

		static NUMBER() {
			// toBytes(long) calls _getLnxLib, so this line also decides which library _slnxlib
			// holds from then on.
			MAX_LONG = toBytes(long.MaxValue);
			MIN_LONG = toBytes(long.MinValue);
			BIGDEC_NEGZERO = new java.math.BigDecimal("-0");
			BIGDEC_ZERO = java.math.BigDecimal.valueOf(0);
			BIGDEC_ONE = java.math.BigDecimal.valueOf(1);
			BIGINT_ZERO = java.math.BigInteger.valueOf(0);
			BIGINT_HUND = java.math.BigInteger.valueOf(100);
			// The three tables below are already in the stored format; pi(), e() and ln10() wrap
			// them without conversion.
			PI = new byte[] {
					193,
					4,
					15,
					16,
					93,
					66,
					36,
					90,
					80,
					33,
					39,
					47,
					27,
					44,
					39,
					33,
					80,
					51,
					29,
					85,
					21};
			E = new byte[] {
					193,
					3,
					72,
					83,
					82,
					83,
					85,
					60,
					5,
					53,
					36,
					37,
					3,
					88,
					48,
					14,
					53,
					67,
					25,
					98,
					77};
			LN10 = new byte[] {
					193,
					3,
					31,
					26,
					86,
					10,
					30,
					95,
					5,
					57,
					85,
					2,
					80,
					92,
					46,
					47,
					85,
					37,
					43,
					8,
					61};
			_thinlib = null;
			DBL_MAX = LNXMXOUT;
			INT_MAX = IEEE_DBL_DIG;
			FLOAT_MAX_INT = 2147483648f;
			FLOAT_MIN_INT = -2147483648f;
			DOUBLE_MAX_INT = 2147483647d;
			DOUBLE_MIN_INT = -2147483648d;
			DOUBLE_MAX_INT_2 = 2147483649d;
			DOUBLE_MIN_INT_2 = -2147483649d;
			drvType = java.lang.System.getProperty("oracle.jserver.version");
			LANGID = "AMERICAN";
		}

		/// <summary>Class-initialization hook: a call makes sure the static initialization has run.</summary>
		internal static void __clinit() { }

		#region Constructors

		/// <summary>
		/// The parameterless constructor holds zero, the single byte 128.
		/// </summary>
		public NUMBER() : base(_makeZero()) {
		}

		public NUMBER(byte[] barr) : base(barr) {
		}

		public NUMBER(double d) : base(toBytes(d)) {
		}

		public NUMBER(float f) : base(toBytes(f)) {
		}

		public NUMBER(int i) : base(toBytes(i)) {
		}

		public NUMBER(long l) : base(toBytes(l)) {
		}

		public NUMBER(string str, int i) : base(toBytes(str, i)) {
		}

		public NUMBER(java.math.BigDecimal bd) : base(toBytes(bd)) {
		}

		public NUMBER(java.math.BigInteger bi) : base(toBytes(bi)) {
		}

		/// <summary>
		/// Picks the encoder by the boxed Java type of obj. A Boolean becomes 1 or 0, a string goes
		/// through stringToBytes, and any other type, null included, throws SQLException.
		/// </summary>
		public NUMBER(object obj) {
			if (obj is java.lang.Integer) {
				this.setShareBytes(toBytes(((java.lang.Integer)obj).intValue()));
			}
			else if (obj is java.lang.Long) {
				this.setShareBytes(toBytes(((java.lang.Long)obj).longValue()));
			}
			else if (obj is java.lang.Float) {
				this.setShareBytes(toBytes(((java.lang.Float)obj).floatValue()));
			}
			else if (obj is java.lang.Double) {
				this.setShareBytes(toBytes(((java.lang.Double)obj).doubleValue()));
			}
			else if (obj is java.math.BigInteger) {
				this.setShareBytes(toBytes((java.math.BigInteger)obj));
			}
			else if (obj is java.math.BigDecimal) {
				this.setShareBytes(toBytes((java.math.BigDecimal)obj));
			}
			else if (obj is java.lang.Boolean) {
				this.setShareBytes(toBytes(((java.lang.Boolean)obj).booleanValue()));
			}
			else if (obj is string) {
				this.setShareBytes(this.stringToBytes((string)obj));
			}
			else {
				throw new java.sql.SQLException("Initialization failed");
			}
		}

		#endregion

		#region Internal format helpers

		/// <summary>
		/// Turns a stored encoding into a plain array: byte 0 is the signed base-100 exponent, then
		/// come digits 0 to 99. Positive values subtract the bias from the exponent and 1 from each
		/// digit. Negative values invert the exponent byte and map each digit byte d to 101 - d.
		/// All arithmetic wraps modulo 256, so {193, 2} becomes {0, 1}.
		/// </summary>
		internal static byte[] _fromLnxFmt(byte[] a) {
			int length = a.Length;
			byte[] result;
			if (_isPositive(a)) {
				result = new byte[length];
				result[0] = unchecked((byte)((((sbyte)a[0]) & ~LNXSGNBT) - (LNXEXPBS + 1)));
				for (int i = 1; i < length; i++) {
					result[i] = unchecked((byte)(((sbyte)a[i]) - 1));
				}
			}
			else {
				// A negative encoding ends with the terminator 102 unless it already holds the
				// full 20 digits. The terminator is dropped here so it never reaches the digit
				// loop.
				if (length - 1 == LNXDIGS && ((sbyte)a[length - 1]) != 102) {
					result = new byte[length];
				}
				else {
					result = new byte[length - 1];
				}
				result[0] = unchecked((byte)(((((sbyte)a[0]) ^ -1) & ~LNXSGNBT) - (LNXEXPBS + 1)));
				for (int i = 1; i < result.Length; i++) {
					result[i] = unchecked((byte)(101 - ((sbyte)a[i])));
				}
			}
			return result;
		}

		/// <summary>
		/// Inverse of _fromLnxFmt; b selects the positive layout. For negatives the exponent byte
		/// is bit-inverted, each digit d becomes 101 - d, and 102 is appended when fewer than 20
		/// digits are present. So -1, plain {0, 1}, becomes {62, 100, 102}.
		/// </summary>
		internal static byte[] _toLnxFmt(byte[] a, bool b) {
			int length = a.Length;
			byte[] result;
			int i;
			if (b) {
				result = new byte[length];
				result[0] = unchecked((byte)(((sbyte)a[0]) + LNXSGNBT + LNXEXPBS + 1));
				for (i = 1; i < length; i++) {
					result[i] = unchecked((byte)(((sbyte)a[i]) + 1));
				}
			}
			else {
				if (length - 1 < LNXDIGS) {
					result = new byte[length + 1];
				}
				else {
					result = new byte[length];
				}
				result[0] = unchecked((byte)((((sbyte)a[0]) + LNXSGNBT + LNXEXPBS + 1) ^ -1));
				for (i = 1; i < length; i++) {
					result[i] = unchecked((byte)(101 - ((sbyte)a[i])));
				}
				if (i <= LNXDIGS) {
					result[i] = 102;
				}
			}
			return result;
		}

		/// <summary>
		/// Positive infinity is {255, 101} and negative infinity is the single byte 0; _isPosInf
		/// and _isNegInf each test one of these.
		/// </summary>
		internal static bool _isInf(byte[] a) {
			if ((a.Length == 2 && (sbyte)a[0] == -1 && (sbyte)a[1] == 101) || ((sbyte)a[0] == 0 && a.Length == 1)) {
				return true;
			}
			return false;
		}

		internal static bool _isNegInf(byte[] a) {
			if (((sbyte)a[0] == 0 && a.Length == 1)) {
				return true;
			}
			return false;
		}

		internal static bool _isPosInf(byte[] a) {
			if ((a.Length == 2 && (sbyte)a[0] == -1 && (sbyte)a[1] == 101)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads only the high bit of the exponent byte, so zero and positive infinity count as
		/// positive and negative infinity does not.
		/// </summary>
		internal static bool _isPositive(byte[] a) {
			if ((((sbyte)a[0]) & -128) != 0) {
				return true;
			}
			return false;
		}

		internal static bool _isZero(byte[] a) {
			if (((sbyte)a[0] == -128 && a.Length == 1)) {
				return true;
			}
			return false;
		}

		internal static byte[] _makeNegInf() {
			byte[] a = new byte[1];
			a[0] = 0;
			return a;
		}

		internal static byte[] _makePosInf() {
			byte[] a = new byte[2];
			a[0] = unchecked((byte)(-1));
			a[1] = 101;
			return a;
		}

		internal static byte[] _makeZero() {
			byte[] a = new byte[1];
			a[0] = unchecked((byte)(-128));
			return a;
		}

		/// <summary>
		/// A value is integral when its base-100 digits end at or before the units position. 1.5
		/// has exponent 0 and digits {1, 50}; 2 &gt; 0 + 1 makes it non-integral. 12300, plain {2,
		/// 1, 23}, passes.
		/// </summary>
		private static bool _isInt(byte[] a) {
			if (_isZero(a)) {
				return true;
			}
			if (_isInf(a)) {
				return false;
			}
			byte[] digits = _fromLnxFmt(a);
			int exponent = (sbyte)digits[0];
			int digitCount = unchecked((sbyte)(digits.Length - 1));
			if (digitCount > exponent + 1) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes a base-100 digit as exactly two decimal characters with a leading zero, so 7
		/// gives 07. Values outside 0 to 99 write 00.
		/// </summary>
		private static void _byteTo2Chars(byte b, char[] chars, int offset) {
			int value = (sbyte)b;
			if (value < 0) {
				chars[offset] = '0';
				chars[offset + 1] = '0';
			}
			else if (value < 10) {
				chars[offset] = '0';
				chars[offset + 1] = (char)(CHARACTER_ZERO + value);
			}
			else if (value < LNXBASE) {
				chars[offset] = (char)(CHARACTER_ZERO + value / 10);
				chars[offset + 1] = (char)(CHARACTER_ZERO + value % 10);
			}
			else {
				chars[offset] = '0';
				chars[offset + 1] = '0';
			}
		}

		/// <summary>
		/// Writes a base-100 digit without a leading zero and returns the character count. 7 writes
		/// one character and 42 writes two; 100 to 127 write three, starting with 1. Negative
		/// values write nothing.
		/// </summary>
		private static int _byteToChars(byte b, char[] chars, int offset) {
			int value = (sbyte)b;
			if (value < 0) {
				return 0;
			}
			if (value < 10) {
				chars[offset] = (char)(CHARACTER_ZERO + value);
				return 1;
			}
			if (value < LNXBASE) {
				chars[offset] = (char)(CHARACTER_ZERO + value / 10);
				chars[offset + 1] = (char)(CHARACTER_ZERO + value % 10);
				return 2;
			}
			chars[offset] = '1';
			chars[offset + 1] = (char)(CHARACTER_ZERO + value / 10 - 10);
			chars[offset + 2] = (char)(CHARACTER_ZERO + value % 10);
			return 3;
		}

		/// <summary>
		/// Lazily picks the server library when the oracle.jserver.version property is set.
		/// Otherwise, including when reading the property throws SecurityException, it picks the
		/// thin library.
		/// </summary>
		private static LnxLib _getLnxLib() {
			if (_slnxlib == null) {
				try {
					if (java.lang.System.getProperty("oracle.jserver.version") != null) {
						_slnxlib = new LnxLibServer();
					}
					else {
						_slnxlib = new LnxLibThin();
					}
				}
				catch (java.lang.SecurityException) {
					_slnxlib = new LnxLibThin();
				}
			}
			return _slnxlib;
		}

		/// <summary>
		/// Separate, lazily created thin library, used only by toBytes(double).
		/// </summary>
		private static LnxLib _getThinLib() {
			if (_thinlib == null) {
				_thinlib = new LnxLibThin();
			}
			return _thinlib;
		}

		/// <summary>
		/// Derives the scale for toBytes(string, int) as the count of characters after the first
		/// point. 12.345 gives 6 - 1 - 2 = 3; text without a point gives 0.
		/// </summary>
		private byte[] stringToBytes(string str) {
			int scale = 0;
			str = str.Trim();
			if (str.IndexOf('.') >= 0) {
				scale = str.Length - 1 - str.IndexOf('.');
			}
			return toBytes(str, scale);
		}

		#endregion

		#region Conversions from the internal format

		/// <summary>
		/// Rebuilds the unscaled integer from all base-100 digits, then moves the decimal point two
		/// places per step of the last digit's exponent. Zero returns the shared BIGDEC_ZERO, and
		/// either infinity throws.
		/// </summary>
		public static java.math.BigDecimal toBigDecimal(byte[] barr) {
			long[] words = new long[10];
			int wordIndex = 9;
			int digitIndex = 1;
			int outIndex = 0;
			if (_isZero(barr)) {
				return BIGDEC_ZERO;
			}
			if (_isInf(barr)) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			bool positive = _isPositive(barr);
			byte[] digits = _fromLnxFmt(barr);
			int digitCount = digits.Length - 1;
			int remaining = digitCount;
			// An odd digit count takes one digit first, so the loop below always consumes pairs.
			if ((digitCount & 1) == 1) {
				words[wordIndex] = (sbyte)digits[digitIndex];
				digitIndex += 1;
				remaining -= 1;
			}
			else {
				words[wordIndex] = ((sbyte)digits[digitIndex]) * LNXBASE + ((sbyte)digits[digitIndex + 1]);
				digitIndex += 2;
				remaining -= 2;
			}
			int top = wordIndex;
			long carry;
			// Each pass folds the next two base-100 digits (0 to 9999) into the base-65536 words
			// from index 9 down to top, multiplying the existing words by 10000. A leftover carry
			// opens a new top word.
			for (; remaining != 0; remaining -= 2) {
				carry = ((sbyte)digits[digitIndex]) * LNXBASE + ((sbyte)digits[digitIndex + 1]);
				for (wordIndex = 9; wordIndex >= top; wordIndex--) {
					carry += words[wordIndex] * 10000L;
					words[wordIndex] = carry & 65535L;
					carry >>= 16;
				}
				top--;
				words[top] = carry;
				digitIndex += 2;
			}
			int size;
			// The top word gives one or two magnitude bytes, depending on whether its high byte is
			// used. Every lower word gives two bytes, big-endian.
			if ((words[top] >> 8) != 0L) {
				size = 2 * (9 - top) + 2;
			}
			else {
				size = 2 * (9 - top) + 1;
			}
			byte[] magnitude = new byte[size];
			if ((size & 1) == 1) {
				magnitude[outIndex] = unchecked((byte)words[top]);
				outIndex++;
			}
			else {
				magnitude[outIndex] = unchecked((byte)(words[top] >> 8));
				outIndex++;
				magnitude[outIndex] = unchecked((byte)(words[top] & 255L));
				outIndex++;
			}
			for (top++; top <= 9; top++) {
				magnitude[outIndex] = unchecked((byte)(words[top] >> 8));
				magnitude[outIndex + 1] = unchecked((byte)(words[top] & 255L));
				outIndex += 2;
			}
			java.math.BigInteger unscaled = new java.math.BigInteger(positive ? 1 : -1, magnitude);
			java.math.BigDecimal result = new java.math.BigDecimal(unscaled);
			// This is the base-100 exponent of the last digit. For 1.5, with digits {0, 1, 50},
			// the integer is 150 and the exponent is 0 - 2 + 1 = -1. Moving the point right by -2
			// gives 1.50.
			int exponent = ((sbyte)digits[0]) - digitCount + 1;
			result = result.movePointRight(exponent * 2);
			// When the last fractional digit ends in a decimal zero, the scale drops by one: for
			// 1.50, setScale(-(-2 + 1)) = setScale(1) gives 1.5.
			if (exponent < 0 && ((sbyte)digits[digitCount]) % 10 == 0) {
				result = result.setScale(-(exponent * 2 + 1));
			}
			return result;
		}

		/// <summary>
		/// Works like toBigDecimal but keeps only digits at or above the units position, truncating
		/// toward zero. Magnitudes below 1 return zero.
		/// </summary>
		public static java.math.BigInteger toBigInteger(byte[] barr) {
			long[] words = new long[10];
			int wordIndex = 9;
			int digitIndex = 1;
			int outIndex = 0;
			if (_isZero(barr)) {
				return BIGINT_ZERO;
			}
			if (_isInf(barr)) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			bool positive = _isPositive(barr);
			byte[] digits = _fromLnxFmt(barr);
			if (((sbyte)digits[0]) < 0) {
				return BIGINT_ZERO;
			}
			// For 123.45, digits {1, 1, 23, 45}, the count is min(2, 3) = 2, giving 123. For
			// 12300, digits {2, 1, 23}, it is min(3, 2) = 2, giving 123, and the power of 100
			// applied afterwards restores 12300.
			int digitCount = System.Math.Min(((sbyte)digits[0]) + 1, digits.Length - 1);
			int remaining = digitCount;
			if ((digitCount & 1) == 1) {
				words[wordIndex] = (sbyte)digits[digitIndex];
				digitIndex += 1;
				remaining -= 1;
			}
			else {
				words[wordIndex] = ((sbyte)digits[digitIndex]) * LNXBASE + ((sbyte)digits[digitIndex + 1]);
				digitIndex += 2;
				remaining -= 2;
			}
			int top = wordIndex;
			long carry;
			for (; remaining != 0; remaining -= 2) {
				carry = ((sbyte)digits[digitIndex]) * LNXBASE + ((sbyte)digits[digitIndex + 1]);
				for (wordIndex = 9; wordIndex >= top; wordIndex--) {
					carry += words[wordIndex] * 10000L;
					words[wordIndex] = carry & 65535L;
					carry >>= 16;
				}
				top--;
				words[top] = carry;
				digitIndex += 2;
			}
			int size;
			if ((words[top] >> 8) != 0L) {
				size = 2 * (9 - top) + 2;
			}
			else {
				size = 2 * (9 - top) + 1;
			}
			byte[] magnitude = new byte[size];
			if ((size & 1) == 1) {
				magnitude[outIndex] = unchecked((byte)words[top]);
				outIndex++;
			}
			else {
				magnitude[outIndex] = unchecked((byte)(words[top] >> 8));
				outIndex++;
				magnitude[outIndex] = unchecked((byte)(words[top] & 255L));
				outIndex++;
			}
			for (top++; top <= 9; top++) {
				magnitude[outIndex] = unchecked((byte)(words[top] >> 8));
				magnitude[outIndex + 1] = unchecked((byte)(words[top] & 255L));
				outIndex += 2;
			}
			java.math.BigInteger unscaled = new java.math.BigInteger(positive ? 1 : -1, magnitude);
			// Counts the zero pairs trimmed below the last kept digit; 100 raised to that power
			// scales the result back.
			int exponent = ((sbyte)digits[0]) - (digitCount - 1);
			return unscaled.multiply(BIGINT_HUND.pow(exponent));
		}

		public static bool toBoolean(byte[] barr) {
			if (_isZero(barr)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The range is checked on the long, and the result is the two's-complement byte, so -1
		/// returns 255.
		/// </summary>
		public static byte toByte(byte[] barr) {
			long l = toLong(barr);
			if (l > 127L || l < -128L) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			return unchecked((byte)(sbyte)l);
		}

		/// <summary>
		/// Converts through text: lnxnuc produces a string from the bytes using DBL_MAX digits, and
		/// Double.parseDouble reads it back. Zero and both infinities are mapped directly without
		/// the library.
		/// </summary>
		public static double toDouble(byte[] barr) {
			if (_isZero(barr)) {
				return 0;
			}
			if (_isPosInf(barr)) {
				return double.PositiveInfinity;
			}
			if (_isNegInf(barr)) {
				return double.NegativeInfinity;
			}
			string numberText = null;
			try {
				if (drvType == null) {
					numberText = _slnxlib.lnxnuc(barr, DBL_MAX, null);
				}
				else {
					numberText = _slnxlib.lnxnuc(barr, DBL_MAX, LANGID);
				}
			}
			catch (java.lang.Exception) {
			}
			return java.lang.Double.parseDouble(numberText);
		}

		public static float toFloat(byte[] barr) {
			return (float)toDouble(barr);
		}

		public static int toInt(byte[] barr) {
			if (_isInf(barr)) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			string numberText;
			if (drvType == null) {
				numberText = _slnxlib.lnxnuc(barr, INT_MAX, null);
			}
			else {
				numberText = _slnxlib.lnxnuc(barr, INT_MAX, LANGID);
			}
			double value = java.lang.Double.parseDouble(numberText);
			// The first test rejects values above 2^31 + 1 or below -2^31 - 1. The double bands
			// below reject the values between 2^31 - 1 and 2^31 + 1 (and the mirror range for
			// negatives) that the first test lets through.
			if (value > DOUBLE_MAX_INT_2 || value < DOUBLE_MIN_INT_2) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			if (value > DOUBLE_MAX_INT && value <= DOUBLE_MAX_INT_2) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			if (value < DOUBLE_MIN_INT && value >= DOUBLE_MIN_INT_2) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			return (int)value;
		}

		/// <summary>
		/// Zero returns early. Infinities, and values whose encoding compares above MAX_LONG or
		/// below MIN_LONG, throw before lnxsni converts the bytes.
		/// </summary>
		public static long toLong(byte[] barr) {
			if (_isZero(barr)) {
				return 0L;
			}
			if (_isInf(barr) || Datum.compareBytes(barr, MAX_LONG) > 0 || Datum.compareBytes(barr, MIN_LONG) < 0) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			return _getLnxLib().lnxsni(barr);
		}

		/// <summary>
		/// The range is checked on the long, so values outside the short range throw rather than
		/// wrap.
		/// </summary>
		public static short toShort(byte[] barr) {
			long value = toLong(barr);
			if (value > 32767L || value < -32768L) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			return unchecked((short)value);
		}

		/// <summary>
		/// Builds decimal text straight from the base-100 digits. The first digit has no leading
		/// zero, the rest take two characters each, and a final fractional digit that ends in zero
		/// drops that zero. Zero gives 0, and infinities give Java's text for the double
		/// infinities.
		/// </summary>
		public static string toString(byte[] barr) {
			int pos = 0;
			if (_isZero(barr)) {
				return "0";
			}
			if (_isPosInf(barr)) {
				return java.lang.Double.toString(double.PositiveInfinity);
			}
			if (_isNegInf(barr)) {
				return java.lang.Double.toString(double.NegativeInfinity);
			}
			byte[] digits = _fromLnxFmt(barr);
			int exponent = (sbyte)digits[0];
			int last = digits.Length - 1;
			// trailing counts the base-100 zero pairs between the last digit and the units
			// position; zero or more means the value is an integer.
			int trailing = exponent - (last - 1);
			int size;
			// Each size allows two characters per digit or zero pair, plus a sign, point and
			// leading 0 where needed. pos, not the buffer length, bounds the returned text.
			if (trailing >= 0) {
				size = 2 * (exponent + 1) + 1;
			}
			else if (exponent >= 0) {
				size = 2 * (last + 1);
			}
			else {
				size = 2 * (last - exponent) + 3;
			}
			char[] chars = new char[size];
			if (!_isPositive(barr)) {
				chars[pos++] = '-';
			}
			int index;
			// Integer case. For 12300, digits {2, 1, 23} with trailing 1, it writes 1, then 23,
			// then one pair of 00.
			if (trailing >= 0) {
				pos += _byteToChars(digits[1], chars, pos);
				for (index = 2; index <= last; index++) {
					_byteTo2Chars(digits[index], chars, pos);
					pos += 2;
					exponent--;
				}
				for (; exponent > 0; exponent--) {
					chars[pos++] = '0';
					chars[pos++] = '0';
				}
			}
			else {
				// pointAt is the number of base-100 digits before the point. For 123.45, digits
				// {1, 1, 23, 45}, it is 2: the code writes 1, then 23 and the point, then 45
				// below. A value of zero or less means the number is below 1: 0.0005, digits {-2,
				// 5}, writes 0., one 00 pair, then 05.
				int pointAt = last + trailing;
				if (pointAt > 0) {
					pos += _byteToChars(digits[1], chars, pos);
					if (pointAt == 1) {
						chars[pos++] = '.';
					}
					for (index = 2; index < last; index++) {
						_byteTo2Chars(digits[index], chars, pos);
						pos += 2;
						if (pointAt == index) {
							chars[pos++] = '.';
						}
					}
				}
				else {
					chars[pos++] = '0';
					chars[pos++] = '.';
					for (; pointAt < 0; pointAt++) {
						chars[pos++] = '0';
						chars[pos++] = '0';
					}
					for (index = 1; index < last; index++) {
						_byteTo2Chars(digits[index], chars, pos);
						pos += 2;
					}
				}
				// Last digit: for 1.5, digits {0, 1, 50}, this writes 5 rather than 50, so no
				// trailing zero appears.
				if (((sbyte)digits[index]) % 10 == 0) {
					pos += _byteToChars(unchecked((byte)(((sbyte)digits[index]) / 10)), chars, pos);
				}
				else {
					_byteTo2Chars(digits[index], chars, pos);
					pos += 2;
				}
			}
			return new string(chars, 0, pos);
		}

		#endregion

		#region Conversions to the internal format

		/// <summary>
		/// NaN throws IllegalArgumentException. Both signed zeros become the zero encoding, and
		/// infinities get their special forms. Other values go to the thin library's lnxren,
		/// whichever library _getLnxLib chose.
		/// </summary>
		public static byte[] toBytes(double d) {
			if (java.lang.Double.isNaN(d)) {
				throw new java.lang.IllegalArgumentException(oracle.core.lmx.CoreException.getMessage(11));
			}
			if (d == 0d || d == -0d) {
				return _makeZero();
			}
			if (d == double.PositiveInfinity) {
				return _makePosInf();
			}
			if (d == double.NegativeInfinity) {
				return _makeNegInf();
			}
			return _getThinLib().lnxren(d);
		}

		/// <summary>
		/// Finite values are encoded from their Java text form through lnxcpn of the cached
		/// library; if that call throws, null is returned.
		/// </summary>
		public static byte[] toBytes(float f) {
			if (java.lang.Float.isNaN(f)) {
				throw new java.lang.IllegalArgumentException(oracle.core.lmx.CoreException.getMessage(11));
			}
			if (f == 0f || f == -0f) {
				return _makeZero();
			}
			if (f == float.PositiveInfinity) {
				return _makePosInf();
			}
			if (f == float.NegativeInfinity) {
				return _makeNegInf();
			}
			string str = java.lang.Float.toString(f);
			byte[] b;
			try {
				b = _getLnxLib().lnxcpn(str, false, 0, false, 0, null);
			}
			catch (java.lang.Exception) {
				return null;
			}
			return b;
		}

		/// <summary>
		/// Sign-extends through sbyte, so byte 255 encodes -1.
		/// </summary>
		public static byte[] toBytes(byte b) {
			return toBytes(((long)((sbyte)b)));
		}

		public static byte[] toBytes(short s) {
			return toBytes(((long)s));
		}

		public static byte[] toBytes(int i) {
			return toBytes(((long)i));
		}

		/// <summary>
		/// All integral overloads funnel here, and booleans become 1 or 0.
		/// </summary>
		public static byte[] toBytes(long l) {
			return _getLnxLib().lnxmin(l);
		}

		public static byte[] toBytes(bool b) {
			if (b) {
				return toBytes(1L);
			}
			return toBytes(0L);
		}

		/// <summary>
		/// Parses decimal text whose fractional digit count is i into base-100 digits and an
		/// exponent. It keeps at most LNXMXOUT decimal digits and rounds half up on the first
		/// dropped one. Pure fractions and numbers with an integer part take separate branches;
		/// both end in the shared rounding step and _toLnxFmt.
		/// </summary>
		public static byte[] toBytes(string str, int i) {
			int pos = 0;
			byte[] digits = new byte[BIGLENMAX];
			int outIndex = 0;
			int positive = 1;
			int needsRound = 0;
			int hasPoint = 0;
			int exponent = 0;
			int digitCount = 0;
			int skippedZeros = 0;
			int maxDigits = LNXMXOUT;
			int roundIndex = 0;
			int offset = 0;
			str = str.Trim();
			int length = str.Length;
			// A leading minus is recorded in offset and positive, and chars holds the unsigned
			// text.
			if (str[0] == '-') {
				length--;
				positive = 0;
				offset = 1;
			}
			int end = length;
			char[] chars = new char[length];
			str.CopyTo(offset, chars, 0, length);
			// Leading zeros are skipped, and text made only of zeros is zero.
			while (pos < end && chars[pos] == '0') {
				pos++;
			}
			if (pos == end) {
				return _makeZero();
			}
			// Pure-fraction branch, entered when a point follows the leading zeros. Trailing zeros
			// are stripped, and each 00 pair right after the point lowers the exponent from -1, so
			// 0.0005 gets exponent -2.
			if (length >= 2 && chars[pos] == '.') {
				while (end > 0 && chars[end - 1] == '0') {
					end--;
				}
				pos++;
				if (pos == end) {
					return _makeZero();
				}
				exponent--;
				while (pos < end - 1 && chars[pos] == '0' && chars[pos + 1] == '0') {
					exponent--;
					skippedZeros += 2;
					pos += 2;
				}
				// Exponents of -65 or below cannot be stored and throw.
				if (exponent <= -65) {
					throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(2));
				}
				// If there are too many fraction digits, end is clipped and roundIndex marks the
				// first dropped character for the rounding step.
				if (end - pos > maxDigits) {
					int limit = 2 + maxDigits;
					if (skippedZeros > 0) {
						limit += skippedZeros;
					}
					if (limit <= end) {
						end = limit;
					}
					roundIndex = end;
					needsRound = 1;
				}
				// Digits are packed from the right. An odd count puts the last decimal digit in
				// the tens place: 0.5 stores {50} and 0.05 stores {5}, both with exponent -1.
				outIndex = end - pos >> 1;
				if ((end - pos) % 2 != 0) {
					digits[outIndex] = unchecked((byte)(java.lang.Integer.parseInt(new string(chars, end - 1, 1)) * 10));
					digitCount++;
					end--;
				}
				while (end > pos) {
					outIndex--;
					digits[outIndex] = unchecked((byte)java.lang.Integer.parseInt(new string(chars, end - 2, 2)));
					end -= 2;
					digitCount++;
				}
			}
			else {
				// Integer-part branch. Trailing zeros are dropped only while i says they are
				// fractional. Once the fraction is gone, a bare point is removed and each trailing
				// 00 pair of the integer part raises the exponent, so 12300 keeps 123 with
				// exponent 1.
				while (i > 0 && end > 0 && chars[end - 1] == '0') {
					end--;
					i--;
				}
				if (i == 0 && end > 1) {
					if (chars[end - 1] == '.') {
						end--;
					}
					if (pos == end) {
						return _makeZero();
					}
					while (end > 1 && chars[end - 2] == '0' && chars[end - 1] == '0') {
						end -= 2;
						exponent++;
					}
				}
				// Exponents above 62 cannot be stored and throw.
				if (exponent > 62) {
					throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
				}
				for (int k = 0; k < length; k++) {
					if (chars[k] == '.') {
						hasPoint = 1;
						break;
					}
				}
				// With more than LNXMXOUT digits, not counting the point, end is clipped, i
				// shrinks by the same amount (never below 0), and rounding is requested.
				if (end - pos - (hasPoint == 0 ? 0 : 1) > maxDigits) {
					int limit = maxDigits + (hasPoint == 0 ? 0 : 1);
					int excess = end - limit;
					end = limit;
					i -= excess;
					if (i < 0) {
						i = 0;
					}
					needsRound = 1;
					roundIndex = end;
				}
				// remaining is the integer digit count. An odd count takes one decimal digit as
				// the leading base-100 digit, and every later pair raises the exponent by one.
				int remaining = (i != 0) ? (end - i - 1) : (end - pos);
				int pair;
				if (remaining % 2 != 0) {
					pair = java.lang.Integer.parseInt(new string(chars, pos, 1));
					pos++;
					remaining--;
					if (end - 1 == maxDigits) {
						i--;
						end--;
						needsRound = 1;
						roundIndex = end;
					}
				}
				else {
					pair = java.lang.Integer.parseInt(new string(chars, pos, 2));
					pos += 2;
					remaining -= 2;
				}
				digits[outIndex] = unchecked((byte)pair);
				outIndex++;
				digitCount++;
				while (remaining > 0) {
					digits[outIndex] = unchecked((byte)java.lang.Integer.parseInt(new string(chars, pos, 2)));
					outIndex++;
					pos += 2;
					exponent++;
					remaining -= 2;
					digitCount++;
				}
				// Fraction digits fill from the last slot backward. For 123.45 with i = 2, 45 goes
				// into slot 2 after {1, 23}. For 1.5 with i = 1, the single digit becomes 50.
				if (pos < end) {
					if (i % 2 != 0) {
						outIndex += i / 2;
						digits[outIndex] = unchecked((byte)(java.lang.Integer.parseInt(new string(chars, end - 1, 1)) * 10));
						end--;
						i--;
					}
					else {
						outIndex += i / 2 - 1;
						digits[outIndex] = unchecked((byte)java.lang.Integer.parseInt(new string(chars, end - 2, 2)));
						end -= 2;
						i -= 2;
					}
					digitCount++;
					outIndex--;
				}
				while (i > 0) {
					digits[outIndex] = unchecked((byte)java.lang.Integer.parseInt(new string(chars, end - 2, 2)));
					outIndex--;
					end -= 2;
					i -= 2;
					digitCount++;
				}
			}
			// Rounding: a dropped digit of 5 or more adds one to the last base-100 digit, carrying
			// through digits that reach 100. If the first digit overflows, it becomes 1 and the
			// exponent rises by one. Trailing zero digits left by the carry are then trimmed.
			if (needsRound != 0) {
				int index = digitCount;
				int roundDigit = java.lang.Integer.parseInt(new string(chars, roundIndex, 1));
				if (roundDigit >= 5) {
					index--;
					digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					while (((sbyte)digits[index]) == LNXBASE) {
						if (index == 0) {
							exponent++;
							digits[index] = 1;
							break;
						}
						digits[index] = 0;
						index--;
						digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					}
					for (int k = digitCount - 1; k >= 0; k--) {
						if (((sbyte)digits[k]) != 0) {
							break;
						}
						digitCount--;
					}
				}
			}
			// The plain form is assembled as the exponent byte followed by digitCount digits, then
			// converted by _toLnxFmt with the parsed sign.
			byte[] result = new byte[digitCount + 1];
			result[0] = unchecked((byte)exponent);
			System.Array.Copy(digits, 0, result, 1, digitCount);
			return _toLnxFmt(result, positive != 0);
		}

		/// <summary>
		/// Converts the unscaled integer's bytes to base-10^6 groups and splits them into base-100
		/// digits. It realigns the digits when the scale is odd and rounds to 20 digits. The
		/// exponent comes from magnitude, the count of decimal digits before the point, which is
		/// negative for values below 1.
		/// </summary>
		public static byte[] toBytes(java.math.BigDecimal bd) {
			byte[] digits = new byte[HUNDIGMAX];
			long[] bytes = new long[BIGINTARRAYMAX];
			long[] groups = new long[BIGLENMAX];
			int groupIndex = 21;
			int byteIndex = 0;
			int top = 21;
			int outIndex = 0;
			java.math.BigDecimal absValue = bd.abs();
			if (bd.signum() == 0) {
				return _makeZero();
			}
			bool positive = bd.signum() != -1;
			int scale = bd.scale();
			int comparison = absValue.compareTo(BIGDEC_ONE);
			int shift = 0;
			java.math.BigDecimal shifted;
			int magnitude;
			// magnitude is found by shifting the point one place at a time: 123.45 gives 3, 0.05
			// gives -2 and 0.5 gives -1.
			if (comparison == -1) {
				do {
					shift++;
					shifted = absValue.movePointRight(shift);
				} while (shifted.compareTo(BIGDEC_ONE) < 0);
				magnitude = -shift;
			}
			else {
				do {
					shift++;
					shifted = absValue.movePointLeft(shift);
				} while (shifted.compareTo(BIGDEC_ONE) >= 0);
				magnitude = shift;
			}
			// This is the unscaled value as a big-endian byte array; its leading byte may be 0 to
			// hold a sign bit.
			byte[] raw = absValue.movePointRight(scale).toBigInteger().toByteArray();
			if (raw.Length > BIGINTARRAYMAX) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			for (int n = 0; n < raw.Length; n++) {
				if (((sbyte)raw[n]) < 0) {
					bytes[n] = ((sbyte)raw[n]) + 256;
				}
				else {
					bytes[n] = (sbyte)raw[n];
				}
			}
			int remaining = raw.Length;
			long carry;
			// The first chunk takes 1, 2 or 3 bytes so that the rest is a multiple of 3. A 3-byte
			// chunk can exceed 10^6 and fill two groups.
			switch (remaining % 3) {
			case 2:
				groups[groupIndex] = (bytes[byteIndex] << 8) + bytes[byteIndex + 1];
				byteIndex += 2;
				remaining -= 2;
				break;
			case 1:
				groups[groupIndex] = bytes[byteIndex];
				byteIndex += 1;
				remaining -= 1;
				break;
			default:
				carry = (bytes[byteIndex] << 16) + (bytes[byteIndex + 1] << 8) + bytes[byteIndex + 2];
				groups[groupIndex] = carry % 1000000L;
				groups[groupIndex - 1] = carry / 1000000L;
				top -= (groups[groupIndex - 1] != 0L) ? 1 : 0;
				byteIndex += 3;
				remaining -= 3;
				break;
			}
			// Each 3-byte chunk is folded in as two 12-bit halves. The groups are multiplied by
			// 4096 and carried in base 10^6 from index 21 down to top.
			while (remaining != 0) {
				carry = (bytes[byteIndex] << 4) + (bytes[byteIndex + 1] >> 4);
				for (groupIndex = 21; groupIndex >= top; groupIndex--) {
					carry += groups[groupIndex] << 12;
					groups[groupIndex] = carry % 1000000L;
					carry /= 1000000L;
				}
				if (carry != 0L) {
					top--;
					groups[top] = carry;
				}
				carry = ((bytes[byteIndex + 1] & 15L) << 8) + bytes[byteIndex + 2];
				for (groupIndex = 21; groupIndex >= top; groupIndex--) {
					carry += groups[groupIndex] << 12;
					groups[groupIndex] = carry % 1000000L;
					carry /= 1000000L;
				}
				if (carry != 0L) {
					top--;
					groups[top] = carry;
				}
				byteIndex += 3;
				remaining -= 3;
			}
			int length;
			// The top group yields 3, 2 or 1 base-100 digits, so the digit string starts without a
			// zero digit; each lower group yields exactly 3.
			int lead = (int)(groups[top] / 10000L);
			digits[outIndex] = unchecked((byte)lead);
			if (lead != 0) {
				length = 3 * (21 - top) + 3;
				digits[outIndex + 1] = unchecked((byte)(groups[top] % 10000L / 100L));
				digits[outIndex + 2] = unchecked((byte)(groups[top] % 100L));
				outIndex += 3;
			}
			else {
				lead = (int)(groups[top] % 10000L / 100L);
				digits[outIndex] = unchecked((byte)lead);
				if (lead != 0) {
					length = 3 * (21 - top) + 2;
					digits[outIndex + 1] = unchecked((byte)(groups[top] % 100L));
					outIndex += 2;
				}
				else {
					digits[outIndex] = unchecked((byte)groups[top]);
					length = 3 * (21 - top) + 1;
					outIndex++;
				}
			}
			for (groupIndex = top + 1; groupIndex <= 21; groupIndex++) {
				digits[outIndex] = unchecked((byte)(groups[groupIndex] / 10000L));
				digits[outIndex + 1] = unchecked((byte)(groups[groupIndex] % 10000L / 100L));
				digits[outIndex + 2] = unchecked((byte)(groups[groupIndex] % 100L));
				outIndex += 3;
			}
			int index;
			// Trailing zero digits are trimmed from length.
			for (index = outIndex - 1; index >= 0; index--) {
				if (((sbyte)digits[index]) != 0) {
					break;
				}
				length--;
			}
			// The digits so far align to the end of the unscaled integer. An odd scale puts the
			// point inside a pair, so every digit shifts one decimal place. For 1.5 (unscaled 15,
			// scale 1), {15} becomes {1, 50}; for 0.5 (unscaled 5, scale 1), {5} becomes {50}.
			if (scale > 0 && (scale & 1) != 0) {
				int count = length;
				byte[] shiftedDigits = new byte[count + 1];
				if (((sbyte)digits[0]) <= 9) {
					for (index = 0; index < count - 1; index++) {
						shiftedDigits[index] = unchecked((byte)(((sbyte)digits[index]) % 10 * 10 + ((sbyte)digits[index + 1]) / 10));
					}
					shiftedDigits[index] = unchecked((byte)(((sbyte)digits[index]) % 10 * 10));
					if (((sbyte)shiftedDigits[count - 1]) == 0) {
						length--;
					}
				}
				else {
					shiftedDigits[count] = unchecked((byte)(((sbyte)digits[count - 1]) % 10 * 10));
					for (index = count - 1; index > 0; index--) {
						shiftedDigits[index] = unchecked((byte)(((sbyte)digits[index]) / 10 + ((sbyte)digits[index - 1]) % 10 * 10));
					}
					shiftedDigits[index] = unchecked((byte)(((sbyte)digits[index]) / 10));
					if (((sbyte)shiftedDigits[count]) > 0) {
						length++;
					}
				}
				System.Array.Copy(shiftedDigits, 0, digits, 0, length);
			}
			// With more than 20 digits, 20 are kept, rounding up when the 21st is 50 or more, with
			// the same carry rule as toBytes(string, int).
			if (length > 20) {
				index = 20;
				length = 20;
				if (((sbyte)digits[index]) >= 50) {
					index--;
					digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					while (((sbyte)digits[index]) == LNXBASE) {
						if (index == 0) {
							magnitude++;
							digits[index] = 1;
							break;
						}
						digits[index] = 0;
						index--;
						digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					}
					for (index = length - 1; index >= 0; index--) {
						if (((sbyte)digits[index]) != 0) {
							break;
						}
						length--;
					}
				}
			}
			int exponent;
			// Base-100 exponent from magnitude. For 123.45 it is (3 - 1) / 2 = 1. For 0.05 the
			// first digit 5 is below 10, giving -(2 + 2) / 2 + 1 = -1. For 0.5 the first digit is
			// 50, giving -(2 + 1) / 2 = -1 under C# truncating division.
			if (magnitude <= 0) {
				if (((sbyte)digits[0]) < 10) {
					exponent = -(2 - magnitude) / 2 + 1;
				}
				else {
					exponent = -(2 - magnitude) / 2;
				}
			}
			else {
				exponent = (magnitude - 1) / 2;
			}
			if (exponent > 62) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			if (exponent <= -65) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(2));
			}
			byte[] result = new byte[length + 1];
			result[0] = unchecked((byte)exponent);
			System.Array.Copy(digits, 0, result, 1, length);
			return _toLnxFmt(result, positive);
		}

		/// <summary>
		/// Follows the same byte-to-digit path as the BigDecimal encoder, without scale handling.
		/// The exponent starts as an estimate from bitLength.
		/// </summary>
		public static byte[] toBytes(java.math.BigInteger bi) {
			byte[] digits = new byte[HUNDIGMAX];
			long[] bytes = new long[BIGINTARRAYMAX];
			long[] groups = new long[BIGLENMAX];
			int groupIndex = 21;
			int byteIndex = 0;
			int top = 21;
			int outIndex = 0;
			bool positive = true;
			if (bi.signum() == 0) {
				return _makeZero();
			}
			java.math.BigInteger absValue;
			byte[] raw;
			int exponent;
			if (bi.signum() == -1) {
				absValue = bi.abs();
				positive = false;
				raw = absValue.toByteArray();
				exponent = (int)System.Math.Floor(absValue.bitLength() * BIGRATIO);
			}
			else {
				absValue = bi;
				raw = bi.toByteArray();
				exponent = (int)System.Math.Floor(bi.bitLength() * BIGRATIO);
			}
			// Lowers the estimate by one when 100 raised to it exceeds the value.
			if (absValue.compareTo(BIGINT_HUND.pow(exponent)) < 0) {
				exponent--;
			}
			if (raw.Length > BIGINTARRAYMAX) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			for (int n = 0; n < raw.Length; n++) {
				if (((sbyte)raw[n]) < 0) {
					bytes[n] = ((sbyte)raw[n]) + 256;
				}
				else {
					bytes[n] = (sbyte)raw[n];
				}
			}
			int remaining = raw.Length;
			long carry;
			switch (remaining % 3) {
			case 2:
				groups[groupIndex] = (bytes[byteIndex] << 8) + bytes[byteIndex + 1];
				byteIndex += 2;
				remaining -= 2;
				break;
			case 1:
				groups[groupIndex] = bytes[byteIndex];
				byteIndex += 1;
				remaining -= 1;
				break;
			default:
				carry = (bytes[byteIndex] << 16) + (bytes[byteIndex + 1] << 8) + bytes[byteIndex + 2];
				groups[groupIndex] = carry % 1000000L;
				groups[groupIndex - 1] = carry / 1000000L;
				top -= (groups[groupIndex - 1] != 0L) ? 1 : 0;
				byteIndex += 3;
				remaining -= 3;
				break;
			}
			while (remaining != 0) {
				carry = (bytes[byteIndex] << 4) + (bytes[byteIndex + 1] >> 4);
				for (groupIndex = 21; groupIndex >= top; groupIndex--) {
					carry += groups[groupIndex] << 12;
					groups[groupIndex] = carry % 1000000L;
					carry /= 1000000L;
				}
				if (carry != 0L) {
					top--;
					groups[top] = carry;
				}
				carry = ((bytes[byteIndex + 1] & 15L) << 8) + bytes[byteIndex + 2];
				for (groupIndex = 21; groupIndex >= top; groupIndex--) {
					carry += groups[groupIndex] << 12;
					groups[groupIndex] = carry % 1000000L;
					carry /= 1000000L;
				}
				if (carry != 0L) {
					top--;
					groups[top] = carry;
				}
				byteIndex += 3;
				remaining -= 3;
			}
			int length;
			int lead = (int)(groups[top] / 10000L);
			digits[outIndex] = unchecked((byte)lead);
			if (lead != 0) {
				length = 3 * (21 - top) + 3;
				digits[outIndex + 1] = unchecked((byte)(groups[top] % 10000L / 100L));
				digits[outIndex + 2] = unchecked((byte)(groups[top] % 100L));
				outIndex += 3;
			}
			else {
				lead = (int)(groups[top] % 10000L / 100L);
				digits[outIndex] = unchecked((byte)lead);
				if (lead != 0) {
					length = 3 * (21 - top) + 2;
					digits[outIndex + 1] = unchecked((byte)(groups[top] % 100L));
					outIndex += 2;
				}
				else {
					digits[outIndex] = unchecked((byte)groups[top]);
					length = 3 * (21 - top) + 1;
					outIndex++;
				}
			}
			for (groupIndex = top + 1; groupIndex <= 21; groupIndex++) {
				digits[outIndex] = unchecked((byte)(groups[groupIndex] / 10000L));
				digits[outIndex + 1] = unchecked((byte)(groups[groupIndex] % 10000L / 100L));
				digits[outIndex + 2] = unchecked((byte)(groups[groupIndex] % 100L));
				outIndex += 3;
			}
			int index;
			for (index = outIndex - 1; index >= 0; index--) {
				if (((sbyte)digits[index]) != 0) {
					break;
				}
				length--;
			}
			// Keeps 19 digits, rounding up when digits[20] is 50 or more, then trims trailing
			// zeros.
			if (length > 19) {
				index = 20;
				length = 19;
				if (((sbyte)digits[index]) >= 50) {
					index--;
					digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					while (((sbyte)digits[index]) == LNXBASE) {
						if (index == 0) {
							exponent++;
							digits[index] = 1;
							break;
						}
						digits[index] = 0;
						index--;
						digits[index] = unchecked((byte)(((sbyte)digits[index]) + 1));
					}
					for (index = length - 1; index >= 0; index--) {
						if (((sbyte)digits[index]) != 0) {
							break;
						}
						length--;
					}
				}
			}
			// Only the upper bound is checked, since a nonzero integer never has a negative
			// exponent.
			if (exponent > 62) {
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(3));
			}
			byte[] result = new byte[length + 1];
			result[0] = unchecked((byte)exponent);
			System.Array.Copy(digits, 0, result, 1, length);
			return _toLnxFmt(result, positive);
		}

		#endregion

		#region Validation

		/// <summary>
		/// Checks the structural rules of the stored form. Positive input must be zero, positive
		/// infinity, or at most 20 digit bytes of 1 to 100, with first and last at least 2 so there
		/// is no leading or trailing zero digit. Negative input must be negative infinity, or digit
		/// bytes of 2 to 101 with first and last at most 100, ending in 102 unless all 20 digits
		/// are present.
		/// </summary>
		public static bool isValid(byte[] barr) {
			int length = unchecked((sbyte)barr.Length);
			int index;
			int value;
			if (_isPositive(barr)) {
				if (length == 1) {
					return _isZero(barr);
				}
				// {255, 101} is valid only as positive infinity; a longer array with that start is
				// rejected.
				if ((sbyte)barr[0] == -1 && (sbyte)barr[1] == 101) {
					return length == 2;
				}
				if (length > 21) {
					return false;
				}
				if ((sbyte)barr[1] < 2 || (sbyte)barr[length - 1] < 2) {
					return false;
				}
				for (index = 1; index < length; index++) {
					value = (sbyte)barr[index];
					if (value < 1 || value > LNXBASE) {
						return false;
					}
				}
				return true;
			}
			// Negative arrays shorter than 3 bytes are valid only as the single byte 0.
			if (length < 3) {
				return _isNegInf(barr);
			}
			if (length > 21) {
				return false;
			}
			if ((sbyte)barr[length - 1] != 102) {
				if (length <= 20) {
					return false;
				}
			}
			else {
				length--;
			}
			if ((sbyte)barr[1] > LNXBASE || (sbyte)barr[length - 1] > LNXBASE) {
				return false;
			}
			for (index = 1; index < length; index++) {
				value = (sbyte)barr[index];
				if (value < 2 || value > 101) {
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Constants

		/// <summary>
		/// e(), ln10() and pi() wrap the constant tables directly.
		/// </summary>
		public static NUMBER e() {
			return new NUMBER(E);
		}

		public static NUMBER ln10() {
			return new NUMBER(LN10);
		}

		public static NUMBER pi() {
			return new NUMBER(PI);
		}

		public static NUMBER posInf() {
			return new NUMBER(_makePosInf());
		}

		public static NUMBER negInf() {
			return new NUMBER(_makeNegInf());
		}

		public static NUMBER zero() {
			return new NUMBER(_makeZero());
		}

		#endregion

		#region Value accessors

		/// <summary>
		/// Returns getBytes(), while the accessors below pass shareBytes() to the static
		/// converters.
		/// </summary>
		public virtual byte[] toBytes() {
			return this.getBytes();
		}

		public virtual short shortValue() {
			return toShort(this.shareBytes());
		}

		public override java.math.BigDecimal bigDecimalValue() {
			return toBigDecimal(this.shareBytes());
		}

		public virtual java.math.BigInteger bigIntegerValue() {
			return toBigInteger(this.shareBytes());
		}

		public override bool booleanValue() {
			return toBoolean(this.shareBytes());
		}

		public override byte byteValue() {
			return toByte(this.shareBytes());
		}

		public override double doubleValue() {
			return toDouble(this.shareBytes());
		}

		public override float floatValue() {
			return toFloat(this.shareBytes());
		}

		public override int intValue() {
			return toInt(this.shareBytes());
		}

		public override long longValue() {
			return toLong(this.shareBytes());
		}

		public override string stringValue() {
			return toString(this.shareBytes());
		}

		/// <summary>
		/// If conversion throws SQLException, as it does for an infinity, a new exception with the
		/// same message is returned as the value rather than thrown.
		/// </summary>
		public override object toJdbc() {
			try {
				return this.bigDecimalValue();
			}
			catch (java.sql.SQLException ex) {
				return new java.sql.SQLException(ex.getMessage());
			}
		}

		public override object makeJdbcArray(int i) {
			return new java.math.BigDecimal[i];
		}

		/// <summary>
		/// Matches the class name ordinally against eight names; any other name, a subclass's
		/// included, returns false.
		/// </summary>
		public override bool isConvertibleTo(java.lang.Class c) {
			string name = c.getName();
			if (string.CompareOrdinal(name, "java.lang.Integer") == 0 ||
				string.CompareOrdinal(name, "java.lang.Long") == 0 ||
				string.CompareOrdinal(name, "java.lang.Float") == 0 ||
				string.CompareOrdinal(name, "java.lang.Double") == 0 ||
				string.CompareOrdinal(name, "java.math.BigInteger") == 0 ||
				string.CompareOrdinal(name, "java.math.BigDecimal") == 0 ||
				string.CompareOrdinal(name, "java.lang.String") == 0 ||
				string.CompareOrdinal(name, "java.lang.Boolean") == 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Orders by Datum.compareBytes over the two encodings.
		/// </summary>
		public virtual int compareTo(NUMBER number) {
			return Datum.compareBytes(this.shareBytes(), number.shareBytes());
		}

		public virtual bool isInf() {
			return _isInf(this.shareBytes());
		}

		public virtual bool isInt() {
			return _isInt(this.shareBytes());
		}

		public virtual bool isNegInf() {
			return _isNegInf(this.shareBytes());
		}

		public virtual bool isPosInf() {
			return _isPosInf(this.shareBytes());
		}

		public virtual bool isZero() {
			return _isZero(this.shareBytes());
		}

		/// <summary>
		/// Zero is tested first because its exponent byte has the high bit set, which _isPositive
		/// reads as positive.
		/// </summary>
		public virtual int sign() {
			if (_isZero(this.shareBytes())) {
				return 0;
			}
			return !_isPositive(this.shareBytes()) ? -1 : 1;
		}

		#endregion

		#region Arithmetic

		/// <summary>
		/// Each arithmetic method passes the wrapped bytes, and the argument's bytes if any, to the
		/// library from _getLnxLib and wraps the returned array in a new NUMBER.
		/// </summary>
		public virtual NUMBER abs() {
			return new NUMBER(_getLnxLib().lnxabs(this.shareBytes()));
		}

		public virtual NUMBER acos() {
			return new NUMBER(_getLnxLib().lnxacos(this.shareBytes()));
		}

		public virtual NUMBER add(NUMBER number) {
			return new NUMBER(_getLnxLib().lnxadd(this.shareBytes(), number.shareBytes()));
		}

		public virtual NUMBER asin() {
			return new NUMBER(_getLnxLib().lnxasin(this.shareBytes()));
		}

		public virtual NUMBER atan() {
			return new NUMBER(_getLnxLib().lnxatan(this.shareBytes()));
		}

		public virtual NUMBER atan2(NUMBER number) {
			byte[] barr = _getLnxLib().lnxatan2(this.shareBytes(), number.shareBytes());
			return new NUMBER(barr);
		}

		public virtual NUMBER ceil() {
			return new NUMBER(_getLnxLib().lnxceil(this.shareBytes()));
		}

		public virtual NUMBER cos() {
			return new NUMBER(_getLnxLib().lnxcos(this.shareBytes()));
		}

		public virtual NUMBER cosh() {
			return new NUMBER(_getLnxLib().lnxcsh(this.shareBytes()));
		}

		public virtual NUMBER decrement() {
			return new NUMBER(_getLnxLib().lnxdec(this.shareBytes()));
		}

		public virtual NUMBER div(NUMBER number) {
			return new NUMBER(_getLnxLib().lnxdiv(this.shareBytes(), number.shareBytes()));
		}

		public virtual NUMBER exp() {
			return new NUMBER(_getLnxLib().lnxexp(this.shareBytes()));
		}

		public virtual NUMBER floatingPointRound(int i) {
			return new NUMBER(_getLnxLib().lnxfpr(this.shareBytes(), i));
		}

		public virtual NUMBER floor() {
			return new NUMBER(_getLnxLib().lnxflo(this.shareBytes()));
		}

		/// <summary>
		/// Static: builds a NUMBER from the array that lnxfcn returns for the three strings.
		/// </summary>
		public static NUMBER formattedTextToNumber(string str1, string str2, string str3) {
			return new NUMBER(_getLnxLib().lnxfcn(str1, str2, str3));
		}

		public virtual NUMBER increment()
		{
			byte[] bytes = _getLnxLib().lnxinc(this.shareBytes());
			return new NUMBER(bytes);
		}

		public virtual NUMBER ln()
		{
			NUMBER result;
			result = new NUMBER(_getLnxLib().lnxln(this.shareBytes()));
			return result;
		}

		public virtual NUMBER log(NUMBER number)
		{
			byte[] bytes = _getLnxLib().lnxlog(this.shareBytes(), number.shareBytes());
			return new NUMBER(bytes);
		}

		public virtual NUMBER mod(NUMBER number)
		{
			byte[] bytes = _getLnxLib().lnxmod(this.shareBytes(), number.shareBytes());
			return new NUMBER(bytes);
		}

		public virtual NUMBER mul(NUMBER number)
		{
			byte[] bytes = _getLnxLib().lnxmul(this.shareBytes(), number.shareBytes());
			return new NUMBER(bytes);
		}

		public virtual NUMBER negate()
		{
			NUMBER result;
			result = new NUMBER(_getLnxLib().lnxneg(this.shareBytes()));
			return result;
		}

		public virtual NUMBER pow(int i)
		{
			byte[] powerBytes;
			powerBytes = _getLnxLib().lnxpow(this.shareBytes(), i);
			return new NUMBER(powerBytes);
		}

		/// <summary>
		/// A NUMBER exponent goes to lnxbex, while an int exponent goes to lnxpow.
		/// </summary>
		public virtual NUMBER pow(NUMBER number) {
			return new NUMBER(_getLnxLib().lnxbex(this.shareBytes(), number.shareBytes()));
		}

		public virtual NUMBER round(int i) {
			return new NUMBER(_getLnxLib().lnxrou(this.shareBytes(), i));
		}

		public virtual NUMBER scale(int i1, int i2, bool[] barr) {
			return new NUMBER(_getLnxLib().lnxsca(this.shareBytes(), i1, i2, barr));
		}

		public virtual NUMBER shift(int i)
		{
			byte[] bytes = _getLnxLib().lnxshift(this.shareBytes(), i);
			return new NUMBER(bytes);
		}

		public virtual NUMBER sin() {
			return new NUMBER(_getLnxLib().lnxsin(this.shareBytes()));
		}

		public virtual NUMBER sinh() {
			return new NUMBER(_getLnxLib().lnxsnh(this.shareBytes()));
		}

		public virtual NUMBER sqroot() {
			return new NUMBER(_getLnxLib().lnxsqr(this.shareBytes()));
		}

		public virtual NUMBER sub(NUMBER number) {
			return new NUMBER(_getLnxLib().lnxsub(this.shareBytes(), number.shareBytes()));
		}

		public virtual NUMBER tan() {
			return new NUMBER(_getLnxLib().lnxtan(this.shareBytes()));
		}

		public virtual NUMBER tanh() {
			return new NUMBER(_getLnxLib().lnxtnh(this.shareBytes()));
		}

		public virtual NUMBER truncate(int i) {
			return new NUMBER(_getLnxLib().lnxtru(this.shareBytes(), i));
		}

		/// <summary>
		/// The bools are passed on as given.
		/// </summary>
		public static NUMBER textToPrecisionNumber(string str1, bool b1, int i1, bool b2, int i2, string str2)
		{
			return new NUMBER(_getLnxLib().lnxcpn(str1, b1, i1, b2, i2, str2));
		}

		public virtual string toFormattedText(string str1, string str2) {
			return _getLnxLib().lnxnfn(this.shareBytes(), str1, str2);
		}

		public virtual string toText(int i, string str) {
			return _getLnxLib().lnxnuc(this.shareBytes(), i, str);
		}

		#endregion
	}
}
