/*
 * Defines a Node subtype that adds only one piece of state, an array of JspAttribute values
 * assigned after construction, and otherwise behaves exactly like its base Node. The constructor
 * passes the qualified and local names, the three SAX attribute sets, the start mark and the
 * parent straight to the base constructor. Traversal reaches this type through accept, which hands
 * the node to the visitor's overload for UninterpretedTag. The remaining members are pairs of
 * forwarders: properties that read and write the inherited fields, public methods that call the
 * Node implementation through a cast, and protected base-prefixed methods that call the base
 * implementation directly.
 */
using System;

namespace org.apache.jasper.compiler
{
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$UninterpretedTag", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class UninterpretedTag : global::org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// Has an empty body; calling it makes the runtime run the static constructor below first
		/// if it has not run yet, so the base class setup is done before any use. NoInlining keeps
		/// the call from being optimised away.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static new void EnsureClassInitialized()
		{
		}
		
		/// <summary>
		/// Stays null until setJspAttributes is called; the base constructor does not set it.
		/// </summary>
		private global::org.apache.jasper.compiler.Node.JspAttribute[] jspAttrs;

		/// <summary>
		/// Returns the array reference held in jspAttrs, which is null if setJspAttributes was
		/// never called.
		/// </summary>
		public virtual global::org.apache.jasper.compiler.Node.JspAttribute[] getJspAttributes()
		{
			return jspAttrs;
		}
		
		/// <summary>
		/// Performs no work of its own: every argument, including a null parent, is handed
		/// unchanged to the Node constructor, and jspAttrs is left null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 85, 147 })]
		public UninterpretedTag(string qName, string localName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent)
			: base(qName, localName, attrs, nonTaglibXmlnsAttrs, taglibAttrs, start, parent)
		{
		}
		
		/// <summary>
		/// Double dispatch: because this is typed as UninterpretedTag, the call resolves to the
		/// visitor's visit overload for this type, so a visitor can treat these nodes separately
		/// from other Node kinds. Any JasperException thrown by that overload reaches the caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 164, 90, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}
		
		/// <summary>
		/// Keeps the caller's array reference rather than a copy, so later changes the caller makes
		/// to the array elements show up through getJspAttributes. Passing null returns the node to
		/// its initial state.
		/// </summary>
		public virtual void setJspAttributes(global::org.apache.jasper.compiler.Node.JspAttribute[] jspAttrs)
		{
			this.jspAttrs = jspAttrs;
		}
		
		/// <summary>
		/// Runs once, the first time the type is used, and calls Node.initializeClass so that the
		/// base class's static setup happens before this subclass is used.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		static UninterpretedTag()
		{
			global::org.apache.jasper.compiler.Node.initializeClass();
		}
		
		/// <summary>
		/// Each property from here on has no storage of its own. Its getter and setter read and
		/// write the same-named inherited field, so a value set through the property and one set
		/// through the base field are one and the same.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal global::org.xml.sax.Attributes attrs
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal global::org.xml.sax.Attributes taglibAttrs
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes body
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal string text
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
		/// The property is typed object but the base field is a Mark, so the setter casts. A
		/// non-null value of another type throws InvalidCastException, and null is stored as null.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal object startMark
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.startMark;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.startMark = (global::org.apache.jasper.compiler.Mark)value;
			}
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal int beginJavaLine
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal int endJavaLine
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
		/// As with startMark, assigning a non-null object that is not a Node throws
		/// InvalidCastException. The getter returns the stored Node as an object.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal object parent
		{
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			get
			{
				return base.parent;
			}
			[global::IKVM.Attributes.HideFromJavaAttribute()]
			set
			{
				base.parent = (global::org.apache.jasper.compiler.Node)value;
			}
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal string qName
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal string localName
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
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		protected internal string innerClassName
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
		/// Takes start and parent as object and casts them to Mark and Node before chaining to the
		/// typed constructor. A wrong-typed non-null argument throws InvalidCastException before
		/// any base construction happens, and null arguments pass through unchanged.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<init>", "(Ljava.lang.String;Ljava.lang.String;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.xml.sax.Attributes;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
		public UninterpretedTag(string qName, string localName, global::org.xml.sax.Attributes attrs, global::org.xml.sax.Attributes nonTaglibXmlnsAttrs, global::org.xml.sax.Attributes taglibAttrs, object start, object parent)
			: this(qName, localName, attrs, nonTaglibXmlnsAttrs, taglibAttrs, (global::org.apache.jasper.compiler.Mark) start, (global::org.apache.jasper.compiler.Node) parent)
		{
		}
		
		/// <summary>
		/// The cast to Node is what prevents infinite recursion. This method hides getQName with
		/// new, so an uncast call to getQName here would call itself again. Through the cast the
		/// call goes to Node's member, or to an override of it if one exists. The same pattern
		/// repeats for every public method down to setInnerClassName.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>1|getQName", "()Ljava.lang.String;")]
		public new string getQName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getQName();
		}
		
		/// <summary>
		/// Calls the base implementation non-virtually, so an override in a further subclass is
		/// bypassed. Each base-prefixed method below does the same for its counterpart, which lets
		/// such an override reach the base behaviour.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetQName()
		{
			return base.getQName();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>2|getLocalName", "()Ljava.lang.String;")]
		public new string getLocalName()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetLocalName()
		{
			return base.getLocalName();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>3|getAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.xml.sax.Attributes baseGetAttributes()
		{
			return base.getAttributes();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>4|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
		public new global::org.xml.sax.Attributes getTaglibAttributes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.xml.sax.Attributes baseGetTaglibAttributes()
		{
			return base.getTaglibAttributes();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>5|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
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
		/// Returns nothing, so the only effect is whatever Node.setAttributes does with the given
		/// attributes. The setBody, setBeginJavaLine, setEndJavaLine and setInnerClassName
		/// forwarders below follow the same form.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>6|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
		public new void setAttributes(global::org.xml.sax.Attributes attributes)
		{
			((global::org.apache.jasper.compiler.Node)this).setAttributes(attributes);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetAttributes(global::org.xml.sax.Attributes attributes)
		{
			base.setAttributes(attributes);
		}
		
		/// <summary>
		/// Forwards the name unchanged. The returned string, and how a missing or null name is
		/// handled, come entirely from Node.getAttributeValue.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>7|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getAttributeValue(string name)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getAttributeValue(name);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetAttributeValue(string name)
		{
			return base.getAttributeValue(name);
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>8|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
		public new string getTextAttribute(string name)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getTextAttribute(name);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal string baseGetTextAttribute(string name)
		{
			return base.getTextAttribute(name);
		}
		
		/// <summary>
		/// Returns the NamedAttribute that Node finds for the given name. No lookup or filtering
		/// happens at this level.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>9|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
		public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(string name)
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNode(name);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.NamedAttribute baseGetNamedAttributeNode(string name)
		{
			return base.getNamedAttributeNode(name);
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>10|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetNamedAttributeNodes()
		{
			return base.getNamedAttributeNodes();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>11|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
		public new global::org.apache.jasper.compiler.Node.Nodes getBody()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBody();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.Node.Nodes baseGetBody()
		{
			return base.getBody();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>12|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
		public new void setBody(global::org.apache.jasper.compiler.Node.Nodes body)
		{
			((global::org.apache.jasper.compiler.Node)this).setBody(body);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetBody(global::org.apache.jasper.compiler.Node.Nodes body)
		{
			base.setBody(body);
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>13|getText", "()Ljava.lang.String;")]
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
		/// The result is typed object here even though the underlying getStart returns a Mark, so
		/// callers of this method must cast it back to Mark to use it as one.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>14|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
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
		/// The parent is likewise returned as object, and callers must cast it to Node. The node at
		/// the top of the tree may return null, depending on what was passed to the constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>15|getParent", "()Lorg.apache.jasper.compiler.Node;")]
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
		/// The begin and end Java line values come from Node's own getters and setters. This class
		/// neither checks nor changes them, so any ordering between begin and end is kept only by
		/// the code that sets them.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>16|getBeginJavaLine", "()I")]
		public new int getBeginJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal int baseGetBeginJavaLine()
		{
			return base.getBeginJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>17|setBeginJavaLine", "(I)V")]
		public new void setBeginJavaLine(int line)
		{
			((global::org.apache.jasper.compiler.Node)this).setBeginJavaLine(line);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetBeginJavaLine(int line)
		{
			base.setBeginJavaLine(line);
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>18|getEndJavaLine", "()I")]
		public new int getEndJavaLine()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal int baseGetEndJavaLine()
		{
			return base.getEndJavaLine();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>19|setEndJavaLine", "(I)V")]
		public new void setEndJavaLine(int line)
		{
			((global::org.apache.jasper.compiler.Node)this).setEndJavaLine(line);
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetEndJavaLine(int line)
		{
			base.setEndJavaLine(line);
		}
		
		/// <summary>
		/// The result comes only from Node.isDummy, since this class adds no state that changes it.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>20|isDummy", "()Z")]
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
		/// Returns whatever Node.getRoot finds for this node, typed as JspRoot. No search or
		/// caching happens at this level.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>21|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
		public new global::org.apache.jasper.compiler.JspRoot getRoot()
		{
			return ((global::org.apache.jasper.compiler.Node)this).getRoot();
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal global::org.apache.jasper.compiler.JspRoot baseGetRoot()
		{
			return base.getRoot();
		}
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>22|getInnerClassName", "()Ljava.lang.String;")]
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
		[global::IKVM.Attributes.NameSigAttribute("<accessstub>23|setInnerClassName", "(Ljava.lang.String;)V")]
		public new void setInnerClassName(string name)
		{
			((global::org.apache.jasper.compiler.Node)this).setInnerClassName(name);
		}
		
		/// <summary>
		/// Last of the direct base calls: it sets the inner class name through Node's own
		/// setInnerClassName, bypassing any override, so reading the innerClassName property
		/// afterwards shows what the base method stored.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		protected internal void baseSetInnerClassName(string name)
		{
			base.setInnerClassName(name);
		}
	}
}
