/*
 * Describes a floating-point numeric type whose only state of its own is a precision. parseTDSrec
 * reads that precision and claims one slot each in the null and LDS areas. Value conversion, array
 * conversion and unpickling are all handed to static routines of OracleTypeNUMBER, so FLOAT values
 * decode and encode exactly as NUMBER values do. LDS size and alignment are computed lazily from
 * index 12 of a format descriptor array and cached in the inherited size_for_lds and align_for_lds
 * fields. Java serialization writes the precision as one int and reads it back the same way.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using java.io;

namespace oracle.jdbc.oracore
{
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeFLOAT : OracleType, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(22)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal OracleTypeFLOAT()
		{
		}

		[LineNumberTable(new byte[] { 15, 108, 140, 110, 238, 70, 140 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void parseTDSrec(StreamInfo si)
		{
			// Records the current slots for this field, then advances the shared counters so the
			// next field gets the following slot. For example, with si.null_offset at 3 this type
			// keeps 3 and the next type sees 4.
			null_offset = si.null_offset;
			lds_offset = si.lds_offset;
			si.null_offset++;
			si.lds_offset++;
			// The precision is one unsigned byte from the descriptor stream, so it ranges from 0
			// to 255.
			m_precision = si.readUnsignedByte();
		}

		[LineNumberTable(new byte[] { 51, 136, 111, 143 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getAlignLDS(byte[] barr)
		{
			// A cached size of 0 means nothing has been computed yet. Size and alignment are
			// filled together, so whichever getter runs first primes both.
			if (size_for_lds == 0)
			{
				size_for_lds = (sbyte)Util.FDO_get_size(barr, 12);
				align_for_lds = (sbyte)Util.FDO_get_align(barr, 12);
			}
			return align_for_lds;
		}

		public override int getPrecision()
		{
			return m_precision;
		}

		public override int getScale()
		{
			// A fixed scale that ignores m_precision and the parsed data.
			return -127;
		}

		[LineNumberTable(new byte[] { 40, 136, 111, 143 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getSizeLDS(byte[] barr)
		{
			// Uses the same lazy fill as getAlignLDS; both read index 12 of the descriptor array.
			if (size_for_lds == 0)
			{
				size_for_lds = (sbyte)Util.FDO_get_size(barr, 12);
				align_for_lds = (sbyte)Util.FDO_get_align(barr, 12);
			}
			return size_for_lds;
		}

		public override int getTypeCode()
		{
			return 6;
		}

		[LineNumberTable(new byte[] { 160, 80, 236, 52 })]
		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void readObject(ObjectInputStream objectinputstream)
		{
			// Reads the single int written by writeObject; the two methods must stay in step.
			m_precision = objectinputstream.readInt();
		}

		[LineNumberTable(34)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			// Uses NUMBER conversion, so a FLOAT datum is built exactly as a NUMBER one would be.
			return OracleTypeNUMBER.toNUMBER(obj, oracleconnection);
		}

		[LineNumberTable(47)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum[] toDatumArray(object obj, global::oracle.jdbc.@internal.OracleConnection oracleconnection, long l, int i)
		{
			return OracleTypeNUMBER.toNUMBERArray(obj, oracleconnection, l, i);
		}

		[LineNumberTable(161)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map map)
		{
			// Mode and map handling are those of OracleTypeNUMBER.toNumericObject.
			return OracleTypeNUMBER.toNumericObject(barr, i, map);
		}

		[LineNumberTable(new byte[] { 80, 97, 97, 97, 97, 226, 60 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static object unpickle80_nativeArray(UnpickleContext uc, long l, int i1, int i2, int i3)
		{
			// Static pass-through, so callers working with FLOAT reach NUMBER's native-array
			// unpickling unchanged.
			return OracleTypeNUMBER.unpickle80_nativeArray(uc, l, i1, i2, i3);
		}

		[LineNumberTable(new byte[] { 70, 49 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, global::java.util.Map map)
		{
			// The NUMBER helper takes lds_offset before null_offset, the reverse of the order in
			// the fields' own declarations.
			return OracleTypeNUMBER.numericUnpickle80rec(lds_offset, null_offset, uc, i1, i2, map);
		}

		[LineNumberTable(149)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static object unpickle81_nativeArray(PickleContext pc, long l, int i1, int i2)
		{
			return OracleTypeNUMBER.unpickle81_nativeArray(pc, l, i1, i2);
		}

		[LineNumberTable(new byte[] { 160, 65, 238, 53 })]
		[Throws(new string[] { "java.io.IOException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeObject(ObjectOutputStream objectoutputstream)
		{
			// Only the precision is written; inherited offsets and cached LDS sizes are not
			// written here.
			objectoutputstream.writeInt(m_precision);
		}

		[HideFromJava]
		public static implicit operator Serializable(OracleTypeFLOAT value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		[HideFromJava]
		protected OracleTypeFLOAT(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		internal const long serialVersionUID = 4088841548269771109L;

		internal int m_precision;
	}
}
