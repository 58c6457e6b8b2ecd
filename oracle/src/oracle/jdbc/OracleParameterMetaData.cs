namespace oracle.jdbc
{
    /// <summary>
    /// Describes the bind parameters of a prepared statement.
    /// </summary>
    public interface OracleParameterMetaData
    {
    }
}
