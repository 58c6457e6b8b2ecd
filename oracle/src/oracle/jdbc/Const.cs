namespace oracle.jdbc
{
	/// <summary>Base of the driver's constant holders (oracle.jdbc.driver.Const); none of its constants are read here.</summary>
	public class Const : java.lang.Object
	{
		public Const()
		{
		}
	}
}
