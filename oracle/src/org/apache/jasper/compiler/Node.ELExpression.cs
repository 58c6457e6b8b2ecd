/*
 * An expression node that keeps a one-character type and the raw text, and dispatches itself to a
 * visitor through accept.
 */
namespace org.apache.jasper.compiler
{
	using Attributes = org.xml.sax.Attributes;

	public class ELExpression : Node
	{
		private readonly char type;
		/// <summary>
		/// Stays null until setEL is called, and getEL returns it as stored.
		/// </summary>
		private ELValue el;

		public ELExpression(char type, string text, Mark start, Node parent) : base(null, null, text, start, parent)
		{
			this.type = type;
		}

		internal override void accept(global::org.apache.jasper.compiler.Node.Visitor v)
		{
			v.visit(this);
		}

		public virtual ELValue getEL()
		{
			return el;
		}

		public virtual void setEL(ELValue el)
		{
			this.el = el;
		}

		public virtual char getType()
		{
			return type;
		}
	}

}
