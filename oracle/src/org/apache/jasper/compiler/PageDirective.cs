/*
 * Represents a page directive as a node of the parsed page tree and collects the import names it
 * declares. Callers build the node through one of the constructors, which pass the attribute sets,
 * start mark and parent up to Node and create an empty import list. addImport may then be called
 * any number of times, and each call splits one comma-separated value and appends the trimmed
 * pieces in order. getImports hands back that same list, and accept routes a visitor to its
 * PageDirective overload, while the remaining members forward to Node's fields and methods without
 * adding logic.
 */
namespace org.apache.jasper.compiler
{
	[global::IKVM.Attributes.SourceFile("Node.java")]
	[global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$PageDirective", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	public class PageDirective : global::org.apache.jasper.compiler.Node
	{

		/// <summary>
		/// Nothing to clear: the only state this class adds, the import list, belongs to each
		/// instance, not to the type.
		/// </summary>
		public static void ResetStatics()
		{
		}

		/// <summary>
		/// Import names in the order they were added, across all addImport calls; duplicates are
		/// kept. The full constructor creates it empty and every other constructor chains to that
		/// one, so it is never null once construction finishes.
		/// </summary>
		private global::java.util.Vector imports;

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 232, 130, 110, 121, 134, 131, 148, 152 })]
		public virtual void addImport(string value)
		{
			// start marks where the next piece begins; it moves to just past each comma found.
			int start = 0;
			int commaIndex;
			// Each pass finds the next comma (character 44) at or after start, and the text
			// between start and that comma becomes one entry. Example: for "java.util.*,
			// java.io.File" the comma sits at index 11, so "java.util.*" is added and start
			// becomes 12.
			while ((commaIndex = global::java.lang.String.instancehelper_indexOf(value, 44, start)) != -1)
			{
				// Trimming drops whitespace around each piece, so "a , b" yields "a" and "b"; two
				// commas in a row add an empty string between them.
				this.imports.add(global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(value, start, commaIndex)));
				start = commaIndex + 1;
			}
			// start stays 0 only when no comma was found, since after any comma it is at least 1.
			if (start == 0)
			{
				// Without commas the whole value is one trimmed entry; an empty or blank value
				// still adds an empty string.
				this.imports.add(global::java.lang.String.instancehelper_trim(value));
			}
			else
			{
				// The text after the last comma is the final entry: in the example, substring(12)
				// is " java.io.File", trimmed to "java.io.File". A trailing comma leaves an empty
				// string here, which is added as well.
				this.imports.add(global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(value, start)));
			}
		}

		/// <summary>
		/// Full constructor: forwards the element name, the three attribute sets, the start mark
		/// and the parent to Node together with the fixed string "directive.page", then creates the
		/// import list that addImport fills.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 214, 150, 107 })]
		public PageDirective(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: base(qName, "directive.page", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
			// Must exist before addImport or getImports runs, since neither checks for null.
			this.imports = new global::java.util.Vector();
		}

		/// <summary>
		/// Shorter form that supplies "jsp:directive.page" as the element name and null for the
		/// namespace and tag-library attribute sets, so only the plain attributes reach Node.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 208, 114 })]
		public PageDirective(global::org.xml.sax.Attributes attrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: this("jsp:directive.page", attrs, null, null, start, parent)
		{
		}

		/// <summary>
		/// Double dispatch: because this is typed PageDirective here, the call selects the
		/// visitor's overload for this node type. Any JasperException that overload throws is not
		/// caught and passes to the caller.
		/// </summary>
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 220, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor visitor)
		{
			visitor.visit(this);
		}

		/// <summary>
		/// Returns the live list, not a copy, so anything a caller adds or removes changes this
		/// node's imports; it stays empty until addImport runs.
		/// </summary>
		public virtual global::java.util.List getImports()
		{
			return this.imports;
		}

		/// <summary>
		/// Runs once before the type is first used and calls Node.initializeClass, so that call
		/// happens before any PageDirective member runs.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		static PageDirective()
		{
			global::org.apache.jasper.compiler.Node.initializeClass();
		}

		/// <summary>
		/// The properties from here on read and write the same-named fields of Node directly, so a
		/// change made under either name is seen under both.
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
		/// startMark and parent are typed object here. Their setters cast back to Mark and Node, so
		/// assigning any other non-null type throws InvalidCastException, while null passes the
		/// cast unchanged.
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
		/// Takes the mark and parent as object and casts them while evaluating the chained call, so
		/// an argument of the wrong type fails before any Node setup or list creation happens.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public PageDirective(global::org.xml.sax.Attributes a, object b, object c)
			: this(a, (global::org.apache.jasper.compiler.Mark)b, (global::org.apache.jasper.compiler.Node)c)
		{
		}

		/// <summary>
		/// Same as the typed six-argument constructor, with the last two arguments cast from
		/// object; null values pass the casts and reach Node as null.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public PageDirective(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f)
			: this(a, b, c, d, (global::org.apache.jasper.compiler.Mark)e, (global::org.apache.jasper.compiler.Node)f)
		{
		}

		/// <summary>
		/// Each public method below forwards straight to the Node method of the same name, and its
		/// Base-prefixed twin does the same for subclasses. Neither adds behavior, and each calls
		/// Node separately rather than one calling the other.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getQName()
		{
			return base.getQName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetQName()
		{
			return base.getQName();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getLocalName()
		{
			return base.getLocalName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetLocalName()
		{
			return base.getLocalName();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return base.getAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetAttributes()
		{
			return base.getAttributes();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.xml.sax.Attributes BaseGetNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

		/// <summary>
		/// Replaces the attributes through Node's method. The import list is not rebuilt from the
		/// new attributes; only addImport changes it.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void BaseSetAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute BaseGetNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return base.getBody();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetBody()
		{
			return base.getBody();
		}

		/// <summary>
		/// The body is handled entirely by Node; nothing in the import handling reads or writes it.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void BaseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getText()
		{
			return base.getText();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetText()
		{
			return base.getText();
		}

		/// <summary>
		/// getStart returns object even though it forwards to a Node method giving a Mark, so
		/// callers must cast the result back.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		[global::IKVM.Attributes.HideFromReflection]
		public object getStart()
		{
			return base.getStart();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object BaseGetStart()
		{
			return base.getStart();
		}

		/// <summary>
		/// Like getStart, getParent returns object, and the caller casts it to Node.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		[global::IKVM.Attributes.HideFromReflection]
		public object getParent()
		{
			return base.getParent();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal object BaseGetParent()
		{
			return base.getParent();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		[global::IKVM.Attributes.HideFromReflection]
		public int getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int BaseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

		/// <summary>
		/// Passes the value to Node unchecked; PageDirective adds no range test, so any int,
		/// including a negative one, is forwarded.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void BaseSetBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}

		[global::IKVM.Attributes.NameSig("<accessstub>19|getEndJavaLine", "()I")]
		[global::IKVM.Attributes.HideFromReflection]
		public int getEndJavaLine()
		{
			return base.getEndJavaLine();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal int BaseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void BaseSetEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}

		/// <summary>
		/// Reports whatever Node decides, since PageDirective does not override the check.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>21|isDummy", "()Z")]
		[global::IKVM.Attributes.HideFromReflection]
		public bool isDummy()
		{
			return base.isDummy();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal bool BaseIsDummy()
		{
			return base.isDummy();
		}

		/// <summary>
		/// Returns the tree's root as a JspRoot, exactly as Node.getRoot gives it.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		[global::IKVM.Attributes.HideFromReflection]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return base.getRoot();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot BaseGetRoot()
		{
			return base.getRoot();
		}

		[global::IKVM.Attributes.NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		[global::IKVM.Attributes.HideFromReflection]
		public string getInnerClassName()
		{
			return base.getInnerClassName();
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal string BaseGetInnerClassName()
		{
			return base.getInnerClassName();
		}

		/// <summary>
		/// Writes through Node's method, whereas the innerClassName property above assigns Node's
		/// field of that name directly.
		/// </summary>
		[global::IKVM.Attributes.NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		[global::IKVM.Attributes.HideFromReflection]
		public void setInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected internal void BaseSetInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}
	}
}
