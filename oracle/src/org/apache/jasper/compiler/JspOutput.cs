/*
 * Represents one output element of a parsed page as a Node subclass that adds only a constructor
 * with a fixed name and a visitor hook. JspOutput declares no fields, so all of its state lives in
 * Node. The typed constructor passes the caller's qualified name, three attribute sets, start mark
 * and parent to Node, together with the fixed string "output". The constructor that takes object
 * arguments casts its last two arguments and chains to the typed one. The other members come in
 * groups marked with IKVM attributes: properties that read and write Node's fields, base* methods
 * that call Node's implementation, and public stubs that call the same member through a cast to
 * Node.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace org.apache.jasper.compiler
{
  /// <summary>
  /// These IKVM attributes record JspOutput as a public static inner class of Node, so Java-side
  /// code sees it under the nested name given in InnerClass, while C# sees a top-level class in
  /// this namespace.
  /// </summary>
  [global::IKVM.Attributes.SourceFile("Node.java")]
  [global::IKVM.Attributes.NonNestedOuterClass("org.apache.jasper.compiler.Node")]
  [global::IKVM.Attributes.InnerClass("org.apache.jasper.compiler.Node$JspOutput", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
  public class JspOutput : Node
  {
    /// <summary>
    /// Calling __clinit does nothing, because its body is empty; the one-time class setup happens
    /// only in the static constructor further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    public static void __clinit()
    {
    }

    /// <summary>
    /// Adds no state of its own: every argument goes to Node's constructor, with "output" inserted
    /// after qName. A node built with a qName of "jsp:output", for example, still pairs that name
    /// with the fixed "output".
    /// </summary>
    [LineNumberTable(new byte[] {164, 157, 150})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public JspOutput(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, Mark start, Node parent) : base(qName, "output", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
    {
    }

    /// <summary>
    /// The Throws attribute declares JasperException to Java callers. C# has no checked exceptions,
    /// so C# callers of accept are not forced to catch it.
    /// </summary>
    [LineNumberTable(new byte[] {164, 162, 105})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.Throws(new string[] {"org.apache.jasper.JasperException"})]
    internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
    {
      // The overload of visit is picked at compile time from the static type JspOutput, so the visitor
      // gets its JspOutput-specific handling. A JasperException thrown by the visitor propagates out of
      // accept unchanged.
      v.visit(this);
    }

    [HideFromJava]
    static JspOutput()
    {
      // Runs global::org.apache.jasper.compiler.Node.initializeClass() inside JspOutput's type initializer. The runtime runs it once, before the first
      // instance of JspOutput is created or a static member of JspOutput is used.
      global::org.apache.jasper.compiler.Node.initializeClass();
    }

    /// <summary>
    /// Hides Node's attrs with a property of the same name, and its get and set go straight to the
    /// base field. Reading or writing here therefore acts on the same reference Node holds, and no
    /// copy of the Attributes object is made. The properties below follow the same pattern, and
    /// HideFromReflection marks each of them for IKVM to hide from reflection.
    /// </summary>
    [HideFromReflection]
    protected internal global::org.xml.sax.Attributes attrs
    {
      [HideFromJava] get
      {
        return base.attrs;
      }
      [HideFromJava] set
      {
        base.attrs = value;
      }
    }

    [HideFromReflection]
    protected internal global::org.xml.sax.Attributes taglibAttrs
    {
      [HideFromJava] get
      {
        return base.taglibAttrs;
      }
      [HideFromJava] set
      {
        base.taglibAttrs = value;
      }
    }

    [HideFromReflection]
    protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
    {
      [HideFromJava] get
      {
        return base.nonTaglibXmlnsAttrs;
      }
      [HideFromJava] set
      {
        base.nonTaglibXmlnsAttrs = value;
      }
    }

    [HideFromReflection]
    protected internal global::org.apache.jasper.compiler.Node.Nodes body
    {
      [HideFromJava] get
      {
        return base.body;
      }
      [HideFromJava] set
      {
        base.body = value;
      }
    }

    [HideFromReflection]
    protected internal string text
    {
      [HideFromJava] get
      {
        return base.text;
      }
      [HideFromJava] set
      {
        base.text = value;
      }
    }

    /// <summary>
    /// The property is typed object, while the base field is a Mark.
    /// </summary>
    [HideFromReflection]
    protected internal object startMark
    {
      [HideFromJava] get
      {
        return base.startMark;
      }
      [HideFromJava] set
      {
        // A value that is not a Mark makes this cast throw InvalidCastException before the field
        // changes, while null passes the cast and is stored.
        base.startMark = (Mark) value;
      }
    }

    /// <summary>
    /// No range check is made here, so any int, including a negative one, is written to Node's
    /// field as given.
    /// </summary>
    [HideFromReflection]
    protected internal int beginJavaLine
    {
      [HideFromJava] get
      {
        return base.beginJavaLine;
      }
      [HideFromJava] set
      {
        base.beginJavaLine = value;
      }
    }

    [HideFromReflection]
    protected internal int endJavaLine
    {
      [HideFromJava] get
      {
        return base.endJavaLine;
      }
      [HideFromJava] set
      {
        base.endJavaLine = value;
      }
    }

    [HideFromReflection]
    protected internal object parent
    {
      [HideFromJava] get
      {
        return base.parent;
      }
      [HideFromJava] set
      {
        // As with startMark, a value that is not a Node throws InvalidCastException here, and null
        // is stored as null.
        base.parent = (Node) value;
      }
    }

    [HideFromReflection]
    protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
    {
      [HideFromJava] get
      {
        return base.namedAttributeNodes;
      }
      [HideFromJava] set
      {
        base.namedAttributeNodes = value;
      }
    }

    [HideFromReflection]
    protected internal string qName
    {
      [HideFromJava] get
      {
        return base.qName;
      }
      [HideFromJava] set
      {
        base.qName = value;
      }
    }

    [HideFromReflection]
    protected internal string localName
    {
      [HideFromJava] get
      {
        return base.localName;
      }
      [HideFromJava] set
      {
        base.localName = value;
      }
    }

    [HideFromReflection]
    protected internal string innerClassName
    {
      [HideFromJava] get
      {
        return base.innerClassName;
      }
      [HideFromJava] set
      {
        base.innerClassName = value;
      }
    }

    /// <summary>
    /// Casts e to Mark and f to Node before chaining to the typed constructor. A wrong type
    /// therefore throws InvalidCastException before Node's constructor runs, while null passes both
    /// casts. NameSig gives this overload the same Java constructor signature as the typed one.
    /// </summary>
    [HideFromJava]
    [NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
    public JspOutput(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f)
      : this(a, b, c, d, (Mark) e, (Node) f)
    {
    }

    [HideFromJava]
    protected internal string baseGetQName()
    {
      // This base* member calls the base implementation directly. It returns the same value as
      // getQName, under a name hidden from Java. The other base* members pair with their stubs the
      // same way.
      return base.getQName();
    }

    /// <summary>
    /// The cast to Node makes member lookup bind to Node's getQName rather than to this hiding
    /// method. Without the cast, the call would resolve to this stub again and recurse. Every
    /// public stub below relies on the same cast.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>1|getQName", "()Ljava.lang.String;")]
    public string getQName()
    {
      return ((Node) this).getQName();
    }

    [HideFromJava]
    protected internal string baseGetLocalName()
    {
      return base.getLocalName();
    }

    [HideFromReflection]
    [NameSig("<accessstub>2|getLocalName", "()Ljava.lang.String;")]
    public string getLocalName()
    {
      return ((Node) this).getLocalName();
    }

    /// <summary>
    /// Returns whatever Node.getAttributes returns, with no wrapping or copying done here.
    /// </summary>
    [HideFromJava]
    protected internal global::org.xml.sax.Attributes baseGetAttributes()
    {
      return base.getAttributes();
    }

    [HideFromReflection]
    [NameSig("<accessstub>3|getAttributes", "()Lorg.xml.sax.Attributes;")]
    public global::org.xml.sax.Attributes getAttributes()
    {
      return ((Node) this).getAttributes();
    }

    [HideFromJava]
    protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
    {
      return base.getTaglibAttributes();
    }

    [HideFromReflection]
    [NameSig("<accessstub>4|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
    public global::org.xml.sax.Attributes getTaglibAttributes()
    {
      return ((Node) this).getTaglibAttributes();
    }

    [HideFromJava]
    protected internal global::org.xml.sax.Attributes baseGetNonTaglibXmlnsAttributes()
    {
      return base.getNonTaglibXmlnsAttributes();
    }

    [HideFromReflection]
    [NameSig("<accessstub>5|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
    public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
    {
      return ((Node) this).getNonTaglibXmlnsAttributes();
    }

    [HideFromJava]
    protected internal void baseSetAttributes(global::org.xml.sax.Attributes a)
    {
      base.setAttributes(a);
    }

    /// <summary>
    /// Passes the reference on unchanged, so later changes the caller makes to that Attributes
    /// object are visible through this node.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>6|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
    public void setAttributes(global::org.xml.sax.Attributes a)
    {
      ((Node) this).setAttributes(a);
    }

    /// <summary>
    /// The name reaches Node unchanged; no null check is made here, so Node alone decides what a
    /// null name does.
    /// </summary>
    [HideFromJava]
    protected internal string baseGetAttributeValue(string a)
    {
      return base.getAttributeValue(a);
    }

    [HideFromReflection]
    [NameSig("<accessstub>7|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
    public string getAttributeValue(string a)
    {
      return ((Node) this).getAttributeValue(a);
    }

    [HideFromJava]
    protected internal string baseGetTextAttribute(string a)
    {
      return base.getTextAttribute(a);
    }

    [HideFromReflection]
    [NameSig("<accessstub>8|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
    public string getTextAttribute(string a)
    {
      return ((Node) this).getTextAttribute(a);
    }

    [HideFromJava]
    protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string a)
    {
      return base.getNamedAttributeNode(a);
    }

    /// <summary>
    /// The stub's NamedAttribute result comes straight from Node's lookup by the given name.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>9|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
    public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
    {
      return ((Node) this).getNamedAttributeNode(a);
    }

    [HideFromJava]
    protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
    {
      return base.getNamedAttributeNodes();
    }

    [HideFromReflection]
    [NameSig("<accessstub>10|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
    public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
    {
      return ((Node) this).getNamedAttributeNodes();
    }

    [HideFromJava]
    protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
    {
      return base.getBody();
    }

    [HideFromReflection]
    [NameSig("<accessstub>11|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
    public global::org.apache.jasper.compiler.Node.Nodes getBody()
    {
      return ((Node) this).getBody();
    }

    [HideFromJava]
    protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes a)
    {
      // The given global::org.apache.jasper.compiler.Node.Nodes is passed on as is and is not copied, so the caller and this node share it.
      base.setBody(a);
    }

    /// <summary>
    /// Like baseSetBody, this shares the given Nodes with the caller rather than copying it.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>12|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
    public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
    {
      ((Node) this).setBody(a);
    }

    [HideFromJava]
    protected internal string baseGetText()
    {
      return base.getText();
    }

    [HideFromReflection]
    [NameSig("<accessstub>13|getText", "()Ljava.lang.String;")]
    public string getText()
    {
      return ((Node) this).getText();
    }

    [HideFromJava]
    protected internal object baseGetStart()
    {
      return base.getStart();
    }

    /// <summary>
    /// Returns object rather than Mark, so C# callers must cast the result, while NameSig still
    /// records a Mark return for Java.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>14|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
    public object getStart()
    {
      return ((Node) this).getStart();
    }

    [HideFromJava]
    protected internal object baseGetParent()
    {
      return base.getParent();
    }

    /// <summary>
    /// As with getStart, the result is typed object here, and NameSig records a Node return for
    /// Java.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>15|getParent", "()Lorg.apache.jasper.compiler.Node;")]
    public object getParent()
    {
      return ((Node) this).getParent();
    }

    [HideFromJava]
    protected internal int baseGetBeginJavaLine()
    {
      return base.getBeginJavaLine();
    }

    [HideFromReflection]
    [NameSig("<accessstub>16|getBeginJavaLine", "()I")]
    public int getBeginJavaLine()
    {
      return ((Node) this).getBeginJavaLine();
    }

    [HideFromJava]
    protected internal void baseSetBeginJavaLine(int a)
    {
      base.setBeginJavaLine(a);
    }

    /// <summary>
    /// Forwards the int unchanged, so getBeginJavaLine and the beginJavaLine property read back
    /// whatever Node stores.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>17|setBeginJavaLine", "(I)V")]
    public void setBeginJavaLine(int a)
    {
      ((Node) this).setBeginJavaLine(a);
    }

    [HideFromJava]
    protected internal int baseGetEndJavaLine()
    {
      return base.getEndJavaLine();
    }

    [HideFromReflection]
    [NameSig("<accessstub>18|getEndJavaLine", "()I")]
    public int getEndJavaLine()
    {
      return ((Node) this).getEndJavaLine();
    }

    [HideFromJava]
    protected internal void baseSetEndJavaLine(int a)
    {
      base.setEndJavaLine(a);
    }

    [HideFromReflection]
    [NameSig("<accessstub>19|setEndJavaLine", "(I)V")]
    public void setEndJavaLine(int a)
    {
      ((Node) this).setEndJavaLine(a);
    }

    [HideFromJava]
    protected internal bool baseIsDummy()
    {
      return base.isDummy();
    }

    /// <summary>
    /// The flag comes from Node's isDummy; this stub adds no logic of its own.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>20|isDummy", "()Z")]
    public bool isDummy()
    {
      return ((Node) this).isDummy();
    }

    [HideFromJava]
    protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
    {
      return base.getRoot();
    }

    /// <summary>
    /// The C# return type is JspRoot, taken from Node.getRoot unchanged.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>21|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
    public global::org.apache.jasper.compiler.JspRoot getRoot()
    {
      return ((Node) this).getRoot();
    }

    [HideFromJava]
    protected internal string baseGetInnerClassName()
    {
      return base.getInnerClassName();
    }

    [HideFromReflection]
    [NameSig("<accessstub>22|getInnerClassName", "()Ljava.lang.String;")]
    public string getInnerClassName()
    {
      return ((Node) this).getInnerClassName();
    }

    [HideFromJava]
    protected internal void baseSetInnerClassName(string a)
    {
      base.setInnerClassName(a);
    }

    /// <summary>
    /// Like the other setter stubs, this returns nothing and passes its argument to Node as given,
    /// including null.
    /// </summary>
    [HideFromReflection]
    [NameSig("<accessstub>23|setInnerClassName", "(Ljava.lang.String;)V")]
    public void setInnerClassName(string a)
    {
      ((Node) this).setInnerClassName(a);
    }
}
}
