/*
 * Holds one prepared SQL statement's parameter values in the bind set binds_in, one row per rank
 * m_currentRank, and executes it while locking the connection, then itself. Setters turn values
 * into bytes or streams under internal type codes and pass through checkBindTypes, which may flush
 * queued rows and force a re-parse when a bind's type changes. Rows queue through Oracle-style
 * setExecuteBatch or JDBC-style addBatch, and the two styles exclude each other. Execution yields
 * a plain or scrollable result set, rewriting the SQL for the scrollable case when needed, and
 * close may park the statement in the connection's implicit or explicit cache.
 */
#pragma warning disable 109

namespace oracle.jdbc.driver
{
    // The Implements attribute names, in Java form, two of the interfaces that also appear in the
    // C# base list below.
    [global::IKVM.Attributes.Implements(new string[] { "oracle.jdbc.internal.OraclePreparedStatement", "oracle.jdbc.driver.ScrollRsetStatement" })]
#pragma warning disable 1591

    public class OraclePreparedStatement : global::oracle.jdbc.driver.OracleStatement, global::oracle.jdbc.@internal.OraclePreparedStatement, global::oracle.jdbc.OraclePreparedStatement, global::java.sql.PreparedStatement, global::java.sql.Statement, global::java.sql.Wrapper, global::java.lang.AutoCloseable, global::oracle.jdbc.OracleStatement, global::oracle.jdbc.@internal.OracleStatement, global::oracle.jdbc.driver.ScrollRsetStatement
    {
        // Largest length, in bytes, that setBinaryStream still reads fully into memory and binds
        // as a byte value; longer values are bound as a stream. The constructor sets it from the
        // server version and nothing in this class changes it afterwards.
        private int min_binary_stream_size;
        // Base limit for inline character data. setAsciiStream passes it to getMinAsciiStreamSize
        // as a starting value, while setCharacterStream and setUnicodeStream divide it by NLS
        // ratios to get their own character or byte limits.
        private int min_ascii_stream_size;
        // Count of rows already sent by sendBatch when a bind type change forced an early flush.
        // executeUpdate adds it to the row count it returns, so callers see the flushed rows as
        // part of a later execution.
        private int premature_batch_count;
        // Gate for checkBindTypes, checkBindObjectTypes and the second half of
        // checkPlsqlIndexTableBindTypes; when false they return at once, so a changed bind type
        // never flushes queued rows or sets need_to_parse through them. Only setCheckBindTypes and
        // the constructor change it here.
        internal bool check_bind_types = true;
        /// <summary>Binds are parameters of the statement set by the user.</summary>
        internal global::oracle.jdbc.dbaccess.DBDataSet m_binds = null;
        /// <summary>
        /// TRUE indicates that our driver has already determined
        /// what type of result set is allowed to create
        /// FALSE indicates that our driver needs to determine
        /// what type of result set could be created
        /// </summary>
        internal bool m_scrollRsetTypeSolved = false;

        // When true, executeUpdate sets need_to_parse before each execution, so the statement is
        // parsed again every time it runs.
        internal bool has_ref_cursors = false;

        /// <summary>batchStyle not yet determined</summary>
        protected internal const int BSTYLE_UNKNOWN = 0;

        /// <summary>Oracle-style batching</summary>
        protected internal const int BSTYLE_ORACLE = 1;

        /// <summary>JDBC-2.0-style batching</summary>
        protected internal const int BSTYLE_JDBC = 2;

        /// <summary>BSTYLE_UNKNOWN, BSTYLE_ORACLE, BSTYLE_JDBC</summary>
        protected internal int m_batchStyle = 0;

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override void close()
        {
            // The connection lock is taken before the statement lock, the same order as the
            // execute paths. Keeping this order avoids lock cycles.
            lock (connection)
            {
                // The .NET Synchronized option on the setters locks this same instance, so a close
                // cannot run in the middle of a bind call made on another thread.
                lock (this)
                {
                    // A null key selects the implicit-cache branch of privateClose and lets it
                    // clean up bind metadata afterwards; closeWithKey passes a non-null key
                    // instead.
                    this.privateClose(null);
                }
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool execute()
        {
            // Same connection-then-statement lock order as close and executeUpdate; executeUpdate
            // takes both locks again, which works because C# locks are re-entrant for the thread
            // that already holds them.
            lock (connection)
            {
                lock (this)
                {
                    // Refuses to run while addBatch has queued JDBC-style rows, raising error 81,
                    // so those rows are not run as a single execution. The same check repeats
                    // inside executeUpdate.
                    this.checkIfJdbcBatchExists();
                    // The row count is dropped here; any result set built by executeUpdate stays
                    // in current_result_set or m_scrollRset for later retrieval.
                    this.executeUpdate();
                    // execute reports a result set only when the statement kind is 0.
                    return this.sql_kind == 0;
                }
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBFILE(int i, global::oracle.sql.BFILE bfile)
        {
            // Parameter indexes arrive 1-based and are stored 0-based, as in the other setters
            // below. The code 114 is the one defineParameterTypeBytes maps -13 to, and setObject
            // sends -13 here.
            this.setDatum(i - 1, 114, bfile);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBLOB(int i, global::oracle.sql.BLOB blob)
        {
            // 113 matches the code defineParameterTypeBytes gives 2004, the type sqlTypeForObject
            // reports for a BLOB. A null BLOB reaches setDatum and is bound as null bytes under
            // the same code.
            this.setDatum(i - 1, 113, blob);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBytes(int i, byte[] barr)
        {
            // Null and non-null arrays both bind under code 23, which setRAW and the inline branch
            // of setBinaryStream also use, so switching between them keeps the bind type.
            int index = i - 1;
            if (barr != null)
            {
                // The caller's array is copied so later changes to it cannot alter the value
                // already bound.
                byte[] barr2 = new byte[barr.Length];
                // The copy length equals the source length, so an empty array binds as an empty
                // array, not as null.
                global::System.Array.Copy(barr, 0, barr2, 0, barr.Length);
                this.setItem(index, 23, barr2);
            }
            else
                this.setItem(index, 23, (byte[])null);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setCLOB(int i, global::oracle.sql.CLOB clob)
        {
            // Same pattern as setBLOB with code 112, the value defineParameterTypeBytes gives
            // 2005.
            this.setDatum(i - 1, 112, clob);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setFormOfUse(int i, short s)
        {
            // A form of use of 2 is the value setString, setCHAR and setCharacterStream test to
            // pick the national character set for their conversions.
            this.binds_in.setFormOfUse(i, s);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setInt(int i1, int i2)
        {
            int index = i1 - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // The numeric setters here, and setBigDecimal and setBoolean, encode through a static
            // DBConversion helper and bind under code 6, so moving a parameter between int, long,
            // double or BigDecimal values passes the same type code to checkBindTypes.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.IntToNumberBytes(i2);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setInternalBytes(int i1, byte[] barr, int i2)
        {
            // The caller supplies both the raw bytes and the internal type code, so no conversion
            // happens; unlike setBytes, this method makes no copy of the array before passing it
            // on.
            this.setItem(i1 - 1, i2, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setLong(int i, long l)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Same route as setInt, with LongToNumberBytes producing the bytes bound under code 6.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.LongToNumberBytes(l);
            this.setItem(index, 6, barr);
        }

        // Forwards with a scale of 0; this overload carries no Synchronized option, but the
        // four-argument setObject it calls does.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setObject(int i1, object obj, int i2)
        {
            this.setObject(i1, obj, i2, 0);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setOracleObject(int i, global::oracle.sql.Datum d)
        {
            // The Datum's runtime type, classified by sqlTypeForObject, picks the final setter.
            // For example a NUMBER yields 2, and case 2 of the four-argument setObject routes it
            // to setNUMBER.
            this.setObject(i, d);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setString(int i, string str)
        {
            int paramIndex = i - 1;
            // Thin connections bind the string as-is. Other protocols convert it to bytes using
            // the national character set when the form of use is 2.
            bool isThin = this.connection.getProtocolType().Equals("thin");
            // Without a bind set the form of use is taken as not 2, so a non-thin conversion uses
            // the database character set.
            bool isNChar = false;
            if (this.binds_in != null)
                isNChar = this.binds_in.getFormOfUse(i - 1) == 2;

            // The thin path hands the string itself to the string overload of setItem, with no
            // conversion in this method.
            if (isThin)
                this.setItem(paramIndex, 1, str);
            else
            {
                byte[] bytesVal;
                if (isNChar)
                    bytesVal = this.connection.conversion.StringToNCharBytes(str);
                else
                    bytesVal = this.connection.conversion.StringToCharBytes(str);
                // Both character-set branches bind under code 1, the same code as the thin path,
                // so the form of use alters the encoding but not the type code seen by
                // checkBindTypes.
                this.setItem(paramIndex, 1, bytesVal);
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setNUMBER(int i, global::oracle.sql.NUMBER number)
        {
            // The NUMBER's stored bytes are bound directly under code 6, the code the numeric
            // setters use.
            this.setDatum(i - 1, 6, number);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public OraclePreparedStatement(global::oracle.jdbc.driver.OracleConnection oc, string str, int i1, int i2) : this(oc, str, i1, i2, 1003, 1007)
        {
        }

        // The four-argument constructor delegates here with the last two ints fixed at 1003 and
        // 1007. All four ints go to the base constructor; the first is also handed to
        // createDBDataSet when the bind set is built.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public OraclePreparedStatement(global::oracle.jdbc.driver.OracleConnection oc, string str, int paramInt1, int paramInt2, int paramInt3, int paramInt4) : base(oc, paramInt1, paramInt2, paramInt3, paramInt4)
        {
            // These values match the field initializers; the constructor restates them along with
            // the parse flag, statement type and result flags before building the bind set.
            this.check_bind_types = true;
            this.has_ref_cursors = false;
            this.m_batchStyle = 0;
            // statementType is later passed to cacheImplicitStatement, together with the SQL text
            // and requested result set type, when the statement is closed without a key.
            this.statementType = 1;
            this.need_to_parse = true;
            this.has_ref_cursors = false;
            this.prepare_for_new_result(true);
            // sql_query is the text executed and may be replaced by the rewritten query on the
            // scrollable path; m_originalSql keeps the caller's text so that path can restore it
            // or rewrite it afresh.
            this.sql_query = str;
            this.m_originalSql = str;
            // clear_params true is also what cleanup, clearBatch and clearParameters set.
            this.clear_params = true;
            this.m_binds = null;
            this.m_scrollRsetTypeSolved = false;
            this.premature_batch_count = 0;
            // The bind set is created with a back reference to this statement and the same first
            // int the base received; the final 1 is a fixed argument of createDBDataSet.
            this.binds_in = this.connection.db_access.createDBDataSet(oc, this, paramInt1, 1);
            // parseSqlKind runs here, before any setter, and again on the scrollable path before
            // sql_kind is tested there.
            this.parseSqlKind();
            // Inline size limits depend on the server version. At version 8000 or later, binary
            // streams up to 2000 bytes and ASCII streams up to 4000 bytes are read into memory.
            // Below that, the limits are 255 and 2000.
            if (oc.db_access.getVersionNumber() >= 8000)
            {
                this.min_binary_stream_size = 2000;
                this.min_ascii_stream_size = 4000;
            }
            else
            {
                this.min_binary_stream_size = 255;
                this.min_ascii_stream_size = 2000;
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void checkBindObjectTypes(bool b, int i1, int i2, global::oracle.sql.StructDescriptor sd)
        {
            // The bool picks the direction: true checks binds_in against binds_out, false the
            // reverse. The only call site in this file, setSTRUCT, passes true.
            if (!this.check_bind_types)
                return;
            // A result of -1 is the only value that triggers action; any other result leaves the
            // queued rows and parse state alone.
            int checkResult = !b ? this.binds_out.checkBindObjectTypes(this.binds_in, i1, i2, sd) : this.binds_in.checkBindObjectTypes(this.binds_out, i1, i2, sd);
            if (checkResult != -1)
                return;
            // A return of -1 means the new bind type conflicts with rows already queued, so those
            // rows are flushed with the old types and the statement is re-parsed for the new ones.
            // The flushed row count is kept so the next execute can add it to its own count.
            this.premature_batch_count = this.sendBatch();
            // Unlike checkBindTypes, no clearItem call follows, so the values at the current rank
            // stay as they were.
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void checkBindTypes(bool b, int i1, int i2)
        {
            if (!this.check_bind_types)
                return;
            // Same direction rule as checkBindObjectTypes; setItem, setNull, setStreamItem,
            // setStructDescriptor and the ADT setters all pass true.
            int checkResult = !b ? this.binds_out.checkBindTypes(this.binds_in, i1, i2) : this.binds_in.checkBindTypes(this.binds_out, i1, i2);
            if (checkResult != -1)
                return;
            // The current rank is saved before sendBatch because sending the batch may reset
            // m_currentRank, and the row being bound must still be cleared afterwards.
            int m_currentRank = this.m_currentRank;
            this.premature_batch_count = this.sendBatch();
            this.need_to_parse = true;
            // The true flag here differs from clearParameters, which clears the same rank with
            // false.
            this.binds_in.clearItem(m_currentRank, true);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal void checkIfJdbcBatchExists()
        {
            // doesJdbcBatchExist is false under Oracle-style batching, so pending Oracle-style
            // rows do not block execution.
            if (this.doesJdbcBatchExist())
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(81, "batch must be either executed or cleared");
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        internal virtual void checkPlsqlIndexTableBindTypes(bool isInBind, int index, int maxLen, int type, int elemMaxLen)
        {
            // Only types 1, 2, 6 and 96 are accepted as index-table element types. The check runs
            // even when check_bind_types is off.
            switch (type)
            {
                // These four codes are exactly the ones setPlsqlIndexTable's own switch can
                // convert, 1 and 96 into CHAR data and 2 and 6 into NUMBER data.
                case 1:
                case 2:
                case 6:
                case 96:
                    break;
                default:
                    global::oracle.jdbc.dbaccess.DBError.throwSqlException(97);
                    break;
            }
            if (!this.check_bind_types)
                return;
            // The argument order shifts here: the bind set receives elemMaxLen before type,
            // whereas this method takes type first.
            int checkResult = !isInBind ? this.binds_out.checkPlsqlIndexTableBindTypes(this.binds_in, index, maxLen, elemMaxLen, type) : this.binds_in.checkPlsqlIndexTableBindTypes(this.binds_out, index, maxLen, elemMaxLen, type);
            if (checkResult != -1)
                return;
            // Unlike checkBindTypes, the flushed row count is discarded here, and the column
            // defines are also cleared.
            this.sendBatch();
            this.need_to_parse = true;
            // clearDefines runs after the flush and the re-parse flag, so the next execution
            // starts without the earlier column definitions.
            this.clearDefines();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cleanup()
        {
            // binds_in.cleanup runs only when the connection's m_stmtClearMetaData flag is set and
            // a bind set exists; clear_params is set either way.
            if (this.connection.m_stmtClearMetaData && this.binds_in != null)
                this.binds_in.cleanup();
            this.clear_params = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override void clearBatch()
        {
            // The getNoOfArgs guard skips clearItems when the statement has no parameters.
            if (this.binds_in != null && this.binds_in.getNoOfArgs() > 0)
                this.binds_in.clearItems();
            // Resetting the rank to 0 makes doesJdbcBatchExist false, so execute and close no
            // longer see a pending batch. m_batchStyle is left as it is, so JDBC style remains
            // chosen.
            this.m_currentRank = 0;
            this.clear_params = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void defineParameterTypeBytes(int paramInt1, int paramInt2, int paramInt3)
        {
            // A negative size is rejected first, then a parameter index below 1, before the type
            // is mapped.
            if (paramInt3 < 0)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(53);
            // Example: defineParameterTypeBytes(0, 12, 10) passes the size check and then raises
            // error 3 for the index before the type code is examined.
            if (paramInt1 < 1)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(3);
            // Maps JDBC type codes to internal codes. Any code not listed raises error 23 before
            // setType is reached.
            switch (paramInt2)
            {
                // Example: a JDBC code of 12 becomes 1 and the call ends with setType(index, 1,
                // size, 1).
                case -104:
                    paramInt2 = 183;
                    break;
                case -103:
                    paramInt2 = 182;
                    break;
                case -102:
                    paramInt2 = 231;
                    break;
                case -101:
                    paramInt2 = 181;
                    break;
                case -100:
                    paramInt2 = 180;
                    break;
                case -13:
                    paramInt2 = 114;
                    break;
                case -10:
                    paramInt2 = 102;
                    break;
                case -8:
                    paramInt2 = 104;
                    break;
                case -7:
                case -6:
                case -5:
                    paramInt2 = 6;
                    break;
                case -3:
                case -2:
                    paramInt2 = 23;
                    break;
                // The codes 1 and 12 cross over: 1 becomes 96 and 12 becomes 1.
                // defineParameterTypeChars tests the raw codes 1 and 12 before this mapping runs.
                case 1:
                    paramInt2 = 96;
                    break;
                // The codes 2 to 8 fold into 6, as do -7, -6 and -5 above, matching the code the
                // numeric setters bind under.
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    paramInt2 = 6;
                    break;
                case 12:
                    paramInt2 = 1;
                    break;
                // 91 and 92 both become 12, the code setDate and setTime bind under, while 93
                // joins -100 at 180, the code setTimestamp binds under.
                case 91:
                case 92:
                    paramInt2 = 12;
                    break;
                case 93:
                    paramInt2 = 180;
                    break;
                // 999 passes through unchanged, the same code setFixedCHAR binds under.
                case 999:
                    paramInt2 = 999;
                    break;
                case 2004:
                    paramInt2 = 113;
                    break;
                case 2005:
                    paramInt2 = 112;
                    break;
                // -4 and -1, which setObject accepts, are not listed here and so raise error 23.
                default:
                    global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
                    break;
            }
            // Parameter indexes here are 1-based and stored 0-based. The form-of-use argument is
            // always 1.
            this.binds_in.setType(paramInt1 - 1, paramInt2, paramInt3, 1);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        private int doScrollPstmtExecuteUpdate()
        {
            // scrollStmt_cleanup(false) runs the override below, which sets m_binds to null before
            // the base cleanup; m_binds stays null unless the identifier branch further down
            // stores binds_in in it.
            this.scrollStmt_cleanup(false);
            // sql_kind is recomputed here before the branch, since sql_query may hold rewritten
            // text from an earlier run of this path.
            this.parseSqlKind();
            // Any statement kind other than 0 produces no result set, so it simply executes and
            // returns the row count without building a scrollable result set.
            if (this.sql_kind != 0)
            {
                this.prepare_for_new_result(true);
                this.get_data_for_columns(this.batch);
                this.doExecuteWithTimeout();
                return this.valid_rows;
            }
            // created tracks whether the rewritten query succeeded; message carries its error text
            // into the warning raised below.
            bool created = true;
            string message = null;
            // Without an identifier to add, the SQL runs unchanged and the requested type is
            // granted as is, so no type-mismatch warning can come from this branch.
            if (!this.m_needToAddIdentifier)
            {
                this.prepare_for_new_result(true);
                this.get_data_for_columns(this.batch);
                this.doExecuteWithTimeout();
                this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                this.m_realRsetType = this.m_userRsetType;
            }
            else
            {
                try
                {
                    // The rewrite always starts from m_originalSql, not sql_query, so running this
                    // path again cannot add the identifier twice.
                    this.m_revisedSql = global::oracle.jdbc.driver.ResultSetUtil.addIdentifierToSql(this.m_originalSql);
                    this.need_to_parse = true;
                    this.sql_string_changed = true;
                    this.prepare_for_new_result(true);
                    this.sql_query = this.m_revisedSql;
                    if (this.columns_defined_by_user)
                        this.adjustUserDefines(1);
                    // The SQL has just been rewritten to carry an extra row identifier column, so
                    // user column defines are shifted by one to keep them aligned with the new
                    // select list.
                    this.prepare_for_new_result(true);
                    this.get_data_for_columns(this.batch);
                    this.doExecuteWithTimeout();
                    // m_binds is stored on success here, in the catch, and again after the
                    // fallback execution, so getBinds returns the bind set whichever way the
                    // rewrite goes.
                    this.m_binds = this.binds_in;
                    this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                }
                catch (global::java.sql.SQLException ex)
                {
                    // Catching here turns a failure of the rewritten query into a downgrade rather
                    // than an error; only SQLException is caught, so other exceptions still leave
                    // the method.
                    created = false;
                    message = ex.getMessage();
                    this.m_binds = this.binds_in;
                }
                if (created)
                {
                    this.m_realRsetType = this.m_userRsetType;
                }
                else
                {
                    // When the rewritten query fails, the requested scrollable type is downgraded:
                    // user types up to 3 become 1, higher ones become 3. The mismatch is reported
                    // later as a warning carrying the original error message.
                    this.m_realRsetType = this.m_userRsetType <= 3 ? 1 : 3;
                    // The restore mirrors the rewrite: the parse flags are set again, sql_query
                    // goes back to m_originalSql, and user defines are shifted by -1 to undo the
                    // earlier +1.
                    this.need_to_parse = true;
                    this.sql_string_changed = true;
                    this.prepare_for_new_result(true);
                    this.sql_query = this.m_originalSql;
                    if (this.columns_defined_by_user)
                        this.adjustUserDefines(-1);
                    this.prepare_for_new_result(true);
                    // The fallback path skips get_data_for_columns, so rows completed by the
                    // failed attempt are reused rather than completed a second time.
                    this.doExecuteWithTimeout();
                    this.m_binds = this.binds_in;
                    this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                    // Setting created back to true lets the check below pass and build the
                    // scrollable result set over the fallback result.
                    created = true;
                }
            }
            // check_error with code 1 reports the failure when no result set exists at this point.
            if (this.current_result_set == null || !created)
                global::oracle.jdbc.dbaccess.DBError.check_error(1, "Unable to create result set");
            else
            {
                // A warning, not an error, is raised when the delivered result set type differs
                // from the requested one, so execution still succeeds with the downgraded type.
                if (this.m_userRsetType != this.m_realRsetType)
                    this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 91, message);
                // The scrollable wrapper is built from the plain result set and the granted type
                // in m_realRsetType, not the requested one.
                this.m_scrollRset = global::oracle.jdbc.driver.ResultSetUtil.createScrollResultSet(this, this.current_result_set, this.m_realRsetType);
            }
            // Marks the result set type as settled so later executions take the fast path in
            // executeUpdate and skip the SQL rewrite attempt.
            this.m_scrollRsetTypeSolved = true;
            // m_scrollRsetTypeSolved is set even after a downgrade, so later executions reuse the
            // downgraded type held in m_realRsetType.
            return this.valid_rows;
        }

        // A JDBC batch only counts as pending once addBatch has advanced the rank and JDBC style
        // is active. Oracle-style rows are not treated as a pending JDBC batch.
        private bool doesJdbcBatchExist() => this.m_currentRank > 0 && this.m_batchStyle == 2;

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual int executeUpdate()
        {
            lock (connection)
            {
                lock (this)
                {
                    // noMoreUpdateCounts is cleared first so the new execution can report counts
                    // again.
                    this.noMoreUpdateCounts = false;
                    this.checkIfJdbcBatchExists();
                    // ensureOpen is checked after the batch check, so error 81 takes precedence
                    // over an open-state error.
                    this.ensureOpen();
                    if (this.has_ref_cursors)
                        this.need_to_parse = true;
                    // On the regular path no result set is built here; executeQuery creates it
                    // afterwards.
                    if (this.isRegularResultSet())
                    {
                        this.prepare_for_new_result(true);
                        this.get_data_for_columns(this.batch);
                        this.doExecuteWithTimeout();
                        // Rows flushed early by a bind type change are only added to the count
                        // when this execute itself touched rows. If they are not added, they carry
                        // over to a later execute.
                        if (this.valid_rows > 0)
                        {
                            // Example: with 4 rows flushed early, an execute touching 10 rows
                            // returns 14 and resets the count to 0; an execute touching 0 rows
                            // returns 0 and keeps the 4 for later.
                            this.valid_rows += this.premature_batch_count;
                            this.premature_batch_count = 0;
                        }
                        return this.valid_rows;
                    }
                    // After the first scrollable execution this branch skips the SQL rewrite and
                    // reuses the type stored in m_realRsetType.
                    if (this.m_scrollRsetTypeSolved)
                    {
                        this.prepare_for_new_result(true);
                        this.get_data_for_columns(this.batch);
                        this.doExecuteWithTimeout();
                        // Each execution builds a fresh plain result set and wraps it, replacing
                        // the previous m_scrollRset.
                        this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                        this.m_scrollRset = global::oracle.jdbc.driver.ResultSetUtil.createScrollResultSet(this, this.current_result_set, this.m_realRsetType);
                        // On the scrollable path, early-flushed rows are folded in only when the
                        // connection asks for accumulated batch results.
                        if (this.connection.m_accumulateBatchResult && this.valid_rows > 0)
                        {
                            this.valid_rows += this.premature_batch_count;
                            this.premature_batch_count = 0;
                        }
                        return this.valid_rows;
                    }
                    // The early-flushed rows are added here but premature_batch_count is not
                    // reset, so they can be counted again on a later execute.
                    return this.doScrollPstmtExecuteUpdate() + this.premature_batch_count;
                }
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        private void get_data_for_columns(int batchSize)
        {
            // Marks the row at m_currentRank complete in binds_in, and in binds_out when one
            // exists; the execute paths call it just before doExecuteWithTimeout.
            this.binds_in.rowCompleted(this.m_currentRank);
            if (this.binds_out == null)
                return;
            this.binds_out.rowCompleted(this.m_currentRank);
        }

        // True only when m_batchStyle holds 2, the value setJdbcBatchStyle stores.
        private bool isJdbcBatchStyle() => this.m_batchStyle == 2;

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        private void privateClose(string key)
        {
            // A statement whose closed flag is already set skips all the batch and cache work
            // below, including cleanup.
            if (this.closed)
                return;
            // A pending JDBC-style batch is discarded on close, not sent. Oracle-style pending
            // rows are sent before closing.
            if (this.doesJdbcBatchExist())
                this.clearBatch();
            else
                this.sendBatch();
            // A cached statement goes back to the implicit cache when no key is given, or to the
            // explicit cache under the key. If the matching cache kind is disabled, the statement
            // is closed for real. Statements never cached or already closed are always closed for
            // real.
            if (this.connection.isStatementCacheInitialized() && this.cacheState != OracleStatement.CLOSED && this.cacheState != OracleStatement.NON_CACHED)
            {
                // Example: close passes a null key, so with implicit caching on, the statement
                // goes to cacheImplicitStatement under its SQL text, statementType and requested
                // result set type.
                if (key == null)
                {
                    if (this.connection.getImplicitCachingEnabled())
                        this.connection.cacheImplicitStatement(this, this.sql_query, this.statementType, this.m_userRsetType);
                    else
                    {
                        // cacheState is set to CLOSED before base.close, the same order the
                        // exit-to-close methods use.
                        this.cacheState = OracleStatement.CLOSED;
                        base.close();
                    }
                }
                else if (this.connection.getExplicitCachingEnabled())
                    this.connection.cacheExplicitStatement(this, key);
                else
                {
                    this.cacheState = OracleStatement.CLOSED;
                    base.close();
                }
            }
            else
                base.close();
            // Bind metadata is only cleaned up when closing without a key, so a statement parked
            // in the explicit cache keeps its binds for reuse.
            if (key != null)
                return;
            // cleanup runs after either the cache hand-off or the real close, so an implicitly
            // cached statement also has its bind metadata cleared when the connection flag asks
            // for it.
            this.cleanup();
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        internal override void scrollStmt_cleanup(bool flags)
        {
            // Clearing m_binds before the base cleanup means getBinds returns null until
            // doScrollPstmtExecuteUpdate stores the bind set again.
            this.m_binds = null;
            base.scrollStmt_cleanup(flags);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setARRAY(int i, global::oracle.sql.ARRAY array)
        {
            // ARRAY, STRUCT and OPAQUE all bind under code 109, REF under 111; each rejects a null
            // value with error 68, and a typed null of these kinds goes through the three-argument
            // setNull instead.
            if (array == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
            // A missing descriptor raises error 61, the same code setSTRUCT and setOPAQUE use;
            // setREF uses 52.
            if (array.getDescriptor() == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(61);
            int officialIndex = i - 1;
            // The type check runs before toBytes, so a conflicting row queue is flushed before
            // this array is serialized.
            this.checkBindTypes(true, officialIndex, 109);
            byte[] barr = array.toBytes();
            // The collection type from the descriptor travels with the bytes. A true result marks
            // the statement for re-parse; false leaves need_to_parse untouched.
            if (!this.binds_in.setADTBindItem(officialIndex, this.m_currentRank, 109, barr, array.getDescriptor().getOracleTypeCOLLECTION()))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBigDecimal(int i, global::java.math.BigDecimal bd)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // BigDecimal values bind under code 6 like the primitive numeric setters.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.BigDecimalToNumberBytes(bd);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBoolean(int i, bool b)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Booleans are encoded through BooleanToNumberBytes under code 6, so a boolean
            // parameter shares its type code with numeric parameters.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.BooleanToNumberBytes(b);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setByte(int i, byte b)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Same route as setInt, with ByteToNumberBytes producing the bytes.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.ByteToNumberBytes(b);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setCHAR(int i, global::oracle.sql.CHAR chr)
        {
            // Code 1 is shared with setString, so a CHAR and a plain string bound to the same
            // parameter do not differ in type code.
            int otype = 1;
            global::oracle.sql.CHAR d = chr;
            // A null CHAR skips the character set work and binds null bytes under code 1 through
            // setDatum.
            if (d != null)
            {
                // A CHAR in a different character set than the target bind is re-encoded first.
                // The target is the national set when the form of use is 2.
                int oracleIdCharset = (short)d.getCharacterSet().getOracleId();
                // The target set comes from the connection's conversion object: the national set
                // when binds_in reports form of use 2, the database set otherwise, including when
                // binds_in is null.
                global::oracle.sql.CharacterSet characterSet;
                if (this.binds_in != null && this.binds_in.getFormOfUse(i - 1) == 2)
                    characterSet = this.connection.conversion.getAccessNCharSetObj();
                else
                    characterSet = this.connection.conversion.getAccessCharSetObj();
                // When the target set is null or already equal to the CHAR's set, the CHAR is
                // bound as it is, with no conversion.
                if (characterSet != null && oracleIdCharset != characterSet.getOracleId())
                {
                    byte[] bytes = d.getBytes();
                    // The source set given to convert is the original CHAR's, and the result is
                    // wrapped in a new CHAR tagged with the target set, so setDatum reads the
                    // converted bytes.
                    byte[] convert = characterSet.convert(chr.getCharacterSet(), bytes, 0, bytes.Length);
                    d = new global::oracle.sql.CHAR(convert, characterSet);
                }
            }
            this.setDatum(i - 1, otype, d);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Obsolete]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setCustomDatum(int i, global::oracle.sql.CustomDatum cd)
        {
            // This index is already 1-based, because setOracleObject does the conversion.
            int paramIndex = i;
            // toDatum receives the connection, and the resulting Datum is dispatched by its
            // runtime type through setOracleObject.
            global::oracle.sql.Datum datum = cd.toDatum(this.connection);
            this.setOracleObject(paramIndex, datum);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setDATE(int i, global::oracle.sql.DATE date)
        {
            // DATE, java.sql.Date and java.sql.Time values all bind under code 12.
            this.setDatum(i - 1, 12, date);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setDate(int i, global::java.sql.Date d)
        {
            int index = i - 1;
            // The conversion goes through the connection's conversion object, unlike setTimestamp,
            // which uses a static TIMESTAMP helper.
            byte[] byte_array = this.connection.conversion.DateToDateBytes(d);
            this.setItem(index, 12, byte_array);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        private void setDatum(int i, int i2, global::oracle.sql.Datum o)
        {
            // Central null handling for oracle.sql values: a null Datum becomes a null byte array
            // under the requested code, so a typed null keeps its type for checkBindTypes.
            if (o == null)
                this.setItem(i, i2, (byte[])null);
            else
                this.setItem(i, i2, o.getBytes());
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setDouble(int i, double d)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Same route as setInt, with DoubleToNumberBytes producing the bytes under code 6.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.DoubleToNumberBytes(d);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setFixedCHAR(int i, string str)
        {
            int index = i - 1;
            // The database character set is used regardless of form of use, unlike setString and
            // setCHAR, and the bind code is 999 rather than 1.
            byte[] str1 = this.connection.conversion.StringToCharBytes(str);
            this.setItem(index, 999, str1);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setFloat(int i, float f)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Float values take the same route with FloatToNumberBytes.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.FloatToNumberBytes(f);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setINTERVALYM(int i, global::oracle.sql.INTERVALYM intervalym)
        {
            // 182 matches the code defineParameterTypeBytes gives -103.
            this.setDatum(i - 1, 182, intervalym);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void setItem(int i1, int i2, string str)
        {
            // The type check comes before storing, so a conflicting type flushes queued rows and
            // clears the current row before this value lands in it.
            this.checkBindTypes(true, i1, i2);
            // The value is stored at m_currentRank, so under batching each rank holds its own row
            // of values.
            if (!this.binds_in.setBytesBindItem(i1, this.m_currentRank, i2, str))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void setItem(int i1, int i2, byte[] barr)
        {
            // Byte form of the same routine; both overloads pass the caller's type code unchanged
            // to checkBindTypes and the bind set.
            this.checkBindTypes(true, i1, i2);
            if (!this.binds_in.setBytesBindItem(i1, this.m_currentRank, i2, barr))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal void setJdbcBatchStyle()
        {
            // Oracle-style and JDBC-style batching cannot be mixed. Once a style is chosen it
            // stays until the statement is gone.
            if (this.m_batchStyle == 1)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(90, "operation cannot be mixed with Oracle-style batching");
            // Choosing JDBC style again is harmless; repeated addBatch calls keep m_batchStyle at
            // 2.
            this.m_batchStyle = 2;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setNull(int i1, int i2)
        {
            // Object, array, ref and opaque types need a type name, so they must use the
            // three-argument setNull.
            switch (i2)
            {
                // Example: setNull(2, 2003) raises error 4 with the message "sqlType=2003" before
                // any bind state changes.
                case 2002:
                case 2003:
                case 2006:
                case 2007:
                case 2008:
                    global::oracle.jdbc.dbaccess.DBError.throwSqlException(4, new global::java.lang.StringBuffer().append("sqlType=").append(i2).toString());
                    break;
            }
            // The JDBC code is turned into an internal code first, since checkBindTypes and the
            // bind set work with internal codes.
            int internalType = this.get_internal_type(i2);
            int paramIndex = i1 - 1;
            // columnSetNull is set only while the type check runs, so the check can tell a null
            // bind from a value bind.
            this.columnSetNull = true;
            this.checkBindTypes(true, paramIndex, internalType);
            // Stream types 8 and 24 are bound as their non-stream forms 1 and 23 when null, since
            // there is no stream to send.
            switch (internalType)
            {
                case 8:
                    internalType = 1;
                    break;
                case 24:
                    internalType = 23;
                    break;
            }
            // The null is stored at m_currentRank like any other value, and need_to_parse is not
            // touched by this method.
            this.binds_in.setNullBindItem(paramIndex, this.m_currentRank, internalType);
            this.columnSetNull = false;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setOPAQUE(int i, global::oracle.sql.OPAQUE opaque)
        {
            int index = i - 1;
            if (opaque == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
            if (opaque.getDescriptor() == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(61);
            this.checkBindTypes(true, index, 109);
            byte[] barr = opaque.toBytes();
            // The descriptor's pickler, cast to OracleTypeOPAQUE, is the type object stored with
            // the bytes; a true result marks the statement for re-parse.
            if (!this.binds_in.setADTBindItem(index, this.m_currentRank, 109, barr, (global::oracle.jdbc.oracore.OracleTypeOPAQUE)opaque.getDescriptor().getPickler()))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setORAData(int i, global::oracle.sql.ORAData orad)
        {
            // The ORAData value is turned into a Datum for this connection and then dispatched by
            // the Datum's runtime type.
            global::oracle.sql.Datum datum = orad.toDatum(this.connection);
            this.setOracleObject(i, datum);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setObject(int i, object obj)
        {
            // ORAData is tested before CustomDatum, so an object implementing both takes the
            // ORAData route.
            if (obj is global::oracle.sql.ORAData)
                this.setORAData(i, (global::oracle.sql.ORAData)obj);
            else if (obj is global::oracle.sql.CustomDatum)
                this.setCustomDatum(i, (global::oracle.sql.CustomDatum)obj);
            else
            {
                // Example: a boxed Integer of 5 gives 4, which the four-argument setObject sends
                // to setInt, binding the bytes from IntToNumberBytes under code 6 at index 0 for
                // parameter 1.
                int sqlType = this.sqlTypeForObject(obj);
                this.setObject(i, obj, sqlType, 0);
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setObject(int i1, object obj, int i2, int i3)
        {
            // A null value is bound through setNull except for object types (struct, array, ref,
            // opaque), which go to their own setters. Those setters reject null.
            if (obj == null && i2 != 2002 && i2 != 2008 && i2 != 2003 && i2 != 2007 && i2 != 2006)
            {
                this.setNull(i1, i2);
                return;
            }
            // Casts in these cases are unchecked, so a value whose runtime type does not fit the
            // requested code fails with a runtime cast exception, not an SQLException.
            switch (i2)
            {
                case -103:
                    this.setINTERVALYM(i1, (global::oracle.sql.INTERVALYM)obj);
                    break;
                case -102:
                    this.setTIMESTAMPLTZ(i1, (global::oracle.sql.TIMESTAMPLTZ)obj);
                    break;
                case -101:
                    this.setTIMESTAMPTZ(i1, (global::oracle.sql.TIMESTAMPTZ)obj);
                    break;
                case -100:
                    this.setTIMESTAMP(i1, (global::oracle.sql.TIMESTAMP)obj);
                    break;
                case -13:
                    this.setBFILE(i1, (global::oracle.sql.BFILE)obj);
                    break;
                case -8:
                    this.setROWID(i1, (global::oracle.sql.ROWID)obj);
                    break;
                case -7:
                    // The codes -7, -6 and -5 unbox through java.lang types before calling the
                    // typed setter.
                    this.setBoolean(i1, ((global::java.lang.Boolean)obj).booleanValue());
                    break;
                case -6:
                    this.setByte(i1, ((global::java.lang.Number)obj).byteValue());
                    break;
                case -5:
                    this.setLong(i1, ((global::java.lang.Number)obj).longValue());
                    break;
                // -4 and -3 both take byte arrays, while -2 also accepts a RAW.
                case -4:
                case -3:
                    this.setBytes(i1, (byte[])obj);
                    break;
                case -2:
                    if (obj is global::oracle.sql.RAW)
                        this.setRAW(i1, (global::oracle.sql.RAW)obj);
                    else
                        this.setBytes(i1, (byte[])obj);
                    break;
                case -1:
                    this.setString(i1, (string)obj);
                    break;
                case 1:
                    if (obj is global::oracle.sql.CHAR)
                        this.setCHAR(i1, (global::oracle.sql.CHAR)obj);
                    else
                        this.setString(i1, (string)obj);
                    break;
                // For code 2 the boxed type picks the setter; anything not listed is cast to
                // BigDecimal.
                case 2:
                    if (obj is global::oracle.sql.NUMBER)
                        this.setNUMBER(i1, (global::oracle.sql.NUMBER)obj);
                    else if (obj is global::java.lang.Byte)
                        this.setByte(i1, ((global::java.lang.Byte)obj).byteValue());
                    else if (obj is global::java.lang.Short)
                        this.setShort(i1, ((global::java.lang.Short)obj).shortValue());
                    else if (obj is global::java.lang.Integer)
                        this.setInt(i1, ((global::java.lang.Integer)obj).intValue());
                    else if (obj is global::java.lang.Long)
                        this.setLong(i1, ((global::java.lang.Long)obj).longValue());
                    else if (obj is global::java.lang.Float)
                        this.setFloat(i1, ((global::java.lang.Float)obj).floatValue());
                    else if (obj is global::java.lang.Double)
                        this.setDouble(i1, ((global::java.lang.Double)obj).doubleValue());
                    else
                        this.setBigDecimal(i1, (global::java.math.BigDecimal)obj);
                    break;
                // Code 3 accepts only a BigDecimal, unlike code 2.
                case 3:
                    this.setBigDecimal(i1, (global::java.math.BigDecimal)obj);
                    break;
                case 4:
                    this.setInt(i1, ((global::java.lang.Number)obj).intValue());
                    break;
                case 5:
                    this.setShort(i1, ((global::java.lang.Number)obj).shortValue());
                    break;
                // 6 and 7 both bind through setFloat.
                case 6:
                case 7:
                    this.setFloat(i1, ((global::java.lang.Number)obj).floatValue());
                    break;
                case 8:
                    this.setDouble(i1, ((global::java.lang.Number)obj).doubleValue());
                    break;
                // 12 and -1 both bind through setString, while 999 goes to setFixedCHAR.
                case 12:
                    this.setString(i1, (string)obj);
                    break;
                case 91:
                    if (obj is global::oracle.sql.DATE)
                        this.setDATE(i1, (global::oracle.sql.DATE)obj);
                    else
                        this.setDate(i1, (global::java.sql.Date)obj);
                    break;
                case 92:
                    this.setTime(i1, (global::java.sql.Time)obj);
                    break;
                case 93:
                    if (obj is global::oracle.sql.TIMESTAMP)
                        this.setTIMESTAMP(i1, (global::oracle.sql.TIMESTAMP)obj);
                    else
                        this.setTimestamp(i1, (global::java.sql.Timestamp)obj);
                    break;
                case 999:
                    this.setFixedCHAR(i1, (string)obj);
                    break;
                // 2002 and 2008 both go through STRUCT.toSTRUCT, which receives the connection;
                // the converted STRUCT is then checked by setSTRUCT.
                case 2002:
                case 2008:
                    this.setSTRUCT(i1, global::oracle.sql.STRUCT.toSTRUCT(obj, this.connection));
                    break;
                case 2003:
                    this.setARRAY(i1, (global::oracle.sql.ARRAY)obj);
                    break;
                case 2004:
                    this.setBLOB(i1, (global::oracle.sql.BLOB)obj);
                    break;
                case 2005:
                    this.setCLOB(i1, (global::oracle.sql.CLOB)obj);
                    break;
                case 2006:
                    this.setREF(i1, (global::oracle.sql.REF)obj);
                    break;
                case 2007:
                    this.setOPAQUE(i1, (global::oracle.sql.OPAQUE)obj);
                    break;
                // Codes accepted by defineParameterTypeBytes but not listed here, such as -10 and
                // -104, also end in error 4.
                default:
                    global::oracle.jdbc.dbaccess.DBError.throwSqlException(4);
                    break;
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal void setOracleBatchStyle()
        {
            // Mirror of setJdbcBatchStyle: once addBatch has chosen JDBC style, Oracle-style
            // batching is refused with error 90.
            if (this.m_batchStyle == 2)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(90, "operation cannot be mixed with JDBC-2.0-style batching");
            this.m_batchStyle = 1;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setRAW(int i, global::oracle.sql.RAW raw)
        {
            // RAW shares code 23 with setBytes.
            this.setDatum(i - 1, 23, raw);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setREF(int i, global::oracle.sql.REF @ref)
        {
            if (@ref == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
            // REF uses error 52 for a missing descriptor, where the other object setters use 61.
            if (@ref.getDescriptor() == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(52);
            int index = i - 1;
            this.checkBindTypes(true, index, 111);
            // getBytes is used here, where ARRAY, STRUCT and OPAQUE use toBytes; the type object
            // comes from getOracleTypeADT on the descriptor.
            byte[] barr = @ref.getBytes();
            if (!this.binds_in.setADTBindItem(index, this.m_currentRank, 111, barr, @ref.getDescriptor().getOracleTypeADT()))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setROWID(int i, global::oracle.sql.ROWID rowid)
        {
            // 104 matches -8 in defineParameterTypeBytes.
            this.setDatum(i - 1, 104, rowid);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setSTRUCT(int i, global::oracle.sql.STRUCT @struct)
        {
            int index = i - 1;
            if (@struct == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
            global::oracle.sql.StructDescriptor descriptor = @struct.getDescriptor();
            if (descriptor == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(61);
            // Unlike ARRAY and OPAQUE, the descriptor is passed to the type check along with the
            // code 109.
            this.checkBindObjectTypes(true, index, 109, descriptor);
            byte[] barr = @struct.toBytes();
            if (!this.binds_in.setADTBindItem(index, this.m_currentRank, 109, barr, descriptor.getOracleTypeADT()))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setShort(int i, short s)
        {
            int index = i - 1;
            global::oracle.jdbc.dbaccess.DBConversion conversion = this.connection.conversion;
            // Same route as setInt, with ShortToNumberBytes producing the bytes.
            byte[] barr = global::oracle.jdbc.dbaccess.DBConversion.ShortToNumberBytes(s);
            this.setItem(index, 6, barr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void setStreamItem(int i1, int i2, global::java.io.InputStream @is, int i3)
        {
            // A negative length raises error 43; zero is accepted and passed on.
            if (i3 < 0)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(43);
            this.checkBindTypes(true, i1, i2);
            // The stream is stored as is for the current rank; this method does not read from it.
            this.binds_in.setStreamBindItem(i1, this.m_currentRank, i2, @is, i3);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTIMESTAMP(int i, global::oracle.sql.TIMESTAMP timestamp)
        {
            // 180 is shared with setTimestamp and with -100 and 93 in defineParameterTypeBytes.
            this.setDatum(i - 1, 180, timestamp);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTIMESTAMPLTZ(int i, global::oracle.sql.TIMESTAMPLTZ timestampltz)
        {
            // The session time zone check runs even when the value is null.
            if (this.connection.getSessionTimeZone() == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(105);
            // Binding this type requires a session time zone on the connection.
            this.setDatum(i - 1, 231, timestampltz);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTIMESTAMPTZ(int i, global::oracle.sql.TIMESTAMPTZ timestamptz)
        {
            // 181 matches -101 in defineParameterTypeBytes.
            this.setDatum(i - 1, 181, timestamptz);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTime(int i, global::java.sql.Time t)
        {
            int index = i - 1;
            // Time values take the date conversion and bind under 12, the same code as dates.
            byte[] byte_array = this.connection.conversion.TimeToDateBytes(t);
            this.setItem(index, 12, byte_array);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTimestamp(int i, global::java.sql.Timestamp t)
        {
            int index = i - 1;
            // TIMESTAMP.toBytes receives no connection, unlike setDate and setTime, which convert
            // through the connection's conversion object.
            byte[] byte_array = global::oracle.sql.TIMESTAMP.toBytes(t);
            this.setItem(index, 180, byte_array);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        private void set_execute_batch(int batchValue)
        {
            // Zero or negative batch sizes are rejected. An unchanged size returns early so rows
            // already queued are not flushed.
            if (batchValue <= 0)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(42);
            // Example: with batch 10 and 3 queued rows, a call with 5 sets batch to 5, sends the 3
            // rows, then resizes binds_in to 5; a call with 10 returns here with the 3 rows still
            // queued.
            if (batchValue == this.batch)
                return;
            // batch is updated before sendBatch runs, so the flush happens with batch already at
            // the new value.
            this.batch = batchValue;
            // Rows queued under the old batch size are sent first, before the bind set is resized
            // to the new size.
            if (this.m_currentRank > 0)
                this.sendBatch();
            this.binds_in.setBatchSize(batchValue);
            // need_to_parse is set after every real size change.
            this.need_to_parse = true;
        }

        // Maps a value to a JDBC type code for setObject, checking plain Java classes and
        // oracle.sql Datum classes in separate branches; the first matching test wins.
        internal virtual int sqlTypeForObject(object obj)
        {
            // A null object returns 0, which setObject also rejects when it is not null.
            if (obj == null)
                return 0;
            if (!(obj is global::oracle.sql.Datum))
            {
                // Strings map to type 999 when fixed-string mode is on, otherwise to 12.
                if (obj is string)
                    return !this.fixedString ? 12 : 999;
                if (obj is global::java.math.BigDecimal)
                    return 2;
                if (obj is global::java.lang.Boolean)
                    return -7;
                if (obj is global::java.lang.Integer)
                    return 4;
                if (obj is global::java.lang.Long)
                    return -5;
                if (obj is global::java.lang.Float)
                    return 6;
                if (obj is global::java.lang.Double)
                    return 8;
                if (obj is byte[])
                    return -3;
                if (obj is global::java.lang.Short)
                    return 5;
                if (obj is global::java.lang.Byte)
                    return -6;
                if (obj is global::java.sql.Date)
                    return 91;
                if (obj is global::java.sql.Time)
                    return 92;
                if (obj is global::java.sql.Timestamp)
                    return 93;
                // SQLData and ObjectData values both get 2002, which setObject turns into a STRUCT
                // through STRUCT.toSTRUCT.
                if (obj is global::java.sql.SQLData)
                    return 2002;
                if (obj is global::oracle.jdbc.@internal.ObjectData)
                    return 2002;
            }
            else
            {
                if (obj is global::oracle.sql.BLOB)
                    return 2004;
                if (obj is global::oracle.sql.CLOB)
                    return 2005;
                if (obj is global::oracle.sql.BFILE)
                    return -13;
                if (obj is global::oracle.sql.ROWID)
                    return -8;
                // An oracle.sql NUMBER gets 2, the same code as BigDecimal, and case 2 of
                // setObject then picks setNUMBER for it.
                if (obj is global::oracle.sql.NUMBER)
                    return 2;
                if (obj is global::oracle.sql.DATE)
                    return 91;
                if (obj is global::oracle.sql.TIMESTAMP)
                    return 93;
                if (obj is global::oracle.sql.TIMESTAMPTZ)
                    return -101;
                if (obj is global::oracle.sql.TIMESTAMPLTZ)
                    return -102;
                if (obj is global::oracle.sql.REF)
                    return 2006;
                // CHAR gives 1, so setObject's case 1 binds it through setCHAR with its character
                // set handling.
                if (obj is global::oracle.sql.CHAR)
                    return 1;
                if (obj is global::oracle.sql.RAW)
                    return -2;
                if (obj is global::oracle.sql.ARRAY)
                    return 2003;
                if (obj is global::oracle.sql.STRUCT)
                    return 2002;
                if (obj is global::oracle.sql.OPAQUE)
                    return 2007;
                if (obj is global::oracle.sql.INTERVALYM)
                    return -103;
            }
            // Objects matching no known type return 1111. setObject does not handle 1111 and
            // raises error 4.
            return 1111;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual global::oracle.jdbc.OracleParameterMetaData OracleGetParameterMetaData()
        {
            // Parameter metadata is reported as an unsupported feature on every call.
            global::oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
            return null;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void addBatch()
        {
            // The style is set first, so after setExecuteBatch this call fails with error 90
            // before the row is touched.
            this.setJdbcBatchStyle();
            // The row is completed before the stream check, so any stream bound in this row is
            // seen. Batched rows cannot carry streams.
            this.binds_in.rowCompleted(-1);
            if (this.binds_in.hasStreamType())
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(90, "streams type cannot be used in batching");
            // checkBindsInAndOut runs after the stream check; an error from either leaves
            // m_currentRank where it was.
            this.checkBindsInAndOut();
            // The rank is advanced only after all checks pass, so a rejected row still occupies
            // the current rank and can be rebound.
            this.m_currentRank++;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override void addBatch(string str)
        {
            // Adding raw SQL text to a prepared statement's batch is refused with error 23.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void clearParameters()
        {
            this.clear_params = true;
            // Only the row at the current rank is cleared, with the false flag; rows already
            // queued by addBatch stay queued.
            if (this.binds_in != null)
                this.binds_in.clearItem(this.m_currentRank, false);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override void closeWithKey(string str)
        {
            lock (connection)
            {
                lock (this)
                {
                    // A non-null key sends the statement to the explicit cache when that is
                    // enabled, and privateClose then skips cleanup so the bind metadata stays.
                    this.privateClose(str);
                }
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void defineParameterType(int i1, int i2, int i3)
        {
            // The declared size is scaled by the connection's data size scale before being stored
            // as bytes.
            this.defineParameterTypeBytes(i1, i2, i3 * this.connection.dataSizeScale);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void defineParameterTypeChars(int i1, int i2, int i3)
        {
            // Example: with an NLS ratio of 3, defineParameterTypeChars(1, 12, 10) becomes
            // defineParameterTypeBytes(1, 12, 30), which maps 12 to 1 and stores size 30.
            int nlsRatio = this.connection.db_access.getNlsRatio();
            // Only the types 1 and 12 are measured in characters, so only they are scaled by the
            // NLS ratio into bytes. Other types are passed through unchanged.
            if (i2 == 1 || i2 == 12)
                this.defineParameterTypeBytes(i1, i2, i3 * nlsRatio);
            else
                this.defineParameterTypeBytes(i1, i2, i3);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        internal override void end_of_result_set()
        {
            // Ending a result set calls prepare_for_new_result with false, where the execute paths
            // pass true.
            this.prepare_for_new_result(false);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void enterExplicitCache()
        {
            // Explicit caching only changes state; binds, defines and settings stay as they were,
            // unlike enterImplicitCache.
            this.cacheState = OracleStatement.CACHED;
            // m_creationState is 2 for explicit and 1 for implicit caching.
            this.m_creationState = 2;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void enterImplicitCache()
        {
            this.cacheState = OracleStatement.CACHED;
            this.m_creationState = 1;
            // The statement is reset to its current settings before being parked, so it can be
            // reused from the cache.
            this.initializeState(this.batch, this.row_prefetch, this.m_autoRefetch, this.serverCursor);
            // Metadata is reset only when the connection's m_stmtClearMetaData flag is set, the
            // same flag cleanup checks.
            if (this.connection.m_stmtClearMetaData)
                this.initializeMetaData();
            // dbstmt, binds_in, binds_out and user-defined defines are each told to enter the
            // cache; defines present without columns_defined_by_user are not.
            this.dbstmt.enterCache();
            if (this.binds_in != null)
                this.binds_in.enterCache();
            if (this.binds_out != null)
                this.binds_out.enterCache();
            if (this.columns_defined_by_user && this.defines != null)
                this.defines.enterCache();
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual global::java.sql.ResultSet executeQuery()
        {
            lock (connection)
            {
                lock (this)
                {
                    // executeUpdate does the execution, including the pending-batch check, so
                    // executeQuery adds only result set selection.
                    this.executeUpdate();
                    if (this.isRegularResultSet())
                    {
                        // Each call creates a fresh OracleResultSetImpl over the executed
                        // statement and stores it in current_result_set.
                        this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                        return this.current_result_set;
                    }
                    // A scrollable result set not built by executeUpdate falls back to a plain
                    // result set, and that one is also stored as the scrollable one.
                    if (this.m_scrollRset == null)
                    {
                        this.current_result_set = new global::oracle.jdbc.driver.OracleResultSetImpl(this.connection, this);
                        this.m_scrollRset = this.current_result_set;
                    }
                    return this.m_scrollRset;
                }
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void exitExplicitCacheToActive()
        {
            // Leaving the explicit cache only restores ACTIVE, mirroring enterExplicitCache, which
            // parked nothing.
            this.cacheState = OracleStatement.ACTIVE;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void exitExplicitCacheToClose()
        {
            // Closing out of the explicit cache sets CLOSED before base.close, the same order
            // privateClose uses.
            this.cacheState = OracleStatement.CLOSED;
            base.close();
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void exitImplicitCacheToActive()
        {
            this.cacheState = OracleStatement.ACTIVE;
            // The components enterImplicitCache parked are reactivated here, and defines are
            // reactivated whenever they exist.
            this.dbstmt.reactivate();
            if (this.binds_in != null)
                this.binds_in.reactivate();
            if (this.binds_out != null)
                this.binds_out.reactivate();
            if (this.defines != null)
                this.defines.reactivate();
            // When leaving the implicit cache, prefetch, batch size and auto-refetch are restored
            // to the connection's defaults. Any change forces a re-parse.
            if (this.row_prefetch != this.connection.getDefaultRowPrefetch())
            {
                this.row_prefetch = this.connection.getDefaultRowPrefetch();
                // Both the current and the default prefetch take the connection default.
                this.default_row_prefetch = this.connection.getDefaultRowPrefetch();
                this.need_to_parse = true;
            }
            // Example: a statement cached with batch 20 on a connection whose default is 1 comes
            // back with batch 1 and need_to_parse set.
            if (this.batch != this.connection.getDefaultExecuteBatch())
            {
                this.batch = this.connection.getDefaultExecuteBatch();
                this.need_to_parse = true;
            }
            if (this.m_autoRefetch != this.connection.getDefaultAutoRefetch())
            {
                this.m_autoRefetch = this.connection.getDefaultAutoRefetch();
                this.need_to_parse = true;
            }
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        protected internal virtual void exitImplicitCacheToClose()
        {
            // Same order as exitExplicitCacheToClose: state first, then base.close.
            this.cacheState = OracleStatement.CLOSED;
            base.close();
        }

        public override global::oracle.jdbc.dbaccess.DBDataSet getBinds()
        {
            // Returns only the binds kept by the scrollable path. It is null after
            // scrollStmt_cleanup.
            return this.m_binds;
        }

        // Returns the current size, which setExecuteBatch sets, the stream setters force to 1, and
        // exitImplicitCacheToActive resets to the connection default.
        public int getExecuteBatch()
        {
            return this.batch;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual global::java.sql.ResultSetMetaData getMetaData()
        {
            // Metadata is read from getResultSet; when that yields null, so does this method, and
            // no describe is attempted here.
            global::java.sql.ResultSet resultSet = this.getResultSet();
            if (resultSet != null)
                return resultSet.getMetaData();
            return null;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setArray(int i, global::java.sql.Array arr)
        {
            // The double cast through object means a java.sql.Array that is not an oracle.sql
            // ARRAY fails with a cast exception before setARRAY runs; setBlob, setClob and setRef
            // follow the same pattern.
            this.setARRAY(i, (global::oracle.sql.ARRAY)(object)arr);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setAsciiStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // Streams force a batch size of 1, because streamed binds cannot be queued. This call
            // also flushes any rows already pending.
            this.set_execute_batch(1);
            // A null stream becomes setString with null, a typed null under the string path.
            if (@is != null)
            {
                int paramIndex = i1 - 1;
                // The connection's db_access supplies the limit, receiving this statement's
                // min_ascii_stream_size as the value to start from.
                int minAsciiSize = this.connection.db_access.getMinAsciiStreamSize(this.connection, this.min_ascii_stream_size);
                // Small values, statements of kind 1, and non-regular result sets are read whole
                // into a CHAR bind. Anything else is bound as a stream of type 8.
                if (this.sql_kind == 1 || i2 <= minAsciiSize || !this.isRegularResultSet())
                {
                    // Example: if the limit is 4000, a 3000-byte stream on a regular statement is
                    // read into memory and bound under code 1, while a 5000-byte one is converted
                    // and streamed under code 8.
                    try
                    {
                        // Reads up to i2 bytes, stopping early only at the end of the stream. Only
                        // the bytes actually read are bound.
                        byte[] barr = readStreamBytes(@is, i2);
                        // The raw bytes are converted to the bind character form before binding
                        // under code 1, the string code.
                        byte[] charBytes = this.connection.conversion.asciiBytesToCHARBytes(barr);
                        this.setItem(paramIndex, 1, charBytes);
                    }
                    catch (global::java.io.IOException ex)
                    {
                        global::oracle.jdbc.dbaccess.DBError.throwSqlException(ex);
                    }
                }
                else
                {
                    // The stream path passes i2 as the length unchanged, and the stream goes to
                    // setStreamItem without being read here.
                    global::java.io.InputStream converted = this.connection.conversion.ConvertStream(@is, 5, i2);
                    this.setStreamItem(paramIndex, 8, converted, i2);
                }
            }
            else
                this.setString(i1, null);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBfile(int i, global::oracle.sql.BFILE bfile)
        {
            // Alias of setBFILE with the same index handling.
            this.setBFILE(i, bfile);
        }

        // Reads until it has length bytes or the stream ends, then trims the buffer to what
        // arrived. Example: length 10 with reads of 4 and 3 then end of stream returns a 7-byte
        // array; length 0 returns an empty array with no read.
        private static byte[] readStreamBytes(global::java.io.InputStream @is, int length)
        {
            byte[] barr = new byte[length];
            int total = 0;
            int count;
            // The loop stops as soon as length bytes are in, so bytes beyond the declared length
            // stay unread in the stream.
            while (total < length && (count = @is.read(barr, total, length - total)) != -1)
                total += count;
            if (total == length)
                return barr;
            byte[] part = new byte[total];
            global::System.Array.Copy(barr, 0, part, 0, total);
            return part;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBinaryStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // Like setAsciiStream, this forces a batch size of 1 first, flushing queued rows.
            this.set_execute_batch(1);
            if (@is != null)
            {
                int paramIndex = i1 - 1;
                // Example: against a server at version 8000 or later, a 1500-byte stream is read
                // and bound as bytes under code 23, while a 5000-byte one is bound as a stream
                // under code 24.
                if (this.sql_kind == 1 || i2 <= this.min_binary_stream_size || !this.isRegularResultSet())
                {
                    try
                    {
                        byte[] barr = readStreamBytes(@is, i2);
                        this.setItem(paramIndex, 23, barr);
                    }
                    catch (global::java.io.IOException ex)
                    {
                        global::oracle.jdbc.dbaccess.DBError.throwSqlException(ex);
                    }
                }
                else
                    this.setStreamItem(paramIndex, 24, @is, i2);
            }
            else
                this.setBytes(i1, null);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setBlob(int i, global::java.sql.Blob b)
        {
            // Same cast pattern as setArray, into an oracle.sql BLOB.
            this.setBLOB(i, (global::oracle.sql.BLOB)(object)b);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setCharacterStream(int i1, global::java.io.Reader r, int i2)
        {
            // The batch size is forced to 1 before anything else, so even a null reader flushes
            // queued rows.
            this.set_execute_batch(1);
            if (r != null)
            {
                int paramIndex = i1 - 1;
                // The form of use defaults to 2 when no bind set exists yet. Otherwise the bind's
                // own setting is used.
                int formOfUse = 2;
                if (this.binds_in != null)
                    formOfUse = this.binds_in.getFormOfUse(paramIndex);
                // The reader is converted into a byte stream in the chosen form of use before the
                // size decision, so both branches bind converted bytes.
                global::java.io.InputStream stream = this.connection.conversion.ConvertStream(r, 7, i2, (short)formOfUse);
                int nlsRatio = this.connection.db_access.getC2SNlsRatio();
                // maxCharbyteSize is read once here for the limit and again below for the stream
                // length.
                int maxCharbyteSize = this.connection.conversion.getMaxCharbyteSize();
                // The character limit is the ASCII byte limit divided by the two ratios. For
                // example, a limit of 4000 with a ratio of 1 and 3 bytes per character allows 1333
                // characters inline.
                int maximumChars = this.min_ascii_stream_size / nlsRatio / maxCharbyteSize;
                if (this.sql_kind == 1 || i2 <= maximumChars || !this.isRegularResultSet())
                {
                    try
                    {
                        // The inline branch reads the converted stream to its end, not just i2
                        // characters, collecting it in 1 KB chunks.
                        global::java.io.ByteArrayOutputStream arrayOutputStream = new global::java.io.ByteArrayOutputStream(1024);
                        byte[] barr = new byte[1024];
                        int count;
                        while ((count = stream.read(barr)) != -1)
                            arrayOutputStream.write(barr, 0, count);
                        // Inline character data binds under code 1; an IOException from the read
                        // loop is rethrown as an SQLException through DBError.
                        this.setItem(paramIndex, 1, arrayOutputStream.toByteArray());
                        arrayOutputStream.close();
                    }
                    catch (global::java.io.IOException ex)
                    {
                        global::oracle.jdbc.dbaccess.DBError.throwSqlException(ex);
                    }
                }
                else
                    this.setStreamItem(paramIndex, 8, stream, i2 * this.connection.conversion.getMaxCharbyteSize());
            }
            else
                this.setString(i1, null);
        }

        public virtual void setCheckBindTypes(bool b)
        {
            // Turning the checks off means a changed bind type no longer flushes queued rows or
            // forces a re-parse through the check methods.
            this.check_bind_types = b;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setClob(int i, global::java.sql.Clob c)
        {
            // Same cast pattern as setArray, into an oracle.sql CLOB.
            this.setCLOB(i, (global::oracle.sql.CLOB)(object)c);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Obsolete]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setCursor(int i, global::java.sql.ResultSet rs)
        {
            // Unlike the other rejected features, this builds the exception with newSqlException
            // and throws it directly.
            throw global::oracle.jdbc.dbaccess.DBError.newSqlException(23);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setDate(int i, global::java.sql.Date d, global::java.util.Calendar c)
        {
            // With a calendar, the date is built into a DATE for that calendar and bound through
            // setDATE; a null date stays null and binds as null bytes under code 12.
            this.setDATE(i, d != null ? new global::oracle.sql.DATE(d, c) : null);
        }

        // Setting NON_CACHED makes privateClose take its plain base.close branch instead of
        // caching.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setDisableStmtCaching(bool b)
        {
            // Passing false does not re-enable caching, because the cache state is left unchanged.
            if (b)
                this.cacheState = OracleStatement.NON_CACHED;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setExecuteBatch(int i)
        {
            // Style is checked first, so after addBatch this call fails with error 90 and the
            // batch size is unchanged.
            this.setOracleBatchStyle();
            this.set_execute_batch(i);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setNull(int i1, int i2, string str)
        {
            // Only named object types create a descriptor from str. Every other type is passed to
            // the two-argument setNull.
            if (i2 == 2002 || i2 == 2003 || i2 == 2006 || i2 == 2007 || i2 == 2008)
            {
                // Named types are handled here without calling the two-argument setNull, whose
                // first switch would reject them with error 4.
                int internalType = this.get_internal_type(i2);
                global::oracle.jdbc.oracore.OracleNamedType namedType = null;
                int paramIndex = i1 - 1;
                this.columnSetNull = true;
                this.checkBindTypes(true, paramIndex, internalType);
                switch (i2)
                {
                    case 2002:
                    case 2006:
                    case 2008:
                        // REF nulls (2006) also use a StructDescriptor built from the type name,
                        // like 2002 and 2008.
                        global::oracle.sql.StructDescriptor structDescriptor = global::oracle.sql.StructDescriptor.createDescriptor(str, this.connection);
                        namedType = structDescriptor.getOracleTypeADT();
                        break;
                    case 2003:
                        global::oracle.sql.ArrayDescriptor arrayDescriptor = global::oracle.sql.ArrayDescriptor.createDescriptor(str, this.connection);
                        namedType = arrayDescriptor.getOracleTypeCOLLECTION();
                        break;
                    case 2007:
                        global::oracle.sql.OpaqueDescriptor opaqueDescriptor = global::oracle.sql.OpaqueDescriptor.createDescriptor(str, this.connection);
                        namedType = opaqueDescriptor.getPickler();
                        break;
                    default:
                        global::oracle.jdbc.dbaccess.DBError.throwSqlException(1);
                        break;
                }
                // The null is stored at the current rank together with the named type object; a
                // true result marks the statement for re-parse.
                if (this.binds_in.setNullADTBindItem(paramIndex, this.m_currentRank, internalType, namedType))
                    this.need_to_parse = true;
            }
            else
                this.setNull(i1, i2);
            // This reset covers both branches; the two-argument setNull also resets the flag
            // itself.
            this.columnSetNull = false;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setPlsqlIndexTable(int i1, object obj, int i2, int i3, int i4, int i5)
        {
            // Both lengths must be non-negative, and the current length cannot exceed the maximum
            // length.
            if (i2 < 0 || i3 < 0 || i2 < i3)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68, "maxLen < 0, curLen < 0 or maxLen < curLen ");
            // Example: a call with maximum length 10 and current length 12 fails the check above
            // with error 68 before any conversion.
            int internalType = this.get_internal_type(i4);
            // The element type and lengths are checked against existing binds before the values
            // are converted.
            this.checkPlsqlIndexTableBindTypes(true, i1 - 1, i2, internalType, i5);
            global::oracle.sql.Datum[] datumList;
            switch (internalType)
            {
                case 1:
                case 96:
                    global::oracle.jdbc.oracore.OracleTypeCHAR oracleTypeChar = new global::oracle.jdbc.oracore.OracleTypeCHAR(this.connection);
                    // Both conversions receive the connection, 1L and the current length i3.
                    datumList = oracleTypeChar.toDatumArray(obj, this.connection, 1L, i3);
                    break;
                case 2:
                case 6:
                    datumList = global::oracle.jdbc.oracore.OracleTypeNUMBER.toNUMBERArray(obj, this.connection, 1L, i3);
                    break;
                default:
                    global::oracle.jdbc.dbaccess.DBError.throwSqlException(97);
                    // The return after the throw helper keeps the method from going on with
                    // datumList unassigned.
                    return;
            }
            if (!this.binds_in.setPlsqlIndexTableItem(i1 - 1, this.m_currentRank, datumList, i2, i3, internalType, i5))
                return;
            this.need_to_parse = true;
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setPreBindsCompelete()
        {
            // Clears the first-row flag on the bind set; nothing else here changes.
            this.binds_in.setFirstRow(false);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setRef(int i, global::java.sql.Ref r)
        {
            this.setREF(i, (global::oracle.sql.REF)(object)r);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setRefType(int i, global::oracle.sql.REF @ref)
        {
            // Same as setREF; this overload is not Synchronized itself, but setREF is.
            this.setREF(i, @ref);
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setStructDescriptor(int i, global::oracle.sql.StructDescriptor sd)
        {
            // Binds only the object type, with no value, at the current rank under code 109; a
            // null descriptor raises error 68.
            int index = i - 1;
            if (sd == null)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
            this.checkBindTypes(true, index, 109);
            this.binds_in.setADTBindType(index, this.m_currentRank, 109, sd.getOracleTypeADT());
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTime(int i, global::java.sql.Time t, global::java.util.Calendar c)
        {
            // Time values with a calendar are also bound as DATE through setDATE.
            this.setDATE(i, t != null ? new global::oracle.sql.DATE(t, c) : null);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setTimestamp(int i, global::java.sql.Timestamp t, global::java.util.Calendar c)
        {
            // A timestamp with a calendar is bound as a DATE, not as a TIMESTAMP.
            this.setDATE(i, t != null ? new global::oracle.sql.DATE(t, c) : null);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setURL(int i, global::java.net.URL url)
        {
            // URL parameters are reported as unsupported.
            global::oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
        }

        /// <summary>throws java.sql.SQLException</summary>
        [global::System.Obsolete]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual void setUnicodeStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // Forces a batch size of 1 first, as the other stream setters do.
            this.set_execute_batch(1);
            if (@is != null)
            {
                int paramIndex = i1 - 1;
                global::java.io.InputStream is1 = this.connection.conversion.ConvertStream(@is, 4, i2);
                int nlsRatio = this.connection.db_access.getC2SNlsRatio();
                // For example, with a limit of 4000, a ratio of 1 and 2 bytes per character: 2 ×
                // 4000 gives 8000, and 8000 / 2 gives 4000 bytes inline.
                int maximumChars = 2 * (this.min_ascii_stream_size / nlsRatio);
                int maxCharbyteSize = this.connection.conversion.getMaxCharbyteSize();
                // The inline limit is in bytes of converted data. Example: a limit of 4000, a
                // ratio of 1 and 3 bytes per character give 8000 / 3 = 2666.
                int maximumBytes = maximumChars / maxCharbyteSize;
                // i2 is compared with maximumBytes as the caller gave it; longer values are
                // streamed under code 8 with length i2 times the maximum character byte size.
                if (this.sql_kind == 1 || i2 <= maximumBytes || !this.isRegularResultSet())
                {
                    try
                    {
                        global::java.io.ByteArrayOutputStream arrayOutputStream = new global::java.io.ByteArrayOutputStream(1024);
                        byte[] barr = new byte[1024];
                        int count;
                        while ((count = is1.read(barr)) != -1)
                            arrayOutputStream.write(barr, 0, count);
                        // Inline data binds under code 1 as converted bytes; an IOException is
                        // rethrown as an SQLException.
                        this.setItem(paramIndex, 1, arrayOutputStream.toByteArray());
                        arrayOutputStream.close();
                    }
                    catch (global::java.io.IOException ex)
                    {
                        global::oracle.jdbc.dbaccess.DBError.throwSqlException(ex);
                    }
                }
                else
                    this.setStreamItem(paramIndex, 8, is1, i2 * this.connection.conversion.getMaxCharbyteSize());
            }
            else
                this.setString(i1, null);
        }

        // These explicit interface members each throw AbstractMethodError naming the Java method
        // and signature, so a call through the java.sql interfaces to any of them fails at once
        // instead of binding or returning a value.
        [global::IKVM.Attributes.HideFromJava]
        global::java.sql.ParameterMetaData global::java.sql.PreparedStatement.getParameterMetaData()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.getParameterMetaData()Ljava.sql.ParameterMetaData;");
        }

        // The public setROWID binds oracle.sql ROWID values; only this java.sql.RowId form throws.
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setRowId(int a, global::java.sql.RowId b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setRowId(ILjava.sql.RowId;)V");
        }

        // On non-thin connections, setFormOfUse with 2 followed by setString converts through the
        // national character set, which is the route this class offers for such data.
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNString(int a, string b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNString(ILjava.lang.String;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNCharacterStream(int a, global::java.io.Reader b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNCharacterStream(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNClob(int a, global::java.sql.NClob b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNClob(ILjava.sql.NClob;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setClob(int a, global::java.io.Reader b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setClob(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setBlob(int a, global::java.io.InputStream b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setBlob(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNClob(int a, global::java.io.Reader b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNClob(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setSQLXML(int a, global::java.sql.SQLXML b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setSQLXML(ILjava.sql.SQLXML;)V");
        }

        // The long-length and no-length stream overloads throw; the public int-length
        // setAsciiStream, setBinaryStream and setCharacterStream above do the binding.
        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setAsciiStream(int a, global::java.io.InputStream b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setAsciiStream(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setBinaryStream(int a, global::java.io.InputStream b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setBinaryStream(ILjava.io.InputStream;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setCharacterStream(int a, global::java.io.Reader b, long c)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setCharacterStream(ILjava.io.Reader;J)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setAsciiStream(int a, global::java.io.InputStream b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setAsciiStream(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setBinaryStream(int a, global::java.io.InputStream b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setBinaryStream(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setCharacterStream(int a, global::java.io.Reader b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNCharacterStream(int a, global::java.io.Reader b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNCharacterStream(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setClob(int a, global::java.io.Reader b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setClob(ILjava.io.Reader;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setBlob(int a, global::java.io.InputStream b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setBlob(ILjava.io.InputStream;)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.PreparedStatement.setNClob(int a, global::java.io.Reader b)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setNClob(ILjava.io.Reader;)V");
        }

        // isClosed throws through this interface, so callers cannot ask this statement whether it
        // is closed through java.sql.Statement.
        [global::IKVM.Attributes.HideFromJava]
        bool global::java.sql.Statement.isClosed()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.isClosed()Z");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.Statement.setPoolable(bool a)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.setPoolable(Z)V");
        }

        [global::IKVM.Attributes.HideFromJava]
        bool global::java.sql.Statement.isPoolable()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.isPoolable()Z");
        }

        [global::IKVM.Attributes.HideFromJava]
        void global::java.sql.Statement.closeOnCompletion()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.closeOnCompletion()V");
        }

        [global::IKVM.Attributes.HideFromJava]
        bool global::java.sql.Statement.isCloseOnCompletion()
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.isCloseOnCompletion()Z");
        }

        // unwrap and isWrapperFor throw, so wrapper discovery through java.sql.Wrapper fails on
        // this class.
        [global::IKVM.Attributes.HideFromJava]
        object global::java.sql.Wrapper.unwrap(global::java.lang.Class a)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
        }

        [global::IKVM.Attributes.HideFromJava]
        bool global::java.sql.Wrapper.isWrapperFor(global::java.lang.Class a)
        {
            throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OraclePreparedStatement.isWrapperFor(Ljava.lang.Class;)Z");
        }
        // A using block therefore takes the connection lock before the statement lock, like any
        // other close.
        [global::IKVM.Attributes.HideFromJava]
        void global::System.IDisposable.Dispose()
        {
            // Dispose runs the full close, including the statement cache handling.
            this.close();
        }
    }
#pragma warning restore 1591
}

#pragma warning restore 109
