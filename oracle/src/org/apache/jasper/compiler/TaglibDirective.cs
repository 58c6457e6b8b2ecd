/*
 * Represents a JSP taglib directive as a node in the compiler's page tree, built with the
 * qualified name "jsp:taglib", the local name "taglib", the directive's SAX attributes, its start
 * mark and its parent node. Tree walks reach it through accept, which hands the node to the
 * visitor's visit overload. The rest of the class re-exposes state and accessors inherited from
 * Node: properties read and write the base members, and each accessor comes as a pair, a public
 * wrapper that calls through a Node-typed reference and a baseX method that calls Node's own
 * implementation. The static constructor initializes Node first, and EnsureClassInitialized lets
 * callers force that to run.
 */
using System;using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace org.apache.jasper.compiler
{

    /// <summary>
    /// These attributes record that this top-level type stands for the public static nested class
    /// Node$TaglibDirective of Node, with Node.java as its source.
    /// </summary>
    [NonNestedOuterClass("org.apache.jasper.compiler.Node")]
    [InnerClass("org.apache.jasper.compiler.Node$TaglibDirective", Modifiers.Public | Modifiers.Static)]
    [SourceFile("Node.java")]
    public class TaglibDirective : org.apache.jasper.compiler.Node
    {
        
        /// <summary>
        /// The empty body is enough: because the class has a static constructor, calling any static
        /// member runs that constructor first, so a call here forces Node.initializeClass to have
        /// run and does nothing else.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureClassInitialized()
        {
        }
        
        /// <summary>
        /// The body adds nothing, so every piece of state lives in Node; attrs, start and parent go
        /// to the base unchanged, and no null check is made here.
        /// </summary>
        [LineNumberTable(new byte[] { 162, 22, 149 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaglibDirective(org.xml.sax.Attributes attrs, org.apache.jasper.compiler.Mark start, org.apache.jasper.compiler.Node parent) : base("jsp:taglib", "taglib", attrs, start, parent)
        {
        }
        
        /// <summary>
        /// The visit overload is picked at compile time from the static type TaglibDirective, so a
        /// visitor sees this node as a taglib directive rather than a plain Node; the Throws
        /// attribute declares JasperException.
        /// </summary>
        [LineNumberTable(new byte[] { 162, 27, 105 })]
        [ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
        {
            // Anything visit throws, such as a JasperException, leaves accept unchanged, so the
            // whole tree walk stops there unless a caller catches it.
            v.visit(this);
        }
        
        /// <summary>
        /// The static constructor runs before any instance is built or any static member is used.
        /// </summary>
        [HideFromJava]
        static TaglibDirective()
        {
            // Node's static state is therefore set up before TaglibDirective is used, whichever of
            // the two types is touched first.
            global::org.apache.jasper.compiler.Node.initializeClass();
        }

        /// <summary>
        /// Takes start and parent as object, matching the &lt;init&gt; signature named in NameSig,
        /// and casts them to Mark and Node; a non-null argument of another type throws
        /// InvalidCastException before the base constructor runs, while null passes both casts.
        /// </summary>
        [HideFromJava]
        [NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
        public TaglibDirective(global::org.xml.sax.Attributes a, object b, object c) :
            this(a, (global::org.apache.jasper.compiler.Mark)b, (global::org.apache.jasper.compiler.Node)c)
        {
        }

        /// <summary>
        /// These properties hide the same-named members of Node and read and write them through
        /// base, so a value written here is the one Node itself sees; HideFromReflection keeps them
        /// out of reflection listings.
        /// </summary>
        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes attrs { [HideFromJava] get { return base.attrs; } [HideFromJava] set { base.attrs = value; } }
        
        /// <summary>
        /// Forwards straight to Node's taglibAttrs, with no copy made, so changes through either
        /// path affect the same Attributes object.
        /// </summary>
        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes taglibAttrs { [HideFromJava] get { return base.taglibAttrs; } [HideFromJava] set { base.taglibAttrs = value; } }
        
        [HideFromReflection]
        protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs { [HideFromJava] get { return base.nonTaglibXmlnsAttrs; } [HideFromJava] set { base.nonTaglibXmlnsAttrs = value; } }
        
        /// <summary>
        /// body is the node's child list; a null here is stored as is.
        /// </summary>
        [HideFromReflection]
        protected internal global::org.apache.jasper.compiler.Node.Nodes body { [HideFromJava] get { return base.body; } [HideFromJava] set { base.body = value; } }
        
        [HideFromReflection]
        protected internal global::System.String text { [HideFromJava] get { return base.text; } [HideFromJava] set { base.text = value; } }
        
        /// <summary>
        /// Typed as object here, so readers must cast back to Mark, and the setter's cast throws
        /// InvalidCastException for any non-null value that is not a Mark.
        /// </summary>
        [HideFromReflection]
        protected internal object startMark { [HideFromJava] get { return base.startMark; } [HideFromJava] set { base.startMark = (global::org.apache.jasper.compiler.Mark)value; } }
        
        /// <summary>
        /// Copied straight through with no range check; any int, including negatives, is stored.
        /// </summary>
        [HideFromReflection]
        protected internal int beginJavaLine { [HideFromJava] get { return base.beginJavaLine; } [HideFromJava] set { base.beginJavaLine = value; } }
        
        [HideFromReflection]
        protected internal int endJavaLine { [HideFromJava] get { return base.endJavaLine; } [HideFromJava] set { base.endJavaLine = value; } }
        
        /// <summary>
        /// Same shape as startMark: the setter casts to Node, so a non-node value throws and null
        /// is accepted.
        /// </summary>
        [HideFromReflection]
        protected internal object parent { [HideFromJava] get { return base.parent; } [HideFromJava] set { base.parent = (global::org.apache.jasper.compiler.Node)value; } }
        
        [HideFromReflection]
        protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes { [HideFromJava] get { return base.namedAttributeNodes; } [HideFromJava] set { base.namedAttributeNodes = value; } }
        
        /// <summary>
        /// The new modifier makes the hiding explicit; writes still land in Node's member, so a
        /// Node-typed reference reads the same qName.
        /// </summary>
        [HideFromReflection]
        protected internal new global::System.String qName { [HideFromJava] get { return base.qName; } [HideFromJava] set { base.qName = value; } }
        
        [HideFromReflection]
        protected internal new global::System.String localName { [HideFromJava] get { return base.localName; } [HideFromJava] set { base.localName = value; } }
        
        [HideFromReflection]
        protected internal new global::System.String innerClassName { [HideFromJava] get { return base.innerClassName; } [HideFromJava] set { base.innerClassName = value; } }
    
        /// <summary>
        /// Each public wrapper casts this to Node before calling, because without the cast the call
        /// would bind to this same hiding method and recurse until the stack overflows.
        /// </summary>
        [NameSig("<accessstub>1|getQName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new string getQName()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getQName();
        }
        
        /// <summary>
        /// Calling through base always runs Node's implementation directly with no virtual
        /// dispatch, whereas the wrapper above goes through a Node-typed reference.
        /// </summary>
        [HideFromJava]
        protected internal string baseGetQName()
        {
            return base.getQName();
        }
    
        [NameSig("<accessstub>2|getLocalName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new string getLocalName()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
        }
        
        [HideFromJava]
        protected internal string baseGetLocalName()
        {
            return base.getLocalName();
        }
    
        [NameSig("<accessstub>3|getAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getAttributes()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
        }
        
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetAttributes()
        {
            return base.getAttributes();
        }
    
        [NameSig("<accessstub>4|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getTaglibAttributes()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getTaglibAttributes();
        }
        
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
        {
            return base.getTaglibAttributes();
        }
    
        /// <summary>
        /// Returns Node's result unchanged, including null if Node holds none.
        /// </summary>
        [NameSig("<accessstub>5|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getNonTaglibXmlnsAttributes();
        }
        
        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
        {
            return base.getNonTaglibXmlnsAttributes();
        }
    
        /// <summary>
        /// The setter wrapper uses the same cast as the getters, so the value reaches Node's
        /// setAttributes, not this method again.
        /// </summary>
        [NameSig("<accessstub>6|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
        [HideFromReflection]
        public new void setAttributes(global::org.xml.sax.Attributes a)
        {
            ((global::org.apache.jasper.compiler.Node)this).setAttributes(a);
        }
        
        [HideFromJava]
        protected internal void baseSetAttributes(global::org.xml.sax.Attributes a)
        {
            base.setAttributes(a);
        }
    
        /// <summary>
        /// The name is passed through unchanged; what comes back for an unknown or null name is
        /// left to Node.
        /// </summary>
        [NameSig("<accessstub>7|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
        [HideFromReflection]
        public new string getAttributeValue(string a)
        {
            return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(a);
        }
        
        [HideFromJava]
        protected internal string baseGetAttributeValue(global::System.String a)
        {
            return base.getAttributeValue(a);
        }
    
        /// <summary>
        /// Like getAttributeValue, this adds no handling of its own for a missing attribute.
        /// </summary>
        [NameSig("<accessstub>8|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
        [HideFromReflection]
        public new string getTextAttribute(string a)
        {
            return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(a);
        }
        
        [HideFromJava]
        protected internal string baseGetTextAttribute(global::System.String a)
        {
            return base.getTextAttribute(a);
        }
    
        /// <summary>
        /// Returns Node's NamedAttribute for the name, or whatever Node yields when none matches.
        /// </summary>
        [NameSig("<accessstub>9|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
        {
            return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(a);
        }
        
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(global::System.String a)
        {
            return base.getNamedAttributeNode(a);
        }
    
        [NameSig("<accessstub>10|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNodes();
        }
        
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
        {
            return base.getNamedAttributeNodes();
        }
    
        [NameSig("<accessstub>11|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.Nodes getBody()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getBody();
        }
        
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
        {
            return base.getBody();
        }
    
        /// <summary>
        /// Replacing the body here changes the child list seen by any later tree walk over this
        /// node.
        /// </summary>
        [NameSig("<accessstub>12|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
        [HideFromReflection]
        public new void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
        {
            ((global::org.apache.jasper.compiler.Node)this).setBody(a);
        }
        
        [HideFromJava]
        protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
        {
            base.setBody(a);
        }
    
        [NameSig("<accessstub>13|getText", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new string getText()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getText();
        }
        
        [HideFromJava]
        protected internal string baseGetText()
        {
            return base.getText();
        }
    
        /// <summary>
        /// Returns object although the value is a Mark, so callers must cast before using it as a
        /// position.
        /// </summary>
        [NameSig("<accessstub>14|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
        [HideFromReflection]
        public new object getStart()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getStart();
        }
        
        [HideFromJava]
        protected internal object baseGetStart()
        {
            return base.getStart();
        }
    
        /// <summary>
        /// Also returns object; callers cast to Node, and a root-level node may give null.
        /// </summary>
        [NameSig("<accessstub>15|getParent", "()Lorg.apache.jasper.compiler.Node;")]
        [HideFromReflection]
        public new object getParent()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getParent();
        }
        
        [HideFromJava]
        protected internal object baseGetParent()
        {
            return base.getParent();
        }
    
        [NameSig("<accessstub>16|getBeginJavaLine", "()I")]
        [HideFromReflection]
        public new int getBeginJavaLine()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getBeginJavaLine();
        }
        
        [HideFromJava]
        protected internal int baseGetBeginJavaLine()
        {
            return base.getBeginJavaLine();
        }
    
        /// <summary>
        /// The line number is stored without a check against endJavaLine, so callers keep begin and
        /// end in order themselves.
        /// </summary>
        [NameSig("<accessstub>17|setBeginJavaLine", "(I)V")]
        [HideFromReflection]
        public new void setBeginJavaLine(int a)
        {
            ((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(a);
        }
        
        [HideFromJava]
        protected internal void baseSetBeginJavaLine(int a)
        {
            base.setBeginJavaLine(a);
        }
    
        [NameSig("<accessstub>18|getEndJavaLine", "()I")]
        [HideFromReflection]
        public new int getEndJavaLine()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getEndJavaLine();
        }
        
        [HideFromJava]
        protected internal int baseGetEndJavaLine()
        {
            return base.getEndJavaLine();
        }
    
        [NameSig("<accessstub>19|setEndJavaLine", "(I)V")]
        [HideFromReflection]
        public new void setEndJavaLine(int a)
        {
            ((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(a);
        }
        
        [HideFromJava]
        protected internal void baseSetEndJavaLine(int a)
        {
            base.setEndJavaLine(a);
        }
    
        /// <summary>
        /// Reports Node's own flag; this class never changes it.
        /// </summary>
        [NameSig("<accessstub>20|isDummy", "()Z")]
        [HideFromReflection]
        public new bool isDummy()
        {
            return ((global::org.apache.jasper.compiler.Node)this).isDummy();
        }
        
        [HideFromJava]
        protected internal bool baseIsDummy()
        {
            return base.isDummy();
        }
    
        /// <summary>
        /// Whatever Node's getRoot finds is returned as a JspRoot.
        /// </summary>
        [NameSig("<accessstub>21|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.JspRoot getRoot()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getRoot();
        }
        
        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
        {
            return base.getRoot();
        }
    
        [NameSig("<accessstub>22|getInnerClassName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new string getInnerClassName()
        {
            return ((global::org.apache.jasper.compiler.Node)this).getInnerClassName();
        }
        
        [HideFromJava]
        protected internal string baseGetInnerClassName()
        {
            return base.getInnerClassName();
        }
    
        /// <summary>
        /// The name is stored as given; the matching innerClassName property reads and writes the
        /// same member.
        /// </summary>
        [NameSig("<accessstub>23|setInnerClassName", "(Ljava.lang.String;)V")]
        [HideFromReflection]
        public new void setInnerClassName(string a)
        {
            ((global::org.apache.jasper.compiler.Node)this).setInnerClassName(a);
        }
        
        [HideFromJava]
        protected internal void baseSetInnerClassName(global::System.String a)
        {
            // Like every baseX method, this skips the hiding wrapper and goes straight to Node.
            base.setInnerClassName(a);
        }
    
    }
}
