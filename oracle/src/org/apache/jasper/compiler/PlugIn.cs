/*
 * Represents a plugin action node in the compiler's node tree, holding optional width and height
 * attribute nodes. These are filled in after construction through the setters and read back
 * through the getters. Visitors reach the node through accept.
 */
namespace org.apache.jasper.compiler
{
    [global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$PlugIn", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class PlugIn : global::org.apache.jasper.compiler.Node
    {
		/// <summary>
		/// Stays null until setWidth is called, so getWidth returns null until then.
		/// </summary>
		private global::org.apache.jasper.compiler.Node.NamedAttribute width;
		private global::org.apache.jasper.compiler.Node.NamedAttribute height;
		public virtual global::org.apache.jasper.compiler.Node.NamedAttribute getHeight() {
			return height;
		}

		public virtual global::org.apache.jasper.compiler.Node.NamedAttribute getWidth() {
			return width;
		}

		/// <summary>
		/// Passes the fixed local name "plugin" to the base constructor along with the caller's
		/// qualified name.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 50, 150 })]
		public PlugIn(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
 : base(qName, "plugin", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		/// <summary>
		/// Shorthand that uses the qualified name "jsp:plugin" and passes null for both extra
		/// attribute sets.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 44, 114 })]
		public PlugIn(global::org.xml.sax.Attributes attrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
 : this("jsp:plugin", attrs, null, null, start, parent)
		{
		}

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 55, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// The static type PlugIn decides which visit overload is chosen.
			v.visit(this);
		}

		public virtual void setHeight(global::org.apache.jasper.compiler.Node.NamedAttribute height)
		{
			// Overwrites any earlier value without checking, so null clears it.
			this.height = height;
		}

		public virtual void setWidth(global::org.apache.jasper.compiler.Node.NamedAttribute width)
		{
			this.width = width;
		}
    }
}
