/*
 * Represents a tag directive as a node in the page tree and gathers the imports it declares. The
 * full constructor passes "directive.tag" as the local name to Node and creates the import list;
 * the shorter constructors chain into it, so every instance gets that list. addImport splits a
 * comma-separated value into trimmed entries and appends them in order, and getImports hands back
 * that same list. accept sends the node to a visitor's matching visit overload. Everything below
 * getImports forwards to Node: properties read and write the base fields, and each public accessor
 * has a protected twin prefixed "Base" that calls the same base method.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

#pragma warning disable 1591

namespace org.apache.jasper.compiler
{
	[InnerClass("org.apache.jasper.compiler.Node$TagDirective", Modifiers.Public | Modifiers.Static)]
	[NonNestedOuterClass("org.apache.jasper.compiler.Node")]
    [SourceFile("Node.java")]
    public class TagDirective : global::org.apache.jasper.compiler.Node
    {
        /// <summary>
        /// Created in the full constructor, so it is null while Node's constructor is still
        /// running. Entries keep the order addImport appended them in, and duplicates are kept.
        /// </summary>
        private global::java.util.Vector imports;

        /// <summary>
        /// Runs Node.initializeClass before any static member or instance of this type is used.
        /// </summary>
        [HideFromJava]
        static TagDirective() { global::org.apache.jasper.compiler.Node.initializeClass(); }

        /// <summary>
        /// Has an empty body. Calling it still makes the runtime run the static constructor above
        /// first, because C# runs a type's explicit static constructor before any of its static
        /// methods is invoked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void StaticInit()
        {
        }

        [LineNumberTable(new byte[] { 162, 62, 130, 110, 121, 134, 131, 148, 152 })]
        public virtual void addImport(string value)
        {
			// Start of the piece currently being scanned. It moves past each comma that is found.
			int begin = 0;
			int comma = global::java.lang.String.instancehelper_indexOf(value, ',', begin);
			while (comma != -1)
			{
				// Takes the text between begin and the comma, leaving the comma out. Two commas in
				// a row, or a comma first, give an empty entry here.
				imports.add(global::java.lang.String.instancehelper_trim(global::java.lang.String.instancehelper_substring(value, begin, comma)));
				// Skips past the comma so that the next search and the next piece start after it.
				begin = comma + 1;
				comma = global::java.lang.String.instancehelper_indexOf(value, ',', begin);
			}
			// begin is still 0 only when no comma was found, so the whole value is used as it is.
			// After a trailing comma, begin equals the length and this yields an empty string.
			string rest = begin == 0 ? value : global::java.lang.String.instancehelper_substring(value, begin);
			// The last piece, or the only one, is always added. An empty value therefore adds one
			// empty entry.
			imports.add(global::java.lang.String.instancehelper_trim(rest));
        }

        [LineNumberTable(new byte[] { 162, 44, 150, 107 })]
        public TagDirective(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, global::org.apache.jasper.compiler.Node parent) : base(qName, "directive.tag", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
        {
			// Each node gets its own list. The other constructors reach this line through
			// constructor chaining.
			imports = new global::java.util.Vector();
        }

        [LineNumberTable(new byte[] { 162, 38, 114 })]
        public TagDirective(global::org.xml.sax.Attributes attrs, Mark start, global::org.apache.jasper.compiler.Node parent) : this("jsp:directive.tag", attrs, null, null, start, parent)
        {
        }

        [Throws(new string[] { "org.apache.jasper.JasperException" })]
        [LineNumberTable(new byte[] { 162, 50, 105 })]
        internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
        {
            v.visit(this);
        }

        /// <summary>
        /// Returns the live field, not a copy, so anything added through the returned List also
        /// shows up in this node. The list is filled only through addImport or through that
        /// returned reference.
        /// </summary>
        public virtual global::java.util.List getImports()
        {
            return imports;
        }

        /// <summary>
        /// Like each property after it, this hides the inherited member of the same name with a
        /// protected internal property whose accessors read and write the base field directly. The
        /// attributes keep it out of reflection and keep its accessors away from Java code.
        /// </summary>
        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes attrs
        {
            [HideFromJava]
            get { return base.attrs; }
            [HideFromJava]
            set { base.attrs = value; }
        }

        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes taglibAttrs
        {
            [HideFromJava]
            get { return base.taglibAttrs; }
            [HideFromJava]
            set { base.taglibAttrs = value; }
        }

        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
        {
            [HideFromJava]
            get { return base.nonTaglibXmlnsAttrs; }
            [HideFromJava]
            set { base.nonTaglibXmlnsAttrs = value; }
        }

        [HideFromReflection]
        protected internal global::org.apache.jasper.compiler.Node.Nodes body
        {
            [HideFromJava]
            get { return base.body; }
            [HideFromJava]
            set { base.body = value; }
        }

        [HideFromReflection]
        protected internal string text
        {
            [HideFromJava]
            get { return base.text; }
            [HideFromJava]
            set { base.text = value; }
        }

        /// <summary>
        /// Typed object, but the setter casts to Mark, so assigning anything else throws
        /// InvalidCastException. Assigning null passes the cast.
        /// </summary>
        [HideFromReflection]
        protected internal object startMark
        {
            [HideFromJava]
            get { return base.startMark; }
            [HideFromJava]
            set { base.startMark = (Mark)value; }
        }

        [HideFromReflection]
        protected internal int beginJavaLine
        {
            [HideFromJava]
            get { return base.beginJavaLine; }
            [HideFromJava]
            set { base.beginJavaLine = value; }
        }

        [HideFromReflection]
        protected internal int endJavaLine
        {
            [HideFromJava]
            get { return base.endJavaLine; }
            [HideFromJava]
            set { base.endJavaLine = value; }
        }

        /// <summary>
        /// Typed object; the setter casts to Node, so a value of any other type throws
        /// InvalidCastException.
        /// </summary>
        [HideFromReflection]
        protected internal object parent
        {
            [HideFromJava]
            get { return base.parent; }
            [HideFromJava]
            set { base.parent = (global::org.apache.jasper.compiler.Node)value; }
        }

        [HideFromReflection]
        protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
        {
            [HideFromJava]
            get { return base.namedAttributeNodes; }
            [HideFromJava]
            set { base.namedAttributeNodes = value; }
        }

        [HideFromReflection]
        protected internal string qName
        {
            [HideFromJava]
            get { return base.qName; }
            [HideFromJava]
            set { base.qName = value; }
        }

        [HideFromReflection]
        protected internal string localName
        {
            [HideFromJava]
            get { return base.localName; }
            [HideFromJava]
            set { base.localName = value; }
        }

        [HideFromReflection]
        protected internal string innerClassName
        {
            [HideFromJava]
            get { return base.innerClassName; }
            [HideFromJava]
            set { base.innerClassName = value; }
        }

        [NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
        [HideFromJava]
        public TagDirective(global::org.xml.sax.Attributes a, object b, object c)
            : this(a, (Mark)b, (global::org.apache.jasper.compiler.Node)c)
        {
        }

        [NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
        [HideFromJava]
        public TagDirective(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f)
            : this(a, b, c, d, (Mark)e, (global::org.apache.jasper.compiler.Node)f)
        {
        }

        [HideFromReflection]
        [NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
        public string getQName()
        {
            return base.getQName();
        }
        [HideFromJava]
        protected internal string BaseGetQName()
        {
            return base.getQName();
        }

        [HideFromReflection]
        [NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
        public string getLocalName()
        {
            return base.getLocalName();
        }
        [HideFromJava]
        protected internal string BaseGetLocalName()
        {
            return base.getLocalName();
        }

        [HideFromReflection]
        [NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
        public global::org.xml.sax.Attributes getAttributes()
        {
            return base.getAttributes();
        }
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes BaseGetAttributes()
        {
            return base.getAttributes();
        }

        [HideFromReflection]
        [NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
        public global::org.xml.sax.Attributes getTaglibAttributes()
        {
            return base.getTaglibAttributes();
        }
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes BaseGetTaglibAttributes()
        {
            return base.getTaglibAttributes();
        }

        [HideFromReflection]
        [NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
        public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
        {
            return base.getNonTaglibXmlnsAttributes();
        }
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes BaseGetNonTaglibXmlnsAttributes()
        {
            return base.getNonTaglibXmlnsAttributes();
        }

        [HideFromReflection]
        [NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
        public void setAttributes(global::org.xml.sax.Attributes a)
        {
            base.setAttributes(a);
        }
        [HideFromJava]
        protected internal void BaseSetAttributes(global::org.xml.sax.Attributes a)
        {
            base.setAttributes(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
        public string getAttributeValue(string a)
        {
            return base.getAttributeValue(a);
        }
        [HideFromJava]
        protected internal string BaseGetAttributeValue(string a)
        {
            return base.getAttributeValue(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
        public string getTextAttribute(string a)
        {
            return base.getTextAttribute(a);
        }
        [HideFromJava]
        protected internal string BaseGetTextAttribute(string a)
        {
            return base.getTextAttribute(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
        public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
        {
            return base.getNamedAttributeNode(a);
        }
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.NamedAttribute BaseGetNamedAttributeNode(string a)
        {
            return base.getNamedAttributeNode(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
        {
            return base.getNamedAttributeNodes();
        }
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetNamedAttributeNodes()
        {
            return base.getNamedAttributeNodes();
        }

        [HideFromReflection]
        [NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        public global::org.apache.jasper.compiler.Node.Nodes getBody()
        {
            return base.getBody();
        }
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes BaseGetBody()
        {
            return base.getBody();
        }

        [HideFromReflection]
        [NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
        public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
        {
            base.setBody(a);
        }
        [HideFromJava]
        protected internal void BaseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
        {
            base.setBody(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
        public string getText()
        {
            return base.getText();
        }
        [HideFromJava]
        protected internal string BaseGetText()
        {
            return base.getText();
        }

        [HideFromReflection]
        [NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
        public object getStart()
        {
            return base.getStart();
        }
        [HideFromJava]
        protected internal object BaseGetStart()
        {
            return base.getStart();
        }

        [HideFromReflection]
        [NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
        public object getParent()
        {
            return base.getParent();
        }
        [HideFromJava]
        protected internal object BaseGetParent()
        {
            return base.getParent();
        }

        [HideFromReflection]
        [NameSig("<accessstub>17|getBeginJavaLine", "()I")]
        public int getBeginJavaLine()
        {
            return base.getBeginJavaLine();
        }
        [HideFromJava]
        protected internal int BaseGetBeginJavaLine()
        {
            return base.getBeginJavaLine();
        }

        [HideFromReflection]
        [NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
        public void setBeginJavaLine(int a)
        {
            base.setBeginJavaLine(a);
        }
        [HideFromJava]
        protected internal void BaseSetBeginJavaLine(int a)
        {
            base.setBeginJavaLine(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>19|getEndJavaLine", "()I")]
        public int getEndJavaLine()
        {
            return base.getEndJavaLine();
        }
        [HideFromJava]
        protected internal int BaseGetEndJavaLine()
        {
            return base.getEndJavaLine();
        }

        [HideFromReflection]
        [NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
        public void setEndJavaLine(int a)
        {
            base.setEndJavaLine(a);
        }
        [HideFromJava]
        protected internal void BaseSetEndJavaLine(int a)
        {
            base.setEndJavaLine(a);
        }

        [HideFromReflection]
        [NameSig("<accessstub>21|isDummy", "()Z")]
        public bool isDummy()
        {
            return base.isDummy();
        }
        [HideFromJava]
        protected internal bool BaseIsDummy()
        {
            return base.isDummy();
        }

        [HideFromReflection]
        [NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
        public JspRoot getRoot()
        {
            return base.getRoot();
        }
        [HideFromJava]
        protected internal JspRoot BaseGetRoot()
        {
            return base.getRoot();
        }

        [HideFromReflection]
        [NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
        public string getInnerClassName()
        {
            return base.getInnerClassName();
        }
        [HideFromJava]
        protected internal string BaseGetInnerClassName()
        {
            return base.getInnerClassName();
        }

        [HideFromReflection]
        [NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
        public void setInnerClassName(string a)
        {
            base.setInnerClassName(a);
        }
        [HideFromJava]
        protected internal void BaseSetInnerClassName(string a)
        {
            base.setInnerClassName(a);
        }
    }
}
