namespace org.apache.jasper.compiler
{
	public abstract partial class Node
	{
		/// <summary>A jsp:attribute element: an attribute of its parent given as a body.</summary>
		public class NamedAttribute : Node
		{
			public NamedAttribute(string qName, org.xml.sax.Attributes attrs, Mark start, Node parent) : base(qName, "attribute", attrs, start, parent)
			{
			}

			internal override void accept(Visitor v)
			{
				v.visit(this);
			}

			public string getName() => this.getAttributeValue("name");
		}
	}
}
