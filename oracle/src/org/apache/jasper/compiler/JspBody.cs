/*
 * Represents a jsp:body element as a Node subclass. Its constructors fix the local name to "body"
 * and attach the node to its parent, and its accept hands the visitor this node typed as JspBody.
 * Everything else re-exposes Node's state: properties over Node's fields and, for each Node
 * method, a public wrapper and a Base-prefixed wrapper that both forward to Node. Because all data
 * lives in the Node fields, JspBody's members and Node's members always read and write the same
 * values.
 */
using org.apache.jasper.compiler;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These attributes record, for the IKVM runtime, that this top-level class stands for Node's
	/// public static nested class Node$JspBody from Node.java.
	/// </summary>
	[SourceFile("Node.java")]
	[NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[InnerClass("org.apache.jasper.compiler.Node$JspBody", Modifiers.Public | Modifiers.Static)]
	public class JspBody : Node
	{
		/// <summary>
		/// Empty on purpose. Calling it only forces this class to be loaded, which runs the static
		/// constructor below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitJspBodyClass()
		{
		}
		
		/// <summary>
		/// Returns the same object every time rather than a copy, so changes made through it by a
		/// caller stay on this node.
		/// </summary>
		public virtual ChildInfo getChildInfo()
		{
			return childInfo;
		}
		
		/// <summary>
		/// Set only in the longer constructor, which the shorter and the object-typed constructors
		/// all reach.
		/// </summary>
		ChildInfo childInfo;
		
		/// <summary>
		/// Passes "body" as the local name and null as the plain attribute set, so getAttributes
		/// and getAttributeValue give null until setAttributes is called. Node's constructor
		/// appends this node to the parent's body, and a null start makes it a dummy node.
		/// </summary>
		[LineNumberTable(new byte[]{167, 64, 149, 107})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JspBody(String qName, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, Node parent) : 
				base(qName, "body", null, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
			// Each instance gets its own ChildInfo, so getChildInfo never returns null once
			// construction finishes.
			childInfo = new ChildInfo();
		}
		
		/// <summary>
		/// Fixes qName to "jsp:body" and passes null for both attribute sets, so
		/// getTaglibAttributes and getNonTaglibXmlnsAttributes also return null.
		/// </summary>
		[LineNumberTable(new byte[]{167, 59, 113})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JspBody(Mark start, Node parent) : 
				this("jsp:body", null, null, start, parent)
		{
		}
		
		/// <summary>
		/// The Throws attribute declares JasperException for Java callers; C# itself does not check
		/// it.
		/// </summary>
		[Throws(new string[]{"org.apache.jasper.JasperException"})]
		[LineNumberTable(new byte[]{167, 70, 105})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Double dispatch: passing this as a JspBody picks the visitor's overload for this
			// node type. Any JasperException from the visitor goes straight to the caller.
			v.visit(this);
		}
		
		[HideFromJava]
		static JspBody()
		{
			// Runs Node's class setup before this type is first used, so base-class static state
			// is ready before any JspBody exists.
			global::org.apache.jasper.compiler.Node.initializeClass();
		}
		
		/// <summary>
		/// The property blocks below only expose the inherited fields under the same names. The
		/// base fields stay the single store, so reads and writes through either path always agree.
		/// </summary>
		[HideFromReflection]
		protected internal new global::org.xml.sax.Attributes attrs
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
		
		/// <summary>
		/// Filled only from the constructor argument, so a node built with the short constructor
		/// has null here.
		/// </summary>
		[HideFromReflection]
		protected internal new global::org.xml.sax.Attributes taglibAttrs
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
		protected internal new global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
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
		/// Holds the child list, which is null until a first child is built with this node as
		/// parent, because Node.addToParent creates it lazily. Assigning it replaces the list but
		/// leaves any cached namedAttributeNodes as they were.
		/// </summary>
		[HideFromReflection]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes body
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
		
		/// <summary>
		/// Neither JspBody constructor sets text, so it stays null unless assigned.
		/// </summary>
		[HideFromReflection]
		protected internal new String text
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
		/// Writing startMark later does not change isDummy, which Node computes once from the start
		/// mark in its constructor.
		/// </summary>
		[HideFromReflection]
		protected internal new object startMark
		{
			[HideFromJava]
			get
			{
				return base.startMark;
			}
			
			[HideFromJava]
			set
			{
				// The property is typed object, but the stored field is a Mark. Assigning anything
				// else throws InvalidCastException; null is accepted.
				base.startMark = (Mark) value;
			}
		}
		
		/// <summary>
		/// Both Java line fields are 0 until a setter or one of these properties writes them.
		/// </summary>
		[HideFromReflection]
		protected internal new int beginJavaLine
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
		protected internal new int endJavaLine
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
		/// Changing parent here only repoints the field. The node stays in the old parent's body
		/// and is not added to the new one, since only Node's constructor calls addToParent.
		/// </summary>
		[HideFromReflection]
		protected internal new object parent
		{
			[HideFromJava]
			get
			{
				return base.parent;
			}
			
			[HideFromJava]
			set
			{
				// As with startMark, only a Node or null can be stored here, or the cast throws.
				base.parent = (Node) value;
			}
		}
		
		/// <summary>
		/// Cache for getNamedAttributeNodes: null means the list is built on the next call, and any
		/// non-null list, even an empty one, is returned as it is.
		/// </summary>
		[HideFromReflection]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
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
		protected internal new String qName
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
		
		/// <summary>
		/// Both constructors set this to "body", and it changes only through this property.
		/// </summary>
		[HideFromReflection]
		protected internal new String localName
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
		
		/// <summary>
		/// Null until set; neither this class nor Node assigns it anywhere else.
		/// </summary>
		[HideFromReflection]
		protected internal new String innerClassName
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
		/// Object-typed twin of JspBody(Mark, Node), named by NameSig as that Java constructor. It
		/// casts its arguments, so a non-null value of another type throws InvalidCastException
		/// before any Node setup runs.
		/// </summary>
		[NameSig("<init>", "(Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		[HideFromJava]
		public JspBody(object a, object b) : 
				this((Mark) a, (Node) b)
		{
		}
		
		/// <summary>
		/// Same pattern for the five-argument constructor: only the Mark and Node arguments are
		/// typed object and cast.
		/// </summary>
		[NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		[HideFromJava]
		public JspBody(String a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, object d, object e) : 
				this(a, b, c, (Mark) d, (Node) e)
		{
		}
		
		/// <summary>
		/// Each accessor below comes as a pair. The public new method hides Node's for callers
		/// holding a JspBody, and the Base-prefixed one offers the same call to subclasses and to
		/// this assembly. Both go to Node's implementation, so they always agree.
		/// </summary>
		[NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		[HideFromReflection]
		public new String getQName()
		{
			return base.getQName();
		}
		
		[HideFromJava]
		protected internal String BaseGetQName()
		{
			return base.getQName();
		}
		
		[NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		[HideFromReflection]
		public new String getLocalName()
		{
			return base.getLocalName();
		}
		
		[HideFromJava]
		protected internal String BaseGetLocalName()
		{
			return base.getLocalName();
		}
		
		[NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		[HideFromReflection]
		public new global::org.xml.sax.Attributes getAttributes()
		{
			return base.getAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetAttributes()
		{
			return base.getAttributes();
		}
		
		[NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		[HideFromReflection]
		public new global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		[HideFromReflection]
		public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		[NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		[HideFromReflection]
		public new void setAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		[HideFromJava]
		protected internal void BaseSetAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		[NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		[HideFromReflection]
		public new String getAttributeValue(String a)
		{
			// Looks up the name in attrs, so with the null attrs the constructors pass it returns
			// null until setAttributes is called.
			return base.getAttributeValue(a);
		}
		
		[HideFromJava]
		protected internal String BaseGetAttributeValue(String a)
		{
			return base.getAttributeValue(a);
		}
		
		[NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		[HideFromReflection]
		public new String getTextAttribute(String a)
		{
			// Tries the plain attribute first and falls back to a jsp:attribute child of that
			// name. For example, with null attrs and a child named "x" whose text is "a",
			// getTextAttribute("x") gives "a".
			return base.getTextAttribute(a);
		}
		
		[HideFromJava]
		protected internal String BaseGetTextAttribute(String a)
		{
			return base.getTextAttribute(a);
		}
		
		[NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		[HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(String a)
		{
			// Node compares with a.Equals, so a null name throws NullReferenceException once any
			// jsp:attribute child exists; with none, it returns null.
			return base.getNamedAttributeNode(a);
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute BaseGetNamedAttributeNode(String a)
		{
			return base.getNamedAttributeNode(a);
		}
		
		[NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			// Node builds this list on the first call and caches it in namedAttributeNodes.
			// jsp:attribute children added to the body later are missing until that field is set
			// to null.
			return base.getNamedAttributeNodes();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return base.getBody();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetBody()
		{
			return base.getBody();
		}
		
		[NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		[HideFromReflection]
		public new void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			// Replaces the whole child list, without setting the children's parent field or
			// clearing the named-attribute cache.
			base.setBody(a);
		}
		
		[HideFromJava]
		protected internal void BaseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}
		
		[NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		[HideFromReflection]
		public new String getText()
		{
			return base.getText();
		}
		
		[HideFromJava]
		protected internal String BaseGetText()
		{
			return base.getText();
		}
		
		[NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		[HideFromReflection]
		public new object getStart()
		{
			// Typed object here so the Mark type is not exposed in the signature; callers must
			// cast the result back to Mark.
			return base.getStart();
		}
		
		[HideFromJava]
		protected internal object BaseGetStart()
		{
			return base.getStart();
		}
		
		[NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		[HideFromReflection]
		public new object getParent()
		{
			// Returns the parent as object; cast it to Node before use.
			return base.getParent();
		}
		
		[HideFromJava]
		protected internal object BaseGetParent()
		{
			return base.getParent();
		}
		
		[NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		[HideFromReflection]
		public new int getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[HideFromJava]
		protected internal int BaseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		[HideFromReflection]
		public new void setBeginJavaLine(int a)
		{
			// Only stores the first generated line; nothing here checks it against the end line,
			// so keep begin no greater than end when setting both.
			base.setBeginJavaLine(a);
		}
		
		[HideFromJava]
		protected internal void BaseSetBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}
		
		[NameSig("<accessstub>19|getEndJavaLine", "()I")]
		[HideFromReflection]
		public new int getEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[HideFromJava]
		protected internal int BaseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		[HideFromReflection]
		public new void setEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}
		
		[HideFromJava]
		protected internal void BaseSetEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}
		
		[NameSig("<accessstub>21|isDummy", "()Z")]
		[HideFromReflection]
		public new bool isDummy()
		{
			// True exactly when the node was built with a null start Mark.
			return base.isDummy();
		}
		
		[HideFromJava]
		protected internal bool BaseIsDummy()
		{
			return base.isDummy();
		}
		
		[NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		[HideFromReflection]
		public new global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			// Node walks up the parent links from this node and returns the first JspRoot, or null
			// if none lies above.
			return base.getRoot();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot BaseGetRoot()
		{
			return base.getRoot();
		}
		
		[NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		[HideFromReflection]
		public new String getInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[HideFromJava]
		protected internal String BaseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		[HideFromReflection]
		public new void setInnerClassName(String a)
		{
			base.setInnerClassName(a);
		}
		
		[HideFromJava]
		protected internal void BaseSetInnerClassName(String a)
		{
			base.setInnerClassName(a);
		}
	}
}
