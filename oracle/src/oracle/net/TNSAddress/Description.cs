/*
 * Parses one DESCRIPTION pair into address lists, CONNECT_DATA text and three routing flags, and
 * writes it back with toString. initFromNVPair walks the pair's elements once. ADDRESS entries are
 * created through the factory f and gathered into a single AddressList, and each ADDRESS_LIST
 * entry becomes a list of its own. CONNECT_DATA items are joined into connectData, and SID,
 * SERVICE_NAME and INSTANCE_NAME are also picked out. The object must be parsed before toString is
 * of use, since connectData is only filled there.
 */
namespace oracle.net.TNSAddress
{
	/// <summary>
	/// A DESCRIPTION: its address lists (addresses given directly are gathered into one list), the
	/// CONNECT_DATA content other than CID, the SID, SERVICE_NAME and INSTANCE_NAME found there,
	/// and the SOURCE_ROUTE, LOAD_BALANCE and FAILOVER settings.
	/// </summary>
	public class Description : java.lang.Object, SchemaObject
	{
		/// <summary>
		/// Code returned by isA and passed to the factory's create to make a Description.
		/// </summary>
		public const int DESC = 2;

		protected internal SchemaObjectFactoryInterface f;
		public java.util.Vector children;
		public bool sourceRoute;
		public bool loadBalance;
		public bool failover;
		public string connectData;
		public string SID;
		public string serviceName;
		public string instanceName;

		public Description(SchemaObjectFactoryInterface sofi)
		{
			this.f = sofi;
			// Holds AddressList objects in the order they first appear; capacity starts at 1 and
			// grows by 10.
			this.children = new java.util.Vector(1, 10);
			// FAILOVER is on unless the descriptor turns it off; sourceRoute and loadBalance start
			// false.
			this.failover = true;
		}

		public virtual int isA()
		{
			return DESC;
		}

		public virtual string isA_String()
		{
			return "DESCRIPTION";
		}

		public virtual void initFromString(string str)
		{
			this.initFromNVPair(new oracle.net.nl.NVFactory().createNVPair(str));
		}

		public virtual void initFromNVPair(oracle.net.nl.NVPair pair)
		{
			// The descriptor name is compared without regard to case; element names below are too,
			// through ToUpperInvariant.
			if (!java.lang.String.instancehelper_equalsIgnoreCase(pair.getName(), "DESCRIPTION"))
				throw new SOException("DESCRIPTION expected, found " + pair.getName());
			// Created on the first direct ADDRESS and added to children at that point, so for
			// "(ADDRESS=a)(ADDRESS_LIST=b)(ADDRESS=c)" children is [list of a and c, b].
			AddressList direct = null;
			for (int i = 0; i < pair.getListSize(); i++)
			{
				oracle.net.nl.NVPair element = pair.getListElement(i);
				// Elements with names other than those handled below are ignored.
				string name = element.getName().ToUpperInvariant();
				if (name == "ADDRESS")
				{
					if (direct == null)
					{
						// The factory must return an AddressList for ADDR_LIST or this cast
						// throws.
						direct = (AddressList) this.f.create(AddressList.ADDR_LIST);
						this.children.addElement(direct);
					}
					SchemaObject address = this.f.create(Address.ADDR);
					address.initFromNVPair(element);
					direct.children.addElement(address);
				}
				else if (name == "ADDRESS_LIST")
				{
					SchemaObject list = this.f.create(AddressList.ADDR_LIST);
					list.initFromNVPair(element);
					this.children.addElement(list);
				}
				else if (name == "CONNECT_DATA")
				{
					java.lang.StringBuffer data = new java.lang.StringBuffer();
					for (int j = 0; j < element.getListSize(); j++)
					{
						oracle.net.nl.NVPair item = element.getListElement(j);
						string itemName = item.getName().ToUpperInvariant();
						// CID is left out of connectData, so toString never writes it back.
						if (itemName == "CID")
							continue;
						if (itemName == "SID")
							this.SID = item.getAtom();
						else if (itemName == "SERVICE_NAME")
							this.serviceName = item.getAtom();
						else if (itemName == "INSTANCE_NAME")
							this.instanceName = item.getAtom();
						// The three captured values stay in the text too, so each appears once in
						// connectData and once in its own field.
						data.append(item.toString());
					}
					// A second CONNECT_DATA replaces this text, while SID and the other fields
					// keep any value only the first one set. An empty CONNECT_DATA gives "" rather
					// than null and passes the check below.
					this.connectData = data.toString();
				}
				else if (name == "SOURCE_ROUTE")
					this.sourceRoute = AddressList.isOn(element);
				else if (name == "LOAD_BALANCE")
					this.loadBalance = AddressList.isOn(element);
				else if (name == "FAILOVER")
					this.failover = AddressList.isOn(element);
			}
			// Neither children nor the fields are cleared first, so parsing twice into one object
			// adds to what the first parse left.
			if (this.children.size() == 0)
				throw new SOException("DESCRIPTION without addresses");
			if (this.connectData == null)
				throw new SOException("DESCRIPTION without CONNECT_DATA");
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer("(DESCRIPTION=");
			for (int i = 0; i < this.children.size(); i++)
				sb.append(((SchemaObject) this.children.elementAt(i)).toString());
			if (this.sourceRoute)
				sb.append("(SOURCE_ROUTE=yes)");
			if (this.loadBalance)
				sb.append("(LOAD_BALANCE=yes)");
			// Only settings that differ from the defaults are written: SOURCE_ROUTE and
			// LOAD_BALANCE when on, FAILOVER when off.
			if (!this.failover)
				sb.append("(FAILOVER=false)");
			sb.append("(CONNECT_DATA=").append(this.connectData).append(")");
			return sb.append(")").toString();
		}
	}
}
