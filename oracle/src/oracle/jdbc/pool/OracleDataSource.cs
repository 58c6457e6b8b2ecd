/*
 * Holds the connection settings of one Oracle data source, turns them into a JDBC URL in getURL,
 * and opens connections by passing that URL, with the user and password, to one OracleDriver
 * shared by all instances. A URL set with setURL takes precedence. Otherwise the URL is built from
 * the driver type plus either a TNS entry or host, port and SID. The settings leave an instance
 * three ways: .NET serialization through GetObjectData and the protected constructor, a JNDI
 * Reference through getReference and addRefProperties, and copy onto another instance. Each way
 * uses its own property names, so renaming a key in one place does not rename it in the others.
 */
using global::java.lang;
using global::java.sql;
using global::java.util;

namespace oracle.jdbc.pool
{
    /// <summary>
    /// Data source that builds an Oracle URL from its properties and opens connections through the driver.
    /// </summary>
    [global::System.Serializable]
    public class OracleDataSource : Object, global::javax.sql.DataSource, global::javax.naming.Referenceable, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Subclasses overwrite this in their constructors, and copy leaves the target's name as it
        /// is.
        /// </summary>
        protected internal string m_dataSourceName = "OracleDataSource";
        protected internal string m_url;
        protected internal string m_user;
        protected internal string m_password;
        protected internal string m_description;
        protected internal string m_driverType;
        protected internal string m_serverName;
        protected internal string m_databaseName;
        /// <summary>
        /// This is the default protocol; the deserializing constructor replaces it with whatever
        /// was stored, even null.
        /// </summary>
        protected internal string m_networkProtocol = "tcp";
        /// <summary>
        /// Zero until set; getURL writes it as it is, and addRefProperties leaves it out while it
        /// is zero.
        /// </summary>
        protected internal int m_portNumber;
        protected internal string m_tnsEntry;
        /// <summary>
        /// One driver instance serves every data source, and getConnection calls it without
        /// locking.
        /// </summary>
        [global::System.NonSerialized]
        private static global::oracle.jdbc.driver.OracleDriver driver = new global::oracle.jdbc.driver.OracleDriver();

        public OracleDataSource()
        {
        }

        protected OracleDataSource(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Reads back the keys GetObjectData writes. No password key exists, so a deserialized
            // source has a null m_password and getConnection() then sends no password.
            m_dataSourceName = info.GetString("dataSourceName");
            m_url = info.GetString("url");
            m_user = info.GetString("user");
            m_description = info.GetString("description");
            m_driverType = info.GetString("driverType");
            m_serverName = info.GetString("serverName");
            m_databaseName = info.GetString("databaseName");
            m_networkProtocol = info.GetString("networkProtocol");
            m_portNumber = info.GetInt32("portNumber");
            m_tnsEntry = info.GetString("tnsEntry");
        }

        /// <summary>The password is not written out.</summary>
        public virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("dataSourceName", m_dataSourceName);
            info.AddValue("url", m_url);
            info.AddValue("user", m_user);
            info.AddValue("description", m_description);
            info.AddValue("driverType", m_driverType);
            info.AddValue("serverName", m_serverName);
            info.AddValue("databaseName", m_databaseName);
            info.AddValue("networkProtocol", m_networkProtocol);
            info.AddValue("portNumber", m_portNumber);
            info.AddValue("tnsEntry", m_tnsEntry);
        }

        /// <summary>
        /// Uses the stored settings, so setUser and setPassword must be called before this for
        /// their values to reach the driver.
        /// </summary>
        public virtual Connection getConnection() => getConnection(m_user, m_password);

        public virtual Connection getConnection(string user, string password)
        {
            // A null user or password is left out of the properties rather than put in as null, so
            // the driver gets only what was given.
            Properties info = new Properties();
            if (user != null) info.put("user", user);
            if (password != null) info.put("password", password);
            return driver.connect(getURL(), info);
        }

        /// <summary>The URL set, or one built from the driver type and the TNS entry or host, port and SID.</summary>
        public virtual string getURL()
        {
            // Example: driver type thin, server db1, port 1521, protocol tcp, SID orcl and no TNS
            // entry give
            // jdbc:oracle:thin:@(DESCRIPTION=(ADDRESS=(PROTOCOL=tcp)(HOST=db1)(PORT=1521))(CONNECT_DATA=(SID=orcl)));
            // a set URL returns before any of these are checked.
            if (m_url != null) return m_url;
            // Without a driver type, a SQLException carrying the property name is raised through
            // DBError, and no URL is built.
            if (m_driverType == null) DBErrorMissing("driverType");
            // A TNS entry wins over the host settings; with neither, the target is empty and the
            // URL ends at the @.
            string target = m_tnsEntry ?? (m_serverName == null ? "" : "(DESCRIPTION=(ADDRESS=(PROTOCOL=" + m_networkProtocol + ")(HOST=" + m_serverName + ")(PORT=" + m_portNumber + "))(CONNECT_DATA=(SID=" + m_databaseName + ")))");
            return "jdbc:oracle:" + m_driverType + ":@" + target;
        }

        private static void DBErrorMissing(string name) => global::oracle.jdbc.dbaccess.DBError.throwSqlException(67, name);

        public virtual void setURL(string url) => m_url = url;
        public virtual string getUser() => m_user;
        public virtual void setUser(string user) => m_user = user;
        public virtual void setPassword(string password) => m_password = password;
        protected internal virtual string getPassword() => m_password;
        public virtual void setDescription(string description) => m_description = description;
        public virtual void setDriverType(string driverType) => m_driverType = driverType;
        public virtual void setServerName(string serverName) => m_serverName = serverName;
        public virtual void setDatabaseName(string databaseName) => m_databaseName = databaseName;
        public virtual void setNetworkProtocol(string networkProtocol) => m_networkProtocol = networkProtocol;
        public virtual void setPortNumber(int portNumber) => m_portNumber = portNumber;
        public virtual void setTNSEntryName(string tnsEntry) => m_tnsEntry = tnsEntry;

        /// <summary>Copies this source's connection settings onto another data source.</summary>
        protected internal virtual void copy(OracleDataSource ds)
        {
            // The password is copied too, unlike in serialization, so the target can open
            // connections with the same credentials.
            ds.m_url = m_url;
            ds.m_user = m_user;
            ds.m_password = m_password;
            ds.m_description = m_description;
            ds.m_driverType = m_driverType;
            ds.m_serverName = m_serverName;
            ds.m_databaseName = m_databaseName;
            ds.m_networkProtocol = m_networkProtocol;
            ds.m_portNumber = m_portNumber;
            ds.m_tnsEntry = m_tnsEntry;
        }

        public virtual global::javax.naming.Reference getReference()
        {
            // The class name comes from the runtime type, so a subclass records its own class
            // while naming the same factory.
            global::javax.naming.Reference reference = new global::javax.naming.Reference(Object.instancehelper_getClass(this).getName(), "oracle.jdbc.pool.OracleDataSourceFactory", null);
            addRefProperties(reference);
            return reference;
        }

        /// <summary>Writes the settings that are set into the reference, under the names the factory reads.</summary>
        protected internal virtual void addRefProperties(global::javax.naming.Reference reference)
        {
            // Only non-null settings are added, and the keys userName, passWord and tnsentryname
            // differ from the serialization keys.
            if (m_url != null) reference.add(new global::javax.naming.StringRefAddr("url", m_url));
            if (m_user != null) reference.add(new global::javax.naming.StringRefAddr("userName", m_user));
            if (m_password != null) reference.add(new global::javax.naming.StringRefAddr("passWord", m_password));
            if (m_description != null) reference.add(new global::javax.naming.StringRefAddr("description", m_description));
            if (m_driverType != null) reference.add(new global::javax.naming.StringRefAddr("driverType", m_driverType));
            if (m_serverName != null) reference.add(new global::javax.naming.StringRefAddr("serverName", m_serverName));
            if (m_databaseName != null) reference.add(new global::javax.naming.StringRefAddr("databaseName", m_databaseName));
            if (m_networkProtocol != null) reference.add(new global::javax.naming.StringRefAddr("networkProtocol", m_networkProtocol));
            if (m_portNumber != 0) reference.add(new global::javax.naming.StringRefAddr("portNumber", Integer.toString(m_portNumber)));
            if (m_tnsEntry != null) reference.add(new global::javax.naming.StringRefAddr("tnsentryname", m_tnsEntry));
        }

        public virtual global::java.util.logging.Logger getParentLogger() => global::java.util.logging.Logger.getLogger("oracle.jdbc");

        public virtual bool isWrapperFor(Class c) => c.isInstance(this);

        public virtual object unwrap(Class c)
        {
            // For a class this object is not an instance of, a SQLException is raised through
            // DBError; otherwise the same object comes back.
            if (!c.isInstance(this)) global::oracle.jdbc.dbaccess.DBError.throwSqlException(68, "unwrap");
            return this;
        }
    }
}
