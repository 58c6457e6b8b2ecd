/*
 * Parses an ADDRESS_LIST name-value tree into child address and list objects plus three flags, and
 * writes the list back as text. Children are made by the factory given at construction and fill
 * themselves from their own NVPair, so nested lists are parsed recursively. Unknown entries are
 * skipped, and a list without any ADDRESS or ADDRESS_LIST child is rejected.
 */
namespace oracle.net.TNSAddress
{
	/// <summary>An ADDRESS_LIST: its addresses and lists, and the SOURCE_ROUTE, LOAD_BALANCE and FAILOVER settings.</summary>
	public class AddressList : java.lang.Object, SchemaObject
	{
		public const int ADDR_LIST = 1;

		protected internal SchemaObjectFactoryInterface f;
		public java.util.Vector children;
		public bool sourceRoute;
		public bool loadBalance;
		public bool failover;

		public AddressList(SchemaObjectFactoryInterface sofi)
		{
			this.f = sofi;
			this.children = new java.util.Vector(1, 10);
			// FAILOVER stays on unless the text turns it off, which is why toString writes it only
			// when it is false.
			this.failover = true;
		}

		public virtual int isA()
		{
			return ADDR_LIST;
		}

		public virtual string isA_String()
		{
			return "ADDRESS_LIST";
		}

		public virtual void initFromString(string str)
		{
			this.initFromNVPair(new oracle.net.nl.NVFactory().createNVPair(str));
		}

		public virtual void initFromNVPair(oracle.net.nl.NVPair pair)
		{
			if (!java.lang.String.instancehelper_equalsIgnoreCase(pair.getName(), "ADDRESS_LIST"))
				throw new SOException("ADDRESS_LIST expected, found " + pair.getName());
			for (int i = 0; i < pair.getListSize(); i++)
			{
				oracle.net.nl.NVPair element = pair.getListElement(i);
				// Upper-casing makes the names case-insensitive; if a flag appears twice, the last
				// one wins.
				string name = element.getName().ToUpperInvariant();
				if (name == "ADDRESS" || name == "ADDRESS_LIST")
				{
					SchemaObject child = this.f.create(name == "ADDRESS" ? Address.ADDR : ADDR_LIST);
					child.initFromNVPair(element);
					this.children.addElement(child);
				}
				else if (name == "SOURCE_ROUTE")
					this.sourceRoute = isOn(element);
				else if (name == "LOAD_BALANCE")
					this.loadBalance = isOn(element);
				else if (name == "FAILOVER")
					this.failover = isOn(element);
			}
			if (this.children.size() == 0)
				throw new SOException("ADDRESS_LIST without addresses");
		}

		/// <summary>yes, on and true (in any case) are on.</summary>
		internal static bool isOn(oracle.net.nl.NVPair pair)
		{
			// A null atom counts as off, and so does any other text, such as 1 or no.
			string value = pair.getAtom();
			return value != null && (java.lang.String.instancehelper_equalsIgnoreCase(value, "yes") || java.lang.String.instancehelper_equalsIgnoreCase(value, "on") || java.lang.String.instancehelper_equalsIgnoreCase(value, "true"));
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer("(ADDRESS_LIST=");
			// Children are written first, whatever their order among the flags in the input, and
			// flag values are normalized: (LOAD_BALANCE=on)(ADDRESS=...) comes back as
			// (ADDRESS=...)(LOAD_BALANCE=yes).
			for (int i = 0; i < this.children.size(); i++)
				sb.append(((SchemaObject) this.children.elementAt(i)).toString());
			if (this.sourceRoute)
				sb.append("(SOURCE_ROUTE=yes)");
			if (this.loadBalance)
				sb.append("(LOAD_BALANCE=yes)");
			if (!this.failover)
				sb.append("(FAILOVER=false)");
			return sb.append(")").toString();
		}
	}
}
