/*
 * Represents a useBean action as a node in the page tree, holding one extra JspAttribute for the
 * bean name alongside what the Node base class keeps. Every constructor ends in the six-argument
 * one, which passes the fixed local name "useBean" to Node; the shorter and object-typed
 * constructors only supply defaults or cast, then delegate. Traversal goes through accept, which
 * hands the node to a Visitor so that the visitor's UseBean overload runs. The remaining
 * properties and methods forward to Node: each public stub reaches Node's member through a cast,
 * and each base-prefixed method calls the base implementation directly.
 */
namespace org.apache.jasper.compiler
{
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$UseBean", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class UseBean : Node
	{
		/// <summary>
		/// No constructor assigns this, so it stays null until setBeanName is called, and
		/// getBeanName returns null before then.
		/// </summary>
		internal JspAttribute beanName;
		
		/// <summary>
		/// Empty and declared new, so it hides Node.initializeClass rather than overriding it.
		/// Calling it on UseBean does nothing itself, but touching this static member first
		/// triggers the static constructor below, which runs Node's setup.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public new static void initializeClass()
		{
		}
		public virtual JspAttribute getBeanName()
		{
			return beanName;
		}
		
		/// <summary>
		/// All other constructors end here. The literal "useBean" goes to Node next to qName, so
		/// the local name handed over is the same whatever prefix qName carries.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 17, 150 })]
		public UseBean(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, Node parent)
			: base(qName, "useBean", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Standard-syntax case: qName becomes "jsp:useBean", and both the non-taglib xmlns set and
		/// the taglib attribute set reach Node as null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 11, 114 })]
		public UseBean(global::org.xml.sax.Attributes attrs, Mark start, Node parent)
			: this("jsp:useBean", attrs, null, null, start, parent)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 22, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Double dispatch: the static type of this is UseBean, so overload resolution picks
			// the Visitor's visit overload for UseBean, or the closest one it declares. A
			// JasperException thrown by the visitor propagates to the caller unchanged.
			v.visit(this);
		}
		
		/// <summary>
		/// Replaces any earlier value; passing null clears it again.
		/// </summary>
		public virtual void setBeanName(JspAttribute beanName)
		{
			this.beanName = beanName;
		}
		
		/// <summary>
		/// Runs once, before the first use of UseBean, and calls Node.initializeClass so Node's
		/// static initialisation has run before any UseBean member executes.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		static UseBean()
		{
			Node.initializeClass();
		}
		
		/// <summary>
		/// Keeps no state of its own; get and set go straight to the Node field of the same name,
		/// so there is one shared value.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes attrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.attrs; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.attrs = value; }
		}
		
		/// <summary>
		/// Same pass-through as attrs, with no checks added: null is stored as given.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes taglibAttrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.taglibAttrs; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.taglibAttrs = value; }
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.nonTaglibXmlnsAttrs; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.nonTaglibXmlnsAttrs = value; }
		}
		
		/// <summary>
		/// Same pass-through; the node list is shared with Node, not copied into this class.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes body
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.body; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.body = value; }
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal string text
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.text; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.text = value; }
		}
		
		/// <summary>
		/// Typed as object but backed by a Mark field. The setter casts, so null is stored as is
		/// and any other non-Mark value throws InvalidCastException.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal object startMark
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.startMark; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.startMark = (Mark)value; }
		}
		
		/// <summary>
		/// Plain int pass-through with no range check here; any value, negatives included, is
		/// stored.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal int beginJavaLine
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.beginJavaLine; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.beginJavaLine = value; }
		}
		
		/// <summary>
		/// Same unchecked int pass-through as beginJavaLine; nothing here keeps the end at or above
		/// the begin.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal int endJavaLine
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.endJavaLine; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.endJavaLine = value; }
		}
		
		/// <summary>
		/// Same casting rule as startMark, here to Node: null passes, and a value of any other type
		/// throws InvalidCastException on set.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal object parent
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.parent; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.parent = (Node)value; }
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.namedAttributeNodes; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.namedAttributeNodes = value; }
		}
		
		/// <summary>
		/// Writing qName here does not touch localName, or the reverse; they are separate Node
		/// fields behind separate properties.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal string qName
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.qName; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.qName = value; }
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal string localName
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.localName; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.localName = value; }
		}
		
		/// <summary>
		/// Pass-through to Node's field; null is stored without a check.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal string innerClassName
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return base.innerClassName; }
			[global::IKVM.Attributes.HideFromJava]
			set { base.innerClassName = value; }
		}
		
		/// <summary>
		/// Casts start and parent from object before delegating to the three-argument constructor.
		/// Null passes through, and a wrong type throws InvalidCastException before any Node
		/// construction runs.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public UseBean(global::org.xml.sax.Attributes a, object b, object c)
			: this(a, (Mark)b, (Node)c)
		{
		}
		
		/// <summary>
		/// Same cast-and-delegate step as above, for the six-argument form; the string and
		/// attribute arguments pass through untouched.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public UseBean(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f)
			: this(a, b, c, d, (Mark)e, (Node)f)
		{
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public global::System.String getQName()
		{
			// The cast is what makes this reach Node's getQName: this method hides Node's rather
			// than overriding it, so without the cast the call would bind to itself and recurse
			// until the stack overflows. Every stub below relies on the same cast.
			return ((Node)this).getQName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetQName()
		{
			// A base call is never dispatched virtually, so this always runs Node's own
			// implementation, even where a further subclass overrides it; the cast in the stub
			// above gives no such guarantee.
			return base.getQName();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public global::System.String getLocalName()
		{
			return ((Node)this).getLocalName();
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
			// Same cast rule; no copy of the returned attribute set is made here.
			return ((Node)this).getAttributes();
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
			return ((Node)this).getTaglibAttributes();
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
			return ((Node)this).getNonTaglibXmlnsAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// Setter stubs forward their argument unchanged, null included, and report nothing back.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void setAttributes(global::org.xml.sax.Attributes a)
		{
			((Node)this).setAttributes(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public global::System.String getAttributeValue(string a)
		{
			// The name is forwarded as given; what happens for an absent or null name is decided
			// by Node.
			return ((Node)this).getAttributeValue(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public global::System.String getTextAttribute(string a)
		{
			// Same forwarding as getAttributeValue; only the member called in Node differs.
			return ((Node)this).getTextAttribute(a);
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
			// Forwards the name unchanged and returns whatever Node finds, possibly null.
			return ((Node)this).getNamedAttributeNode(a);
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
			return ((Node)this).getNamedAttributeNodes();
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
			// Returns the body list Node holds; the body property above reads the same field
			// directly.
			return ((Node)this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		/// <summary>
		/// Forwards to Node's setBody; null is passed on as given.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((Node)this).setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public global::System.String getText()
		{
			return ((Node)this).getText();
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
			// Returns object rather than Mark, so callers cast the result; a null from Node stays
			// null.
			return ((Node)this).getStart();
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
			// Like getStart, the result is typed object, so callers cast it to Node before use.
			return ((Node)this).getParent();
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
			// Forwards to Node; no adjustment of the value happens in this class.
			return ((Node)this).getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public void setBeginJavaLine(int a)
		{
			((Node)this).setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>19|getEndJavaLine", "()I")]
		public int getEndJavaLine()
		{
			// Forwards to Node with the same cast rule as the other stubs.
			return ((Node)this).getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public void setEndJavaLine(int a)
		{
			((Node)this).setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>21|isDummy", "()Z")]
		public bool isDummy()
		{
			// The answer comes entirely from Node; UseBean adds no condition of its own.
			return ((Node)this).isDummy();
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
			// Returns Node's JspRoot result with no cast or check here.
			return ((Node)this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public global::System.String getInnerClassName()
		{
			// Forwards to Node; the innerClassName property above reaches the same field directly.
			return ((Node)this).getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal string baseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public void setInnerClassName(string a)
		{
			((Node)this).setInnerClassName(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void baseSetInnerClassName(string a)
		{
			// Base call, so Node's implementation runs even where a subclass overrides
			// setInnerClassName.
			base.setInnerClassName(a);
		}
	}
}
