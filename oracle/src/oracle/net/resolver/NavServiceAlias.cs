/*
 * Service alias node in a resolver navigation tree. navigate hands the strategy to its child,
 * which must implement NavSchemaObject, with a fresh empty buffer instead of the caller's.
 * addToString does nothing.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.resolver
{
	[Implements(new string[]
	{
		"oracle.net.resolver.NavSchemaObject"
	})]
	[SourceFile("NavServiceAlias.java")]
	public class NavServiceAlias : oracle.net.TNSAddress.ServiceAlias, NavSchemaObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void navigate(oracle.net.nt.ConnStrategy cs, java.lang.StringBuffer sb)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer("");
			((NavSchemaObject)child).navigate(cs, stringBuffer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavServiceAlias(oracle.net.TNSAddress.SchemaObjectFactoryInterface sofi) : base(sofi)
		{
		}

		public virtual void addToString(oracle.net.nt.ConnStrategy cs)
		{
		}
	}
}
