namespace org.apache.jasper.compiler
{
	public abstract partial class Node
	{
		/// <summary>What a body holds, noted while the page is checked.</summary>
		public class ChildInfo : java.lang.Object
		{
		}
	}
}
