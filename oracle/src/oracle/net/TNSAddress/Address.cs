/*
 * Parses an ADDRESS element: initFromString turns text into an NVPair tree, and initFromNVPair
 * checks the name, requires a PROTOCOL entry and stores its atom and the pair's text.
 */
namespace oracle.net.TNSAddress
{
	/// <summary>An ADDRESS: its text as given and its protocol.</summary>
	public class Address : java.lang.Object, SchemaObject
	{
		public const int ADDR = 0;

		protected internal SchemaObjectFactoryInterface f;
		public string addr;
		public string prot;

		public Address(SchemaObjectFactoryInterface sofi)
		{
			this.f = sofi;
		}

		public virtual int isA()
		{
			return ADDR;
		}

		public virtual string isA_String()
		{
			return "ADDRESS";
		}

		public virtual void initFromString(string str)
		{
			this.initFromNVPair(new oracle.net.nl.NVFactory().createNVPair(str));
		}

		public virtual void initFromNVPair(oracle.net.nl.NVPair pair)
		{
			if (!java.lang.String.instancehelper_equalsIgnoreCase(pair.getName(), "ADDRESS"))
				throw new SOException("ADDRESS expected, found " + pair.getName());
			// Only direct children are searched, so a PROTOCOL nested deeper is not found.
			oracle.net.nl.NVPair protocol = new oracle.net.nl.NVNavigator().findNVPair(pair, "PROTOCOL");
			if (protocol == null)
				throw new SOException("ADDRESS without PROTOCOL");
			this.prot = protocol.getAtom();
			this.addr = pair.toString();
		}

		public override string toString()
		{
			// Null until an init method has succeeded.
			return this.addr;
		}
	}
}
