/*
 * Represents an include directive as a node in the JSP parse tree, with the qualified name
 * jsp:directive.include and the local name directive.include. Every constructor ends in the
 * six-argument one, which hands all of its data to the Node base; the shorter overloads and the
 * object-typed overloads fill in defaults or cast before they delegate. Traversal goes through
 * accept, which passes the node to a visitor. The other members re-expose base accessors and
 * fields in pairs: a public method hidden from reflection and a double-underscore twin hidden from
 * Java. Both members of a pair call the same base member.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace org.apache.jasper.compiler
{
	/// <summary>
	/// Declares no fields of its own; each stored value lives in Node, and each shadowing member
	/// below forwards to it.
	/// </summary>
	public class IncludeDirective:org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// Calling this empty method is enough to run the static constructor below, because C# runs
		/// an explicit static constructor before any static member of the type is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		[HideFromJava]
		static IncludeDirective()
		{
			// Calls Node.initializeClass once, when this type is first touched, so it has run
			// before the first IncludeDirective is built or ClassInit returns.
			global::org.apache.jasper.compiler.Node.initializeClass();
		}

		/// <summary>
		/// Short form that supplies the qualified name jsp:directive.include and passes null for
		/// both the non-taglib xmlns and the taglib attribute sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IncludeDirective(org.xml.sax.Attributes attrs, org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parent):this("jsp:directive.include", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// Whatever qName is given, the local name passed to Node stays directive.include, so two
		/// nodes built with different qName values still share that local name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IncludeDirective(string qName, org.xml.sax.Attributes attrs, org.xml.sax.Attributes nonTaglibXmlnsAttrs, org.xml.sax.Attributes taglibAttrs, org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parent):base(qName, "directive.include", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		[Throws(new string[]{"org.apache.jasper.JasperException"}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override void  accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// Overload resolution on this, typed as IncludeDirective, picks the Visitor overload
			// that best matches it. Any JasperException thrown by the visitor propagates out, as
			// the Throws attribute declares for Java callers.
			v.visit(this);
		}
		
		/// <summary>
		/// Object-typed overload carrying a Java constructor signature. p1 and p2 are cast, so
		/// anything other than a Mark or a Node throws InvalidCastException before the node is
		/// built, while null passes through the cast unchanged.
		/// </summary>
		[NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)" +
			"V")]
		[HideFromJava]
		public IncludeDirective(org.xml.sax.Attributes p0, object p1, object p2) : this(p0, (org.apache.jasper.compiler.Mark)p1, (org.apache.jasper.compiler.Node)p2)
		{
		}
		
		/// <summary>
		/// Same pattern as the overload above, for the full constructor: only p4 and p5 are cast,
		/// and the qName and the three Attributes arguments go through as given.
		/// </summary>
		[NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lo" +
			"rg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V"), HideFromJava]
		public IncludeDirective(string p0, org.xml.sax.Attributes p1, org.xml.sax.Attributes p2, org.xml.sax.Attributes p3, object p4, object p5) : this(p0, p1, p2, p3, (org.apache.jasper.compiler.Mark)p4, (org.apache.jasper.compiler.Node)p5)
		{
		}
		
		/// <summary>
		/// Public getter that shadows the base method and is hidden from reflection; NameSig
		/// records the Java name and descriptor it answers to. It returns the same base value as
		/// __getQName.
		/// </summary>
		[NameSig("<accessstub>2|getQName", "()Ljava.lang.String;"), HideFromReflection]
		public new string getQName()
		{
			return base.getQName();
		}

		/// <summary>
		/// Twin hidden from Java, for .NET callers in derived types or in the same assembly.
		/// </summary>
		[HideFromJava]
		protected internal string __getQName()
		{
			return base.getQName();
		}

        /// <summary>
        /// Shadows the base field of the same name; reads and writes go straight to Node, so there
        /// is no second copy to keep in step.
        /// </summary>
        [HideFromReflection]
        protected internal new string qName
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

		[NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;"), HideFromReflection]
		public new string getLocalName()
		{
			return base.getLocalName();
		}

		[HideFromJava]
		protected internal string __getLocalName()
		{
			return base.getLocalName();
		}

        /// <summary>
        /// Same forwarding pattern as qName, applied to the local name that the constructor fixes
        /// at directive.include.
        /// </summary>
        [HideFromReflection]
        protected internal new string localName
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

		[NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;"), HideFromReflection]
		public new org.xml.sax.Attributes getAttributes()
		{
			return base.getAttributes();
		}

		[HideFromJava]
		protected internal org.xml.sax.Attributes __getAttributes()
		{
			return base.getAttributes();
		}

        /// <summary>
        /// Writing this property assigns the base field directly, while setAttributes below goes
        /// through the base setter method instead.
        /// </summary>
        [HideFromReflection]
        protected internal new org.xml.sax.Attributes attrs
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
		/// Null when the node came through the three-argument constructor, unless the base replaces
		/// it.
		/// </summary>
		[NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;"), HideFromReflection]
		public new org.xml.sax.Attributes getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

		[HideFromJava]
		protected internal org.xml.sax.Attributes __getTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}

        [HideFromReflection]
        protected internal new org.xml.sax.Attributes taglibAttrs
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

		/// <summary>
		/// Like the taglib set, this starts as null when the three-argument constructor is used.
		/// </summary>
		[NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;"), HideFromReflection]
		public new org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

		[HideFromJava]
		protected internal org.xml.sax.Attributes __getNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}

        [HideFromReflection]
        protected internal new org.xml.sax.Attributes nonTaglibXmlnsAttrs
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

		[NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V"), HideFromReflection]
		public new void  setAttributes(org.xml.sax.Attributes p0)
		{
			base.setAttributes(p0);
		}

		[HideFromJava]
		protected internal void  __setAttributes(org.xml.sax.Attributes p0)
		{
			base.setAttributes(p0);
		}

		/// <summary>
		/// The name is passed to the base unchanged, so the lookup rules and the result for a
		/// missing attribute are those of Node.
		/// </summary>
		[NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;"), HideFromReflection]
		public new string getAttributeValue(string p0)
		{
			return base.getAttributeValue(p0);
		}

		[HideFromJava]
		protected internal string __getAttributeValue(string p0)
		{
			return base.getAttributeValue(p0);
		}

		/// <summary>
		/// Forwards to the base text-attribute lookup with the name as given.
		/// </summary>
		[NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;"), HideFromReflection]
		public new string getTextAttribute(string p0)
		{
			return base.getTextAttribute(p0);
		}

		[HideFromJava]
		protected internal string __getTextAttribute(string p0)
		{
			return base.getTextAttribute(p0);
		}

		/// <summary>
		/// Forwards the name unchanged; the base decides which named attribute node matches.
		/// </summary>
		[NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;"), HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string p0)
		{
			return base.getNamedAttributeNode(p0);
		}

		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute __getNamedAttributeNode(string p0)
		{
			return base.getNamedAttributeNode(p0);
		}

		[NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;"), HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes __getNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}

        /// <summary>
        /// Gives direct access to the base collection of named attribute nodes, bypassing
        /// getNamedAttributeNodes.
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

		[NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;"), HideFromReflection]
		public new global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return base.getBody();
		}

		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes __getBody()
		{
			return base.getBody();
		}

		/// <summary>
		/// Replaces the body through the base setter; the body property below writes the field
		/// directly instead.
		/// </summary>
		[NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V"), HideFromReflection]
		public new void  setBody(global::org.apache.jasper.compiler.Node.Nodes p0)
		{
			base.setBody(p0);
		}

		[HideFromJava]
		protected internal void  __setBody(global::org.apache.jasper.compiler.Node.Nodes p0)
		{
			base.setBody(p0);
		}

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

		[NameSig("<accessstub>14|getText", "()Ljava.lang.String;"), HideFromReflection]
		public new string getText()
		{
			return base.getText();
		}

		[HideFromJava]
		protected internal string __getText()
		{
			return base.getText();
		}

        /// <summary>
        /// Shadows the base text field with plain get and set forwarding.
        /// </summary>
        [HideFromReflection]
        protected internal new string text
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
		/// Declared to return object although the Java signature names a Mark, so .NET callers must
		/// cast the result back to Mark.
		/// </summary>
		[NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;"), HideFromReflection]
		public new object getStart()
		{
			return base.getStart();
		}

		[HideFromJava]
		protected internal object __getStart()
		{
			return base.getStart();
		}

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
				// The cast means assigning a non-Mark object throws InvalidCastException and
				// leaves the base field unchanged; null is accepted.
				base.startMark = (org.apache.jasper.compiler.Mark)value;
            }
        }

		/// <summary>
		/// Returns object although the Java signature names a Node; cast the result to Node before
		/// use.
		/// </summary>
		[NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;"), HideFromReflection]
		public new object getParent()
		{
			return base.getParent();
		}

		[HideFromJava]
		protected internal object __getParent()
		{
			return base.getParent();
		}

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
				// Same cast rule as startMark: a non-Node value throws, while null is stored as
				// is.
				base.parent = (org.apache.jasper.compiler.Node)value;
            }
        }

		[NameSig("<accessstub>17|getBeginJavaLine", "()I"), HideFromReflection]
		public new int getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

		[HideFromJava]
		protected internal int __getBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}

        /// <summary>
        /// Reads and writes the base field directly; setBeginJavaLine below goes through the base
        /// method instead.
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

		[NameSig("<accessstub>18|setBeginJavaLine", "(I)V"), HideFromReflection]
		public new void  setBeginJavaLine(int p0)
		{
			base.setBeginJavaLine(p0);
		}

		[HideFromJava]
		protected internal void  __setBeginJavaLine(int p0)
		{
			base.setBeginJavaLine(p0);
		}

		[NameSig("<accessstub>19|getEndJavaLine", "()I"), HideFromReflection]
		public new int getEndJavaLine()
		{
			return base.getEndJavaLine();
		}

		[HideFromJava]
		protected internal int __getEndJavaLine()
		{
			return base.getEndJavaLine();
		}

        /// <summary>
        /// Same direct-field pattern as beginJavaLine, for the end line.
        /// </summary>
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

		[NameSig("<accessstub>20|setEndJavaLine", "(I)V"), HideFromReflection]
		public new void  setEndJavaLine(int p0)
		{
			base.setEndJavaLine(p0);
		}

		[HideFromJava]
		protected internal void  __setEndJavaLine(int p0)
		{
			base.setEndJavaLine(p0);
		}

		/// <summary>
		/// Forwards to the base, so this node reports whatever Node decides about being a dummy.
		/// </summary>
		[NameSig("<accessstub>21|isDummy", "()Z"), HideFromReflection]
		public new bool isDummy()
		{
			return base.isDummy();
		}

		[HideFromJava]
		protected internal bool __isDummy()
		{
			return base.isDummy();
		}

		/// <summary>
		/// Forwards to the base root lookup and returns its result as given.
		/// </summary>
		[NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;"), HideFromReflection]
		public new global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return base.getRoot();
		}

		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot __getRoot()
		{
			return base.getRoot();
		}

		[NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;"), HideFromReflection]
		public new string getInnerClassName()
		{
			return base.getInnerClassName();
		}

		[HideFromJava]
		protected internal string __getInnerClassName()
		{
			return base.getInnerClassName();
		}

        /// <summary>
        /// Direct access to the base field; setInnerClassName below reaches it through the base
        /// method.
        /// </summary>
        [HideFromReflection]
        protected internal new string innerClassName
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
		/// The string is passed to the base setter unchanged, including null.
		/// </summary>
		[NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V"), HideFromReflection]
		public new void  setInnerClassName(string p0)
		{
			base.setInnerClassName(p0);
		}

		[HideFromJava]
		protected internal void  __setInnerClassName(string p0)
		{
			base.setInnerClassName(p0);
		}
	}
}
