using IKVM.Attributes;

namespace oracle.jdbc.dbaccess
{
	/// <summary>
	/// The driver's errors: an error number n is reported as ORA-(17000 + n) with SQL state
	/// from ErrorToSQLState; the object passed with it (a name, a value, a message) is appended.
	/// Other exceptions (an IOException, an SQLException) are turned into or chained onto these.
	/// </summary>
	public class DBError : java.lang.Object
	{
		public const int NO_ERROR = 0;

		public const int ERR_IO_EXCEPTION = 2;

		public DBError()
		{
		}

		public static string findMessage(int errNum, object obj)
		{
			string message = "ORA-" + (17000 + errNum);
			return obj == null ? message : message + ": " + java.lang.String.valueOf(obj);
		}

		/// <summary>The SQL state of a driver error; no error-to-state table ships, so each carries the generic vendor state.</summary>
		public static string ErrorToSQLState(int errNum)
		{
			return "99999";
		}

		public static java.sql.SQLException newSqlException(int errNum)
		{
			return DBError.newSqlException(errNum, null);
		}

		public static java.sql.SQLException newSqlException(int errNum, object obj)
		{
			return new java.sql.SQLException(DBError.findMessage(errNum, obj), DBError.ErrorToSQLState(errNum), 17000 + errNum);
		}

		public static java.sql.SQLWarning newSqlWarning(string message, string sqlState, int vendorCode)
		{
			return new java.sql.SQLWarning(message, sqlState, vendorCode);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(int errNum)
		{
			throw DBError.newSqlException(errNum, null);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(int errNum, object obj)
		{
			throw DBError.newSqlException(errNum, obj);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(string message, string sqlState, int vendorCode)
		{
			throw new java.sql.SQLException(message, sqlState, vendorCode);
		}

		/// <summary>An I/O failure as error 2, its message appended.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(java.io.IOException ex)
		{
			throw DBError.newSqlException(ERR_IO_EXCEPTION, ex.getMessage());
		}

		/// <summary>A caught SQLException rethrown, or (when null) error errNum raised.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(java.sql.SQLException ex, int errNum, object obj)
		{
			if (ex != null)
				throw ex;
			throw DBError.newSqlException(errNum, obj);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwSqlException(java.sql.SQLException ex)
		{
			throw ex;
		}

		/// <summary>Raises error errNum unless it is NO_ERROR.</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public static void check_error(int errNum)
		{
			if (errNum != NO_ERROR)
				throw DBError.newSqlException(errNum, null);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void check_error(int errNum, object obj)
		{
			if (errNum != NO_ERROR)
				throw DBError.newSqlException(errNum, obj);
		}

		/// <summary>An I/O failure as error 2, as throwSqlException(IOException).</summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public static void check_error(java.io.IOException ex)
		{
			DBError.throwSqlException(ex);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public static void throwUnsupportedFeatureSqlException()
		{
			throw DBError.newSqlException(23, null);
		}

		/// <summary>An SQLException as the IOException a stream method may throw, the cause kept.</summary>
		public static java.io.IOException SQLToIOException(java.sql.SQLException ex)
		{
			return new java.io.IOException(ex.getMessage(), ex);
		}

		/// <summary>Adds a warning at the end of the chain; returns the chain's head.</summary>
		public static java.sql.SQLWarning addSqlWarning(java.sql.SQLWarning chain, java.sql.SQLWarning warning)
		{
			if (chain == null)
				return warning;
			chain.setNextWarning(warning);
			return chain;
		}

		public static java.sql.SQLWarning addSqlWarning(java.sql.SQLWarning chain, int errNum)
		{
			return DBError.addSqlWarning(chain, errNum, null);
		}

		public static java.sql.SQLWarning addSqlWarning(java.sql.SQLWarning chain, int errNum, object obj)
		{
			return DBError.addSqlWarning(chain, new java.sql.SQLWarning(DBError.findMessage(errNum, obj), DBError.ErrorToSQLState(errNum), 17000 + errNum));
		}
	}
}
