/*
 * Converts between java.sql date and time values and a byte encoding of a timestamp, and defines a
 * small holder that pairs a Timestamp with an offset and a flag. Bytes 0 and 1 hold the century
 * and the year within the century, each plus 100. Byte 2 is the 1-based month and byte 3 the day.
 * Bytes 4 to 6 are hour, minute and second, each plus 1, and optional bytes 7 to 10 hold
 * nanoseconds big-endian. The static toBytes overloads encode, while toTimestamp, toDate, toTime
 * and toString decode; the TIMESTAMP instance methods pass their stored bytes through these
 * statics, with Calendar in the default zone except inside TimeZoneConvert.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.sql;
using java.util;

namespace oracle.sql
{
	/// <summary>
	/// Mutable holder for a Timestamp, an int offset and a byte flag; nothing here interprets the
	/// offset or flag, and the Timestamp can be set only through the three-argument constructor.
	/// </summary>
	public class OffsetDST : java.lang.Object
	{
		private Timestamp timestamp;

		private int offset;

		private byte DSTflag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 187, 136, 109, 103, 231, 60 })]
		public OffsetDST()
			: base(
				)
		{
			// Starts at Timestamp(0L), the epoch instant, with offset and flag both zero.
			this.timestamp = new Timestamp(0L);
			this.offset = 0;
			this.DSTflag = 0;
		}

		[LineNumberTable(new byte[] { 159, 133, 67, 136, 103, 103, 231, 60 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OffsetDST(Timestamp t, int i, byte b)
			: base(
				)
		{
			// The byte to sbyte to int to byte round trip keeps the same bit pattern, so the flag
			// is stored unchanged; setDSTFLAG and getDSTFLAG do the same.
			int b2 = (sbyte)b;
			this.timestamp = t;
			this.offset = i;
			this.DSTflag = (byte)b2;
		}

		public virtual byte getDSTFLAG()
		{
			return (byte)(sbyte)this.DSTflag;
		}

		public virtual int getOFFSET()
		{
			return this.offset;
		}

		public virtual Timestamp getTimestamp()
		{
			// Returns the held reference, so changes a caller makes to the mutable Timestamp show
			// up in this holder too.
			return this.timestamp;
		}

		public virtual void setDSTFLAG(byte b)
		{
			int b2 = (sbyte)b;
			this.DSTflag = (byte)b2;
		}

		public virtual void setOFFSET(int i)
		{
			this.offset = i;
		}
	}
	/// <summary>
	/// Datum whose bytes use the 7-byte layout (no fraction) or the 11-byte layout (with
	/// nanoseconds); every constructor except the byte[] one encodes its argument through the
	/// matching static toBytes before handing it to the base.
	/// </summary>
	public class TIMESTAMP : Datum
	{
		/// <summary>
		/// Century and year bytes carry a +100 bias, so 119 with DECADE_INIT 170 decodes to year
		/// 1970, and 119 with DECADE_DEFAULT 100 decodes to year 1900.
		/// </summary>
		private static int CENTURY_DEFAULT = 119;

		private static int DECADE_DEFAULT = 100;

		private static int MONTH_DEFAULT = 1;

		private static int DAY_DEFAULT = 1;

		private static int DECADE_INIT = 170;

		private static int JAVA_YEAR = 1970;

		private static int JAVA_MONTH = 0;

		private static int JAVA_DATE = 1;

		/// <summary>
		/// Decoders choose the layout by comparing the array length with SIZE_TIMESTAMP; only an
		/// exact 11 is read as having nanosecond bytes.
		/// </summary>
		private static int SIZE_TIMESTAMP = 11;

		private static int SIZE_TIMESTAMP_NOFRAC = 7;

		private static int SIZE_DATE = 7;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 30, 9 })]
		public TIMESTAMP(byte[] barr)
			: base(barr)
		{
		}

		/// <summary>
		/// A null Timestamp makes toBytes return null, and that null is what reaches the base
		/// constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 73, 14 })]
		public TIMESTAMP(Timestamp t)
			: base(TIMESTAMP.toBytes(t))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 16, 13 })]
		public TIMESTAMP()
			: base(TIMESTAMP.initTimestamp())
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 104, 14 })]
		public TIMESTAMP(string str)
			: base(TIMESTAMP.toBytes(str))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 59, 14 })]
		public TIMESTAMP(java.sql.Date d)
			: base(TIMESTAMP.toBytes(d))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 14 })]
		public TIMESTAMP(Time t)
			: base(TIMESTAMP.toBytes(t))
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 88, 14 })]
		public TIMESTAMP(DATE date)
			: base(TIMESTAMP.toBytes(date))
		{
		}

		/// <summary>
		/// Year (119-100)*100 + (170-100) = 1970, month 1, day 1, and time bytes of 1 that decode
		/// to hour, minute and second zero. The array is 11 bytes long with bytes 7 to 10 left
		/// zero, so decoders read zero nanoseconds.
		/// </summary>
		[LineNumberTable(new byte[] { 162, 116, 139, 105, 105, 105, 105, 100, 100, 132 })]
		private static byte[] initTimestamp()
		{
			byte[] bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP];
			bytes[0] = (byte)(sbyte)TIMESTAMP.CENTURY_DEFAULT;
			bytes[1] = (byte)(sbyte)TIMESTAMP.DECADE_INIT;
			bytes[2] = (byte)(sbyte)TIMESTAMP.MONTH_DEFAULT;
			bytes[3] = (byte)(sbyte)TIMESTAMP.DAY_DEFAULT;
			bytes[4] = 1;
			bytes[5] = 1;
			bytes[6] = 1;
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(375)]
		public override Timestamp timestampValue(
			)
		{
			// Decodes the stored bytes on every call, producing a new Timestamp interpreted in the
			// default zone.
			return TIMESTAMP.toTimestamp(base.getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(585)]
		public static byte[] toBytes(string str)
		{
			// Timestamp.valueOf accepts only the JDBC escape form yyyy-[m]m-[d]d hh:mm:ss[.f...]
			// and throws IllegalArgumentException for other text.
			return TIMESTAMP.toBytes(Timestamp.valueOf(str));
		}

		[LineNumberTable(new byte[] { 161, 114, 99, 130, 107, 134, 135, 113, 122, 109, 107, 100, 100, 132 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] toBytes(java.sql.Date d)
		{
			if (d == null)
			{
				return null;
			}
			byte[] bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			// Calendar.getInstance uses the default zone, so the day written is the local calendar
			// day of the Date's instant.
			Calendar instance = Calendar.getInstance();
			instance.setTime(d);
			// Calendar field 1 is YEAR: year 2016 gives 20+100 = 120 and 16+100 = 116. Field 2 is
			// MONTH, which is 0-based, hence the +1, and field 5 is DAY_OF_MONTH.
			bytes[0] = (byte)(sbyte)(instance.get(1) / 100 + 100);
			bytes[1] = (byte)(sbyte)(instance.get(1) % 100 + 100);
			bytes[2] = (byte)(sbyte)(instance.get(2) + 1);
			bytes[3] = (byte)(sbyte)instance.get(5);
			// Time bytes of 1 mean midnight, so any time of day held in the Date is dropped.
			bytes[4] = 1;
			bytes[5] = 1;
			bytes[6] = 1;
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 85, 99, 130, 107, 102, 135, 105, 105, 105, 105, 110, 110, 142 })]
		public static byte[] toBytes(Time t)
		{
			if (t == null)
			{
				return null;
			}
			byte[] bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			Calendar instance = Calendar.getInstance();
			instance.setTime(t);
			// The date part is fixed at year 1900, month 1, day 1; only the time of day comes from
			// the Time.
			bytes[0] = (byte)(sbyte)TIMESTAMP.CENTURY_DEFAULT;
			bytes[1] = (byte)(sbyte)TIMESTAMP.DECADE_DEFAULT;
			bytes[2] = (byte)(sbyte)TIMESTAMP.MONTH_DEFAULT;
			bytes[3] = (byte)(sbyte)TIMESTAMP.DAY_DEFAULT;
			// Fields 11, 12 and 13 are HOUR_OF_DAY, MINUTE and SECOND, each plus 1, so 13:05:00
			// becomes 14, 6, 1. Milliseconds are discarded.
			bytes[4] = (byte)(sbyte)(instance.get(11) + 1);
			bytes[5] = (byte)(sbyte)(instance.get(12) + 1);
			bytes[6] = (byte)(sbyte)(instance.get(13) + 1);
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 143, 99, 194, 199, 99, 43, 162, 139, 134, 167, 113, 122, 109, 107, 110, 110, 238, 71, 131, 104, 110, 110, 172 })]
		public static byte[] toBytes(Timestamp t)
		{
			if (t == null)
			{
				return null;
			}
			int nanos = t.getNanos();
			byte[] bytes;
			// The 11-byte form is chosen only for a nonzero fraction, so whole-second values
			// encode in 7 bytes.
			if (nanos != 0)
			{
				bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			Calendar instance = Calendar.getInstance();
			// Calendar resolves only to milliseconds, so the fraction is taken from getNanos
			// rather than from the Calendar.
			instance.setTime(t);
			bytes[0] = (byte)(sbyte)(instance.get(1) / 100 + 100);
			bytes[1] = (byte)(sbyte)(instance.get(1) % 100 + 100);
			bytes[2] = (byte)(sbyte)(instance.get(2) + 1);
			bytes[3] = (byte)(sbyte)instance.get(5);
			bytes[4] = (byte)(sbyte)(instance.get(11) + 1);
			bytes[5] = (byte)(sbyte)(instance.get(12) + 1);
			bytes[6] = (byte)(sbyte)(instance.get(13) + 1);
			if (nanos != 0)
			{
				// Big-endian nanoseconds: 500,000,000 is 0x1DCD6500, which is stored as 0x1D,
				// 0xCD, 0x65, 0x00.
				bytes[7] = (byte)(sbyte)(nanos >> 24);
				bytes[8] = (byte)(sbyte)(nanos >> 16 & 255);
				bytes[9] = (byte)(sbyte)(nanos >> 8 & 255);
				bytes[10] = (byte)(sbyte)(nanos & 255);
			}
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 196, 99, 130, 139, 143 })]
		public static byte[] toBytes(DATE date)
		{
			if (date == null)
			{
				return null;
			}
			byte[] bytes = new byte[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			// Copies the first 7 bytes of the DATE encoding unchanged, so the result never carries
			// nanoseconds; the DATE array needs at least 7 bytes.
			ByteCodeHelper.arraycopy_primitive_1(date.getBytes(), 0, bytes, 0, 7);
			return bytes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 175, 131, 104, 43, 162, 139, 100, 38, 233, 69, 241, 69, 135, 105, 109, 107, 110, 110, 110, 202, 206, 201, 136, 104, 107, 107, 175, 233, 56, 226, 75, 168 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static Timestamp toTimestamp(byte[] barr)
		{
			int length = barr.Length;
			int[] values;
			// Copying into ints lets the arithmetic below treat each stored byte as 0 to 255.
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			for (int i = 0; i < barr.Length; i++)
			{
				values[i] = barr[i];
			}
			// Removes the +100 bias: bytes 120 and 116 give 20*100 + 16 = 2016.
			int year = (values[0] - 100) * 100 + (values[1] - 100);
			Calendar instance = Calendar.getInstance();
			instance.set(1, year);
			instance.set(2, values[2] - 1);
			instance.set(5, values[3]);
			// The month and the time fields are shifted back for Calendar, and milliseconds are
			// cleared so the instant holds whole seconds before nanoseconds are applied.
			instance.set(11, values[4] - 1);
			instance.set(12, values[5] - 1);
			instance.set(13, values[6] - 1);
			instance.set(14, 0);
			// The Calendar uses the default zone, so the same bytes yield different instants under
			// different default zones.
			long time = instance.getTime().getTime();
			Timestamp timestamp = new Timestamp(time);
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				int nanos = values[7] << 24;
				nanos |= values[8] << 16;
				nanos |= values[9] << 8;
				nanos |= values[10] & 255;
				// setNanos replaces the whole fractional second, including any milliseconds
				// carried by Timestamp(long).
				timestamp.setNanos(nanos);
			}
			else
			{
				timestamp.setNanos(0);
			}
			return timestamp;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 162, 30, 135, 131, 104, 43, 162, 203, 100, 38, 232, 69, 199, 146, 136, 136, 140, 106, 109, 107, 110, 110, 238, 69, 170, 234, 69, 206, 199, 105, 226, 69, 136, 104, 107, 107, 111, 233, 58, 226, 74, 168 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TIMESTAMP TimeZoneConvert(Connection c, TIMESTAMP timestamp, java.util.TimeZone tz1, java.util.TimeZone tz2)
		{
			byte[] bytes = timestamp.getBytes();
			int length = bytes.Length;
			int[] values;
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			for (int i = 0; i < length; i++)
			{
				values[i] = bytes[i];
			}
			// The process-wide default zone is saved here because it is replaced with tz1 below;
			// the finally block restores it even if the field setting or the adjustment throws.
			java.util.TimeZone @default = java.util.TimeZone.getDefault();
			int year = (values[0] - 100) * 100 + (values[1] - 100);
			// instance holds the stored wall-clock fields in tz1, and instance2 in tz2 goes to
			// TIMESTAMPLTZ.TimeZoneAdjust with the connection; instance2 is read afterwards for
			// the resulting instant.
			Calendar instance = Calendar.getInstance(tz1);
			Calendar instance2 = Calendar.getInstance(tz2);
			java.util.TimeZone.setDefault(instance.getTimeZone());
			long time;
			try
			{
				instance.set(1, year);
				instance.set(2, values[2] - 1);
				instance.set(5, values[3]);
				instance.set(11, values[4] - 1);
				instance.set(12, values[5] - 1);
				instance.set(13, values[6] - 1);
				instance.set(14, 0);
				TIMESTAMPLTZ.TimeZoneAdjust(c, instance, instance2);
				time = instance2.getTime().getTime();
			}
			finally
			{
				java.util.TimeZone.setDefault(@default);
			}
			Timestamp timestamp2 = new Timestamp(time);
			// Nanoseconds come from the source bytes rather than the converted instant, so the
			// fraction passes through unchanged.
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				int nanos = values[7] << 24;
				nanos |= values[8] << 16;
				nanos |= values[9] << 8;
				nanos |= values[10] & 255;
				timestamp2.setNanos(nanos);
			}
			else
			{
				timestamp2.setNanos(0);
			}
			// Re-encoding goes through toBytes(Timestamp), which reads the fields in the default
			// zone restored above.
			return new TIMESTAMP(timestamp2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 252, 114, 114, 114, 114, 130 })]
		public override bool isConvertibleTo(java.lang.Class c)
		{
			// Exact match of the class name against four names, where compareTo returning 0 means
			// equal strings; subclasses and any other names give false.
			return java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Date") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Time") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.sql.Timestamp") == 0 || java.lang.String.instancehelper_compareTo(c.getName(), "java.lang.String") == 0;
		}

		[LineNumberTable(new byte[] { 161, 238, 135 })]
		public override object makeJdbcArray(int i)
		{
			// Returns an array of length i with every element null, for the caller to fill.
			return new Timestamp[i];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(440)]
		public virtual byte[] toBytes()
		{
			// Returns the base's byte array in the 7- or 11-byte layout.
			return base.getBytes();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 160, 244, 139, 142 })]
		public static DATE toDATE(byte[] barr)
		{
			byte[] dateBytes = new byte[TIMESTAMP.SIZE_DATE];
			// Keeps the date and time bytes and drops any nanosecond bytes, so barr needs at least
			// 7 bytes.
			ByteCodeHelper.arraycopy_primitive_1(barr, 0, dateBytes, 0, TIMESTAMP.SIZE_DATE);
			return new DATE(dateBytes);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 72, 131, 104, 43, 162, 139, 100, 38, 233, 70, 209, 135, 105, 109, 107, 110, 110, 110, 234, 70, 206 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static java.sql.Date toDate(byte[] barr)
		{
			// Decodes like toTimestamp but ignores bytes 7 to 10; the millisecond value still
			// includes the hour, minute and second from bytes 4 to 6.
			int length = barr.Length;
			int[] values;
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			for (int i = 0; i < barr.Length; i++)
			{
				values[i] = barr[i];
			}
			int year = (values[0] - 100) * 100 + (values[1] - 100);
			Calendar instance = Calendar.getInstance();
			instance.set(1, year);
			instance.set(2, values[2] - 1);
			instance.set(5, values[3]);
			instance.set(11, values[4] - 1);
			instance.set(12, values[5] - 1);
			instance.set(13, values[6] - 1);
			instance.set(14, 0);
			long time = instance.getTime().getTime();
			return new java.sql.Date(time);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(597)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public override object toJdbc()
		{
			// Goes through timestampValue, so the JDBC object is a Timestamp decoded in the
			// default zone.
			return this.timestampValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 19, 162, 131, 104, 43, 162, 203, 132, 102, 44, 162, 230, 59, 233, 72, 104, 104, 136, 146, 136, 109, 111, 111, 179, 127, 14, 114, 114, 114, 114, 38, 231, 60 })]
		public static string toString(byte[] barr)
		{
			// Produces year-month-day.hour.minute. second. nanos text with no zero padding and no
			// Calendar, so no time zone is involved.
			int nanos = 0;
			int length = barr.Length;
			int[] values;
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			for (int i = 0; i < barr.Length; i++)
			{
				// Maps each byte to 0 to 255 by adding 256 to negative signed values.
				if ((sbyte)barr[i] < 0)
				{
					values[i] = (sbyte)barr[i] + 256;
				}
				else
				{
					values[i] = (sbyte)barr[i];
				}
			}
			// Only the time fields drop their +1 bias, so an hour byte of 14 prints as 13; the
			// month byte is already 1-based and prints as stored.
			values[4] = values[4] - 1;
			values[5] = values[5] - 1;
			values[6] = values[6] - 1;
			int year = (values[0] - 100) * 100 + (values[1] - 100);
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				// With 7 bytes nanos stays 0, so the text still ends with a nanosecond field.
				nanos = (values[7] & 255) << 24;
				nanos |= (values[8] & 255) << 16;
				nanos |= (values[9] & 255) << 8;
				nanos |= (values[10] & 255 & 255);
			}
			return new java.lang.StringBuffer(java.lang.String.valueOf(year)).append("-").append(values[2]).append("-").append(values[3]).append(".").append(values[4]).append(".").append(values[5]).append(". ")
				.append(values[6])
				.append(". ")
				.append(nanos)
				.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 160, 126, 131, 104, 43, 162, 139, 100, 38, 233, 69, 209, 135, 105, 109, 107, 110, 110, 110, 202, 206 })]
		public static Time toTime(byte[] barr)
		{
			// Decodes the full date and time like toTimestamp, so the Time's millisecond value
			// keeps the stored date rather than a fixed one; nanoseconds are ignored.
			int length = barr.Length;
			int[] values;
			if (length == TIMESTAMP.SIZE_TIMESTAMP)
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP];
			}
			else
			{
				values = new int[TIMESTAMP.SIZE_TIMESTAMP_NOFRAC];
			}
			for (int i = 0; i < barr.Length; i++)
			{
				values[i] = barr[i];
			}
			int year = (values[0] - 100) * 100 + (values[1] - 100);
			Calendar instance = Calendar.getInstance();
			instance.set(1, year);
			instance.set(2, values[2] - 1);
			instance.set(5, values[3]);
			instance.set(11, values[4] - 1);
			instance.set(12, values[5] - 1);
			instance.set(13, values[6] - 1);
			instance.set(14, 0);
			long time = instance.getTime().getTime();
			return new Time(time);
		}
	}
}
