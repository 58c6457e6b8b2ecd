/*
 * Turns an ADDRESS_LIST node into connect options on a ConnStrategy. navigate receives the shared
 * prefix in sb and lets each child either open a new option or append to the open ones.
 * closeNVPair then finishes every open option. Every loop here walks back from the newest option
 * and stops at the first one marked done, so options finished by an earlier description are never
 * touched.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using oracle.net.nl;
using oracle.net.nt;
using oracle.net.TNSAddress;
namespace oracle.net.resolver
{
    [Implements(new string[] { "oracle.net.resolver.NavSchemaObject" })]
    public class NavAddressList : AddressList, NavSchemaObject, SchemaObject
    {
        // Children chosen by the last navigate; under source routing this is the children vector
        // itself, not a copy.
        private Vector activeChildren;
        // Length of sb on entry to navigate, kept so the prefix can be cut back afterwards.
        private int sBuflength;

        // Closes the ADDRESS_LIST for each open option, adding the source-route markers first when
        // they apply.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void closeNVPair(ConnStrategy cs)
        {
            for (int i = cs.cOpts.size() - 1; i >= 0 && !((ConnOption) cs.cOpts.elementAt(i)).done; i--)
            {
                // The markers are written before the ")" so they sit inside the ADDRESS_LIST.
                if (sourceRoute)
                {
                    ((ConnOption) cs.cOpts.elementAt(i)).conn_data.append("(SOURCE_ROUTE=yes)");
                    ((ConnOption) cs.cOpts.elementAt(i)).conn_data.append("(HOP_COUNT=0)");
                }

                ((ConnOption) cs.cOpts.elementAt(i)).conn_data.append(")");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString()
        {
            StringBuffer result = new StringBuffer("(ADDRESS_LIST=");
            for (int i = 0; i < children.size(); i++)
            {
                result.append(((NavSchemaObject) children.elementAt(i)).toString());
            }

            if (sourceRoute)
            {
                result.append("(SOURCE_ROUTE=yes)(HOP_COUNT=0)");
            }

            if (loadBalance)
            {
                result.append("(LOAD_BALANCE=yes)");
            }

            if (!failover)
            {
                result.append("(FAILOVER=false)");
            }

            result.append(")");
            return result.toString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavAddressList(SchemaObjectFactoryInterface sofi)
            : base(sofi)
        {
            activeChildren = new Vector(1, 10);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addToString(ConnStrategy cs)
        {
            string description = this.toString();
            for (int i = cs.cOpts.size() - 1; i >= 0 && !((ConnOption) cs.cOpts.elementAt(i)).done; i--)
            {
                ((ConnOption) cs.cOpts.elementAt(i)).conn_data.append(description);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual NavAddress getChild(int i)
        {
            // The cast throws InvalidCastException if the element is not a NavAddress.
            return (NavAddress) children.elementAt(i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getChildrenSize()
        {
            return children.size();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getChildrenType(int i)
        {
            // NavDescription reads 0 as a plain address and 1 as an address list.
            return ((NavSchemaObject) children.elementAt(i)).isA();
        }

        // With source routing, one option holds every child: the first child opens it and the rest
        // are appended as hops. Otherwise each active child opens its own option. Either way, sb
        // is cut back to its entry length so sibling lists do not inherit this prefix.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void navigate(ConnStrategy cs, StringBuffer sb)
        {
            sBuflength = sb.length();
            sb.append("(ADDRESS_LIST=");
            if (sourceRoute)
            {
                // Source routing ignores failover and load balance, and needs at least one child
                // or elementAt(0) throws.
                activeChildren = children;
                ((NavSchemaObject) activeChildren.elementAt(0)).navigate(cs, sb);
                for (int i = 1; i < activeChildren.size(); i++)
                {
                    ((NavSchemaObject) activeChildren.elementAt(i)).addToString(cs);
                }
            }
            else
            {
                activeChildren = NavDescriptionList.setActiveChildren(children, failover, loadBalance);
                for (int j = 0; j < activeChildren.size(); j++)
                {
                    ((NavSchemaObject) activeChildren.elementAt(j)).navigate(cs, sb);
                }
            }

            // Two addresses without source routing, for example, each open an option holding
            // "(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=...)", and this call adds the closing ")" to
            // both.
            closeNVPair(cs);
            sb.setLength(sBuflength);
        }
    }
}
