namespace oracle.jdbc
{
    /// <summary>
    /// Public Oracle connection contract: java.sql.Connection plus the Oracle extensions callers use.
    /// </summary>
    public interface OracleConnection : java.sql.Connection, java.sql.Wrapper, java.lang.AutoCloseable
    {
        string getUserName();

        string getSessionTimeZone();

        object getDescriptor(string str);

        void putDescriptor(string str, object obj);
    }
}
