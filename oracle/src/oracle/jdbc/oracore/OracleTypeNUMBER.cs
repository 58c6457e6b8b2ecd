/*
 * Describes the NUMBER type inside object-type descriptors and converts values in both directions:
 * Java objects and arrays become oracle.sql.NUMBER datums, and pickled bytes become NUMBER,
 * BigDecimal, raw bytes or primitive arrays. parseTDSrec reads precision and scale and claims one
 * null slot and one LDS slot from the shared StreamInfo counters; numericUnpickle80rec later uses
 * those saved offsets to find the value. There are two image decoders. The 80 path reads
 * fixed-size elements by absolute position from an UnpickleContext, and the 81 path walks
 * variable-length values through a PickleContext. toNUMBERArray sends object arrays element by
 * element through toNUMBER and hands primitive and char[][] arrays to cArrayToNUMBERArray.
 */
using System;

namespace oracle.jdbc.oracore
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class OracleTypeNUMBER : global::oracle.jdbc.oracore.OracleType, java.io.Serializable.__Interface
	{
		// Stream identifier that Java serialization compares on read; changing it makes previously
		// serialized instances unreadable.
		internal const long serialVersionUID = -7182242886677299812L;
		// Read as an unsigned byte in parseTDSrec, so it ranges from 0 to 255, or restored by
		// readObject; getPrecision returns it.
		internal int m_precision;
		// Read as a signed byte in parseTDSrec, so it ranges from -128 to 127, or restored by
		// readObject; getScale returns it.
		internal int m_scale;
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			175,
			130,
			134,
			150,
			135,
			100,
			34,
			99,
			47,
			162,
			135,
			100,
			49,
			232,
			55,
			226,
			77,
			234,
			74
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static global::oracle.sql.Datum[] toNUMBERArray(object obj, global::oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			// Stays null for null input, so a null source yields null rather than an empty array.
			global::oracle.sql.Datum[] datums = null;
			if (obj != null)
			{
				// In .NET a char[][] is itself an object[], so it must be excluded here. Otherwise
				// each char[] would go through toNUMBER instead of being turned into a string in
				// cArrayToNUMBERArray.
				if (obj is object[] && !(obj is char[][]))
				{
					object[] elements = (object[])obj;
					// The start index l is 1-based, and i = -1 means "to the end". For example,
					// with 10 elements, l = 3 and i = 5, count = min(10 - 3 + 1, 5) = 5, which
					// covers source indexes 2 to 6. With i = -1 the count runs from l to the end.
					int count = (int)((i != -1) ? global::java.lang.Math.min(elements.Length - l + 1L, i) : (elements.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int j = 0; j < count; j++)
					{
						// l + j - 1 turns the 1-based start into a 0-based index. Each element
						// goes through toNUMBER, so null elements become null datums and existing
						// NUMBER instances are reused as they are.
						datums[j] = global::oracle.jdbc.oracore.OracleTypeNUMBER.toNUMBER(elements[(int)l + j - 1], oc);
					}
				}
				else
				{
					// Primitive arrays, char[][] and any other type end up here; the callee
					// reports types it does not handle.
					datums = global::oracle.jdbc.oracore.OracleTypeNUMBER.cArrayToNUMBERArray(obj, oc, l, i);
				}
			}
			return datums;
		}
		[global::IKVM.Attributes.LineNumberTable(23)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal OracleTypeNUMBER(int i) : base(i)
		{
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			16,
			108,
			108,
			110,
			142,
			140,
			237,
			46
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override void parseTDSrec(global::oracle.jdbc.oracore.StreamInfo si)
		{
			// Records this attribute's slot positions and then bumps the shared counters, so the
			// next attribute parsed from the same StreamInfo gets the following slots. The order
			// in which attributes are parsed therefore fixes each one's offsets.
			this.null_offset = si.null_offset;
			this.lds_offset = si.lds_offset;
			si.null_offset++;
			si.lds_offset++;
			this.m_precision = si.readUnsignedByte();
			// Precision comes before scale in the stream. The sbyte cast makes a scale byte such
			// as 0xFE come out as -2.
			this.m_scale = (sbyte)si.readByte();
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			111,
			98,
			179,
			99,
			130,
			99,
			130,
			156,
			112,
			103,
			103,
			130,
			223,
			2,
			135,
			168,
			168,
			101,
			174,
			177,
			174,
			235,
			48,
			238,
			85,
			105,
			194,
			104,
			136,
			104,
			101,
			142,
			113,
			110,
			237,
			56,
			238,
			75,
			105,
			195,
			104,
			136,
			104,
			101,
			142,
			113,
			110,
			236,
			56,
			238,
			75,
			105,
			195,
			104,
			136,
			104,
			101,
			142,
			113,
			110,
			236,
			56,
			238,
			75,
			105,
			195,
			104,
			136,
			104,
			101,
			142,
			113,
			110,
			236,
			56,
			238,
			75,
			105,
			163,
			135
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		protected internal static object unpickle80_nativeArray(global::oracle.jdbc.oracore.UnpickleContext uc, long l, int i1, int i2, int i3)
		{
			// Each element occupies a fixed number of bytes in the image, set by the format: 23
			// for format 2 and 22 for format 3. Any other format is reported through
			// throwSqlException with the format in the message.
			int elementSize = 0;
			int format = i3;
			if (format != 2)
			{
				if (format != 3)
				{
					global::oracle.jdbc.dbaccess.DBError.throwSqlException(1, new global::java.lang.StringBuffer().append("format=").append(i3).toString());
				}
				else
				{
					elementSize = 22;
				}
			}
			else
			{
				elementSize = 23;
			}
			// Moves the cursor past the l - 1 elements before the 1-based start. For example,
			// format 3 with l = 4 skips 3 * 22 = 66 bytes. Nothing is skipped when no elements are
			// requested.
			if (i1 > 0)
			{
				uc.skip_bytes(elementSize * ((int)l - 1));
			}
			// Elements are read by absolute position from the image, so the cursor does not move
			// during the loops. Each branch then advances it by elementSize * i1 in one step.
			int absoluteOffset = uc.absolute_offset();
			byte[] image = uc.image();
			// The type code picks the result array: 4 gives int[], 5 double[], 6 float[], 7 long[]
			// and 8 short[]. Any other code is reported with error 23.
			int typeCode = i2;
			if (typeCode != 4)
			{
				if (typeCode == 5)
				{
					double[] array = new double[i1];
					for (int i = 0; i < i1; i++)
					{
						int offset = absoluteOffset + i * elementSize;
						// In format 2 the first byte of each element is a flag followed by the
						// length byte; when the flag's low bit is set the slot keeps its default
						// 0. Format 3 has no flag, so the length comes first. For example, in
						// format 2 element 1 starts at absoluteOffset + 23, its length is at +24
						// and its data at +25.
						if (i3 == 3 || (image[offset++] & 1) == 0)
						{
							byte[] bytes = new byte[((sbyte)image[offset++])];
							global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(image, offset, bytes, 0, bytes.Length);
							array[i] = global::oracle.sql.NUMBER.toDouble(bytes);
						}
					}
					// Moves past every element read so the next read from the context begins after
					// this array.
					uc.skip_bytes(elementSize * i1);
					return array;
				}
				if (typeCode != 7)
				{
					if (typeCode != 6)
					{
						if (typeCode != 8)
						{
							global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
							return null;
						}
						// Same layout and flag handling as the double branch, decoded with
						// NUMBER.toShort.
						short[] shorts = new short[i1];
						for (int k = 0; k < i1; k++)
						{
							int offset = absoluteOffset + k * elementSize;
							if (i3 == 3 || (image[offset++] & 1) == 0)
							{
								byte[] bytes = new byte[((sbyte)image[offset++])];
								global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(image, offset, bytes, 0, bytes.Length);
								shorts[k] = global::oracle.sql.NUMBER.toShort(bytes);
							}
						}
						uc.skip_bytes(elementSize * i1);
						return shorts;
					}
					// Same layout and flag handling as the double branch, decoded with
					// NUMBER.toFloat.
					float[] floats = new float[i1];
					for (int j = 0; j < i1; j++)
					{
						int offset = absoluteOffset + j * elementSize;
						if (i3 == 3 || (image[offset++] & 1) == 0)
						{
							byte[] bytes = new byte[((sbyte)image[offset++])];
							global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(image, offset, bytes, 0, bytes.Length);
							floats[j] = global::oracle.sql.NUMBER.toFloat(bytes);
						}
					}
					uc.skip_bytes(elementSize * i1);
					return floats;
				}
				// Same layout and flag handling as the double branch, decoded with NUMBER.toLong.
				long[] longs = new long[i1];
				for (int n = 0; n < i1; n++)
				{
					int offset = absoluteOffset + n * elementSize;
					if (i3 == 3 || (image[offset++] & 1) == 0)
					{
						byte[] bytes = new byte[((sbyte)image[offset++])];
						global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(image, offset, bytes, 0, bytes.Length);
						longs[n] = global::oracle.sql.NUMBER.toLong(bytes);
					}
				}
				uc.skip_bytes(elementSize * i1);
				return longs;
			}
			else
			{
				// Same layout and flag handling as the double branch, decoded with NUMBER.toInt.
				int[] ints = new int[i1];
				for (int m = 0; m < i1; m++)
				{
					int offset = absoluteOffset + m * elementSize;
					if (i3 == 3 || (image[offset++] & 1) == 0)
					{
						byte[] bytes = new byte[((sbyte)image[offset++])];
						global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(image, offset, bytes, 0, bytes.Length);
						ints[m] = global::oracle.sql.NUMBER.toInt(bytes);
					}
				}
				uc.skip_bytes(elementSize * i1);
				return ints;
			}
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			254,
			100,
			38,
			173,
			98,
			255,
			2,
			71,
			103,
			228,
			83,
			106,
			233,
			44,
			232,
			88,
			194,
			104,
			132,
			106,
			235,
			61,
			232,
			69,
			195,
			104,
			132,
			106,
			234,
			61,
			232,
			69,
			195,
			104,
			132,
			106,
			234,
			61,
			232,
			69,
			195,
			104,
			132,
			106,
			234,
			61,
			232,
			69,
			163,
			135
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		protected internal static object unpickle81_nativeArray(global::oracle.jdbc.oracore.PickleContext pc, long l, int i1, int i2)
		{
			// Values here have variable length, so the start is reached by skipping l - 1 values
			// one at a time rather than by arithmetic; with l = 3, two values are skipped. When no
			// elements are requested, the loop stops before skipping anything.
			for (int i3 = 1; i3 < l; i3++)
			{
				if (i1 <= 0)
				{
					break;
				}
				pc.skipDataValue_pctx();
			}
			// The type code picks the result array with the same mapping as
			// unpickle80_nativeArray: 4 int[], 5 double[], 7 long[], 6 float[], 8 short[].
			switch (i2)
			{
			case 4:
			{
				int[] ints = new int[i1];
				for (int i4 = 0; i4 < i1; i4++)
				{
					// Each read advances the context by one value. A null result leaves the slot
					// at 0, so a null and a zero look the same in the returned array.
					byte[] bytes = pc.readDataValue_pctx();
					if (bytes != null)
					{
						ints[i4] = global::oracle.sql.NUMBER.toInt(bytes);
					}
				}
				return ints;
			}
			case 5:
			{
				double[] doubles = new double[i1];
				for (int i5 = 0; i5 < i1; i5++)
				{
					byte[] bytes = pc.readDataValue_pctx();
					if (bytes != null)
					{
						doubles[i5] = global::oracle.sql.NUMBER.toDouble(bytes);
					}
				}
				return doubles;
			}
			case 7:
			{
				long[] longs = new long[i1];
				for (int i6 = 0; i6 < i1; i6++)
				{
					byte[] bytes = pc.readDataValue_pctx();
					if (bytes != null)
					{
						longs[i6] = global::oracle.sql.NUMBER.toLong(bytes);
					}
				}
				return longs;
			}
			case 6:
			{
				float[] floats = new float[i1];
				for (int i7 = 0; i7 < i1; i7++)
				{
					byte[] bytes = pc.readDataValue_pctx();
					if (bytes != null)
					{
						floats[i7] = global::oracle.sql.NUMBER.toFloat(bytes);
					}
				}
				return floats;
			}
			case 8:
			{
				short[] shorts = new short[i1];
				for (int i8 = 0; i8 < i1; i8++)
				{
					byte[] bytes = pc.readDataValue_pctx();
					if (bytes != null)
					{
						shorts[i8] = global::oracle.sql.NUMBER.toShort(bytes);
					}
				}
				return shorts;
			}
			}
			// Reached only for an unmatched type code; the null return follows throwSqlException
			// in case that call returns.
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
			return null;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			226,
			130,
			134,
			139,
			103,
			100,
			34,
			99,
			47,
			130,
			135,
			100,
			53,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			54,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			54,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			54,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			54,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			63,
			1,
			232,
			57,
			229,
			74,
			139,
			104,
			100,
			35,
			99,
			48,
			130,
			135,
			100,
			59,
			232,
			57,
			226,
			76,
			232,
			75
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		internal static global::oracle.sql.Datum[] cArrayToNUMBERArray(object obj, global::oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			// Returns null for null input. Every branch computes the count the same way
			// toNUMBERArray does: from the 1-based start l up to the end, capped at i unless i is
			// -1.
			global::oracle.sql.Datum[] datums = null;
			if (obj != null)
			{
				if (obj is short[])
				{
					short[] shorts = (short[])obj;
					// For example, a short[] of length 4 with l = 2 and i = -1 gives count 3,
					// taken from indexes 1, 2 and 3.
					int count = (int)((i != -1) ? global::java.lang.Math.min(shorts.Length - l + 1L, i) : (shorts.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int j = 0; j < count; j++)
					{
						datums[j] = new global::oracle.sql.NUMBER(shorts[(int)l + j - 1]);
					}
				}
				else if (obj is int[])
				{
					int[] ints = (int[])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(ints.Length - l + 1L, i) : (ints.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int k = 0; k < count; k++)
					{
						datums[k] = new global::oracle.sql.NUMBER(ints[(int)l + k - 1]);
					}
				}
				else if (obj is long[])
				{
					long[] longs = (long[])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(longs.Length - l + 1L, i) : (longs.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int m = 0; m < count; m++)
					{
						datums[m] = new global::oracle.sql.NUMBER(longs[(int)l + m - 1]);
					}
				}
				else if (obj is float[])
				{
					float[] floats = (float[])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(floats.Length - l + 1L, i) : (floats.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int n = 0; n < count; n++)
					{
						datums[n] = new global::oracle.sql.NUMBER(floats[(int)l + n - 1]);
					}
				}
				else if (obj is double[])
				{
					double[] doubles = (double[])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(doubles.Length - l + 1L, i) : (doubles.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int index = 0; index < count; index++)
					{
						datums[index] = new global::oracle.sql.NUMBER(doubles[(int)l + index - 1]);
					}
				}
				else if (obj is bool[])
				{
					bool[] booleans = (bool[])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(booleans.Length - l + 1L, i) : (booleans.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int index = 0; index < count; index++)
					{
						// Each bool is boxed as a java.lang.Boolean before it is passed to the
						// NUMBER constructor.
						datums[index] = new global::oracle.sql.NUMBER(new global::java.lang.Boolean(booleans[(int)l + index - 1]));
					}
				}
				else if (obj is char[][])
				{
					char[][] charArrays = (char[][])obj;
					int count = (int)((i != -1) ? global::java.lang.Math.min(charArrays.Length - l + 1L, i) : (charArrays.Length - l + 1L));
					datums = new global::oracle.sql.Datum[count];
					for (int index = 0; index < count; index++)
					{
						// Each char[] is turned into a string that the NUMBER constructor then
						// receives.
						datums[index] = new global::oracle.sql.NUMBER(new string(charArrays[(int)l + index - 1]));
					}
				}
				else
				{
					// Any other type is passed to check_error with code 59; if that call returns,
					// null is returned.
					global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
				}
			}
			return datums;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			112,
			182,
			107,
			110,
			162,
			140,
			104,
			226,
			72,
			187,
			134,
			104,
			226,
			69,
			42
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		protected internal static object numericUnpickle80rec(int i1, int i2, global::oracle.jdbc.oracore.UnpickleContext uc, int i3, int i4, global::java.util.Map m)
		{
			// The format decides how the value is found. Format 1 uses the null slot and LDS
			// offset saved by parseTDSrec. Format 2 reads a flag byte whose low bit marks a value
			// to skip. Format 3 reads directly at the cursor.
			int format = i3;
			if (format != 1)
			{
				if (format != 2)
				{
					if (format != 3)
					{
						global::oracle.jdbc.dbaccess.DBError.throwSqlException(1, new global::java.lang.StringBuffer().append("format=").append(i3).toString());
					}
				}
				else if ((((sbyte)uc.read_byte()) & 1) == 1)
				{
					// Skips the 22 bytes after the flag so the cursor lands on the next value,
					// then returns null.
					uc.skip_bytes(22);
					return null;
				}
			}
			else
			{
				if (uc.is_null(i2))
				{
					return null;
				}
				// Jumps to the LDS offset stored for this attribute; i1 is the lds_offset that
				// unpickle80rec passes in.
				uc.skip_to(uc.m_ldsOffsets[i1]);
			}
			// Return type 9 skips the 22-byte value without decoding it and yields null.
			if (i4 == 9)
			{
				uc.skip_bytes(22);
				return null;
			}
			// Every other return type reads the variable-length bytes and decodes them through
			// toNumericObject.
			return global::oracle.jdbc.oracore.OracleTypeNUMBER.toNumericObject(uc.read_varNumBytes(), i4, m);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			129,
			130,
			131,
			168,
			39,
			162,
			246,
			59,
			226,
			71,
			129,
			232,
			55,
			226,
			84
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static global::oracle.sql.NUMBER toNUMBER(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// Null input gives a null result. A NUMBER is returned as it is; anything else goes
			// through the NUMBER constructor.
			global::oracle.sql.NUMBER result = null;
			if (obj != null)
			{
				try
				{
					if (obj is global::oracle.sql.NUMBER)
					{
						result = (global::oracle.sql.NUMBER)obj;
					}
					else
					{
						result = new global::oracle.sql.NUMBER(obj);
					}
				}
				catch (global::java.sql.SQLException)
				{
					// A failed conversion is passed to check_error with code 59; if that call
					// returns, the result stays null.
					global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
				}
			}
			return result;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			99,
			137,
			182,
			137,
			137,
			130,
			135
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		internal static object toNumericObject(byte[] barr, int i, global::java.util.Map m)
		{
			// Null or empty bytes give null before the return type is even looked at.
			if (barr == null || barr.Length == 0)
			{
				return null;
			}
			// Return type 1 wraps the bytes in a NUMBER, 2 decodes them to a BigDecimal and 3
			// returns the same byte array. Any other value is reported with error 23.
			int returnType = i;
			if (returnType == 1)
			{
				return new global::oracle.sql.NUMBER(barr);
			}
			if (returnType == 2)
			{
				return global::oracle.sql.NUMBER.toBigDecimal(barr);
			}
			if (returnType != 3)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
				return null;
			}
			return barr;
		}
		[global::IKVM.Attributes.LineNumberTable(22)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal OracleTypeNUMBER()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			64,
			136,
			111,
			239,
			74
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getAlignLDS(byte[] barr)
		{
			// Size and alignment are computed together on first use and cached. getSizeLDS shares
			// the same cache, so whichever method runs first fills both. A computed size of 0
			// leaves the cache looking empty, so it is recomputed on the next call.
			if (this.size_for_lds == 0)
			{
				this.size_for_lds = (sbyte)global::oracle.jdbc.oracore.Util.FDO_get_size(barr, 12);
				this.align_for_lds = (sbyte)global::oracle.jdbc.oracore.Util.FDO_get_align(barr, 12);
			}
			return this.align_for_lds;
		}
		public override int getPrecision()
		{
			return this.m_precision;
		}
		public override int getScale()
		{
			return this.m_scale;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			37,
			136,
			111,
			239,
			74
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getSizeLDS(byte[] barr)
		{
			if (this.size_for_lds == 0)
			{
				// Same lazy fill as getAlignLDS, but this method returns the size.
				this.size_for_lds = (sbyte)global::oracle.jdbc.oracore.Util.FDO_get_size(barr, 12);
				this.align_for_lds = (sbyte)global::oracle.jdbc.oracore.Util.FDO_get_align(barr, 12);
			}
			return this.size_for_lds;
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			94,
			108,
			236,
			51
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException",
			"java.lang.ClassNotFoundException"
		})]
		private void readObject(java.io.ObjectInputStream stream)
		{
			// Reads scale and then precision, the same order writeObject writes them; changing one
			// side alone would swap the two values.
			this.m_scale = stream.readInt();
			this.m_precision = stream.readInt();
		}
		[global::IKVM.Attributes.LineNumberTable(35)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// Delegates to toNUMBER, so single values and array elements follow the same
			// conversion rules.
			return global::oracle.jdbc.oracore.OracleTypeNUMBER.toNUMBER(obj, oc);
		}
		[global::IKVM.Attributes.LineNumberTable(48)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override global::oracle.sql.Datum[] toDatumArray(object obj, global::oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			// Passes l and i on unchanged; l is 1-based and i = -1 means every remaining element.
			return global::oracle.jdbc.oracore.OracleTypeNUMBER.toNUMBERArray(obj, oc, l, i);
		}
		[global::IKVM.Attributes.LineNumberTable(461)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map m)
		{
			// Uses the shared conversion, so its return-type codes match those handled in
			// numericUnpickle80rec.
			return global::oracle.jdbc.oracore.OracleTypeNUMBER.toNumericObject(barr, i, m);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			91,
			49
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		protected internal override object unpickle80rec(global::oracle.jdbc.oracore.UnpickleContext uc, int i1, int i2, global::java.util.Map m)
		{
			// Supplies the offsets saved by parseTDSrec, so parseTDSrec must have run first for
			// format 1 to find the value.
			return global::oracle.jdbc.oracore.OracleTypeNUMBER.numericUnpickle80rec(this.lds_offset, this.null_offset, uc, i1, i2, m);
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			78,
			108,
			238,
			52
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		private void writeObject(java.io.ObjectOutputStream stream)
		{
			// Writes scale before precision; readObject reads them back in that order.
			stream.writeInt(this.m_scale);
			stream.writeInt(this.m_precision);
		}
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator java.io.Serializable(global::oracle.jdbc.oracore.OracleTypeNUMBER type)
		{
			// Lets the type be used wherever a java.io.Serializable is expected, through the
			// interface's Cast helper.
			return java.io.Serializable.Cast(type);
		}
		// Constructor used by .NET serialization; it only forwards to the base class.
		[global::IKVM.Attributes.HideFromJava]
		protected OracleTypeNUMBER(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
