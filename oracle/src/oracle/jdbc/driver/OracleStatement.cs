/*
 * Base statement that runs SQL on its connection's DBAccess and keeps the fetch state that result
 * sets walk. executeUpdate sets the SQL and its kind and resets the fetch state through
 * prepare_for_new_result. doExecuteWithTimeout then parses if needed, binds, executes and does the
 * first fetch, so valid_rows and got_last_batch describe the buffered rows. The get*Value family
 * reads one item of the current row, from the defines for query columns or row 0 of binds_out for
 * out parameters, as an Oracle Datum that the typed getters convert. Public calls lock the
 * connection before the statement, the same order everywhere.
 */
using global::java.lang;
using global::java.sql;
using global::java.util;
using global::oracle.jdbc.dbaccess;
using global::oracle.jdbc.oracore;
using global::oracle.sql;

namespace oracle.jdbc.driver
{
    /// <summary>
    /// Base of the driver's statements: the SQL, its binds and defines, and the fetch state that
    /// the result sets read row by row (current_row within the valid_rows of the last fetch).
    /// </summary>
    public class OracleStatement : Object, global::oracle.jdbc.@internal.OracleStatement, global::oracle.jdbc.OracleStatement, Statement, Wrapper, AutoCloseable, ScrollRsetStatement
    {
        // cacheState values: not cacheable, active, parked in a cache, closed.
        protected internal const int NON_CACHED = 0;
        /// <summary>
        /// Set when the statement is in use.
        /// </summary>
        protected internal const int ACTIVE = 1;
        /// <summary>
        /// Set when the statement is parked in the statement cache.
        /// </summary>
        protected internal const int CACHED = 2;
        /// <summary>
        /// Set by close.
        /// </summary>
        protected internal const int CLOSED = 3;

        internal OracleConnection connection;
        /// <summary>
        /// Server-side handle created by the constructor and released by close.
        /// </summary>
        internal DBStatement dbstmt;
        internal DBDataSet binds_in;
        internal DBDataSet binds_out;
        /// <summary>
        /// Column buffers of the query; null until the server supplies them or the user defines a
        /// column.
        /// </summary>
        internal DBDataSet defines;
        internal OracleResultSetImpl current_result_set;
        internal ResultSet m_scrollRset;
        internal OracleResultSetCache m_rsetCache;
        internal SQLWarning m_warning;
        internal string sql_query;
        internal string m_originalSql;
        /// <summary>
        /// Null until set; getRevisedSql then falls back to sql_query.
        /// </summary>
        internal string m_revisedSql;
        // 0 query, 1 DML/DDL, 2 PL/SQL block, 3 CALL.
        internal int sql_kind;
        internal bool sql_string_changed;
        /// <summary>
        /// True whenever the SQL text or its defines change; a successful execute clears it so
        /// reruns skip the parse.
        /// </summary>
        internal bool need_to_parse = true;
        /// <summary>
        /// When set, defines survive a change of SQL text and initializeMetaData.
        /// </summary>
        internal bool columns_defined_by_user;
        internal bool clear_params;
        internal bool closed;
        internal bool fixedString;
        internal bool serverCursor;
        internal bool m_autoRefetch = true;
        internal bool got_last_batch;
        internal bool noMoreUpdateCounts;
        internal bool m_needToAddIdentifier;
        internal bool last_null;
        internal bool poolable;
        internal bool closeOnCompletionFlag;
        // True while a null is being bound, for the bind type check.
        internal bool columnSetNull;
        internal int statementType;
        internal int cacheState = NON_CACHED;
        internal int m_creationState;
        internal int batch;
        /// <summary>
        /// Row of the binds being checked or read; out values are always read from row 0.
        /// </summary>
        internal int m_currentRank;
        internal int row_prefetch;
        internal int default_row_prefetch;
        /// <summary>
        /// Marks a new prefetch size that has not yet been pushed to the defines.
        /// </summary>
        internal bool row_prefetch_changed;
        internal int valid_rows;
        /// <summary>
        /// Index of the current row in the fetched buffer; -1 means before the first row.
        /// </summary>
        internal int current_row;
        internal int total_rows_visited;
        internal int max_rows;
        internal int max_field_size;
        internal int query_timeout;
        /// <summary>
        /// -1 means no count yet; after a DML run it holds the rows changed.
        /// </summary>
        internal int update_count = -1;
        internal int m_userRsetType;
        /// <summary>
        /// Starts equal to the requested type code.
        /// </summary>
        internal int m_realRsetType;
        internal Vector m_batchItems;
        internal OracleInputStream streams;

        internal OracleStatement(OracleConnection oc, int batch, int prefetch, int rsetType, int rsetConcur)
        {
            connection = oc;
            // The server handle is created before the other settings are copied from the
            // connection.
            dbstmt = oc.db_access.createDBStatement();
            fixedString = oc.getDefaultFixedString();
            m_autoRefetch = oc.getDefaultAutoRefetch();
            m_userRsetType = ResultSetUtil.getRsetTypeCode(rsetType, rsetConcur);
            m_realRsetType = m_userRsetType;
            // A new statement never starts on a server cursor.
            initializeState(batch, prefetch, m_autoRefetch, false);
        }

        internal virtual void initializeState(int batch, int prefetch, bool autoRefetch, bool serverCursor)
        {
            this.batch = batch;
            row_prefetch = prefetch;
            default_row_prefetch = prefetch;
            m_autoRefetch = autoRefetch;
            this.serverCursor = serverCursor;
            // Zero means no limit for rows, field size and timeout.
            max_rows = 0;
            max_field_size = 0;
            query_timeout = 0;
            m_warning = null;
        }

        internal virtual void initializeMetaData()
        {
            // Dropping the defines makes the next execute take the column layout from the server.
            if (!columns_defined_by_user)
                defines = null;
            need_to_parse = true;
        }

        /// <summary>Makes the user defines one column wider or narrower when a ROWID column is prepended or removed.</summary>
        internal virtual void adjustUserDefines(int delta)
        {
            if (defines == null) return;
            // A positive delta prepends the ROWID column; zero or less removes it.
            if (delta > 0) defines.prependRowidColumn();
            else defines.removeRowidColumn();
        }

        /// <summary>Every parameter of the current row must be bound, as IN or OUT.</summary>
        internal virtual void checkBindsInAndOut()
        {
            if (binds_in == null) return;
            int missing = binds_in.checkBindsInAndOut(binds_out, m_currentRank);
            // The index returned is 0-based and the error text is 1-based, so a missing index 2 is
            // reported as parameter 3.
            if (missing != -1)
                DBError.throwSqlException(41, Integer.toString(missing + 1));
        }

        internal virtual bool isRegularResultSet() => m_realRsetType == 1;

        internal virtual void ensureOpen()
        {
            if (closed) DBError.throwSqlException(9);
        }

        /// <summary>Reads the statement's kind from its first keyword: query, DML, PL/SQL block or CALL.</summary>
        internal virtual void parseSqlKind()
        {
            // Trims and upper-cases the text and strips any leading parentheses: "  (select 1 from
            // dual)" becomes "SELECT 1 FROM DUAL)" and is a query (0). Text starting with anything
            // other than the four keywords, such as UPDATE or MERGE, counts as DML (1).
            string sql = String.instancehelper_toUpperCase(String.instancehelper_trim(sql_query));
            while (String.instancehelper_startsWith(sql, "("))
                sql = String.instancehelper_trim(String.instancehelper_substring(sql, 1));
            if (String.instancehelper_startsWith(sql, "SELECT") || String.instancehelper_startsWith(sql, "WITH"))
                sql_kind = 0;
            else if (String.instancehelper_startsWith(sql, "BEGIN") || String.instancehelper_startsWith(sql, "DECLARE"))
                sql_kind = 2;
            else if (String.instancehelper_startsWith(sql, "CALL"))
                sql_kind = 3;
            else
                sql_kind = 1;
        }

        internal virtual int getSqlKind() => sql_kind;

        /// <summary>Closes the result set of the last execute and resets the fetch state.</summary>
        internal virtual void prepare_for_new_result(bool clearWarnings)
        {
            // The previous result set is closed internally before the fetch counters are reset.
            if (current_result_set != null && !current_result_set.closed)
                current_result_set.internal_close();
            current_result_set = null;
            if (clearWarnings) m_warning = null;
            valid_rows = 0;
            // Before the first row, with nothing fetched and no update count.
            current_row = -1;
            total_rows_visited = 0;
            got_last_batch = false;
            update_count = -1;
        }

        internal virtual void end_of_result_set()
        {
            prepare_for_new_result(false);
        }

        internal virtual void scrollStmt_cleanup(bool flags)
        {
            m_scrollRset = null;
            m_rsetCache = null;
        }

        /// <summary>Runs the statement on the server: parse when needed, bind, execute and the first fetch of a query.</summary>
        internal virtual void doExecuteWithTimeout()
        {
            OracleCancelThread cancelThread = null;
            // A cancel thread runs only for a positive timeout and is stopped in finally however
            // the call ends.
            if (query_timeout > 0)
            {
                cancelThread = new OracleCancelThread(this, query_timeout);
                cancelThread.start();
            }
            try
            {
                // needLine is paired with releaseLine in finally, so the counter is given back
                // even when the call throws.
                connection.needLine();
                int rows = connection.db_access.executeFetch(dbstmt, (byte)sql_kind, sql_query, binds_in, binds_out, defines, need_to_parse, row_prefetch);
                // The prepared statements read the rows changed from valid_rows too.
                valid_rows = rows;
                if (sql_kind == 0)
                {
                    // Defines the user did not set come from the server's description after the
                    // first execute.
                    if (defines == null) defines = connection.db_access.getDefines(dbstmt);
                    // With a prefetch of 10, a first fetch of 4 rows means no more rows remain on
                    // the server.
                    got_last_batch = valid_rows < row_prefetch;
                    current_row = -1;
                }
                else
                    update_count = rows;
                // Cleared only on success; a failed execute parses again on the next run.
                need_to_parse = false;
            }
            catch (global::java.io.IOException e)
            {
                // I/O failures surface to callers as SQLExceptions.
                DBError.throwSqlException(e);
            }
            finally
            {
                cancelThread?.stopMe();
                connection.releaseLine();
            }
        }

        internal virtual void check_row_prefetch_changed()
        {
            if (row_prefetch_changed)
            {
                row_prefetch_changed = false;
                // The change is applied once and then cleared, even when there are no defines to
                // resize yet.
                if (defines != null) defines.setBatchSize(row_prefetch);
            }
        }

        internal virtual void fetchedFirstColumns()
        {
        }

        internal virtual void fetchNextColumns()
        {
        }

        /// <summary>Fewer rows than asked for means the server sent its last batch.</summary>
        internal virtual void checkValidRowsStatus()
        {
            if (valid_rows < row_prefetch) got_last_batch = true;
        }

        internal virtual int getPrefetchInternal(bool statementLevel) => row_prefetch;

        internal virtual void setPrefetchInternal(int i, bool statementLevel, bool setDefault)
        {
            // A negative size raises error 68. Zero selects the connection's default prefetch,
            // which is 10 unless the property changed it.
            if (i < 0) DBError.throwSqlException(68, "setFetchSize");
            if (i == 0) i = connection.getDefaultRowPrefetch();
            if (setDefault) default_row_prefetch = i;
            // The buffers are resized later by check_row_prefetch_changed, and only when the size
            // actually changed.
            if (i != row_prefetch)
            {
                row_prefetch = i;
                row_prefetch_changed = true;
            }
        }

        /// <summary>The 1-based index of the named column of the query.</summary>
        internal virtual int get_column_index(string name)
        {
            DBColumn[] columns = getDBDescription();
            // Names are compared ignoring case and the first match wins. A name that matches
            // nothing raises error 6.
            for (int i = 0; i < columns.Length; i++)
                if (String.instancehelper_equalsIgnoreCase(columns[i].getColumnName(), name))
                    return i + 1;
            DBError.throwSqlException(6, "get_column_index");
            return -1;
        }

        /// <summary>
        /// The column index here is 0-based.
        /// </summary>
        internal virtual int getDBTypeForm(int column) => defines.getFormOfUse(column);

        internal virtual bool isColumnSetNull(int column) => defines.isNull(column, current_row);

        internal virtual bool wasNullValue() => last_null;

        /// <summary>The external type code a java.sql.Types code (or an Oracle one) is bound as.</summary>
        internal virtual int get_internal_type(int sqlType) => SQLUtil.get_internal_type(sqlType);

        // ---- column values of the current row ----

        /// <summary>
        /// Checks the index of a value about to be read: a query column (fromDefines) or an out
        /// parameter; out values are read from the first row of the out binds.
        /// </summary>
        internal virtual void prepare_for_new_get(bool fromDefines, int i)
        {
            DBDataSet set = fromDefines ? defines : binds_out;
            // The index is 1-based and must lie within the data set's argument count; a missing
            // data set or an index out of range raises error 3.
            if (set == null || i < 1 || i > set.getNoOfArgs())
                DBError.throwSqlException(3);
            if (!fromDefines) m_currentRank = 0;
        }

        /// <summary>
        /// The Oracle value of a query column of the current row (fromDefines) or of an out
        /// parameter, built from the item's bytes by its type.
        /// </summary>
        internal virtual Datum getOracleObjectValue(bool fromDefines, int i)
        {
            prepare_for_new_get(fromDefines, i);
            int col = i - 1;
            DBDataSet set = fromDefines ? defines : binds_out;
            int row = fromDefines ? current_row : m_currentRank;
            // Recorded for wasNullValue; a null item returns null without reading any bytes.
            last_null = set.isNull(col, row);
            if (last_null) return null;
            byte[] bytes = set.getBytesItem(col, row);
            OracleType otype = set.getOtype(col);
            // Only named types (objects, collections and the like) pass their full type name to
            // makeNDatum.
            string typeName = otype is OracleNamedType named ? named.getFullName() : null;
            return SQLUtil.makeNDatum(connection, bytes, set.getType(col), typeName, set.getFormOfUse(col), bytes.Length);
        }

        internal virtual string getStringValue(bool b, int i) => getOracleObjectValue(b, i)?.stringValue();
        /// <summary>
        /// The primitive getters turn a SQL NULL into false or 0; wasNullValue tells the two apart.
        /// </summary>
        internal virtual bool getBooleanValue(bool b, int i) => getOracleObjectValue(b, i)?.booleanValue() ?? false;
        internal virtual int getByteValue(bool b, int i) => getOracleObjectValue(b, i)?.byteValue() ?? 0;
        internal virtual short getShortValue(bool b, int i)
        {
            long value = getLongValue(b, i);
            // Read as a long first, so a value such as 40000 is caught before the narrowing cast
            // and reported through check_error with 26.
            if (value > 32767L || value < -32768L)
                DBError.check_error(26, "getShort");
            return (short)value;
        }
        internal virtual int getIntValue(bool b, int i) => getOracleObjectValue(b, i)?.intValue() ?? 0;
        internal virtual long getLongValue(bool b, int i) => getOracleObjectValue(b, i)?.longValue() ?? 0L;
        internal virtual float getFloatValue(bool b, int i) => getOracleObjectValue(b, i)?.floatValue() ?? 0f;
        internal virtual double getDoubleValue(bool b, int i) => getOracleObjectValue(b, i)?.doubleValue() ?? 0d;

        internal virtual global::java.math.BigDecimal getBigDecimalValue(bool b, int i, int scale)
        {
            global::java.math.BigDecimal d = getOracleObjectValue(b, i)?.bigDecimalValue();
            // A scale of 1 or more rounds with BigDecimal mode 6 (half-even): 1.2345 at scale 2
            // gives 1.23. A scale of 0 or less returns the value unchanged.
            return d != null && scale > 0 ? d.setScale(scale, 6) : d;
        }

        internal virtual byte[] getBytesValue(bool b, int i) => getOracleObjectValue(b, i)?.getBytes();
        internal virtual global::java.sql.Date getDateValue(bool b, int i) => getOracleObjectValue(b, i)?.dateValue();
        internal virtual Time getTimeValue(bool b, int i) => getOracleObjectValue(b, i)?.timeValue();
        internal virtual Timestamp getTimestampValue(bool b, int i) => getOracleObjectValue(b, i)?.timestampValue();

        /// <summary>The value read as a time in the calendar's zone rather than the default one.</summary>
        internal virtual global::java.sql.Date getDateValue(bool b, int i, Calendar c)
        {
            Timestamp t = shiftToCalendar(getTimestampValue(b, i), c);
            return t == null ? null : new global::java.sql.Date(t.getTime());
        }

        internal virtual Time getTimeValue(bool b, int i, Calendar c)
        {
            Timestamp t = shiftToCalendar(getTimestampValue(b, i), c);
            return t == null ? null : new Time(t.getTime());
        }

        internal virtual Timestamp getTimestampValue(bool b, int i, Calendar c) => shiftToCalendar(getTimestampValue(b, i), c);

        private static Timestamp shiftToCalendar(Timestamp t, Calendar c)
        {
            if (t == null || c == null) return t;
            long ms = t.getTime();
            // The difference between the default zone and the calendar's zone at that instant.
            // With a default of UTC+1 and a UTC calendar, the shift is +3,600,000 ms.
            long shift = TimeZone.getDefault().getOffset(ms) - c.getTimeZone().getOffset(ms);
            Timestamp shifted = new Timestamp(ms + shift);
            // The nanoseconds are copied back, because a Timestamp built from milliseconds keeps
            // only millisecond precision.
            shifted.setNanos(t.getNanos());
            return shifted;
        }

        internal virtual global::java.io.InputStream getAsciiStreamValue(bool b, int i) => getOracleObjectValue(b, i)?.asciiStreamValue();
        internal virtual global::java.io.InputStream getBinaryStreamValue(bool b, int i) => getOracleObjectValue(b, i)?.binaryStreamValue();
        internal virtual global::java.io.InputStream getUnicodeStreamValue(bool b, int i)
        {
            string s = getStringValue(b, i);
            // The string is re-encoded as UCS-2 bytes.
            return s == null ? null : new global::java.io.ByteArrayInputStream(DBConversion.stringToUcs2Bytes(s));
        }
        internal virtual global::java.io.Reader getCharacterStreamValue(bool b, int i) => getOracleObjectValue(b, i)?.characterStreamValue();

        internal virtual object getObjectValue(bool b, int i) => getOracleObjectValue(b, i)?.toJdbc();

        internal virtual object getObjectValue(bool b, int i, Map m)
        {
            Datum d = getOracleObjectValue(b, i);
            // Only STRUCT and ARRAY values use the type map; every other value converts as without
            // one.
            if (d is STRUCT s) return s.toJdbc(m);
            if (d is ARRAY a) return a.getArray(m);
            return d?.toJdbc();
        }

        /// <summary>
        /// These casts throw InvalidCastException when the item is of another type; null passes
        /// through.
        /// </summary>
        internal virtual ARRAY getARRAYValue(bool b, int i) => (ARRAY)getOracleObjectValue(b, i);
        internal virtual BFILE getBFILEValue(bool b, int i) => (BFILE)getOracleObjectValue(b, i);
        internal virtual BLOB getBLOBValue(bool b, int i) => (BLOB)getOracleObjectValue(b, i);
        internal virtual CLOB getCLOBValue(bool b, int i) => (CLOB)getOracleObjectValue(b, i);
        internal virtual REF getREFValue(bool b, int i) => (REF)getOracleObjectValue(b, i);
        internal virtual CHAR getCHARValue(bool b, int i) => (CHAR)getOracleObjectValue(b, i);
        internal virtual DATE getDATEValue(bool b, int i) => (DATE)getOracleObjectValue(b, i);
        internal virtual NUMBER getNUMBERValue(bool b, int i) => (NUMBER)getOracleObjectValue(b, i);
        internal virtual OPAQUE getOPAQUEValue(bool b, int i) => (OPAQUE)getOracleObjectValue(b, i);
        internal virtual RAW getRAWValue(bool b, int i) => (RAW)getOracleObjectValue(b, i);
        internal virtual ROWID getROWIDValue(bool b, int i) => (ROWID)getOracleObjectValue(b, i);
        internal virtual STRUCT getSTRUCTValue(bool b, int i) => (STRUCT)getOracleObjectValue(b, i);
        internal virtual INTERVALYM getINTERVALYMValue(bool b, int i) => (INTERVALYM)getOracleObjectValue(b, i);
        internal virtual TIMESTAMP getTIMESTAMPValue(bool b, int i) => (TIMESTAMP)getOracleObjectValue(b, i);
        internal virtual TIMESTAMPTZ getTIMESTAMPTZValue(bool b, int i) => (TIMESTAMPTZ)getOracleObjectValue(b, i);
        internal virtual TIMESTAMPLTZ getTIMESTAMPLTZValue(bool b, int i) => (TIMESTAMPLTZ)getOracleObjectValue(b, i);

        /// <summary>
        /// The form of use is read from the defines by the 0-based index of the column.
        /// </summary>
        internal virtual CustomDatum getCustomDatumValue(bool b, int i, CustomDatumFactory cdf) => cdf.create(getOracleObjectValue(b, i), getDBTypeForm(i - 1));

        internal virtual ORAData getORADataValue(bool b, int i, ORADataFactory f) => f.create(getOracleObjectValue(b, i), getDBTypeForm(i - 1));

        internal virtual ResultSet getCursorValue(bool b, int i)
        {
            Datum d = getOracleObjectValue(b, i);
            if (d == null) return null;
            // The REF CURSOR's bytes open a server cursor on a new forward-only, read-only
            // statement. It is already executed, so it skips the parse and gets its defines
            // straight from the server.
            OracleStatement cursor = new OracleStatement(connection, 1, connection.getDefaultRowPrefetch(), 1003, 1007);
            cursor.sql_kind = 0;
            cursor.need_to_parse = false;
            cursor.dbstmt = connection.db_access.createCursorStatement(d.shareBytes());
            cursor.defines = connection.db_access.getDefines(cursor.dbstmt);
            // Puts the new statement before its first row, so the result set starts fetching from
            // the cursor.
            cursor.prepare_for_new_result(true);
            cursor.current_result_set = new OracleResultSetImpl(connection, cursor);
            return cursor.current_result_set;
        }

        // ---- java.sql.Statement and the Oracle statement interfaces ----

        public virtual ResultSet executeQuery(string sql)
        {
            lock (connection)
            {
                lock (this)
                {
                    // Runs the SQL through executeUpdate and wraps the fetch state in a result
                    // set, whatever kind the SQL turned out to be.
                    executeUpdate(sql);
                    current_result_set = new OracleResultSetImpl(connection, this);
                    return current_result_set;
                }
            }
        }

        public virtual int executeUpdate(string sql)
        {
            lock (connection)
            {
                lock (this)
                {
                    ensureOpen();
                    prepare_for_new_result(true);
                    // An unchanged text keeps the previous parse; a new text forces a parse and
                    // drops defines the user did not set.
                    if (sql != sql_query)
                    {
                        sql_query = sql;
                        m_originalSql = sql;
                        m_revisedSql = null;
                        sql_string_changed = true;
                        need_to_parse = true;
                        if (!columns_defined_by_user) defines = null;
                    }
                    parseSqlKind();
                    doExecuteWithTimeout();
                    // A query reports 0 here; its rows are reached through the result set.
                    return sql_kind == 0 ? 0 : update_count;
                }
            }
        }

        public virtual bool execute(string sql)
        {
            executeUpdate(sql);
            // A result set is created only for a query, and that is what the return value reports.
            if (sql_kind == 0) current_result_set = new OracleResultSetImpl(connection, this);
            return sql_kind == 0;
        }

        /// <summary>
        /// The scrollable wrapper, when set, is preferred over the plain result set.
        /// </summary>
        public virtual ResultSet getResultSet() => m_scrollRset ?? current_result_set;

        public virtual Connection getConnection() => connection.getWrapper();

        public virtual void setMaxRows(int i) => max_rows = i;

        public virtual int getMaxFieldSize() => max_field_size;

        public virtual void setMaxFieldSize(int i) => max_field_size = i;

        public virtual void setQueryTimeout(int i) => query_timeout = i;

        public virtual void clearWarnings() => m_warning = null;

        public virtual void cancel() => connection.cancel();

        /// <summary>Adds a SQL text to the batch that executeBatch runs in order.</summary>
        public virtual void addBatch(string sql)
        {
            if (m_batchItems == null) m_batchItems = new Vector();
            m_batchItems.addElement(sql);
        }

        public virtual void clearBatch()
        {
            m_batchItems?.removeAllElements();
        }

        public virtual int[] executeBatch()
        {
            int n = m_batchItems == null ? 0 : m_batchItems.size();
            int[] counts = new int[n];
            try
            {
                // Items run in the order added, and each count comes from executeUpdate. The
                // finally clears the batch even when an item fails, and that failure then discards
                // the counts. An empty batch gives an empty array.
                for (int k = 0; k < n; k++)
                    counts[k] = executeUpdate((string)m_batchItems.elementAt(k));
            }
            finally
            {
                clearBatch();
            }
            return counts;
        }

        /// <summary>Rows queued by Oracle-style batching are sent here; a plain statement queues none.</summary>
        public virtual int sendBatch() => 0;

        public virtual int getExecuteBatch() => batch;

        public virtual void setExecuteBatch(int i) => batch = i;

        public virtual void close()
        {
            lock (connection)
            {
                lock (this)
                {
                    // Closing twice does nothing. The result set is closed before the server
                    // handle is released.
                    if (closed) return;
                    prepare_for_new_result(true);
                    connection.db_access.closeStatement(dbstmt);
                    closed = true;
                    cacheState = CLOSED;
                }
            }
        }

        void global::System.IDisposable.Dispose() => close();

        public virtual void closeWithKey(string str)
        {
            // Always raises error 23.
            DBError.throwSqlException(23);
        }

        public virtual bool isClosed() => closed;

        public virtual void closeOnCompletion() => closeOnCompletionFlag = true;

        public virtual bool isCloseOnCompletion() => closeOnCompletionFlag;

        public virtual bool isPoolable() => poolable;

        public virtual void setPoolable(bool b) => poolable = b;

        public virtual bool isWrapperFor(Class c) => c.isInstance(this);

        public virtual object unwrap(Class c)
        {
            if (!c.isInstance(this)) DBError.throwSqlException(68, "unwrap");
            return this;
        }

        public virtual void setRowPrefetch(int i) => setPrefetchInternal(i, true, true);

        public virtual int getRowPrefetch() => row_prefetch;

        public virtual void clearDefines()
        {
            lock (this)
            {
                defines = null;
                columns_defined_by_user = false;
                need_to_parse = true;
            }
        }

        public virtual int creationState() => m_creationState;

        public virtual void defineColumnType(int i1, int i2) => defineColumnType(i1, i2, -1);

        public virtual void defineColumnType(int i1, int i2, int i3) => defineColumnTypeBytes(i1, i2, i3);

        public virtual void defineColumnType(int i1, int i2, string str) => defineColumnType(i1, i2);

        /// <summary>
        /// The character count is scaled by the connection's data size unit: 10 characters with a
        /// scale of 3 define 30 bytes.
        /// </summary>
        public virtual void defineColumnTypeChars(int i1, int i2, int i3) => defineColumnTypeBytes(i1, i2, i3 * connection.dataSizeScale);

        /// <summary>Sets the type (and maximum size) a query column is fetched as.</summary>
        public virtual void defineColumnTypeBytes(int i1, int i2, int i3)
        {
            lock (this)
            {
                // Column indexes start at 1; anything lower raises error 3. The index is stored
                // 0-based.
                if (i1 < 1) DBError.throwSqlException(3);
                // Defines are created on first use, sized to the current prefetch.
                if (defines == null) defines = connection.db_access.createDBDataSet(connection, this, row_prefetch, 0);
                defines.setType(i1 - 1, get_internal_type(i2), i3, 1);
                // Marks the defines as user-made so a new SQL text keeps them, and forces a parse
                // so the server sees the new type.
                columns_defined_by_user = true;
                need_to_parse = true;
            }
        }

        public virtual bool isNCHAR(int i)
        {
            // Describes first so the column list read next is current.
            describe();
            return getDBDescription()[i - 1].FormOfUse == 2;
        }

        public virtual void setResultSetCache(global::oracle.jdbc.OracleResultSetCache orsc) => m_rsetCache = orsc;

        public virtual global::oracle.jdbc.OracleResultSetCache getResultSetCache() => m_rsetCache;

        /// <summary>Asks the server for the query's columns without fetching rows.</summary>
        public virtual void describe()
        {
            lock (connection)
            {
                lock (this)
                {
                    ensureOpen();
                    connection.db_access.describe(dbstmt, sql_query);
                }
            }
        }

        public virtual DBColumn[] getDBDescription() => connection.db_access.getDescription(dbstmt);

        public virtual bool getFixedString() => fixedString;

        public virtual void setFixedString(bool b) => fixedString = b;

        public virtual bool getAutoRefetch() => m_autoRefetch;

        public virtual void setAutoRefetch(bool b) => m_autoRefetch = b;

        public virtual DBDataSet getBinds() => binds_in;

        public virtual string getOriginalSql() => m_originalSql;

        public virtual string getRevisedSql() => m_revisedSql ?? sql_query;

        public virtual void notify_close_rset()
        {
            // Drops the scrollable wrapper and the result set cache once a result set closes.
            scrollStmt_cleanup(true);
        }
    }
}
