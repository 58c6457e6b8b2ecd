/*
 * Provides a scroll-sensitive result set that refreshes rows from the database when the cursor
 * lands outside the block it last refreshed. It also provides a row-and-column object cache, a
 * parameter metadata class whose getters report an unsupported feature, an SQL exception carrying
 * an argument array, and two types with no state. In the result set, each cursor move (absolute,
 * first, last, next, previous, relative) first lets the base class move. It then calls
 * handle_refetch, which compares m_currentRow with the pair m_beginLastFetchedIdx and
 * m_endLastFetchedIdx and calls refreshRow only when the row lies outside that range. refreshRow
 * records each newly refreshed block, and removeRowInCache shrinks or clears it when a cached row
 * is deleted, keeping the pair in step with the base cache.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using _Class = java.lang.Class;
using _Exception = java.lang.Exception;
using _String = java.lang.String;
using _StringBuffer = java.lang.StringBuffer;
using Debug = System.Diagnostics.Debug;
using oracle.jdbc;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.sql;

namespace oracle.jdbc.driver
{
	
	
	/// <summary>
	/// Tracks one contiguous, inclusive block of row indices whose data is known to be current;
	/// begin can be greater than end when the block was refreshed in reverse.
	/// </summary>
	public class SensitiveScrollableResultSet:ScrollableResultSet
	{
		
		[LineNumberTable(new byte[]
				{
					24, 101, 226, 75, 230, 72, 103, 229, 104, 185, 
					75, 229, 72
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SensitiveScrollableResultSet(ScrollRsetStatement srs, OracleResultSetImpl orsi, int i1, int i2):base(srs, orsi, i1, i2)
		{
			SensitiveScrollableResultSet enclosingInstance = this;
			
			// Rows already delivered by the underlying result set count as fresh, so with 20 valid
			// rows the block starts as 1..20 and moving within it causes no refresh.
			int i_valid_rows = orsi.getValidRows();
			if (i_valid_rows > 0)
			{
				m_beginLastFetchedIdx = 1;
				m_endLastFetchedIdx = i_valid_rows;
			}
			else
			{
				// With no rows the block is 0..0, so the first move onto row 1 or higher triggers
				// a refresh.
				m_beginLastFetchedIdx = 0;
				m_endLastFetchedIdx = 0;
			}
		}
		
		public static bool DEBUG = false;
		
		/// <summary>
		/// Inclusive ends of the last refreshed block, in either order; handle_refetch tests both
		/// orders.
		/// </summary>
		private int m_beginLastFetchedIdx;
		private int m_endLastFetchedIdx;
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool handle_refetch()
		{
			// Both orders are tested because a reverse refresh stores begin above end; for block
			// 10..6, row 8 passes the second test and needs no refresh.
			if ((m_currentRow >= m_beginLastFetchedIdx && m_currentRow <= m_endLastFetchedIdx) || (m_currentRow >= m_endLastFetchedIdx && m_currentRow <= m_beginLastFetchedIdx))
			{
				// The result tells whether a refresh happened; the cursor methods below ignore it.
				return false;
			}
			refreshRow();
			return true;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 102, 115, 119, 101, 255, 17, 255, 5, 165, 
					107, 103, 204, 239, 61, 196
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool absolute(int i)
		{
			// The refresh runs only after the base move succeeded, so a failed move leaves the
			// block untouched and returns false.
			if (base.absolute(i))
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 103, 115, 119, 126, 255, 17, 255, 4, 165, 
					98, 103, 204, 239, 61, 196
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool first()
		{
			if (base.first())
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 104, 115, 119, 141, 255, 17, 255, 4, 165, 
					99, 103, 204, 239, 61, 196
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool last()
		{
			if (base.last())
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					31, 9, 161, 163, 99, 146, 98, 103, 204, 239, 
					61, 196
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool next()
		{
			if (base.next())
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 107, 103, 103, 149, 255, 28, 255, 5, 165, 
					111, 103, 204, 239, 61, 196
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool previous()
		{
			if (base.previous())
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 105, 115, 119, 157, 255, 17, 255, 5, 165, 
					109, 103, 204, 239, 61, 196
				}), Throws(new string[]
				{
					"java.sql.SQLException"
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override bool relative(int i)
		{
			if (base.relative(i))
			{
				handle_refetch();
				return true;
			}
			return false;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 114, 115, 136, 35, 97, 105, 105, 97, 138, 
					105, 134, 98, 137, 163, 98, 142, 238, 60, 226, 
					82, 146
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		internal override int removeRowInCache(int a)
		{
			// The base result is returned unchanged; the block is adjusted only when that result
			// is nonzero.
			int i = base.removeRowInCache(a);
			
			if (i != 0)
			{
				// Removing a row inside a forward block of more than one row shortens it by one,
				// since later rows shift down: block 5..9 with row 6 removed becomes 5..8. Any
				// other case resets the block to 0..0, so the next cursor move refreshes. This
				// includes a one-row block, a row outside the block, or a reverse block where
				// begin is above end.
				if ((a >= m_beginLastFetchedIdx) && (a <= m_endLastFetchedIdx) && (m_beginLastFetchedIdx != m_endLastFetchedIdx))
				{
					-- m_endLastFetchedIdx;
				}
				else
				{
					int i1;
					m_beginLastFetchedIdx = (i1 = 0);
					m_endLastFetchedIdx = i1;
				}
			}
			
			return i;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 100, 103, 118, 151, 130, 107, 104, 193, 130, 
					98, 236, 60, 226, 71, 102
				}), MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public override void  refreshRow()
		{
			// Reports an error through DBError when the cursor is not on a valid row, before
			// anything is refetched.
			if (!isValidRow(m_currentRow))
				DBError.throwSqlException(11);
			
			int i_direction = getFetchDirection();
			int i_num_refetched_rows = 0;
			try
			{
				// Refreshes up to fetch-size rows starting at the current row, in the current
				// fetch direction; the count returned sizes the new block.
				i_num_refetched_rows = refreshRowsInCache(m_currentRow, getFetchSize(), i_direction);
			}
			catch (java.sql.SQLException e)
			{
				// A failure here is passed to DBError together with a message about unsupported
				// syntax for refreshRow.
				DBError.throwSqlException(e, 90, "Unsupported syntax for refreshRow()");
			}
			
			// When nothing was refetched the old block is kept, so a later move outside it
			// refreshes again.
			if (i_num_refetched_rows != 0)
			{
				m_beginLastFetchedIdx = m_currentRow;
				// With current row 10 and 5 rows refetched, the block becomes 10..14 forward, or
				// 10..6 in reverse.
				if (i_direction == ScrollableResultSet.FETCH_REVERSE)
					m_endLastFetchedIdx = m_currentRow - i_num_refetched_rows + 1;
				else
					m_endLastFetchedIdx = m_currentRow + i_num_refetched_rows - 1;
			}
		}
		
		/// <summary>
		/// Untyped overload that casts its first argument to ScrollRsetStatement; a non-null
		/// argument of another type throws InvalidCastException.
		/// </summary>
		[HideFromJava]
		public SensitiveScrollableResultSet(object a, OracleResultSetImpl b, int c, int d):this((ScrollRsetStatement)a, b, c, d)
		{
		}
	}
}

namespace oracle.jdbc.driver
{
	
	[Implements(new string[]
			{
				"oracle.jdbc.driver.OracleResultSetCache"
			})]
	public class OracleResultSetCacheImpl : System.Object, OracleResultSetCache
	{
		// Outer list of rows, each an inner Vector of column values; the public methods address
		// both levels 1-based.
		internal java.util.Vector m_rows;
		// Initial capacity for each new row vector; stays 0 when the constructor is given 0 or
		// less.
		internal int m_width;

		[LineNumberTable(new byte[]
				{
					24, 101, 198, 99, 167
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleResultSetCacheImpl():this(DEFAULT_WIDTH)
		{
		}
		
		[LineNumberTable(new byte[]
				{
					24, 101, 198, 99, 179, 111, 168, 199, 231, 102, 
					127, 6, 231
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleResultSetCacheImpl(int i)
		{
			OracleResultSetCacheImpl enclosingInstance = this;
			m_rows = null;
			if (i > 0)
			{
				m_width = i;
			}
			// Starts with room for DEFAULT_SIZE rows and grows as put adds rows.
			m_rows = new java.util.Vector(DEFAULT_SIZE);
		}
		
		private static int DEFAULT_WIDTH = 5;
		private static int DEFAULT_SIZE = 5;
		
		public virtual void clear()
		{
		}
		
		public virtual void close()
		{
		}
		
		[LineNumberTable(new byte[]
				{
					24, 116, 130
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.Object @get(int i1, int i2)
		{
			// Indices are 1-based, so get(2, 3) reads the third value of the second row; an index
			// beyond what put has filled raises the Vector's out-of-range exception instead of
			// returning null.
			java.util.Vector vector = ((java.util.Vector) m_rows.elementAt(i1 - 1));
			return vector.elementAt(i2 - 1);
		}
		
		public virtual int getLength()
		{
			return 0;
		}
		
		[LineNumberTable(new byte[]
				{
					24, 130, 130, 109, 107, 109, 119, 202, 110, 117
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  put(int i1, int i2, System.Object obj)
		{
			// Pads with empty rows until row i1 exists; put(3, 2, x) on an empty cache adds three
			// rows, fills row 3 with two nulls, then sets its second slot to x.
			while (m_rows.size() < i1)
			{
				java.util.Vector vector = new java.util.Vector(m_width);
				m_rows.addElement(vector);
			}
			java.util.Vector vector2 = ((java.util.Vector) m_rows.elementAt(i1 - 1));
			while (vector2.size() < i2)
			{
				vector2.addElement(null);
			}
			vector2.setElementAt(obj, i2 - 1);
		}
		
		[LineNumberTable(new byte[]
				{
					24, 64, 134
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  remove(int i)
		{
			// Removes the whole row; later rows shift down by one, so their 1-based indices
			// change.
			m_rows.removeElementAt(i - 1);
		}
		
		[LineNumberTable(new byte[]
				{
					24, 69, 123
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  remove(int i1, int i2)
		{
			m_rows.removeElementAt(i1 - 1);
		}
	}
}







namespace oracle.jdbc.driver
{
	
	
	/// <summary>
	/// Has only a public no-argument constructor and holds no state.
	/// </summary>
	public class DMSFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public DMSFactory()
		{
		}
	}
}
namespace oracle.jdbc.driver
{
	
	[Implements(new string[]
			{
				"oracle.jdbc.OracleParameterMetaData"
			})]
	public class OracleParameterMetaData : System.Object, oracle.jdbc.OracleParameterMetaData
	{
		
		
		// These fields carry the nullability and parameter-mode codes of
		// java.sql.ParameterMetaData; the mode values 1, 2 and 4 are distinct bits.
		internal int parameterNoNulls;
		internal int parameterNullable;
		internal int parameterNullableUnknown;
		internal int parameterModeUnknown;
		internal int parameterModeIn;
		internal int parameterModeInOut;
		internal int parameterModeOut;
		
		[LineNumberTable(new byte[]
				{
					24, 158, 109, 238, 60, 237, 239, 237, 239, 237, 
					251, 109, 237, 239, 237, 239, 237, 239, 134, 47
				})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleParameterMetaData()
		{
			OracleParameterMetaData enclosingInstance = this;
			parameterNoNulls = 0;
			parameterNullable = 0x1;
			parameterNullableUnknown = 0x2;
			parameterModeUnknown = 0x0;
			parameterModeIn = 0x1;
			parameterModeInOut = 0x2;
			parameterModeOut = 0x4;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 73, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getParameterClassName(int i)
		{
			// Each getter hands off to DBError to report an unsupported feature; the return after
			// it is reached only if that call returns.
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 94, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getParameterCount()
		{
			DBError.throwUnsupportedFeatureSqlException();
			return 0;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 122, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getParameterMode(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return - 0x1;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 96, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getParameterType(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return 0x270F;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 114, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getParameterTypeName(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 61, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getPrecision(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return - 0x1;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 78, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getScale(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return - 0x1;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 0, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int isNullable(int i)
		{
			// The fallback value 2 equals parameterNullableUnknown.
			DBError.throwUnsupportedFeatureSqlException();
			return 0x2;
		}
		
		[Throws(new string[]
				{
					"java.sql.SQLException"
				}), LineNumberTable(new byte[]
				{
					24, 44, 115
				}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isSigned(int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return false;
		}
	}
}



namespace oracle.jdbc.driver
{
	
	[Serializable]
	public class OracleSQLException : java.sql.SQLException
	{
		/// <summary>
		/// Optional arguments describing the error; may be null until first read.
		/// </summary>
		private object[] m_parameters;


        [LineNumberTable(new byte[] { 
				24, 12 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleSQLException(string str1, string str2, int i):this(str1, str2, i, null)
		{
		}

		[LineNumberTable(new byte[] { 
				24, 45, 235, 80, 232, 45 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleSQLException(string str1, string str2, int i, object[] objarr):base(str1, str2, i)
		{
			OracleSQLException enclosingInstance = this;
			m_parameters = objarr;
		}

		[LineNumberTable(new byte[] { 
				24, 11 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleSQLException():this(null, null, 0)
		{
		}

		[LineNumberTable(new byte[] { 
				24, 11 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleSQLException(string str):this(str, null, 0)
		{
		}

		[LineNumberTable(new byte[] { 
				24, 11 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleSQLException(string str1, string str2):this(str1, str2, 0)
		{
		}



		[LineNumberTable(new byte[] 
				{ 
					24, 90, 104, 236, 78 
				})]
		public virtual int getNumParameters()
		{
			// A null array is replaced by an empty one and kept, so this count and getParameters
			// do not yield null; after setParameters(null) the count is 0.
			if (m_parameters == null)
			{
				m_parameters = (new object[0]);
			}
			return m_parameters.Length;
		}
		
		[LineNumberTable(new byte[] 
				{ 
					24, 97, 104, 236, 78 
				})]
		public virtual object[] getParameters()
		{
			if (m_parameters == null)
			{
				m_parameters = (new object[0]);
			}
			// Returns the stored array itself, so changes a caller makes to it are seen by later
			// calls.
			return m_parameters;
		}
		
		public virtual void  setParameters(object[] objarr)
		{
			m_parameters = objarr;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void  bvm()
		{
		}
		
		/// <summary>
		/// Serialization constructor that .NET needs because the class is marked Serializable.
		/// </summary>
		[HideFromJava]
		protected OracleSQLException(SerializationInfo a, StreamingContext b):base(a, b)
		{
		}
		
		[HideFromJava]
		static OracleSQLException()
		{
			java.sql.SQLException.__n3f1040d18b54b1c2cd1e4b5e();
		}
	}
}

namespace oracle.jdbc.@internal
{
	
	/// <summary>
	/// Abstract subclass that adds no members to the inherited type.
	/// </summary>
	public abstract class OracleTypes:oracle.jdbc.OracleTypes
	{
		[LineNumberTable(29), MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypes()
		{
		}
	}
}
