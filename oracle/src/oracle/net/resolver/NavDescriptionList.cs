/*
 * Navigates a DESCRIPTION_LIST node. It orders its child descriptions by the failover and
 * loadBalance flags, then tries them one at a time: each child adds options to the ConnStrategy,
 * which is then executed. A NetException clears the strategy and moves to the next child. The loop
 * ends when the children run out or the strategy reports an option available.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using oracle.net.ns;
using oracle.net.nt;
using oracle.net.TNSAddress;
namespace oracle.net.resolver
{
    [Implements(new string[] { "oracle.net.resolver.NavSchemaObject" })]
    public class NavDescriptionList : DescriptionList, NavSchemaObject, SchemaObject
    {
        private Vector activeChildren;
        // Index into activeChildren of the description being tried. It grows only after a failure
        // and is never reset.
        private int descProcessed;
        private bool done;

        // At the call shown, b1 is failover and b2 is loadBalance. With both set, the result is a
        // random permutation: indexes are redrawn until an unused one is found, then marked in the
        // BitSet. With failover only, v itself is returned, not a copy. With load balance only,
        // one random element is returned; with neither, only the first. An empty v comes back
        // empty when b1 is set; otherwise the modulo by zero or elementAt(0) throws.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector setActiveChildren(Vector v, bool b1, bool b2)
        {
            int count = v.size();
            Vector result = new Vector(1, 10);
            java.util.Random random = new java.util.Random();
            BitSet used = new BitSet(count);
            int index;
            if (b1)
            {
                if (b2)
                {
                    for (int n = 0; n < count; n++)
                    {
                        do
                        {
                            index = java.lang.Math.abs(random.nextInt()) % count;
                        }
                        while (used.@get(index));

                        used.@set(index);
                        result.addElement(v.elementAt(index));
                    }
                }
                else
                {
                    result = v;
                }
            }
            else if (b2)
            {
                index = java.lang.Math.abs(random.nextInt()) % count;
                result.addElement(v.elementAt(index));
            }
            else
            {
                result.addElement(v.elementAt(0));
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavDescriptionList(SchemaObjectFactoryInterface sofi)
            : base(sofi)
        {
            activeChildren = new Vector(1, 10);
        }

        public virtual void addToString(ConnStrategy cs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void navigate(ConnStrategy cs, StringBuffer sb)
        {
            sb.append("(DESCRIPTION_LIST=");
            // The children are ordered once, so descProcessed walks each description once.
            activeChildren = setActiveChildren(children, failover, loadBalance);
            do
            {
                ((NavSchemaObject) activeChildren.elementAt(descProcessed)).navigate(cs, sb);
                try
                {
                    cs.execute();
                }
                catch (NetException)
                {
                    // After a failure, clearElements drops the failed description's options before
                    // the next description is navigated.
                    descProcessed += 1;
                    cs.clearElements();
                }
            }
            while (descProcessed < activeChildren.size() && !cs.optAvailable());
        }
    }
}
