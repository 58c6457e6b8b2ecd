using global::java.lang;

namespace oracle.jdbc.oci8
{
    /// <summary>
    /// DBAccess over the OCI client library. The library's calls are native; this machine has no
    /// OCI client, so the class stays abstract and the driver reports the oci8 protocol unavailable.
    /// </summary>
    public abstract class OCIDBAccess : global::oracle.jdbc.dbaccess.DBAccess
    {
        /// <summary>Bytes per character from the server's character set to the client's.</summary>
        public abstract int getS2CNlsRatio();
    }
}
