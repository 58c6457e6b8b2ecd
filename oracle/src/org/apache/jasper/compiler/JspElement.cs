/*
 * Represents a jsp:element action in the parse tree. It keeps two values that are set after
 * construction through plain setters and read back through getters: the name attribute and an
 * attribute array. Visitors reach it through accept, which calls back into the visitor with this
 * node.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;


#pragma warning disable 1591

namespace org.apache.jasper.compiler
{
	[NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[InnerClass("org.apache.jasper.compiler.Node$JspElement", Modifiers.Public | Modifiers.Static)]
	[SourceFile("Node.java")]
	public class JspElement : Node
	{
		/// <summary>
		/// Null until setJspAttributes is called; the getter returns it as is.
		/// </summary>
		private JspAttribute[] jspAttrs;

		private JspAttribute nameAttr;

		public virtual JspAttribute getNameAttribute()
		{
			return this.nameAttr;
		}

		public virtual JspAttribute[] getJspAttributes()
		{
			return this.jspAttrs;
		}

		[LineNumberTable(new byte[]
		{
			164, 118, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JspElement(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, Node parent) : base(qName, "element", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		/// <summary>
		/// Fixes the qualified name to "jsp:element" and passes null for both namespace attribute
		/// sets.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			164, 112, 114
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JspElement(global::org.xml.sax.Attributes attrs, Mark start, Node parent) : this("jsp:element", attrs, null, null, start, parent)
		{
		}

		[LineNumberTable(new byte[]
		{
			164, 123, 105
		})]
		[Throws(new string[] { "org.apache.jasper.JasperException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Any JasperException from the visitor propagates to the caller.
			v.visit(this);
		}

		public virtual void setJspAttributes(JspAttribute[] jspAttrs)
		{
			// Stores the caller's array reference without copying, so later changes to that array
			// show through getJspAttributes.
			this.jspAttrs = jspAttrs;
		}

		public virtual void setNameAttribute(JspAttribute nameAttr)
		{
			this.nameAttr = nameAttr;
		}
	}
}
