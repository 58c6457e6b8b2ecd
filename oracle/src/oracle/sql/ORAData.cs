namespace oracle.sql
{
	/// <summary>A custom Java class for a SQL value: gives the value's Datum for a connection.</summary>
	public interface ORAData
	{
		[IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		Datum toDatum(java.sql.Connection c);
	}
}
