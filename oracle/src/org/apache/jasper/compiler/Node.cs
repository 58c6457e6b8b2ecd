/*
 * Every constructor chains down to Node(Mark, Node), so the mark, the dummy flag and the link into
 * the parent's body are always set first, and the longer overloads only add names, attributes or
 * text afterwards. The members are plain field accessors except three. getTextAttribute combines
 * attrs with jsp:attribute children, getNamedAttributeNodes builds and caches that child list, and
 * getRoot climbs the parent links.
 */
namespace org.apache.jasper.compiler
{
	using Attributes = org.xml.sax.Attributes;

	/// <summary>
	/// An element of a parsed JSP page. A node joins its parent's body when made; its own body
	/// holds its children. Subclasses take part in the tree walks through accept(Visitor).
	/// </summary>
	public abstract partial class Node : java.lang.Object
	{
		protected internal Attributes attrs;
		protected internal Attributes taglibAttrs;
		protected internal Attributes nonTaglibXmlnsAttrs;
		protected internal Nodes body;
		protected internal string text;
		protected internal Mark startMark;
		protected internal int beginJavaLine;
		protected internal int endJavaLine;
		protected internal Node parent;
		protected internal Nodes namedAttributeNodes;
		protected internal string qName;
		protected internal string localName;
		protected internal string innerClassName;
		private bool dummy;

		public static void initializeClass()
		{
		}

		public Node(Mark start, Node parent)
		{
			this.startMark = start;
			// Fixed here once, and later changes to startMark never update dummy, so isDummy
			// reports how the node was built.
			this.dummy = start == null;
			this.addToParent(parent);
		}

		public Node(string qName, string localName, Mark start, Node parent) : this(start, parent)
		{
			this.qName = qName;
			this.localName = localName;
		}

		public Node(string qName, string localName, Attributes attrs, Mark start, Node parent) : this(qName, localName, start, parent)
		{
			this.attrs = attrs;
		}

		public Node(string qName, string localName, Attributes attrs, Attributes nonTaglibXmlnsAttrs, Attributes taglibAttrs, Mark start, Node parent) : this(qName, localName, attrs, start, parent)
		{
			this.nonTaglibXmlnsAttrs = nonTaglibXmlnsAttrs;
			this.taglibAttrs = taglibAttrs;
		}

		public Node(string qName, string localName, string text, Mark start, Node parent) : this(qName, localName, start, parent)
		{
			this.text = text;
		}

		private void addToParent(Node parent)
		{
			this.parent = parent;
			if (parent == null)
				return;
			// The child list is made only when a node gets its first child, so a childless node
			// keeps a null body; visitBody and getNamedAttributeNodes both test for that.
			if (parent.body == null)
				parent.body = new Nodes();
			parent.body.add(this);
		}

		internal virtual void accept(Visitor v)
		{
			v.visit(this);
		}

		public string getQName() => this.qName;

		public string getLocalName() => this.localName;

		public Attributes getAttributes() => this.attrs;

		public Attributes getTaglibAttributes() => this.taglibAttrs;

		public Attributes getNonTaglibXmlnsAttributes() => this.nonTaglibXmlnsAttrs;

		public void setAttributes(Attributes attrs) => this.attrs = attrs;

		public string getAttributeValue(string name) => this.attrs == null ? null : this.attrs.getValue(name);

		/// <summary>The attribute's value, or the text of a jsp:attribute child of that name.</summary>
		public string getTextAttribute(string name)
		{
			// An attribute given directly always wins; the named child is consulted only when
			// getAttributeValue returns null.
			string value = this.getAttributeValue(name);
			if (value != null)
				return value;
			NamedAttribute named = this.getNamedAttributeNode(name);
			return named == null ? null : named.getText();
		}

		public NamedAttribute getNamedAttributeNode(string name)
		{
			Nodes nodes = this.getNamedAttributeNodes();
			// Because the comparison is name.Equals, a null name throws once the list has an
			// entry. With several children of one name, the first in body order is returned.
			for (int i = 0; i < nodes.size(); i++)
			{
				NamedAttribute named = (NamedAttribute) nodes.getNode(i);
				if (name.Equals(named.getName()))
					return named;
			}
			return null;
		}

		/// <summary>The jsp:attribute children of this node's body, gathered once.</summary>
		public Nodes getNamedAttributeNodes()
		{
			// Cached after the first call, even when empty, so children added afterwards are not
			// seen until the field is reset to null.
			if (this.namedAttributeNodes != null)
				return this.namedAttributeNodes;
			Nodes result = new Nodes();
			for (int i = 0; this.body != null && i < this.body.size(); i++)
			{
				if (this.body.getNode(i) is NamedAttribute)
					result.add(this.body.getNode(i));
			}
			return this.namedAttributeNodes = result;
		}

		public Nodes getBody() => this.body;

		public void setBody(Nodes body) => this.body = body;

		public string getText() => this.text;

		public Mark getStart() => this.startMark;

		public Node getParent() => this.parent;

		public int getBeginJavaLine() => this.beginJavaLine;

		public void setBeginJavaLine(int line) => this.beginJavaLine = line;

		public int getEndJavaLine() => this.endJavaLine;

		public void setEndJavaLine(int line) => this.endJavaLine = line;

		public bool isDummy() => this.dummy;

		/// <summary>The nearest enclosing page root, or null.</summary>
		public JspRoot getRoot()
		{
			Node n = this;
			// For a chain body → element → JspRoot, the loop climbs two links and stops at the
			// root. With no JspRoot above, n ends as null and the cast returns null.
			while (n != null && !(n is JspRoot))
				n = n.parent;
			return (JspRoot) n;
		}

		public string getInnerClassName() => this.innerClassName;

		public void setInnerClassName(string name) => this.innerClassName = name;
	}
}
