/*
 * Represents a getProperty element as a node in the JSP compiler's tree, built on Node, which
 * holds all of its data. The three-argument constructor supplies the qualified name
 * "jsp:getProperty" and null for both extra attribute sets, then chains to the six-argument
 * constructor. That constructor hands everything to Node together with the fixed string
 * "getProperty". accept routes visitors to the overload for this element. The remaining members
 * add no behaviour. They re-expose Node's members under the same names and forward every read,
 * write and call to Node, so no state is kept here.
 */
#pragma warning disable 1718
namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These attributes record the Java-side identity: a public static class nested in Node,
	/// declared in Node.java.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$GetProperty", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class GetProperty : Node
	{
		/// <summary>
		/// This method has no body. Because the type declares an explicit static constructor,
		/// calling any static member such as this one still makes the runtime run that constructor
		/// first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName()]
		public static void __clinit()
		{
		}
		
		/// <summary>
		/// Whatever prefix qName carries, the base always receives the fixed string "getProperty"
		/// next to it. Every attribute set, the start mark and the parent pass through unchanged,
		/// and nothing is validated here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 219, 150 })]
		public GetProperty(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : base(qName, "getProperty", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Nodes built this way always get the qualified name "jsp:getProperty" and null for both
		/// the non-taglib xmlns and taglib attribute sets. Only attrs, start and parent come from
		/// the caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 213, 114 })]
		public GetProperty(global::org.xml.sax.Attributes attrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : this("jsp:getProperty", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// The Throws marker records that this override may raise JasperException on the Java side,
		/// matching what the visitor call can throw.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 224, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Double dispatch: passing this typed as GetProperty selects the visitor overload for this
			// element kind. Dropping the override would send the node to the base handling
			// instead, and code generation for the element would be skipped. Any JasperException
			// from the visitor propagates to the caller.
			v.visit(this);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		static GetProperty()
		{
			// Forces the base class's static setup to run before any GetProperty is used. Removing it could
			// leave Node's static state uninitialised when the first node of this kind is built.
			global::org.apache.jasper.compiler.Node.initializeClass();
		}

		/// <summary>
		/// This property hides Node's attrs with new and reads and writes Node's member directly. A
		/// value set under either name is therefore seen under the other, because no copy is kept
		/// in this class.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new global::org.xml.sax.Attributes attrs
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.attrs;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.attrs = value;
			}
		}
		
		/// <summary>
		/// This is a pass-through to Node's taglib attribute set. It stays null for nodes built
		/// with the three-argument constructor unless something assigns it later.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new global::org.xml.sax.Attributes taglibAttrs
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.taglibAttrs;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.taglibAttrs = value;
			}
		}
		
		/// <summary>
		/// This is the same pass-through for the non-taglib xmlns attributes, and it is likewise
		/// null after the three-argument constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.nonTaglibXmlnsAttrs;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.nonTaglibXmlnsAttrs = value;
			}
		}
		
		/// <summary>
		/// This forwards the body node list to Node. Nothing here checks that the list or its
		/// children belong to this node.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes body
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.body;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.body = value;
			}
		}
		
		/// <summary>
		/// This is a plain pass-through of Node's text, with no transformation on get or set.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new string text
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.text;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.text = value;
			}
		}
		
		/// <summary>
		/// This member is typed object here, but Node holds a Mark. The setter casts, so assigning
		/// any non-Mark object throws InvalidCastException and stores nothing, while null passes
		/// the cast.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new object startMark
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.startMark;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.startMark = (global::org.apache.jasper.compiler.Mark) value;
			}
		}
		
		/// <summary>
		/// No range check is applied, so any int, including a negative one, is stored exactly as
		/// given.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new int beginJavaLine
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.beginJavaLine;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.beginJavaLine = value;
			}
		}
		
		/// <summary>
		/// This is stored as given. Nothing in this class keeps it at or above beginJavaLine.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new int endJavaLine
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.endJavaLine;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.endJavaLine = value;
			}
		}
		
		/// <summary>
		/// This is exposed as object, but the setter casts to Node. Assigning a non-Node value
		/// fails with InvalidCastException before the parent link changes, and null is accepted.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new object parent
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.parent;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.parent = (global::org.apache.jasper.compiler.Node) value;
			}
		}
		
		/// <summary>
		/// This forwards to Node's list of named attribute nodes, which is the same list
		/// getNamedAttributeNodes returns.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.namedAttributeNodes;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.namedAttributeNodes = value;
			}
		}
		
		/// <summary>
		/// The qualified name set by the constructor lives in Node. Changing it here changes what
		/// getQName reports.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new string qName
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.qName;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.qName = value;
			}
		}
		
		/// <summary>
		/// This is a pass-through to Node's local name member, with no checks.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new string localName
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.localName;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.localName = value;
			}
		}

		/// <summary>
		/// This forwards Node's inner class name. Writes here and calls to setInnerClassName reach
		/// the same member.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal new string innerClassName
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.innerClassName;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.innerClassName = value;
			}
		}
		
		/// <summary>
		/// This overload takes the start mark and parent as object and casts them before chaining.
		/// A wrong type throws InvalidCastException before any base construction, and null values
		/// pass through. Its NameSig gives it the same Java constructor signature as the typed
		/// three-argument version.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public GetProperty(global::org.xml.sax.Attributes a, global::System.Object b, global::System.Object c) : this(a, (global::org.apache.jasper.compiler.Mark) b, (global::org.apache.jasper.compiler.Node) c)
		{
		}

		/// <summary>
		/// This overload casts the last two object arguments to Mark and Node, then chains to the
		/// typed six-argument constructor. It has the same failure on wrong types and lets null
		/// through.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public GetProperty(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, global::System.Object e, global::System.Object f) : this(a, b, c, d, (global::org.apache.jasper.compiler.Mark) e, (global::org.apache.jasper.compiler.Node) f)
		{
		}
		
		/// <summary>
		/// The cast to Node is required. An unqualified getQName() call here would bind to this
		/// hiding method and recurse until the stack overflows.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public new string getQName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getQName();
		}
		
		/// <summary>
		/// base. binds to Node's own implementation. If that method is virtual, this skips any
		/// override, whereas the cast call above still dispatches to the most derived one.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetQName()
		{
			return base.getQName();
		}
		
		/// <summary>
		/// This follows the same cast-and-forward pattern. Without the cast the call would resolve
		/// back to this method.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public new string getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
		}
		
		/// <summary>
		/// This is a direct, non-dispatching call to Node's getLocalName.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetLocalName()
		{
			return base.getLocalName();
		}
		
		/// <summary>
		/// This returns whatever Node reports for attrs. For three-argument construction that is
		/// the set the caller passed in.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.xml.sax.Attributes baseGetAttributes()
		{
			return base.getAttributes();
		}
		
		/// <summary>
		/// This forwards to Node. After the three-argument constructor the value Node reports comes
		/// from a null taglib set.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		/// <summary>
		/// This forwards to Node's non-taglib xmlns accessor in the same cast form.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNonTaglibXmlnsAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// This replaces the attribute set through Node. Afterwards the attrs property and
		/// getAttributes report the same new value.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public new void setAttributes(global::org.xml.sax.Attributes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setAttributes(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetAttributes(global::org.xml.sax.Attributes attributes)
		{
			base.setAttributes(attributes);
		}
		
		/// <summary>
		/// Lookup by name happens entirely in Node. This method adds no handling for a missing or
		/// null name.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getAttributeValue(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetAttributeValue(string name)
		{
			return base.getAttributeValue(name);
		}
		
		/// <summary>
		/// This forwards to Node's text-attribute lookup unchanged.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getTextAttribute(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetTextAttribute(string name)
		{
			return base.getTextAttribute(name);
		}
		
		/// <summary>
		/// This returns Node's named attribute node for the given name. How a missing name is
		/// handled is decided by Node.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string name)
		{
			return base.getNamedAttributeNode(name);
		}
		
		/// <summary>
		/// This is the same list exposed by the namedAttributeNodes property.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		/// <summary>
		/// This forwards the body list. It is the same object the body property returns.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		/// <summary>
		/// This routes through Node, so body and getBody see the new list at once.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public new void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBody(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes nodes)
		{
			base.setBody(nodes);
		}
		
		/// <summary>
		/// This forwards to Node's getText.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>14|getText", "()Ljava.lang.String;")]
		public new string getText()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getText();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetText()
		{
			return base.getText();
		}
		
		/// <summary>
		/// The return type is object although the value is a Mark, so callers must cast back to
		/// Mark.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public new object getStart()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getStart();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal object baseGetStart()
		{
			return base.getStart();
		}
		
		/// <summary>
		/// This is also returned as object; cast it to Node to walk further up the tree.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public new object getParent()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getParent();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal object baseGetParent()
		{
			return base.getParent();
		}
		
		/// <summary>
		/// This forwards the stored begin line, and no adjustment is made here.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>17|getBeginJavaLine", "()I")]
		public new int getBeginJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		/// <summary>
		/// This sets the begin line through Node. The value is taken as is, with no ordering check
		/// against the end line.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>18|setBeginJavaLine", "(I)V")]
		public new void setBeginJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetBeginJavaLine(int line)
		{
			base.setBeginJavaLine(line);
		}
		
		/// <summary>
		/// This forwards to Node's end-line getter.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>19|getEndJavaLine", "()I")]
		public new int getEndJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		/// <summary>
		/// This sets the end line through Node, the same member the endJavaLine property writes.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>20|setEndJavaLine", "(I)V")]
		public new void setEndJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(a);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetEndJavaLine(int line)
		{
			base.setEndJavaLine(line);
		}
		
		/// <summary>
		/// This reports Node's answer. The class itself never overrides isDummy.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>21|isDummy", "()Z")]
		public new bool isDummy()
		{
			return ((global::org.apache.jasper.compiler.Node)this).isDummy();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal bool baseIsDummy()
		{
			return base.isDummy();
		}
		
		/// <summary>
		/// This returns Node's root lookup in the JspRoot type, without any extra walking here.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public new global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		/// <summary>
		/// This forwards to Node's getInnerClassName.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public new string getInnerClassName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public new void setInnerClassName(string a)
		{
			((global::org.apache.jasper.compiler.Node)this).setInnerClassName(a);
		}
		
		/// <summary>
		/// This is a direct base call for setting the inner class name, bypassing the cast wrapper
		/// above it.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetInnerClassName(string className)
		{
			base.setInnerClassName(className);
		}
	}
}
#pragma warning restore 1718
