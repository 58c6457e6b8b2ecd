/*
 * A tree node that is built from an element's qualified name, three SAX attribute sets, a start
 * Mark and a parent Node, and passes them all to the Node base together with the fixed string
 * "root". Its only behaviour of its own is accept, which routes a Node.Visitor to the visit
 * overload for this type. Everything else forwards to Node. Properties named like Node's fields
 * read and write those fields. Each public getter or setter casts this to Node and calls Node's
 * method, and is paired with a base-prefixed method that calls the base version directly. The
 * static constructor runs Node.initializeClass before any instance exists, so construction and
 * visiting both see Node's static setup.
 */
using System;
using System.Runtime.CompilerServices;
namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These attributes tie the type to Node as its outer class under the name Node$JspRoot, marked
	/// public and static; nothing in the class body reads them.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$JspRoot", global::IKVM.Attributes.Modifiers.Public|global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFile("Node.java")]
	public class JspRootElement : Node
	{
		/// <summary>
		/// The body is empty, so a call changes no state; this type's static setup runs in the
		/// static constructor at the end of the class instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit()
		{
		}
		
		/// <summary>
		/// Forwards every argument unchanged to Node, inserting the fixed string "root" after
		/// qName; the body adds no checks, so null attribute sets, a null start or a null parent
		/// reach Node as given, and whatever Node does with them applies here too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 191, 150 })]
		public JspRootElement(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : base(qName, "root", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// The Throws attribute lists JasperException, and accept catches nothing, so any such
		/// exception raised by v.visit propagates straight to the code walking the tree; a null v
		/// fails with NullReferenceException at the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 196, 105 })]
		[global::IKVM.Attributes.Throws(new string[] { "org.apache.jasper.JasperException" })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Passes this node, typed as JspRootElement, to v.visit, so overload resolution on v picks the
			// visit method for this node type. If this body moved up into Node, the call would
			// bind to a Node-typed overload instead.
			v.visit(this);
		}
		
		/// <summary>
		/// From here on the properties carry the names of Node's fields and hide them for code that
		/// sees this type; each getter returns the Node field and each setter writes it, so access
		/// through JspRootElement and through Node touches the same storage.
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
		/// Typed as object rather than Mark, so the setter casts: assigning a Mark or null works,
		/// while any other object throws InvalidCastException before the base field changes.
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
		/// Plain int pass-through with no range check, as with endJavaLine below; any value,
		/// negative included, is stored as given.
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
		/// Same cast rule as startMark, with Node as the target type: a value that is neither a
		/// Node nor null throws InvalidCastException and leaves the parent field as it was.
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
		/// Overload taking start and parent as object; it casts them to Mark and Node and chains to
		/// the typed constructor, so a wrongly typed argument throws InvalidCastException before
		/// Node's constructor runs, while null passes through the cast. Callers already holding a
		/// Mark and a Node bind to the typed constructor, since it is the better match.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		[global::IKVM.Attributes.HideFromJava]
		public JspRootElement(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, object start, object parent) : this(qName, attrs, nonTaglibXmlnsAttrs, taglibAttrs, (global::org.apache.jasper.compiler.Mark)start, (global::org.apache.jasper.compiler.Node)parent)
		{
		}
		
		/// <summary>
		/// The cast makes the call bind to Node's getQName rather than to this method, which hides
		/// it; calling getQName on this without the cast would call this same method again and
		/// recurse until the stack overflows. Each public forwarder below follows the same pattern.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>1|getQName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getQName()
		{
			return ((Node)this).getQName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetQName()
		{
			// This goes through base, so the call always reaches Node's implementation directly,
			// with no virtual dispatch. The Java-hidden forwarders below (baseGetLocalName through baseSetInnerClassName) follow
			// the same pattern.
			return base.getQName();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>2|getLocalName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getLocalName()
		{
			return ((Node)this).getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetLocalName()
		{
			return base.getLocalName();
		}
		
		/// <summary>
		/// This and the two attribute getters after it return whatever the matching Node methods
		/// return; nothing is copied or filtered at this layer.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>3|getAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return ((Node)this).getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetAttributes()
		{
			return base.getAttributes();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>4|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((Node)this).getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>5|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((Node)this).getNonTaglibXmlnsAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// Passes attributes, null included, straight to Node.setAttributes; any validation or
		/// effect on the attrs field belongs to Node.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>6|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setAttributes(global::org.xml.sax.Attributes attributes)
		{
			((Node)this).setAttributes(attributes);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetAttributes(global::org.xml.sax.Attributes attributes)
		{
			base.setAttributes(attributes);
		}
		
		/// <summary>
		/// The name is forwarded unchanged, here and in getTextAttribute, so how the lookup works
		/// and what comes back for an absent name are decided by Node.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>7|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getAttributeValue(string name)
		{
			return ((Node)this).getAttributeValue(name);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetAttributeValue(string name)
		{
			return base.getAttributeValue(name);
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>8|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getTextAttribute(string name)
		{
			return ((Node)this).getTextAttribute(name);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetTextAttribute(string name)
		{
			return base.getTextAttribute(name);
		}
		
		/// <summary>
		/// Returns Node's result typed as Node.NamedAttribute; this layer adds no null check, so a
		/// caller must handle whatever Node returns when no node matches name.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>9|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string name)
		{
			return ((Node)this).getNamedAttributeNode(name);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string name)
		{
			return base.getNamedAttributeNode(name);
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>10|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((Node)this).getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		/// <summary>
		/// Forwards to Node.getBody; setBody below likewise passes its Nodes argument through
		/// unchanged, null included.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>11|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((Node)this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>12|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes body)
		{
			((Node)this).setBody(body);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes body)
		{
			base.setBody(body);
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>13|getText", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getText()
		{
			return ((Node)this).getText();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetText()
		{
			return base.getText();
		}
		
		/// <summary>
		/// Returns object although Node's getStart yields a Mark, as the NameSig signature records;
		/// callers needing Mark members must cast the result, and getParent below does the same
		/// with Node.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>14|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		[global::IKVM.Attributes.HideFromReflection]
		public object getStart()
		{
			return ((Node)this).getStart();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal object baseGetStart()
		{
			return base.getStart();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>15|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		[global::IKVM.Attributes.HideFromReflection]
		public object getParent()
		{
			return ((Node)this).getParent();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal object baseGetParent()
		{
			return base.getParent();
		}
		
		/// <summary>
		/// The begin and end line getters and setters forward plain ints with no range check, so no
		/// ordering between the begin and end values is enforced here.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>16|getBeginJavaLine", "()I")]
		[global::IKVM.Attributes.HideFromReflection]
		public int getBeginJavaLine()
		{
			return ((Node)this).getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>17|setBeginJavaLine", "(I)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setBeginJavaLine(int line)
		{
			((Node)this).setBeginJavaLine(line);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetBeginJavaLine(int line)
		{
			base.setBeginJavaLine(line);
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>18|getEndJavaLine", "()I")]
		[global::IKVM.Attributes.HideFromReflection]
		public int getEndJavaLine()
		{
			return ((Node)this).getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>19|setEndJavaLine", "(I)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setEndJavaLine(int line)
		{
			((Node)this).setEndJavaLine(line);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetEndJavaLine(int line)
		{
			base.setEndJavaLine(line);
		}
		
		/// <summary>
		/// Forwards Node's answer; this class neither sets nor overrides whatever isDummy reports.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>20|isDummy", "()Z")]
		[global::IKVM.Attributes.HideFromReflection]
		public bool isDummy()
		{
			return ((Node)this).isDummy();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal bool baseIsDummy()
		{
			return base.isDummy();
		}
		
		/// <summary>
		/// The result is a JspRoot, a type distinct from JspRootElement, which the NameSig
		/// signature names Node$Root; the lookup itself happens in Node.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>21|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((Node)this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		/// <summary>
		/// The inner class name is read here and written by setInnerClassName below, both through
		/// Node; a null passed to the setter goes through unchanged.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>22|getInnerClassName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getInnerClassName()
		{
			return ((Node)this).getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[global::IKVM.Attributes.NameSig("<accessstub>23|setInnerClassName", "(Ljava.lang.String;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setInnerClassName(string className)
		{
			((Node)this).setInnerClassName(className);
		}
		
		/// <summary>
		/// Being a base call, this reaches Node's setInnerClassName without virtual dispatch, even
		/// when a subclass of JspRootElement supplies its own version.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetInnerClassName(string className)
		{
			base.setInnerClassName(className);
		}
		
		/// <summary>
		/// Runs once, before the first use of JspRootElement, and calls Node.initializeClass first. Any static state that
		/// initializeClass sets up is therefore in place before a node of this type is created or visited.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		static JspRootElement()
		{
			global::org.apache.jasper.compiler.Node.initializeClass();
		}
	}
}
