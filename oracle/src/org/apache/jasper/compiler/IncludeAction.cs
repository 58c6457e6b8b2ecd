/*
 * Represents a JSP include action as one node in the compiler's Node tree. Every constructor ends
 * in the six-argument one, which hands Node the local name "include". The three-argument form
 * fills in "jsp:include" as the qualified name and null for both extra attribute sets. The only
 * state the class adds is the page attribute, written by setPage and read by getPage. All other
 * state lives in Node and is reached through wrapper properties and paired public and Base
 * methods, each forwarding one call. accept lets a visitor walking the tree reach this node
 * through the overload chosen for IncludeAction.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace org.apache.jasper.compiler
{
	
	/// <summary>
	/// Tree node for an include action. Beyond storing the page attribute and dispatching to
	/// visitors, it only forwards to Node.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$IncludeAction", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class IncludeAction : global::org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// This is empty on purpose. Calling it is enough to run the static constructor before any
		/// other use of the type. NoInlining keeps the call from being removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeClass()
		{
		}
		
		/// <summary>
		/// page stays null until setPage is called. getPage returns null before then.
		/// </summary>
		private global::org.apache.jasper.compiler.Node.JspAttribute page;
		
		/// <summary>
		/// Returns the very object given to the last setPage call, with no copy, so changes made
		/// through it are seen by every later reader.
		/// </summary>
		public virtual global::org.apache.jasper.compiler.Node.JspAttribute getPage()
		{
			return page;
		}
		
		/// <summary>
		/// Fixes the local name argument to "include" and passes qName, the three attribute sets,
		/// the start mark and the parent to Node unchanged. For example, qName "jsp:include" gives
		/// local name "include", and any other qName still gives local name "include".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 159, 150 })]
		public IncludeAction(string qName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: base(qName, "include", attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Short form for the standard tag: qName becomes "jsp:include" and both the non-taglib
		/// xmlns set and the taglib set are passed as null. Control then goes through the
		/// six-argument constructor, so both paths share one route into Node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 153, 114 })]
		public IncludeAction(global::org.xml.sax.Attributes attrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: this("jsp:include", attrs, null, null, start, parent)
		{
		}
		
		/// <summary>
		/// The visitor's walk calls accept on each node. Because the static type of this here is
		/// IncludeAction, C# binds to the most specific visit overload that Visitor offers for it.
		/// The Throws attribute records that a JasperException raised inside the visitor may leave
		/// this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 163, 164, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// No exception is caught here, so whatever the visitor throws reaches the code that
			// started the walk.
			v.visit(this);
		}
		
		/// <summary>
		/// The only writer of page, because neither constructor touches it.
		/// </summary>
		public virtual void setPage(global::org.apache.jasper.compiler.Node.JspAttribute page)
		{
			// Replaces any earlier value without checks, and null is accepted.
			this.page = page;
		}
		
		/// <summary>
		/// Calling InitializeClass triggers this initializer, which in turn asks Node to set itself
		/// up. Node's setup is therefore complete before an IncludeAction instance or static member
		/// is used.
		/// </summary>
		[HideFromJava]
		static IncludeAction()
		{
			{
				// The static constructor runs once, before the first use of IncludeAction, so this
				// Node call always happens before any IncludeAction member runs.
				global::org.apache.jasper.compiler.Node.initializeClass();
			}
		}
		
		/// <summary>
		/// These properties keep the inherited fields reachable under their Java names while hiding
		/// them from reflection. Reads and writes go straight to the Node field, so there is no
		/// separate copy.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal global::org.xml.sax.Attributes attrs
		{
			[HideFromJava]
			get
			{
				{
					return base.attrs;
				}
			}
			[HideFromJava]
			set
			{
				{
					// No null or type check is made, so null is stored as given.
					base.attrs = value;
				}
			}
			
		}
		
		/// <summary>
		/// Reads and writes only this field. Anything built from it earlier, such as attribute
		/// lookups Node may have done, is not refreshed by a later assignment.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal global::org.xml.sax.Attributes taglibAttrs
		{
			[HideFromJava]
			get
			{
				{
					return base.taglibAttrs;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.taglibAttrs = value;
				}
			}
			
		}
		
		/// <summary>
		/// Direct field access with no check, like the other wrappers. Null is a normal value after
		/// the three-argument constructor passed null for this set.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
		{
			[HideFromJava]
			get
			{
				{
					return base.nonTaglibXmlnsAttrs;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.nonTaglibXmlnsAttrs = value;
				}
			}
			
		}
		
		/// <summary>
		/// Writing here replaces the field directly. The setBody stub below goes through Node's
		/// setBody method instead, so any work that method does happens only on that path.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes body
		{
			[HideFromJava]
			get
			{
				{
					return base.body;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.body = value;
				}
			}
			
		}
		
		/// <summary>
		/// Plain string field access, so null or empty text is stored as given.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal string text
		{
			[HideFromJava]
			get
			{
				{
					return base.text;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.text = value;
				}
			}
			
		}
		
		/// <summary>
		/// Exposed as object, so readers must cast the result back to Mark. The getter returns the
		/// field unchanged.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal object startMark
		{
			[HideFromJava]
			get
			{
				{
					return base.startMark;
				}
			}
			[HideFromJava]
			set
			{
				{
					// startMark is typed object, but the field needs a Mark. Any other type throws
					// InvalidCastException here, while null passes through the cast.
					base.startMark = ((global::org.apache.jasper.compiler.Mark) value);
				}
			}
			
		}
		
		/// <summary>
		/// Any int, negative included, is stored with no range check. The property writes the field
		/// directly. setBeginJavaLine below goes through Node's method, so the two routes can
		/// differ if that method does more than assign.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal int beginJavaLine
		{
			[HideFromJava]
			get
			{
				{
					return base.beginJavaLine;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.beginJavaLine = value;
				}
			}
			
		}
		
		/// <summary>
		/// Same split as beginJavaLine: direct field write here, Node's method via setEndJavaLine.
		/// No ordering against beginJavaLine is enforced by this property.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal int endJavaLine
		{
			[HideFromJava]
			get
			{
				{
					return base.endJavaLine;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.endJavaLine = value;
				}
			}
			
		}
		
		/// <summary>
		/// Exposed as object although only a Node or null can be stored, so callers must cast what
		/// the getter returns.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal object parent
		{
			[HideFromJava]
			get
			{
				{
					return base.parent;
				}
			}
			[HideFromJava]
			set
			{
				{
					// Same rule as startMark: only a Node or null can be stored, and anything else
					// fails the cast.
					base.parent = ((global::org.apache.jasper.compiler.Node) value);
				}
			}
			
		}
		
		/// <summary>
		/// Direct access to the list behind getNamedAttributeNodes. Replacing it here changes what
		/// that stub and getNamedAttributeNode can return, as far as Node reads this field.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
		{
			[HideFromJava]
			get
			{
				{
					return base.namedAttributeNodes;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.namedAttributeNodes = value;
				}
			}
			
		}
		
		/// <summary>
		/// Assigning here changes only qName. localName is a separate field and keeps its value, so
		/// the two can disagree, for example qName "x:foo" with localName still "include".
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal string qName
		{
			[HideFromJava]
			get
			{
				{
					return base.qName;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.qName = value;
				}
			}
			
		}
		
		/// <summary>
		/// Changes only localName and leaves qName as it was.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal string localName
		{
			[HideFromJava]
			get
			{
				{
					return base.localName;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.localName = value;
				}
			}
			
		}
		
		/// <summary>
		/// Direct field write. setInnerClassName below goes through Node's method, the same
		/// property-versus-method split as the other fields.
		/// </summary>
		[IKVM.Attributes.HideFromReflection()]
		protected internal string innerClassName
		{
			[HideFromJava]
			get
			{
				{
					return base.innerClassName;
				}
			}
			[HideFromJava]
			set
			{
				{
					base.innerClassName = value;
				}
			}
			
		}
		
		/// <summary>
		/// This overload matches the Java constructor signature named in NameSig but takes object
		/// for the mark and parent. The casts throw InvalidCastException for wrong types. With
		/// typed arguments, C# prefers the more specific overload, so this one is not picked.
		/// </summary>
		[HideFromJava, NameSig("<init>", "(Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;L" + "org.apache.jasper.compiler.Node;)V")]
		public IncludeAction(global::org.xml.sax.Attributes a, object b, object c)
			:this(a, (global::org.apache.jasper.compiler.Mark) b, (global::org.apache.jasper.compiler.Node) c)
		{
		}
		
		/// <summary>
		/// Java-signature overload taking object for the mark and parent. Both are cast before
		/// forwarding, so non-null values of the wrong type fail here.
		/// </summary>
		[HideFromJava, NameSig("<init>", "(Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;L" + "org.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.ap" + "ache.jasper.compiler.Node;)V")]
		public IncludeAction(string a, global::org.xml.sax.Attributes b, global::org.xml.sax.Attributes c, global::org.xml.sax.Attributes d, object e, object f)
			:this(a, b, c, d, (global::org.apache.jasper.compiler.Mark) e, (global::org.apache.jasper.compiler.Node) f)
		{
		}
		
		/// <summary>
		/// Public stub that makes Node's getQName callable on an IncludeAction reference.
		/// GetBaseQName below reaches the same Node method through base instead of a cast.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>2|getQName", "()Ljava.lang.String;")]
		public string getQName()
		{
			// Casting to Node makes this call Node's getQName instead of this method, which hides
			// it. A plain this.getQName() would call itself forever. The other public stubs below
			// use the same cast for the same reason.
			return ((global::org.apache.jasper.compiler.Node) this).getQName();
		}
		
		/// <summary>
		/// Protected route to Node's getQName through base, hidden from the Java side, for code in
		/// subclasses.
		/// </summary>
		[HideFromJava]
		protected internal string GetBaseQName()
		{
			return base.getQName();
		}
		
		/// <summary>
		/// Same cast-and-forward pattern as getQName. It returns what Node holds as the local name,
		/// which is "include" after either typed constructor unless it is changed later.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>3|getLocalName", "()Ljava.lang.String;")]
		public string getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getLocalName();
		}
		
		[HideFromJava]
		protected internal string GetBaseLocalName()
		{
			return base.getLocalName();
		}
		
		/// <summary>
		/// Forwards to Node, which owns the attribute set. No copy is made here.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>4|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes GetBaseAttributes()
		{
			return base.getAttributes();
		}
		
		[HideFromReflection, NameSig("<accessstub>5|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getTaglibAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes GetBaseTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		/// <summary>
		/// After the three-argument constructor this reflects the null passed in for this set,
		/// unless Node replaced it.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>6|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
		public global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getNonTaglibXmlnsAttributes();
		}
		
		[HideFromJava]
		protected internal global::org.xml.sax.Attributes GetBaseNonTaglibXmlnsAttributes()
		{
			return base.getNonTaglibXmlnsAttributes();
		}
		
		/// <summary>
		/// Goes through Node's setAttributes method, unlike the attrs property, which writes the
		/// field directly.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>7|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public void setAttributes(global::org.xml.sax.Attributes a)
		{
			((global::org.apache.jasper.compiler.Node) this).setAttributes(a);
		}
		
		[HideFromJava]
		protected internal void SetBaseAttributes(global::org.xml.sax.Attributes a)
		{
			base.setAttributes(a);
		}
		
		/// <summary>
		/// Forwards the name unchanged. What happens for an unknown or null name is decided by
		/// Node.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>8|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public string getAttributeValue(string a)
		{
			return ((global::org.apache.jasper.compiler.Node) this).getAttributeValue(a);
		}
		
		[HideFromJava]
		protected internal string GetBaseAttributeValue(string a)
		{
			return base.getAttributeValue(a);
		}
		
		[HideFromReflection, NameSig("<accessstub>9|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.Str" + "ing;")]
		public string getTextAttribute(string a)
		{
			return ((global::org.apache.jasper.compiler.Node) this).getTextAttribute(a);
		}
		
		[HideFromJava]
		protected internal string GetBaseTextAttribute(string a)
		{
			return base.getTextAttribute(a);
		}
		
		/// <summary>
		/// The lookup by name is done entirely by Node.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>10|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.ap" + "ache.jasper.compiler.Node$NamedAttribu" + "te;")]
		public global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string a)
		{
			return ((global::org.apache.jasper.compiler.Node) this).getNamedAttributeNode(a);
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute GetBaseNamedAttributeNode(string a)
		{
			return base.getNamedAttributeNode(a);
		}
		
		[HideFromReflection, NameSig("<accessstub>11|getNamedAttributeNodes", "()Lorg.apache.jasper.compi" + "ler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getNamedAttributeNodes();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes GetBaseNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[HideFromReflection, NameSig("<accessstub>12|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getBody();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.Node.Nodes GetBaseBody()
		{
			return base.getBody();
		}
		
		/// <summary>
		/// Node's setBody method runs here. Assigning the body property skips that method.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>13|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public void setBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			((global::org.apache.jasper.compiler.Node) this).setBody(a);
		}
		
		[HideFromJava]
		protected internal void SetBaseBody(global::org.apache.jasper.compiler.Node.Nodes a)
		{
			base.setBody(a);
		}
		
		[HideFromReflection, NameSig("<accessstub>14|getText", "()Ljava.lang.String;")]
		public string getText()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getText();
		}
		
		[HideFromJava]
		protected internal string GetBaseText()
		{
			return base.getText();
		}
		
		/// <summary>
		/// Returns object although the Java signature in NameSig names Mark, so callers must cast.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>15|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
		public object getStart()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getStart();
		}
		
		[HideFromJava]
		protected internal object GetBaseStart()
		{
			return base.getStart();
		}
		
		/// <summary>
		/// Returns object while NameSig names Node as the Java return type, so callers cast the
		/// result.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>16|getParent", "()Lorg.apache.jasper.compiler.Node;")]
		public object getParent()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getParent();
		}
		
		[HideFromJava]
		protected internal object GetBaseParent()
		{
			return base.getParent();
		}
		
		[HideFromReflection, NameSig("<accessstub>17|getBeginJavaLine", "()I")]
		public int getBeginJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getBeginJavaLine();
		}
		
		[HideFromJava]
		protected internal int GetBaseBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		/// <summary>
		/// Runs Node's setter method, in contrast to the beginJavaLine property, which stores into
		/// the field directly.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>18|setBeginJavaLine", "(I)V")]
		public void setBeginJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node) this).setBeginJavaLine(a);
		}
		
		[HideFromJava]
		protected internal void SetBaseBeginJavaLine(int a)
		{
			base.setBeginJavaLine(a);
		}
		
		[HideFromReflection, NameSig("<accessstub>19|getEndJavaLine", "()I")]
		public int getEndJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getEndJavaLine();
		}
		
		[HideFromJava]
		protected internal int GetBaseEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		/// <summary>
		/// Runs Node's setter method, in contrast to the endJavaLine property's direct field write.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>20|setEndJavaLine", "(I)V")]
		public void setEndJavaLine(int a)
		{
			((global::org.apache.jasper.compiler.Node) this).setEndJavaLine(a);
		}
		
		[HideFromJava]
		protected internal void SetBaseEndJavaLine(int a)
		{
			base.setEndJavaLine(a);
		}
		
		/// <summary>
		/// Forwards to Node. This class adds no condition of its own to the result.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>21|isDummy", "()Z")]
		public bool isDummy()
		{
			return ((global::org.apache.jasper.compiler.Node) this).isDummy();
		}
		
		[HideFromJava]
		protected internal bool IsBaseDummy()
		{
			return base.isDummy();
		}
		
		/// <summary>
		/// The C# return type is JspRoot while the NameSig text names Node$Root. The value comes
		/// from Node unchanged.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>22|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getRoot();
		}
		
		[HideFromJava]
		protected internal global::org.apache.jasper.compiler.JspRoot GetBaseRoot()
		{
			return base.getRoot();
		}
		
		[HideFromReflection, NameSig("<accessstub>23|getInnerClassName", "()Ljava.lang.String;")]
		public string getInnerClassName()
		{
			return ((global::org.apache.jasper.compiler.Node) this).getInnerClassName();
		}
		
		[HideFromJava]
		protected internal string GetBaseInnerClassName()
		{
			return base.getInnerClassName();
		}
		
		/// <summary>
		/// Node's setInnerClassName runs here. The innerClassName property bypasses it.
		/// </summary>
		[HideFromReflection, NameSig("<accessstub>24|setInnerClassName", "(Ljava.lang.String;)V")]
		public void setInnerClassName(string a)
		{
			((global::org.apache.jasper.compiler.Node) this).setInnerClassName(a);
		}
		
		[HideFromJava]
		protected internal void SetBaseInnerClassName(string a)
		{
			base.setInnerClassName(a);
		}
	}
}
