/*
 * Wraps a result set so a caller can change, add and remove database rows while reading it. Every
 * read and cursor move goes to the wrapped result set, with user column numbers shifted by
 * m_beginColumnIndex so a leading ROWID column stays hidden. The update* calls only store values
 * in a per-row buffer through setRowBufferAt. Nothing reaches the database until updateRow or
 * insertRow turns the marked columns into an UPDATE or INSERT over the statement's original query,
 * or deleteRow issues a DELETE keyed on the current ROWID. After a write, a scrollable result
 * set's row cache is patched so later reads agree with the database.
 */
using global::java.lang;
using global::oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    /// <summary>
    /// An updatable result set over another one (a plain or a scrollable one): reads and moves go
    /// to that result set; update* calls collect new column values, and updateRow, insertRow and
    /// deleteRow write them through the row's ROWID with statements built on the query.
    /// </summary>
    public class UpdatableResultSet : BaseResultSet
    {
        /// <summary>
        /// Connection that every UPDATE, INSERT and DELETE is prepared on, and that
        /// updateCustomDatum and updateORAData convert values with; close sets it to null.
        /// </summary>
        private OracleConnection m_conn;
        /// <summary>
        /// Statement whose getOriginalSql text becomes the inline view inside every write
        /// statement; getStatement also returns it.
        /// </summary>
        private ScrollRsetStatement m_stmt;
        /// <summary>
        /// Result set that every read and move is passed to; close sets it to null, which is how a
        /// second close is recognised.
        /// </summary>
        private OracleResultSet m_rset;
        /// <summary>
        /// Result set type given by the creator and handed back unchanged by getType.
        /// </summary>
        private readonly int m_type;
        /// <summary>
        /// Concurrency value handed back unchanged by getConcurrency; the write methods never
        /// consult it.
        /// </summary>
        private readonly int m_concurrency;
        // 1 when the result set read from shows the ROWID column first (a plain one does).
        private readonly int m_beginColumnIndex;
        /// <summary>
        /// Pending values for the current row or the insert row, with slot k holding user column k
        /// + 1. Null means nothing is pending; the first update* call creates it with one slot per
        /// user column.
        /// </summary>
        private object[] m_rowBuffer;
        /// <summary>
        /// Parallel to m_rowBuffer and marks which slots were set, so a column set to null by
        /// updateNull is told apart from a column never touched.
        /// </summary>
        private bool[] m_isColumnUpdated;
        /// <summary>
        /// True from moveToInsertRow until moveToCurrentRow or next. While it is set, updateRow,
        /// deleteRow and cancelRowUpdates refuse to run, and insertRow runs only while it is set.
        /// </summary>
        private bool m_onInsertRow;
        /// <summary>
        /// These flags are set after a successful write and reported by rowUpdated, rowInserted and
        /// rowDeleted; only next puts them back to false.
        /// </summary>
        private bool m_rowUpdated;
        private bool m_rowInserted;
        private bool m_rowDeleted;

        /// <summary>A stream given to update*Stream, bound with its length when the row is written.</summary>
        private sealed class StreamValue
        {
            /// <summary>
            /// Selects which set*Stream call bind makes for the stored stream.
            /// </summary>
            internal const int ASCII = 0, BINARY = 1, CHARACTER = 2;
            internal readonly int kind;
            internal readonly object stream;
            internal readonly int length;

            /// <summary>
            /// Keeps the stream and its length as given; bind passes both to the prepared statement
            /// unchanged.
            /// </summary>
            internal StreamValue(int kind, object stream, int length)
            {
                this.kind = kind;
                this.stream = stream;
                this.length = length;
            }
        }

        /// <summary>
        /// Takes the connection from the statement at once, so a statement whose getConnection is
        /// not an OracleConnection fails here with a cast error. The runtime type of rs fixes
        /// whether the column offset is 0 or 1.
        /// </summary>
        public UpdatableResultSet(ScrollRsetStatement stmt, OracleResultSet rs, int type, int concurrency)
        {
            m_stmt = stmt;
            m_rset = rs;
            m_conn = (OracleConnection)stmt.getConnection();
            m_type = type;
            m_concurrency = concurrency;
            m_beginColumnIndex = rs is ScrollableResultSet ? 0 : 1;
        }

        /// <summary>
        /// Counts only user columns. For example, with a plain result set of ROWID plus three query
        /// columns the metadata reports 4 and this returns 3.
        /// </summary>
        private int getColumnCount() => m_rset.getMetaData().getColumnCount() - m_beginColumnIndex;

        /// <summary>
        /// Stores one pending value under a 1-based user column number. Numbers outside
        /// 1..getColumnCount raise SQL error 3 before anything is stored. Both arrays are sized on
        /// first use, and a second call for the same column replaces the earlier value, so the last
        /// update* call wins.
        /// </summary>
        private void setRowBufferAt(int i, object value)
        {
            int count = getColumnCount();
            if (i < 1 || i > count) DBError.throwSqlException(3);
            if (m_rowBuffer == null)
            {
                m_rowBuffer = new object[count];
                m_isColumnUpdated = new bool[count];
            }
            m_rowBuffer[i - 1] = value;
            m_isColumnUpdated[i - 1] = true;
        }

        /// <summary>
        /// Drops every pending value by discarding both arrays together, which keeps the two either
        /// both null or both allocated.
        /// </summary>
        private void clearRowBuffer()
        {
            m_rowBuffer = null;
            m_isColumnUpdated = null;
        }

        /// <summary>
        /// Reads the ROWID that the WHERE clause targets: column 1 of a plain result set, where the
        /// ROWID comes first, or index 0 otherwise. It calls m_rset directly, so no offset is added
        /// on top.
        /// </summary>
        private global::oracle.sql.ROWID currentRowid() => m_rset.getROWID(m_beginColumnIndex == 1 ? 1 : 0);

        /// <summary>
        /// updateRow and insertRow call this with k + 1 and the offset is added to it. With offset
        /// 1, slot 0 gives columnName(1), which reads metadata column 2 and so skips the ROWID.
        /// </summary>
        private string columnName(int i) => m_rset.getMetaData().getColumnName(i + m_beginColumnIndex);

        /// <summary>
        /// Chooses the setter by the stored value's type, testing StreamValue first, then Oracle
        /// Datum values, then null, and passing anything else to setObject. Null is bound as SQL
        /// NULL with type code 12, the java.sql.Types value for VARCHAR.
        /// </summary>
        private static void bind(OraclePreparedStatement ps, int index, object value)
        {
            if (value is StreamValue sv)
            {
                // The stored length is passed as it is; only the int-length update*Stream methods
                // ever create a StreamValue.
                if (sv.kind == StreamValue.ASCII) ps.setAsciiStream(index, (global::java.io.InputStream)sv.stream, sv.length);
                else if (sv.kind == StreamValue.BINARY) ps.setBinaryStream(index, (global::java.io.InputStream)sv.stream, sv.length);
                else ps.setCharacterStream(index, (global::java.io.Reader)sv.stream, sv.length);
            }
            else if (value is global::oracle.sql.Datum d)
                ps.setOracleObject(index, d);
            else if (value == null)
                ps.setNull(index, 12);
            else
                ps.setObject(index, value);
        }

        /// <summary>Writes the updated columns of the current row (UPDATE ... WHERE ROWID = ?).</summary>
        public override void updateRow()
        {
            // The insert row has no fetched row to target, so this raises error 84 there;
            // insertRow is the write for that row.
            if (m_onInsertRow) DBError.throwSqlException(84);
            // With nothing pending the call does nothing: no statement runs and rowUpdated keeps
            // its value.
            if (m_rowBuffer == null) return;
            // Builds, for example, UPDATE (SELECT A, B, C FROM T) SET A = ?, C = ? WHERE ROWID = ?
            // when only columns 1 and 3 were updated.
            StringBuffer sql = new StringBuffer().append("UPDATE (").append(m_stmt.getOriginalSql()).append(") SET ");
            // Counts the columns already written, so a comma goes before every column after the
            // first.
            int bound = 0;
            for (int k = 0; k < m_rowBuffer.Length; k++)
            {
                if (!m_isColumnUpdated[k]) continue;
                if (bound++ > 0) sql.append(", ");
                sql.append(columnName(k + 1)).append(" = ?");
            }
            sql.append(" WHERE ROWID = ?");
            // A fresh statement is prepared on every call, and the finally block closes it even
            // when binding or execution throws.
            OraclePreparedStatement ps = (OraclePreparedStatement)m_conn.prepareStatement(sql.toString());
            try
            {
                // Walks the slots in the same order as the SQL loop above, so the nth marked
                // column meets the nth placeholder. The ROWID takes the last index: 3 in the
                // two-column example.
                int index = 0;
                for (int k = 0; k < m_rowBuffer.Length; k++)
                    if (m_isColumnUpdated[k]) bind(ps, ++index, m_rowBuffer[k]);
                ps.setROWID(++index, currentRowid());
                // Any count other than exactly one affected row raises error 85, for example zero
                // when no row has that ROWID. The statement is still closed and the pending values
                // are kept.
                if (ps.executeUpdate() != 1) DBError.throwSqlException(85);
            }
            finally
            {
                ps.close();
            }
            // Once the database accepts the change, a scrollable result set's cached copy of the
            // row gets the new non-stream values, so later get* calls on this row return them. A
            // plain result set is not patched.
            if (m_rset is ScrollableResultSet scrollable)
                for (int k = 0; k < m_rowBuffer.Length; k++)
                    if (m_isColumnUpdated[k] && !(m_rowBuffer[k] is StreamValue)) scrollable.setCurrentRowValueAt(this, k + 1, m_rowBuffer[k]);
            // Reached only after success; an exception above leaves the pending values in place
            // for another updateRow or a cancelRowUpdates.
            m_rowUpdated = true;
            clearRowBuffer();
        }

        /// <summary>Inserts the row built on the insert row (INSERT INTO (query) (columns) VALUES (...)).</summary>
        public override void insertRow()
        {
            // Requires moveToInsertRow first, raising error 83 otherwise, and at least one column
            // set, raising error 86 otherwise.
            if (!m_onInsertRow) DBError.throwSqlException(83);
            if (m_rowBuffer == null) DBError.throwSqlException(86);
            // Builds the column list and a matching list of placeholders side by side; the first
            // column is recognised by the column list still being empty.
            StringBuffer columns = new StringBuffer();
            StringBuffer values = new StringBuffer();
            for (int k = 0; k < m_rowBuffer.Length; k++)
            {
                if (!m_isColumnUpdated[k]) continue;
                if (columns.length() > 0)
                {
                    columns.append(", ");
                    values.append(", ");
                }
                columns.append(columnName(k + 1));
                values.append("?");
            }
            // Uses the same inline-view form as updateRow, for example INSERT INTO (SELECT A, B, C
            // FROM T) (A, C) VALUES (?, ?). Columns never set are left out of the statement.
            OraclePreparedStatement ps = (OraclePreparedStatement)m_conn.prepareStatement(new StringBuffer().append("INSERT INTO (").append(m_stmt.getOriginalSql()).append(") (").append(columns.toString()).append(") VALUES (").append(values.toString()).append(")").toString());
            try
            {
                // Binds in the same slot order the lists were built in, so indexes 1..n match the
                // placeholders.
                int index = 0;
                for (int k = 0; k < m_rowBuffer.Length; k++)
                    if (m_isColumnUpdated[k]) bind(ps, ++index, m_rowBuffer[k]);
                // Unlike updateRow and deleteRow, this does not check the affected-row count.
                ps.executeUpdate();
            }
            finally
            {
                ps.close();
            }
            // The cursor stays on the insert row, so later update* calls start a new row to
            // insert. No cache is given the inserted row here.
            m_rowInserted = true;
            clearRowBuffer();
        }

        /// <summary>Deletes the current row (DELETE FROM (query) WHERE ROWID = ?).</summary>
        public override void deleteRow()
        {
            // Deleting needs a fetched row's ROWID, so on the insert row this raises error 84.
            if (m_onInsertRow) DBError.throwSqlException(84);
            // Deletes through the same inline view, matching only the current row's ROWID;
            // anything but exactly one affected row raises error 85.
            OraclePreparedStatement ps = (OraclePreparedStatement)m_conn.prepareStatement("DELETE FROM (" + m_stmt.getOriginalSql() + ") WHERE ROWID = ?");
            try
            {
                ps.setROWID(1, currentRowid());
                if (ps.executeUpdate() != 1) DBError.throwSqlException(85);
            }
            finally
            {
                ps.close();
            }
            // A scrollable result set drops the row at its current position from its cache.
            // Pending values are not cleared by a delete, and m_rowDeleted stays true until next.
            if (m_rset is ScrollableResultSet scrollable)
                scrollable.removeRowInCache(scrollable.getRow());
            m_rowDeleted = true;
        }

        /// <summary>
        /// Discards any values gathered for the current row before switching, so they can't end up
        /// in the inserted row.
        /// </summary>
        public override void moveToInsertRow()
        {
            clearRowBuffer();
            m_onInsertRow = true;
        }

        /// <summary>
        /// Leaving the insert row also discards an unfinished insert. moveToInsertRow never moved
        /// m_rset, so no repositioning is needed.
        /// </summary>
        public override void moveToCurrentRow()
        {
            clearRowBuffer();
            m_onInsertRow = false;
        }

        /// <summary>
        /// Forgets pending updates without touching the database. On the insert row this raises
        /// error 84; moveToCurrentRow discards values there instead.
        /// </summary>
        public override void cancelRowUpdates()
        {
            if (m_onInsertRow) DBError.throwSqlException(84);
            clearRowBuffer();
        }

        /// <summary>
        /// These three report whether a write succeeded since the last next, whatever row the
        /// cursor was on.
        /// </summary>
        public override bool rowUpdated() => m_rowUpdated;

        public override bool rowInserted() => m_rowInserted;

        public override bool rowDeleted() => m_rowDeleted;

        public override int getConcurrency() => m_concurrency;

        public override int getType() => m_type;

        /// <summary>Moving on drops the values collected for the row left.</summary>
        public override bool next()
        {
            // Clearing before the move means values from an update* call without a following
            // updateRow are lost once the cursor advances. Only next does this; absolute, previous
            // and the other moves below pass straight through and keep pending values and flags.
            clearRowBuffer();
            m_onInsertRow = false;
            m_rowUpdated = m_rowInserted = m_rowDeleted = false;
            return m_rset.next();
        }

        public override void close()
        {
            // A second close finds m_rset null and returns, so close can be called repeatedly.
            if (m_rset == null) return;
            // Only the wrapped result set is closed; the statement and connection references are
            // just dropped.
            m_rset.close();
            m_rset = null;
            m_stmt = null;
            m_conn = null;
            clearRowBuffer();
        }

        /// <summary>
        /// The last get* call always went to m_rset, so its null state is asked there.
        /// </summary>
        public override bool wasNull() => m_rset.wasNull();

        /// <summary>
        /// Takes the wrapped result set's number for the name and subtracts the offset, so the
        /// result fits the int-based get* and update* methods here.
        /// </summary>
        public override int findColumn(string str) => m_rset.findColumn(str) - m_beginColumnIndex;

        /// <summary>
        /// Returns the statement given to the constructor, cast to java.sql.Statement.
        /// </summary>
        public override global::java.sql.Statement getStatement() => (global::java.sql.Statement)m_stmt;

        /// <summary>
        /// Refreshing is left to the wrapped result set; pending values in the buffer are kept.
        /// </summary>
        public override void refreshRow() => m_rset.refreshRow();

        // ---- reads and moves go to the result set read from ----

        public override oracle.sql.ARRAY getARRAY(int columnIndex) => m_rset.getARRAY(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Every int-based getter adds m_beginColumnIndex. On a plain result set getInt(1)
        /// therefore reads column 2, and user numbers can't reach the ROWID column.
        /// </summary>
        public override oracle.sql.BFILE getBFILE(int columnIndex) => m_rset.getBFILE(columnIndex + m_beginColumnIndex);
        public override oracle.sql.BLOB getBLOB(int columnIndex) => m_rset.getBLOB(columnIndex + m_beginColumnIndex);
        public override global::java.math.BigDecimal getBigDecimal(int columnIndex, int scale) => m_rset.getBigDecimal(columnIndex + m_beginColumnIndex, scale);
        public override oracle.sql.CLOB getCLOB(int columnIndex) => m_rset.getCLOB(columnIndex + m_beginColumnIndex);
        public override oracle.sql.DATE getDATE(int columnIndex) => m_rset.getDATE(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Fetch settings concern rows, not columns, so they pass through unshifted.
        /// </summary>
        public override int getFetchDirection() => m_rset.getFetchDirection();
        public override int getFetchSize() => m_rset.getFetchSize();
        public override long getLong(int columnIndex) => m_rset.getLong(columnIndex + m_beginColumnIndex);
        public override object getObject(int columnIndex, global::java.util.Map typemap) => m_rset.getObject(columnIndex + m_beginColumnIndex, typemap);
        public override oracle.sql.Datum getOracleObject(int columnIndex) => m_rset.getOracleObject(columnIndex + m_beginColumnIndex);
        public override oracle.sql.REF getREF(int columnIndex) => m_rset.getREF(columnIndex + m_beginColumnIndex);
        public override bool isAfterLast() => m_rset.isAfterLast();
        /// <summary>
        /// Row numbers pass through unchanged, so row 1 here is row 1 of the wrapped result set.
        /// </summary>
        public override bool absolute(int row) => m_rset.absolute(row);
        public override void afterLast() => m_rset.afterLast();
        public override void beforeFirst() => m_rset.beforeFirst();
        public override bool first() => m_rset.first();
        public override global::java.sql.Array getArray(int columnIndex) => m_rset.getArray(columnIndex + m_beginColumnIndex);
        public override global::java.io.InputStream getAsciiStream(int columnIndex) => m_rset.getAsciiStream(columnIndex + m_beginColumnIndex);
        public override oracle.sql.BFILE getBfile(int columnIndex) => m_rset.getBfile(columnIndex + m_beginColumnIndex);
        public override global::java.math.BigDecimal getBigDecimal(int columnIndex) => m_rset.getBigDecimal(columnIndex + m_beginColumnIndex);
        public override global::java.io.InputStream getBinaryStream(int columnIndex) => m_rset.getBinaryStream(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Blob getBlob(int columnIndex) => m_rset.getBlob(columnIndex + m_beginColumnIndex);
        public override bool getBoolean(int columnIndex) => m_rset.getBoolean(columnIndex + m_beginColumnIndex);
        public override byte getByte(int columnIndex) => m_rset.getByte(columnIndex + m_beginColumnIndex);
        public override byte[] getBytes(int columnIndex) => m_rset.getBytes(columnIndex + m_beginColumnIndex);
        public override oracle.sql.CHAR getCHAR(int columnIndex) => m_rset.getCHAR(columnIndex + m_beginColumnIndex);
        public override global::java.io.Reader getCharacterStream(int columnIndex) => m_rset.getCharacterStream(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Clob getClob(int columnIndex) => m_rset.getClob(columnIndex + m_beginColumnIndex);
        public override global::java.sql.ResultSet getCursor(int columnIndex) => m_rset.getCursor(columnIndex + m_beginColumnIndex);
        public override oracle.sql.CustomDatum getCustomDatum(int columnIndex, oracle.sql.CustomDatumFactory factory) => m_rset.getCustomDatum(columnIndex + m_beginColumnIndex, factory);
        public override global::java.sql.Date getDate(int columnIndex) => m_rset.getDate(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Date getDate(int columnIndex, global::java.util.Calendar cal) => m_rset.getDate(columnIndex + m_beginColumnIndex, cal);
        public override double getDouble(int columnIndex) => m_rset.getDouble(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Answered by the wrapped result set without the offset that the getters apply.
        /// </summary>
        public override int getFirstUserColumnIndex() => m_rset.getFirstUserColumnIndex();
        public override float getFloat(int columnIndex) => m_rset.getFloat(columnIndex + m_beginColumnIndex);
        public override int getInt(int columnIndex) => m_rset.getInt(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Metadata comes straight from the wrapped result set, with its own column numbering.
        /// </summary>
        public override global::java.sql.ResultSetMetaData getMetaData() => m_rset.getMetaData();
        public override oracle.sql.NUMBER getNUMBER(int columnIndex) => m_rset.getNUMBER(columnIndex + m_beginColumnIndex);
        public override oracle.sql.OPAQUE getOPAQUE(int columnIndex) => m_rset.getOPAQUE(columnIndex + m_beginColumnIndex);
        public override oracle.sql.ORAData getORAData(int columnIndex, oracle.sql.ORADataFactory factory) => m_rset.getORAData(columnIndex + m_beginColumnIndex, factory);
        public override object getObject(int columnIndex) => m_rset.getObject(columnIndex + m_beginColumnIndex);
        public override oracle.sql.RAW getRAW(int columnIndex) => m_rset.getRAW(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Shifted like the other getters; updateRow and deleteRow find the row through
        /// currentRowid instead.
        /// </summary>
        public override oracle.sql.ROWID getROWID(int columnIndex) => m_rset.getROWID(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Ref getRef(int columnIndex) => m_rset.getRef(columnIndex + m_beginColumnIndex);
        /// <summary>
        /// Reports the wrapped result set's row number, which deleteRow also uses to choose the
        /// cache entry to remove.
        /// </summary>
        public override int getRow() => m_rset.getRow();
        public override oracle.sql.STRUCT getSTRUCT(int columnIndex) => m_rset.getSTRUCT(columnIndex + m_beginColumnIndex);
        public override short getShort(int columnIndex) => m_rset.getShort(columnIndex + m_beginColumnIndex);
        public override string getString(int columnIndex) => m_rset.getString(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Time getTime(int columnIndex) => m_rset.getTime(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Time getTime(int columnIndex, global::java.util.Calendar cal) => m_rset.getTime(columnIndex + m_beginColumnIndex, cal);
        public override global::java.sql.Timestamp getTimestamp(int columnIndex) => m_rset.getTimestamp(columnIndex + m_beginColumnIndex);
        public override global::java.sql.Timestamp getTimestamp(int columnIndex, global::java.util.Calendar cal) => m_rset.getTimestamp(columnIndex + m_beginColumnIndex, cal);
        public override global::java.io.InputStream getUnicodeStream(int columnIndex) => m_rset.getUnicodeStream(columnIndex + m_beginColumnIndex);
        public override bool isBeforeFirst() => m_rset.isBeforeFirst();
        public override bool isFirst() => m_rset.isFirst();
        public override bool isLast() => m_rset.isLast();
        public override bool last() => m_rset.last();
        public override bool previous() => m_rset.previous();
        public override bool relative(int rows) => m_rset.relative(rows);
        public override void setFetchDirection(int fDirection) => m_rset.setFetchDirection(fDirection);
        public override void setFetchSize(int fsize) => m_rset.setFetchSize(fsize);
        public override global::java.sql.RowId getRowId(int arg_0) => m_rset.getRowId(arg_0 + m_beginColumnIndex);
        /// <summary>
        /// The overloads that take a column name pass the name on unchanged, since a name needs no
        /// offset.
        /// </summary>
        public override global::java.sql.RowId getRowId(string arg_0) => m_rset.getRowId(arg_0);
        public override global::java.sql.NClob getNClob(int arg_0) => m_rset.getNClob(arg_0 + m_beginColumnIndex);
        public override global::java.sql.NClob getNClob(string arg_0) => m_rset.getNClob(arg_0);
        public override global::java.sql.SQLXML getSQLXML(int arg_0) => m_rset.getSQLXML(arg_0 + m_beginColumnIndex);
        public override global::java.sql.SQLXML getSQLXML(string arg_0) => m_rset.getSQLXML(arg_0);
        public override string getNString(int arg_0) => m_rset.getNString(arg_0 + m_beginColumnIndex);
        public override string getNString(string arg_0) => m_rset.getNString(arg_0);
        public override global::java.io.Reader getNCharacterStream(int arg_0) => m_rset.getNCharacterStream(arg_0 + m_beginColumnIndex);
        public override global::java.io.Reader getNCharacterStream(string arg_0) => m_rset.getNCharacterStream(arg_0);
        public override global::System.Object getObject(int arg_0, global::java.lang.Class arg_1) => m_rset.getObject(arg_0 + m_beginColumnIndex, arg_1);
        public override global::System.Object getObject(string arg_0, global::java.lang.Class arg_1) => m_rset.getObject(arg_0, arg_1);

        // ---- new column values ----

        public override void updateARRAY(int i, global::oracle.sql.ARRAY array)
        {
            // Each update* method only records a value through setRowBufferAt. Nothing is sent
            // until updateRow or insertRow, but a bad column number fails at once.
            setRowBufferAt(i, array);
        }

        public override void updateArray(int i, global::java.sql.Array a)
        {
            setRowBufferAt(i, a);
        }

        public override void updateAsciiStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // Kept as a StreamValue with its length, so bind picks setAsciiStream when the row is
            // written.
            setRowBufferAt(i1, new StreamValue(StreamValue.ASCII, @is, i2));
        }

        public override void updateBFILE(int i, global::oracle.sql.BFILE bfile)
        {
            setRowBufferAt(i, bfile);
        }

        public override void updateBLOB(int i, global::oracle.sql.BLOB blob)
        {
            setRowBufferAt(i, blob);
        }

        public override void updateBfile(int i, global::oracle.sql.BFILE bfile)
        {
            setRowBufferAt(i, bfile);
        }

        public override void updateBigDecimal(int i, global::java.math.BigDecimal bd)
        {
            // Numeric values are wrapped in oracle.sql.NUMBER when the call is made, so the buffer
            // holds a NUMBER rather than the caller's type.
            setRowBufferAt(i, new global::oracle.sql.NUMBER(bd));
        }

        public override void updateBinaryStream(int i1, global::java.io.InputStream @is, int i2)
        {
            setRowBufferAt(i1, new StreamValue(StreamValue.BINARY, @is, i2));
        }

        public override void updateBlob(int i, global::java.sql.Blob b)
        {
            setRowBufferAt(i, b);
        }

        public override void updateBoolean(int i, bool b)
        {
            // Stores true as NUMBER 1 and false as NUMBER 0.
            setRowBufferAt(i, new global::oracle.sql.NUMBER(b ? 1 : 0));
        }

        public override void updateByte(int i, byte b)
        {
            setRowBufferAt(i, new global::oracle.sql.NUMBER(b));
        }

        public override void updateBytes(int i, byte[] barr)
        {
            // The byte array is stored as given and later reaches setObject in bind.
            setRowBufferAt(i, barr);
        }

        public override void updateCHAR(int i, global::oracle.sql.CHAR @char)
        {
            setRowBufferAt(i, @char);
        }

        public override void updateCLOB(int i, global::oracle.sql.CLOB clob)
        {
            setRowBufferAt(i, clob);
        }

        public override void updateCharacterStream(int i1, global::java.io.Reader r, int i2)
        {
            setRowBufferAt(i1, new StreamValue(StreamValue.CHARACTER, r, i2));
        }

        public override void updateClob(int i, global::java.sql.Clob c)
        {
            setRowBufferAt(i, c);
        }

        public override void updateCustomDatum(int i, global::oracle.sql.CustomDatum cd)
        {
            // Converted with toDatum on the connection when the call is made, so conversion errors
            // appear here rather than in updateRow.
            setRowBufferAt(i, cd.toDatum(m_conn));
        }

        public override void updateDATE(int i, global::oracle.sql.DATE date)
        {
            setRowBufferAt(i, date);
        }

        public override void updateDate(int i, global::java.sql.Date d)
        {
            setRowBufferAt(i, d);
        }

        public override void updateDouble(int i, double d)
        {
            setRowBufferAt(i, new global::oracle.sql.NUMBER(d));
        }

        public override void updateFloat(int i, float f)
        {
            setRowBufferAt(i, new global::oracle.sql.NUMBER(f));
        }

        public override void updateInt(int i1, int i2)
        {
            setRowBufferAt(i1, new global::oracle.sql.NUMBER(i2));
        }

        public override void updateLong(int i, long l)
        {
            setRowBufferAt(i, new global::oracle.sql.NUMBER(l));
        }

        public override void updateNUMBER(int i, global::oracle.sql.NUMBER number)
        {
            setRowBufferAt(i, number);
        }

        public override void updateNull(int i)
        {
            // Stores null but still marks the column, so the write sends SQL NULL for it instead
            // of leaving it out.
            setRowBufferAt(i, null);
        }

        public override void updateOPAQUE(int i, global::oracle.sql.OPAQUE opaque)
        {
            setRowBufferAt(i, opaque);
        }

        public override void updateORAData(int i, global::oracle.sql.ORAData orad)
        {
            // Converted with toDatum on the connection when the call is made, as updateCustomDatum
            // does.
            setRowBufferAt(i, orad.toDatum(m_conn));
        }

        public override void updateObject(int i, object obj)
        {
            // Stored as given; bind later sends Datum values with setOracleObject and everything
            // else with setObject.
            setRowBufferAt(i, obj);
        }

        public override void updateObject(int i1, object obj, int i2)
        {
            setRowBufferAt(i1, obj);
        }

        public override void updateOracleObject(int i, global::oracle.sql.Datum d)
        {
            setRowBufferAt(i, d);
        }

        public override void updateRAW(int i, global::oracle.sql.RAW raw)
        {
            setRowBufferAt(i, raw);
        }

        public override void updateREF(int i, global::oracle.sql.REF @ref)
        {
            setRowBufferAt(i, @ref);
        }

        public override void updateROWID(int i, global::oracle.sql.ROWID rowid)
        {
            // Stores a ROWID like any other column value; updateRow and deleteRow still find the
            // row through currentRowid, not through this value.
            setRowBufferAt(i, rowid);
        }

        public override void updateRef(int i, global::java.sql.Ref r)
        {
            setRowBufferAt(i, r);
        }

        public override void updateSTRUCT(int i, global::oracle.sql.STRUCT @struct)
        {
            setRowBufferAt(i, @struct);
        }

        public override void updateShort(int i, short s)
        {
            setRowBufferAt(i, new global::oracle.sql.NUMBER(s));
        }

        public override void updateString(int i, string str)
        {
            // Strings reach the database through setObject in bind.
            setRowBufferAt(i, str);
        }

        public override void updateTime(int i, global::java.sql.Time t)
        {
            setRowBufferAt(i, t);
        }

        public override void updateTimestamp(int i, global::java.sql.Timestamp t)
        {
            setRowBufferAt(i, t);
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateRowId(int arg_0, global::java.sql.RowId arg_1)
        {
            // This overload, and the long-length, no-length and name-based update methods below,
            // throw AbstractMethodError instead of recording a value; only the int-length stream
            // methods above buffer a stream.
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateRowId");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateRowId(string arg_0, global::java.sql.RowId arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateRowId");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNString(int arg_0, string arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNString");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNString(string arg_0, string arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNString");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int arg_0, global::java.sql.NClob arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string arg_0, global::java.sql.NClob arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateSQLXML(int arg_0, global::java.sql.SQLXML arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateSQLXML");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateSQLXML(string arg_0, global::java.sql.SQLXML arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateSQLXML");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(int arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(string arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(int arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateAsciiStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(int arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBinaryStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(int arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(string arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateAsciiStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(string arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBinaryStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(string arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(int arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBlob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(string arg_0, global::java.io.InputStream arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBlob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(int arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(string arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string arg_0, global::java.io.Reader arg_1, long arg_2)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(int arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNCharacterStream(string arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(int arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateAsciiStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(int arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBinaryStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(int arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateAsciiStream(string arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateAsciiStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBinaryStream(string arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBinaryStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateCharacterStream(string arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateCharacterStream");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(int arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBlob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateBlob(string arg_0, global::java.io.InputStream arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateBlob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(int arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateClob(string arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(int arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override void updateNClob(string arg_0, global::java.io.Reader arg_1)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.updateNClob");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override object unwrap(global::java.lang.Class arg_0)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.unwrap");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override bool isWrapperFor(global::java.lang.Class arg_0)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.isWrapperFor");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override int getHoldability()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.getHoldability");
        }

        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public override bool isClosed()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.UpdatableResultSet.isClosed");
        }
    }
}
