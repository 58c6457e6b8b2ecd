/*
 * Presents the elements of a collection, held either as a Datum array or as an ARRAY read one
 * element per call, as a forward-only result set whose rows carry a position column and an element
 * column. A constructor turns a 1-based start and a count into the window m_idx through m_lastIdx.
 * next() steps m_idx forward. The column getters, except getCursor and the members that throw
 * AbstractMethodError, read through getOracleObject, which builds column 1 from the cursor, takes
 * column 2 from whichever source is set and records the null flag that wasNull() later reports.
 * The typed getters then either cast the Datum, rejecting any other type, or convert it with the
 * Datum's own value methods, turning a null element into null, 0 or false.
 */
namespace oracle.jdbc.driver
{
	/// <summary>
	/// Exposes a collection as a two-column result set: column 1 "index" is the row's position, and
	/// column 2 "value" is the element. The cursor only moves forward. The valid rows are m_idx
	/// values from 1 to m_lastIdx. Either m_data or m_array supplies the elements, and m_data is
	/// checked first.
	/// </summary>
	public class ArrayDataResultSet : oracle.jdbc.driver.BaseResultSet
	{
		/// <summary>
		/// The constructors store the caller's reference, so the array is used in place and later
		/// writes to it show up in column 2. Only the two Datum[] constructors set this field.
		/// </summary>
		internal oracle.sql.Datum[] m_data;

		/// <summary>
		/// Type map fixed at construction. getObject(int) passes it on as the map argument, and
		/// nothing else here reads it. A null map is stored as given.
		/// </summary>
		internal java.util.Map m_map;

		/// <summary>
		/// Cursor position. 0 or less means before the first row, and a value above m_lastIdx means
		/// after the last row.
		/// </summary>
		private int m_idx;

		/// <summary>
		/// Upper bound of the readable window, counted in the same units as m_idx rather than as a
		/// row count.
		/// </summary>
		private int m_lastIdx;

		/// <summary>
		/// Set by close() and never cleared, so no member here can reopen a closed result set.
		/// </summary>
		internal bool m_closed;

		/// <summary>
		/// Connection given to every constructor. Only getUnicodeStream reads it, to reach its
		/// conversion object, and no other member uses it.
		/// </summary>
		internal oracle.jdbc.driver.OracleConnection m_conn;

		/// <summary>
		/// This stays null until a column has been read, and wasNull() refuses to answer while it
		/// is null. Only getOracleObject sets it.
		/// </summary>
		private java.lang.Boolean m_wasNull;

		/// <summary>
		/// Shared boxed flags, so that recording a null check does not allocate.
		/// </summary>
		private static java.lang.Boolean BOOLEAN_TRUE;

		/// <summary>
		/// The static constructor fills in both shared flags, so they exist before any instance can
		/// read or set m_wasNull.
		/// </summary>
		private static java.lang.Boolean BOOLEAN_FALSE;

		/// <summary>
		/// The fetch size is only stored and reported here; no code in this class reads it when
		/// fetching.
		/// </summary>
		private int m_fetchSz;

		/// <summary>
		/// Set only by the ARRAY constructor. Its length bounds the window at construction, and
		/// getOracleObject reads it only when m_data is null.
		/// </summary>
		internal oracle.sql.ARRAY m_array;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		/// <summary>
		/// Builds a window over an ARRAY from the 1-based start l and the row count i. A count of 0
		/// leaves m_lastIdx equal to m_idx, so no row is readable. A start past the end also gives
		/// an empty window: length 5 and l 8 give m_idx 7, and the negative length - m_idx brings
		/// m_lastIdx to at most 5, so the first next() moves to 8 and returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 58, 232, 86, 103, 103, 104, 138, 146, 108, 40, 98, 47, 134, 235, 33 })]
		public ArrayDataResultSet(oracle.jdbc.driver.OracleConnection oc, oracle.sql.ARRAY array, long l, int i, java.util.Map m)
		{
			m_conn = oc;
			m_array = array;
			m_map = m;
			// The 1-based start position l becomes a cursor sitting just before the first row, so
			// the first next() lands on row l. The cast to int keeps only the low 32 bits of l.
			m_idx = (int)l - 1;
			// A null ARRAY counts as length 0, so the window holds no rows past the start
			// position.
			int length = m_array != null ? array.length() : 0;
			// Derived window: one past the last readable row. Example: array length 10, l = 3, i =
			// 4 gives m_idx 2 and m_lastIdx 2 + min(8, 4) = 6, so rows 3 to 6 are readable. When i
			// is -1 the window runs to the end of the array: 2 + 8 = 10.
			m_lastIdx = m_idx + (i != -1 ? System.Math.Min(length - m_idx, i) : length - m_idx);
			m_fetchSz = oracle.jdbc.driver.OracleConnection.DEFAULT_ROW_PREFETCH;
		}

		/// <summary>
		/// Builds a window over a Datum array from the 1-based start l and the count i, and rows
		/// are later read by array slot. Example: six elements, l 2 and i 3 give m_idx 1 and
		/// m_lastIdx 1 + Min(5, 3) = 4, so rows 2 to 4 are readable and they read slots 1 to 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 27, 232, 86, 103, 103, 104, 106, 115, 124, 235, 36 })]
		public ArrayDataResultSet(oracle.jdbc.driver.OracleConnection oc, oracle.sql.Datum[] darr, long l, int i, java.util.Map m)
		{
			m_conn = oc;
			m_data = darr;
			m_map = m;
			m_idx = (int)l - 1;
			// A null array counts as length 0. With a positive start and a non-negative count, Min
			// then gives 0 or less, so next() never returns true.
			int length = m_data != null ? m_data.Length : 0;
			// Unlike the ARRAY constructor, -1 gets no special case here, so Min(length - m_idx,
			// -1) gives m_lastIdx = m_idx - 1 and next() never returns true. Callers of this
			// overload must pass a real count.
			m_lastIdx = m_idx + System.Math.Min(length - m_idx, i);
			m_fetchSz = oracle.jdbc.driver.OracleConnection.DEFAULT_ROW_PREFETCH;
		}

		/// <summary>
		/// Reads the current element through getOracleObject, so the cursor check, the column check
		/// and the wasNull update all happen before the type test. Column 1 is always a NUMBER, so
		/// it always fails this test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 29, 136, 131, 104, 135, 139 })]
		public override oracle.sql.ARRAY getARRAY(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				// Typed getters return null for a null element. An element of any other type is
				// reported as a type mismatch and never converted.
				if (datum is oracle.sql.ARRAY)
				{
					return (oracle.sql.ARRAY)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getARRAY");
			}
			return null;
		}

		/// <summary>
		/// Same read-then-cast shape as getARRAY, for BFILE elements. The lower-case getBfile
		/// forwards here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 253, 136, 131, 104, 135, 139 })]
		public override oracle.sql.BFILE getBFILE(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.BFILE)
				{
					return (oracle.sql.BFILE)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getBFILE");
			}
			return null;
		}

		/// <summary>
		/// Cast-or-reject for BLOB elements. getBlob forwards here, so both report a mismatch under
		/// the name getBLOB.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 197, 136, 131, 104, 135, 139 })]
		public override oracle.sql.BLOB getBLOB(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.BLOB)
				{
					return (oracle.sql.BLOB)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getBLOB");
			}
			return null;
		}

		/// <summary>
		/// Cast-or-reject for CLOB elements, also reached through getClob. No conversion from CHAR
		/// or any other text element is tried.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 225, 136, 131, 104, 135, 139 })]
		public override oracle.sql.CLOB getCLOB(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.CLOB)
				{
					return (oracle.sql.CLOB)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getCLOB");
			}
			return null;
		}

		/// <summary>
		/// Converts with the element's own longValue. For column 1 the value is m_idx, which is the
		/// element's position in the collection and not the number of rows read: with start 3, the
		/// first row gives 3. getShort builds on this method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 142, 136, 131, 137 })]
		public override long getLong(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.longValue();
			}
			return 0L;
		}

		/// <summary>
		/// The map here comes from the caller, and getObject(int) calls this with m_map. toJdbc
		/// picks each element's default Java form. A null element gives null, and wasNull() then
		/// reports true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 73, 136, 131, 104, 143, 137 })]
		public override object getObject(int i, java.util.Map m)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				// Only STRUCT values are converted with the caller's type map. Every other value
				// uses its default mapping, and so the map has no effect on them.
				if (datum is oracle.sql.STRUCT)
				{
					return ((oracle.sql.STRUCT)datum).toJdbc(m);
				}
				return datum.toJdbc();
			}
			return null;
		}

		/// <summary>
		/// Shared read path for the column getters. It checks the cursor first and the column
		/// number second, and it records m_wasNull only once a column has produced its value. An
		/// unknown column number is reported before the flag changes, so wasNull() still answers
		/// for the last good read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 151, 105, 136, 132, 107, 147, 135, 136, 97, 61, 133, 144, 168, 116, 136, 97, 49, 133, 164, 139, 135 })]
		public override oracle.sql.Datum getOracleObject(int i)
		{
			// Before the first next(), m_idx is 0 and no row is current, so every getter fails
			// here. Nothing in this method checks the upper bound, so after next() has returned
			// false, column 2 indexes past the window.
			if (m_idx <= 0)
			{
				oracle.jdbc.dbaccess.DBError.check_error(14, null);
			}
			// Column 1 is the synthetic position column. It reports the cursor's row number, which
			// counts from 1, and it is never null.
			if (i == 1)
			{
				m_wasNull = BOOLEAN_FALSE;
				oracle.sql.NUMBER.__clinit();
				// A new NUMBER is made on each call. Example: on the first row of a window started
				// at position 4, m_idx is 4 and this returns NUMBER 4.
				return new oracle.sql.NUMBER(m_idx);
			}
			if (i == 2)
			{
				if (m_data != null)
				{
					// For a Datum[] source, row m_idx sits at array slot m_idx - 1. Example: row 1
					// reads m_data[0].
					m_wasNull = m_data[m_idx - 1] != null ? BOOLEAN_FALSE : BOOLEAN_TRUE;
					// The caller gets the same object that is held in the array, and no copy is
					// made here.
					return m_data[m_idx - 1];
				}
				if (m_array != null)
				{
					// For an ARRAY source, one element is fetched per call at the 1-based position
					// m_idx. Nothing is cached, so each read of column 2 fetches again.
					oracle.sql.Datum[] elements = m_array.getOracleArray(m_idx, 1);
					if (elements != null && elements.Length >= 1)
					{
						m_wasNull = elements[0] != null ? BOOLEAN_FALSE : BOOLEAN_TRUE;
						// Only the first entry of the fetched array is used, because the fetch
						// asked for a count of 1.
						return elements[0];
					}
				}
				// This is reached when neither source is present or when the fetch returned no
				// element. With neither source present, length is 0 and the window is empty, so
				// only a cursor driven past the window can get here.
				oracle.jdbc.dbaccess.DBError.check_error(1, "Out of sync");
			}
			// Every other column index ends here, including 0, 3 and negative values. Column 2
			// also falls through to this call if the check above returns instead of throwing.
			oracle.jdbc.dbaccess.DBError.check_error(3, null);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 113, 136, 131, 104, 135, 139 })]
		public override oracle.sql.REF getREF(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.REF)
				{
					return (oracle.sql.REF)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getREF");
			}
			return null;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 169, 107, 235, 52 })]
		static ArrayDataResultSet()
		{
			BOOLEAN_TRUE = new java.lang.Boolean(true);
			BOOLEAN_FALSE = new java.lang.Boolean(false);
		}

		/// <summary>
		/// Covers the whole Datum array with no start or count. Example: three elements give rows 1
		/// to 3, which read slots 0 to 2, and the fourth next() returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 183, 232, 83, 103, 103, 103, 103, 120, 235, 40 })]
		public ArrayDataResultSet(oracle.jdbc.driver.OracleConnection oc, oracle.sql.Datum[] darr, java.util.Map m)
		{
			m_conn = oc;
			m_data = darr;
			m_map = m;
			// Starts before the first row, and the window covers the whole array. An empty or null
			// array gives m_lastIdx 0, so the first next() returns false.
			m_idx = 0;
			m_lastIdx = m_data != null ? m_data.Length : 0;
			m_fetchSz = oracle.jdbc.driver.OracleConnection.DEFAULT_ROW_PREFETCH;
		}

		/// <summary>
		/// Marks the set closed and does nothing more. m_data, m_array and m_conn stay referenced,
		/// and a second call has the same effect as the first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override void close()
		{
			// Only next() and getMetaData() check this flag. The getters still read after close.
			m_closed = true;
		}

		/// <summary>
		/// Maps a label to 1 or 2 for the two synthetic columns. An unknown label is reported
		/// through check_error. If that call returns, 0 comes back, and getOracleObject would in
		/// turn reject 0 as a column number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 22, 109, 98, 109, 130, 97, 37, 197 })]
		public override int findColumn(string str)
		{
			// Column names match without regard to case. Only "index" and "value" resolve.
			if (java.lang.String.instancehelper_equalsIgnoreCase(str, "index"))
			{
				return 1;
			}
			if (java.lang.String.instancehelper_equalsIgnoreCase(str, "value"))
			{
				return 2;
			}
			oracle.jdbc.dbaccess.DBError.check_error(6, "get_column_index");
			return 0;
		}

		/// <summary>
		/// Interface form that delegates to getARRAY, so it returns the same ARRAY object and
		/// applies the same mismatch rule.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(1296)]
		public override java.sql.Array getArray(int i)
		{
			return getARRAY(i);
		}

		/// <summary>
		/// Leaves the encoding to the element's asciiStreamValue. Unlike getUnicodeStream, it needs
		/// no connection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 90, 136, 131, 135 })]
		public override java.io.InputStream getAsciiStream(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.asciiStreamValue();
			}
			return null;
		}

		/// <summary>
		/// Alternate spelling that forwards to getBFILE with no extra checks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(652)]
		public override oracle.sql.BFILE getBfile(int i)
		{
			return getBFILE(i);
		}

		/// <summary>
		/// Converts with bigDecimalValue. A null element gives null rather than zero, unlike the
		/// primitive getters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 209, 136, 131, 137 })]
		public override java.math.BigDecimal getBigDecimal(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.bigDecimalValue();
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 218, 136, 131, 137 })]
		public override java.math.BigDecimal getBigDecimal(int i1, int i2)
		{
			// The scale argument i2 is ignored, and the value comes back with its own scale.
			oracle.sql.Datum datum = getOracleObject(i1);
			if (datum != null)
			{
				return datum.bigDecimalValue();
			}
			return null;
		}

		/// <summary>
		/// The stream comes from the element's binaryStreamValue. A null element gives a null
		/// stream, and wasNull() then reports true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 155, 136, 131, 137 })]
		public override java.io.InputStream getBinaryStream(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.binaryStreamValue();
			}
			return null;
		}

		/// <summary>
		/// Forwards to getBLOB and returns the BLOB as the interface type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(1258)]
		public override java.sql.Blob getBlob(int i)
		{
			return getBLOB(i);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 45, 136, 99, 137 })]
		public override bool getBoolean(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			// A null element reads as false, in the same way that numeric getters return 0 for
			// null.
			return datum != null && datum.booleanValue();
		}

		/// <summary>
		/// Uses byteValue directly. Unlike getShort, no range test is made in this class, so the
		/// result is whatever the element's own narrowing produces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 69, 136, 99, 138 })]
		public override byte getByte(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.byteValue();
			}
			return 0;
		}

		/// <summary>
		/// Only RAW elements yield bytes. A CHAR or NUMBER element, column 1 included, is reported
		/// as a mismatch and not converted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 243, 136, 131, 104, 142, 139 })]
		public override byte[] getBytes(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.RAW)
				{
					// Returns the element's shared byte buffer, so changes made by the caller
					// reach the element.
					return ((oracle.sql.RAW)datum).shareBytes();
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getBytes");
			}
			return null;
		}

		/// <summary>
		/// Cast-or-reject for CHAR elements. Other text types are not converted here, and getString
		/// is the converting path.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 141, 136, 131, 104, 135, 139 })]
		public override oracle.sql.CHAR getCHAR(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.CHAR)
				{
					return (oracle.sql.CHAR)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getCHAR");
			}
			return null;
		}

		/// <summary>
		/// The reader comes from the element's characterStreamValue, and a null element gives a
		/// null reader.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 184, 136, 131, 137 })]
		public override java.io.Reader getCharacterStream(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.characterStreamValue();
			}
			return null;
		}

		/// <summary>
		/// Forwards to getCLOB and returns its result as the interface type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(1277)]
		public override java.sql.Clob getClob(int i)
		{
			return getCLOB(i);
		}

		/// <summary>
		/// Does not call getOracleObject, so it checks neither the cursor nor the column number,
		/// and it leaves what wasNull() reports unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 131, 107 })]
		public override java.sql.ResultSet getCursor(int i)
		{
			// Elements are never readable as cursors, whatever their type.
			oracle.jdbc.dbaccess.DBError.check_error(4, "getCursor");
			return null;
		}

		/// <summary>
		/// Hands the element to the caller's factory. The element is read first, so cursor and
		/// column errors come before any factory call, and a null cdf then fails at the create
		/// call.
		/// </summary>
		[System.Obsolete]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 205, 136 })]
		public override oracle.sql.CustomDatum getCustomDatum(int i, oracle.sql.CustomDatumFactory cdf)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			// The factory always receives the raw datum, even when it is null. Passing 0 as the
			// type code is the factory's concern.
			return cdf.create(datum, 0);
		}

		/// <summary>
		/// Cast-or-reject for DATE elements. The calendar overloads of getDate, getTime and
		/// getTimestamp are the ones that parse text into a DATE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 1, 136, 131, 104, 135, 139 })]
		public override oracle.sql.DATE getDATE(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.DATE)
				{
					return (oracle.sql.DATE)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getDATE");
			}
			return null;
		}

		/// <summary>
		/// Converts with the element's dateValue and no calendar. This form has no parsing step of
		/// its own, unlike getDate(int, Calendar).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 15, 136, 131, 137 })]
		public override java.sql.Date getDate(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.dateValue();
			}
			return null;
		}

		/// <summary>
		/// Turns the element into a DATE and then lets DATE.dateValue apply calendar c. A DATE
		/// element is used as it is, and a null element returns null before any conversion.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 235, 136, 131, 98, 104, 39, 162, 140, 141 })]
		public override java.sql.Date getDate(int i, java.util.Calendar c)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				oracle.sql.DATE date;
				if (datum is oracle.sql.DATE)
				{
					date = (oracle.sql.DATE)datum;
				}
				else
				{
					// Any element that is not a DATE is read as text and parsed into one. This
					// parse fails for text that is not in a form DATE accepts.
					date = new oracle.sql.DATE(datum.stringValue());
				}
				if (date != null)
				{
					return date.dateValue(c);
				}
			}
			return null;
		}

		/// <summary>
		/// Converts with doubleValue. For column 1 this is the position as a double, for example
		/// 4.0 on the row at position 4.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 192, 136, 131, 137 })]
		public override double getDouble(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.doubleValue();
			}
			// A null element reads as 0. wasNull() is the way to tell this apart from a stored
			// zero.
			return 0.0f;
		}

		/// <summary>
		/// Returns the value last stored by setFetchSize, or the connection default set at
		/// construction. Unlike most getters here, it takes no lock.
		/// </summary>
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override int getFetchSize()
		{
			return m_fetchSz;
		}

		/// <summary>
		/// Converts with floatValue. A null element yields 0 and leaves wasNull() reporting true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 167, 136, 131, 137 })]
		public override float getFloat(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.floatValue();
			}
			return 0.0f;
		}

		/// <summary>
		/// Converts with intValue. On column 1, the NUMBER built from m_idx converts back to m_idx.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 117, 136, 131, 137 })]
		public override int getInt(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.intValue();
			}
			return 0;
		}

		/// <summary>
		/// Has no path that returns metadata. Both branches end in check_error, and null is
		/// returned only if that call comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 252, 104, 98, 37, 197, 98, 37, 133 })]
		public override java.sql.ResultSetMetaData getMetaData()
		{
			if (m_closed)
			{
				oracle.jdbc.dbaccess.DBError.check_error(10, "getMetaData");
			}
			// No metadata exists for this result set. A closed set reports the closed error first.
			oracle.jdbc.dbaccess.DBError.check_error(23, "getMetaData");
			return null;
		}

		/// <summary>
		/// The one cast-or-reject getter that always succeeds on column 1, because that column is
		/// built as a NUMBER. On column 2 a non-NUMBER element is rejected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 229, 136, 131, 104, 135, 139 })]
		public override oracle.sql.NUMBER getNUMBER(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.NUMBER)
				{
					return (oracle.sql.NUMBER)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getNUMBER");
			}
			return null;
		}

		/// <summary>
		/// Cast-or-reject for OPAQUE elements, with the same null handling as the other typed
		/// getters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 85, 136, 131, 104, 135, 139 })]
		public override oracle.sql.OPAQUE getOPAQUE(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.OPAQUE)
				{
					return (oracle.sql.OPAQUE)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getOPAQUE");
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 228, 136 })]
		public override oracle.sql.ORAData getORAData(int i, oracle.sql.ORADataFactory oradf)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			// As with getCustomDatum, the raw datum goes to the factory even when it is null.
			return oradf.create(datum, 0);
		}

		/// <summary>
		/// Uses the map stored at construction. A caller who needs a different map calls
		/// getObject(int, Map) directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(1063)]
		public override object getObject(int i)
		{
			return getObject(i, m_map);
		}

		/// <summary>
		/// Cast-or-reject for RAW elements. Unlike getBytes, it returns the RAW object itself and
		/// not its byte buffer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 169, 136, 131, 104, 135, 139 })]
		public override oracle.sql.RAW getRAW(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.RAW)
				{
					return (oracle.sql.RAW)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getRAW");
			}
			return null;
		}

		/// <summary>
		/// Cast-or-reject for ROWID elements. The getRowId overloads below do not reach this path.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 201, 136, 131, 104, 135, 139 })]
		public override oracle.sql.ROWID getROWID(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.ROWID)
				{
					return (oracle.sql.ROWID)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getROWID");
			}
			return null;
		}

		/// <summary>
		/// Forwards to getREF and returns the REF as the interface type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(1239)]
		public override java.sql.Ref getRef(int i)
		{
			return getREF(i);
		}

		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override int getRow()
		{
			// Returns the raw cursor position, which can be 0 before the first row or beyond
			// m_lastIdx after the last.
			return m_idx;
		}

		/// <summary>
		/// Returns the STRUCT without applying any type map. getObject is the path that passes a
		/// map to toJdbc.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 57, 136, 131, 104, 135, 139 })]
		public override oracle.sql.STRUCT getSTRUCT(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				if (datum is oracle.sql.STRUCT)
				{
					return (oracle.sql.STRUCT)datum;
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getSTRUCT");
			}
			return null;
		}

		/// <summary>
		/// Example: a stored 40000 fails the range test and is reported, while -32768 passes and
		/// casts unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 93, 136, 114, 140 })]
		public override short getShort(int i)
		{
			// Goes through getLong, so a null element reads as 0. The range test uses the range of
			// short, so values outside 16 bits raise the range error instead of wrapping in the cast.
			long value = getLong(i);
			if (value > 32767L || value < -32768L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(26, "getShort");
			}
			return (short)value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override java.sql.Statement getStatement()
		{
			// The result set is built from a collection rather than from a statement, so it has no
			// owning statement.
			return null;
		}

		/// <summary>
		/// Text comes from the element's stringValue. A null element gives null, and wasNull() then
		/// reports true. On column 1 the text is that of the NUMBER made from m_idx.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 107, 136, 99, 137 })]
		public override string getString(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.stringValue();
			}
			return null;
		}

		/// <summary>
		/// Converts with the element's timeValue and no calendar. The Calendar overload adds the
		/// DATE step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 40, 136, 131, 137 })]
		public override java.sql.Time getTime(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.timeValue();
			}
			return null;
		}

		/// <summary>
		/// Same DATE step as getDate(int, Calendar), ending in DATE.timeValue with calendar c.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 165, 11, 136, 131, 98, 104, 39, 162, 140, 141 })]
		public override java.sql.Time getTime(int i, java.util.Calendar c)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				oracle.sql.DATE date;
				if (datum is oracle.sql.DATE)
				{
					date = (oracle.sql.DATE)datum;
				}
				else
				{
					// Same conversion as getDate(int, Calendar): non-DATE elements are parsed from
					// their string form.
					date = new oracle.sql.DATE(datum.stringValue());
				}
				if (date != null)
				{
					return date.timeValue(c);
				}
			}
			return null;
		}

		/// <summary>
		/// Converts with timestampValue and no calendar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 65, 136, 131, 137 })]
		public override java.sql.Timestamp getTimestamp(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				return datum.timestampValue();
			}
			return null;
		}

		/// <summary>
		/// Same DATE step as the other calendar getters, ending in DATE.timestampValue with c. The
		/// element is read once, and its string form is taken only when it is not a DATE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 165, 43, 136, 131, 98, 104, 39, 162, 140, 141 })]
		public override java.sql.Timestamp getTimestamp(int i, java.util.Calendar c)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				oracle.sql.DATE date;
				if (datum is oracle.sql.DATE)
				{
					date = (oracle.sql.DATE)datum;
				}
				else
				{
					// Same conversion as getDate(int, Calendar): non-DATE elements are parsed from
					// their string form.
					date = new oracle.sql.DATE(datum.stringValue());
				}
				if (date != null)
				{
					return date.timestampValue(c);
				}
			}
			return null;
		}

		/// <summary>
		/// Turns a RAW or CHAR element into a converted stream using the connection's conversion
		/// object. The connection and the shared bytes are fetched before the type test, so even a
		/// rejected element has them read first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 115, 136, 131, 108, 135, 136, 103, 33, 168, 136, 103, 33, 200, 97, 37, 165 })]
		public override java.io.InputStream getUnicodeStream(int i)
		{
			oracle.sql.Datum datum = getOracleObject(i);
			if (datum != null)
			{
				// The connection supplies the character conversion, so this path needs a non-null
				// m_conn.
				oracle.jdbc.dbaccess.DBConversion conversion = m_conn.conversion;
				byte[] bytes = datum.shareBytes();
				// Bytes from a RAW and bytes from a CHAR are converted with different source
				// codes, and any other element type is rejected.
				if (datum is oracle.sql.RAW)
				{
					// The input stream wraps the element's shared byte buffer directly, and no
					// copy is made here.
					return conversion.ConvertStream(new java.io.ByteArrayInputStream(bytes), 3);
				}
				if (datum is oracle.sql.CHAR)
				{
					return conversion.ConvertStream(new java.io.ByteArrayInputStream(bytes), 1);
				}
				oracle.jdbc.dbaccess.DBError.check_error(4, "getUnicodeStream");
			}
			return null;
		}

		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override bool isAfterLast()
		{
			// After next() has gone one step past m_lastIdx, this reports true, and later next()
			// calls keep advancing the cursor.
			return (m_idx > m_lastIdx ? 1 : 0) != 0;
		}

		/// <summary>
		/// True for any m_idx below 1, including the negative position that a start of 0 or less
		/// sets in the windowed constructors.
		/// </summary>
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override bool isBeforeFirst()
		{
			return (m_idx < 1 ? 1 : 0) != 0;
		}

		/// <summary>
		/// Tests for position 1, not for the window's first row. A window started at 3 moves m_idx
		/// through 3, 4 and onward, so it never reports first.
		/// </summary>
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override bool isFirst()
		{
			return (m_idx == 1 ? 1 : 0) != 0;
		}

		/// <summary>
		/// Compares the cursor with the window's upper bound. Example: rows 3 to 6 give m_lastIdx
		/// 6, so this is true after the fourth successful next().
		/// </summary>
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public override bool isLast()
		{
			// An empty window has m_lastIdx 0, so in that case this is true only while the cursor
			// is before the first row.
			return (m_idx == m_lastIdx ? 1 : 0) != 0;
		}

		/// <summary>
		/// Example: with m_idx 0 and m_lastIdx 2, successive calls return true, true, false and
		/// false, and leave m_idx at 4. Unlike the getters, this method takes no lock on the
		/// instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 107, 104, 172, 110 })]
		public override bool next()
		{
			if (m_closed)
			{
				oracle.jdbc.dbaccess.DBError.check_error(10, "next");
			}
			// The cursor advances even when no row remains, so m_idx can keep climbing past
			// m_lastIdx.
			m_idx++;
			int hasRow;
			if (m_idx > m_lastIdx)
			{
				hasRow = 0;
			}
			else
			{
				hasRow = 1;
			}
			return hasRow != 0;
		}

		/// <summary>
		/// A negative size leaves m_fetchSz unchanged, because the error branch stores nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 165, 171, 100, 39, 130, 99, 43, 162, 231, 44 })]
		public override void setFetchSize(int i)
		{
			// Negative sizes are rejected. Zero restores the connection default, matching the
			// value set in the constructors.
			if (i < 0)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			else if (i == 0)
			{
				m_fetchSz = oracle.jdbc.driver.OracleConnection.DEFAULT_ROW_PREFETCH;
			}
			else
			{
				m_fetchSz = i;
			}
		}

		/// <summary>
		/// Reports the flag from the latest successful read of column 1 or 2. next() does not reset
		/// it, so after a move to a new row it still describes the previous row until a column is
		/// read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized | System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 86, 104, 104 })]
		public override bool wasNull()
		{
			// Asking before any column has been read is an error rather than a false answer.
			if (m_wasNull == null)
			{
				oracle.jdbc.dbaccess.DBError.check_error(24, null);
			}
			return m_wasNull.booleanValue();
		}

		[IKVM.Attributes.HideFromJava]
		public override object unwrap(java.lang.Class iface)
		{
			// JDBC 4 and later members are not implemented. Each one throws the error that the
			// platform raises for a missing interface method.
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}

		[IKVM.Attributes.HideFromJava]
		public override bool isWrapperFor(java.lang.Class iface)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isWrapperFor(Ljava.lang.Class;)Z");
		}

		/// <summary>
		/// Unlike getROWID, neither getRowId overload reads a column. Both throw before the cursor
		/// or the column is checked.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override java.sql.RowId getRowId(int columnIndex)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(I)Ljava.sql.RowId;");
		}

		[IKVM.Attributes.HideFromJava]
		public override java.sql.RowId getRowId(string columnLabel)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(Ljava.lang.String;)Ljava.sql.RowId;");
		}

		/// <summary>
		/// No member in this group writes to m_data or m_array. Each update form throws before it
		/// touches any field.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override void updateRowId(int columnIndex, java.sql.RowId x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(ILjava.sql.RowId;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateRowId(string columnLabel, java.sql.RowId x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(Ljava.lang.String;Ljava.sql.RowId;)V");
		}

		/// <summary>
		/// Reads no state and always throws.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override int getHoldability()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getHoldability()I");
		}

		/// <summary>
		/// Throws instead of reading m_closed, so the closed state shows only through the errors
		/// from next() and getMetaData().
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override bool isClosed()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isClosed()Z");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNString(int columnIndex, string x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(ILjava.lang.String;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNString(string columnLabel, string x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(Ljava.lang.String;Ljava.lang.String;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(int columnIndex, java.sql.NClob x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.sql.NClob;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(string columnLabel, java.sql.NClob x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.sql.NClob;)V");
		}

		/// <summary>
		/// Unlike getCLOB, this never reaches getOracleObject, so it raises no cursor or column
		/// error and always throws.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override java.sql.NClob getNClob(int columnIndex)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(I)Ljava.sql.NClob;");
		}

		[IKVM.Attributes.HideFromJava]
		public override java.sql.NClob getNClob(string columnLabel)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(Ljava.lang.String;)Ljava.sql.NClob;");
		}

		/// <summary>
		/// Throws for every column index, 1 and 2 included.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override java.sql.SQLXML getSQLXML(int columnIndex)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(I)Ljava.sql.SQLXML;");
		}

		[IKVM.Attributes.HideFromJava]
		public override java.sql.SQLXML getSQLXML(string columnLabel)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(Ljava.lang.String;)Ljava.sql.SQLXML;");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateSQLXML(int columnIndex, java.sql.SQLXML x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(ILjava.sql.SQLXML;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateSQLXML(string columnLabel, java.sql.SQLXML x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(Ljava.lang.String;Ljava.sql.SQLXML;)V");
		}

		/// <summary>
		/// getString is the text getter that works here, and both getNString overloads throw.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override string getNString(int columnIndex)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(I)Ljava.lang.String;");
		}

		[IKVM.Attributes.HideFromJava]
		public override string getNString(string columnLabel)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(Ljava.lang.String;)Ljava.lang.String;");
		}

		/// <summary>
		/// getCharacterStream is the reader getter that works here.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override java.io.Reader getNCharacterStream(int columnIndex)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(I)Ljava.io.Reader;");
		}

		[IKVM.Attributes.HideFromJava]
		public override java.io.Reader getNCharacterStream(string columnLabel)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(Ljava.lang.String;)Ljava.io.Reader;");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNCharacterStream(int columnIndex, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNCharacterStream(string columnLabel, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
		}

		/// <summary>
		/// The stream-update forms, with or without a length, all throw in the same way.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override void updateAsciiStream(int columnIndex, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBinaryStream(int columnIndex, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateCharacterStream(int columnIndex, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateAsciiStream(string columnLabel, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBinaryStream(string columnLabel, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateCharacterStream(string columnLabel, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBlob(int columnIndex, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBlob(string columnLabel, java.io.InputStream x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateClob(int columnIndex, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateClob(string columnLabel, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(int columnIndex, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(string columnLabel, java.io.Reader x, long length)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;J)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNCharacterStream(int columnIndex, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNCharacterStream(string columnLabel, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateAsciiStream(int columnIndex, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBinaryStream(int columnIndex, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateCharacterStream(int columnIndex, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateAsciiStream(string columnLabel, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBinaryStream(string columnLabel, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateCharacterStream(string columnLabel, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBlob(int columnIndex, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateBlob(string columnLabel, java.io.InputStream x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateClob(int columnIndex, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateClob(string columnLabel, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(int columnIndex, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;)V");
		}

		[IKVM.Attributes.HideFromJava]
		public override void updateNClob(string columnLabel, java.io.Reader x)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;)V");
		}

		/// <summary>
		/// The typed forms that work are getObject(int) and getObject(int, Map), and both
		/// Class-typed overloads throw.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public override object getObject(int columnIndex, java.lang.Class type)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(ILjava.lang.Class;)Ljava.lang.Object;");
		}

		[IKVM.Attributes.HideFromJava]
		public override object getObject(string columnLabel, java.lang.Class type)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(Ljava.lang.String;Ljava.lang.Class;)Ljava.lang.Object;");
		}
	}
}
