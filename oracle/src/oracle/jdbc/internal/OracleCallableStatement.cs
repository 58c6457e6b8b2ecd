namespace oracle.jdbc.@internal
{
    /// <summary>
    /// Driver-internal callable statement contract.
    /// </summary>
    public interface OracleCallableStatement : oracle.jdbc.OracleCallableStatement, OraclePreparedStatement, java.sql.CallableStatement, java.sql.PreparedStatement, java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable, oracle.jdbc.OraclePreparedStatement, oracle.jdbc.OracleStatement, OracleStatement
    {
    }
}
