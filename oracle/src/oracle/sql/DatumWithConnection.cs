/*
 * Keeps the internal Oracle connection that a data value belongs to and hands out several views of
 * it. setPhysicalConnectionOf stores the physical connection found inside whatever Connection it
 * is given. Most getters go through getPhysicalConnection, which falls back to the driver's
 * default connection when none is set and caches it in the shared field. getJavaSqlConnection and
 * getOracleConnection return that connection's wrapper. getConnection reads the field directly and
 * turns a connection of the wrong type into SQL error 103. The static assertNotNull overloads pass
 * a null connection or type descriptor to DBError.check_error.
 */
using global::oracle.jdbc.@internal;
using global::oracle.jdbc.driver;
using global::java.sql;
using global::java.lang;

namespace oracle.sql
{
    /// <summary>
    /// Base for data values that keep the physical connection they belong to.
    /// </summary>
    public abstract class DatumWithConnection : Datum
    {
        /// <summary>
        /// Leaves the connection unset, so the first call through getPhysicalConnection performs
        /// the default-connection lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 186, 232, 34, 231, 92})]
        public DatumWithConnection()
        {
            physicalConnection = null;
        }

        /// <summary>
        /// Null means either nothing was set or the default lookup failed. It is filled by
        /// setPhysicalConnectionOf or lazily by getPhysicalConnection, and it is read by every
        /// getter.
        /// </summary>
        private global::oracle.jdbc.@internal.OracleConnection physicalConnection;
        
        /// <summary>
        /// Hands the bytes to Datum; the connection starts unset, as in the no-argument
        /// constructor.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 182, 233, 38, 231, 88})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public DatumWithConnection(byte[] barr) : base(barr)
        {
            physicalConnection = null;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        0, 99, 238, 60})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public static void assertNotNull(java.sql.Connection c)
        {
            // A non-null connection passes through with no call made.
            if (c == null)
            {
                // Reported as code 68 with a fixed message.
                global::oracle.jdbc.dbaccess.DBError.check_error(68, "Connection is null");
            }
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        7, 99, 233, 60})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public static void assertNotNull(TypeDescriptor td)
        {
            // A non-null descriptor passes through with no call made.
            if (td == null)
            {
                // A missing descriptor is reported as code 61.
                global::oracle.jdbc.dbaccess.DBError.check_error(61);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [global::System.ObsoleteAttribute()]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 76, 130, 95, 2, 162, 225, 77, 231, 77})]
        public virtual global::oracle.jdbc.driver.OracleConnection getConnection()
        {
            // Unlike the other getters, this reads the field directly. It never tries the default
            // connection, so it returns null when nothing has been set or cached yet.
            global::oracle.jdbc.driver.OracleConnection result = null;
            try
            {
                // Only the cast can fail. A null physicalConnection casts to null without
                // throwing, so null can be returned.
                result = (global::oracle.jdbc.driver.OracleConnection)this.physicalConnection;
            }
            catch (global::System.InvalidCastException)
            {
                // A connection of another implementation type is reported as SQL error 103 instead
                // of InvalidCastException.
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(103);
            }
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(160)]
        public virtual global::oracle.jdbc.@internal.OracleConnection getInternalConnection()
        {
            // Returns the same object as getPhysicalConnection, including its default-connection
            // fallback and a possible null.
            return getPhysicalConnection();
        }

        /// <summary>
        /// Goes through getPhysicalConnection, so an unset value first picks up and caches the
        /// default connection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(107)]
        public virtual java.sql.Connection getJavaSqlConnection()
        {
            // Returns the wrapper of the physical connection, which need not be the Connection
            // first passed in.
            return getPhysicalConnection().getWrapper();
        }

        /// <summary>
        /// Gives the same wrapper as getJavaSqlConnection, typed as the Oracle connection
        /// interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(132)]
        public virtual global::oracle.jdbc.OracleConnection getOracleConnection()
        {
            return getPhysicalConnection().getWrapper();
        }

        /// <summary>
        /// Replaces whatever connection is held, including one cached from the default lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            31, 236, 51})]
        public virtual void setPhysicalConnectionOf(java.sql.Connection c)
        {
            // The physical connection is resolved once, at the time of the call.
            this.physicalConnection = global::oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(c);
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 163, 136, 225, 73, 42, 245, 56, 226, 75, 
            225, 53, 226, 77})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual global::oracle.jdbc.@internal.OracleConnection getPhysicalConnection()
        {
            // With no connection set, the driver's default connection is tried and then kept for
            // later calls.
            if (this.physicalConnection == null)
            {
                // The field stays null after a failed lookup, so each later call tries the default
                // connection again until one is obtained.
                try
                {
                    // Any SQLException is discarded, and null is returned when no default
                    // connection is obtained.
                    this.physicalConnection = (global::oracle.jdbc.@internal.OracleConnection)new global::oracle.jdbc.driver.OracleDriver().defaultConnection();
                }
                catch (global::java.sql.SQLException)
                {
                }
            }
            // This is the connection set by the caller, a cached default connection, or null.
            return this.physicalConnection;
        }
    }
}
