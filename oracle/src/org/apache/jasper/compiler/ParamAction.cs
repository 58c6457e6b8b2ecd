/*
 * Models a param action node whose attribute value is stored after construction and which hands
 * itself to visitors by its own type.
 */
namespace org.apache.jasper.compiler
{
	[IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class ParamAction : Node
	{
		/// <summary>
		/// Null until setValue is called.
		/// </summary>
		internal JspAttribute value;

		public virtual JspAttribute getValue()
		{
			return value;
		}

		public ParamAction(string qName, org.xml.sax.Attributes attrs, org.xml.sax.Attributes nonTaglibXmlnsAttrs, org.xml.sax.Attributes taglibAttrs, Mark start, Node parent)
			: base(qName, "param", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		/// <summary>
		/// Defaults the qualified name to "jsp:param" and passes null for both extra attribute
		/// sets.
		/// </summary>
		public ParamAction(org.xml.sax.Attributes attrs, Mark start, Node parent)
			: this("jsp:param", attrs, null, null, start, parent)
		{
		}

		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}

		public virtual void setValue(JspAttribute value)
		{
			this.value = value;
		}
	}
}
