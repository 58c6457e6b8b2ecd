namespace org.apache.jasper.compiler
{
	public abstract partial class Node
	{
		/// <summary>An ordered list of nodes, e.g. a node's body.</summary>
		public class Nodes : java.lang.Object
		{
			private readonly System.Collections.Generic.List<Node> list = new System.Collections.Generic.List<Node>();

			public void add(Node n) => this.list.Add(n);

			public int size() => this.list.Count;

			public Node getNode(int index) => this.list[index];

			/// <summary>Has every node in the list accept the visitor, in order.</summary>
			public void visit(Visitor v)
			{
				foreach (Node n in this.list.ToArray())
					n.accept(v);
			}
		}
	}
}
