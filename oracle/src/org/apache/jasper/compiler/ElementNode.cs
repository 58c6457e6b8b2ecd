namespace org.apache.jasper.compiler
{
	using Attributes = org.xml.sax.Attributes;

	/// <summary>Base of the scripting elements, given either as XML elements or as text.</summary>
	public abstract class ElementNode : Node
	{
		public ElementNode(string qName, string localName, Attributes nonTaglibXmlnsAttrs, Attributes taglibAttrs, Mark start, Node parent) : base(qName, localName, null, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		public ElementNode(string qName, string localName, string text, Mark start, Node parent) : base(qName, localName, text, start, parent)
		{
		}
	}
}
