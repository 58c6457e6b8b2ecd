/*
 * Holds a date and time as a seven-byte array kept by the Datum base: century and year-in-century
 * each offset by 100, month 1–12, day, then hour, minute and second each offset by 1. Static
 * toBytes overloads build that array from java.sql Date, Time, Timestamp or a parsed string, and
 * toDate, toTime, toTimestamp and toString read it back; the constructors and the instance
 * ...Value methods route through them. Overloads taking a Calendar build or read fields in that
 * calendar's zone, the readers swapping the JVM default zone under _zoneLock while they do.
 * Arithmetic, rounding, text conversion and validity checks are handed to an LdxLib instance that
 * _getLdxLib creates lazily and caches in a static field.
 */
using System;
using System.Runtime.CompilerServices;

namespace oracle.sql
{
	public class DATE : oracle.sql.Datum
	{
		/// <summary>
		/// Each flag from here to SEZERO is a distinct power of two, so they can be OR-ed together
		/// and tested with a bit mask.
		/// </summary>
		public const int BDA = 1;
		public const int BDAL = 2;
		public const int BMO = 4;
		public const int BMOL = 8;
		public const int BYR = 16;
		public const int BYRL = 32;
		public const int BHR = 64;
		public const int BHRL = 128;
		public const int BMN = 256;
		public const int BMNL = 512;
		public const int BSC = 1024;
		public const int BSCL = 2048;
		public const int MSD = 4096;
		public const int YR0 = 8192;
		public const int BDT = 32768;
		public const int HRZER0 = 65536;
		public const int MIZERO = 131072;
		public const int SEZERO = 262144;
		private const byte LDXTCE = 0;
		private const byte LDXTYE = 1;
		private const byte LDXTMO = 2;
		private const byte LDXTDA = 3;
		private const byte LDXTHO = 4;
		private const byte LDXTMI = 5;
		private const byte LDXTSE = 6;
		/// <summary>
		/// Null until the first _getLdxLib call, then reused by every instance and static method of
		/// the class.
		/// </summary>
		private static oracle.sql.LdxLib _sldxlib;
		/// <summary>
		/// Serializes the save, swap and restore of the process-wide default TimeZone in the
		/// Calendar-taking toDate, toTime and toTimestamp, so two of them never interleave.
		/// </summary>
		private static readonly object _zoneLock = new object();

		[MethodImpl(MethodImplOptions.NoInlining)]

		
        public DATE(object obj){
			// java.sql Date, Time and Timestamp each extend java.util.Date and none extends
			// another, so the order of these checks does not change which branch runs; a null obj
			// matches none of them and ends in the SQLException.
			if (obj is java.sql.Date)
			{
				this.setShareBytes(toBytes((java.sql.Date) obj));
			}
			else if (obj is java.sql.Time)
			{
				this.setShareBytes(toBytes((java.sql.Time) obj));
			}
			else if (obj is java.sql.Timestamp)
			{
				this.setShareBytes(toBytes((java.sql.Timestamp) obj));
			}
			else if (obj is string)
			{
				this.setShareBytes(toBytes((string) obj));
			}
			else
			{
				throw new java.sql.SQLException("Initialization failed");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(byte[] barr) : base(barr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private static oracle.sql.LdxLib _getLdxLib()
		{
			// The object is built only once; later calls return the cached instance.
			if (_sldxlib == null)
			{
				try
				{
					// A set oracle.jserver.version property selects LdxLibServer, otherwise
					// LdxLibThin is used.
					if (java.lang.System.getProperty("oracle.jserver.version") != null)
					{
						_sldxlib = new oracle.sql.LdxLibServer();
					}
					else
					{
						_sldxlib = new oracle.sql.LdxLibThin();
					}
				}
				catch (java.lang.SecurityException)
				{
					// If a security manager forbids reading the property, the thin library is used
					// as if the property were absent.
					_sldxlib = new oracle.sql.LdxLibThin();
				}
			}
			return _sldxlib;
		}

		private static byte[] _initDate()
		{
			// Fixed default value for the no-argument constructor; month and day bytes are 1, and
			// hour, minute and second bytes of 1 mean zero under the +1 offset.
			byte[] barr = new byte[7]
			{
				119, 170, 1, 1, 1,
				1, 1
			};
			
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override global::java.sql.Timestamp timestampValue()
		{
			return toTimestamp(getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(string str)
		{
			// Timestamp.valueOf accepts the JDBC escape form yyyy-[m]m-[d]d hh:mm:ss[.f...] and
			// throws IllegalArgumentException otherwise; any fractional seconds are dropped
			// because toBytes(Timestamp) stores whole seconds only.
			return toBytes(java.sql.Timestamp.valueOf(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(string str, java.util.Calendar c)
		{
			return toBytes(java.sql.Timestamp.valueOf(str), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Date d)
		{
			if (d == null)
			{
				return null;
			}
			byte[] barr = new byte[7];
			java.util.Calendar info = global::java.util.Calendar.getInstance();
			
			info.setTime(d);
			// Calendar field 1 is YEAR and field 0 is ERA; in a Gregorian calendar ERA 0 is BC, so
			// BC year 5 becomes 1 - 5 = -4 and year 1 BC becomes 0.
			int year = info.@get(1);
			if (info.@get(0) == 0)
			{
				year = 1 - year;
			}
			// Example for 2024: century byte 2024 / 100 + 100 = 120, year byte 2024 - 2000 + 100 =
			// 124; for -4, integer division gives 0, so the bytes are 100 and 96.
			barr[0] = ((byte) (year / 100 + 100));
			barr[1] = ((byte) (year - year / 100 * 100 + 100));
			// Calendar MONTH (field 2) is zero-based, so +1 stores January as 1; field 5 is
			// DAY_OF_MONTH, stored without offset.
			barr[2] = ((byte) (info.@get(2) + 1));
			barr[3] = ((byte) info.@get(5));
			// A java.sql.Date carries no time of day here, so hour, minute and second are all
			// stored as 1, meaning zero.
			barr[4] = 1;
			barr[5] = 1;
			barr[6] = 1;
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Date d, java.util.Calendar c)
		{
			if (d == null)
			{
				return null;
			}
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			// clear() resets the fields but keeps the calendar's zone, so the fields read below
			// are those of d in that zone; the caller's calendar is left holding d's time.
			c.clear();
			c.setTime(d);
			byte[] barr = new byte[7];
			int info = c.@get(1);
			if (c.@get(0) == 0)
			{
				info = 1 - info;
			}
			barr[0] = ((byte) (info / 100 + 100));
			barr[1] = ((byte) (info - info / 100 * 100 + 100));
			barr[2] = ((byte) (c.@get(2) + 1));
			barr[3] = ((byte) c.@get(5));
			barr[4] = 1;
			barr[5] = 1;
			barr[6] = 1;
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Time t)
		{
			if (t == null)
			{
				return null;
			}
			byte[] barr = new byte[7];
			java.util.Calendar info = global::java.util.Calendar.getInstance();
			
			info.setTime(t);
			info.@get(1);
			// A Time keeps only its clock fields; the four date bytes are fixed constants.
			barr[0] = 119;
			barr[1] = 100;
			barr[2] = 1;
			barr[3] = 1;
			// Fields 11, 12 and 13 are HOUR_OF_DAY, MINUTE and SECOND; each is stored +1, so
			// 14:30:00 becomes 15, 31, 1.
			barr[4] = ((byte) (info.@get(11) + 1));
			barr[5] = ((byte) (info.@get(12) + 1));
			barr[6] = ((byte) (info.@get(13) + 1));
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Time t, java.util.Calendar c)
		{
			if (t == null)
			{
				return null;
			}
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			// The clock fields are taken in c's zone, not the JVM default, because clear keeps the
			// zone and setTime recomputes the fields there.
			c.clear();
			c.setTime(t);
			byte[] barr = new byte[7];
			barr[0] = 119;
			barr[1] = 100;
			barr[2] = 1;
			barr[3] = 1;
			barr[4] = ((byte) (c.@get(11) + 1));
			barr[5] = ((byte) (c.@get(12) + 1));
			barr[6] = ((byte) (c.@get(13) + 1));
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Timestamp t)
		{
			if (t == null)
			{
				return null;
			}
			// Same layout as toBytes(Date) plus the clock fields; nanoseconds of the Timestamp are
			// not stored.
			byte[] barr = new byte[7];
			java.util.Calendar info = global::java.util.Calendar.getInstance();
			
			info.setTime(t);
			int year = info.@get(1);
			if (info.@get(0) == 0)
			{
				year = 1 - year;
			}
			barr[0] = ((byte) (year / 100 + 100));
			barr[1] = ((byte) (year - year / 100 * 100 + 100));
			barr[2] = ((byte) (info.@get(2) + 1));
			barr[3] = ((byte) info.@get(5));
			barr[4] = ((byte) (info.@get(11) + 1));
			barr[5] = ((byte) (info.@get(12) + 1));
			barr[6] = ((byte) (info.@get(13) + 1));
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] toBytes(java.sql.Timestamp t, java.util.Calendar c)
		{
			if (t == null)
			{
				return null;
			}
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			// Mutates the caller's calendar; a null c falls back to a fresh default-zone calendar.
			c.clear();
			c.setTime(t);
			byte[] barr = new byte[7];
			int info = c.@get(1);
			if (c.@get(0) == 0)
			{
				info = 1 - info;
			}
			barr[0] = ((byte) (info / 100 + 100));
			barr[1] = ((byte) (info - info / 100 * 100 + 100));
			barr[2] = ((byte) (c.@get(2) + 1));
			barr[3] = ((byte) c.@get(5));
			barr[4] = ((byte) (c.@get(11) + 1));
			barr[5] = ((byte) (c.@get(12) + 1));
			barr[6] = ((byte) (c.@get(13) + 1));
			return barr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Date toDate(byte[] barr)
		{
			int[] iarr = new int[7];
			
			int index = 0;
			while (index < 7)
			{
				// byte is unsigned in C#, so each element becomes 0–255 before the offsets are
				// removed.
				iarr[index] = barr[index];
				index = index + 1;
			}
			// The deprecated java.sql.Date(int, int, int) constructor takes year minus 1900 and a
			// zero-based month, and reads them in the JVM default zone; the clock bytes are
			// ignored.
			int info = ((iarr[0] - 100) * 100 + (iarr[1] - 100)) - 1900;
			
			java.sql.Date date = new java.sql.Date(info, iarr[2] - 1, iarr[3]);
			
			return date;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Date toDate(byte[] barr, java.util.Calendar c)
		{
			int[] iarr = new int[7];
			
			java.util.TimeZone info = global::java.util.TimeZone.getDefault();
			
			int index = 0;
			while (index < 7)
			{
				iarr[index] = barr[index];
				index = index + 1;
			}
			// Unlike toDate(byte[]), the full year is kept because Calendar YEAR takes it
			// directly.
			int year = (iarr[0] - 100) * 100 + (iarr[1] - 100);
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			lock (_zoneLock)
			{
				info = global::java.util.TimeZone.getDefault();
				// The default zone is replaced by c's zone for the duration of the block and
				// restored just before returning; the lock keeps the other Calendar-taking readers
				// from swapping it at the same moment.
				java.util.TimeZone.setDefault(c.getTimeZone());
				c.clear();
				c.@set(1, year);
				c.@set(2, iarr[2] - 1);
				c.@set(5, iarr[3]);
				// Clock fields are forced to zero, so the result is midnight of the stored day in
				// c's zone; field 14 is MILLISECOND.
				c.@set(11, 0);
				c.@set(12, 0);
				c.@set(13, 0);
				c.@set(14, 0);
				java.sql.Date date = new java.sql.Date(c.getTime().getTime());
				
				java.util.TimeZone.setDefault(info);
				return date;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static string toString(byte[] barr)
		{
			int[] iarr = new int[7];
			int index = 0;
			while (index < 7)
			{
				// Going through sbyte and adding 256 for negatives yields the same 0–255 value a
				// plain byte-to-int conversion would.
				if (((sbyte) barr[index]) < 0)
				{
					iarr[index] = ((sbyte) barr[index] + 256);
				}
				else
				{
					iarr[index] = (sbyte) barr[index];
				}
				index = index + 1;
			}
			// Removes the +1 offset from hour, minute and second; month and day have none.
			iarr[4] = iarr[4] - 1;
			iarr[5] = iarr[5] - 1;
			iarr[6] = iarr[6] - 1;
			int info = (iarr[0] - 100) * 100 + (iarr[1] - 100);
			
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			
			java.lang.StringBuffer val = stringBuffer;
			
			// Output is month/day/year hour:minute:second with no zero padding: bytes
			// 120,124,3,9,15,31,1 give "3/9/2024 14:30:0".
			val.append(iarr[2]);
			val.append('/');
			val.append(iarr[3]);
			val.append('/');
			val.append(info);
			val.append(' ');
			val.append(iarr[4]);
			val.append(':');
			val.append(iarr[5]);
			val.append(':');
			val.append(iarr[6]);
			
			return val.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Time toTime(byte[] barr)
		{
			int[] iarr = new int[7];
			
			int index = 0;
			while (index < 7)
			{
				iarr[index] = barr[index];
				index = index + 1;
			}
			// Only the three clock bytes are read, with their +1 offset removed; the date part
			// comes from the deprecated Time(int, int, int) constructor, not from the array.
			java.sql.Time time = new java.sql.Time(iarr[4] - 1, iarr[5] - 1, iarr[6] - 1);
			
			return time;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Time toTime(byte[] barr, java.util.Calendar c)
		{
			int[] iarr = new int[7];
			
			java.util.TimeZone info = global::java.util.TimeZone.getDefault();
			
			int index = 0;
			while (index < 7)
			{
				iarr[index] = barr[index];
				index = index + 1;
			}
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			lock (_zoneLock)
			{
				info = global::java.util.TimeZone.getDefault();
				java.util.TimeZone.setDefault(c.getTimeZone());
				c.clear();
				// The date is pinned to 1 January 1970 so the resulting milliseconds carry only
				// the time of day as seen in c's zone.
				c.@set(1, 1970);
				c.@set(2, 0);
				c.@set(5, 1);
				c.@set(11, iarr[4] - 1);
				c.@set(12, iarr[5] - 1);
				c.@set(13, iarr[6] - 1);
				c.@set(14, 0);
				java.sql.Time time = new java.sql.Time(c.getTime().getTime());
				
				java.util.TimeZone.setDefault(info);
				return time;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Timestamp toTimestamp(byte[] barr)
		{
			int[] iarr = new int[7];
			
			int index = 0;
			while (index < 7)
			{
				iarr[index] = barr[index];
				index = index + 1;
			}
			// Year minus 1900 and zero-based month as the deprecated Timestamp constructor
			// expects; the last argument sets nanoseconds to 0.
			int info = ((iarr[0] - 100) * 100 + (iarr[1] - 100)) - 1900;
			
			java.sql.Timestamp timestamp = new java.sql.Timestamp(info, iarr[2] - 1, iarr[3], iarr[4] - 1, iarr[5] - 1, iarr[6] - 1, 0);
			
			return timestamp;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static global::java.sql.Timestamp toTimestamp(byte[] barr, java.util.Calendar c)
		{
			int[] iarr = new int[7];
			
			java.util.TimeZone info = global::java.util.TimeZone.getDefault();
			
			int index = 0;
			while (index < 7)
			{
				iarr[index] = barr[index];
				index = index + 1;
			}
			int year = (iarr[0] - 100) * 100 + (iarr[1] - 100);
			if (c == null)
			{
				c = global::java.util.Calendar.getInstance();
			}
			lock (_zoneLock)
			{
				info = global::java.util.TimeZone.getDefault();
				java.util.TimeZone.setDefault(c.getTimeZone());
				c.clear();
				// All six fields come from the bytes, interpreted in c's zone; milliseconds are
				// set to 0.
				c.@set(1, year);
				c.@set(2, iarr[2] - 1);
				c.@set(5, iarr[3]);
				c.@set(11, iarr[4] - 1);
				c.@set(12, iarr[5] - 1);
				c.@set(13, iarr[6] - 1);
				c.@set(14, 0);
				java.sql.Timestamp timestamp = new java.sql.Timestamp(c.getTime().getTime());
				
				java.util.TimeZone.setDefault(info);
				return timestamp;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE() : base(_initDate())
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		
        public DATE(object obj, java.util.Calendar c){
			// Same dispatch as DATE(object), but every conversion reads fields in c's zone; a null
			// obj also throws.
			if (obj is java.sql.Date)
			{
				this.setShareBytes(toBytes((java.sql.Date) obj, c));
			}
			else if (obj is java.sql.Time)
			{
				this.setShareBytes(toBytes((java.sql.Time) obj, c));
			}
			else if (obj is java.sql.Timestamp)
			{
				this.setShareBytes(toBytes((java.sql.Timestamp) obj, c));
			}
			else if (obj is string)
			{
				this.setShareBytes(toBytes((string) obj, c));
			}
			else
			{
				throw new java.sql.SQLException("Initialization failed");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(string str) : base(toBytes(str))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(string str, java.util.Calendar c) : base(toBytes(str, c))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Date d) : base(toBytes(d))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Date d, java.util.Calendar c) : base(toBytes(d, c))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Time t) : base(toBytes(t))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Time t, java.util.Calendar c) : base(toBytes(t, c))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Timestamp t) : base(toBytes(t))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public DATE(java.sql.Timestamp t, java.util.Calendar c) : base(toBytes(t, c))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private static void _printBytes(byte[] a)
		{
			// Debug helper: writes the toString form of a to standard output.
			string str = toString(a);
			global::java.io.PrintStream printStream = global::java.lang.System.@out;
			
			printStream.println(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE addJulianDays(int i1, int i2)
		{
			// Passes the receiver's bytes and both ints to the library's ldxads and wraps the
			// returned bytes in a new DATE.
			byte[] barr = _getLdxLib().ldxads(shareBytes(), i1, i2);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE addMonths(int i)
		{
			byte[] barr = _getLdxLib().ldxadm(shareBytes(), i);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static int checkValidity(byte[] barr)
		{
			// The int comes straight from the library's ldxchk; this method adds no
			// interpretation.
			int result = _getLdxLib().ldxchk(barr);
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual int compareTo(oracle.sql.DATE date)
		{
			// Datum.compareBytes decides the result; the layout puts the most significant field
			// first and the offsets keep every byte non-negative.
			int result = Datum.compareBytes(shareBytes(), date.shareBytes());
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override global::java.sql.Date dateValue()
		{
			return toDate(getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual global::java.sql.Date dateValue(java.util.Calendar c)
		{
			return toDate(getBytes(), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual void diffInJulianDays(oracle.sql.DATE date, int[] iarr1, int[] iarr2)
		{
			// Returns nothing; both byte arrays and the two caller-supplied int arrays go to
			// ldxsub.
			_getLdxLib().ldxsub(shareBytes(), date.shareBytes(), iarr1, iarr2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.NUMBER diffInMonths(oracle.sql.DATE date)
		{
			oracle.sql.NUMBER.__clinit();
			// The two byte arrays go to ldxsbm, and its result bytes are wrapped as a NUMBER
			// rather than a DATE.
			byte[] barr = _getLdxLib().ldxsbm(shareBytes(), date.shareBytes());
			
			return new oracle.sql.NUMBER(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static oracle.sql.DATE fromJulianDays(int i1, int i2)
		{
			byte[] barr = _getLdxLib().ldxdfd(i1, i2);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static oracle.sql.DATE fromText(string str1, string str2, string str3)
		{
			// All three strings are passed unchanged to ldxstd; the resulting bytes become a new
			// DATE.
			byte[] barr = _getLdxLib().ldxstd(str1, str2, str3);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static oracle.sql.DATE getCurrentDate()
		{
			byte[] barr = _getLdxLib().ldxgdt();
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override bool isConvertibleTo(global::java.lang.Class c)
		{
			// Matching is by exact class name, so only these four types report true; subclasses of
			// them report false.
			if (java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Date") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Time") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Timestamp") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.lang.String") == 0)
			{
				
				return true;
			}
			
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE lastDayOfMonth()
		{
			byte[] barr = _getLdxLib().ldxldd(shareBytes());
			
			return new oracle.sql.DATE(barr);
		}

		public override object makeJdbcArray(int i)
		{
			// Array elements are Timestamp because toJdbc converts a DATE to Timestamp.
			java.sql.Timestamp[] timestamps = new java.sql.Timestamp[i];
			
			return timestamps;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static void numberToJulianDays(oracle.sql.NUMBER number, int[] iarr1, int[] iarr2)
		{
			// The NUMBER is passed in its byte form; results travel through the two
			// caller-supplied arrays since the method returns void.
			_getLdxLib().ldxftd(number.toBytes(), iarr1, iarr2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static byte[] parseFormat(string str1, string str2)
		{
			// Returns the library's bytes directly, without wrapping them in a DATE.
			byte[] result = _getLdxLib().ldxsto(str1, str2);
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE round(string str)
		{
			byte[] barr = _getLdxLib().ldxrnd(shareBytes(), str);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE setDayOfWeek(int i)
		{
			byte[] barr = _getLdxLib().ldxnxd(shareBytes(), i);
			
			return new oracle.sql.DATE(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override string stringValue()
		{
			// Uses the unpadded month/day/year hour:minute:second form built by toString(byte[]).
			return toString(getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override global::java.sql.Time timeValue()
		{
			return toTime(getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual global::java.sql.Time timeValue(java.util.Calendar c)
		{
			return toTime(getBytes(), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual global::java.sql.Timestamp timestampValue(java.util.Calendar c)
		{
			// Same fields as timestampValue(), but built in c's zone through the locked
			// default-zone swap.
			return toTimestamp(getBytes(), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual byte[] toBytes()
		{
			return getBytes();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public override object toJdbc()
		{
			// A DATE maps to JDBC as a Timestamp, keeping both date and clock fields.
			return timestampValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual void toJulianDays(int[] iarr1, int[] iarr2)
		{
			_getLdxLib().ldxdtd(shareBytes(), iarr1, iarr2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.NUMBER toNumber()
		{
			oracle.sql.NUMBER.__clinit();
			byte[] barr = _getLdxLib().ldxdyf(shareBytes());
			
			return new oracle.sql.NUMBER(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual string toText(string str1, string str2)
		{
			string result = _getLdxLib().ldxdts(shareBytes(), str1, str2);
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual string toText(byte[] barr, string str)
		{
			// The byte-array overload of ldxdts receives barr in place of a first string argument.
			string result = _getLdxLib().ldxdts(shareBytes(), barr, str);
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual oracle.sql.DATE truncate(string str)
		{
			// Passes the receiver's bytes and str to ldxtrn and wraps the result in a new DATE.
			byte[] barr = _getLdxLib().ldxtrn(shareBytes(), str);
			
			return new oracle.sql.DATE(barr);
		}
	}
}
