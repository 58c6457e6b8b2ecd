namespace org.apache.jasper.compiler
{
	/// <summary>A position in a JSP source file.</summary>
	public sealed class Mark : java.lang.Object
	{
	}
}
