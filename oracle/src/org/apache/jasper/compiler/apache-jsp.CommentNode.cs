/*
 * CommentNode is a node type for the org.apache.jasper.compiler Node tree that carries only text,
 * a start Mark and a parent, and it takes part in the tree's visitor traversal through accept. Its
 * static constructor calls Node.initializeClass before any member of the type is used, and
 * RunStaticInit lets callers force that to happen ahead of time. The hidden properties and the
 * paired getter and setter methods hold no state of their own. Each one reads or writes the
 * inherited Node members, so a CommentNode and its Node base always see the same values. Typed and
 * Object-typed entry points reach the same base logic; the Object-typed ones only add casts.
 */
using System;

namespace org.apache.jasper.compiler
{
	/// <summary>
	/// These attributes tie this type to the Java nested class Node$Comment, which is public and
	/// static, with Node as its outer class and Node.java as its source file. Java-side code that
	/// names Node$Comment therefore resolves to this type.
	/// </summary>
	[global::IKVM.Attributes.NonNestedOuterClassAttribute("org.apache.jasper.compiler.Node")]
	[global::IKVM.Attributes.InnerClassAttribute("org.apache.jasper.compiler.Node$Comment", global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.SourceFileAttribute("Node.java")]
	public class CommentNode : global::org.apache.jasper.compiler.Node
	{
		/// <summary>
		/// Empty on purpose. Calling any static member forces the static constructor to run first,
		/// so calling this guarantees global::org.apache.jasper.compiler.Node.initializeClass() has run before the type is otherwise used.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RunStaticInit()
		{
		}
		
		/// <summary>
		/// Passes null for the first two base constructor arguments and forwards text, start and
		/// parent unchanged. So nothing for those two slots comes from the caller; only the comment
		/// text, its position and its tree link do. This constructor does no null checks of its
		/// own, so a null text or start is stored as given, and whether the base accepts that is
		/// decided in Node.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 173, 109 })]
		public CommentNode(string text, global::org.apache.jasper.compiler.Mark start, global::org.apache.jasper.compiler.Node parent) : base(null, null, text, start, parent)
		{
		}
		
		/// <summary>
		/// Takes part in double dispatch: a traversal that holds only a Node reference calls
		/// accept, and this override picks the Visitor overload for CommentNode. The Throws
		/// attribute declares JasperException, so whatever the visitor throws passes straight to
		/// the caller of accept.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "org.apache.jasper.JasperException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 162, 177, 105 })]
		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			// this has the static type CommentNode here, so overload resolution binds to the
			// Visitor method that takes a comment node rather than a general Node overload. A
			// visitor that does not override that overload gets whatever Visitor itself does for
			// it.
			v.visit(this);
		}
		
		/// <summary>
		/// Runs once per application domain, before the first static member access or instance
		/// creation of CommentNode, in line with normal .NET type initialisation.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
      	static CommentNode()
      	{
        	// Makes sure Node's own class setup is finished before a CommentNode can be built or
        	// used, because every instance member here reads or writes state that Node owns.
        	global::org.apache.jasper.compiler.Node.initializeClass();
      	}
      	
      	/// <summary>
      	/// Hides the inherited attrs member behind a property with the same name. The get and set
      	/// go straight to base.attrs, so writes through a CommentNode reference land on the shared
      	/// base value. The HideFromReflection and HideFromJava attributes keep this property off
      	/// the reflection and Java views of the class.
      	/// </summary>
      	[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::org.xml.sax.Attributes attrs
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
		
		/// <summary>
		/// Forwards to base.taglibAttrs in both directions and holds no copy, so a value written
		/// here can be read back through Node, and the other way round.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::org.xml.sax.Attributes taglibAttrs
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
		
		/// <summary>
		/// Forwards to base.nonTaglibXmlnsAttrs. Like the other properties, it only changes how the
		/// member is reached, not where it is stored.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::org.xml.sax.Attributes nonTaglibXmlnsAttrs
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
		
		/// <summary>
		/// Reads and writes base.body. Assigning here replaces the base node list itself, so any
		/// code that holds the Node view sees the new list.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::org.apache.jasper.compiler.Node.Nodes body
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

		/// <summary>
		/// Exposes the comment text kept in the base. The constructor's text argument is read back
		/// from here, and a later set overwrites it for every view of the node.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.String text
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
		/// Typed as Object, while the stored base value is a Mark; the getter widens it and the
		/// setter narrows it again.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.Object startMark
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.startMark;
			}
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// The explicit cast means that assigning an object that is not a Mark throws
				// InvalidCastException and leaves base.startMark as it was. Assigning null passes
				// the cast and clears the value.
				base.startMark = (global::org.apache.jasper.compiler.Mark)value;
			}
		}
		
		/// <summary>
		/// Forwards to base.beginJavaLine with no range check, so zero, negative or any other int
		/// is stored as given.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.Int32 beginJavaLine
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
		
		/// <summary>
		/// Forwards to base.endJavaLine. Nothing here enforces an order against beginJavaLine; any
		/// check that the end line comes after the begin line must be done by the caller or by
		/// Node.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.Int32 endJavaLine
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
		/// Typed as Object over the base parent field, which holds a Node.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.Object parent
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.parent;
			}
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// The cast throws InvalidCastException for anything that is not a Node, and the
				// old parent stays in place. Null is allowed through and detaches the reference.
				base.parent = (global::org.apache.jasper.compiler.Node)value;
			}
		}
		
		/// <summary>
		/// Reads and writes the base list of named attribute nodes directly. It is the same list
		/// that getNamedAttributeNodes and getNamedAttributeNode work from.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::org.apache.jasper.compiler.Node.Nodes namedAttributeNodes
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

		/// <summary>
		/// Forwards to base.qName, whose first value is whatever the base constructor stored, given
		/// that this class's constructor passes null in the first two base argument slots.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.String qName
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
		
		/// <summary>
		/// Forwards to base.localName and changes no value on the way.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.String localName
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
		
		/// <summary>
		/// Forwards to base.innerClassName. It is the same storage that setInnerClassName and
		/// getInnerClassName reach through the base methods.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	protected internal new global::System.String innerClassName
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
		/// Object-typed overload of the constructor; NameSig maps it to the Java constructor
		/// signature taking a String, a Mark and a Node. It casts start to Mark and parent to Node,
		/// then chains to the typed constructor. A wrong runtime type throws InvalidCastException
		/// before any base construction happens, and nulls pass through unchanged.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
      	[global::IKVM.Attributes.NameSigAttribute("<init>", "(Ljava.lang.String;Lorg.apache.jasper.compiler.Mark;Lorg.apache.jasper.compiler.Node;)V")]
      	public CommentNode(global::System.String text, global::System.Object start, global::System.Object parent) : this(text, (global::org.apache.jasper.compiler.Mark)start, (global::org.apache.jasper.compiler.Node)parent)
      	{
      	}
      	
		/// <summary>
		/// From here on the members come in pairs. A public new method, hidden from reflection and
		/// named by NameSig as an access stub, sits next to a protected internal method ending in
		/// Base that is hidden from Java. Both call the same inherited method, so they return
		/// identical results.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>1|getQName", "()Ljava.lang.String;")]
      	public new global::System.String getQName()
      	{
        	return base.getQName();
      	}
      	
		/// <summary>
		/// Gives subclass and assembly code a path to the inherited getQName that bypasses the new
		/// stub above. Both end up in base.getQName.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetQNameBase()
      	{
        	return base.getQName();
      	}
      	
		/// <summary>
		/// Forwards to the inherited getLocalName; the result is the base localName view.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>2|getLocalName", "()Ljava.lang.String;")]
      	public new global::System.String getLocalName()
      	{
        	return base.getLocalName();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetLocalNameBase()
      	{
        	return base.getLocalName();
      	}
      	
		/// <summary>
		/// Returns whatever base.getAttributes returns. No copy is made here, so the caller gets
		/// the base's Attributes reference.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>3|getAttributes", "()Lorg.xml.sax.Attributes;")]
      	public new global::org.xml.sax.Attributes getAttributes()
      	{
        	return base.getAttributes();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.xml.sax.Attributes GetAttributesBase()
      	{
        	return base.getAttributes();
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>4|getTaglibAttributes", "()Lorg.xml.sax.Attributes;")]
      	public new global::org.xml.sax.Attributes getTaglibAttributes()
      	{
        	return base.getTaglibAttributes();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.xml.sax.Attributes GetTaglibAttributesBase()
      	{
        	return base.getTaglibAttributes();
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>5|getNonTaglibXmlnsAttributes", "()Lorg.xml.sax.Attributes;")]
      	public new global::org.xml.sax.Attributes getNonTaglibXmlnsAttributes()
      	{
        	return base.getNonTaglibXmlnsAttributes();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.xml.sax.Attributes GetNonTaglibXmlnsAttributesBase()
      	{
        	return base.getNonTaglibXmlnsAttributes();
      	}
      	
		/// <summary>
		/// Passes attributes straight to the base setter with no null check of its own, so any null
		/// handling is done by Node.setAttributes.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>6|setAttributes", "(Lorg.xml.sax.Attributes;)V")]
      	public new void setAttributes(global::org.xml.sax.Attributes attributes)
      	{
        	base.setAttributes(attributes);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal void SetAttributesBase(global::org.xml.sax.Attributes attributes)
      	{
        	base.setAttributes(attributes);
      	}
      	
		/// <summary>
		/// Looks up name through the base; a missing attribute results in whatever
		/// base.getAttributeValue returns for that case.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>7|getAttributeValue", "(Ljava.lang.String;)Ljava.lang.String;")]
      	public new global::System.String getAttributeValue(global::System.String name)
      	{
        	return base.getAttributeValue(name);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetAttributeValueBase(global::System.String name)
      	{
        	return base.getAttributeValue(name);
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>8|getTextAttribute", "(Ljava.lang.String;)Ljava.lang.String;")]
      	public new global::System.String getTextAttribute(global::System.String name)
      	{
        	return base.getTextAttribute(name);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetTextAttributeBase(global::System.String name)
      	{
        	return base.getTextAttribute(name);
      	}
      	
		/// <summary>
		/// Delegates the lookup by name to the base. The NameSig return type is
		/// Node$NamedAttribute, which matches the declared Node.NamedAttribute.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>9|getNamedAttributeNode", "(Ljava.lang.String;)Lorg.apache.jasper.compiler.Node$NamedAttribute;")]
      	public new global::org.apache.jasper.compiler.Node.NamedAttribute getNamedAttributeNode(global::System.String name)
      	{
        	return base.getNamedAttributeNode(name);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.apache.jasper.compiler.Node.NamedAttribute GetNamedAttributeNodeBase(global::System.String name)
      	{
        	return base.getNamedAttributeNode(name);
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>10|getNamedAttributeNodes", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
      	public new global::org.apache.jasper.compiler.Node.Nodes getNamedAttributeNodes()
      	{
        	return base.getNamedAttributeNodes();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.apache.jasper.compiler.Node.Nodes GetNamedAttributeNodesBase()
      	{
        	return base.getNamedAttributeNodes();
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>11|getBody", "()Lorg.apache.jasper.compiler.Node$Nodes;")]
      	public new global::org.apache.jasper.compiler.Node.Nodes getBody()
      	{
        	return base.getBody();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.apache.jasper.compiler.Node.Nodes GetBodyBase()
      	{
        	return base.getBody();
      	}
      	
		/// <summary>
		/// Replaces the body through the base setter, which writes the same storage as the body
		/// property above.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>12|setBody", "(Lorg.apache.jasper.compiler.Node$Nodes;)V")]
      	public new void setBody(global::org.apache.jasper.compiler.Node.Nodes nodes)
      	{
        	base.setBody(nodes);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal void SetBodyBase(global::org.apache.jasper.compiler.Node.Nodes nodes)
      	{
        	base.setBody(nodes);
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>13|getText", "()Ljava.lang.String;")]
      	public new global::System.String getText()
      	{
        	return base.getText();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetTextBase()
      	{
        	return base.getText();
      	}
      	
		/// <summary>
		/// Returns Object even though NameSig gives the Java return type as Mark. Callers that need
		/// a Mark must cast, and that cast succeeds for whatever base.getStart returns.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>14|getStart", "()Lorg.apache.jasper.compiler.Mark;")]
      	public new global::System.Object getStart()
      	{
        	return base.getStart();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.Object GetStartBase()
      	{
        	return base.getStart();
      	}
      	
		/// <summary>
		/// Also returns Object while the Java signature names Node, so callers cast just as with
		/// getStart.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>15|getParent", "()Lorg.apache.jasper.compiler.Node;")]
      	public new global::System.Object getParent()
      	{
        	return base.getParent();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.Object GetParentBase()
      	{
        	return base.getParent();
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>16|getBeginJavaLine", "()I")]
      	public new global::System.Int32 getBeginJavaLine()
      	{
        	return base.getBeginJavaLine();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.Int32 GetBeginJavaLineBase()
      	{
        	return base.getBeginJavaLine();
      	}
      	
		/// <summary>
		/// Sets the begin line through the base method. The int goes through unchanged, in the same
		/// way as the beginJavaLine property.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>17|setBeginJavaLine", "(I)V")]
      	public new void setBeginJavaLine(global::System.Int32 line)
      	{
        	base.setBeginJavaLine(line);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal void SetBeginJavaLineBase(global::System.Int32 line)
      	{
        	base.setBeginJavaLine(line);
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>18|getEndJavaLine", "()I")]
      	public new global::System.Int32 getEndJavaLine()
      	{
        	return base.getEndJavaLine();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.Int32 GetEndJavaLineBase()
      	{
        	return base.getEndJavaLine();
      	}
      	
		/// <summary>
		/// Sets the end line through the base method, paired with getEndJavaLine for reading it
		/// back.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>19|setEndJavaLine", "(I)V")]
      	public new void setEndJavaLine(global::System.Int32 line)
      	{
        	base.setEndJavaLine(line);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal void SetEndJavaLineBase(global::System.Int32 line)
      	{
        	base.setEndJavaLine(line);
      	}
      	
		/// <summary>
		/// Reports the base isDummy result with no override; this class adds no rule of its own for
		/// that flag.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>20|isDummy", "()Z")]
      	public new global::System.Boolean isDummy()
      	{
        	return base.isDummy();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.Boolean IsDummyBase()
      	{
        	return base.isDummy();
      	}
      	
		/// <summary>
		/// Walks to the root through the inherited getRoot and returns its result typed as JspRoot.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>21|getRoot", "()Lorg.apache.jasper.compiler.Node$Root;")]
      	public new global::org.apache.jasper.compiler.JspRoot getRoot()
      	{
        	return base.getRoot();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::org.apache.jasper.compiler.JspRoot GetRootBase()
      	{
        	return base.getRoot();
      	}
      	
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>22|getInnerClassName", "()Ljava.lang.String;")]
      	public new global::System.String getInnerClassName()
      	{
        	return base.getInnerClassName();
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal global::System.String GetInnerClassNameBase()
      	{
        	return base.getInnerClassName();
      	}
      	
		/// <summary>
		/// Stores name through the base setter, which is the same value the innerClassName property
		/// and getInnerClassName read.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
      	[global::IKVM.Attributes.NameSigAttribute("<accessstub>23|setInnerClassName", "(Ljava.lang.String;)V")]
      	public new void setInnerClassName(global::System.String name)
      	{
        	base.setInnerClassName(name);
      	}
      	
		[global::IKVM.Attributes.HideFromJava]
      	protected internal void SetInnerClassNameBase(global::System.String name)
      	{
        	base.setInnerClassName(name);
      	}
	}
}
