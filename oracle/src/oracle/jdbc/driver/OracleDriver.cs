using global::java.lang;
using global::java.sql;
using global::java.util;
using global::oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    /// <summary>
    /// The JDBC driver: accepts jdbc:oracle:&lt;protocol&gt;:@&lt;database&gt; URLs and opens a
    /// connection over the DBAccess class of the protocol (thin: the TTC7 protocol, oci8: OCI).
    /// </summary>
    public class OracleDriver : Object, Driver
    {
        private const string URL_PREFIX = "jdbc:oracle:";

        /// <summary>Class-init hook; the driver needs no static setup beyond its fields.</summary>
        public static void __clinit()
        {
        }

        public static void initializeClass()
        {
        }

        public OracleDriver()
        {
        }

        public virtual bool acceptsURL(string url) => url != null && String.instancehelper_startsWith(url, URL_PREFIX);

        /// <summary>Opens a session, or answers null for a URL of another driver.</summary>
        public virtual Connection connect(string url, Properties info)
        {
            if (!acceptsURL(url)) return null;
            // jdbc:oracle:<protocol>:[<user>/<password>]@<database>
            string rest = String.instancehelper_substring(url, URL_PREFIX.Length);
            int at = String.instancehelper_indexOf(rest, "@");
            string left = at < 0 ? rest : String.instancehelper_substring(rest, 0, at);
            string database = at < 0 ? null : String.instancehelper_substring(rest, at + 1);
            string user = info?.getProperty("user");
            string password = info?.getProperty("password");
            int colon = String.instancehelper_indexOf(left, ":");
            string protocol = String.instancehelper_trim(colon < 0 ? left : String.instancehelper_substring(left, 0, colon));
            if (colon >= 0)
            {
                string credentials = String.instancehelper_substring(left, colon + 1);
                int slash = String.instancehelper_indexOf(credentials, "/");
                if (slash >= 0)
                {
                    user = String.instancehelper_substring(credentials, 0, slash);
                    password = String.instancehelper_substring(credentials, slash + 1);
                }
            }
            if (String.instancehelper_length(protocol) == 0) protocol = "oci8";
            string accessClass = null;
            if (String.instancehelper_equals(protocol, "thin"))
                accessClass = "oracle.jdbc.ttc7.TTC7Protocol";
            else if (String.instancehelper_equals(protocol, "oci8") || String.instancehelper_equals(protocol, "oci"))
                accessClass = "oracle.jdbc.oci8.OCIDBAccess";
            else
                DBError.throwSqlException(67, url);
            DBAccess access = null;
            try
            {
                access = (DBAccess)Class.forName(accessClass).newInstance();
            }
            catch (global::System.Exception)
            {
                // No such class here, or one that can't be made (oci8 needs the native client).
                DBError.throwSqlException(67, url);
            }
            return new OracleConnection(access, url, user, password, database, info, protocol);
        }

        /// <summary>The connection of the server session the code runs in; a client has none.</summary>
        public virtual Connection defaultConnection()
        {
            DBError.throwSqlException(67, "jdbc:default:connection");
            return null;
        }

        public virtual global::java.util.logging.Logger getParentLogger() => global::java.util.logging.Logger.getLogger("oracle.jdbc");
    }
}
