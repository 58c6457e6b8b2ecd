namespace oracle.sql
{
	/// <summary>Makes the custom ORAData object for a Datum of a given SQL type code.</summary>
	public interface ORADataFactory
	{
		[IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		ORAData create(Datum d, int sqlType);
	}
}
