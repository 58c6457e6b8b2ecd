/*
 * Converts java.sql Date, Time and Timestamp values, DATE objects and timestamp strings into 7- or
 * 11-byte arrays, and decodes such arrays back. The layout is year as two bytes each biased by
 * 100, then month, day, hour, minute and second with small biases, and an optional big-endian
 * nanosecond count. Every encoder loads the value into a Calendar and calls TimeZoneAdjust to move
 * its wall-clock fields from a source zone to a target zone, then reads the bytes from the target.
 * The target is the given Calendar, or the database zone fetched with SELECT DBTIMEZONE. Decoders
 * set the fields in the stored zone and shift them to the session zone, the caller's zone or the
 * JVM default. TimeZoneAdjust switches the process-wide default TimeZone, and each caller puts
 * back a previous default afterwards, so that default is state shared by every call.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.sql;
using oracle.jdbc;
using String = java.lang.String;
using StringBuffer = java.lang.StringBuffer;
using Class = java.lang.Class;
using Calendar = java.util.Calendar;
using GregorianCalendar = java.util.GregorianCalendar;
using TimeZone = java.util.TimeZone;

namespace oracle.sql
{
    /// <summary>
    /// Keeps the encoded bytes in the Datum base. Each constructor computes its array before the
    /// base call, so the zone conversion, and for several overloads a database query, run during
    /// construction, and SQLException can escape a constructor.
    /// </summary>
    public class TIMESTAMPLTZ : Datum
    {
        /// <summary>
        /// Length of the form with fractional seconds, set to 11 in the static constructor: seven
        /// date-time bytes followed by four nanosecond bytes, most significant first.
        /// </summary>
        private static int SIZE_TIMESTAMPLTZ;

        /// <summary>
        /// Length of the form without fraction, 7. Decoders treat any array whose length is not 11
        /// as this form.
        /// </summary>
        private static int SIZE_TIMESTAMPLTZ_NOFRAC;

        private static int SIZE_DATE;

        /// <summary>
        /// Century byte 119 used for defaults. With the bias of 100, (119 - 100) * 100 gives 1900.
        /// </summary>
        private static int CENTURY_DEFAULT;

        /// <summary>
        /// Decade value 100 used with CENTURY_DEFAULT when a Time is stored. Since 100 % 100 is 0,
        /// Time values are placed in year 1900.
        /// </summary>
        private static int DECADE_DEFAULT;

        /// <summary>
        /// Month 1 on the 1-based scale the encoding uses. Code writing into a Calendar subtracts
        /// 1, because Calendar months start at 0.
        /// </summary>
        private static int MONTH_DEFAULT;

        private static int DAY_DEFAULT;

        /// <summary>
        /// Decade byte 170 placed by initTimestampltz. getJavaYear(119, 170) gives 19 * 100 + 70 =
        /// 1970.
        /// </summary>
        private static int DECADE_INIT;

        /// <summary>
        /// 3600000, the milliseconds in an hour. TimeZoneAdjust divides a zone offset by it to get
        /// whole hours.
        /// </summary>
        private static int HOUR_MILLISECOND;

        /// <summary>
        /// 60000, the milliseconds in a minute. It turns the part of an offset below one hour into
        /// minutes.
        /// </summary>
        private static int MINUTE_MILLISECOND;

        private static int JAVA_YEAR;

        private static int JAVA_MONTH;

        private static int JAVA_DATE;

        /// <summary>
        /// Wraps an already encoded array as it is. This constructor does not check the length or
        /// the fields.
        /// </summary>
        [LineNumberTable(new byte[] { 36, 9 }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(byte[] barr)
            : base(barr)
        {
        }

        /// <summary>
        /// Moves calendar1's wall-clock fields from calendar1's zone into calendar2's zone, then
        /// copies them into calendar2, so calendar1 is changed in place and calendar2 receives the
        /// result. A "Custom" zone contributes its raw offset. Any other zone ID is mapped through
        /// ZONEIDMAP and TIMEZONETAB, whose entries may be loaded over the connection. An unmapped
        /// ID raises SQLException("Timezone not supported"). The method also sets the JVM default
        /// TimeZone to calendar2's zone and leaves it so; each caller restores a default
        /// afterwards.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                166, 57, 113, 209, 108, 189, 230, 69, 138, 199,
                120, 191, 8, 109, 45, 226, 71, 136, 105, 144,
                105, 168, 202, 120, byte.MaxValue, 8, 72, 159, 1, 109,
                109, 130, 166, 102, 170, 102, 131, 119, byte.MaxValue, 7,
                70, 105, 105, 104, 106, 106, 106, 234, 69, 203,
                105, 105, 104, 106, 106, 106, 236, 159, 153
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        internal static void TimeZoneAdjust(Connection connection, Calendar calendar1, Calendar calendar2)
        {
            // The IDs are taken once, because "Custom" is tested on them several times below. Only
            // calendar1's fields shift, never its zone.
            string id = String.newhelper(calendar1.getTimeZone().getID());
            string targetId = String.newhelper(calendar2.getTimeZone().getID());
            // The general path runs when the IDs differ, except when both are "Custom". Equal IDs
            // leave calendar1 unchanged here, and two "Custom" zones are handled by the raw-offset
            // gap further down.
            if (!String.instancehelper_equals(targetId, id) && (!String.instancehelper_equals(targetId, "Custom") || !String.instancehelper_equals(id, "Custom")))
            {
                // getZoneOffset fills the holder with calendar1's offset at its current local
                // time, or with the raw offset when the zone is "Custom".
                OffsetDST offsetDST = new OffsetDST();
                getZoneOffset(connection, calendar1, offsetDST);
                int offset = offsetDST.getOFFSET();
                Calendar sourceHourCalendar = calendar1;
                int sourceHourField = 11;
                int sourceOffset = offset;
                // HOUR_MILLISECOND is 3600000, so the else branch applies. An offset of 19800000
                // (+05:30) gives 5 hours. Integer division truncates toward zero, so -12600000
                // (-03:30) gives -3.
                int hourMillis = HOUR_MILLISECOND;
                int sourceHours;
                if (hourMillis == -1)
                {
                    sourceHours = 0 - sourceOffset;
                }
                else
                {
                    sourceHours = sourceOffset / hourMillis;
                }
                // Subtracting the source offset's hours here and its minutes below turns
                // calendar1's local time into UTC wall time. Calendar.add normalises the other
                // fields, so passing midnight rolls the day, month or year.
                sourceHourCalendar.add(sourceHourField, 0 - sourceHours);
                Calendar sourceMinuteCalendar = calendar1;
                int minuteField = 12;
                int sourceOffsetForMinutes = offset;
                int sourceHourMillis = HOUR_MILLISECOND;
                int sourceRemainder;
                if (sourceHourMillis == -1)
                {
                    sourceRemainder = 0;
                }
                else
                {
                    // The remainder keeps the offset's sign: 19800000 % 3600000 is 1800000, and
                    // -12600000 % 3600000 is -1800000.
                    sourceRemainder = sourceOffsetForMinutes % sourceHourMillis;
                }

                // The remainder is negated so that the minute step also subtracts. For a +05:30
                // zone, 1800000 becomes -1800000, which is -30 minutes.
                int negatedRemainder = -sourceRemainder;
                int minuteMillis = MINUTE_MILLISECOND;
                int sourceMinutes;
                if (minuteMillis == -1)
                {
                    sourceMinutes = 0 - negatedRemainder;
                }
                else
                {
                    sourceMinutes = negatedRemainder / minuteMillis;
                }

                sourceMinuteCalendar.add(minuteField, sourceMinutes);
                int targetOffset;
                // For the target, "Custom" uses its raw offset. Otherwise the table offset is
                // looked up at calendar1's current fields, which now show UTC wall time, so the
                // target's daylight-saving choice is made at that moment.
                if (String.instancehelper_equals(targetId, "Custom"))
                {
                    targetOffset = calendar2.getTimeZone().getRawOffset();
                }
                else
                {
                    int id2 = ZONEIDMAP.getID(targetId);
                    // When the ID has no mapping, the conversion stops here, after calendar1 has
                    // already been moved to UTC wall time.
                    if (id2 == ZONEIDMAP.INV_ZONEID)
                    {
                        throw new SQLException("Timezone not supported");
                    }

                    // checkID decides whether this zone's table entry has to be loaded through the
                    // connection before getOffset reads it.
                    if (TIMEZONETAB.checkID(id2))
                    {
                        TIMEZONETAB.updateTable(connection, id2);
                    }
                    targetOffset = TIMEZONETAB.getOffset(calendar1, id2);
                }

                Calendar targetHourCalendar = calendar1;
                int hourField = 11;
                int targetOffsetForHours = targetOffset;
                int targetHourMillis = HOUR_MILLISECOND;
                int targetHours;
                if (targetHourMillis == -1)
                {
                    targetHours = 0 - targetOffsetForHours;
                }
                else
                {
                    targetHours = targetOffsetForHours / targetHourMillis;
                }

                // Adding the target hours and minutes turns UTC wall time into target local time.
                // For example, 10:00 at +05:30 became 04:30 above; with a -03:30 target, adding -3
                // hours gives 01:30 and adding -30 minutes gives 01:00.
                targetHourCalendar.add(hourField, targetHours);
                Calendar targetMinuteCalendar = calendar1;
                int targetMinuteField = 12;
                int targetOffsetForMinutes = targetOffset;
                int targetHourMillisForMinutes = HOUR_MILLISECOND;
                int targetRemainder;
                if (targetHourMillisForMinutes == -1)
                {
                    targetRemainder = 0;
                }
                else
                {
                    // Unlike the source step, this remainder is not negated, so the minutes are
                    // added with the target offset's own sign.
                    targetRemainder = targetOffsetForMinutes % targetHourMillisForMinutes;
                }

                int targetMinuteMillis = MINUTE_MILLISECOND;
                int targetMinutes;
                if (targetMinuteMillis == -1)
                {
                    targetMinutes = 0 - targetRemainder;
                }
                else
                {
                    targetMinutes = targetRemainder / targetMinuteMillis;
                }

                targetMinuteCalendar.add(targetMinuteField, targetMinutes);
            }

            // Both zones are "Custom", which includes equal IDs that skipped the block above. The
            // difference of the two raw offsets is applied directly.
            if (String.instancehelper_equals(targetId, "Custom") && String.instancehelper_equals(id, "Custom"))
            {
                int rawOffset = calendar1.getTimeZone().getRawOffset();
                int rawOffset2 = calendar2.getTimeZone().getRawOffset();
                int gap = 0;
                if (rawOffset != rawOffset2)
                {
                    // gap becomes |r1 - r2| and is negated when r1 > r2, so in every case it
                    // equals rawOffset2 - rawOffset. With r1 = 3600000 and r2 = 0 it is -3600000,
                    // moving calendar1 back one hour.
                    gap = rawOffset - rawOffset2;
                    gap = ((gap <= 0) ? (-gap) : gap);
                }

                if (rawOffset > rawOffset2)
                {
                    gap = -gap;
                }

                Calendar gapHourCalendar = calendar1;
                int gapHourField = 11;
                int gapForHours = gap;
                int gapHourMillis = HOUR_MILLISECOND;
                int gapHours;
                if (gapHourMillis == -1)
                {
                    gapHours = 0 - gapForHours;
                }
                else
                {
                    gapHours = gapForHours / gapHourMillis;
                }

                // The gap is split into hours and minutes the same way as above. A gap of -5400000
                // adds -1 hour here and -30 minutes below.
                gapHourCalendar.add(gapHourField, gapHours);
                Calendar gapMinuteCalendar = calendar1;
                int gapMinuteField = 12;
                int gapForMinutes = gap;
                int gapHourMillisForMinutes = HOUR_MILLISECOND;
                int gapRemainder;
                if (gapHourMillisForMinutes == -1)
                {
                    gapRemainder = 0;
                }
                else
                {
                    gapRemainder = gapForMinutes % gapHourMillisForMinutes;
                }

                int gapMinuteMillis = MINUTE_MILLISECOND;
                int gapMinutes;
                if (gapMinuteMillis == -1)
                {
                    gapMinutes = 0 - gapRemainder;
                }
                else
                {
                    gapMinutes = gapRemainder / gapMinuteMillis;
                }

                gapMinuteCalendar.add(gapMinuteField, gapMinutes);
            }

            // These fields are read after all shifts, so they hold the wall time of calendar2's
            // zone.
            int year = calendar1.get(1);
            int month = calendar1.get(2);
            int day = calendar1.get(5);
            int hour = calendar1.get(11);
            int minute = calendar1.get(12);
            int second = calendar1.get(13);
            int millisecond = calendar1.get(14);
            // Makes calendar2's zone the JVM default before its fields are set. The caller's
            // stored zone is what later brings the previous default back.
            TimeZone.setDefault(calendar2.getTimeZone());
            // Fields are copied one by one rather than as an instant, so calendar2 shows the
            // wall-clock reading calendar1 reached. calendar2 then computes its instant from those
            // fields in its own zone.
            calendar2.set(1, year);
            calendar2.set(2, month);
            calendar2.set(5, day);
            calendar2.set(11, hour);
            calendar2.set(12, minute);
            calendar2.set(13, second);
            calendar2.set(14, millisecond);
        }

        /// <summary>
        /// Builds a GregorianCalendar for the zone named by a DBTIMEZONE string by putting "GMT" in
        /// front of it. "+05:00" and "-03:30" become "GMT+05:00" and "GMT-03:30". Any other first
        /// character gets "GMT+", so "05:00" also becomes "GMT+05:00". The string needs at least
        /// one character for charAt(0).
        /// </summary>
        [LineNumberTable(new byte[] { 166, 211, 136, 138, 22, 226, 70, 246, 69, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static Calendar getDbTzCalendar(string timeZoneString)
        {
            // 43 and 45 are the character codes of '+' and '-'.
            int firstChar = String.instancehelper_charAt(timeZoneString, 0);
            string str;
            if (firstChar == 43 || firstChar == 45)
            {
                str = new StringBuffer("GMT").append(timeZoneString).toString();
            }
            else
            {
                str = new StringBuffer("GMT+").append(timeZoneString).toString();
            }

            TimeZone timeZone = TimeZone.getTimeZone(str);
            return new GregorianCalendar(timeZone);
        }

        /// <summary>
        /// Reverses the two-byte year encoding, in which both bytes carry a bias of 100. Century
        /// 119 and decade 199 give 19 * 100 + 99 = 1999, the inverse of the writers' year / 100 +
        /// 100 and year % 100 + 100.
        /// </summary>
        private static int getJavaYear(int century, int decade)
        {
            return (century - 100) * 100 + (decade - 100);
        }

        /// <summary>
        /// Returns a Calendar labelled with the connection's session time zone. Constructors
        /// without a Calendar use it as the source zone, and decoders use it as the target. A null
        /// session zone gives a calendar in the JVM default zone. The connection has to be an
        /// OracleConnection, or the cast fails.
        /// </summary>
        [LineNumberTable(new byte[] { 166, 233, 172, 99, 38, 194, 102, 103, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static Calendar getSessCalendar(Connection connection)
        {
            string sessionTimeZone = ((OracleConnection)connection).getSessionTimeZone();
            Calendar result;
            if (sessionTimeZone == null)
            {
                result = Calendar.getInstance();
            }
            else
            {
                // The zone object from getDefault gets the session zone name as its ID. Later zone
                // lookups in getZoneOffset and TimeZoneAdjust go by this ID through ZONEIDMAP.
                TimeZone defaultTZ = TimeZone.getDefault();
                defaultTZ.setID(sessionTimeZone);
                result = Calendar.getInstance(defaultTZ);
            }

            return result;
        }

        /// <summary>
        /// Stores the offset of calendar's zone at its current local time in offsetDST, and returns
        /// the table result narrowed to a byte, or 0 for "Custom". A "Custom" zone stores only its
        /// raw offset. For a named zone, the table entry is loaded over the connection when checkID
        /// asks for it, and an unmapped ID raises SQLException. TimeZoneAdjust reads only the
        /// offset in the holder.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                166, 173, 194, 114, 49, 226, 70, 241, 69, 103,
                104, 144, 104, 199, 202
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        private static byte getZoneOffset(Connection connection, Calendar calendar, OffsetDST offsetDST)
        {
            int result = 0;
            if (String.instancehelper_equals(calendar.getTimeZone().getID(), "Custom"))
            {
                offsetDST.setOFFSET(calendar.getTimeZone().getRawOffset());
            }
            else
            {
                string zoneId = String.newhelper(calendar.getTimeZone().getID());
                int id = ZONEIDMAP.getID(zoneId);
                if (id == ZONEIDMAP.INV_ZONEID)
                {
                    throw new SQLException("Timezone not supported");
                }

                if (TIMEZONETAB.checkID(id))
                {
                    TIMEZONETAB.updateTable(connection, id);
                }

                result = TIMEZONETAB.getLocalOffset(calendar, id, offsetDST);
            }

            return (byte)result;
        }

        /// <summary>
        /// Builds the default 11-byte value: century 119, decade 170, month 1, day 1, and hour,
        /// minute and second bytes of 1, each of which decodes to 0. The four nanosecond bytes stay
        /// 0. The value therefore decodes to 1970-01-01 00:00:00.0 in whatever zone the reader
        /// applies.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                165, 212, 139, 105, 105, 105, 105, 100, 100, 132
            })]
        private static byte[] initTimestampltz()
        {
            byte[] bytes = new byte[SIZE_TIMESTAMPLTZ];
            bytes[0] = (byte)CENTURY_DEFAULT;
            bytes[1] = (byte)DECADE_INIT;
            bytes[2] = (byte)MONTH_DEFAULT;
            bytes[3] = (byte)DAY_DEFAULT;
            bytes[4] = 1;
            bytes[5] = 1;
            bytes[6] = 1;
            return bytes;
        }

        /// <summary>
        /// Parses str with Timestamp.valueOf, which expects yyyy-mm-dd hh:mm:ss[.fffffffff] and
        /// throws on other text. It then encodes the result with the Timestamp overload that takes
        /// the Calendar last.
        /// </summary>
        [LineNumberTable(930), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, string str, Calendar c2)
        {
            return toBytes(c1, Timestamp.valueOf(str), c2);
        }

        /// <summary>
        /// Encodes only the date part of d. A calendar in the JVM default zone takes d, its hour,
        /// minute and second are cleared, and its fields are moved into c2's zone. The 7 bytes are
        /// read from c2, which is changed by the call. A null d gives null.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                162, 140, 99, 130, 107, 134, 231, 69, 110, 34,
                162, 130, 105, 105, 169, 168, 113, 122, 109, 107,
                110, 110, 142, 107
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Date d, Calendar c2)
        {
            if (d == null)
            {
                return null;
            }

            byte[] result = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            Calendar instance = Calendar.getInstance();
            instance.setTime(d);
            // The time of day is cleared before the shift, so the stored hour can be non-zero when
            // the zones differ. Midnight at +01:00 becomes 23:00 of the previous day at a UTC
            // target.
            instance.set(11, 0);
            instance.set(12, 0);
            instance.set(13, 0);
            TimeZoneAdjust(c1, instance, c2);
            // Layout shared by all writers: year / 100 + 100, year % 100 + 100, month + 1, day,
            // then hour, minute and second each plus 1. Year 1999 gives 119 and 199, and 23:59:59
            // gives 24, 60 and 60.
            result[0] = (byte)(c2.get(1) / 100 + 100);
            result[1] = (byte)(c2.get(1) % 100 + 100);
            result[2] = (byte)(c2.get(2) + 1);
            result[3] = (byte)c2.get(5);
            result[4] = (byte)(c2.get(11) + 1);
            result[5] = (byte)(c2.get(12) + 1);
            result[6] = (byte)(c2.get(13) + 1);
            // TimeZoneAdjust left c2's zone as the default. This restores the zone the temporary
            // calendar was created with, which was the default on entry.
            TimeZone.setDefault(instance.getTimeZone());
            return result;
        }

        /// <summary>
        /// Keeps only the time of day of t. Before the shift, the year is set to (119 - 100) * 100
        /// + 100 % 100 = 1900, the month to 0 and the day to 1. A target zone behind the source can
        /// still move the result into 1899: 00:30 at +01:00 becomes 23:30 on 31 December 1899 at
        /// UTC.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                162, 87, 99, 130, 107, 134, 231, 72, 110, 34,
                162, 130, 127, 5, 110, 172, 136, 113, 122, 109,
                107, 110, 110, 142, 139
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Time t, Calendar c2)
        {
            if (t == null)
            {
                return null;
            }

            byte[] result = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            Calendar instance = Calendar.getInstance();
            instance.setTime(t);
            instance.set(1, (CENTURY_DEFAULT - 100) * 100 + DECADE_DEFAULT % 100);
            instance.set(2, MONTH_DEFAULT - 1);
            instance.set(5, DAY_DEFAULT);
            TimeZoneAdjust(c1, instance, c2);
            result[0] = (byte)(c2.get(1) / 100 + 100);
            result[1] = (byte)(c2.get(1) % 100 + 100);
            result[2] = (byte)(c2.get(2) + 1);
            result[3] = (byte)c2.get(5);
            result[4] = (byte)(c2.get(11) + 1);
            result[5] = (byte)(c2.get(12) + 1);
            result[6] = (byte)(c2.get(13) + 1);
            TimeZone.setDefault(instance.getTimeZone());
            return result;
        }

        /// <summary>
        /// Writes 7 bytes when t.getNanos() is 0 and 11 bytes otherwise. t's fields are moved from
        /// the JVM default zone into c2's zone, and the full nanosecond count is appended when it
        /// is non-zero.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                162, 190, 99, 194, 199, 99, 43, 162, 171, 134,
                231, 69, 110, 34, 162, 194, 136, 113, 122, 109,
                107, 110, 110, 238, 70, 131, 109, 115, 115, 177,
                139
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Timestamp t, Calendar c2)
        {
            if (t == null)
            {
                return null;
            }

            int nanos = t.getNanos();
            byte[] bytes;
            if (nanos == 0)
            {
                bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            }
            else
            {
                bytes = new byte[SIZE_TIMESTAMPLTZ];
            }

            Calendar instance = Calendar.getInstance();
            // setTime carries at most millisecond precision into the calendar. The finer fraction
            // comes from getNanos below.
            instance.setTime(t);
            TimeZoneAdjust(c1, instance, c2);
            bytes[0] = (byte)(c2.get(1) / 100 + 100);
            bytes[1] = (byte)(c2.get(1) % 100 + 100);
            bytes[2] = (byte)(c2.get(2) + 1);
            bytes[3] = (byte)c2.get(5);
            bytes[4] = (byte)(c2.get(11) + 1);
            bytes[5] = (byte)(c2.get(12) + 1);
            bytes[6] = (byte)(c2.get(13) + 1);
            if (nanos != 0)
            {
                // Nanoseconds are stored big-endian in bytes 7 to 10: 123456789 (0x075BCD15) gives
                // 7, 91, 205 and 21. Since nanos are below 1000000000, byte 7 is at most 59.
                bytes[7] = (byte)(t.getNanos() >> 24);
                bytes[8] = (byte)((t.getNanos() >> 16) & 0xFF);
                bytes[9] = (byte)((t.getNanos() >> 8) & 0xFF);
                bytes[10] = (byte)(t.getNanos() & 0xFF);
            }

            TimeZone.setDefault(instance.getTimeZone());
            return bytes;
        }

        /// <summary>
        /// Parses str with Timestamp.valueOf and forwards it to the Calendar-first Timestamp
        /// overload. c2 is the source zone and the database zone is the target.
        /// </summary>
        [LineNumberTable(1590), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Calendar c2, string str)
        {
            return toBytes(c1, c2, Timestamp.valueOf(str));
        }

        /// <summary>
        /// Moves d's date, with the time of day cleared, from c2's zone into the database time
        /// zone. DBTIMEZONE is queried on every call and turned into a calendar by getDbTzCalendar.
        /// c2 is reset to d and altered, and the bytes come from the database-zone calendar. The
        /// JVM default captured on entry is put back at the end.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                164, 245, 99, 130, 171, 166, 98, 130, 43, 134,
                103, 103, 105, 102, 134, 169, 231, 69, 110, 34,
                162, 130, 105, 105, 169, 169, 114, 123, 110, 108,
                111, 111, 143, 102
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Calendar c2, Date d)
        {
            if (d == null)
            {
                return null;
            }

            byte[] bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            TimeZone timeZone = TimeZone.getDefault();
            // Each call opens and closes its own statement and result set, and reads the first
            // column of the first row. The query is therefore expected to return one row.
            OraclePreparedStatement val = (OraclePreparedStatement)c1.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            c2.setTime(d);
            c2.set(11, 0);
            c2.set(12, 0);
            c2.set(13, 0);
            // After this call dbTzCalendar holds the database-zone wall time, so the bytes are
            // read from it, not from c2.
            TimeZoneAdjust(c1, c2, dbTzCalendar);
            bytes[0] = (byte)(dbTzCalendar.get(1) / 100 + 100);
            bytes[1] = (byte)(dbTzCalendar.get(1) % 100 + 100);
            bytes[2] = (byte)(dbTzCalendar.get(2) + 1);
            bytes[3] = (byte)dbTzCalendar.get(5);
            bytes[4] = (byte)(dbTzCalendar.get(11) + 1);
            bytes[5] = (byte)(dbTzCalendar.get(12) + 1);
            bytes[6] = (byte)(dbTzCalendar.get(13) + 1);
            TimeZone.setDefault(timeZone);
            return bytes;
        }

        /// <summary>
        /// Same path as the Date overload, except that t's date is replaced by 1900-01-01 before
        /// the shift, so only the time of day is carried from c2's zone into the database zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                164, 178, 99, 130, 171, 166, 98, 130, 43, 134,
                103, 103, 105, 102, 102, 169, 231, 72, 111, 34,
                162, 130, 127, 5, 110, 172, 137, 114, 123, 110,
                108, 111, 111, 143, 134
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Calendar c2, Time t)
        {
            if (t == null)
            {
                return null;
            }

            byte[] bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            TimeZone timeZone = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c1.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            c2.setTime(t);
            c2.set(1, (CENTURY_DEFAULT - 100) * 100 + DECADE_DEFAULT % 100);
            c2.set(2, MONTH_DEFAULT - 1);
            c2.set(5, DAY_DEFAULT);
            TimeZoneAdjust(c1, c2, dbTzCalendar);
            bytes[0] = (byte)(dbTzCalendar.get(1) / 100 + 100);
            bytes[1] = (byte)(dbTzCalendar.get(1) % 100 + 100);
            bytes[2] = (byte)(dbTzCalendar.get(2) + 1);
            bytes[3] = (byte)dbTzCalendar.get(5);
            bytes[4] = (byte)(dbTzCalendar.get(11) + 1);
            bytes[5] = (byte)(dbTzCalendar.get(12) + 1);
            bytes[6] = (byte)(dbTzCalendar.get(13) + 1);
            TimeZone.setDefault(timeZone);
            return bytes;
        }

        /// <summary>
        /// Moves t from c2's zone into the database zone. The length is chosen from getNanos() as
        /// in the other Timestamp overload, and the nanosecond bytes are copied from t unchanged.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                165, 54, 99, 194, 199, 99, 43, 162, 171, 166,
                98, 130, 43, 134, 104, 104, 106, 103, 134, 169,
                231, 69, 110, 34, 162, 194, 137, 114, 123, 110,
                108, 111, 111, 239, 70, 131, 109, 115, 115, 177,
                134
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Calendar c2, Timestamp t)
        {
            if (t == null)
            {
                return null;
            }

            int nanos = t.getNanos();
            byte[] bytes;
            if (nanos == 0)
            {
                bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            }
            else
            {
                bytes = new byte[SIZE_TIMESTAMPLTZ];
            }

            TimeZone timeZone = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c1.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            c2.setTime(t);
            TimeZoneAdjust(c1, c2, dbTzCalendar);
            bytes[0] = (byte)(dbTzCalendar.get(1) / 100 + 100);
            bytes[1] = (byte)(dbTzCalendar.get(1) % 100 + 100);
            bytes[2] = (byte)(dbTzCalendar.get(2) + 1);
            bytes[3] = (byte)dbTzCalendar.get(5);
            bytes[4] = (byte)(dbTzCalendar.get(11) + 1);
            bytes[5] = (byte)(dbTzCalendar.get(12) + 1);
            bytes[6] = (byte)(dbTzCalendar.get(13) + 1);
            if (nanos != 0)
            {
                bytes[7] = (byte)(t.getNanos() >> 24);
                bytes[8] = (byte)((t.getNanos() >> 16) & 0xFF);
                bytes[9] = (byte)((t.getNanos() >> 8) & 0xFF);
                bytes[10] = (byte)(t.getNanos() & 0xFF);
            }

            TimeZone.setDefault(timeZone);
            return bytes;
        }

        /// <summary>
        /// The DATE is turned back into a java.util.Date through DATE.toDate(date.toBytes()),
        /// loaded into c2, and moved into the database zone. The output is always 7 bytes, so no
        /// fraction of a second is kept.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                165, 137, 99, 130, 171, 166, 98, 130, 43, 134,
                103, 103, 105, 102, 134, 169, 241, 69, 127, 3,
                34, 162, 162, 137, 114, 123, 110, 108, 111, 111,
                143, 102
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, Calendar c2, DATE date)
        {
            if (date == null)
            {
                return null;
            }

            byte[] bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            TimeZone timeZone = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c1.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            // c2 is the source zone here. Its own fields are overwritten with the DATE's instant
            // before the shift.
            c2.setTime(DATE.toDate(date.toBytes()));
            TimeZoneAdjust(c1, c2, dbTzCalendar);
            bytes[0] = (byte)(dbTzCalendar.get(1) / 100 + 100);
            bytes[1] = (byte)(dbTzCalendar.get(1) % 100 + 100);
            bytes[2] = (byte)(dbTzCalendar.get(2) + 1);
            bytes[3] = (byte)dbTzCalendar.get(5);
            bytes[4] = (byte)(dbTzCalendar.get(11) + 1);
            bytes[5] = (byte)(dbTzCalendar.get(12) + 1);
            bytes[6] = (byte)(dbTzCalendar.get(13) + 1);
            TimeZone.setDefault(timeZone);
            return bytes;
        }

        /// <summary>
        /// Moves the DATE's instant from the JVM default zone into c2's zone and writes 7 bytes
        /// read from c2. c2 is modified, and the default is restored to the temporary calendar's
        /// zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                163, 4, 99, 130, 139, 134, 241, 69, 127, 3,
                34, 162, 162, 136, 113, 122, 109, 107, 110, 110,
                142, 107
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static byte[] toBytes(Connection c1, DATE date, Calendar c2)
        {
            if (date == null)
            {
                return null;
            }

            byte[] bytes = new byte[SIZE_TIMESTAMPLTZ_NOFRAC];
            Calendar instance = Calendar.getInstance();
            instance.setTime(DATE.toDate(date.toBytes()));
            TimeZoneAdjust(c1, instance, c2);
            bytes[0] = (byte)(c2.get(1) / 100 + 100);
            bytes[1] = (byte)(c2.get(1) % 100 + 100);
            bytes[2] = (byte)(c2.get(2) + 1);
            bytes[3] = (byte)c2.get(5);
            bytes[4] = (byte)(c2.get(11) + 1);
            bytes[5] = (byte)(c2.get(12) + 1);
            bytes[6] = (byte)(c2.get(13) + 1);
            TimeZone.setDefault(instance.getTimeZone());
            return bytes;
        }

        /// <summary>
        /// Decodes bytes stored in the database zone into a Timestamp for the session zone. The
        /// fields are set on a database-zone calendar, moved by TimeZoneAdjust into the session
        /// calendar, and that calendar's instant becomes the Timestamp. An 11-byte array supplies
        /// nanoseconds; the method is written for 7- and 11-byte arrays only.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                163, 221, 131, 104, 43, 162, 139, 100, 38, 201,
                198, 98, 130, 43, 135, 105, 104, 138, 103, 103,
                233, 69, 200, 173, 140, 106, 109, 107, 110, 110,
                110, 170, 234, 69, 174, 198, 105, 163, 137, 104,
                107, 107, 111, 233, 58, 226, 74, 137
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Timestamp toTimestamp(Connection c, byte[] barr)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                // C# byte is unsigned, so every value copied here lies between 0 and 255 with no
                // sign to mask.
                values[index] = barr[index];
                index++;
            }

            TimeZone defaultTZ = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            Calendar sessCalendar = getSessCalendar(c);
            int javaYear = getJavaYear(values[0], values[1]);
            // The JVM default is the database zone while the fields are set. The finally block
            // puts back the zone captured in defaultTZ, even when TimeZoneAdjust throws.
            TimeZone.setDefault(dbTzCalendar.getTimeZone());
            // Each field undoes the writer's bias: the month, hour, minute and second are reduced
            // by 1. The millisecond is cleared because the fraction is taken from the nanosecond
            // bytes.
            dbTzCalendar.set(1, javaYear);
            dbTzCalendar.set(2, values[2] - 1);
            dbTzCalendar.set(5, values[3]);
            dbTzCalendar.set(11, values[4] - 1);
            dbTzCalendar.set(12, values[5] - 1);
            dbTzCalendar.set(13, values[6] - 1);
            dbTzCalendar.set(14, 0);
            long time;
            try
            {
                TimeZoneAdjust(c, dbTzCalendar, sessCalendar);
                // getTime() computes the instant from the wall-clock fields that TimeZoneAdjust
                // copied into the session calendar.
                time = sessCalendar.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(defaultTZ);
            }
            // setNanos below replaces the whole fractional second, so the final fraction is either
            // 0 or the stored nanosecond count.
            Timestamp timestamp = new Timestamp(time);
            int nanos = 0;
            if (barr.Length == SIZE_TIMESTAMPLTZ)
            {
                // Reassembles the big-endian count: bytes 7, 91, 205 and 21 give 123456789.
                nanos = values[7] << 24;
                nanos |= values[8] << 16;
                nanos |= values[9] << 8;
                nanos |= values[10] & 0xFF;
                timestamp.setNanos(nanos);
            }
            else
            {
                timestamp.setNanos(nanos);
            }

            return timestamp;
        }

        /// <summary>
        /// Reads the bytes as wall time in c2's zone and moves them into the zone that was the JVM
        /// default on entry. The target calendar is created before the default is switched to c2's
        /// zone. c2's fields are overwritten, and the finally block sets the default back to that
        /// entry zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                161, 134, 131, 104, 43, 162, 139, 100, 38, 233,
                69, 236, 69, 135, 139, 104, 108, 106, 109, 109,
                109, 137, 233, 69, 174, 204, 105, 162, 137, 104,
                107, 107, 111, 233, 58, 226, 74, 136
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Timestamp toTimestamp(Connection c1, byte[] barr, Calendar c2)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            int javaYear = getJavaYear(values[0], values[1]);
            Calendar instance = Calendar.getInstance();
            TimeZone.setDefault(c2.getTimeZone());
            c2.set(1, javaYear);
            c2.set(2, values[2] - 1);
            c2.set(5, values[3]);
            c2.set(11, values[4] - 1);
            c2.set(12, values[5] - 1);
            c2.set(13, values[6] - 1);
            c2.set(14, 0);
            long time;
            try
            {
                TimeZoneAdjust(c1, c2, instance);
                time = instance.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(instance.getTimeZone());
            }
            Timestamp timestamp = new Timestamp(time);
            if (barr.Length == SIZE_TIMESTAMPLTZ)
            {
                int nanos = values[7] << 24;
                nanos |= values[8] << 16;
                nanos |= values[9] << 8;
                nanos |= values[10] & 0xFF;
                timestamp.setNanos(nanos);
            }
            else
            {
                timestamp.setNanos(0);
            }

            return timestamp;
        }

        /// <summary>
        /// Creates the default value from initTimestampltz, which decodes to 1970-01-01 00:00:00.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 21, 13 })]
        public TIMESTAMPLTZ() : base(initTimestampltz())
        {
        }

        /// <summary>
        /// Parses str, then converts the result from the session zone into the database zone
        /// through the Calendar-first Timestamp overload.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 241, 250, 61
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public TIMESTAMPLTZ(Connection c, string str) : base(toBytes(c, getSessCalendar(c), Timestamp.valueOf(str)))
        {
        }

        /// <summary>
        /// Converts the parsed text from the JVM default zone into c2's zone, as in the
        /// Calendar-last string overload.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 66, 240, 61
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public TIMESTAMPLTZ(Connection c1, string str, Calendar c2)
            : base(toBytes(c1, str, c2))
        {
        }

        /// <summary>
        /// Converts d's date from the session zone into the database zone. This needs a query for
        /// DBTIMEZONE, so the connection has to be usable.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 191, 245, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c, Date d) : base(toBytes(c, getSessCalendar(c), d))
        {
        }

        /// <summary>
        /// Encodes d's date moved from the JVM default zone into c2's zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                72, 240, 61
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public TIMESTAMPLTZ(Connection c1, Date d, Calendar c2) : base(toBytes(c1, d, c2))
        {
        }

        /// <summary>
        /// Stores t's time of day on 1900-01-01, converted from the session zone into the database
        /// zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 175, 245, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c, Time t) : base(toBytes(c, getSessCalendar(c), t))
        {
        }

        [LineNumberTable(new byte[]
            {
                54, 240, 61
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public TIMESTAMPLTZ(Connection c1, Time t, Calendar c2) : base(toBytes(c1, t, c2))
        {
        }

        /// <summary>
        /// Converts t from the session zone into the database zone, keeping the nanoseconds.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 208, 245, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c, Timestamp t) : base(toBytes(c, getSessCalendar(c), t))
        {
        }

        [LineNumberTable(new byte[]
            {
                90, 240, 61
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public TIMESTAMPLTZ(Connection c1, Timestamp t, Calendar c2) : base(toBytes(c1, t, c2))
        {
        }

        /// <summary>
        /// The text is parsed in c2's zone and stored in the database zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 158, 245, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining), Obsolete]
        public TIMESTAMPLTZ(Connection c1, Calendar c2, string str)
            : base(toBytes(c1, c2, str))
        {
        }

        /// <summary>
        /// Converts d's date from c2's zone into the database zone. c2 is modified.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 105, 240, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c1, Calendar c2, Date d) : base(toBytes(c1, c2, d))
        {
        }

        [LineNumberTable(new byte[]
            {
                160, 88, 240, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c1, Calendar c2, Time t) : base(toBytes(c1, c2, t))
        {
        }

        [LineNumberTable(new byte[]
            {
                160, 122, 240, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c1, Calendar c2, Timestamp t) : base(toBytes(c1, c2, t))
        {
        }

        [LineNumberTable(new byte[]
            {
                160, 140, 240, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c1, Calendar c2, DATE date) : base(toBytes(c1, c2, date))
        {
        }

        /// <summary>
        /// Converts the DATE from the session zone into the database zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                160, 225, 245, 61
            }), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c, DATE date) : base(toBytes(c, getSessCalendar(c), date))
        {
        }

        [LineNumberTable(new byte[]
            {
                109, 240, 61
            }), Throws(new string[] { "java.sql.SQLException" }), Obsolete, MethodImpl(MethodImplOptions.NoInlining)]
        public TIMESTAMPLTZ(Connection c1, DATE date, Calendar c2) : base(toBytes(c1, date, c2))
        {
        }

        /// <summary>
        /// Compares the class name exactly against java.sql.Date, java.sql.Time, java.sql.Timestamp
        /// and java.lang.String. Any other class gives false, including a subclass of one of these.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                166, 5, 114, 114, 114, 114, 130
            }), MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isConvertibleTo(Class c)
        {
            bool result;
            if (String.instancehelper_compareTo(c.getName(), "java.sql.Date") == 0 || String.instancehelper_compareTo(c.getName(), "java.sql.Time") == 0 || String.instancehelper_compareTo(c.getName(), "java.sql.Timestamp") == 0 || String.instancehelper_compareTo(c.getName(), "java.lang.String") == 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Allocates a Timestamp array of length i with every element null. A negative i throws.
        /// </summary>
        [LineNumberTable(new byte[] { 165, 247, 135 })]
        public override object makeJdbcArray(int i)
        {
            return new Timestamp[i];
        }

        /// <summary>
        /// Decodes this object's bytes with the Calendar overload of toTimestamp. The stored wall
        /// time is read in c2's zone, and c2 is modified.
        /// </summary>
        [LineNumberTable(636), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public virtual Timestamp timestampValue(Connection c1, Calendar c2)
        {
            return toTimestamp(c1, getBytes(), c2);
        }

        /// <summary>
        /// Returns the array held by the Datum base through getBytes().
        /// </summary>
        [LineNumberTable(695), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] toBytes()
        {
            return getBytes();
        }

        /// <summary>
        /// Follows the same path as toTimestamp(Connection, byte[]), from the database zone to the
        /// session zone. The result is a DATE built from a java.sql.Date of the computed instant.
        /// The nanosecond bytes are never read here.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                164, 61, 131, 104, 43, 162, 139, 100, 38, 201,
                166, 98, 130, 43, 135, 105, 136, 106, 103, 135,
                201, 200, 141, 140, 106, 109, 107, 110, 110, 174,
                202, 142, 230, 70
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static DATE toDATE(Connection c, byte[] barr)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            TimeZone defaultTZ = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            Calendar sessCalendar = getSessCalendar(c);
            int javaYear = getJavaYear(values[0], values[1]);
            TimeZone.setDefault(dbTzCalendar.getTimeZone());
            dbTzCalendar.set(1, javaYear);
            dbTzCalendar.set(2, values[2] - 1);
            dbTzCalendar.set(5, values[3]);
            dbTzCalendar.set(11, values[4] - 1);
            dbTzCalendar.set(12, values[5] - 1);
            dbTzCalendar.set(13, values[6] - 1);
            long time;
            try
            {
                TimeZoneAdjust(c, dbTzCalendar, sessCalendar);
                time = sessCalendar.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(defaultTZ);
            }
            return new DATE(new Date(time));
        }

        /// <summary>
        /// Reads the bytes as wall time in c2's zone and moves them into the zone that was the JVM
        /// default on entry. The buffer always has 11 slots, so a 7-byte array leaves the last four
        /// at 0; they are not used anyway.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                161, 212, 139, 100, 38, 233, 69, 204, 134, 139,
                104, 108, 106, 109, 109, 173, 200, 141, 235, 70
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static DATE toDATE(Connection c1, byte[] barr, Calendar c2)
        {
            int[] values = new int[SIZE_TIMESTAMPLTZ];
            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            int javaYear = getJavaYear(values[0], values[1]);
            Calendar instance = Calendar.getInstance();
            TimeZone.setDefault(c2.getTimeZone());
            c2.set(1, javaYear);
            c2.set(2, values[2] - 1);
            c2.set(5, values[3]);
            c2.set(11, values[4] - 1);
            c2.set(12, values[5] - 1);
            c2.set(13, values[6] - 1);
            long time;
            try
            {
                TimeZoneAdjust(c1, c2, instance);
                time = instance.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(instance.getTimeZone());
            }
            return new DATE(new Date(time));
        }

        /// <summary>
        /// Follows the same path as toTimestamp(Connection, byte[]), but returns a java.util.Date.
        /// Its millisecond part is 0 and the nanosecond bytes are ignored.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                163, 73, 131, 104, 43, 162, 139, 100, 38, 201,
                166, 98, 130, 43, 135, 105, 104, 106, 103, 135,
                201, 200, 141, 140, 106, 109, 107, 110, 110, 110,
                170, 202, 142, 198
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Date toDate(Connection c, byte[] barr)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            TimeZone defaultTZ = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            Calendar sessCalendar = getSessCalendar(c);
            int javaYear = getJavaYear(values[0], values[1]);
            TimeZone.setDefault(dbTzCalendar.getTimeZone());
            dbTzCalendar.set(1, javaYear);
            dbTzCalendar.set(2, values[2] - 1);
            dbTzCalendar.set(5, values[3]);
            dbTzCalendar.set(11, values[4] - 1);
            dbTzCalendar.set(12, values[5] - 1);
            dbTzCalendar.set(13, values[6] - 1);
            dbTzCalendar.set(14, 0);
            long time;
            try
            {
                TimeZoneAdjust(c, dbTzCalendar, sessCalendar);
                time = sessCalendar.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(defaultTZ);
            }
            return new Date(time);
        }

        /// <summary>
        /// The JVM default zone is set back to the zone that instance was created with, as in the
        /// other overloads.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                161, 14, 131, 104, 43, 162, 139, 100, 38, 233,
                69, 204, 135, 139, 104, 108, 106, 109, 109, 109,
                169, 201, 238, 69
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Date toDate(Connection c1, byte[] barr, Calendar c2)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            int javaYear = getJavaYear(values[0], values[1]);
            // This calendar is created before the default is switched, so it keeps the zone that
            // was default on entry and is the conversion target.
            Calendar instance = Calendar.getInstance();
            TimeZone.setDefault(c2.getTimeZone());
            c2.set(1, javaYear);
            c2.set(2, values[2] - 1);
            c2.set(5, values[3]);
            c2.set(11, values[4] - 1);
            c2.set(12, values[5] - 1);
            c2.set(13, values[6] - 1);
            c2.set(14, 0);
            long time;
            try
            {
                TimeZoneAdjust(c1, c2, instance);
                time = instance.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(instance.getTimeZone());
            }
            return new Date(time);
        }

        /// <summary>
        /// Returns timestampValue() called with no arguments; the Connection and Calendar overload
        /// above is not involved.
        /// </summary>
        [LineNumberTable(1630), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public override object toJdbc()
        {
            return timestampValue();
        }

        /// <summary>
        /// Decodes to a Timestamp for the session zone, then reads the fields back with a calendar
        /// in the JVM default zone. The text is year-month-day hour.minute.second.nanos without
        /// zero padding: a 7-byte value can print as 1999-1-2 3.4.5.0. The nanoseconds are taken
        /// directly from bytes 7 to 10.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                164, 134, 104, 134, 199, 104, 106, 105, 106, 106,
                106, 131, 137, 104, 107, 107, 169, 127, 45, 63,
                17
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static string toString(Connection c, byte[] barr)
        {
            Timestamp timestampltz = toTimestamp(c, barr);
            Calendar instance = Calendar.getInstance();
            instance.setTime(timestampltz);
            int year = instance.get(1);
            int month = instance.get(2) + 1;
            int day = instance.get(5);
            int hour = instance.get(11);
            int minute = instance.get(12);
            int second = instance.get(13);
            int nanos = 0;
            if (barr.Length == SIZE_TIMESTAMPLTZ)
            {
                nanos = barr[7] << 24;
                nanos |= barr[8] << 16;
                nanos |= barr[9] << 8;
                nanos |= barr[10];
            }

            return new StringBuffer(String.valueOf(year)).append("-").append(month).append("-").append(day).append(" ")
                .append(hour)
                .append(".")
                .append(minute)
                .append(".")
                .append(second)
                .append(".")
                .append(nanos)
                .toString();
        }

        /// <summary>
        /// Like the two-argument toString, except that the stored wall time is decoded in c2's zone
        /// and moved into the default zone. c2 is modified. The printed fields are again read in
        /// the JVM default zone.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                162, 28, 137, 134, 199, 104, 106, 105, 106, 106,
                106, 131, 137, 104, 107, 107, 207, 127, 45, 63,
                17
            }), Obsolete, MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static string toString(Connection c1, byte[] barr, Calendar c2)
        {
            Timestamp timestampltz = toTimestamp(c1, barr, c2);
            Calendar instance = Calendar.getInstance();
            instance.setTime(timestampltz);
            int year = instance.get(1);
            int month = instance.get(2) + 1;
            int day = instance.get(5);
            int hour = instance.get(11);
            int minute = instance.get(12);
            int second = instance.get(13);
            int nanos = 0;
            if (barr.Length == SIZE_TIMESTAMPLTZ)
            {
                nanos = barr[7] << 24;
                nanos |= barr[8] << 16;
                nanos |= barr[9] << 8;
                nanos |= barr[10] & 0xFF;
            }

            return new StringBuffer(String.valueOf(year)).append("-").append(month).append("-").append(day).append(" ")
                .append(hour)
                .append(".")
                .append(minute)
                .append(".")
                .append(second)
                .append(".")
                .append(nanos)
                .toString();
        }

        /// <summary>
        /// Follows the same path as toTimestamp(Connection, byte[]), from the database zone to the
        /// session zone, but returns a Time built from the full instant. The stored date is
        /// therefore still inside the millisecond value, and the nanosecond bytes are ignored.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                163, 148, 131, 104, 43, 162, 139, 100, 38, 201,
                166, 98, 130, 43, 135, 105, 104, 106, 103, 135,
                201, 200, 173, 140, 106, 109, 107, 110, 110, 206,
                138, 174, 230, 69
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Time toTime(Connection c, byte[] barr)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            TimeZone defaultTZ = TimeZone.getDefault();
            OraclePreparedStatement val = (OraclePreparedStatement)c.prepareStatement("SELECT DBTIMEZONE FROM DUAL");
            ResultSet val2 = val.executeQuery();
            val2.next();
            string dbTimeZone = val2.getString(1);
            val2.close();
            val.close();
            Calendar dbTzCalendar = getDbTzCalendar(dbTimeZone);
            Calendar sessCalendar = getSessCalendar(c);
            int javaYear = getJavaYear(values[0], values[1]);
            TimeZone.setDefault(dbTzCalendar.getTimeZone());
            dbTzCalendar.set(1, javaYear);
            dbTzCalendar.set(2, values[2] - 1);
            dbTzCalendar.set(5, values[3]);
            dbTzCalendar.set(11, values[4] - 1);
            dbTzCalendar.set(12, values[5] - 1);
            dbTzCalendar.set(13, values[6] - 1);
            long time;
            try
            {
                TimeZoneAdjust(c, dbTzCalendar, sessCalendar);
                time = sessCalendar.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(defaultTZ);
            }
            return new Time(time);
        }

        /// <summary>
        /// Reads the bytes as wall time in c2's zone, moves them into the default zone from entry,
        /// and wraps the instant in a Time. c2's fields are overwritten.
        /// </summary>
        [LineNumberTable(new byte[]
            {
                161, 74, 131, 104, 43, 162, 139, 100, 38, 233,
                69, 204, 135, 139, 104, 108, 106, 109, 109, 205,
                137, 174, 236, 70
            }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public static Time toTime(Connection c1, byte[] barr, Calendar c2)
        {
            int length = barr.Length;
            int[] values;
            if (length == SIZE_TIMESTAMPLTZ)
            {
                values = new int[SIZE_TIMESTAMPLTZ];
            }
            else
            {
                values = new int[SIZE_TIMESTAMPLTZ_NOFRAC];
            }

            int index = 0;
            while (index < barr.Length)
            {
                values[index] = barr[index];
                index++;
            }

            int javaYear = getJavaYear(values[0], values[1]);
            Calendar instance = Calendar.getInstance();
            TimeZone.setDefault(c2.getTimeZone());
            c2.set(1, javaYear);
            c2.set(2, values[2] - 1);
            c2.set(5, values[3]);
            c2.set(11, values[4] - 1);
            c2.set(12, values[5] - 1);
            c2.set(13, values[6] - 1);
            long time;
            try
            {
                TimeZoneAdjust(c1, c2, instance);
                time = instance.getTime().getTime();
            }
            finally
            {
                TimeZone.setDefault(instance.getTimeZone());
            }
            return new Time(time);
        }

        /// <summary>
        /// Empty; the static values are assigned in the static constructor below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void __clinit() { }

        /// <summary>
        /// Assigns every size and default used above before any member of the class runs.
        /// </summary>
        static TIMESTAMPLTZ()
        {
            SIZE_TIMESTAMPLTZ = 11;
            SIZE_TIMESTAMPLTZ_NOFRAC = 7;
            SIZE_DATE = 7;
            CENTURY_DEFAULT = 119;
            DECADE_DEFAULT = 100;
            MONTH_DEFAULT = 1;
            DAY_DEFAULT = 1;
            DECADE_INIT = 170;
            HOUR_MILLISECOND = 3600000;
            MINUTE_MILLISECOND = 60000;
            JAVA_YEAR = 1970;
            JAVA_MONTH = 0;
            JAVA_DATE = 1;
        }
    }
}
