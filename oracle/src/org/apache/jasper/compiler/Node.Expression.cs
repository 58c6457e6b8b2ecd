/*
 * An expression element node, built either from jsp:expression markup with its attributes or from
 * the text of a <% %> block, which dispatches itself to a visitor through accept.
 */
namespace org.apache.jasper.compiler
{

	using Attributes = org.xml.sax.Attributes;

	public class Expression : ElementNode
	{

		// Constructor for jsp:expression
		public Expression(string qName, Attributes nonTaglibXmlnsAttrs, Attributes taglibAttrs, Mark start, Node parent) : base(qName, "expression", nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		// Constructor for <% %> dynamic element
		public Expression(string text, Mark start, Node parent) : base("jsp:expression", "expression", text, start, parent)
		{
		}

		/// <summary>
		/// Picks the visitor's overload for Expression nodes.
		/// </summary>
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}
	}

}
