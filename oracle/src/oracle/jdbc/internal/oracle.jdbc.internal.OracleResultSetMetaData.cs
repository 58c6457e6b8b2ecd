namespace oracle.jdbc.@internal
{
	/// <summary>The driver-internal view of result set metadata.</summary>
	public interface OracleResultSetMetaData : oracle.jdbc.OracleResultSetMetaData, java.sql.ResultSetMetaData, java.sql.Wrapper
	{
	}
}
