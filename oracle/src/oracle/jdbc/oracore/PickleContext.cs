/*
 * Reads and writes length-prefixed byte images, moving a cursor over them. Reading walks m_image
 * with the cursor m_offset. Writing sends bytes to a PickleOutputStream that exists only after
 * initStream_pctx has been called. A length takes one byte when it is at most KOPI20_LN_MAXV
 * (245). A larger length is written as the marker KOPI20_LN_5BLN (254) followed by four big-endian
 * bytes. Length-byte values 252, 253 and 255 mark the different kinds of null. Header writers emit
 * a flag byte, the version byte and then lengths, and a 5-byte length can be overwritten later
 * with patchImageLen_pctx.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
	public sealed partial class PickleContext : java.lang.Object
	{
		/// <summary>
		/// Output target for every write method, null until initStream_pctx runs; offset() also
		/// uses null here to tell write mode from read mode.
		/// </summary>
		private PickleOutputStream stream_pctx;

		/// <summary>
		/// Image being read; the read and skip methods index into it directly with no bounds check
		/// of their own, so a short image surfaces as an array index exception.
		/// </summary>
		internal byte[] m_image;

		/// <summary>
		/// Read cursor into m_image; every read and skip method advances it past exactly what it
		/// consumed.
		/// </summary>
		internal int m_offset;

		/// <summary>
		/// Shared 5-byte scratch buffer, sized for the longest length field; header and length
		/// writers fill it and then write part or all of it.
		/// </summary>
		private byte[] lenbuf_pctx;

		internal const byte KOPUP_INLINE_COLL = 1;

		internal const byte KOPUP_TYPEINFO_NONE = 0;

		internal const byte KOPUP_TYPEINFO_TOID = 4;

		internal const byte KOPUP_TYPEINFO_TOBJN = 8;

		internal const byte KOPUP_TYPEINFO_TDS = 12;

		internal const byte KOPUP_VSN_PRESENT = 16;

		/// <summary>
		/// Length-byte values above KOPI20_LN_MAXV are markers rather than lengths: element null,
		/// 5-byte length follows, atomic null and immediately embedded null.
		/// </summary>
		internal static short KOPI20_LN_ELNL = 255;

		internal static short KOPI20_LN_5BLN = 254;

		internal static short KOPI20_LN_ATMN = 253;

		internal static short KOPI20_LN_IEMN = 252;

		internal static short KOPI20_LN_MAXV = 245;

		internal static short KOPI20_IF_IS81 = 128;

		internal static short KOPI20_IF_CMSB = 64;

		internal static short KOPI20_IF_CLSB = 32;

		internal static short KOPI20_IF_DEGN = 16;

		internal static short KOPI20_IF_COLL = 8;

		internal static short KOPI20_IF_NOPS = 4;

		internal static short KOPI20_IF_ANY = 2;

		internal static short KOPI20_IF_NONL = 1;

		internal static short KOPI20_CF_CMSB = 64;

		internal static short KOPI20_CF_CLSB = 32;

		internal static short KOPI20_CF_INDX = 16;

		internal static short KOPI20_CF_NOLN = 8;

		/// <summary>
		/// Written as the second header byte by every header writer.
		/// </summary>
		internal static short KOPI20_VERSION = 1;

		[LineNumberTable(new byte[]
		{
			162,
			132,
			142,
			136,
			110,
			162,
			136,
			117,
			47,
			97,
			102,
			47,
			97,
			102,
			47,
			1,
			225,
			69,
			238,
			57,
			226,
			74,
			174,
			103,
			117,
			239,
			74
		})]
		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] readDataValue_pctx()
		{
			// The byte array element is unsigned here, so length is 0..255 and the comparisons
			// against the markers work directly.
			int length = this.m_image[this.m_offset];
			byte[] result;
			// An element-null marker consumes its single byte and yields null rather than an empty
			// array.
			if (length == PickleContext.KOPI20_LN_ELNL)
			{
				this.m_offset++;
				result = null;
			}
			else
			{
				// Any first byte above 245 is taken as the 5-byte form. Example: bytes 254,0,0,1,0
				// give ((0*256+0)*256+1)*256+0 = 256, and the cursor moves 5 before the 256 data
				// bytes are copied.
				if (length > PickleContext.KOPI20_LN_MAXV)
				{
					length = (((this.m_image[this.m_offset + 1] * 256 + this.m_image[this.m_offset + 2]) * 256 + this.m_image[this.m_offset + 3]) * 256 + this.m_image[this.m_offset + 4]);
					this.m_offset += 5;
				}
				else
				{
					// Short form: the byte itself is the length. Example: byte 3 means the next
					// three bytes are the value.
					this.m_offset++;
				}
				byte[] value = new byte[length];
				ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset, value, 0, value.Length);
				this.m_offset += value.Length;
				result = value;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			158,
			182,
			163,
			109,
			117,
			239,
			74
		})]
		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] readDataValue_pctx(byte b)
		{
			// The caller has already read the first length byte; the sbyte round trip keeps its
			// bit pattern, and readRestOfLength_pctx turns it into the full length before the data
			// is copied from the cursor.
			int firstByte = (sbyte)b;
			byte[] value = new byte[this.readRestOfLength_pctx((byte)firstByte)];
			ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset, value, 0, value.Length);
			this.m_offset += value.Length;
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			36,
			116,
			46,
			162,
			238,
			58
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void skipDataValue_pctx()
		{
			// A null element is only a marker byte with no data, so one byte is skipped. Anything
			// else goes through readLength_pctx, which moves past the length field before
			// skip_bytes moves past the data.
			if (this.m_image[this.m_offset] == PickleContext.KOPI20_LN_ELNL)
			{
				this.m_offset++;
			}
			else
			{
				this.skip_bytes(this.readLength_pctx());
			}
		}

		[LineNumberTable(new byte[]
		{
			161,
			239,
			110,
			104,
			46,
			162,
			238,
			58
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void skipLength_pctx()
		{
			// Only the first byte is inspected; the length value is never computed, so this costs
			// nothing beyond the step size.
			int firstByte = this.m_image[this.m_offset];
			if (firstByte > PickleContext.KOPI20_LN_MAXV)
			{
				this.m_offset += 5;
			}
			else
			{
				this.m_offset++;
			}
		}

		[LineNumberTable(new byte[]
		{
			163,
			53,
			18
		})]
		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void skip_bytes(int i)
		{
			// Zero and negative counts leave the cursor where it is, so the cursor never moves
			// backwards here.
			if (i > 0)
			{
				this.m_offset += i;
			}
		}

		[LineNumberTable(new byte[]
		{
			161,
			196,
			142,
			139,
			136,
			97,
			37,
			229,
			77,
			117,
			47,
			97,
			102,
			47,
			97,
			102,
			47,
			1,
			225,
			69,
			238,
			42,
			226,
			90,
			238,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int readLength_pctx()
		{
			// Same decoding as the null-aware data reader, except that an element-null marker is
			// reported as an SQL error instead of being accepted.
			int length = this.m_image[this.m_offset];
			if (length > PickleContext.KOPI20_LN_MAXV)
			{
				if (length == PickleContext.KOPI20_LN_ELNL)
				{
					DBError.throwSqlException(1, "Invalid null flag read");
				}
				// Big-endian 4-byte length after the marker byte. Example: 254,0,0,3,232 decodes
				// to 3*256+232 = 1000.
				length = (((this.m_image[this.m_offset + 1] * 256 + this.m_image[this.m_offset + 2]) * 256 + this.m_image[this.m_offset + 3]) * 256 + this.m_image[this.m_offset + 4]);
				this.m_offset += 5;
			}
			else
			{
				this.m_offset++;
			}
			return length;
		}

		[LineNumberTable(new byte[]
		{
			158,
			229,
			130,
			142,
			232,
			80,
			117,
			47,
			97,
			102,
			47,
			97,
			102,
			47,
			1,
			225,
			69,
			104,
			238,
			42,
			226,
			91,
			103,
			142
		})]
		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int readLength_pctx(bool b)
		{
			// When b is true, the returned length excludes the bytes of the length field itself.
			int excludeLengthBytes = b ? 1 : 0;
			int length = this.m_image[this.m_offset];
			int result;
			if (length > PickleContext.KOPI20_LN_MAXV)
			{
				length = (((this.m_image[this.m_offset + 1] * 256 + this.m_image[this.m_offset + 2]) * 256 + this.m_image[this.m_offset + 3]) * 256 + this.m_image[this.m_offset + 4]);
				if (excludeLengthBytes != 0)
				{
					// A 5-byte field counts itself, so 5 is subtracted. Example: a stored 305
					// gives 300.
					length += -5;
				}
				this.m_offset += 5;
			}
			else
			{
				// A 1-byte field counts itself, so 1 is subtracted. Example: a stored 101 gives
				// 100.
				length += -(sbyte)((excludeLengthBytes != 0) ? 1 : 0);
				this.m_offset++;
			}
			result = length;
			return result;
		}

		[LineNumberTable(new byte[]
		{
			30,
			200,
			236,
			60
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public PickleContext()
		{
			// No image is attached, so this instance is meant for writing once initStream_pctx has
			// created the stream.
			this.lenbuf_pctx = new byte[5];
		}

		[LineNumberTable(new byte[]
		{
			44,
			136,
			108,
			103,
			232,
			60
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public PickleContext(byte[] barr, long l)
		{
			this.lenbuf_pctx = new byte[5];
			this.m_image = barr;
			// The long offset is narrowed to int, so the starting position must fit in int range.
			this.m_offset = (int)l;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int absolute_offset()
		{
			// Always the read cursor, unlike offset(), which prefers the output stream position.
			return this.m_offset;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool hasPrefix_pctx(byte b)
		{
			// The sbyte cast and the mask by 255 give back the unsigned flag byte. A prefix is
			// present exactly when the KOPI20_IF_NOPS bit is clear.
			int flags = (sbyte)b;
			return (flags & 255 & PickleContext.KOPI20_IF_NOPS) == 0;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] image()
		{
			return this.m_image;
		}

		[LineNumberTable(new byte[]
		{
			63,
			11
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public void initStream_pctx()
		{
			this.stream_pctx = new PickleOutputStream();
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool is81format_pctx(byte b)
		{
			int flags = (sbyte)b;
			// Example: byte 0x88 gives 136, which has bit 128 set and so reports the 8.1 format.
			// The other flag predicates use the same pattern with their own bit.
			return (flags & 255 & PickleContext.KOPI20_IF_IS81) != 0;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isAtomicNull_pctx(byte b)
		{
			int lengthByte = (sbyte)b;
			// Compares the whole unsigned length byte against a marker, not a bit, so only the
			// exact value 253 matches.
			return (lengthByte & 255) == PickleContext.KOPI20_LN_ATMN;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isCollectionImage_pctx(byte b)
		{
			int flags = (sbyte)b;
			return (flags & 255 & PickleContext.KOPI20_IF_COLL) != 0;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isElementNull_pctx(byte b)
		{
			int lengthByte = (sbyte)b;
			return (lengthByte & 255) == PickleContext.KOPI20_LN_ELNL;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isImmEmbNull_pctx(byte b)
		{
			int lengthByte = (sbyte)b;
			return (lengthByte & 255) == PickleContext.KOPI20_LN_IEMN;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			58,
			104,
			142
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int offset()
		{
			int result;
			// In write mode this reports how many bytes have been written, which is the position
			// to hand to patchImageLen_pctx later.
			if (this.stream_pctx != null)
			{
				result = this.stream_pctx.offset();
			}
			else
			{
				result = this.m_offset;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			161,
			3,
			104,
			242,
			60
		}), MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void patchImageLen_pctx(int i1, int i2)
		{
			// to5bLengthBytes_pctx always produces the 5-byte form. The field at offset i1 must
			// therefore already be 5 bytes long, such as one written with a placeholder above 245,
			// or the bytes after it are overwritten.
			byte[] lengthBytes = this.to5bLengthBytes_pctx(i2);
			this.stream_pctx.overwrite(i1, lengthBytes, 0, lengthBytes.Length);
		}

		[LineNumberTable(new byte[]
		{
			162,
			178,
			103,
			116,
			238,
			73
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] readBytes_pctx(int i)
		{
			// Copies exactly i bytes from the cursor with no length field in front of them.
			byte[] bytes = new byte[i];
			ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset, bytes, 0, i);
			this.m_offset += i;
			return bytes;
		}

		[LineNumberTable(new byte[]
		{
			163,
			13,
			103,
			116,
			238,
			74
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] readDataValue_pctx(int i)
		{
			byte[] value = new byte[i];
			ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset, value, 0, i);
			this.m_offset += i;
			return value;
		}

		[LineNumberTable(new byte[]
		{
			162,
			208,
			182,
			115,
			119,
			241,
			74
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] read1byteDataValue_pctx()
		{
			byte[] result;
			// Only a single length byte is understood here; there is no 5-byte form, so values 252
			// to 254 are read as plain lengths.
			if (this.m_image[this.m_offset] == (byte)PickleContext.KOPI20_LN_ELNL)
			{
				result = null;
			}
			else
			{
				byte[] value = new byte[this.m_image[this.m_offset]];
				ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset + 1, value, 0, value.Length);
				// The extra 1 steps over the length byte, which was read in place rather than
				// consumed first.
				this.m_offset += value.Length + 1;
				result = value;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			162,
			102,
			108,
			117,
			239,
			74
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] readPrefixSegment_pctx()
		{
			// readLength_pctx has already moved the cursor past the length field, so the copy
			// starts at the segment data.
			byte[] value = new byte[this.readLength_pctx()];
			ByteCodeHelper.arraycopy_primitive_1(this.m_image, this.m_offset, value, 0, value.Length);
			this.m_offset += value.Length;
			return value;
		}

		[LineNumberTable(new byte[]
		{
			120,
			232,
			74,
			109,
			226,
			77,
			110,
			109,
			105,
			109,
			105,
			108,
			105,
			106,
			95,
			4,
			194,
			225,
			77,
			134
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public int writeLength_pctx(int i)
		{
			int result;
			// Lengths up to 245 take one byte. Larger ones take five bytes: the 254 marker, then
			// the value big-endian. Example: 1000 is written as 254,0,0,3,232.
			if (i <= PickleContext.KOPI20_LN_MAXV)
			{
				this.stream_pctx.write((sbyte)i);
				result = 1;
			}
			else
			{
				this.lenbuf_pctx[0] = (byte)((sbyte)PickleContext.KOPI20_LN_5BLN);
				this.lenbuf_pctx[1] = (byte)((sbyte)(i >> 24));
				// Each mask drops the byte just stored before the next shift.
				i &= 16777215;
				this.lenbuf_pctx[2] = (byte)((sbyte)(i >> 16));
				i &= 65535;
				this.lenbuf_pctx[3] = (byte)((sbyte)(i >> 8));
				i &= 255;
				this.lenbuf_pctx[4] = (byte)((sbyte)i);
				try
				{
					this.stream_pctx.write(this.lenbuf_pctx);
				}
				catch (IOException ex)
				{
					IOException e = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
					// An IOException from the array write is passed on as an SQLException through
					// DBError.
					DBError.throwSqlException(e);
				}
				// The return value is the number of bytes written, which the header writers add to
				// their running totals.
				result = 5;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			158,
			234,
			67,
			142,
			110,
			46,
			162,
			97,
			37,
			231,
			49
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void skipRestOfLength_pctx(byte b)
		{
			int firstByte = (sbyte)b;
			// Meant for a first length byte the caller has already consumed. A short length needs
			// nothing more, and a 5-byte marker skips the remaining four bytes.
			if ((firstByte & 255) > PickleContext.KOPI20_LN_MAXV)
			{
				if ((firstByte & 255) == PickleContext.KOPI20_LN_5BLN)
				{
					this.m_offset += 4;
				}
				else
				{
					// Markers other than 254, including the null markers, are reported as errors
					// here.
					DBError.throwSqlException(1, "Invalid first length byte");
				}
			}
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public void skip_to(long l)
		{
			// Moves only forward; a target at or before the cursor is ignored.
			if (l > this.m_offset)
			{
				this.m_offset = (int)l;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(511), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] stream2bytes_pctx()
		{
			return this.stream_pctx.toByteArray();
		}

		[LineNumberTable(new byte[]
		{
			161,
			86,
			98,
			116,
			110,
			115,
			106,
			105,
			105,
			115,
			105,
			115,
			106
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public int writeCollImageHeader_pctx(int i1, int i2)
		{
			// The starting 5 counts the flag byte, the version byte, the two bytes holding 1 and
			// the single zero byte; the two length fields are added as they are written.
			int written = 5;
			// Flag byte for a collection image: KOPI20_IF_IS81 | KOPI20_IF_COLL = 136.
			this.lenbuf_pctx[0] = (byte)((sbyte)(PickleContext.KOPI20_IF_IS81 | PickleContext.KOPI20_IF_COLL));
			this.lenbuf_pctx[1] = (byte)((sbyte)PickleContext.KOPI20_VERSION);
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			written += this.writeLength_pctx(i1);
			// The scratch buffer is reused; its first two bytes are now overwritten with 1 and 1
			// and written as two bytes of their own.
			this.lenbuf_pctx[0] = 1;
			this.lenbuf_pctx[1] = 1;
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			this.lenbuf_pctx[0] = 0;
			this.stream_pctx.write(this.lenbuf_pctx, 0, 1);
			written += this.writeLength_pctx(i2);
			return written;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(384), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeImageHeader_pctx(bool b)
		{
			// The placeholder 246 is just above KOPI20_LN_MAXV, which forces the 5-byte length
			// form and leaves room for patchImageLen_pctx to write the real length there.
			return this.writeImageHeader_pctx(PickleContext.KOPI20_LN_MAXV + 1, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			231,
			94,
			194,
			225,
			77,
			134
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int write_data_pctx(byte[] barr)
		{
			try
			{
				this.stream_pctx.write(barr);
			}
			catch (IOException ex)
			{
				IOException e = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				DBError.throwSqlException(e);
			}
			// Returns the array length as the byte count written, consistent with the other write
			// methods.
			return barr.Length;
		}

		[LineNumberTable(new byte[]
		{
			37,
			136,
			108,
			103,
			231,
			60
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public PickleContext(byte[] barr)
		{
			this.lenbuf_pctx = new byte[5];
			this.m_image = barr;
			this.m_offset = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			56,
			12
		})]
		public void initStream_pctx(int i)
		{
			this.stream_pctx = new PickleOutputStream(i);
		}

		public int lenbytes_pctx(int i)
		{
			// Size of the length field writeLength_pctx(int) would emit for i: 1 up to 245,
			// otherwise 5.
			return (i > PickleContext.KOPI20_LN_MAXV) ? 5 : 1;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isDegenerateImage_pctx(byte b)
		{
			// The degenerate flag, bit 16, is the one the byte-array collection header sets.
			int flags = (sbyte)b;
			return (flags & 255 & PickleContext.KOPI20_IF_DEGN) != 0;
		}

		[LineNumberTable(new byte[]
		{
			89,
			112
		}), MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeAtomicNull_pctx()
		{
			// A single marker byte with no data after it.
			this.stream_pctx.write(PickleContext.KOPI20_LN_ATMN);
			return 1;
		}

		[LineNumberTable(new byte[]
		{
			80,
			112
		}), MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeEltNull_pctx()
		{
			// A single marker byte that readDataValue_pctx() reads back as null.
			this.stream_pctx.write(PickleContext.KOPI20_LN_ELNL);
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159,
			105,
			131,
			110,
			105,
			115
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeIEmbNull_pctx(byte b)
		{
			int num = (sbyte)b;
			// Writes the marker followed by the caller's byte, two bytes in all.
			this.lenbuf_pctx[0] = (byte)((sbyte)PickleContext.KOPI20_LN_IEMN);
			this.lenbuf_pctx[1] = (byte)((sbyte)num);
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			return 2;
		}

		[LineNumberTable(new byte[]
		{
			159,
			58,
			67,
			108
		}), MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int write_data_pctx(byte b)
		{
			int data = (sbyte)b;
			this.stream_pctx.write(data);
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(434), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeCollImageHeader_pctx(int i)
		{
			// Uses the 246 placeholder so the first length takes the 5-byte form and can be
			// patched later.
			return this.writeCollImageHeader_pctx(PickleContext.KOPI20_LN_MAXV + 1, i);
		}

		[LineNumberTable(473), MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public int writeCollImageHeader_pctx(byte[] barr)
		{
			return this.writeCollImageHeader_pctx(PickleContext.KOPI20_LN_MAXV + 1, barr);
		}

		[LineNumberTable(new byte[]
		{
			161,
			118,
			163,
			132,
			116,
			110,
			147,
			106,
			140,
			105,
			115,
			142
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public int writeCollImageHeader_pctx(int i, byte[] barr)
		{
			int length = barr.Length;
			// 3 counts the flag byte, the version byte and the zero byte; length counts the
			// trailing data. The two length fields are added as they are written.
			int written = 3 + length;
			// Flag byte KOPI20_IF_IS81 | KOPI20_IF_DEGN = 144, with the version byte after it.
			this.lenbuf_pctx[0] = (byte)((sbyte)(PickleContext.KOPI20_IF_IS81 | PickleContext.KOPI20_IF_DEGN));
			this.lenbuf_pctx[1] = (byte)((sbyte)PickleContext.KOPI20_VERSION);
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			written += this.writeLength_pctx(i);
			// The stored length is one more than the data, which accounts for the zero byte
			// written just before the data.
			written += this.writeLength_pctx(length + 1);
			this.lenbuf_pctx[0] = 0;
			this.stream_pctx.write(this.lenbuf_pctx, 0, 1);
			this.stream_pctx.write(barr, 0, length);
			return written;
		}

		[MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			161,
			26,
			98,
			122,
			110,
			115,
			109
		})]
		public int writeOpaqueImageHeader_pctx(int i)
		{
			// Counts the flag and version bytes; the length field is added after it is written.
			int written = 2;
			// Flag byte KOPI20_IF_IS81 | KOPI20_IF_NOPS | KOPI20_IF_NONL = 133, so hasPrefix_pctx
			// reports no prefix for this image.
			this.lenbuf_pctx[0] = (byte)((sbyte)(PickleContext.KOPI20_IF_IS81 | PickleContext.KOPI20_IF_NOPS | PickleContext.KOPI20_IF_NONL));
			this.lenbuf_pctx[1] = (byte)((sbyte)PickleContext.KOPI20_VERSION);
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			// The length written is i + 2, and with true it also counts its own length field.
			// Example: i = 100 stores 103.
			written += this.writeLength_pctx(i + 2, true);
			return written;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			160,
			197,
			110,
			109,
			105,
			109,
			105,
			108,
			105,
			234,
			74
		})]
		public byte[] to5bLengthBytes_pctx(int i)
		{
			// Always the 5-byte form, whatever the value of i. The returned array is the shared
			// scratch buffer itself, so it must be used before any other write method refills it.
			this.lenbuf_pctx[0] = (byte)((sbyte)PickleContext.KOPI20_LN_5BLN);
			this.lenbuf_pctx[1] = (byte)((sbyte)(i >> 24));
			i &= 16777215;
			this.lenbuf_pctx[2] = (byte)((sbyte)(i >> 16));
			i &= 65535;
			this.lenbuf_pctx[3] = (byte)((sbyte)(i >> 8));
			i &= 255;
			this.lenbuf_pctx[4] = (byte)((sbyte)i);
			return this.lenbuf_pctx;
		}

		[LineNumberTable(new byte[]
		{
			159,
			39,
			98,
			130,
			99,
			46,
			162,
			148,
			110,
			115,
			106
		}), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public int writeImageHeader_pctx(int i, bool b)
		{
			// With a prefix, only KOPI20_IF_IS81 (128) is set. Without one, KOPI20_IF_NOPS is
			// added, giving 132.
			int hasPrefix = b ? 1 : 0;
			int written = 2;
			if (hasPrefix != 0)
			{
				this.lenbuf_pctx[0] = (byte)((sbyte)PickleContext.KOPI20_IF_IS81);
			}
			else
			{
				this.lenbuf_pctx[0] = (byte)((sbyte)(PickleContext.KOPI20_IF_IS81 | PickleContext.KOPI20_IF_NOPS));
			}
			this.lenbuf_pctx[1] = (byte)((sbyte)PickleContext.KOPI20_VERSION);
			this.stream_pctx.write(this.lenbuf_pctx, 0, 2);
			// The total is 2 for the flag and version bytes plus 1 or 5 for the length.
			written += this.writeLength_pctx(i);
			return written;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			159,
			85,
			162,
			235,
			74,
			234,
			75,
			111,
			226,
			76,
			101,
			110,
			109,
			105,
			109,
			105,
			108,
			105,
			106,
			95,
			4,
			194,
			225,
			77,
			134
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public int writeLength_pctx(int i, bool b)
		{
			int includeLengthBytes = b ? 1 : 0;
			int result;
			if (includeLengthBytes == 0)
			{
				result = this.writeLength_pctx(i);
			}
			else
			{
				// With b true the stored value includes the length field's own size. Example: i =
				// 100 is written as 101 in one byte. The limit is 244 so that i + 1 still fits in
				// a single byte.
				if (i <= PickleContext.KOPI20_LN_MAXV - 1)
				{
					this.stream_pctx.write((sbyte)i + 1);
					result = 1;
				}
				else
				{
					// In the long form the 5 bytes of the field are added first. Example: i = 300
					// becomes 305, written as 254,0,0,1,49.
					i += 5;
					this.lenbuf_pctx[0] = (byte)((sbyte)PickleContext.KOPI20_LN_5BLN);
					this.lenbuf_pctx[1] = (byte)((sbyte)(i >> 24));
					i &= 16777215;
					this.lenbuf_pctx[2] = (byte)((sbyte)(i >> 16));
					i &= 65535;
					this.lenbuf_pctx[3] = (byte)((sbyte)(i >> 8));
					i &= 255;
					this.lenbuf_pctx[4] = (byte)((sbyte)i);
					try
					{
						this.stream_pctx.write(this.lenbuf_pctx);
					}
					catch (IOException ex)
					{
						IOException e = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
						DBError.throwSqlException(e);
					}
					result = 5;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			158,
			166,
			131,
			15
		})]
		public void skipDataValue_pctx(byte b)
		{
			// The first length byte has already been consumed; readRestOfLength_pctx gives the
			// data length, and skip_bytes moves past that many bytes.
			int firstByte = (sbyte)b;
			this.skip_bytes(this.readRestOfLength_pctx((byte)firstByte));
		}
	}
}
