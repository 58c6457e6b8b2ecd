namespace org.apache.jasper.compiler
{
	/// <summary>The parsed form of an EL expression's text.</summary>
	public class ELValue : java.lang.Object
	{
	}
}
