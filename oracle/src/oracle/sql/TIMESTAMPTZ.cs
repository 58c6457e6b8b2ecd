/*
 * Converts between java.sql date and time values and a 13-byte timestamp-with-time-zone layout
 * held by the Datum base. Bytes 0-1 hold century and year-of-century, each plus 100. Bytes 2-6
 * hold month and day, then hour, minute and second each plus 1, and bytes 7-10 hold nanoseconds
 * big-endian. Bytes 11-12 hold either a biased hour/minute offset or, when bit 128 of byte 11 is
 * set, a region id split across both bytes. Each toBytes overload loads the value into a Calendar,
 * finds the zone offset from a "Custom" zone's raw offset or through ZONEIDMAP and TIMEZONETAB,
 * subtracts it and writes the shifted fields; the toTimestamp, toDate, toTime and toDATE readers
 * set the stored fields on a default-zone Calendar and add the offset back, and before each
 * TIMEZONETAB offset lookup an id that checkID reports is first passed to updateTable with the
 * connection.
 */
using System;
using IKVM.Attributes;
using oracle;
using oracle.jdbc;
using System.Runtime.CompilerServices;
using oracle.sql;
using java.sql;
using java.util;
using Date = java.sql.Date;
using TimeZone = java.util.TimeZone;

namespace oracle.sql
{
	
	/// <summary>
	/// Holds its value only as the byte array kept by Datum; the static converters also work on raw
	/// arrays without an instance.
	/// </summary>
	public class TIMESTAMPTZ : Datum
	{
		
		/// <summary>
		/// Wraps an already encoded array as it is; no length or field checks are made here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TIMESTAMPTZ(byte[] barr)
			: base(barr)
		{
		}
		
		/// <summary>
		/// Rebuilds bits 6 to 12 of a region id from byte 11 by masking off the region flag and
		/// shifting left 6; byte 132 gives 4 &lt;&lt; 6 = 256.
		/// </summary>
		private static int getHighOrderbits(int a)
		{
			return (a & 127) << 6;
		}
		
		/// <summary>
		/// Undoes the plus-100 bias of both year bytes: bytes 120 and 124 give (20 * 100) + 24 =
		/// 2024.
		/// </summary>
		private static int getJavaYear(int a, int b)
		{
			return (a - 100) * 100 + (b - 100);
		}

		
		/// <summary>
		/// Rebuilds bits 0 to 5 of a region id from byte 12, where they sit in the top six bits;
		/// byte 176 gives 44, so with the high part 256 the id is 300.
		/// </summary>
		private static int getLowOrderbits(int a)
		{
			return (a & 252) >> 2;
		}

		/// <summary>
		/// Builds the value for the parameterless constructor: bytes 119 and 170 decode through
		/// getJavaYear to 1970, month and day bytes give January 1, and time bytes of 1 decode to
		/// 00:00:00 with zero nanoseconds. The zone is the default Calendar zone's region id,
		/// stored with the region flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] initTimestamptz()
		{
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			Calendar calendar = Calendar.getInstance();
			bytes[0] = (byte)CENTURY_DEFAULT;
			bytes[1] = (byte)DECADE_INIT;
			bytes[2] = (byte)MONTH_DEFAULT;
			bytes[3] = (byte)DAY_DEFAULT;
			bytes[4] = 1;
			bytes[5] = 1;
			bytes[6] = 1;
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			string zoneName = calendar.getTimeZone().getID();
			// The high part is written first and the flag ORed in after, since setHighOrderbits
			// returns at most 127 and leaves bit 7 free.
			bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(zoneName));
			bytes[11] |= REGIONIDBIT;
			bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(zoneName));
			return bytes;
		}
		
		/// <summary>
		/// Keeps bits 6 to 12 of a region id (mask 8128) and moves them down to bits 0 to 6, so ids
		/// up to 8191 fit; id 300 gives 4, which becomes byte 132 once the flag is added.
		/// </summary>
		private static int setHighOrderbits(int a)
		{
			return (a & 8128) >> 6;
		}
		
		/// <summary>
		/// Keeps the low six bits of a region id and moves them into bits 2 to 7; id 300 has low
		/// bits 44, stored as 176, with bits 0 and 1 left clear.
		/// </summary>
		private static int setLowOrderbits(int a)
		{
			return (a & 63) << 2;
		}
		
		/// <summary>
		/// Parses the text with Timestamp.valueOf, which expects the JDBC yyyy-mm-dd hh:mm:ss[.f]
		/// form and throws IllegalArgumentException otherwise, then encodes it in the session zone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c, string str)
		{
			return toBytes(c, Timestamp.valueOf(str));
		}
		
		/// <summary>
		/// Same parse as above, but the zone and daylight test come from the given calendar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c1, string str, Calendar c2)
		{
			return toBytes(c1, Timestamp.valueOf(str), c2);
		}
		
		/// <summary>
		/// Encodes a date in the connection's session zone, or the default zone when the session
		/// zone is null; the connection must be an OracleConnection or the cast fails. Hour, minute
		/// and second are cleared before the offset is found, so the stored value is local midnight
		/// shifted by the offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c, Date d)
		{
			// A null date gives a null array rather than an exception.
			if (d == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			string sessionTimeZone = ((OracleConnection)c).getSessionTimeZone();
			Calendar calendar;
			if (sessionTimeZone == null)
			{
				calendar = Calendar.getInstance();
			}
			else
			{
				calendar = Calendar.getInstance(TimeZone.getTimeZone(sessionTimeZone));
			}
			calendar.setTime(d);
			int firer;
			// The daylight flag is taken from the original value, before its time of day is
			// cleared below.
			if (calendar.getTimeZone().inDaylightTime(d))
			{
				firer = 1;
			}
			else
			{
				firer = 0;
			}
			// Calendar fields 11, 12 and 13 are hour of day, minute and second; milliseconds are
			// left as they are but are never written, since bytes 7-10 are zeroed below.
			calendar.set(11, 0);
			calendar.set(12, 0);
			calendar.set(13, 0);
			int offset;
			// A "Custom" zone has no region id, so its raw offset is stored directly with the
			// biases: +5:30 (19800000 ms) becomes 5 + 20 = 25 and 30 + 60 = 90.
			if (calendar.getTimeZone().getID() == (object)"Custom")
			{
				offset = calendar.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = calendar.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				// A zone ID that ZONEIDMAP cannot map is rejected before TIMEZONETAB is consulted.
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				// When checkID returns true for this id, updateTable is called with the connection
				// before the lookup below, so that lookup runs after the update.
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				// getLocalOffset fills offsetDST with an offset in milliseconds and a DST flag,
				// and returns a status code.
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				// When the value is in daylight time and the status is 1, one hour is added if the
				// returned DST flag is 0; a nonzero flag ends in an SQLException with no message.
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset += HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				// The region id goes into bytes 11 and 12 instead of an offset; the offset found
				// above only shifts the date and time fields.
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			// Subtracting the offset shifts the local fields: 10:30 at +2:00 becomes 08:30. The
			// remainder gives the minutes, so +5:30 moves 5 hours and then 30 minutes.
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			// Year 2024 is stored as 20 + 100 = 120 and 24 + 100 = 124; the 0-based Calendar month
			// is stored 1-based, and hour, minute and second each plus 1, so 08:30:00 becomes 9,
			// 31, 1.
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			// This overload stores no fractional seconds, so the nanosecond bytes are zero.
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			return bytes;
		}
		
		/// <summary>
		/// Like the session-zone Date overload, but the fields sit on a default-zone Calendar while
		/// the zone ID, daylight test and any "Custom" raw offset come from c2, which is
		/// dereferenced once d is non-null. c1 is used only for updateTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c1, Date d, Calendar c2)
		{
			if (d == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			Calendar calendar = Calendar.getInstance();
			calendar.setTime(d);
			// Daylight time is judged in c2's zone, not in the default zone of the calendar that
			// holds the fields.
			int firer = (c2.getTimeZone().inDaylightTime(d) ? 1 : 0);
			calendar.set(11, 0);
			calendar.set(12, 0);
			calendar.set(13, 0);
			int offset;
			if (c2.getTimeZone().getID() == (object)"Custom")
			{
				offset = c2.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = c2.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c1, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset = offset + HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			return bytes;
		}
		
		/// <summary>
		/// Encodes a time of day in the session zone, or the default zone when none is set. The
		/// date part is replaced before the offset is found, so the stored value is that fixed day
		/// shifted by the offset. Unlike the other overloads, the status from getLocalOffset is not
		/// checked, so no daylight hour is added here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c, Time t)
		{
			// A null time gives a null array.
			if (t == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			string sessionTimeZone = ((OracleConnection)c).getSessionTimeZone();
			Calendar calendar;
			if (sessionTimeZone == null)
			{
				calendar = Calendar.getInstance();
			}
			else
			{
				calendar = Calendar.getInstance(TimeZone.getTimeZone(sessionTimeZone));
			}
			calendar.setTime(t);
			int firer;
			if (calendar.getTimeZone().inDaylightTime(t))
			{
				firer = 1;
			}
			else
			{
				firer = 0;
			}
			// Calendar field 1 is the year, 2 the 0-based month and 5 the day of month; (119 -
			// 100) * 100 + 100 % 100 = 1900, month index 0 and day 1 give January 1, 1900.
			calendar.set(1, (CENTURY_DEFAULT - 100) * 100 + DECADE_DEFAULT % 100);
			calendar.set(2, MONTH_DEFAULT - 1);
			calendar.set(5, DAY_DEFAULT);
			int offset;
			if (calendar.getTimeZone().getID() == (object)"Custom")
			{
				offset = calendar.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = calendar.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			return bytes;
		}

		/// <summary>
		/// Fixes the date to the same day as the session-zone Time overload but keeps the fields on
		/// a default-zone calendar and takes the zone and daylight test from c2; here the daylight
		/// adjustment does apply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c1, Time t, Calendar c2)
		{
			if (t == null)
			{
				return null;
			}
			Calendar calendar = Calendar.getInstance();
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			calendar.setTime(t);
			int firer = (c2.getTimeZone().inDaylightTime(t) ? 1 : 0);
			calendar.set(1, (CENTURY_DEFAULT - 100) * 100 + DECADE_DEFAULT % 100);
			calendar.set(2, MONTH_DEFAULT - 1);
			calendar.set(5, DAY_DEFAULT);
			int offset;
			if (c2.getTimeZone().getID() == (object)"Custom")
			{
				offset = c2.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = c2.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c1, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset += HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			// Field 11 here and field 10 in the other overloads both add whole hours, so the shift
			// is the same.
			calendar.add(11, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			return bytes;
		}
		
		/// <summary>
		/// Encodes a full timestamp, keeping both date and time, in the session zone or the default
		/// zone when none is set, and also stores its nanoseconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c, Timestamp t)
		{
			// A null timestamp gives a null array.
			if (t == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			string sessionTimeZone = ((OracleConnection)c).getSessionTimeZone();
			Calendar calendar;
			if (sessionTimeZone == null)
			{
				calendar = Calendar.getInstance();
			}
			else
			{
				calendar = Calendar.getInstance(TimeZone.getTimeZone(sessionTimeZone));
			}
			calendar.setTime(t);
			int firer;
			if (calendar.getTimeZone().inDaylightTime(t))
			{
				firer = 1;
			}
			else
			{
				firer = 0;
			}
			int offset;
			if (calendar.getTimeZone().getID() == (object)"Custom")
			{
				offset = calendar.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = calendar.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset += HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			// Nanoseconds are written big-endian: 123456789 (0x075BCD15) becomes 7, 91, 205, 21.
			bytes[7] = (byte)(t.getNanos() >> 24);
			bytes[8] = (byte)(t.getNanos() >> 16);
			bytes[9] = (byte)(t.getNanos() >> 8);
			bytes[10] = (byte)t.getNanos();
			return bytes;
		}

		/// <summary>
		/// Keeps the value's fields on a default-zone calendar and uses c2 only for the zone ID,
		/// the daylight test and a "Custom" raw offset; nanoseconds are stored as in the
		/// session-zone overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c1, Timestamp t, Calendar c2)
		{
			if (t == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			Calendar calendar = Calendar.getInstance();
			calendar.setTime(t);
			int firer = (c2.getTimeZone().inDaylightTime(t) ? 1 : 0);
			int offset;
			if (c2.getTimeZone().getID() == (object)"Custom")
			{
				offset = c2.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = c2.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c1, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				// This lookup is done on the default-zone calendar that holds the value.
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset += HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			bytes[7] = (byte)(t.getNanos() >> 24);
			bytes[8] = (byte)(t.getNanos() >> 16);
			bytes[9] = (byte)(t.getNanos() >> 8);
			bytes[10] = (byte)t.getNanos();
			return bytes;
		}
		
		/// <summary>
		/// Converts the DATE through DATE.toDate twice, once for the calendar and once for the
		/// daylight test, and always uses the default zone; the connection is only passed to
		/// updateTable. The time of day is kept and nanoseconds are zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public static byte[] toBytes(Connection c, DATE date)
		{
			if (date == null)
			{
				return null;
			}
			byte[] bytes = new byte[SIZE_TIMESTAMPTZ];
			Calendar calendar = Calendar.getInstance();
			calendar.setTime(DATE.toDate(date.toBytes()));
			int firer;
			if (calendar.getTimeZone().inDaylightTime(DATE.toDate(date.toBytes())))
			{
				firer = 1;
			}
			else
			{
				firer = 0;
			}
			int offset;
			if (calendar.getTimeZone().getID() == (object)"Custom")
			{
				offset = calendar.getTimeZone().getRawOffset();
				bytes[11] = (byte)(offset / HOUR_MILLISECOND + OFFSET_HOUR);
				bytes[12] = (byte)(offset % HOUR_MILLISECOND / MINUTE_MILLISECOND + OFFSET_MINUTE);
			}
			else
			{
				string id = calendar.getTimeZone().getID();
				int zoneId = ZONEIDMAP.getID(id);
				if (zoneId == ZONEIDMAP.INV_ZONEID)
				{
					throw new SQLException("Timezone not supported");
				}
				if (TIMEZONETAB.checkID(zoneId))
				{
					TIMEZONETAB.updateTable(c, zoneId);
				}
				OffsetDST offsetDST = new OffsetDST();
				sbyte status = (sbyte)TIMEZONETAB.getLocalOffset(calendar, zoneId, offsetDST);
				offset = offsetDST.getOFFSET();
				if (firer != 0 && status == 1)
				{
					if ((sbyte)offsetDST.getDSTFLAG() == 0)
					{
						offset += HOUR_MILLISECOND;
					}
					else
					{
						throw new SQLException();
					}
				}
				bytes[11] = (byte)TIMESTAMPTZ.setHighOrderbits(ZONEIDMAP.getID(id));
				bytes[11] |= REGIONIDBIT;
				bytes[12] = (byte)TIMESTAMPTZ.setLowOrderbits(ZONEIDMAP.getID(id));
			}
			calendar.add(10, -(offset / HOUR_MILLISECOND));
			calendar.add(12, -(offset % HOUR_MILLISECOND) / MINUTE_MILLISECOND);
			bytes[0] = (byte)(calendar.get(1) / 100 + 100);
			bytes[1] = (byte)(calendar.get(1) % 100 + 100);
			bytes[2] = (byte)(calendar.get(2) + 1);
			bytes[3] = (byte)calendar.get(5);
			bytes[4] = (byte)(calendar.get(11) + 1);
			bytes[5] = (byte)(calendar.get(12) + 1);
			bytes[6] = (byte)(calendar.get(13) + 1);
			bytes[7] = 0;
			bytes[8] = 0;
			bytes[9] = 0;
			bytes[10] = 0;
			return bytes;
		}

		/// <summary>
		/// Decodes the layout: the stored fields are set on a default-zone Calendar, then the
		/// offset is added back, from TIMEZONETAB.getOffset for a region id or from the biased
		/// bytes otherwise. The array must hold at least 13 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static Timestamp toTimestamp(Connection c, byte[] barr)
		{
			int[] fields = new int[SIZE_TIMESTAMPTZ];
			for (int i = 0; i < SIZE_TIMESTAMPTZ; i++)
			{
				// C# bytes are unsigned, so each field is 0 to 255 and the region-flag test below
				// sees bit 7 directly.
				fields[i] = barr[i];
			}
			Calendar calendar = Calendar.getInstance();
			int javaYear = getJavaYear(fields[0], fields[1]);
			calendar.set(1, javaYear);
			calendar.set(2, fields[2] - 1);
			calendar.set(5, fields[3]);
			calendar.set(11, fields[4] - 1);
			calendar.set(12, fields[5] - 1);
			calendar.set(13, fields[6] - 1);
			// Clearing milliseconds drops the current time's milliseconds from
			// Calendar.getInstance; sub-second precision comes back from the nanosecond bytes.
			calendar.set(14, 0);
			// Bit 7 of byte 11 marks a region id; otherwise bytes 11 and 12 are an offset biased
			// by 20 hours and 60 minutes.
			if ((fields[11] & REGIONIDBIT) != 0)
			{
				int id = getHighOrderbits(fields[11]);
				id += getLowOrderbits(fields[12]);
				if (TIMEZONETAB.checkID(id))
				{
					TIMEZONETAB.updateTable(c, id);
				}
				// getOffset is given the calendar holding the stored fields; its millisecond
				// result is split into hours and remaining minutes and added, the reverse of the
				// subtraction in toBytes.
				int offset = TIMEZONETAB.getOffset(calendar, id);
				calendar.add(10, offset / HOUR_MILLISECOND);
				calendar.add(12, offset % HOUR_MILLISECOND / MINUTE_MILLISECOND);
			}
			else
			{
				// For example, bytes 25 and 90 add 5 hours and 30 minutes.
				calendar.add(10, fields[11] - OFFSET_HOUR);
				calendar.add(12, fields[12] - OFFSET_MINUTE);
			}
			long time = calendar.getTime().getTime();
			// setNanos replaces the fractional second of the Timestamp with the four stored bytes.
			Timestamp result = new Timestamp(time);
			int nanos = fields[7] << 24;
			nanos = nanos + (fields[8] << 16);
			nanos = nanos + (fields[9] << 8);
			nanos += fields[10] & 255;
			result.setNanos(nanos);
			return result;
		}
		
		/// <summary>
		/// Assigns every constant; CENTURY_DEFAULT with DECADE_INIT gives the 1970 start year, and
		/// with DECADE_DEFAULT the 1900 year used for Time values.
		/// </summary>
		static TIMESTAMPTZ()
		{
			CENTURY_DEFAULT = 119;
			DECADE_DEFAULT = 100;
			MONTH_DEFAULT = 1;
			DAY_DEFAULT = 1;
			DECADE_INIT = 170;
			// Milliseconds per hour and per minute, used to split offsets into hours and minutes.
			HOUR_MILLISECOND = 3600000;
			MINUTE_MILLISECOND = 60000;
			JAVA_YEAR = 1970;
			JAVA_MONTH = 0;
			JAVA_DATE = 1;
			// 13 bytes per value: 11 date, time and nanosecond bytes plus 2 zone bytes.
			SIZE_TIMESTAMPTZ = 13;
			SIZE_TIMESTAMP = 11;
			// Biases added to a fixed offset's hour and minute parts so negative parts still fit
			// as small positive bytes: -5 hours is stored as 15.
			OFFSET_HOUR = 20;
			OFFSET_MINUTE = 60;
			// Bit 7 of byte 11 tells a region id from a fixed offset.
			REGIONIDBIT = 128;
		}
		
		/// <summary>
		/// Starts at 1970-01-01 00:00:00 in the default Calendar zone, as built by initTimestamptz.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TIMESTAMPTZ()
			: base(TIMESTAMPTZ.initTimestamptz())
		{
		}
		
		/// <summary>
		/// Errors from Timestamp.valueOf and SQLExceptions from toBytes surface from these
		/// constructors unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c, string str)
			: base(toBytes(c, str))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c1, string str, Calendar c2)
			: base(toBytes(c1, str, c2))
		{
		}
		
		/// <summary>
		/// The constructors below pass the array from the matching toBytes overload to Datum; a
		/// null Date, Time, Timestamp or DATE gives a null array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c, Date d)
			: base(toBytes(c, d))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c1, Date d, Calendar c2)
			: base(toBytes(c1, d, c2))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c, Time t)
			: base(toBytes(c, t))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c1, Time t, Calendar c2)
			: base(toBytes(c1, t, c2))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c, Timestamp t)
			: base(toBytes(c, t))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c1, Timestamp t, Calendar c2)
			: base(toBytes(c1, t, c2))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		public TIMESTAMPTZ(Connection c, DATE date)
			: base(toBytes(c, date))
		{
		}
		
		/// <summary>
		/// Compares class names as strings; only Date, Time, Timestamp and String return true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isConvertibleTo(java.lang.Class c)
		{
			if (c.getName() == "java.sql.Date" || c.getName() == "java.sql.Time" || c.getName() == "java.sql.Timestamp" || c.getName() == "java.lang.String")
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Creates a Timestamp array of length i with null elements, matching the type
		/// timestampValue returns.
		/// </summary>
		public override object makeJdbcArray(int i)
		{
			return new Timestamp[i];
		}

		/// <summary>
		/// Decodes this instance's bytes; the connection is needed for any TIMEZONETAB update.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual Timestamp timestampValue(Connection c)
		{
			return toTimestamp(c, getBytes());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] toBytes()
		{
			return getBytes();
		}

		/// <summary>
		/// Same decode as toTimestamp without the nanosecond bytes; the instant is wrapped in a
		/// java.sql.Date and then a DATE.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static DATE toDATE(Connection c, byte[] barr)
		{
			int[] fields = new int[SIZE_TIMESTAMPTZ];
			for (int i = 0; i < SIZE_TIMESTAMPTZ; i++)
			{
				fields[i] = barr[i];
			}
			Calendar calendar = Calendar.getInstance();
			int javaYear = getJavaYear(fields[0], fields[1]);
			calendar.set(1, javaYear);
			calendar.set(2, fields[2] - 1);
			calendar.set(5, fields[3]);
			calendar.set(11, fields[4] - 1);
			calendar.set(12, fields[5] - 1);
			calendar.set(13, fields[6] - 1);
			calendar.set(14, 0);
			if ((fields[11] & REGIONIDBIT) != 0)
			{
				int id = getHighOrderbits(fields[11]);
				id += getLowOrderbits(fields[12]);
				if (TIMEZONETAB.checkID(id))
				{
					TIMEZONETAB.updateTable(c, id);
				}
				int offset = TIMEZONETAB.getOffset(calendar, id);
				calendar.add(10, offset / HOUR_MILLISECOND);
				calendar.add(12, offset % HOUR_MILLISECOND / MINUTE_MILLISECOND);
			}
			else
			{
				calendar.add(10, fields[11] - OFFSET_HOUR);
				calendar.add(12, fields[12] - OFFSET_MINUTE);
			}
			long time = calendar.getTime().getTime();
			return new DATE(new Date(time));
		}

		/// <summary>
		/// Same decode as toTimestamp, dropping nanoseconds; the Date keeps the full millisecond
		/// time, hours included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static Date toDate(Connection c, byte[] barr)
		{
			int[] fields = new int[SIZE_TIMESTAMPTZ];
			for (int i = 0; i < SIZE_TIMESTAMPTZ; i++)
			{
				fields[i] = barr[i];
			}
			int javaYear = getJavaYear(fields[0], fields[1]);
			Calendar calendar = Calendar.getInstance();
			calendar.set(1, javaYear);
			calendar.set(2, fields[2] - 1);
			calendar.set(5, fields[3]);
			calendar.set(11, fields[4] - 1);
			calendar.set(12, fields[5] - 1);
			calendar.set(13, fields[6] - 1);
			calendar.set(14, 0);
			if ((fields[11] & REGIONIDBIT) != 0)
			{
				int id = getHighOrderbits(fields[11]);
				id += getLowOrderbits(fields[12]);
				if (TIMEZONETAB.checkID(id))
				{
					TIMEZONETAB.updateTable(c, id);
				}
				int offset = TIMEZONETAB.getOffset(calendar, id);
				calendar.add(10, offset / HOUR_MILLISECOND);
				calendar.add(12, offset % HOUR_MILLISECOND / MINUTE_MILLISECOND);
			}
			else
			{
				calendar.add(10, fields[11] - OFFSET_HOUR);
				calendar.add(12, fields[12] - OFFSET_MINUTE);
			}
			long time = calendar.getTime().getTime();
			return new Date(time);
		}
		
		/// <summary>
		/// Returns null for every value; a Timestamp comes from timestampValue instead.
		/// </summary>
		[Throws(new string[] {"java.sql.SQLException"})]
		public override object toJdbc()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static string toString(Connection c, byte[] barr)
		{
			Timestamp timestamp = toTimestamp(c, barr);
			Calendar calendar = Calendar.getInstance();
			calendar.setTime(timestamp);
			int year = calendar.get(1);
			int month = calendar.get(2) + 1;
			int day = calendar.get(5);
			int hour = calendar.get(11);
			int minute = calendar.get(12);
			int second = calendar.get(13);
			// Each byte is promoted to a non-negative int before shifting, matching the nanosecond
			// decode in toTimestamp.
			int nanos = barr[7] << 24;
			nanos = nanos + (barr[8] << 16);
			nanos = nanos + (barr[9] << 8);
			nanos += barr[10] & 255;
			string zone;
			if ((barr[11] & REGIONIDBIT) != 0)
			{
				int regionId = getHighOrderbits(barr[11]);
				regionId += getLowOrderbits(barr[12]);
				// A region id is shown as the name ZONEIDMAP.getRegion returns for it.
				zone = ZONEIDMAP.getRegion(regionId);
			}
			else
			{
				// Offsets print as hours:minutes without padding, so bytes 25 and 90 print 5:30.
				int offsetHour = (sbyte)barr[11] - OFFSET_HOUR;
				int offsetMinute = (sbyte)barr[12] - OFFSET_MINUTE;
				zone = new java.lang.StringBuffer(java.lang.String.valueOf(offsetHour)).append(":").append(offsetMinute).toString();
			}
			return new java.lang.StringBuffer(java.lang.String.valueOf(year)).append("-").append(month).append("-").append(day).append(" ").append(hour).append(".").append(minute).append(".").append(second).append(".").append(nanos).append(" ").append(zone).toString();
		}

		/// <summary>
		/// Same decode as toTimestamp; the Time keeps the full instant, date included, and drops
		/// nanoseconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public static Time toTime(Connection c, byte[] barr)
		{
			int[] fields = new int[SIZE_TIMESTAMPTZ];
			for (int i = 0; i < SIZE_TIMESTAMPTZ; i++)
			{
				fields[i] = barr[i];
			}
			Calendar calendar = Calendar.getInstance();
			int javaYear = getJavaYear(fields[0], fields[1]);
			calendar.set(1, javaYear);
			calendar.set(2, fields[2] - 1);
			calendar.set(5, fields[3]);
			calendar.set(11, fields[4] - 1);
			calendar.set(12, fields[5] - 1);
			calendar.set(13, fields[6] - 1);
			calendar.set(14, 0);
			if ((fields[11] & REGIONIDBIT) != 0)
			{
				int id = getHighOrderbits(fields[11]);
				id += getLowOrderbits(fields[12]);
				if (TIMEZONETAB.checkID(id))
				{
					TIMEZONETAB.updateTable(c, id);
				}
				int offset = TIMEZONETAB.getOffset(calendar, id);
				calendar.add(10, offset / HOUR_MILLISECOND);
				calendar.add(12, offset % HOUR_MILLISECOND / MINUTE_MILLISECOND);
			}
			else
			{
				calendar.add(10, fields[11] - OFFSET_HOUR);
				calendar.add(12, fields[12] - OFFSET_MINUTE);
			}
			long time = calendar.getTime().getTime();
			return new Time(time);
		}
		
		
		/// <summary>
		/// Assigned once in the static constructor; the date defaults feed initTimestamptz and the
		/// Time overloads.
		/// </summary>
		private static int CENTURY_DEFAULT;
		private static int DECADE_DEFAULT;
		private static int MONTH_DEFAULT;
		private static int DAY_DEFAULT;
		private static int DECADE_INIT;
		private static int HOUR_MILLISECOND;
		private static int MINUTE_MILLISECOND;
		private static int JAVA_YEAR;
		private static int JAVA_MONTH;
		private static int JAVA_DATE;
		private static int SIZE_TIMESTAMPTZ;
		private static int SIZE_TIMESTAMP;
		private static int OFFSET_HOUR;
		private static int OFFSET_MINUTE;
		/// <summary>
		/// Kept as a byte so it can be ORed straight into byte 11.
		/// </summary>
		private static byte REGIONIDBIT;
	}
}
