/*
 * Wraps one physical connection for a pool and hands out at most one live logical handle at a
 * time. Calls made through the handle go straight to the physical connection. Closing the handle
 * only marks it closed and sends connectionClosed to every registered listener, so the physical
 * connection stays open for reuse. Only close on the pooled connection closes the physical one,
 * and both getConnection and close lock on this object.
 */
using global::java.lang;
using global::java.sql;
using global::java.util;
using global::javax.sql;

namespace oracle.jdbc.pool
{
    /// <summary>
    /// A physical connection kept by a pool. getConnection hands out a logical handle; closing the
    /// handle tells the listeners (the cache) instead of closing the physical connection.
    /// </summary>
    public class OraclePooledConnection : Object, PooledConnection
    {
        private readonly Connection physicalConn;
        /// <summary>
        /// Listeners are called in the order they were added; a listener added twice is called
        /// twice.
        /// </summary>
        private readonly Vector listeners = new Vector();
        private LogicalConnection logicalHandle;
        private long lastAccessedTime;

        public OraclePooledConnection(Connection pc)
        {
            physicalConn = pc;
        }

        public virtual Connection getConnection()
        {
            lock (this)
            {
                // A null physical connection makes every getConnection call raise a SQLException
                // through DBError.
                if (physicalConn == null) global::oracle.jdbc.dbaccess.DBError.throwSqlException(8);
                // A new handle closes the one handed out before, as the pooled connection has one user.
                if (logicalHandle != null) logicalHandle.closed = true;
                logicalHandle = new LogicalConnection(this);
                return logicalHandle;
            }
        }

        public virtual Connection getLogicalHandle() => logicalHandle;

        public virtual void close()
        {
            lock (this)
            {
                // The outstanding handle is marked closed directly, so this close sends listeners
                // no connectionClosed event.
                if (logicalHandle != null) logicalHandle.closed = true;
                logicalHandle = null;
                physicalConn.close();
            }
        }

        public virtual void addConnectionEventListener(ConnectionEventListener l) => listeners.addElement(l);

        public virtual void removeConnectionEventListener(ConnectionEventListener l) => listeners.removeElement(l);

        public virtual void setLastAccessedTime(long t) => lastAccessedTime = t;

        public virtual long getLastAccessedTime() => lastAccessedTime;

        /// <summary>The statement cache size of the physical connection.</summary>
        public virtual void setStmtCacheSize(int size, bool clearMetaData)
        {
            // Does nothing when the physical connection is not an OracleConnection.
            if (physicalConn is global::oracle.jdbc.driver.OracleConnection oc)
                oc.setStmtCacheSize(size, clearMetaData);
        }

        private void logicalClosed()
        {
            // All listeners receive one shared event whose source is this pooled connection.
            ConnectionEvent e = new ConnectionEvent(this);
            for (int i = 0; i < listeners.size(); i++)
                ((ConnectionEventListener)listeners.elementAt(i)).connectionClosed(e);
        }

        /// <summary>The handle a pool user holds: calls go to the physical connection until it is closed.</summary>
        private sealed class LogicalConnection : Object, Connection, Wrapper, AutoCloseable
        {
            private readonly OraclePooledConnection owner;
            internal bool closed;

            internal LogicalConnection(OraclePooledConnection owner) => this.owner = owner;

            private Connection physical()
            {
                // Every delegated call passes through here, so a closed handle fails with a
                // SQLException instead of reaching the physical connection.
                if (closed) global::oracle.jdbc.dbaccess.DBError.throwSqlException(8);
                return owner.physicalConn;
            }

            public void close()
            {
                // A second close returns early, so listeners hear of each handle's close only
                // once; a handle replaced by getConnection is already closed and never notifies
                // them.
                if (closed) return;
                closed = true;
                owner.logicalClosed();
            }

            void global::System.IDisposable.Dispose() => close();

            public bool isClosed() => closed;

            public PreparedStatement prepareStatement(string sql) => physical().prepareStatement(sql);

            public Statement createStatement() => physical().createStatement();

            public CallableStatement prepareCall(string sql) => physical().prepareCall(sql);

            public void commit() => physical().commit();

            public void rollback() => physical().rollback();

            public bool getAutoCommit() => physical().getAutoCommit();

            public void setAutoCommit(bool autoCommit) => physical().setAutoCommit(autoCommit);

            /// <summary>
            /// Also answers true for the physical connection's type, even after the handle is
            /// closed.
            /// </summary>
            public bool isWrapperFor(Class c) => c.isInstance(this) || c.isInstance(owner.physicalConn);

            /// <summary>
            /// Asking for the physical connection's type returns the physical connection itself,
            /// which fails once the handle is closed.
            /// </summary>
            public object unwrap(Class c) => c.isInstance(this) ? this : physical();
        }
    }
}
