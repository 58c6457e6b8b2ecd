/*
 * Represents a params action as a Node subclass that adds no state of its own. Its two
 * constructors fix the local name to "params", and the shorter one also supplies the qualified
 * name "jsp:params" with no attribute sets. accept hands the node to a visitor, and the static
 * constructor makes the first use of this type trigger Node's class setup. Every other member
 * forwards to Node. The properties read and write inherited fields, and each method pair exposes a
 * Node method twice: once as a public stub called through a Node reference, and once as a
 * double-underscore helper that calls base directly.
 */
using System;

namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These attributes tell IKVM to treat this top-level C# class as the public static nested type
	/// ParamsAction of Node, which is how Java-side code refers to it.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$ParamsAction", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFile("Node.java")]
	public class Node_ParamsAction : global::org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// The body is empty, so calling this does nothing; the static setup that matters is the
		/// Node.initializeClass call in the static constructor further down.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		/// <summary>
		/// Forwards the qualified name, both attribute sets, start and parent to Node unchanged. It
		/// fixes the local name to "params" and passes null as the third base argument whatever the
		/// caller supplies, so only the qualified name varies between instances built here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 116, 149})]
		public Node_ParamsAction(string qName, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: base(qName, "params", null, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}

		/// <summary>
		/// Chains to the constructor above with "jsp:params" and null for both attribute sets. A
		/// node built this way has qualified name "jsp:params", local name "params", and null in
		/// all three attribute slots the constructors fill.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 111, 113})]
		public Node_ParamsAction(global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: this("jsp:params", null, null, start, parent)
		{
		}

		/// <summary>
		/// Double dispatch: because this has static type Node_ParamsAction, v.visit(this) binds to
		/// the most specific visit overload Visitor offers for it, so a visitor can handle this
		/// node kind on its own. There is no catch, so a JasperException or any other exception
		/// from visit propagates to the caller of accept.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[]{"org.apache.jasper.JasperException"})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{163, 121, 105})]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}

		/// <summary>
		/// The runtime runs a static constructor once, before the first instance is created or any
		/// static member is used, so creating a ParamsAction also runs Node's class setup first.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		static Node_ParamsAction()
		{
			global::org.apache.jasper.compiler.Node.initializeClass();
		}

		/// <summary>
		/// This and the properties below give the inherited Node fields the same names here. They
		/// are hidden from reflection, and their accessors are hidden from Java. Each getter
		/// returns the base field and each setter stores straight into it with no checks, so a
		/// change through either name is seen through the other.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes attrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.attrs;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.attrs = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes taglibAttrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.taglibAttrs;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.taglibAttrs = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.nonTaglibXmlnsAttrs;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.nonTaglibXmlnsAttrs = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes body
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.body;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.body = value;
			}
		}

		/// <summary>
		/// The text is stored as given; null or an empty string is kept as is.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal string text
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.text;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.text = value;
			}
		}

		/// <summary>
		/// The property is typed object while the base field is a Mark, so the setter casts. A
		/// value of another type throws InvalidCastException before anything is stored, while null
		/// is stored as null.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal object startMark
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.startMark;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.startMark = (global::org.apache.jasper.compiler.Mark)value;
			}
		}

		/// <summary>
		/// Plain int forwarding: any value, including negative ones, is stored unchanged, and
		/// nothing here keeps it in step with endJavaLine.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal int beginJavaLine
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.beginJavaLine;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.beginJavaLine = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal int endJavaLine
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.endJavaLine;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.endJavaLine = value;
			}
		}

		/// <summary>
		/// As with startMark, the setter casts to Node. Assigning a non-Node object throws
		/// InvalidCastException, and null clears the parent field.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal object parent
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.parent;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.parent = (global::org.apache.jasper.compiler.Node)value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.namedAttributeNodes;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.namedAttributeNodes = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal string qName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.qName;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.qName = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal string localName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.localName;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.localName = value;
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		protected internal string innerClassName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.innerClassName;
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.innerClassName = value;
			}
		}

		/// <summary>
		/// An object-typed overload hidden from Java that casts both arguments and chains to the
		/// typed two-argument constructor. Null arguments pass through, and a wrongly typed
		/// argument throws InvalidCastException before base construction begins.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<init>", "(Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		[global::IKVM.Attributes.HideFromJava]
		public Node_ParamsAction(object a, object b) : this((global::org.apache.jasper.compiler.Mark)a, (global::org.apache.jasper.compiler.Node)b)
		{
		}

		/// <summary>
		/// Same idea for the five-argument form: the strings and attribute sets pass through
		/// unchanged, and only start and parent are cast, to Mark and Node.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public Node_ParamsAction(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, object d, object e) : this(a, b, c, (global::org.apache.jasper.compiler.Mark)d, (global::org.apache.jasper.compiler.Node)e)
		{
		}

		/// <summary>
		/// Each public stub casts this to Node and calls the same-named method. This class does not
		/// override that method, so the call reaches Node's member rather than this stub, and the
		/// stub cannot recurse into itself.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public string getQName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getQName();
		}

		/// <summary>
		/// Each double-underscore companion calls base directly, which binds non-virtually to
		/// Node's implementation. It is hidden from Java and reachable only from this assembly or
		/// from subclasses.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getQName()
		{
			return base.getQName();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public string getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getLocalName()
		{
			return base.getLocalName();
		}

		/// <summary>
		/// Returns whatever attribute set Node currently holds; nothing is copied or wrapped here.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes __getAttributes()
		{
			return base.getAttributes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTaglibAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes __getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNonTaglibXmlnsAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes __getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

		/// <summary>
		/// A setter stub: it returns nothing and adds no validation, so any checking of the value
		/// happens inside Node.setAttributes.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void setAttributes(global::org.xml.sax.Attributes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setAttributes(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void __setAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}

		/// <summary>
		/// The attribute name goes to Node unchanged, and Node's result, including null if Node
		/// returns one, comes back as is.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getAttributeValue(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getTextAttribute(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}

		/// <summary>
		/// The lookup key goes straight to Node, so the result for an unknown or null name is
		/// whatever Node.getNamedAttributeNode gives.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute __getNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes __getNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBody();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes __getBody()
		{
			return base.getBody();
		}

		/// <summary>
		/// Replaces the body through Node. Later getBody calls on either stub path see the same
		/// Node state because both paths end in Node's methods.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBody(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void __setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public string getText()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getText();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getText()
		{
			return base.getText();
		}

		/// <summary>
		/// The return type is object rather than Mark, so callers that need a Mark must cast, and a
		/// failed cast throws InvalidCastException at the call site.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public object getStart()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getStart();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object __getStart()
		{
			return base.getStart();
		}

		/// <summary>
		/// Also typed object; callers cast the result to Node to walk up the tree.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public object getParent()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getParent();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object __getParent()
		{
			return base.getParent();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		public int getBeginJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBeginJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int __getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

		/// <summary>
		/// Passes the int through unchanged. Like the beginJavaLine property, this stub does no
		/// range checks and does not compare against the end line.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public void setBeginJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void __setBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>19|getEndJavaLine", "()I")]
		public int getEndJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getEndJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int __getEndJavaLine()
		{
			return base.getEndJavaLine();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public void setEndJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void __setEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}

		/// <summary>
		/// Reports Node's answer without change; this class adds no condition of its own.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>21|isDummy", "()Z")]
		public bool isDummy()
		{
			return ((global::org.apache.jasper.compiler.Node)this).isDummy();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal bool __isDummy()
		{
			return base.isDummy();
		}

		/// <summary>
		/// Declared to return JspRoot, and the value comes from Node.getRoot through the Node-typed
		/// call.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getRoot();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot __getRoot()
		{
			return base.getRoot();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public string getInnerClassName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getInnerClassName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string __getInnerClassName()
		{
			return base.getInnerClassName();
		}

		/// <summary>
		/// The last stub pair follows the same pattern, so changing how inner class names are
		/// stored means changing Node, not this class.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public void setInnerClassName(string a)
		{
			((global::org.apache.jasper.compiler.Node)this).setInnerClassName(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void __setInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}
	}
}
