/*
 * Creates the navigable tree node for a schema-object code: 0 address, 1 address list, 2
 * description, 3 description list, 4 service alias. Each node receives this factory.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using oracle.net.TNSAddress;
namespace oracle.net.resolver
{
    
    [Implements(new string[] { "oracle.net.TNSAddress.SchemaObjectFactoryInterface" })]
    public class NavSchemaObjectFactory : java.lang.Object, SchemaObjectFactoryInterface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavSchemaObjectFactory()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SchemaObject create(int i)
        {
            switch (i)
            {
                case 0:
                    return new NavAddress(this);
                case 1:
                    return new NavAddressList(this);
                case 2:
                    return new NavDescription(this);
                case 3:
                    return new NavDescriptionList(this);
                case 4:
                    return new NavServiceAlias(this);
                // Codes outside 0 to 4 yield null rather than an exception, so callers must check
                // the result.
                default:
                    return null;
            }
        }
    }
}
