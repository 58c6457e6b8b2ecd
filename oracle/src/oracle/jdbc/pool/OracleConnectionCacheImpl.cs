/*
 * Pools physical database connections obtained from a ConnectionPoolDataSource and hands out
 * logical Connections from them under one of three schemes governing the _MAX_LIMIT bound. Idle
 * pooled connections sit on the m_cache stack and checked-out ones in m_activeCache; m_cacheSize
 * counts both, m_activeSize only the checked-out ones. A request goes through getConnection to
 * getPooledConnection, which pops an idle connection, creates one through
 * getNewPoolOrXAConnection, returns null, or waits on the m_cache monitor until
 * putConnectionToCache pushes one back and notifies. Returned connections come back through
 * reusePooledConnection, which either re-stacks or closes them. Setters either reject bad
 * arguments with an SQLException or substitute defaults and chain an SQLWarning that getWarnings
 * exposes.
 */
using System;
using System.Runtime.CompilerServices;


namespace oracle.jdbc.pool
{
	/// <summary>
	/// Extends OracleDataSource, so the user, password and other settings inherited from it feed
	/// new connections when getNewPoolOrXAConnection copies them into a fresh pool data source.
	/// </summary>
	[global::System.Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"oracle.jdbc.pool.OracleConnectionCache", 
		"java.io.Serializable", 
		"javax.naming.Referenceable"
	})]
	public class OracleConnectionCacheImpl : global::oracle.jdbc.pool.OracleDataSource, global::oracle.jdbc.pool.OracleConnectionCache, global::javax.sql.DataSource, global::javax.sql.CommonDataSource, global::java.sql.Wrapper, global::java.io.Serializable.__Interface, global::javax.naming.Referenceable
	{
		// Source of new physical connections; may be null until the first request, when
		// getNewPoolOrXAConnection builds one from this data source's own settings. Its user and
		// password are what later requests are checked against.
		protected internal global::javax.sql.ConnectionPoolDataSource m_cpds;
		
		// Lower bound pre-filled by setMinLimit; both limit setters keep it at or below
		// _MAX_LIMIT.
		protected internal int _MIN_LIMIT;
		
		// Upper bound on m_cacheSize for the fixed schemes; DYNAMIC_SCHEME may exceed it and trims
		// back as connections are returned.
		protected internal int _MAX_LIMIT;
		
		// Copied into each instance by the constructor and compared against in getReference, which
		// omits limits equal to these defaults.
		protected internal static int _DEFAULT_MIN_LIMIT = 0;
		
		protected internal static int _DEFAULT_MAX_LIMIT = 10;
		
		// -1 marks a timeout as unset; the timeout setters store it when given a non-positive
		// value.
		protected internal const int DEFAULT_CACHE_TIMEOUT = -1;
		
		// Also restored by setThreadWakeUpInterval when it receives a non-positive value.
		protected internal const int DEFAULT_THREAD_INTERVAL = 900;
		
		protected internal long m_cacheTTLTimeOut;
		
		protected internal long m_cacheInactivityTimeOut;
		
		// In seconds; getPooledConnection multiplies it by 1000 and enforces it only when
		// positive.
		protected internal long m_cacheFixedWaitTimeOut;
		
		protected internal long m_threadInterval;
		
		// Idle connections, reused last-in first-out; also the monitor that FIXED_WAIT_SCHEME
		// requests wait on.
		internal global::java.util.Stack m_cache;
		
		// Checked-out connections keyed by themselves, so each can be found and removed by the
		// connection alone.
		internal global::java.util.Hashtable m_activeCache;
		
		// Counts every connection created and not yet closed, idle and checked out alike.
		protected internal int m_cacheSize;
		
		// Counts only connections currently checked out.
		protected internal int m_activeSize;
		
		protected internal int m_cacheScheme;
		
		public const long DEFAULT_FIXED_WAIT_IDLE_TIME = 30L;
		
		// Seconds per wait slice in FIXED_WAIT_SCHEME; -1 means use DEFAULT_FIXED_WAIT_IDLE_TIME.
		protected internal long m_fixedWaitIdleTime;
		
		public const int DYNAMIC_SCHEME = 1;
		
		public const int FIXED_WAIT_SCHEME = 2;
		
		public const int FIXED_RETURN_NULL_SCHEME = 3;
		
		// Registered on each connection while it is checked out and removed again when it is
		// detached.
		protected internal global::oracle.jdbc.pool.OracleConnectionEventListener m_ocel;
		
		// Applied to each pooled connection both at creation and every time it is handed out, so a
		// changed size also reaches reused connections.
		protected internal int m_stmtCacheSize;
		
		protected internal bool m_stmtClearMetaData;
		
		// Created lazily by the TTL and inactivity setters and started only when they receive a
		// positive value.
		protected internal global::oracle.jdbc.pool.OracleConnectionCacheTimeOutThread m_timeOutThread;
		
		// Chain of non-fatal setter problems; cleared by clearWarnings and by close.
		internal global::java.sql.SQLWarning m_warning;
		
		// Sets every field to its default, then builds empty collections and the event listener
		// bound to this cache. cpds may be null; the parameterless constructor passes null.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public OracleConnectionCacheImpl(global::javax.sql.ConnectionPoolDataSource cpds)
		{
			this.m_cpds = null;
			this._MIN_LIMIT = OracleConnectionCacheImpl._DEFAULT_MIN_LIMIT;
			this._MAX_LIMIT = OracleConnectionCacheImpl._DEFAULT_MAX_LIMIT;
			this.m_cacheTTLTimeOut = DEFAULT_CACHE_TIMEOUT;
			this.m_cacheInactivityTimeOut = DEFAULT_CACHE_TIMEOUT;
			this.m_cacheFixedWaitTimeOut = DEFAULT_CACHE_TIMEOUT;
			this.m_threadInterval = DEFAULT_THREAD_INTERVAL;
			this.m_cache = null;
			this.m_activeCache = null;
			this.m_cacheSize = 0;
			this.m_activeSize = 0;
			this.m_fixedWaitIdleTime = DEFAULT_CACHE_TIMEOUT;
			this.m_ocel = null;
			this.m_stmtCacheSize = 0;
			this.m_stmtClearMetaData = false;
			this.m_timeOutThread = null;
			this.m_warning = null;
			this.m_cacheScheme = DYNAMIC_SCHEME;
			this.m_cache = new global::java.util.Stack();
			this.m_activeCache = new global::java.util.Hashtable();
			this.m_cacheSize = 0;
			this.m_activeSize = 0;
			this.m_cpds = cpds;
			this.m_ocel = new global::oracle.jdbc.pool.OracleConnectionEventListener(this);
			this.m_dataSourceName = "OracleConnectionCacheImpl";
		}
		
		// Starts the timeout thread if it is not running; callers create m_timeOutThread first. A
		// Java thread can be started only once, so start on a thread that has already run throws
		// IllegalThreadStateException, which is swallowed here.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		private void checkAndStartTimeOutThread()
		{
			try
			{
				if (!this.m_timeOutThread.isAlive())
				{
					this.m_timeOutThread.start();
				}
			}
			catch (global::java.lang.IllegalThreadStateException)
			{
			}
		}
		
		// Validates credentials for requests served from existing connections. A non-null user or
		// password must equal, case-sensitively, the one held by m_cpds, or DBError raises code
		// 79; null arguments always pass. With m_cpds null the configured values are null, so any
		// non-null argument fails.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		private void checkCredentials(string str1, string str2)
		{
			string configuredUser = null;
			string configuredPassword = null;
			if (this.m_cpds != null)
			{
				configuredUser = ((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).getUser();
				configuredPassword = ((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).getPassword();
			}
			if ((str1 != null && !global::java.lang.String.instancehelper_equals(str1, configuredUser)) || (str2 != null && !global::java.lang.String.instancehelper_equals(str2, configuredPassword)))
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(79);
			}
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual void clearWarnings()
		{
			this.m_warning = null;
		}
		
		// Lowers m_cacheSize, closes the physical connection and drops it from the idle stack if
		// present; removeElement does nothing when it is absent, so checked-out connections can
		// pass through too.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void closeSingleConnection(global::javax.sql.PooledConnection pc)
		{
			this.m_cacheSize--;
			pc.close();
			this.removeConnectionFromCache(pc);
		}
		
		// Takes a connection out of the checked-out set and unregisters the listener; callers then
		// either re-stack or close it.
		private void detachSingleConnection(global::javax.sql.PooledConnection pc)
		{
			this.m_activeSize--;
			pc.removeConnectionEventListener(this.m_ocel);
			this.m_activeCache.remove(pc);
		}
		
		// Returns the pooled connection's logical Connection stamped with the current time, or
		// null when FIXED_RETURN_NULL_SCHEME finds the pool full.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override global::java.sql.Connection getConnection(string str1, string str2)
		{
			global::javax.sql.PooledConnection pooledConnection = this.getPooledConnection(str1, str2);
			if (pooledConnection != null)
			{
				global::java.sql.Connection connection = pooledConnection.getConnection();
				if (connection != null)
				{
					((global::oracle.jdbc.driver.OracleConnection) connection).setStartTime(global::java.lang.System.currentTimeMillis());
				}
				return connection;
			}
			return null;
		}
		
		// Creates one physical connection. Without a ConnectionPoolDataSource it requires m_user
		// and m_password (else code 79) and builds an OracleConnectionPoolDataSource holding a
		// copy of this data source's settings, which is then kept for later calls.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		internal virtual global::javax.sql.PooledConnection getNewPoolOrXAConnection()
		{
			if (this.m_cpds == null)
			{
				if (this.m_user == null || this.m_password == null)
				{
					global::oracle.jdbc.dbaccess.DBError.throwSqlException(79);
				}
				this.m_cpds = new global::oracle.jdbc.pool.OracleConnectionPoolDataSource();
				this.copy((global::oracle.jdbc.pool.OracleDataSource) this.m_cpds);
			}
			global::javax.sql.PooledConnection pooledConnection = this.m_cpds.getPooledConnection();
			((global::oracle.jdbc.pool.OraclePooledConnection) pooledConnection).setStmtCacheSize(this.m_stmtCacheSize, this.m_stmtClearMetaData);
			return pooledConnection;
		}
		
		// Takes one of three paths. If a connection is idle, it checks credentials and pops it. If
		// none is idle, it creates one when below _MAX_LIMIT or in DYNAMIC_SCHEME. Otherwise
		// FIXED_RETURN_NULL_SCHEME returns null and FIXED_WAIT_SCHEME blocks until one is pushed
		// back. Example: max 10, 10 created, none idle: DYNAMIC makes an eleventh,
		// FIXED_RETURN_NULL returns null, FIXED_WAIT waits.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		protected internal virtual global::javax.sql.PooledConnection getPooledConnection(string str1, string str2)
		{
			global::javax.sql.PooledConnection pooledConnection;
			if (!this.m_cache.empty())
			{
				this.checkCredentials(str1, str2);
				pooledConnection = this.removeConnectionFromCache();
			}
			else if (this.m_cacheSize < this._MAX_LIMIT || this.m_cacheScheme == DYNAMIC_SCHEME)
			{
				string configuredUser = null;
				string configuredPassword = null;
				if (this.m_cpds != null)
				{
					configuredUser = ((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).getUser();
					configuredPassword = ((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).getPassword();
				}
				// Once any connection exists, a differing user or password (compared ignoring
				// case) is rejected with code 79. With none yet, non-null credentials replace the
				// configured ones, so the first connection is created with them.
				if (this.m_cacheSize > 0 && str1 != null && !global::java.lang.String.instancehelper_equalsIgnoreCase(str1, configuredUser))
				{
					global::oracle.jdbc.dbaccess.DBError.throwSqlException(79);
				}
				else if (str1 != null)
				{
					this.m_user = str1;
					if (this.m_cpds != null)
					{
						((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).setUser(str1);
					}
				}
				if (this.m_cacheSize > 0 && str2 != null && !global::java.lang.String.instancehelper_equalsIgnoreCase(str2, configuredPassword))
				{
					global::oracle.jdbc.dbaccess.DBError.throwSqlException(79);
				}
				else if (str2 != null)
				{
					this.m_password = str2;
					if (this.m_cpds != null)
					{
						((global::oracle.jdbc.pool.OracleConnectionPoolDataSource) this.m_cpds).setPassword(str2);
					}
				}
				// Counted immediately, so m_cacheSize includes this connection before it is handed
				// out.
				pooledConnection = this.getNewPoolOrXAConnection();
				this.m_cacheSize++;
			}
			else
			{
				if (this.m_cacheScheme == FIXED_RETURN_NULL_SCHEME)
				{
					return null;
				}
				this.checkCredentials(str1, str2);
				// Start of the total wait, so the overall timeout spans several wait slices.
				long waitStart = global::java.lang.System.currentTimeMillis();
				while (this.m_cache.empty())
				{
					// Only a positive timeout ends the loop, with code 126; the elapsed time is
					// checked only between waits, so the limit is noticed at slice boundaries or
					// on wake-up.
					if (this.m_cacheFixedWaitTimeOut > 0L && global::java.lang.System.currentTimeMillis() - waitStart > this.m_cacheFixedWaitTimeOut * 1000L)
					{
						global::oracle.jdbc.dbaccess.DBError.throwSqlException(126);
					}
					// Waiting requires holding the m_cache monitor. wait releases it until
					// putConnectionToCache notifies or the slice ends; an interruption simply
					// re-runs the loop check.
					lock (this.m_cache)
					{
						try
						{
							// Example: idle time -1 gives 30 * 1000 = 30000 ms; idle time 5 gives
							// 5000 ms.
							long waitMillis = ((this.m_fixedWaitIdleTime != -1L) ? this.m_fixedWaitIdleTime : DEFAULT_FIXED_WAIT_IDLE_TIME) * 1000L;
							global::java.lang.Object.instancehelper_wait(this.m_cache, waitMillis);
						}
						catch (global::java.lang.InterruptedException)
						{
						}
					}
				}
				pooledConnection = this.removeConnectionFromCache();
			}
			// Registers the connection as checked out: listener added, tracked in m_activeCache,
			// counted in m_activeSize, statement-cache settings reapplied.
			if (pooledConnection != null)
			{
				pooledConnection.addConnectionEventListener(this.m_ocel);
				this.m_activeCache.put(pooledConnection, pooledConnection);
				this.m_activeSize++;
				((global::oracle.jdbc.pool.OraclePooledConnection) pooledConnection).setStmtCacheSize(this.m_stmtCacheSize, this.m_stmtClearMetaData);
			}
			return pooledConnection;
		}
		
		// Stamps the last-access time, pushes the connection onto the idle stack, then wakes one
		// waiter on m_cache. notify needs the monitor held; the finally releases it if notify
		// throws, and the last Exit releases it otherwise, so it is released once either way.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		private void putConnectionToCache(global::javax.sql.PooledConnection pc)
		{
			((global::oracle.jdbc.pool.OraclePooledConnection) pc).setLastAccessedTime(global::java.lang.System.currentTimeMillis());
			this.m_cache.push(pc);
			global::java.util.Stack cache;
			global::System.Threading.Monitor.Enter(cache = this.m_cache);
			bool notified = default(bool);
			try
			{
				global::java.lang.Object.instancehelper_notify(this.m_cache);
				notified = true;
			}
			finally
			{
				if (!notified)
				{
					global::System.Threading.Monitor.Exit(cache);
				}
			}
			global::System.Threading.Monitor.Exit(cache);
		}
		
		// Pops the most recently returned idle connection; callers check emptiness first because
		// Stack.pop throws on an empty stack.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		private global::javax.sql.PooledConnection removeConnectionFromCache()
		{
			return (global::javax.sql.PooledConnection) this.m_cache.pop();
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		private void removeConnectionFromCache(global::javax.sql.PooledConnection pc)
		{
			this.m_cache.removeElement(pc);
		}
		
		// Handles a connection coming back from use. In DYNAMIC_SCHEME, while more connections
		// exist than _MAX_LIMIT, it is closed instead of stacked. Example: max 10, cacheSize 12:
		// it is closed and cacheSize becomes 11; at exactly 10 it is stacked.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual void reusePooledConnection(global::javax.sql.PooledConnection pc)
		{
			this.detachSingleConnection(pc);
			if (this.m_cacheSize > this._MAX_LIMIT && this.m_cacheScheme == DYNAMIC_SCHEME)
			{
				this.closeSingleConnection(pc);
			}
			else
			{
				this.putConnectionToCache(pc);
			}
		}
		
		// Rejects negative sizes with code 68; a size of 0 makes isStmtCacheEnabled false. Takes
		// effect on connections as they are next created or handed out.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setStmtCacheSize(int i, bool b)
		{
			if (i < 0)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			this.m_stmtCacheSize = i;
			this.m_stmtClearMetaData = b != false;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public OracleConnectionCacheImpl() : this(null)
		{
		}
		
		// Returns every checked-out connection through reusePooledConnection, closes all idle
		// ones, then drops the collections, listener, data source and thread. With those fields
		// null the instance can no longer serve requests.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual void close()
		{
			global::java.util.Enumeration enumeration = this.m_activeCache.keys();
			while (enumeration.hasMoreElements())
			{
				global::javax.sql.PooledConnection pc = (global::javax.sql.PooledConnection) enumeration.nextElement();
				global::javax.sql.PooledConnection pc2 = (global::javax.sql.PooledConnection) this.m_activeCache.get(pc);
				this.reusePooledConnection(pc2);
			}
			// closeSingleConnection removes the peeked connection from the stack, which is what
			// lets this loop advance.
			while (!this.m_cache.empty())
			{
				this.closeSingleConnection((global::javax.sql.PooledConnection) this.m_cache.peek());
			}
			this.m_cache = null;
			this.m_activeCache = null;
			this.m_ocel = null;
			this.m_cpds = null;
			this.m_timeOutThread = null;
			this.clearWarnings();
		}
		
		// Discards a connection instead of reusing it: it leaves the checked-out set, is closed,
		// and m_cacheSize drops by one.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual void closePooledConnection(global::javax.sql.PooledConnection pc)
		{
			this.detachSingleConnection(pc);
			this.closeSingleConnection(pc);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getActiveSize()
		{
			return this.m_activeSize;
		}
		
		// Reports the effective wait slice, mapping the unset -1 to 30.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual long getCacheFixedWaitIdleTime()
		{
			if (this.m_fixedWaitIdleTime == -1L)
			{
				return DEFAULT_FIXED_WAIT_IDLE_TIME;
			}
			return this.m_fixedWaitIdleTime;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual long getCacheFixedWaitTimeout()
		{
			return this.m_cacheFixedWaitTimeOut;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual long getCacheInactivityTimeout()
		{
			return this.m_cacheInactivityTimeOut;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getCacheScheme()
		{
			return this.m_cacheScheme;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getCacheSize()
		{
			return this.m_cacheSize;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual long getCacheTimeToLiveTimeout()
		{
			return this.m_cacheTTLTimeOut;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override global::java.sql.Connection getConnection()
		{
			return this.getConnection(this.m_user, this.m_password);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getMaxLimit()
		{
			return this._MAX_LIMIT;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getMinLimit()
		{
			return this._MIN_LIMIT;
		}
		
		// Builds a JNDI Reference for OracleDataSourceFactory from the base properties plus only
		// those cache settings that differ from the defaults. Example: max 20, min 0 and dynamic
		// scheme add just maxLimit = "20".
		[global::IKVM.Attributes.Throws(new string[] {
			"javax.naming.NamingException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override global::javax.naming.Reference getReference()
		{
			global::javax.naming.Reference reference = new global::javax.naming.Reference(global::java.lang.Object.instancehelper_getClass(this).getName(), "oracle.jdbc.pool.OracleDataSourceFactory", null);
			base.addRefProperties(reference);
			if (this._MIN_LIMIT != OracleConnectionCacheImpl._DEFAULT_MIN_LIMIT)
			{
				reference.add(new global::javax.naming.StringRefAddr("minLimit", global::java.lang.Integer.toString(this._MIN_LIMIT)));
			}
			if (this._MAX_LIMIT != OracleConnectionCacheImpl._DEFAULT_MAX_LIMIT)
			{
				reference.add(new global::javax.naming.StringRefAddr("maxLimit", global::java.lang.Integer.toString(this._MAX_LIMIT)));
			}
			if (this.m_cacheScheme != DYNAMIC_SCHEME)
			{
				reference.add(new global::javax.naming.StringRefAddr("cacheScheme", global::java.lang.Integer.toString(this.m_cacheScheme)));
			}
			return reference;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual int getStmtCacheSize()
		{
			return this.m_stmtCacheSize;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual long getThreadWakeUpInterval()
		{
			return this.m_threadInterval;
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		public virtual global::java.sql.SQLWarning getWarnings()
		{
			return this.m_warning;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal virtual bool isStmtCacheEnabled()
		{
			return this.m_stmtCacheSize > 0;
		}
		
		// Applies only in FIXED_WAIT_SCHEME; otherwise the value is left unchanged and a warning
		// is added, so the scheme must be set first. Non-positive values fall back to 30 with a
		// warning.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheFixedWaitIdleTime(long l)
		{
			if (this.m_cacheScheme == FIXED_WAIT_SCHEME)
			{
				if (l <= 0L)
				{
					this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 68);
					this.m_fixedWaitIdleTime = DEFAULT_FIXED_WAIT_IDLE_TIME;
				}
				else
				{
					this.m_fixedWaitIdleTime = l;
				}
			}
			else
			{
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, new global::java.sql.SQLWarning("Caching scheme is not FIXED_WAIT_SCHEME"));
			}
		}
		
		// Non-positive input turns the overall wait limit off (-1) and adds a warning; positive
		// values are seconds.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheFixedWaitTimeout(long l)
		{
			if (l <= 0L)
			{
				this.m_cacheFixedWaitTimeOut = DEFAULT_CACHE_TIMEOUT;
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 127);
			}
			else
			{
				this.m_cacheFixedWaitTimeOut = l;
			}
		}
		
		// Creates the timeout thread on the first call even for invalid input, but starts it only
		// for a positive timeout; non-positive input stores -1 and adds a warning.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheInactivityTimeout(long l)
		{
			if (this.m_timeOutThread == null)
			{
				this.m_timeOutThread = new global::oracle.jdbc.pool.OracleConnectionCacheTimeOutThread(this);
			}
			if (l <= 0L)
			{
				this.m_cacheInactivityTimeOut = DEFAULT_CACHE_TIMEOUT;
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 124);
			}
			else
			{
				this.m_cacheInactivityTimeOut = l;
				this.checkAndStartTimeOutThread();
			}
		}
		
		// Accepts only the three scheme constants; anything else raises code 68 and leaves the
		// scheme unchanged.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheScheme(int i)
		{
			if (i != DYNAMIC_SCHEME && i != FIXED_RETURN_NULL_SCHEME && i != FIXED_WAIT_SCHEME)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
				return;
			}
			this.m_cacheScheme = i;
		}
		
		// Matches the constant names ignoring case, e.g. "fixed_wait_scheme" selects
		// FIXED_WAIT_SCHEME.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheScheme(string str)
		{
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "DYNAMIC_SCHEME"))
			{
				this.m_cacheScheme = DYNAMIC_SCHEME;
			}
			else if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "FIXED_RETURN_NULL_SCHEME"))
			{
				this.m_cacheScheme = FIXED_RETURN_NULL_SCHEME;
			}
			else if (global::java.lang.String.instancehelper_equalsIgnoreCase(str, "FIXED_WAIT_SCHEME"))
			{
				this.m_cacheScheme = FIXED_WAIT_SCHEME;
			}
			else
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
		}
		
		// Follows the same pattern as setCacheInactivityTimeout, for the time-to-live value.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setCacheTimeToLiveTimeout(long l)
		{
			if (this.m_timeOutThread == null)
			{
				this.m_timeOutThread = new global::oracle.jdbc.pool.OracleConnectionCacheTimeOutThread(this);
			}
			if (l <= 0L)
			{
				this.m_cacheTTLTimeOut = DEFAULT_CACHE_TIMEOUT;
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 111);
			}
			else
			{
				this.m_cacheTTLTimeOut = l;
				this.checkAndStartTimeOutThread();
			}
		}
		
		// Refused with code 78 once any connection exists, because both connection creation and
		// the credential checks read m_cpds.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setConnectionPoolDataSource(global::javax.sql.ConnectionPoolDataSource cpds)
		{
			if (this.m_cacheSize > 0)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(78);
			}
			this.m_cpds = cpds;
		}
		
		// Rejects negatives and values below _MIN_LIMIT. In the fixed schemes it shrinks the pool
		// by closing idle connections from the top of the stack. Example: cacheSize 12, new max 8:
		// four idle ones are popped and closed, then cacheSize is set to 8. DYNAMIC_SCHEME leaves
		// the excess for reusePooledConnection to trim.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setMaxLimit(int i)
		{
			if (i < 0 || i < this._MIN_LIMIT)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			this._MAX_LIMIT = i;
			if (this.m_cacheSize > this._MAX_LIMIT && this.m_cacheScheme != DYNAMIC_SCHEME)
			{
				for (int j = this._MAX_LIMIT; j < this.m_cacheSize; j++)
				{
					// Raises code 78 when fewer idle connections exist than need closing.
					if (this.m_cache.empty())
					{
						global::oracle.jdbc.dbaccess.DBError.throwSqlException(78);
						continue;
					}
					global::javax.sql.PooledConnection pooledConnection = this.removeConnectionFromCache();
					pooledConnection.close();
				}
				this.m_cacheSize = this._MAX_LIMIT;
			}
		}
		
		// Rejects negatives and values above _MAX_LIMIT, then pre-creates idle connections up to
		// the new minimum. Example: cacheSize 2, new min 5: three are created and stacked, and
		// cacheSize becomes 5. Lowering the minimum closes nothing.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setMinLimit(int i)
		{
			if (i < 0 || i > this._MAX_LIMIT)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			this._MIN_LIMIT = i;
			if (this.m_cacheSize < this._MIN_LIMIT)
			{
				for (int j = this.m_cacheSize; j < this._MIN_LIMIT; j++)
				{
					global::javax.sql.PooledConnection pooledConnection = this.getNewPoolOrXAConnection();
					this.putConnectionToCache(pooledConnection);
				}
				this.m_cacheSize = this._MIN_LIMIT;
			}
		}
		
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setStmtCacheSize(int i)
		{
			this.setStmtCacheSize(i, false);
		}
		
		// Falls back to the default with a warning on non-positive input, then adds another
		// warning if the interval exceeds a positive TTL or inactivity timeout. Example: TTL 600
		// with interval 900 triggers that second warning.
		[global::IKVM.Attributes.Throws(new string[] {
			"java.sql.SQLException"
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void setThreadWakeUpInterval(long l)
		{
			if (l <= 0L)
			{
				this.m_threadInterval = DEFAULT_THREAD_INTERVAL;
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 112);
			}
			else
			{
				this.m_threadInterval = l;
			}
			if ((this.m_cacheTTLTimeOut > 0L && this.m_threadInterval > this.m_cacheTTLTimeOut) || (this.m_cacheInactivityTimeOut > 0L && this.m_threadInterval > this.m_cacheInactivityTimeOut))
			{
				this.m_warning = global::oracle.jdbc.dbaccess.DBError.addSqlWarning(this.m_warning, 113);
			}
		}
		
		// Lets the cache be passed where java.io.Serializable is expected by wrapping the
		// reference in that interface's value type.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(OracleConnectionCacheImpl A_0)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = A_0;
			return result;
		}
		
		// Calling through CommonDataSource always throws AbstractMethodError.
		[global::IKVM.Attributes.HideFromJava]
		global::java.util.logging.Logger global::javax.sql.CommonDataSource.getParentLogger()
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.pool.OracleConnectionCacheImpl.getParentLogger()Ljava.util.logging.Logger;");
		}

		// Calling through Wrapper always throws AbstractMethodError.
		[global::IKVM.Attributes.HideFromJava]
		object global::java.sql.Wrapper.unwrap(global::java.lang.Class arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.pool.OracleConnectionCacheImpl.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}

		// Calling through Wrapper always throws AbstractMethodError.
		[global::IKVM.Attributes.HideFromJava]
		bool global::java.sql.Wrapper.isWrapperFor(global::java.lang.Class arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.pool.OracleConnectionCacheImpl.isWrapperFor(Ljava.lang.Class;)Z");
		}

		// Deserialization constructor; it passes the serialized state straight to the base class.
		[global::IKVM.Attributes.HideFromJava]
		protected OracleConnectionCacheImpl(global::System.Runtime.Serialization.SerializationInfo A_0, global::System.Runtime.Serialization.StreamingContext A_1) : base(A_0, A_1)
		{
		}
	}
}
