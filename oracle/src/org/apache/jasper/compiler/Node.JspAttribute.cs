namespace org.apache.jasper.compiler
{
	public abstract partial class Node
	{
		/// <summary>An action attribute as analysed for code generation.</summary>
		public class JspAttribute : java.lang.Object
		{
		}
	}
}
