/*
 * Static helpers used by the object-type code. They read single bytes, byte runs, big-endian
 * shorts and four-byte values from a Java InputStream, and hand any IOException to
 * DBError.check_error. They also decode alignment and size entries from an FDO byte array, round
 * offsets through LDSRoundtab, and Java-serialize objects to and from byte arrays. The only shared
 * state is that rounding table, which the static constructor fills.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.jdbc.oracore {
	public class Util : java.lang.Object {

		/// <summary>
		/// Shift per index j for LDSRound: index 1 gives 1, index 3 gives 2, index 7 gives 3, and
		/// every other index up to 8 gives 0.
		/// </summary>
		private static int[] LDSRoundtab;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void __clinit() {
		}

		[LineNumberTable(new byte[] { 6, 104, 115 })]
		public static int[] toJavaUnsignedBytes(byte[] barr) {
			int[] unsignedBytes = new int[barr.Length];
			for (int i = 0; i < barr.Length; i++) {
				unsignedBytes[i] = barr[i];
			}
			return unsignedBytes;
		}

		[LineNumberTable(new byte[] { 160, 81, 169 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte FDO_get_align(byte[] array, int i) {
			int entry = (sbyte)FDO_get_entry(array, i);
			return (byte)(entry & 7);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 70, 169 })]
		internal static byte FDO_get_size(byte[] array, int i) {
			int entry = (sbyte)FDO_get_entry(array, i);
			return (byte)(entry >> 3 & 31);
		}

		[LineNumberTable(new byte[] { 160, 94, 104 })]
		internal static int LDSRound(int i, int j) {
			int shift = LDSRoundtab[j];
			return (i >> shift) + 1 << shift;
		}

		/// <summary>
		/// Yields 0..255 from the sign-extended value, e.g. 0xFF gives 255.
		/// </summary>
		public static short getUnsignedByte(byte b) {
			int value = (sbyte)b;
			return (short)(value & 255);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 86, 103, 168, 159, 20, 129, 134 })]
		[Throws(new string[] {"java.sql.SQLException"})]
		internal static long read_long(java.io.InputStream inputStream)
		{
			byte[] bytes = new byte[4];
			try {
				inputStream.read(bytes);
				// Big-endian: bytes 00 00 01 02 give 258.
				return ((bytes[0] * 256 + bytes[1]) * 256 + bytes[2]) * 256 + bytes[3];
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
			// Reached only if check_error returns instead of throwing.
			return 0L;
		}

		[LineNumberTable(new byte[] { 160, 102, 105, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte FDO_get_entry(byte[] array, int i) {
			// array[5] counts the bytes before the entry table, which begins at offset 6 plus that
			// count; entry i sits after them.
			int num = getUnsignedByte(array[5]);
			num = (sbyte)array[6 + num + i];
			return (byte)num;
		}

		[LineNumberTable(new byte[] { 160, 107, 248, 159, 47 })]
		static Util() {
			LDSRoundtab = new int[]
			{
				0,
				1,
				0,
				2,
				0,
				0,
				0,
				3,
				0
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(12)]
		public Util() {
		}

		[LineNumberTable(new byte[] { 159, 136, 163, 169, 255, 3, 61, 226, 69, 129, 230, 46 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		internal static void check_next_byte(java.io.InputStream inputStream, byte b) {
			int expected = (sbyte)b;
			try {
				if (inputStream.read() != expected) {
					oracle.jdbc.dbaccess.DBError.check_error(47, "parseTDS");
				}
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.io.IOException",
			"java.lang.ClassNotFoundException"
		})]
		[LineNumberTable(new byte[] { 160, 128, 101, 103 })]
		public static object deserializeObject(byte[] barr) {
			if (barr == null) {
				return null;
			}
			java.io.ByteArrayInputStream byteArrayInputStream = new java.io.ByteArrayInputStream(barr);
			return new java.io.ObjectInputStream(byteArrayInputStream).readObject();
		}

		[LineNumberTable(new byte[] { 160, 136, 241, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void printByteArray(byte[] barr) {
			java.lang.System.@out.println("DONT CALL THIS -- oracle.jdbc.oracore.Util.printByteArray");
		}

		[LineNumberTable(new byte[] { 118, 216, 129, 134 })]
		[Throws(new string[] {"java.sql.SQLException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte read_byte(java.io.InputStream inputStream)
		{
			try {
				// At end of stream read gives -1, which this cast turns into 0xFF.
				return (byte)(sbyte)inputStream.read();
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
			return 0;
		}

		[LineNumberTable(new byte[] { 22, 103, 168, 132, 103, 106, 184, 130, 135 })]
		[Throws(new string[] {"java.sql.SQLException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte[] read_bytes(java.io.InputStream inputStream, int i)
		{
			byte[] buffer = new byte[i];
			try {
				int bytesRead = inputStream.read(buffer);
				if (bytesRead != i) {
					byte[] trimmed = new byte[bytesRead];
					ByteCodeHelper.arraycopy_primitive_1(buffer, 0, trimmed, 0, bytesRead);
					return trimmed;
				}
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
			return buffer;
		}

		[LineNumberTable(new byte[] { 102, 103, 168, 159, 0, 129, 134 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.sql.SQLException"})]
		internal static short read_short(java.io.InputStream inputStream)
		{
			byte[] bytes = new byte[2];
			try {
				inputStream.read(bytes);
				// Big-endian: bytes 01 02 give 258.
				return (short)(bytes[0] * 256 + bytes[1]);
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
			return 0;
		}

		[LineNumberTable(new byte[] { 160, 117, 101, 102, 103, 103, 102 })]
		[Throws(new string[] {"java.io.IOException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] serializeObject(object obj)
		{
			if (obj == null) {
				return null;
			}
			java.io.ByteArrayOutputStream byteArrayOutputStream = new java.io.ByteArrayOutputStream();
			java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(byteArrayOutputStream);
			objectOutputStream.writeObject(obj);
			objectOutputStream.flush();
			return byteArrayOutputStream.toByteArray();
		}

		[LineNumberTable(new byte[] { 73, 91, 194, 129, 230, 47 })]
		[Throws(new string[] {"java.sql.SQLException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void skip_bytes(java.io.InputStream inputStream, int i)
		{
			try {
				inputStream.skip(i);
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 52, 89, 194, 129, 230, 46 })]
		internal static void write_bytes(java.io.OutputStream outputStream, byte[] barr) {
			try {
				outputStream.write(barr);
			} catch (java.io.IOException ioe) {
				oracle.jdbc.dbaccess.DBError.check_error(ioe);
			}
		}
	}
}
