namespace oracle.jdbc.@internal
{
	/// <summary>The driver-internal view of an object type's attribute metadata.</summary>
	public interface StructMetaData : oracle.jdbc.StructMetaData, OracleResultSetMetaData, oracle.jdbc.OracleResultSetMetaData, java.sql.ResultSetMetaData, java.sql.Wrapper
	{
	}
}
