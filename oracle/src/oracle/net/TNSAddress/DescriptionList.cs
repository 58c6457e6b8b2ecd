/*
 * Parses a DESCRIPTION_LIST pair into Description children built through the factory, with its own
 * SOURCE_ROUTE, LOAD_BALANCE and FAILOVER flags, and renders the children back. Each DESCRIPTION
 * element is handed whole to Description.initFromNVPair, so a child that lacks addresses or
 * CONNECT_DATA stops the whole list with its SOException.
 */
namespace oracle.net.TNSAddress
{
	/// <summary>A DESCRIPTION_LIST: its descriptions and the SOURCE_ROUTE, LOAD_BALANCE (on unless set) and FAILOVER settings.</summary>
	public class DescriptionList : java.lang.Object, SchemaObject
	{
		public const int DESC_LIST = 3;

		protected internal SchemaObjectFactoryInterface f;
		public java.util.Vector children;
		public bool sourceRoute;
		public bool loadBalance;
		public bool failover;

		public DescriptionList(SchemaObjectFactoryInterface sofi)
		{
			this.f = sofi;
			this.children = new java.util.Vector(1, 10);
			// Unlike Description, load balancing is on by default here.
			this.loadBalance = true;
			this.failover = true;
		}

		public virtual int isA()
		{
			return DESC_LIST;
		}

		public virtual string isA_String()
		{
			return "DESCRIPTION_LIST";
		}

		public virtual void initFromString(string str)
		{
			this.initFromNVPair(new oracle.net.nl.NVFactory().createNVPair(str));
		}

		public virtual void initFromNVPair(oracle.net.nl.NVPair pair)
		{
			if (!java.lang.String.instancehelper_equalsIgnoreCase(pair.getName(), "DESCRIPTION_LIST"))
				throw new SOException("DESCRIPTION_LIST expected, found " + pair.getName());
			for (int i = 0; i < pair.getListSize(); i++)
			{
				oracle.net.nl.NVPair element = pair.getListElement(i);
				// Matching is case-insensitive; elements other than the four handled below are
				// skipped.
				string name = element.getName().ToUpperInvariant();
				if (name == "DESCRIPTION")
				{
					SchemaObject description = this.f.create(Description.DESC);
					description.initFromNVPair(element);
					this.children.addElement(description);
				}
				else if (name == "SOURCE_ROUTE")
					this.sourceRoute = AddressList.isOn(element);
				else if (name == "LOAD_BALANCE")
					this.loadBalance = AddressList.isOn(element);
				else if (name == "FAILOVER")
					this.failover = AddressList.isOn(element);
			}
			// Checked only after the loop, so a list holding nothing but flags is rejected.
			if (this.children.size() == 0)
				throw new SOException("DESCRIPTION_LIST without descriptions");
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer("(DESCRIPTION_LIST=");
			// Only the descriptions are written; the three flags do not appear in the output.
			for (int i = 0; i < this.children.size(); i++)
				sb.append(((SchemaObject) this.children.elementAt(i)).toString());
			return sb.append(")").toString();
		}
	}
}
