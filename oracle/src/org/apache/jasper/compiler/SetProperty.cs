/*
 * Models a setProperty element in a JSP compiler's node tree. The Node base constructor keeps the
 * element's attribute sets, start mark and parent. One JspAttribute value is attached later
 * through setValue and read back through getValue. A visitor reaches the node through accept,
 * which hands the node to the visitor. All other members only re-expose Node state: properties
 * forward to the base fields, and public stubs and protected _Accessor_ methods forward to the
 * base methods. The static constructor runs Node.initializeClass before the type is first used.
 */
namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These IKVM attributes register the type as a public static inner class of Node, named
	/// Node$SetProperty, so reflection on the Java side sees it under that nested name instead of
	/// as a top-level class.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$SetProperty", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFile("Node.java")]
	public class SetProperty : global::org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// No constructor assigns this field, so it stays null until setValue is called, and
		/// getValue returns null before then.
		/// </summary>
		private global::org.apache.jasper.compiler.Node.JspAttribute value;
		/// <summary>
		/// The body is empty, so calling this does nothing; class setup happens in the static
		/// constructor at the end of the class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void __clinit()
		{
		}
		
		/// <summary>
		/// Returns the reference that setValue last stored, or null if setValue was never called.
		/// The object is not copied.
		/// </summary>
		public virtual global::org.apache.jasper.compiler.Node.JspAttribute getValue()
		{
			// Whatever sets the value must run before any code that reads it here expects a
			// non-null result.
			return value;
		}
		
		/// <summary>
		/// Main constructor. It passes the caller's qualified name, the fixed string "setProperty",
		/// all three attribute sets, the start mark and the parent to Node unchanged, and adds no
		/// state of its own.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 242, 150 })]
		public SetProperty(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : base(qName, "setProperty", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Constructor for the standard tag form. It chains to the main constructor with the
		/// qualified name "jsp:setProperty" and null for both the non-taglib xmlns and the taglib
		/// attribute sets. For example, new SetProperty(attrs, mark, p) gives the same base state
		/// as new SetProperty("jsp:setProperty", attrs, null, null, mark, p).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 236, 114 })]
		public SetProperty(global::org.xml.sax.Attributes attrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : this("jsp:setProperty", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// Double dispatch: calling v.visit(this) picks the visitor overload for this type. The
		/// Throws attribute declares that a JasperException raised by the visitor passes through to
		/// the caller of accept.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 247, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Nothing here catches exceptions, so any exception from the visitor reaches the
			// caller of accept unchanged.
			v.visit(this);
		}
		
		/// <summary>
		/// Overwrites any earlier value with no null check, so passing null clears it.
		/// </summary>
		public virtual void setValue(global::org.apache.jasper.compiler.Node.JspAttribute value)
		{
			this.value = value;
		}

		/// <summary>
		/// Forwards to Node's attrs field, so reads and writes through this property and through
		/// the base class use the same storage. The HideFromJava and HideFromReflection marks keep
		/// this accessor pair out of the Java-facing view.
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
		
		/// <summary>
		/// Forwards to the base field. Through the standard-form constructor this starts as null.
		/// </summary>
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
		
		/// <summary>
		/// Forwards to the base field. Like taglibAttrs, it is null when the node is built through
		/// the three-argument constructor.
		/// </summary>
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
		
		/// <summary>
		/// Forwards to Node's body field. setBody and getBody below read and write the same
		/// storage.
		/// </summary>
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
		/// Plain forwarding to the base text field. Nothing in this class sets it.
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
		/// Exposed as object, but the setter casts to Mark. A value of another type throws
		/// InvalidCastException before the field changes; null passes the cast and is stored.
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
				// The cast runs before the assignment, so a failed cast leaves the previous mark
				// in place.
				base.startMark = (global::org.apache.jasper.compiler.Mark)value;
			}
		}
		
		/// <summary>
		/// Forwards to the base field. The setBeginJavaLine stub below writes the same value
		/// through Node's method.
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
		
		/// <summary>
		/// Same forwarding as beginJavaLine, for the end line.
		/// </summary>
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
		/// Exposed as object, but the setter casts to Node. Assigning anything that is not a Node
		/// throws InvalidCastException, while null is accepted.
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
		
		/// <summary>
		/// Forwards to the base field that holds the named-attribute child nodes, which
		/// getNamedAttributeNodes below also reads.
		/// </summary>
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
		
		/// <summary>
		/// Holds the same string the constructors passed to Node, for example "jsp:setProperty"
		/// from the three-argument form.
		/// </summary>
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
		
		/// <summary>
		/// Forwards to the base localName field. Writes here change what getLocalName returns.
		/// </summary>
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
		
		/// <summary>
		/// Forwards to the base field behind getInnerClassName and setInnerClassName.
		/// </summary>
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
		/// Overload with object parameters, mapped by NameSig to the Java constructor signature. It
		/// casts b to Mark and c to Node, then chains to the typed three-argument constructor. A
		/// wrongly typed argument throws InvalidCastException before the base constructor runs;
		/// null arguments pass through.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public SetProperty(global::org.xml.sax.Attributes a, global::System.Object b, global::System.Object c) : this(a, (global::org.apache.jasper.compiler.Mark)b, (global::org.apache.jasper.compiler.Node)c)
		{
		}
		
		/// <summary>
		/// The six-argument form with object parameters. It casts e to Mark and f to Node, then
		/// chains to the typed main constructor, with the same cast failure and null rules as the
		/// three-argument overload.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public SetProperty(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, global::System.Object e, global::System.Object f) : this(a, b, c, d, (global::org.apache.jasper.compiler.Mark)e, (global::org.apache.jasper.compiler.Node)f)
		{
		}
		
		/// <summary>
		/// Public stub for the Java-side name. Casting this to Node binds the call to Node's
		/// member, not to this same-named method, so the stub does not call itself.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public global::System.String getQName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getQName();
		}
		
		/// <summary>
		/// The base call skips virtual dispatch and always runs Node's own implementation, even if
		/// a further subclass redefines the method.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getQName_Accessor_2()
		{
			return base.getQName();
		}
		
		/// <summary>
		/// Same cast-to-Node forwarding as getQName, returning the base local name.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public global::System.String getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getLocalName_Accessor_3()
		{
			return base.getLocalName();
		}
		
		/// <summary>
		/// Returns the attribute set the base class holds, which is the attrs value given at
		/// construction unless setAttributes replaced it.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes getAttributes_Accessor_4()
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
		protected internal global::org.xml.sax.Attributes getTaglibAttributes_Accessor_5()
		{
			return base.getTaglibAttributes();
		}
		
		/// <summary>
		/// Through the three-argument constructor this returns whatever Node reports for a null
		/// xmlns attribute set.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNonTaglibXmlnsAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes_Accessor_6()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// Forwards to Node's setAttributes, which replaces the set that getAttributes and the
		/// attrs property expose.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void setAttributes(global::org.xml.sax.Attributes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setAttributes(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void setAttributes_Accessor_7(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		/// <summary>
		/// The attribute name passes to Node's lookup unchanged. The result, including the case of
		/// a missing attribute, is whatever the base method returns.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public global::System.String getAttributeValue(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getAttributeValue_Accessor_8(string a)
		{
			return base.getAttributeValue(a);
		}
		
		/// <summary>
		/// Forwards the name to Node's getTextAttribute and returns its result without changes.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public global::System.String getTextAttribute(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getTextAttribute_Accessor_9(string a)
		{
			return base.getTextAttribute(a);
		}
		
		/// <summary>
		/// Looks up a named attribute child through Node by name, so it reads the same storage as
		/// the namedAttributeNodes property.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode_Accessor_10(string a)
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
		protected internal global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes_Accessor_11()
		{
			return base.getNamedAttributeNodes();
		}
		
		/// <summary>
		/// Returns Node's body, the same value the body property exposes.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes getBody_Accessor_12()
		{
			return base.getBody();
		}
		
		/// <summary>
		/// Forwards to Node's setBody, which changes what getBody and the body property return.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void setBody_Accessor_13(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public global::System.String getText()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getText();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getText_Accessor_14()
		{
			return base.getText();
		}
		
		/// <summary>
		/// NameSig declares a Mark return, but the C# signature is object, so C# callers must cast
		/// the result to Mark.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public global::System.Object getStart()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getStart();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.Object getStart_Accessor_15()
		{
			return base.getStart();
		}
		
		/// <summary>
		/// Same as getStart: the result is typed object, and callers must cast it to Node to use it
		/// as the parent.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public global::System.Object getParent()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getParent();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.Object getParent_Accessor_16()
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
		protected internal int getBeginJavaLine_Accessor_17()
		{
			return base.getBeginJavaLine();
		}
		
		/// <summary>
		/// Forwards the line number to Node's setBeginJavaLine. The value is passed on unchecked.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public void setBeginJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void setBeginJavaLine_Accessor_18(int a)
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
		protected internal int getEndJavaLine_Accessor_19()
		{
			return base.getEndJavaLine();
		}
		
		/// <summary>
		/// Forwards to Node's setEndJavaLine with the value unchanged.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public void setEndJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void setEndJavaLine_Accessor_20(int a)
		{
			base.setEndJavaLine(a);
		}
		
		/// <summary>
		/// Reports Node's isDummy result for this instance. Nothing in SetProperty changes that
		/// result.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>21|isDummy", "()Z")]
		public bool isDummy()
		{
			return ((global::org.apache.jasper.compiler.Node)this).isDummy();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal bool isDummy_Accessor_21()
		{
			return base.isDummy();
		}
		
		/// <summary>
		/// The C# return type is JspRoot while NameSig names Node$Root. Both refer to the root node
		/// type reached through Node.getRoot.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot getRoot_Accessor_22()
		{
			return base.getRoot();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public global::System.String getInnerClassName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal global::System.String getInnerClassName_Accessor_23()
		{
			return base.getInnerClassName();
		}
		
		/// <summary>
		/// Forwards to Node's setInnerClassName, which updates the storage behind the
		/// innerClassName property.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public void setInnerClassName(string a)
		{
			((global::org.apache.jasper.compiler.Node)this).setInnerClassName(a);
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected internal void setInnerClassName_Accessor_24(string a)
		{
			base.setInnerClassName(a);
		}
		/// <summary>
		/// The runtime runs a static constructor at most once, before the first instance is created
		/// or any static member is used. So Node.initializeClass has always run before any
		/// SetProperty code does.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		static SetProperty()
		{
			global::org.apache.jasper.compiler.Node.initializeClass();
		}
	}
}
