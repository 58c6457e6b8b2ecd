namespace oracle.jdbc
{
    /// <summary>
    /// Public Oracle callable statement contract.
    /// </summary>
    public interface OracleCallableStatement : java.sql.CallableStatement, OraclePreparedStatement, java.sql.PreparedStatement, java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable, OracleStatement
    {
    }
}
