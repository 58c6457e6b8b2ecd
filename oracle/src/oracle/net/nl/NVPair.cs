/*
 * Holds a parsed name with either an atom or a list of nested pairs, and prints it back in
 * parenthesised form.
 */
namespace oracle.net.nl
{
	/// <summary>
	/// One NAME=VALUE pair of a Net configuration string: the value is an atom (text) or a list
	/// of pairs. toString gives the parenthesised form back, "(NAME=atom)" or "(NAME=(..)(..))".
	/// </summary>
	public class NVPair : java.lang.Object
	{
		public const int RHS_NONE = 0;
		public const int RHS_ATOM = 1;
		public const int RHS_LIST = 2;

		private readonly string name;
		private string atom;
		private java.util.Vector list;

		public NVPair(string name)
		{
			this.name = name;
		}

		public NVPair(string name, string atom) : this(name)
		{
			this.atom = atom;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual int getRHSType()
		{
			// list is tested first; setAtom and addListElement each clear the other field, so
			// after either call only one of them is set.
			return this.list != null ? RHS_LIST : this.atom != null ? RHS_ATOM : RHS_NONE;
		}

		public virtual string getAtom()
		{
			return this.atom;
		}

		public virtual void setAtom(string atom)
		{
			this.atom = atom;
			this.list = null;
		}

		public virtual int getListSize()
		{
			// 0 both for an atom and for no value, so callers can loop on it without checking
			// getRHSType.
			return this.list == null ? 0 : this.list.size();
		}

		public virtual NVPair getListElement(int i)
		{
			// Valid only while a list exists; i runs from 0 to getListSize() - 1.
			return (NVPair) this.list.elementAt(i);
		}

		public virtual void addListElement(NVPair pair)
		{
			if (this.list == null)
				this.list = new java.util.Vector();
			// Adding an element turns an atom pair into a list pair and drops the atom.
			this.atom = null;
			this.list.addElement(pair);
		}

		public override string toString()
		{
			// For name A with elements B=x and C=y this gives "(A=(B=x)(C=y))"; with no value it
			// gives "(A=)".
			java.lang.StringBuffer sb = new java.lang.StringBuffer("(").append(this.name).append("=");
			if (this.list != null)
			{
				for (int i = 0; i < this.list.size(); i++)
					sb.append(((NVPair) this.list.elementAt(i)).toString());
			}
			else if (this.atom != null)
			{
				sb.append(this.atom);
			}
			return sb.append(")").toString();
		}
	}
}
