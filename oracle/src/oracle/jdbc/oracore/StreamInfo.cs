/*
 * Walks a byte array from a starting index, with m_beginIndex fixed at that start and m_index
 * advanced by every read or skip, so offset() gives the distance travelled. Patches go into a
 * lazily created queue and come out first-in, first-out. moveToPatchPos moves the cursor forward
 * to a patch's relative position and raises error 47 if the cursor has already passed it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.jdbc.oracore
{
	public class StreamInfo : java.lang.Object
	{
		internal const int KOPT_NONE_FINAL_TYPE = 1;

		internal const int KOPT_JAVA_OBJECT = 2;

		internal int null_offset = 0;

		internal int lds_offset = 0;

		internal long fixed_data_size = 0L;

		/// <summary>
		/// Stays null until addPatch creates it with capacity 5.
		/// </summary>
		internal java.util.Vector m_patches = null;

		internal byte[] m_tds;

		internal int m_beginIndex;

		internal int m_index;

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		internal virtual long absolute_offset()
		{
			// Unlike offset(), this counts from the start of m_tds: with begin 10 and index 14 it
			// returns 14, not 4.
			return m_index;
		}

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160,
			97,
			98,
			136,
			142,
			113,
			172
		})]
		internal virtual TDSPatch getNextPatch()
		{
			TDSPatch result = null;
			// A null or empty queue yields null; removing from the front returns patches in the
			// order they were added.
			if (m_patches != null && m_patches.size() > 0) {
				result = (TDSPatch)m_patches.firstElement();
				m_patches.removeElementAt(0);
			}
			return result;
		}

		internal virtual bool isFinalType(int num, byte b)
		{
			// The sbyte cast only sign-extends, so the low flag bits tested below match the raw
			// byte.
			int flags = (sbyte)b;
			// Below 3, num always gives false; otherwise a clear bit 1 (KOPT_NONE_FINAL_TYPE)
			// means final.
			return num >= 3 && (flags & 1) == 0;
		}

		internal virtual bool isJavaObject(int num, byte b)
		{
			int flags = (sbyte)b;
			return num >= 3 && (flags & 2) != 0;
		}

		[LineNumberTable(new byte[] {
			160,
			83,
			103,
			113,
			39,
			130,
			113,
			140
		})]
		[Throws(new string[] {"java.sql.SQLException"})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual long moveToPatchPos(TDSPatch _patch)
		{
			long position = _patch.getPosition();
			// With begin 10 and index 14 (offset 4): position 6 moves the index to 16, position 4
			// leaves it, and position 2 raises error 47.
			if (m_index - m_beginIndex < position) {
				skip_to(position);
			} else if (m_index - m_beginIndex > position) {
				oracle.jdbc.dbaccess.DBError.throwSqlException(47, "parseTDS");
			}
			return position;
		}

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		internal virtual long offset()
		{
			return m_index - m_beginIndex;
		}

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[] {
			15,
			238,
			61
		})]
		internal virtual void skipBytes(int num)
		{
			m_index += num;
		}

		internal virtual void skip_to(long num)
		{
			// num counts from m_beginIndex and is cut to int.
			m_index = m_beginIndex + (int)num;
		}

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		internal virtual byte[] tds()
		{
			return m_tds;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160,
			71,
			98,
			35,
			12
		})]
		internal virtual void addSimplePatch(long position, OracleType oracleType)
		{
			// Simple patches use kind 1 and a trailing 0, while normal patches use kind 0 and
			// carry the flag byte.
			addPatch(new TDSPatch(1, oracleType, position, 0));
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 160, 77, 116, 238, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void addPatch(TDSPatch patch)
		{
			if (m_patches == null) {
				m_patches = new java.util.Vector(5);
			}
			m_patches.addElement(patch);
		}

		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[] { 159, 99, 99, 98, 35, 236, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void addNormalPatch(long position, byte b, OracleType oracleType)
		{
			int num = (sbyte)b;
			addPatch(new TDSPatch(0, oracleType, position, num));
		}

		[LineNumberTable(new byte[] {
			159,
			178,
			232,
			74,
			103,
			103,
			104,
			135,
			103,
			104,
			232,
			47
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal StreamInfo(byte[] new_tds, long new_index)
		{
			null_offset = 0;
			lds_offset = 0;
			fixed_data_size = 0L;
			m_patches = null;
			m_tds = new_tds;
			m_beginIndex = (int)new_index;
			// Both cursors start at new_index, so offset() begins at 0.
			m_index = (int)new_index;
		}

		// The type descriptor is read big-endian: a byte, a 2-byte short, a 4-byte long.
		internal virtual byte readByte()
		{
			// Reading past the end of m_tds throws IndexOutOfRangeException.
			return m_tds[m_index++];
		}

		internal virtual int readUnsignedByte()
		{
			return readByte() & 255;
		}

		internal virtual int readShort()
		{
			// Bytes 0x01 0x02 give 258.
			return readUnsignedByte() * 256 + readUnsignedByte();
		}

		internal virtual long readLong()
		{
			// Both halves are 0 to 65535, so the result stays between 0 and 2^32-1 and never goes
			// negative.
			return readShort() * 65536L + readShort();
		}

		/// <summary>The next byte must be b, else the descriptor is malformed (error 47).</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		internal virtual void checkNextByte(byte b)
		{
			// The byte is consumed even when it does not match.
			if (readByte() != b)
			{
				oracle.jdbc.dbaccess.DBError.check_error(47, "parseTDS");
			}
		}
	}
}
