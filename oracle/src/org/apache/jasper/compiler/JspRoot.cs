/*
 * Represents the root node of a parsed JSP page tree and holds page-level facts recorded on it:
 * whether the page uses XML syntax, the page encoding, an encoding from JSP configuration, and
 * flags for a default encoding, an encoding declared in the prolog and a byte order mark. At
 * construction the node takes the names jsp:root and root and finds its nearest enclosing JspRoot
 * by walking up the parent chain, so nested roots can be followed outward through getParentRoot.
 * The encoding values and flags are plain fields, filled by setters after construction and read
 * back by getters, with no checks linking them. The long run of properties and paired methods
 * after that only forwards to the Node base class, so each inherited field and accessor can be
 * reached on this type.
 */
namespace org.apache.jasper.compiler
{
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$Root", (global::IKVM.Attributes.Modifiers)9)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class JspRoot : org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// Nearest JspRoot above this node, found once in the constructor; it is null when
		/// parentNode is null or when no ancestor is a JspRoot.
		/// </summary>
		private org.apache.jasper.compiler.JspRoot parentRoot;
		/// <summary>
		/// Fixed from the constructor's isXmlSyntax argument; no setter exists, so it cannot change
		/// after construction.
		/// </summary>
		private bool xmlSyntax;
		/// <summary>
		/// Encoding chosen for the page; it is null until setPageEncoding is called and is stored
		/// exactly as given, with no validation or normalisation.
		/// </summary>
		private string pageEnc;
		/// <summary>
		/// Encoding that comes from JSP configuration, kept apart from pageEnc so both values stay
		/// readable; it is null until setJspConfigPageEncoding is called.
		/// </summary>
		private string jspConfigPageEnc;
		/// <summary>
		/// This flag and the two below default to false and change only through their setters; the
		/// class never derives them from the encoding strings.
		/// </summary>
		private bool defaultPageEncoding;
		private bool encodingSpecifiedInProlog;
		private bool bomPresent;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Reports only the value passed to the constructor.
		/// </summary>
		public virtual bool isXmlSyntax()
		{
			return xmlSyntax;
		}

		/// <summary>
		/// These setters store their argument unchanged; nothing here ties the flags to pageEnc or
		/// to each other, so any consistency between them is up to the caller.
		/// </summary>
		public virtual void setIsBomPresent(bool isBom)
		{
			bomPresent = isBom;
		}

		public virtual void setIsEncodingSpecifiedInProlog(bool isSpecified)
		{
			encodingSpecifiedInProlog = isSpecified;
		}

		public virtual void setJspConfigPageEncoding(string enc)
		{
			jspConfigPageEnc = enc;
		}

		public virtual void setPageEncoding(string enc)
		{
			pageEnc = enc;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 23, 66, 106, 103, 107, 171, 98, 107, 
		105, 108 })]
		internal JspRoot(org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parentNode, bool isXmlSyntax) : base(start, parentNode)
		{
			// The syntax flag is recorded first; the remaining steps do not depend on it.
			xmlSyntax = isXmlSyntax;
			// The qualified and local names are written into the inherited Node fields through the
			// forwarding properties below, so the base state holds jsp:root and root.
			qName = "jsp:root";
			localName = "root";
			// The search starts at parentNode rather than at this, so the new node never finds
			// itself. For example, if parentNode is a non-root node N whose parent is root R, the
			// first pass moves from N to R and the second pass stops, giving parentRoot = R. If
			// parentNode is null, the loop stops at once and parentRoot is null. The loop expects
			// the parent chain to end in null or a JspRoot.
			org.apache.jasper.compiler.Node current = parentNode;
			while (true)
			{
				if (current == null || current is global::org.apache.jasper.compiler.JspRoot)
				{
					break;
				}
				current = current.getParent();
			}
			// The cast cannot fail: the loop exits only when current is null, which casts to null,
			// or when current is already a JspRoot.
			parentRoot = (global::org.apache.jasper.compiler.JspRoot)current;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 119, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Passing this selects, at compile time, the visit overload that matches JspRoot. Any
			// JasperException raised by the visitor propagates to the caller, as the Throws
			// attribute declares.
			v.visit(this);
		}

		/// <summary>
		/// Returns the stored configuration encoding, or null if it was never set.
		/// </summary>
		public virtual string getJspConfigPageEncoding()
		{
			return jspConfigPageEnc;
		}

		/// <summary>
		/// Returns the stored page encoding, or null if it was never set.
		/// </summary>
		public virtual string getPageEncoding()
		{
			return pageEnc;
		}

		public virtual void setIsDefaultPageEncoding(bool isDefault)
		{
			defaultPageEncoding = isDefault;
		}

		public virtual bool isDefaultPageEncoding()
		{
			return defaultPageEncoding;
		}

		public virtual bool isEncodingSpecifiedInProlog()
		{
			return encodingSpecifiedInProlog;
		}

		public virtual bool isBomPresent()
		{
			return bomPresent;
		}

		/// <summary>
		/// Returns the value captured in the constructor; it is not recomputed if the node's
		/// parents change later.
		/// </summary>
		public virtual org.apache.jasper.compiler.JspRoot getParentRoot()
		{
			return parentRoot;
		}

		[global::IKVM.Attributes.HideFromJava]
		static JspRoot()
		{
			// Runs once, before the first use of JspRoot, so Node's class setup is done before any
			// JspRoot member is reached.
			global::org.apache.jasper.compiler.Node.initializeClass();
		}

		/// <summary>
		/// This property and the others below share their names with inherited Node fields and read
		/// and write those fields through base. They hold no storage of their own, so a value set
		/// through either name is the same value.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal org.xml.sax.Attributes attrs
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
		protected internal org.xml.sax.Attributes taglibAttrs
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
		protected internal org.xml.sax.Attributes nonTaglibXmlnsAttrs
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
		/// Typed as object here but stored as a Mark. The setter casts, so assigning any non-Mark
		/// value throws InvalidCastException, while null passes through.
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
				base.startMark = (org.apache.jasper.compiler.Mark)value;
			}
		}

		/// <summary>
		/// Plain forwarding: the begin and end line values live in the base fields and are stored
		/// without range checks.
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
		/// Same rule as startMark, with the cast to Node: a non-Node value throws
		/// InvalidCastException and null is stored as null.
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
				base.parent = (org.apache.jasper.compiler.Node)value;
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
		/// Each public method of this form calls the matching Node method through a Node-typed
		/// reference. Its GetBase, SetBase or IsBase partner calls the same method with base, which
		/// in C# skips any override declared on this class. The pairs expose each inherited
		/// accessor under both names without adding behaviour.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>0|getQName", "()Ljava.lang.String;")]
		public string getQName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getQName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseQName()
		{
			return base.getQName();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>1|getLocalName", "()Ljava.lang.String;")]
		public string getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseLocalName()
		{
			return base.getLocalName();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>2|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal org.xml.sax.Attributes GetBaseAttributes()
		{
			return base.getAttributes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>3|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTaglibAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal org.xml.sax.Attributes GetBaseTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>4|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNonTaglibXmlnsAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal org.xml.sax.Attributes GetBaseNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>5|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void setAttributes(org.xml.sax.Attributes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setAttributes(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void SetBaseAttributes(org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>6|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getAttributeValue(string a)
		{
			// The attribute lookup and its result come entirely from Node; this method adds no
			// defaulting or null handling.
			return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>7|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getTextAttribute(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>8|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute GetBaseNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>9|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes GetBaseNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>10|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBody();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes GetBaseBody()
		{
			return base.getBody();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>11|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBody(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void SetBaseBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>12|getText", "()Ljava.lang.String;")]
		public string getText()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getText();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseText()
		{
			return base.getText();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>13|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public object getStart()
		{
			// getStart and getParent return object although the stored values are a Mark and a
			// Node, so callers must cast the result back to use it.
			return ((global::org.apache.jasper.compiler.Node)this).getStart();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object GetBaseStart()
		{
			return base.getStart();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>14|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public object getParent()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getParent();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object GetBaseParent()
		{
			return base.getParent();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>15|getBeginJavaLine", "()I")]
		public int getBeginJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBeginJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int GetBaseBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>16|setBeginJavaLine", "(I)V")]
		public void setBeginJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void SetBaseBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>17|getEndJavaLine", "()I")]
		public int getEndJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getEndJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int GetBaseEndJavaLine()
		{
			return base.getEndJavaLine();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>18|setEndJavaLine", "(I)V")]
		public void setEndJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void SetBaseEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>19|isDummy", "()Z")]
		public bool isDummy()
		{
			// Forwards to Node's isDummy; JspRoot does not override that answer.
			return ((global::org.apache.jasper.compiler.Node)this).isDummy();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal bool IsBaseDummy()
		{
			return base.isDummy();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>20|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public org.apache.jasper.compiler.JspRoot getRoot()
		{
			// The return type is JspRoot, so the root reached from this node comes back typed as
			// this class.
			return ((global::org.apache.jasper.compiler.Node)this).getRoot();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal org.apache.jasper.compiler.JspRoot GetBaseRoot()
		{
			return base.getRoot();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>21|getInnerClassName", "()Ljava.lang.String;")]
		public string getInnerClassName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getInnerClassName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string GetBaseInnerClassName()
		{
			return base.getInnerClassName();
		}

		[global::IKVM.Attributes.HideFromReflection]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>22|setInnerClassName", "(Ljava.lang.String;)V")]
		public void setInnerClassName(string a)
		{
			((global::org.apache.jasper.compiler.Node)this).setInnerClassName(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void SetBaseInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}
	}
}
