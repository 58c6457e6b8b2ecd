/*
 * Builds schema objects from an integer type code, handing each new object this factory so it can
 * create further objects through the same factory.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace oracle.net.TNSAddress
{
	[Implements(new string[] { "oracle.net.TNSAddress.SchemaObjectFactoryInterface" })]
	[SourceFile(null)]
	public class SchemaObjectFactory : Object, SchemaObjectFactoryInterface
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SchemaObjectFactory()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SchemaObject create(int i)
		{
			// Codes 0 to 4 map in order to Address, AddressList, Description, DescriptionList and
			// ServiceAlias; any other code, such as 5 or -1, returns null, so callers must check
			// the result.
			switch (i)
			{
			case 0: 
				return new Address(this);
			case 1: 
				return new AddressList(this);
			case 2: 
				return new Description(this);
			case 3: 
				return new DescriptionList(this);
			case 4: 
				return new ServiceAlias(this);
			default:
				 return null;
			}
		}
	}
}
