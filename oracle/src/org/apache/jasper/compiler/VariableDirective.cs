/*
 * Represents a variable directive as a node in the JSP page tree, created with its attributes,
 * start mark and parent node, and handed to a visitor through accept. The class adds no state of
 * its own; it only adds constructor overloads, the accept dispatch and static initialisation. The
 * property wrappers read and write inherited Node fields directly. Each inherited accessor appears
 * twice, as a public new method and as a base-prefixed protected twin, and both call the same base
 * member, so choosing either gives the same result. Constructors and setters typed as object cast
 * to Mark or Node, so a value of the wrong type fails with InvalidCastException.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace org.apache.jasper.compiler
{
	[SourceFile("Node.java")]
	[NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[InnerClass("org.apache.jasper.compiler.Node$VariableDirective", Modifiers.Public | Modifiers.Static)]
	public class VariableDirective : Node
	{
		/// <summary>
		/// Empty on purpose: calling any static member makes the runtime run the static constructor
		/// first, so a call to this method only guarantees that initializeClass has already run for
		/// this type.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void triggerClassInit()
		{
		}
		
		/// <summary>
		/// Main constructor that every other overload reaches. It passes all arguments to Node
		/// unchanged, together with the fixed string "directive.variable". No argument is checked
		/// here, so null attribute sets reach the base as they are.
		/// </summary>
		[LineNumberTable(new byte[]
			{
				162, 116, 150
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VariableDirective(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, Node parent)
			: base(qName, "directive.variable", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Double dispatch: the call resolves to the visitor's VariableDirective overload, so each
		/// visitor decides per node type what to do. A JasperException thrown by that visit passes
		/// through to the caller.
		/// </summary>
		[Throws("org.apache.jasper.JasperException")]
		[LineNumberTable(new byte[]
			{
				162, 121, 105
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}
		
		/// <summary>
		/// Overload for a directive with no namespace information. For example, new
		/// VariableDirective(attrs, mark, parent) becomes this("jsp:directive.variable", attrs,
		/// null, null, mark, parent), so both the taglib and the non-taglib xmlns attribute sets
		/// are null.
		/// </summary>
		[LineNumberTable(new byte[]
			{
				162, 109, 146
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VariableDirective(global::org.xml.sax.Attributes attrs, Mark start, Node parent)
			: this("jsp:directive.variable", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// Runs initializeClass once, the first time the type is used. triggerClassInit relies on
		/// this to force initialisation early.
		/// </summary>
		[HideFromJava]
		static VariableDirective()
		{
			initializeClass();
		}
		
		/// <summary>
		/// These property wrappers share names with inherited Node fields and go straight to base
		/// storage without validation, so writing through one changes what the matching base getter
		/// returns.
		/// </summary>
		[HideFromReflection]
		protected internal global::org.xml.sax.Attributes attrs
		{
			[HideFromJava]
			get
			{
				return base.attrs;
			}
			[HideFromJava]
			set
			{
				base.attrs = value;
			}
		}
		
		[HideFromReflection]
		protected internal global::org.xml.sax.Attributes taglibAttrs
		{
			[HideFromJava]
			get
			{
				return base.taglibAttrs;
			}
			[HideFromJava]
			set
			{
				base.taglibAttrs = value;
			}
		}
		
		[HideFromReflection]
		protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
		{
			[HideFromJava]
			get
			{
				return base.nonTaglibXmlnsAttrs;
			}
			[HideFromJava]
			set
			{
				base.nonTaglibXmlnsAttrs = value;
			}
		}
		
		/// <summary>
		/// The body node list is stored on the base, so setBody, baseSetBody and this setter all
		/// replace the same list.
		/// </summary>
		[HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes body
		{
			[HideFromJava]
			get
			{
				return base.body;
			}
			[HideFromJava]
			set
			{
				base.body = value;
			}
		}
		
		[HideFromReflection]
		protected internal string text
		{
			[HideFromJava]
			get
			{
				return base.text;
			}
			[HideFromJava]
			set
			{
				base.text = value;
			}
		}
		
		/// <summary>
		/// Typed as object, but the setter casts to Mark. A null value passes the cast, while any
		/// other type throws InvalidCastException before the field changes.
		/// </summary>
		[HideFromReflection]
		protected internal object startMark
		{
			[HideFromJava]
			get
			{
				return base.startMark;
			}
			[HideFromJava]
			set
			{
				base.startMark = (Mark)value;
			}
		}
		
		/// <summary>
		/// Begin and end Java line numbers are plain ints; nothing here keeps begin no greater than
		/// end.
		/// </summary>
		[HideFromReflection]
		protected internal int beginJavaLine
		{
			[HideFromJava]
			get
			{
				return base.beginJavaLine;
			}
			[HideFromJava]
			set
			{
				base.beginJavaLine = value;
			}
		}
		
		[HideFromReflection]
		protected internal int endJavaLine
		{
			[HideFromJava]
			get
			{
				return base.endJavaLine;
			}
			[HideFromJava]
			set
			{
				base.endJavaLine = value;
			}
		}
		
		/// <summary>
		/// Like startMark, the setter casts to Node, so only a Node or null can be stored as the
		/// parent.
		/// </summary>
		[HideFromReflection]
		protected internal object parent
		{
			[HideFromJava]
			get
			{
				return base.parent;
			}
			[HideFromJava]
			set
			{
				base.parent = (Node)value;
			}
		}
		
		[HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
		{
			[HideFromJava]
			get
			{
				return base.namedAttributeNodes;
			}
			[HideFromJava]
			set
			{
				base.namedAttributeNodes = value;
			}
		}
		
		[HideFromReflection]
		protected internal string qName
		{
			[HideFromJava]
			get
			{
				return base.qName;
			}
			[HideFromJava]
			set
			{
				base.qName = value;
			}
		}
		
		[HideFromReflection]
		protected internal string localName
		{
			[HideFromJava]
			get
			{
				return base.localName;
			}
			[HideFromJava]
			set
			{
				base.localName = value;
			}
		}
		
		[HideFromReflection]
		protected internal string innerClassName
		{
			[HideFromJava]
			get
			{
				return base.innerClassName;
			}
			[HideFromJava]
			set
			{
				base.innerClassName = value;
			}
		}
		
		/// <summary>
		/// Object-typed overload that casts start to Mark and parent to Node and then takes the
		/// three-argument path. A wrong type throws before any base construction.
		/// </summary>
		[HideFromJava]
		[NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public VariableDirective(global::org.xml.sax.Attributes attrs, object start, object parent)
			: this(attrs, (Mark)start, (Node)parent)
		{
		}
		
		/// <summary>
		/// Six-argument object-typed overload. It casts the same two arguments and then calls the
		/// main constructor.
		/// </summary>
		[HideFromJava]
		[NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public VariableDirective(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, object start, object parent)
			: this(qName, attrs, nonTaglibXmlnsAttrs, taglibAttrs, (Mark)start, (Node)parent)
		{
		}
		
		/// <summary>
		/// First of the accessor pairs. The public new method hides the inherited member and
		/// carries the access-stub signature; baseGetQName, below, returns the same base value for
		/// code that cannot see the hidden one.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public new string getQName()
		{
			return base.getQName();
		}
		
		[HideFromJava]
		protected internal string baseGetQName()
		{
			return base.getQName();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public new string getLocalName()
		{
			return base.getLocalName();
		}
		
		[HideFromJava]
		protected internal string baseGetLocalName()
		{
			return base.getLocalName();
		}
		
		/// <summary>
		/// getAttributes returns the attribute set held on the base, which setAttributes below
		/// replaces.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getAttributes()
		{
			return base.getAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetAttributes()
		{
			return base.getAttributes();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[HideFromReflection]
		[NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// Replaces the base attribute set. Later calls to getAttributes, getAttributeValue and
		/// getTextAttribute read the new set.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public new void setAttributes(global::org.xml.sax.Attributes attributes)
		{
			base.setAttributes(attributes);
		}
		
		[HideFromJava]
		protected internal void baseSetAttributes(global::org.xml.sax.Attributes attributes)
		{
			base.setAttributes(attributes);
		}
		
		/// <summary>
		/// Lookup by attribute name is fully handled by the base; any behaviour for a missing name
		/// comes from there.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getAttributeValue(string name)
		{
			return base.getAttributeValue(name);
		}
		
		[HideFromJava]
		protected internal string baseGetAttributeValue(string name)
		{
			return base.getAttributeValue(name);
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getTextAttribute(string name)
		{
			return base.getTextAttribute(name);
		}
		
		[HideFromJava]
		protected internal string baseGetTextAttribute(string name)
		{
			return base.getTextAttribute(name);
		}
		
		/// <summary>
		/// Looks up a named attribute node by name through the base.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string name)
		{
			return base.getNamedAttributeNode(name);
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string name)
		{
			return base.getNamedAttributeNode(name);
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return base.getBody();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public new void setBody(global::org.apache.jasper.compiler.Node.Nodes nodes)
		{
			base.setBody(nodes);
		}
		
		[HideFromJava]
		protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes nodes)
		{
			base.setBody(nodes);
		}
		
		/// <summary>
		/// Returns the base text field, which the text property above also exposes.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public new string getText()
		{
			return base.getText();
		}
		
		[HideFromJava]
		protected internal string baseGetText()
		{
			return base.getText();
		}
		
		/// <summary>
		/// Returns object rather than Mark, so callers must cast the result, as the startMark
		/// setter does on the way in.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public new object getStart()
		{
			return base.getStart();
		}
		
		[HideFromJava]
		protected internal object baseGetStart()
		{
			return base.getStart();
		}
		
		/// <summary>
		/// Returns object as well; callers cast it to Node to walk up the tree.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public new object getParent()
		{
			return base.getParent();
		}
		
		[HideFromJava]
		protected internal object baseGetParent()
		{
			return base.getParent();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		public new int getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[HideFromJava]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		/// <summary>
		/// Setting the begin line affects only the base field; the end line has its own setter
		/// below.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public new void setBeginJavaLine(int line)
		{
			base.setBeginJavaLine(line);
		}
		
		[HideFromJava]
		protected internal void baseSetBeginJavaLine(int line)
		{
			base.setBeginJavaLine(line);
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>19|getEndJavaLine", "()I")]
		public new int getEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[HideFromJava]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public new void setEndJavaLine(int line)
		{
			base.setEndJavaLine(line);
		}
		
		[HideFromJava]
		protected internal void baseSetEndJavaLine(int line)
		{
			base.setEndJavaLine(line);
		}
		
		/// <summary>
		/// Reports the base isDummy value; this class neither overrides nor stores that flag.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>21|isDummy", "()Z")]
		public new bool isDummy()
		{
			return base.isDummy();
		}
		
		[HideFromJava]
		protected internal bool baseIsDummy()
		{
			return base.isDummy();
		}
		
		/// <summary>
		/// Returns the root as a JspRoot, taken directly from the base getRoot.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public new global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return base.getRoot();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		[HideFromReflection]
		[NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public new string getInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[HideFromJava]
		protected internal string baseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		/// <summary>
		/// Stores an inner class name on the base; getInnerClassName and the innerClassName
		/// property both read the stored value.
		/// </summary>
		[HideFromReflection]
		[NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public new void setInnerClassName(string name)
		{
			base.setInnerClassName(name);
		}
		
		[HideFromJava]
		protected internal void baseSetInnerClassName(string name)
		{
			base.setInnerClassName(name);
		}
	}
}
