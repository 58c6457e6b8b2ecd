/*
 * Address node of a parsed descriptor tree that feeds a ConnStrategy: navigate turns the node into
 * a new option, and addToString appends its text to options still being built.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using oracle.net.nl;
using oracle.net.nt;
using oracle.net.TNSAddress;
namespace oracle.net.resolver
{
    [Implements(new string[] { "oracle.net.resolver.NavSchemaObject" })]
    public class NavAddress : Address, NavSchemaObject, SchemaObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavAddress(SchemaObjectFactoryInterface sofi)
            : base(sofi)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addToString(ConnStrategy cs)
        {
            string description = toString();
            // Walks from the newest option backwards and stops at the first one marked done, so
            // only the trailing unfinished options get this text.
            for (int i = cs.cOpts.size() - 1; i >= 0 && !((ConnOption) cs.cOpts.elementAt(i)).done; i--)
            {
                ((ConnOption) cs.cOpts.elementAt(i)).conn_data.append(description);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void navigate(ConnStrategy cs, StringBuffer sb)
        {
            // The new option's connect data is sb's text followed by this address, so sb must not
            // be null.
            ConnOption option = new ConnOption();
            option.addr = addr;
            option.conn_data.append(sb.toString());
            option.conn_data.append(this.toString());
            cs.addOption(option);
        }
    }
}
