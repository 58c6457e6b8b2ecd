/*
 * Represents one logged-on database session. It reads connection properties, logs on through a
 * DBAccess that then serves commits, rollbacks, LOB access and cancels, and keeps the defaults
 * that new statements copy. It also owns an optional LRU statement cache that prepareStatement and
 * prepareCall search before building a new statement, and a descriptor cache keyed by name or
 * bytes. Methods that touch the session check closed first, and close tears down the cache before
 * logging off.
 */
using global::java.lang;
using global::java.sql;
using global::java.util;
using global::oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    /// <summary>
    /// The physical connection: holds the session's DBAccess and the settings the statements read.
    /// </summary>
    public class OracleConnection : Object, global::oracle.jdbc.@internal.OracleConnection, global::oracle.jdbc.OracleConnection, Connection, Wrapper, AutoCloseable
    {
        /// <summary>
        /// Rows fetched per round trip unless the "defaultRowPrefetch" property or setRowPrefetch
        /// changes it.
        /// </summary>
        public const int DEFAULT_ROW_PREFETCH = 10;
        public const int DEFAULT_BATCH = 1;

        /// <summary>
        /// Every server call goes through this access object; it is set before logon runs.
        /// </summary>
        internal DBAccess db_access;
        // XA transaction mode: 0 none, 1 local, 2 global (set by the XA resource).
        internal int m_txn_mode;
        private long startTime;
        /// <summary>
        /// Produced by logon and used for the database and national character set ids.
        /// </summary>
        internal DBConversion conversion;
        internal bool closed;
        /// <summary>
        /// Mirrors the server setting; setAutoCommit updates it only after the server call returns.
        /// </summary>
        internal bool auto_commit = true;
        internal bool m_stmtClearMetaData;
        internal bool m_accumulateBatchResult = true;
        /// <summary>
        /// Multiplier that defineColumnTypeChars uses to turn a character count into bytes; 1 means
        /// byte units.
        /// </summary>
        internal int dataSizeScale = 1;
        internal int default_row_prefetch = DEFAULT_ROW_PREFETCH;
        internal int default_batch = DEFAULT_BATCH;
        internal bool default_auto_refetch = true;
        internal bool default_fixed_string;
        internal bool include_synonyms;
        internal bool remarks_reporting;
        internal bool restrict_get_tables;
        /// <summary>
        /// Null until setStmtCacheSize is called with a nonzero size; every use checks for null
        /// first.
        /// </summary>
        internal LRUStatementCache m_statementCache;
        private readonly string url;
        private readonly string user;
        private readonly string protocol;
        private Map typeMap = new Hashtable();
        private Map javaObjectTypeMap = new Hashtable();
        /// <summary>
        /// Shared by the string-keyed and byte-keyed descriptor methods.
        /// </summary>
        private readonly Hashtable descriptorCache = new Hashtable();
        /// <summary>
        /// Count of round trips currently in progress, changed only under the connection's lock.
        /// </summary>
        private int lines;

        /// <summary>
        /// Opens a session through the given access with the user's credentials; the protocol name
        /// (thin, oci8, ...) is what getProtocolType reports.
        /// </summary>
        public OracleConnection(DBAccess access, string url, string user, string password, string database, Properties info, string protocol)
        {
            db_access = access;
            this.url = url;
            this.user = user;
            this.protocol = protocol;
            // Without properties, every setting keeps its field default.
            if (info != null)
            {
                string prefetch = info.getProperty("defaultRowPrefetch");
                // A value that is not an integer makes Integer.parseInt throw, and no logon
                // happens.
                if (prefetch != null) default_row_prefetch = Integer.parseInt(prefetch);
                string batch = info.getProperty("defaultExecuteBatch");
                if (batch != null) default_batch = Integer.parseInt(batch);
                // Only the exact lowercase string "true" switches these flags on; "TRUE" or a
                // missing property leaves them false.
                include_synonyms = "true" == info.getProperty("includeSynonyms");
                remarks_reporting = "true" == info.getProperty("remarksReporting");
                restrict_get_tables = "true" == info.getProperty("restrictGetTables");
                default_fixed_string = "true" == info.getProperty("fixedString");
            }
            // Logon comes last, so any failure while parsing the properties happens before a
            // session is opened.
            conversion = db_access.logon(this, user, password, database, info);
        }

        /// <summary>The physical connection behind a connection handed to the driver's SQL types.</summary>
        public static global::oracle.jdbc.@internal.OracleConnection physicalConnectionWithin(Connection c)
        {
            // Both a physical connection and any wrapper implementing the internal interface go
            // through getPhysicalConnection; anything else raises error 68.
            if (c is global::oracle.jdbc.@internal.OracleConnection oc) return oc.getPhysicalConnection();
            DBError.throwSqlException(68, "not an Oracle connection");
            return null;
        }

        /// <summary>The time a pool handed this connection out (set by the connection cache).</summary>
        public virtual long getStartTime() => startTime;

        public virtual void setStartTime(long t) => startTime = t;

        public virtual short getDbCsId() => conversion.getDbCharSet();

        /// <summary>The character set object attributes of CHAR kind are pickled in.</summary>
        public virtual short getStructAttrCsId() => conversion.getDbCharSet();

        /// <summary>Logs a call on the connection (as a user operation of the driver) when OracleLog prints.</summary>
        public virtual void trace(string str)
        {
            OracleLog.print(this, OracleLog.MODULE_DRIVER, OracleLog.SUBMOD_DRVR_CONN, OracleLog.USER_OPER, str);
        }

        public virtual string getProtocolType() => protocol;

        public virtual string getUserName() => user;

        public virtual string getURL() => url;

        public virtual int getDefaultRowPrefetch() => default_row_prefetch;

        public virtual int getDefaultExecuteBatch() => default_batch;

        public virtual bool getDefaultAutoRefetch() => default_auto_refetch;

        public virtual bool getImplicitCachingEnabled() => m_statementCache != null && m_statementCache.getImplicitCachingEnabled();

        public virtual bool getExplicitCachingEnabled() => m_statementCache != null && m_statementCache.getExplicitCachingEnabled();

        /// <summary>
        /// Keeps up to size closed statements for reuse by their SQL (0 drops the cache);
        /// clearMetaData makes a parked statement forget its column metadata.
        /// </summary>
        public virtual void setStmtCacheSize(int size, bool clearMetaData)
        {
            lock (this)
            {
                // Stored even when the cache is dropped.
                m_stmtClearMetaData = clearMetaData;
                // Size 0 closes and discards the cache, the first nonzero size creates one with
                // implicit caching on, and later nonzero sizes resize the existing cache.
                if (size == 0)
                {
                    m_statementCache?.close();
                    m_statementCache = null;
                }
                else if (m_statementCache == null)
                {
                    m_statementCache = new LRUStatementCache(size);
                    m_statementCache.setImplicitCachingEnabled(true);
                }
                else
                    m_statementCache.resize(size);
            }
        }

        public virtual bool isStatementCacheInitialized() => m_statementCache != null;

        public virtual string getSessionTimeZone() => db_access.getSessionTimeZone();

        /// <summary>Takes the line to the server for one round trip; releaseLine gives it back.</summary>
        internal virtual void needLine()
        {
            lock (this)
            {
                lines++;
            }
        }

        internal virtual void releaseLine()
        {
            lock (this)
            {
                // Never drops below zero, even when calls are unbalanced.
                if (lines > 0) lines--;
            }
        }

        public virtual Statement createStatement()
        {
            ensureOpen();
            // 1003 and 1007 are the JDBC codes for a forward-only, read-only result set.
            return new OracleStatement(this, default_batch, default_row_prefetch, 1003, 1007);
        }

        /// <summary>A statement parked in the implicit cache for the same SQL is reused.</summary>
        public virtual PreparedStatement prepareStatement(string sql)
        {
            ensureOpen();
            // With no cache the lookup yields null and a new statement is built. A hit is returned
            // as it is, and the kind code 1 keeps prepared entries apart from callable ones (2).
            OracleStatement cached = m_statementCache?.searchImplicitCache(sql, 1, ResultSetUtil.getRsetTypeCode(1003, 1007));
            return cached != null ? (PreparedStatement)cached : new OraclePreparedStatement(this, sql, default_batch, default_row_prefetch);
        }

        public virtual CallableStatement prepareCall(string sql)
        {
            ensureOpen();
            OracleStatement cached = m_statementCache?.searchImplicitCache(sql, 2, ResultSetUtil.getRsetTypeCode(1003, 1007));
            return cached != null ? (CallableStatement)cached : new OracleCallableStatement(this, sql, default_batch, default_row_prefetch);
        }

        internal virtual void cacheImplicitStatement(OraclePreparedStatement stmt, string sql, int statementType, int rsetType)
        {
            m_statementCache?.addToImplicitCache(stmt, sql, statementType, rsetType);
        }

        internal virtual void cacheExplicitStatement(OraclePreparedStatement stmt, string key)
        {
            m_statementCache?.addToExplicitCache(stmt, key);
        }

        private void ensureOpen()
        {
            // Error 8 reports use of a closed connection.
            if (closed) DBError.throwSqlException(8);
        }

        public virtual void close()
        {
            lock (this)
            {
                // A second close does nothing.
                if (closed) return;
                // Parked statements are closed while the session is still logged on. If logoff
                // throws, closed stays false.
                m_statementCache?.close();
                db_access.logoff();
                closed = true;
            }
        }

        void global::System.IDisposable.Dispose() => close();

        public virtual bool isClosed() => closed;

        public virtual void commit()
        {
            ensureOpen();
            db_access.commit();
        }

        public virtual void rollback()
        {
            ensureOpen();
            db_access.rollback();
        }

        public virtual bool getAutoCommit() => auto_commit;

        public virtual void setAutoCommit(bool autoCommit)
        {
            ensureOpen();
            // The server is told first, so a failing call leaves auto_commit unchanged.
            db_access.setAutoCommit(autoCommit);
            auto_commit = autoCommit;
        }

        public virtual Map getTypeMap() => typeMap;

        public virtual short getVersionNumber() => db_access.getVersionNumber();

        public virtual global::oracle.sql.BfileDBAccess createBfileDBAccess() => db_access.createBfileDBAccess();

        public virtual global::oracle.sql.BlobDBAccess createBlobDBAccess() => db_access.createBlobDBAccess();

        public virtual global::oracle.sql.ClobDBAccess createClobDBAccess() => db_access.createClobDBAccess();

        /// <summary>Loads a class by its name; the schema takes no part in the lookup here.</summary>
        public virtual Class classForNameAndSchema(string str1, string str2) => Class.forName(str1);

        public virtual Map getJavaObjectTypeMap() => javaObjectTypeMap;

        public virtual void setJavaObjectTypeMap(Map m) => javaObjectTypeMap = m;

        public virtual oracle.jdbc.OracleConnection getWrapper() => this;

        public virtual void cancel() => db_access.cancel();

        public virtual bool getBigEndian() => db_access.getBigEndian();

        public virtual DBAccess getDBAccess() => db_access;

        public virtual Properties getDBAccessProperties() => db_access.getDBAccessProperties();

        public virtual string getDatabaseProductVersion() => db_access.getVersion();

        public virtual bool getDefaultFixedString() => default_fixed_string;

        public virtual void setDefaultFixedString(bool b) => default_fixed_string = b;

        /// <summary>
        /// The byte key is wrapped in a ByteArrayKey on both put and get, so lookups use the same
        /// key type as stores.
        /// </summary>
        public virtual object getDescriptor(byte[] barr) => descriptorCache.get(new ByteArrayKey(barr));

        public virtual void putDescriptor(byte[] barr, object obj) => descriptorCache.put(new ByteArrayKey(barr), obj);

        public virtual object getDescriptor(string str) => descriptorCache.get(str);

        public virtual void putDescriptor(string str, object obj) => descriptorCache.put(str, obj);

        public virtual void removeDescriptor(string str) => descriptorCache.remove(str);

        public virtual void removeAllDescriptor() => descriptorCache.clear();

        public virtual byte[] getFDO(bool b) => db_access.getFDO(b);

        public virtual void setFDO(byte[] barr) => db_access.setFDO(barr);

        public virtual bool getIncludeSynonyms() => include_synonyms;

        public virtual global::oracle.jdbc.@internal.OracleConnection getPhysicalConnection() => this;

        public virtual bool getRemarksReporting() => remarks_reporting;

        public virtual bool getRestrictGetTables() => restrict_get_tables;

        public virtual short getStructAttrNCsId() => conversion.getNCharSet();

        /// <summary>"CHAR" makes sizes count characters (scaled by the NLS ratio), "BYTE" bytes.</summary>
        public virtual void setDataSizeUnits(string str)
        {
            // With CHAR, the scale is the NLS ratio: a ratio of 3 turns a 10-character define into
            // 30 bytes. Any word other than CHAR or BYTE raises error 68.
            if (String.instancehelper_equalsIgnoreCase(str, "CHAR"))
                dataSizeScale = db_access.getNlsRatio();
            else if (String.instancehelper_equalsIgnoreCase(str, "BYTE"))
                dataSizeScale = 1;
            else
                DBError.throwSqlException(68, "setDataSizeUnits");
        }

        public virtual bool isWrapperFor(Class c) => c.isInstance(this);

        public virtual object unwrap(Class c)
        {
            // Only a class this connection is an instance of may be asked for; the connection
            // itself is returned.
            if (!c.isInstance(this)) DBError.throwSqlException(68, "unwrap");
            return this;
        }
    }
}
