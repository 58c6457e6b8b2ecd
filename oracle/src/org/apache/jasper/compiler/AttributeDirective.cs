/*
 * Represents the attribute directive as a node in Jasper's page tree and keeps no state of its own
 * beyond Node's. Every constructor ends in the six-argument one, which hands Node the qualified
 * name, the fixed local name "directive.attribute", three attribute sets, the start mark and the
 * parent. The shorter constructor and the object-typed constructors only fill in or cast arguments
 * before chaining to it. accept sends a visitor to its overload for this type. The rest are thin
 * layers over Node: hiding properties over Node's storage, public forwarders that call Node
 * through a cast, and base* methods that reach Node's implementation with base.
 */
using System;

namespace org.apache.jasper.compiler{
	
	/// <summary>
	/// These IKVM attributes present the type to the Java side as the public static nested class
	/// Node$AttributeDirective declared in Node.java, although in C# it is a top-level class
	/// deriving from Node.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$AttributeDirective", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFile("Node.java")]
	public class AttributeDirective : org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// The main constructor adds nothing to Node's constructor. The local name argument is
		/// fixed to "directive.attribute" whatever qName is, so a prefixed qName and an unprefixed
		/// one give Node the same local name. Null for any attribute set, the mark or the parent is
		/// passed on without a check here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 94, 150 })]
		public AttributeDirective(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parent) : base(qName, "directive.attribute", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// qName is fixed to "jsp:directive.attribute", and Node gets null for both taglibAttrs and
		/// nonTaglibXmlnsAttrs. For example, new AttributeDirective(attrs, mark, parent) makes the
		/// same call as the main constructor with ("jsp:directive.attribute", attrs, null, null,
		/// mark, parent).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 87, 146 })]
		public AttributeDirective(global::org.xml.sax.Attributes attrs, org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parent) : this("jsp:directive.attribute", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// accept is an override, so a walker that holds this node only as a Node still reaches
		/// this method and dispatches on the concrete type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 99, 105 })]
		internal override void  accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// This is double dispatch. Because this has the static type AttributeDirective, the
			// visitor overload for this node type is chosen. A JasperException thrown by the
			// visitor is not caught here and reaches the tree walker.
			v.visit(this);
		}
		
		/// <summary>
		/// The body is empty, yet a call still has an effect. Calling a static member of a type
		/// that has a static constructor runs that constructor first, and here that runs Node's
		/// class initialization. Later calls do nothing more, because a static constructor runs at
		/// most once.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void  initializeClass()
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		static AttributeDirective()
		{
			// The static constructor runs Node's class initialization first, so Node's static
			// state exists before any member of this type is used.
			org.apache.jasper.compiler.Node.initializeClass();
		}
		
		/// <summary>
		/// Each of these properties hides the base member of the same name but reads and writes the
		/// same base storage. A value set through this type is the same one Node sees, and the
		/// reverse holds too. No separate copy is kept.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new global::org.xml.sax.Attributes attrs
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
		
		/// <summary>
		/// The long constructor takes taglibAttrs and nonTaglibXmlnsAttrs as separate arguments,
		/// but the short constructor passes null for both. On nodes built that way, code reading
		/// these properties must allow for null unless Node fills them in itself.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new global::org.xml.sax.Attributes taglibAttrs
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
		protected internal new global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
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
		
		/// <summary>
		/// body and namedAttributeNodes hold Nodes references. Code that changes a returned Nodes
		/// therefore changes the collection this node holds, not a snapshot.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes body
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
		protected internal new string text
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
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new object startMark
		{
			// The property is typed object, so callers get a Mark back only as object and must
			// cast it to use it as one.
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				// The getter does no cast and cannot fail. A wrong cast can only fail in the
				// caller that converts the result to Mark.
				return base.startMark;
			}
			
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// The setter accepts object but casts to Mark, so assigning anything that is not a
				// Mark throws InvalidCastException here, not later when the mark is read. A null
				// value passes the cast and is stored as is.
				base.startMark = (org.apache.jasper.compiler.Mark) value;
			}
			
		}
		
		/// <summary>
		/// Unlike startMark and parent, the line properties are typed int. Their setters pass any
		/// value through, negative ones included, with no cast or check.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new int beginJavaLine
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
		protected internal new int endJavaLine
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
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new object parent
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.parent;
			}
			
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// Same rule as startMark: the value must be a Node or null, otherwise the cast
				// throws before the base field is touched.
				base.parent = (org.apache.jasper.compiler.Node) value;
			}
			
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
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
		
		/// <summary>
		/// This setter writes qName alone and leaves localName untouched, so renaming a node
		/// through it does not update the local name Node received at construction.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal new string qName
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
		protected internal new string localName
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
		protected internal new string innerClassName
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
		/// This overload takes the mark and parent as object and casts them in the chaining call.
		/// Any other type throws InvalidCastException before Node's constructor runs, while null
		/// passes both casts. A call whose arguments are statically typed Mark and Node binds to
		/// the typed overload instead, because C# overload resolution prefers the more specific
		/// parameter types.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;" +
			")V")]
		public AttributeDirective(global::org.xml.sax.Attributes a, object b, object c) : this(a, (org.apache.jasper.compiler.Mark) b, (org.apache.jasper.compiler.Node) c)
		{
		}
		
		/// <summary>
		/// This overload applies the same casting to the last two of its six arguments. The name
		/// and the three Attributes arguments pass through without a cast.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attrib" +
			"utes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public AttributeDirective(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f) : this(a, b, c, d, (org.apache.jasper.compiler.Mark) e, (org.apache.jasper.compiler.Node) f)
		{
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public string getQName()
		{
			// The cast to Node is required. This method is a new member with the same name, not an
			// override, so calling getQName() on this without the cast would bind back to this
			// method and recurse until the stack overflows. Every public forwarder below relies on
			// the same cast.
			return ((org.apache.jasper.compiler.Node) this).getQName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetQName()
		{
			// The base. call reaches Node's implementation directly, so it returns Node's result
			// even if a subclass changes the public method. The other base* methods follow the
			// same pattern.
			return base.getQName();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public string getLocalName()
		{
			return ((org.apache.jasper.compiler.Node) this).getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetLocalName()
		{
			return base.getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return ((org.apache.jasper.compiler.Node) this).getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetAttributes()
		{
			return base.getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((org.apache.jasper.compiler.Node) this).getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((org.apache.jasper.compiler.Node) this).getNonTaglibXmlnsAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// The write goes through Node's public method, not the attrs property, so anything Node's
		/// setAttributes does besides storing the value still happens.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void  setAttributes(global::org.xml.sax.Attributes a)
		{
			((org.apache.jasper.compiler.Node) this).setAttributes(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void  baseSetAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		/// <summary>
		/// The attribute name is passed on unchanged. Node alone decides the answer for a null name
		/// or a missing one.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getAttributeValue(string a)
		{
			return ((org.apache.jasper.compiler.Node) this).getAttributeValue(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}
		
		/// <summary>
		/// getTextAttribute and getAttributeValue forward to two separate Node methods. Neither
		/// forwarder falls back to the other.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getTextAttribute(string a)
		{
			return ((org.apache.jasper.compiler.Node) this).getTextAttribute(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			// The lookup happens in Node. This type adds no fallback, so whatever Node returns for
			// a missing name reaches the caller unchanged.
			return ((org.apache.jasper.compiler.Node) this).getNamedAttributeNode(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((org.apache.jasper.compiler.Node) this).getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((org.apache.jasper.compiler.Node) this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		/// <summary>
		/// Like setAttributes, this goes through Node's method. The body property writes the same
		/// storage directly and bypasses that method.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void  setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((org.apache.jasper.compiler.Node) this).setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void  baseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public string getText()
		{
			return ((org.apache.jasper.compiler.Node) this).getText();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetText()
		{
			return base.getText();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public object getStart()
		{
			// The mark comes back typed as object, like startMark, so callers must cast it to
			// Mark.
			return ((org.apache.jasper.compiler.Node) this).getStart();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal object baseGetStart()
		{
			return base.getStart();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public object getParent()
		{
			// The parent comes back typed as object. Cast it to Node before walking up the tree.
			// getRoot gives the typed top of the tree without that cast.
			return ((org.apache.jasper.compiler.Node) this).getParent();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal object baseGetParent()
		{
			return base.getParent();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		public int getBeginJavaLine()
		{
			return ((org.apache.jasper.compiler.Node) this).getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		/// <summary>
		/// The begin line and the end line are set by separate calls. Nothing in this type keeps
		/// the begin line at or before the end line.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public void  setBeginJavaLine(int a)
		{
			((org.apache.jasper.compiler.Node) this).setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void  baseSetBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>19|getEndJavaLine", "()I")]
		public int getEndJavaLine()
		{
			return ((org.apache.jasper.compiler.Node) this).getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public void  setEndJavaLine(int a)
		{
			((org.apache.jasper.compiler.Node) this).setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void  baseSetEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>21|isDummy", "()Z")]
		public bool isDummy()
		{
			// The forwarder gives Node's answer. No dummy-specific logic exists in this type.
			return ((org.apache.jasper.compiler.Node) this).isDummy();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal bool baseIsDummy()
		{
			return base.isDummy();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((org.apache.jasper.compiler.Node) this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		/// <summary>
		/// This type neither sets nor reads the inner class name itself. Its value is whatever was
		/// last stored through Node, this forwarder or the innerClassName property.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public string getInnerClassName()
		{
			return ((org.apache.jasper.compiler.Node) this).getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public void  setInnerClassName(string a)
		{
			((org.apache.jasper.compiler.Node) this).setInnerClassName(a);
		}
		
		/// <summary>
		/// The base* methods are protected internal, so only subclasses and code in the same
		/// assembly can call them. A subclass that hides one of the public forwarders can still
		/// reach Node's version through them.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected internal void  baseSetInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}
	}
}
