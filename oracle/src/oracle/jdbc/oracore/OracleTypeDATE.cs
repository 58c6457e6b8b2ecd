/*
 * Converts Oracle DATE values between application objects and the database's byte forms, and
 * reports type code 91. toDatum and toDatumArray turn caller objects into oracle.sql.DATE datums.
 * unpickle80rec reads a packed record from an UnpickleContext, rebuilds a seven-byte DATE image
 * and passes it to toObject, which chooses the result form. getSizeLDS and getAlignLDS share
 * cached size and alignment fields that are filled together.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using java.io;
using java.sql;
using java.util;
using IKVM.Attributes;
using IKVM.Runtime;
using Serializable = java.io.Serializable;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
    [System.Serializable, Implements(new string[] { "java.io.Serializable" })]
    public class OracleTypeDATE : OracleType, Serializable.__Interface
    {
        internal const long serialVersionUID = -5858803341118747965L;

        [LineNumberTable(20)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleTypeDATE()
        {
        }

        // Returns null for null input and reuses an existing oracle.sql.DATE; anything else is
        // used to build a new DATE. A SQLException from that build goes to DBError.check_error
        // with code 59, and datum stays null if that call returns.
        [LineNumberTable(new byte[] { 159, 183, 130, 131, 95, 3, 194, 129, 232, 58, 226, 81 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override oracle.sql.Datum toDatum(object obj, oracle.jdbc.@internal.OracleConnection oc)
        {
            oracle.sql.Datum datum = null;
            if (obj != null)
            {
                try
                {
                    datum = ((obj is oracle.sql.DATE) ? ((oracle.sql.DATE)obj) : new oracle.sql.DATE(obj));
                }
                catch (SQLException)
                {
                    DBError.check_error(59, obj);
                }
            }

            return datum;
        }

        // Maps a seven-byte DATE image by i: 1 gives an oracle.sql.DATE, 2 a timestamp from
        // DATE.toTimestamp, and 3 the array itself. A null or empty array yields null before i is
        // checked, and any other i goes to DBError.throwSqlException with code 59.
        [LineNumberTable(new byte[] { 160, 179, 137, 100, 105, 100, 105, 100, 130, 136 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object toObject(byte[] barr, int i, Map m)
        //throws SQLException
        {
            object result;
            if (barr is null || barr.Length is 0)
            {
                result = null;
            }
            else {
                if (i is 1)
                    result = new oracle.sql.DATE(barr);
                else if (i is 2)
                    result = oracle.sql.DATE.toTimestamp(barr);
                else if (i is 3)
                {
                    result = barr;
                }
                else
                {
                    DBError.throwSqlException(59, barr);
                    result = default(object);
                }
            }

            return result;
        }

        [LineNumberTable(21)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleTypeDATE(int i) : base(i)
        {
        }

        // The first call to this method or to getSizeLDS fills both size and alignment from
        // Util.FDO_get_*. A size_for_lds of 0 marks them as not yet computed, so a computed size
        // of 0 is worked out again on every call.
        [LineNumberTable(new byte[] { 116, 136, 111, 239, 74 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int getAlignLDS(byte[] barr)
        {
            if (size_for_lds is 0) {
                size_for_lds = (sbyte)Util.FDO_get_size(barr, 11);
                align_for_lds = (sbyte)Util.FDO_get_align(barr, 11);
            }
            return align_for_lds;
        }

        // Shares its lazy cache with getAlignLDS, so whichever method runs first fills both
        // fields.
        [LineNumberTable(new byte[] { 89, 136, 111, 239, 74 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int getSizeLDS(byte[] barr)
        {
            if (size_for_lds is 0) {
                size_for_lds = (sbyte)Util.FDO_get_size(barr, 11);
                align_for_lds = (sbyte)Util.FDO_get_align(barr, 11);
            }
            return size_for_lds;
        }

        public override int getTypeCode()
        {
            return 91;
        }

        // Empty serialization hook paired with writeObject; neither one reads or writes fields of
        // its own.
        [Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
        private void readObject(ObjectInputStream objectinputstream)
        {
        }

        // Each row of a char[][] becomes a String that goes through toDatum. object[] input is
        // handed to the base class, null returns null, and any other type goes to
        // DBError.check_error with code 59.
        [LineNumberTable(new byte[]
        {
            34, 130, 134, 139, 103, 101, 34, 99,
            48, 162, 135, 100, 55, 232, 56, 226,
            75, 136, 174, 232, 74
        })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override oracle.sql.Datum[] toDatumArray(object obj, oracle.jdbc.@internal.OracleConnection oc, long l, int i)
        {
            oracle.sql.Datum[] datums = null;
            if (obj != null)
            {
                    if (obj is char[][])
                    {
                        char[][] elements = (char[][])obj;
                        // l is a 1-based start index; i of -1 takes the rest of the array from l,
                        // otherwise at most i items, e.g. 10 items, l=3, i=5 gives 5.
                        int count = (int)((i != -1) ? global::System.Math.Min(elements.Length - l + 1L, i) : (elements.Length - l + 1L));
                        datums = new oracle.sql.Datum[count];
                        for (int j = 0; j < count; j++)
                        {
                            // l + j - 1 turns the 1-based start into a 0-based index, e.g. l=3
                            // reads elements[2] first.
                            datums[j] = toDatum (java.lang.String.newhelper(elements[(int)(l + j - 1L)]), oc);
                        }
                    }
                    else {
                        if (obj is object[])
                        {
                            return base.toDatumArray(obj, oc, l, i);
                        }
                        DBError.check_error(59, obj);
                    }
            }else
                datums = null;
            return datums;
        }

        // Reads one DATE at the context's current position. i1 selects how null is encoded, and i2
        // is passed on to toObject to choose the result type.
        [LineNumberTable(new byte[]
        {
            160, 89, 182, 112, 115, 194, 140, 103,
            226, 71, 187, 133, 103, 194, 103, 199,
            167, 104, 48, 162, 144, 196, 108, 245,
            59, 226, 73, 107, 148, 104, 104, 107,
            107, 139, 135
        })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, Map m)
        {
            switch (i1)
            {
                case 1:
                    // Format 1 keeps a null indicator at null_offset and the value at an entry of
                    // the LDS offset table, so the reader jumps there before decoding.
                    if (uc.is_null(this.null_offset))
                    {
                        return null;
                    }
                    uc.skip_to(uc.m_ldsOffsets[this.lds_offset]);
                    break;
                case 2:
                    // Format 2 puts a flag byte before the value, and its low bit marks null. The
                    // 8 value bytes are still skipped, so the context lands on the next field.
                    if (((uc.read_byte() & 1) == 1))
                    {
                        uc.skip_bytes(8);
                        return null;
                    }
                    break;
                case 3:
                    break;
                default:
                    DBError.throwSqlException(1, new java.lang.StringBuffer("format=").append(i1).toString());
                    break;
            }
            // When i2 is 9, the value is consumed without being decoded so that later fields still
            // line up.
            if (i2 == 9)
            {
                uc.skip_bytes(8);
                return null;
            }
            byte[] image = uc.image();
            int offset = uc.absolute_offset();
            byte[] dateBytes = new byte[7];
            int year;
            // The year is a two-byte integer whose byte order follows the context's endianness.
            if (uc.m_bigEndian)
            {
                year = image[offset] * 256 + image[offset + 1];
            }
            else
            {
                year = image[offset + 1] * 256 + image[offset];
            }
            if (year < 0)
            {
                dateBytes[0] = (byte)(100 - -year / 100);
                dateBytes[1] = (byte)(100 - -year % 100);
            }
            else
            {
                // Century and year-of-century are each stored plus 100, e.g. 2023 gives bytes 120
                // and 123.
                dateBytes[0] = (byte)(year / 100 + 100);
                dateBytes[1] = (byte)(year % 100 + 100);
            }
            // Month and day are copied unchanged, while hour, minute and second are stored one
            // higher, so 14:30:05 becomes 15, 31, 6.
            dateBytes[2] = image[offset + 2];
            dateBytes[3] = image[offset + 3];
            dateBytes[4] = (byte)(image[offset + 4] + 1);
            dateBytes[5] = (byte)(image[offset + 5] + 1);
            dateBytes[6] = (byte)(image[offset + 6] + 1);
            // Advances past the whole 8-byte field, one byte more than the seven read above, so
            // the context sits at the next value.
            uc.skip_bytes(8);
            return toObject(dateBytes, i2, m);
        }

        [Throws(new string[] { "java.io.IOException" })]
        private void writeObject(ObjectOutputStream objectoutputstream)
        {
        }

        // Wraps this instance in the Serializable interface struct so it can go wherever
        // java.io.Serializable is expected.
        [HideFromJava]
        public static implicit operator Serializable(OracleTypeDATE value)
        {
            Serializable result;
            result.__n419d09ce27d40ccf8a2fb2a7 = value;
            return result;
        }

        [HideFromJava]
        protected OracleTypeDATE(SerializationInfo A_1, StreamingContext A_2) : base(A_1, A_2)
        {
        }
    }
}
