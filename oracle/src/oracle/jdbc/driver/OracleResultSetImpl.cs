/*
 * Presents rows that an OracleStatement has fetched as a JDBC result set that moves only forward,
 * through next. Nearly all cursor state lives on the shared statement: current_row indexes the
 * present row inside the fetched batch, valid_rows counts the rows in that batch,
 * total_rows_visited counts rows across batches, and got_last_batch marks that no further fetch is
 * needed. When next runs past the batch, it closes the statement's open streams, fetches the next
 * batch through the connection's db_access and resets current_row to zero. Column getters pass the
 * index straight to the statement's value methods. Closing goes through internal_close, which ends
 * the server query once; close also sets the explicit flag and may close the statement.
 */
namespace oracle.jdbc.driver
{
	using System;
	
	
	/// <summary>
	/// Bound to one connection and one statement for its whole life. It keeps only its close flags
	/// and reads and writes row position through the statement's fields, so anything else driving
	/// the same statement moves the same position.
	/// </summary>
	public class OracleResultSetImpl : BaseResultSet
	{
		
		/// <summary>
		/// Its db_access performs the batch fetch in next, and it is passed to every
		/// OracleResultSetMetaData built by getMetaData; internal_close reaches the database
		/// through statement.connection instead.
		/// </summary>
		internal OracleConnection connection;
		
		/// <summary>
		/// Supplies every column value, the cursor counters and the prefetch setting; getStatement
		/// returns this same object, even after close.
		/// </summary>
		internal OracleStatement statement;
		
		/// <summary>
		/// Set by internal_close, whether that comes from close, from next running out of rows or
		/// from the max_rows limit. Once it is true, next returns false without moving, and
		/// isAfterLast can report true.
		/// </summary>
		internal bool closed;
		
		/// <summary>
		/// Set only by close, so next and getMetaData raise error 10 for a result set the caller
		/// closed. A result set that closed itself because rows ran out still answers next with
		/// false.
		/// </summary>
		internal bool explicitly_closed;
		
		/// <summary>
		/// Snapshot, taken in internal_close, of whether the last batch held zero rows;
		/// isEmptyResultSet ORs it with the same test made live on the statement.
		/// </summary>
		private bool m_emptyRset;

		/// <summary>
		/// Binds the result set to its connection and statement and starts it open with no flags
		/// set. No fetch happens here, so the first rows come from what the statement already holds
		/// or from the first call to next that needs a fetch.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            159, 186, 232, 81, 103, 103, 103, 103, 103, 231, 
            42})]
		internal OracleResultSetImpl(oracle.jdbc.driver.OracleConnection conn, oracle.jdbc.driver.OracleStatement stmt) : 
				base()
		{
			connection = conn;
			statement = stmt;
			// close_statement_on_close is declared in the base class; starting it false means
			// close leaves the statement open unless the flag is set later.
			close_statement_on_close = false;
			closed = false;
			explicitly_closed = false;
			m_emptyRset = false;
		}
		
		/// <summary>
		/// Ends the query at most once: the closed test makes later calls return at once, so close
		/// after an end-of-rows close does not reach the database again. It records emptiness, asks
		/// db_access to close the query on statement.dbstmt, then lets the statement finish its
		/// end-of-result-set work.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            165, 56, 104, 97, 135, 122, 199, 176, 255, 24, 
            61, 226, 69, 129, 230, 57, 226, 73, 225, 70, 
            235, 24})]
		internal virtual void  internal_close()
		{
			if (closed)
				return ;
			// Set before any database call, so even when closeQuery fails the result set stays
			// closed and a second call does not retry.
			closed = true;
			// Example: a query that matched no rows reaches got_last_batch with valid_rows 0, so
			// m_emptyRset becomes true; a query whose last batch held 3 rows leaves it false.
			if (statement.got_last_batch && statement.valid_rows == 0)
			{
				m_emptyRset = true;
			}
			try
			{
				// needLine is called before the database call here, just as it is before fetch in
				// next.
				statement.connection.needLine();
				statement.connection.db_access.closeQuery(statement.dbstmt);
			}
			catch (global::java.io.IOException e)
			{
				// An IOException from the closing call is turned into a SQLException by DBError.
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(e);
			}
			catch (global::java.sql.SQLException)
			{
			}
			// A SQLException from closeQuery is dropped by the empty catch above, so on that path
			// the statement's end-of-result-set step still runs.
			statement.end_of_result_set();
		}
		
		/// <summary>
		/// Reads column i of the current row as an oracle.sql.ARRAY through the statement. getArray
		/// forwards here, so both names share one path. Like the other column getters in this
		/// class, it passes true as the leading argument of the statement's value method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(859)]
        public override global::oracle.sql.ARRAY getARRAY(int i)
		{
			return statement.getARRAYValue(true, i);
		}
		
		/// <summary>
		/// Oracle BFILE value of column i from the statement; getBfile forwards here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1019)]
        public override global::oracle.sql.BFILE getBFILE(int i)
		{
			return statement.getBFILEValue(true, i);
		}
		
		/// <summary>
		/// Oracle BLOB value of column i; getBlob forwards here, so both return the same kind of
		/// object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(979)]
        public override global::oracle.sql.BLOB getBLOB(int i)
		{
			return statement.getBLOBValue(true, i);
		}
		
		/// <summary>
		/// Oracle CLOB value of column i; getClob forwards here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(999)]
        public override global::oracle.sql.CLOB getCLOB(int i)
		{
			return statement.getCLOBValue(true, i);
		}
		
		/// <summary>
		/// Oracle REF value of column i; getRef forwards here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(919)]
        public override global::oracle.sql.REF getREF(int i)
		{
			return statement.getREFValue(true, i);
		}

        /// <summary>
        /// Returns total_rows_visited. next raises it on every call that gets past its closed test,
        /// and it keeps counting across batches while current_row restarts at 0 for each batch.
        /// Example: starting from current_row -1 with batches of 10, the 12th successful next
        /// leaves current_row at 1 and getRow at 12.
        /// </summary>
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(411)]
        public override int getRow()
		{
			return statement.total_rows_visited;
		}

        /// <summary>
        /// True if the close-time snapshot says empty, or if the statement shows the last batch
        /// with zero valid rows. The live test covers an empty result set that has not closed yet.
        /// isAfterLast and isBeforeFirst both report false for an empty result set through this.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            165, 155, 104, 104, 109, 237, 61})]
		internal virtual bool isEmptyResultSet()
		{
			return m_emptyRset || (statement.got_last_batch && statement.valid_rows == 0);
		}
		
		/// <summary>
		/// Called by next just before it fetches a new batch. Closing statement.streams first means
		/// no stream opened on a row of the old batch stays open across the fetch. Warnings are
		/// cleared afterward.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            165, 103, 141, 95, 3, 194, 129, 230, 58, 226, 
            73, 230, 37})]
		internal virtual void  prepare_for_new_row()
		{
			if (statement.streams != null)
			{
				try
				{
					statement.streams.close();
				}
				catch (global::java.io.IOException e)
				{
					// An IOException while closing the streams goes to DBError.check_error rather
					// than leaving the method as it is.
					global::oracle.jdbc.dbaccess.DBError.check_error(e);
				}
			}
			// Runs on every batch fetch, so warnings gathered while reading one batch are gone
			// once the next batch is fetched.
			clearWarnings();
		}
		
		/// <summary>
		/// Closes the query through internal_close, then closes the owning statement only when
		/// close_statement_on_close is set, ignoring any SQLException from that. explicitly_closed
		/// is set last. A second close does not repeat the query close, because internal_close
		/// returns early.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            42, 166, 136, 86, 226, 70, 225, 58, 226, 75, 
            231, 32})]
		public override void  close()
		{
			internal_close();
			if (close_statement_on_close)
			{
				try
				{
					// A failure while closing the statement is dropped, so explicitly_closed is
					// still set below.
					statement.close();
				}
				catch (global::java.sql.SQLException)
				{
				}
			}
			// Set even when next had already closed the result set at the end of its rows. Later
			// next and getMetaData calls then get error 10 instead of a false result or plain
			// metadata.
			explicitly_closed = true;
		}
		
		/// <summary>
		/// Maps a column name to its index through the statement's get_column_index. How names are
		/// matched, and what happens for an unknown name, is decided there.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1527)]
        public override int findColumn(string str)
		{
			return statement.get_column_index(str);
		}
		
		/// <summary>
		/// JDBC-typed accessor that returns the result of getARRAY unchanged; the conversion to
		/// java.sql.Array happens only through the declared return type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1184)]
        public override global::java.sql.Array getArray(int i)
		{
			return getARRAY(i);
		}
		
		/// <summary>
		/// Stream for column i of the current row, as built by the statement's getAsciiStreamValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(682)]
        public override global::java.io.InputStream getAsciiStream(int i)
		{
			return statement.getAsciiStreamValue(true, i);
		}
		
		/// <summary>
		/// Alternate spelling that forwards to getBFILE, so both names return the same value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1040)]
        public override global::oracle.sql.BFILE getBfile(int i)
		{
			return getBFILE(i);
		}
		
		/// <summary>
		/// Passes a scale of 0 to the same statement method the two-argument overload uses, so
		/// getBigDecimal(i) matches getBigDecimal(i, 0). Unlike that overload, it is not marked
		/// Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1223)]
        public override global::java.math.BigDecimal getBigDecimal(int i)
		{
			return statement.getBigDecimalValue(true, i, 0);
		}
		
		/// <summary>
		/// i1 is the column and i2 the scale given to getBigDecimalValue; any rounding to that
		/// scale happens in the statement.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(587)]
        public override global::java.math.BigDecimal getBigDecimal(int i1, int i2)
		{
			return statement.getBigDecimalValue(true, i1, i2);
		}
		
		/// <summary>
		/// Binary stream for column i of the current row, from the statement's
		/// getBinaryStreamValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(720)]
        public override global::java.io.InputStream getBinaryStream(int i)
		{
			return statement.getBinaryStreamValue(true, i);
		}
		
		/// <summary>
		/// JDBC-typed accessor that forwards to getBLOB.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1144)]
        public override global::java.sql.Blob getBlob(int i)
		{
			return getBLOB(i);
		}
		
		/// <summary>
		/// Converts column i to a boolean inside the statement's getBooleanValue; wasNull then
		/// tells whether the column held SQL NULL.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(453)]
        public override bool getBoolean(int i)
		{
			return statement.getBooleanValue(true, i);
		}
		
		/// <summary>
		/// Casts the statement's result to the unsigned C# byte; in an unchecked context only the
		/// low eight bits survive, so a value of -1 comes back as 255.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(472)]
        public override byte getByte(int i)
		{
			return (byte) statement.getByteValue(true, i);
		}
		
		/// <summary>
		/// Raw bytes of column i, from getBytesValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(606)]
        public override byte[] getBytes(int i)
		{
			return statement.getBytesValue(true, i);
		}
		
		/// <summary>
		/// Oracle CHAR form of column i; getString gives the plain string form instead.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(939)]
        public override global::oracle.sql.CHAR getCHAR(int i)
		{
			return statement.getCHARValue(true, i);
		}
		
		/// <summary>
		/// Reader over column i of the current row, from getCharacterStreamValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1204)]
        public override global::java.io.Reader getCharacterStream(int i)
		{
			return statement.getCharacterStreamValue(true, i);
		}
		
		/// <summary>
		/// JDBC-typed accessor that forwards to getCLOB.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1164)]
        public override global::java.sql.Clob getClob(int i)
		{
			return getCLOB(i);
		}
		
		/// <summary>
		/// Returns a java.sql.ResultSet for a column that holds a cursor, as built by the
		/// statement's getCursorValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(759)]
        public override global::java.sql.ResultSet getCursor(int i)
		{
			return statement.getCursorValue(true, i);
		}
		
		/// <summary>
		/// The statement reads column i, and the factory cdf shapes the returned CustomDatum.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1062)]
        public override global::oracle.sql.CustomDatum getCustomDatum(int i, global::oracle.sql.CustomDatumFactory cdf)
		{
			return statement.getCustomDatumValue(true, i, cdf);
		}
		
		/// <summary>
		/// Oracle DATE form of column i; getDate returns the java.sql.Date form through a different
		/// statement method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(839)]
        public override global::oracle.sql.DATE getDATE(int i)
		{
			return statement.getDATEValue(true, i);
		}
		
		/// <summary>
		/// java.sql.Date for column i, with no calendar given.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(625)]
        public override global::java.sql.Date getDate(int i)
		{
			return statement.getDateValue(true, i);
		}
		
		/// <summary>
		/// Passes the calendar c through to getDateValue. Unlike the one-argument overload, it is
		/// not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1243)]
        public override global::java.sql.Date getDate(int i, global::java.util.Calendar c)
		{
			return statement.getDateValue(true, i, c);
		}
		
		/// <summary>
		/// Double value of column i, converted in getDoubleValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(567)]
        public override double getDouble(int i)
		{
			return statement.getDoubleValue(true, i);
		}

        /// <summary>
        /// Reads the prefetch size from the statement through getPrefetchInternal with a false
        /// flag. This result set keeps no copy of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1427)]
        public override int getFetchSize()
        {
            return statement.getPrefetchInternal(false);
        }
		
		/// <summary>
		/// Float value of column i, converted in getFloatValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(548)]
        public override float getFloat(int i)
		{
			return statement.getFloatValue(true, i);
		}
		
		/// <summary>
		/// Oracle INTERVALYM value of column i; it has no Synchronized mark, like the other
		/// interval and timestamp types below.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1304)]
        public override global::oracle.sql.INTERVALYM getINTERVALYM(int i)
		{
			return statement.getINTERVALYMValue(true, i);
		}
		
		/// <summary>
		/// Integer value of column i, converted in getIntValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(510)]
        public override int getInt(int i)
		{
			return statement.getIntValue(true, i);
		}
		
		/// <summary>
		/// Long value of column i, converted in getLongValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(529)]
        public override long getLong(int i)
		{
			return statement.getLongValue(true, i);
		}
		
		/// <summary>
		/// Tests explicit close first (error 10), then a closed statement (error 9), and otherwise
		/// builds metadata from the connection and statement. A result set that closed only because
		/// its rows ran out still returns metadata while its statement is open.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            96, 104, 98, 37, 133, 109, 98, 37, 133})]
		public override global::java.sql.ResultSetMetaData getMetaData()
		{
			if (explicitly_closed)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(10, "getMetaData");
			}
			if (statement.closed)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(9, "getMetaData");
			}
			// A new metadata object is created on every call; callers that need it repeatedly can
			// keep the reference.
			return new OracleResultSetMetaData(connection, statement);
		}
		
		/// <summary>
		/// Oracle NUMBER value of column i, from getNUMBERValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(819)]
        public override global::oracle.sql.NUMBER getNUMBER(int i)
		{
			return statement.getNUMBERValue(true, i);
		}
		
		/// <summary>
		/// Oracle OPAQUE value of column i, from getOPAQUEValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(899)]
        public override global::oracle.sql.OPAQUE getOPAQUE(int i)
		{
			return statement.getOPAQUEValue(true, i);
		}
		
		/// <summary>
		/// The statement reads column i, and the factory oradf builds the returned ORAData.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1083)]
        public override global::oracle.sql.ORAData getORAData(int i, global::oracle.sql.ORADataFactory oradf)
		{
			return statement.getORADataValue(true, i, oradf);
		}
		
		/// <summary>
		/// Object for column i, with its type chosen by the statement's getObjectValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(739)]
        public override object getObject(int i)
		{
			return statement.getObjectValue(true, i);
		}
		
		/// <summary>
		/// Same as getObject(i), but the map m is passed to the statement for its type mapping.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1104)]
        public override object getObject(int i, global::java.util.Map m)
		{
			return statement.getObjectValue(true, i, m);
		}
		
		/// <summary>
		/// Column i as an oracle.sql.Datum, from getOracleObjectValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(779)]
        public override global::oracle.sql.Datum getOracleObject(int i)
		{
			return statement.getOracleObjectValue(true, i);
		}
		
		/// <summary>
		/// Oracle RAW value of column i.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(959)]
        public override global::oracle.sql.RAW getRAW(int i)
		{
			return statement.getRAWValue(true, i);
		}
		
		/// <summary>
		/// Oracle ROWID value of column i; the JDBC getRowId further down is a separate member.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(799)]
        public override global::oracle.sql.ROWID getROWID(int i)
		{
			return statement.getROWIDValue(true, i);
		}
		
		/// <summary>
		/// JDBC-typed accessor that forwards to getREF.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1124)]
        public override global::java.sql.Ref getRef(int i)
		{
			return getREF(i);
		}
		
		/// <summary>
		/// Oracle STRUCT value of column i.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(879)]
        public override global::oracle.sql.STRUCT getSTRUCT(int i)
		{
			return statement.getSTRUCTValue(true, i);
		}
		
		/// <summary>
		/// Short value of column i, converted in getShortValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(491)]
        public override short getShort(int i)
		{
			return statement.getShortValue(true, i);
		}
		
		/// <summary>
		/// Returns the statement given to the constructor, with no closed test.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        public override global::java.sql.Statement getStatement()
		{
			return statement;
		}
		
		/// <summary>
		/// String value of column i, converted in getStringValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(434)]
        public override string getString(int i)
		{
			return statement.getStringValue(true, i);
		}
		
		/// <summary>
		/// Oracle TIMESTAMP value of column i; not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1347)]
        public override global::oracle.sql.TIMESTAMP getTIMESTAMP(int i)
		{
			return statement.getTIMESTAMPValue(true, i);
		}
		
		/// <summary>
		/// Oracle TIMESTAMPLTZ value of column i; not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1385)]
        public override global::oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(int i)
		{
			return statement.getTIMESTAMPLTZValue(true, i);
		}
		
		/// <summary>
		/// Oracle TIMESTAMPTZ value of column i; not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1366)]
        public override global::oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(int i)
		{
			return statement.getTIMESTAMPTZValue(true, i);
		}
		
		/// <summary>
		/// java.sql.Time value of column i, with no calendar given.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(644)]
        public override global::java.sql.Time getTime(int i)
		{
			return statement.getTimeValue(true, i);
		}
		
		/// <summary>
		/// Passes the calendar c through to getTimeValue; not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1263)]
        public override global::java.sql.Time getTime(int i, global::java.util.Calendar c)
		{
			return statement.getTimeValue(true, i, c);
		}
		
		/// <summary>
		/// java.sql.Timestamp value of column i, with no calendar given.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(663)]
        public override global::java.sql.Timestamp getTimestamp(int i)
		{
			return statement.getTimestampValue(true, i);
		}
		
		/// <summary>
		/// Passes the calendar c through to getTimestampValue; not marked Synchronized.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(1284)]
        public override global::java.sql.Timestamp getTimestamp(int i, global::java.util.Calendar c)
		{
			return statement.getTimestampValue(true, i, c);
		}
		
		/// <summary>
		/// Unicode stream for column i, from getUnicodeStreamValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(701)]
        public override global::java.io.InputStream getUnicodeStream(int i)
		{
			return statement.getUnicodeStreamValue(true, i);
		}
		
		/// <summary>
		/// Row count of the current batch only, as next last set it from fetch; it is not the total
		/// number of rows read, which getRow reports.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1571)]
        internal virtual int getValidRows()
		{
			return statement.valid_rows;
		}
		
		/// <summary>
		/// True once the result set is closed and was not empty. Example: for a 3-row result held
		/// in one final batch, the fourth next finds current_row 3 at valid_rows 3 with
		/// got_last_batch set and closes, so this turns true. For an empty result it stays false.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(353)]
        public override bool isAfterLast()
		{
			return !isEmptyResultSet() && closed;
		}
		
		/// <summary>
		/// Example: for an open 3-row result before any next, current_row is -1, so this is true;
		/// after the first next, current_row is 0 and it is false. An empty result set is never
		/// before-first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(333)]
        public override bool isBeforeFirst()
		{
			return !isEmptyResultSet() && statement.current_row == -1 && !closed;
		}
		
		/// <summary>
		/// Compares getRow to 1. Because total_rows_visited counts across batches, only the first
		/// row overall qualifies, not the first row of each batch.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(372)]
        public override bool isFirst()
		{
			return (getRow() == 1);
		}
		
		/// <summary>
		/// Always raises through DBError.throwSqlException with code 75; the return false runs only
		/// if that call returns.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            161, 20, 98, 37, 133})]
		public override bool isLast()
		{
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "isLast");
			return false;
		}
		
		/// <summary>
		/// Moves to the next row. It first tests the close flags, then advances both counters and
		/// stops at max_rows. It reads from the buffered batch while current_row is below
		/// valid_rows, and otherwise fetches a new batch or closes when none is left. It returns
		/// true when a row is in place and false once the result set has closed itself.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            160, 80, 136, 204, 159, 0, 203, 141, 236, 85, 
            136, 162, 115, 115, 141, 152, 102, 194, 155, 205, 
            102, 231, 71, 107, 230, 79, 112, 102, 118, 107, 
            11, 37, 197, 235, 79, 141, 102, 196, 108, 107, 
            182, 129, 230, 2, 226, 160, 66})]
		public override bool next()
		{
			// The explicit close is tested first, so a closed result set reports error 10 even
			// when its connection or statement is also closed.
			if (explicitly_closed)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(10, "next");
			}
			// A missing or closed connection gives error 8, before the statement is tested.
			if (statement.connection == null || statement.connection.closed)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(8, "next");
			}
			// A closed statement gives error 9.
			if (statement.closed)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(9, "next");
			}
			// After the end of rows, the result is false and no counter moves, so repeated calls
			// past the end leave getRow unchanged.
			if (closed)
				return false;
			// Both counters move before the limit and batch tests, so current_row can point one
			// past the batch when the fetch branch below runs.
			statement.current_row++;
			statement.total_rows_visited++;
			// A max_rows of 0 means no limit. Example: with max_rows 5, the fifth call leaves
			// total_rows_visited at 5 and goes on; the sixth makes it 6, closes the result set and
			// returns false.
			if (statement.max_rows != 0 && statement.total_rows_visited > statement.max_rows)
			{
				internal_close();
				return false;
			}
			// current_row reaching valid_rows means the buffered batch is used up. With valid_rows
			// 10, the eleventh row needs a fetch.
			if (statement.current_row >= statement.valid_rows)
			{
				try
				{
					// When the statement already holds its last batch, there is nothing to fetch,
					// so the result set closes and reports the end.
					if (statement.got_last_batch)
					{
						internal_close();
						return false;
					}
					// Runs before the fetch below, which passes statement.row_prefetch as the
					// batch size.
					statement.check_row_prefetch_changed();
					// Streams from the old batch are closed and warnings cleared before the new
					// rows arrive.
					prepare_for_new_row();
					statement.connection.needLine();
					// valid_rows is replaced by the count fetch returns for dbstmt into
					// statement.defines; later calls compare current_row against this new count.
					statement.valid_rows = connection.db_access.fetch(statement.dbstmt, statement.defines, statement.row_prefetch);
					// Runs right after every fetch, before the zero-row test.
					statement.fetchedFirstColumns();
					// A fetch that returns no rows ends the result set here, even though
					// got_last_batch was not set before it.
					if (statement.valid_rows == 0)
					{
						internal_close();
						return false;
					}
					
					// Reset to 0 rather than -1, because this call itself delivers the first row
					// of the new batch.
					statement.current_row = 0;
					// Runs only after a non-empty fetch, once the position has been reset.
					statement.checkValidRowsStatus();
				}
				catch (global::java.io.IOException e)
				{
					// An IOException from the fetch path goes to check_error; if that call
					// returns, the method falls through to return true.
					global::oracle.jdbc.dbaccess.DBError.check_error(e);
				}
			}
			return true;
		}

        /// <summary>
        /// Hands i to the statement's setPrefetchInternal with two false flags; any check on the
        /// value happens there. next calls check_row_prefetch_changed before each fetch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            165, 14, 240, 48})]
        public override void setFetchSize(int i)
        {
            statement.setPrefetchInternal(i, false, false);
        }
		
		/// <summary>
		/// Delegates to the statement's wasNullValue, so the answer comes from state the statement
		/// keeps about column reads, not from this result set.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute("java.sql.SQLException")]
        [global::IKVM.Attributes.LineNumberTable(127)]
        public override bool wasNull()
		{
			return statement.wasNullValue();
		}

        /// <summary>
        /// This member and every HideFromJava member after it throw java.lang.AbstractMethodError,
        /// with the Java name and descriptor of the method as the message. A call therefore ends in
        /// that error, not in a SQLException.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override object unwrap(global::java.lang.Class iface)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override bool isWrapperFor(global::java.lang.Class iface)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isWrapperFor(Ljava.lang.Class;)Z");
        }

        /// <summary>
        /// Throws AbstractMethodError; the Oracle ROWID value of a column is available through
        /// getROWID.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.RowId getRowId(int columnIndex)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(I)Ljava.sql.RowId;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.RowId getRowId(string columnLabel)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(Ljava.lang.String;)Ljava.sql.RowId;");
        }

        /// <summary>
        /// Throws AbstractMethodError for both updateRowId overloads; no update path exists in this
        /// class.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateRowId(int columnIndex, global::java.sql.RowId value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(ILjava.sql.RowId;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateRowId(string columnLabel, global::java.sql.RowId value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(Ljava.lang.String;Ljava.sql.RowId;)V");
        }

        /// <summary>
        /// Throws AbstractMethodError instead of returning a holdability value.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override int getHoldability()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getHoldability()I");
        }

        /// <summary>
        /// Throws AbstractMethodError and never reads closed or explicitly_closed; the close state
        /// is visible here only through next, getMetaData and isAfterLast.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override bool isClosed()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isClosed()Z");
        }

        /// <summary>
        /// The updateNString overloads throw AbstractMethodError for both the index and the label
        /// form.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNString(int columnIndex, string value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(ILjava.lang.String;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNString(string columnLabel, string value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(Ljava.lang.String;Ljava.lang.String;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int columnIndex, global::java.sql.NClob value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.sql.NClob;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string columnLabel, global::java.sql.NClob value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.sql.NClob;)V");
        }

        /// <summary>
        /// Throws AbstractMethodError; getCLOB is the working read path for large character data
        /// here.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.NClob getNClob(int columnIndex)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(I)Ljava.sql.NClob;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.NClob getNClob(string columnLabel)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(Ljava.lang.String;)Ljava.sql.NClob;");
        }

        /// <summary>
        /// Both getSQLXML overloads throw AbstractMethodError.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.SQLXML getSQLXML(int columnIndex)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(I)Ljava.sql.SQLXML;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.sql.SQLXML getSQLXML(string columnLabel)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(Ljava.lang.String;)Ljava.sql.SQLXML;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateSQLXML(int columnIndex, global::java.sql.SQLXML value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(ILjava.sql.SQLXML;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateSQLXML(string columnLabel, global::java.sql.SQLXML value)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(Ljava.lang.String;Ljava.sql.SQLXML;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override string getNString(int columnIndex)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(I)Ljava.lang.String;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override string getNString(string columnLabel)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(Ljava.lang.String;)Ljava.lang.String;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.io.Reader getNCharacterStream(int columnIndex)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(I)Ljava.io.Reader;");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override global::java.io.Reader getNCharacterStream(string columnLabel)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(Ljava.lang.String;)Ljava.io.Reader;");
        }

        /// <summary>
        /// The stream update overloads with a long length, from here through the updateNClob reader
        /// forms, all throw AbstractMethodError.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(int columnIndex, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(string columnLabel, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(int columnIndex, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(int columnIndex, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(int columnIndex, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(string columnLabel, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(string columnLabel, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(string columnLabel, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
        }

        /// <summary>
        /// updateBlob with a stream and length throws AbstractMethodError for both the index and
        /// the label form.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(int columnIndex, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(string columnLabel, global::java.io.InputStream stream, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(int columnIndex, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(string columnLabel, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int columnIndex, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string columnLabel, global::java.io.Reader reader, long length)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;J)V");
        }

        /// <summary>
        /// The update overloads without a length, from here through updateNClob, also throw
        /// AbstractMethodError.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// The updateBlob forms without a length throw AbstractMethodError just like the forms with
        /// one.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(int columnIndex, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(string columnLabel, global::java.io.InputStream stream)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int columnIndex, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string columnLabel, global::java.io.Reader reader)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;)V");
        }

        /// <summary>
        /// Throws AbstractMethodError; getObject(i) and getObject(i, m) above are the overloads
        /// that read data.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override object getObject(int columnIndex, global::java.lang.Class type)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(ILjava.lang.Class;)Ljava.lang.Object;");
        }

        /// <summary>
        /// The label-based form with a target Class also throws AbstractMethodError.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override object getObject(string columnLabel, global::java.lang.Class type)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(Ljava.lang.String;Ljava.lang.Class;)Ljava.lang.Object;");
        }
	}
}
