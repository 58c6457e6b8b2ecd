/*
 * Parses "name=(DESCRIPTION=...)" or "name=(DESCRIPTION_LIST=...)", keeping the alias name and one
 * child object made by the factory, and renders it back as the name followed by the child's text.
 */
namespace oracle.net.TNSAddress
{
	/// <summary>A named connect descriptor, "name=(DESCRIPTION=...)" or "name=(DESCRIPTION_LIST=...)".</summary>
	public class ServiceAlias : java.lang.Object, SchemaObject
	{
		public const int SRVC_ALIAS = 4;

		protected internal SchemaObjectFactoryInterface f;
		public string name;
		public SchemaObject child;

		public ServiceAlias(SchemaObjectFactoryInterface sofi)
		{
			this.f = sofi;
		}

		public virtual int isA()
		{
			return SRVC_ALIAS;
		}

		public virtual string isA_String()
		{
			return "SERVICE_ALIAS";
		}

		public virtual void initFromString(string str)
		{
			this.initFromNVPair(new oracle.net.nl.NVFactory().createNVPair(str));
		}

		public virtual void initFromNVPair(oracle.net.nl.NVPair pair)
		{
			// An alias whose value is an atom has list size 0 and is rejected here, as is one
			// holding two descriptors side by side.
			if (pair.getListSize() != 1)
				throw new SOException("a service alias holds one DESCRIPTION or DESCRIPTION_LIST");
			// The name keeps the case it was written in; only the child's kind is compared
			// case-insensitively.
			this.name = pair.getName();
			oracle.net.nl.NVPair element = pair.getListElement(0);
			string kind = element.getName().ToUpperInvariant();
			if (kind != "DESCRIPTION" && kind != "DESCRIPTION_LIST")
				throw new SOException("DESCRIPTION or DESCRIPTION_LIST expected, found " + element.getName());
			this.child = this.f.create(kind == "DESCRIPTION" ? Description.DESC : DescriptionList.DESC_LIST);
			this.child.initFromNVPair(element);
		}

		public override string toString()
		{
			// Valid only after initFromNVPair has set child.
			return this.name + "=" + this.child.toString();
		}
	}
}
