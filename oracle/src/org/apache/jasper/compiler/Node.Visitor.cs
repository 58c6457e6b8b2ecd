/*
 * Provides the default walk over a JSP node tree. Every visit overload does the same two steps: it
 * runs the doVisit hook on the node, then runs visitBody on its children. A subclass can therefore
 * act on all nodes by overriding doVisit, or on one node type by overriding that type's overload.
 * Which overload runs depends on the static type passed in, which is why node classes such as
 * JspBody call v.visit(this) from their own accept.
 */
namespace org.apache.jasper.compiler
{
	public abstract partial class Node
	{
		/// <summary>
		/// A walk over a node tree: each visit runs doVisit on the node, then visits its body.
		/// Subclasses override the visits of the node types they handle.
		/// </summary>
		public class Visitor : java.lang.Object
		{
			/// <summary>
			/// The default hook does nothing, so an unmodified Visitor only walks the tree.
			/// </summary>
			protected virtual void doVisit(Node n)
			{
			}

			protected virtual void visitBody(Node n)
			{
				// A childless node keeps a null body, because Node creates the list only when a
				// first child is attached, so this check is what stops the walk at leaves.
				if (n.getBody() != null)
					n.getBody().visit(this);
			}

			/// <summary>
			/// Fallback for any node type without its own overload; Node.accept calls this one.
			/// </summary>
			public virtual void visit(Node n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			/// <summary>
			/// An override of any of these overloads that does not call visitBody keeps the walk
			/// out of that node's children.
			/// </summary>
			public virtual void visit(AttributeDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(IncludeAction n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(IncludeDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(JspBody n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(JspElement n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(JspRoot n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(ELExpression n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(Expression n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(FallBackAction n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(UseBean n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(Node_ParamsAction n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(PageDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(ParamAction n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(PlugIn n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(SetProperty n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(TagDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(TaglibDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(UninterpretedTag n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(VariableDirective n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(CommentNode n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(GetProperty n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(JspOutput n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(JspRootElement n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}

			public virtual void visit(NamedAttribute n)
			{
				this.doVisit(n);
				this.visitBody(n);
			}
		}
	}
}
