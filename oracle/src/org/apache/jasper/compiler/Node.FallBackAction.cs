/*
 * Defines the parse-tree node for a fallback action, a Node subclass whose local name is fixed to
 * "fallback" and which carries no text. The class has three parts. The constructors funnel into
 * one base call. A set of hidden properties and method pairs re-expose Node's fields and methods
 * under Java-visible names and signatures. The accept override lets a Node.Visitor dispatch on
 * this node type. All state lives in the Node base: every property and stub here reads or writes
 * the inherited member and stores nothing of its own.
 */
namespace org.apache.jasper.compiler {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    /// <summary>
    /// These attributes record the Java source file, the nested-class name "Node$FallBackAction"
    /// with public static modifiers, and the enclosing class, so the type is seen from Java as a
    /// static member class of Node even though it is declared at namespace level.
    /// </summary>
    [SourceFile("Node.java")]
    [InnerClass("org.apache.jasper.compiler.Node$FallBackAction", Modifiers.Public | Modifiers.Static)]
    [NonNestedOuterClass("org.apache.jasper.compiler.Node")]
    public class FallBackAction : Node {
        /// <summary>
        /// Runs Node.initializeClass() before any member of this type is used, so Node's own static
        /// setup is finished before a FallBackAction is built or visited.
        /// </summary>
        [HideFromJava]
        static FallBackAction() {
            global::org.apache.jasper.compiler.Node.initializeClass();
        }
        
        /// <summary>
        /// Main constructor, which every other constructor reaches. It always passes "fallback" as
        /// the local name and null as the text, so these two values cannot vary between instances.
        /// The qualified name, both attribute sets, the start mark and the parent are handed to
        /// Node unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
        163, 136, 149})]
        public FallBackAction(string qName, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : 
                base(qName, "fallback", null, nonTaglibXmlnsAttrs, taglibAttrs, start, parent) {
        }

        /// <summary>
        /// Used when no attributes are known: the qualified name is fixed to "jsp:fallback" and
        /// both attribute sets are null, so callers of the attribute getters must cope with a null
        /// result for a node built this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
        163, 131, 113})]
        public FallBackAction(global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : 
                this("jsp:fallback", null, null, start, 
                     parent) {
        }

        /// <summary>
        /// Hidden property over Node's attrs field; it reads and writes the base field directly, so
        /// a value set here is the same one Node sees.
        /// </summary>
        [HideFromReflection]
        protected internal new 
            global::org.xml.sax.Attributes attrs {
            [HideFromJava]
            get {
                return base.attrs;
            }
            [HideFromJava]
            set {
                base.attrs = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as attrs, for the taglib attribute set that the main
        /// constructor stores.
        /// </summary>
        [HideFromReflection]
        protected internal new 
            global::org.xml.sax.Attributes taglibAttrs {
            [HideFromJava]
            get {
                return base.taglibAttrs;
            }
            [HideFromJava]
                set {
                base.taglibAttrs = value;
            }
        }

        /// <summary>
        /// Forwards to Node's field for the non-taglib xmlns attributes; the two-argument
        /// constructor leaves this null.
        /// </summary>
        [HideFromReflection]
        protected internal new 
            global::org.xml.sax.Attributes nonTaglibXmlnsAttrs {
            [HideFromJava]
            get {
                return base.nonTaglibXmlnsAttrs;
            }
            [HideFromJava]
                set {
                base.nonTaglibXmlnsAttrs = value;
            }
        }

        /// <summary>
        /// Exposes the child node list; setting it replaces Node's body field for this instance.
        /// </summary>
        [HideFromReflection]
        protected internal new global::org.apache.jasper.compiler.Node.Nodes body {
            [HideFromJava]
            get {
                return base.body;
            }
            [HideFromJava]
                set {
                base.body = value;
            }
        }

        /// <summary>
        /// Pass-through for Node's text field, which the constructors leave null.
        /// </summary>
        [HideFromReflection]
        protected internal new 
            string text {
            [HideFromJava]
            get {
                return base.text;
            }
            [HideFromJava]
                set {
                base.text = value;
            }
        }

        /// <summary>
        /// Typed as object, but the setter casts to Mark, so assigning anything else throws
        /// InvalidCastException instead of storing a bad value.
        /// </summary>
        [HideFromReflection]
        protected internal new object startMark {
            [HideFromJava]
            get {
                return base.startMark;
            }
            [HideFromJava]
                set { 
                base.startMark = (global::org.apache.jasper.compiler.Mark)value;
            }
        }

        /// <summary>
        /// Both Java line fields are plain ints with no range check here; any value written goes
        /// straight into Node.
        /// </summary>
        [HideFromReflection]
        protected internal new int beginJavaLine {
            [HideFromJava]
            get {
                return base.beginJavaLine;
            }
            [HideFromJava]
                set {
                base.beginJavaLine = value;
            }
        }

        [HideFromReflection]
        protected internal new int endJavaLine {
            [HideFromJava]
            get {
                return base.endJavaLine;
            }
            [HideFromJava]
                set {
                base.endJavaLine = value;
            }
        }

        /// <summary>
        /// Like startMark, the setter casts to Node, so only a Node or null is accepted.
        /// </summary>
        [HideFromReflection]
        protected internal new object parent {
            [HideFromJava]
            get {
                return base.parent;
            }
            [HideFromJava]
                set {
                base.parent = (global::org.apache.jasper.compiler.Node)value;
            }
        }

        [HideFromReflection]
        protected internal new global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes {
            [HideFromJava]
            get {
                return base.namedAttributeNodes;
            }
            [HideFromJava]
                set {
                base.namedAttributeNodes = value;
            }
        }

        /// <summary>
        /// The qualified name set by the constructor, for example "jsp:fallback" from the
        /// two-argument form, can be read or replaced through this property.
        /// </summary>
        [HideFromReflection]
        protected internal new string qName {
            [HideFromJava]
            get {
                return base.qName;
            }
            [HideFromJava]
                set {
                base.qName = value;
            }
        }

        [HideFromReflection]
        protected internal new string localName {
            [HideFromJava]
            get {
                return base.localName;
            }
            [HideFromJava]
                set {
                base.localName = value;
            }
        }

        [HideFromReflection]
        protected internal new string innerClassName {
            [HideFromJava]
            get {
                return base.innerClassName;
            }
            [HideFromJava]
                set {
                base.innerClassName = value;
            }
        }

        /// <summary>
        /// Overload taking object arguments under the Java constructor signature; it casts start to
        /// Mark and parent to Node and then defers to the typed constructor, so a wrong runtime
        /// type fails at the cast.
        /// </summary>
        [HideFromJava]
        [NameSig("<init>", "(Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
        public FallBackAction(object start, object parent) : 
                this((global::org.apache.jasper.compiler.Mark)start, (global::org.apache.jasper.compiler.Node)parent) {
        }

        /// <summary>
        /// Object-typed twin of the five-argument constructor, with the same casts before
        /// delegating.
        /// </summary>
        [HideFromJava]
        [NameSig("<init>", 
                "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mar" +
                "k;Lorg.apache.jasper.compiler.Node;)V")]
        public FallBackAction(string qName, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, object start, object parent) : 
                this(qName, nonTaglibXmlnsAttrs, taglibAttrs, (global::org.apache.jasper.compiler.Mark)start, (global::org.apache.jasper.compiler.Node)parent) {
        }

        /// <summary>
        /// Public stub with the Java name getQName. It casts this to Node first so the call binds
        /// to Node's method, not to this hiding member, which would otherwise call itself without
        /// end.
        /// </summary>
        [NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getQName() {
            return ((Node)this).getQName();
        }

        /// <summary>
        /// Calls Node's implementation through base, for subclasses that need it without passing
        /// through the public stub.
        /// </summary>
        [HideFromJava]
        protected internal string baseGetQName() {
            return base.getQName();
        }

        [NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getLocalName() {
            return ((Node)this).getLocalName();
        }

        [HideFromJava]
        protected internal string baseGetLocalName() {
            return base.getLocalName();
        }

        [NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getAttributes() {
            return ((Node)this).getAttributes();
        }

        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetAttributes() {
            return base.getAttributes();
        }

        [NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getTaglibAttributes() {
            return ((Node)this).getTaglibAttributes();
        }

        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes() {
            return base.getTaglibAttributes();
        }

        [NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
        [HideFromReflection]
        public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes() {
            return ((Node)this).getNonTaglibXmlnsAttributes();
        }

        [HideFromJava]
        protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes() {
            return base.getNonTaglibXmlnsAttributes();
        }

        /// <summary>
        /// Setters follow the same pairing: the public stub goes through the Node-typed reference
        /// and the base-prefixed method goes through base; both end up changing the shared
        /// attribute state in Node.
        /// </summary>
        [NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
        [HideFromReflection]
        public new void setAttributes(global::org.xml.sax.Attributes attributes) {
            ((Node)this).setAttributes(attributes);
        }

        [HideFromJava]
        protected internal void baseSetAttributes(global::org.xml.sax.Attributes attributes) {
            base.setAttributes(attributes);
        }

        /// <summary>
        /// Looks up one attribute value by name through Node's method; the result for a missing
        /// name or null attribute set depends on that method.
        /// </summary>
        [NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getAttributeValue(string name) {
            return ((Node)this).getAttributeValue(name);
        }

        [HideFromJava]
        protected internal string baseGetAttributeValue(string name) {
            return base.getAttributeValue(name);
        }

        [NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getTextAttribute(string name) {
            return ((Node)this).getTextAttribute(name);
        }

        [HideFromJava]
        protected internal string baseGetTextAttribute(string name) {
            return base.getTextAttribute(name);
        }

        /// <summary>
        /// Returns the named attribute child matching name, taken from the list that
        /// namedAttributeNodes holds in Node.
        /// </summary>
        [NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(
            string name) {
            return ((Node)this).getNamedAttributeNode(name);
        }

        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string name) {
            return base.getNamedAttributeNode(name);
        }

        [NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes() {
            return ((Node)this).getNamedAttributeNodes();
        }

        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes() {
            return base.getNamedAttributeNodes();
        }

        [NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.Node.Nodes getBody() {
            return ((Node)this).getBody();
        }

        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody() {
            return base.getBody();
        }

        /// <summary>
        /// Replacing the body here changes the same field that the body property and getBody read.
        /// </summary>
        [NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
        [HideFromReflection]
        public new void setBody(global::org.apache.jasper.compiler.Node.Nodes body) {
            ((Node)this).setBody(body);
        }

        [HideFromJava]
        protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes body) {
            base.setBody(body);
        }

        [NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getText() {
            return ((Node)this).getText();
        }

        [HideFromJava]
        protected internal string baseGetText() {
            return base.getText();
        }

        /// <summary>
        /// Declared to return object although the Java signature names Mark; callers cast the
        /// result to Mark.
        /// </summary>
        [NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
        [HideFromReflection]
        public new object getStart() {
            return ((Node)this).getStart();
        }

        [HideFromJava]
        protected internal object baseGetStart() {
            return base.getStart();
        }

        /// <summary>
        /// Returns object while the Java signature says Node; the value is whatever Node holds as
        /// parent, such as the one given to a constructor.
        /// </summary>
        [NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
        [HideFromReflection]
        public new object getParent() {
            return ((Node)this).getParent();
        }

        [HideFromJava]
        protected internal object baseGetParent() {
            return base.getParent();
        }

        /// <summary>
        /// The begin and end line getters and setters all pass through to Node, so a value set by
        /// setBeginJavaLine is what getBeginJavaLine and the beginJavaLine property return.
        /// </summary>
        [NameSig("<accessstub>17|getBeginJavaLine", "()I")]
        [HideFromReflection]
        public new int getBeginJavaLine() {
            return ((Node)this).getBeginJavaLine();
        }

        [HideFromJava]
        protected internal int baseGetBeginJavaLine() {
            return base.getBeginJavaLine();
        }

        [NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
        [HideFromReflection]
        public new void setBeginJavaLine(int line) {
            ((Node)this).setBeginJavaLine(line);
        }

        [HideFromJava]
        protected internal void baseSetBeginJavaLine(int line) {
            base.setBeginJavaLine(line);
        }

        [NameSig("<accessstub>19|getEndJavaLine", "()I")]
        [HideFromReflection]
        public new int getEndJavaLine() {
            return ((Node)this).getEndJavaLine();
        }

        [HideFromJava]
        protected internal int baseGetEndJavaLine() {
            return base.getEndJavaLine();
        }

        [NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
        [HideFromReflection]
        public new void setEndJavaLine(int line) {
            ((Node)this).setEndJavaLine(line);
        }

        [HideFromJava]
        protected internal void baseSetEndJavaLine(int line) {
            base.setEndJavaLine(line);
        }

        /// <summary>
        /// Reports Node's answer to isDummy; this class does not override it.
        /// </summary>
        [NameSig("<accessstub>21|isDummy", "()Z")]
        [HideFromReflection]
        public new 
            bool isDummy() {
            return ((Node)this).isDummy();
        }

        [HideFromJava]
        protected internal bool baseIsDummy() {
            return base.isDummy();
        }

        [NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
        [HideFromReflection]
        public new global::org.apache.jasper.compiler.JspRoot getRoot() {
            return ((Node)this).getRoot();
        }

        [HideFromJava]
        protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot() {
            return base.getRoot();
        }

        /// <summary>
        /// Inner class name is read from Node and may be unset until something calls
        /// setInnerClassName.
        /// </summary>
        [NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
        [HideFromReflection]
        public new 
            string getInnerClassName() {
            return ((Node)this).getInnerClassName();
        }

        [HideFromJava]
        protected internal string baseGetInnerClassName() {
            return base.getInnerClassName();
        }

        [NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
        [HideFromReflection]
        public new 
            void setInnerClassName(string name) {
            ((Node)this).setInnerClassName(name);
        }

        [HideFromJava]
        protected internal 
            void baseSetInnerClassName(
            string name) {
            base.setInnerClassName(name);
        }

        /// <summary>
        /// Double-dispatch hook: tree walkers call accept on each Node, and this override hands the
        /// visitor its FallBackAction overload. The Throws attribute declares that a visitor may
        /// raise JasperException, which passes straight out of this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "org.apache.jasper.JasperException" })]
        [LineNumberTable(new byte[] {
        163, 141, 105})]
        internal override void accept(global::org.apache.jasper.compiler.Node.Visitor visitor) {
            // Because this is statically a FallBackAction here, overload resolution selects the
            // visitor method for this node type rather than a general Node one.
            visitor.visit(this);
        }

        /// <summary>
        /// Has an empty body, but calling any static method of the class runs the static
        /// constructor first if it has not yet run, so this call makes sure Node.initializeClass()
        /// has been invoked for this type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void ensureFallBackActionInitialized() {
        }
    }
}
