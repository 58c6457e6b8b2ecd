/*
 * Turns a DESCRIPTION node into finished connect options. navigate appends "(DESCRIPTION=" to the
 * shared prefix and lets the children open options. closeNVPair then appends CONNECT_DATA and
 * marks those options done. With source routing, all children feed a single option that is closed
 * once. Otherwise each active child is closed before the next one starts. The done flag is the
 * boundary that stops every backward append loop, so later descriptions never change options that
 * are already finished.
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
    public class NavDescription : Description, NavSchemaObject, SchemaObject
    {
        // Children chosen by the last navigate; under source routing it is the children vector
        // itself.
        private Vector activeChildren;
        private int descProcessed;
        // Set to true once navigate has finished.
        private bool done;

        // True only for a single non-source-routed ADDRESS_LIST that has at least one child, where
        // every child is a plain ADDRESS (type 0).
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool backwardCompatibilityCase(Vector childList, ConnStrategy cs)
        {
            // isA() == 1 is checked before the cast, so only an address list is cast to
            // NavAddressList.
            if (childList.size() == 1 && ((NavSchemaObject) childList.elementAt(0)).isA() == 1 && !((NavAddressList) childList.elementAt(0)).sourceRoute)
            {
                NavAddressList addressList = (NavAddressList) childList.elementAt(0);
                int count = addressList.getChildrenSize();
                // An empty list is rejected here so setConnectionOption never calls getChild(0) on
                // it.
                if (count == 0)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (addressList.getChildrenType(i) != 0)
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        // Completes each open option with the client identity and CONNECT_DATA, copies the SID,
        // service and instance names, and marks the option done so later appends stop before it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void closeNVPair(ConnStrategy cs)
        {
            for (int i = cs.cOpts.size() - 1; i >= 0 && !((ConnOption) cs.cOpts.elementAt(i)).done; i--)
            {
                ConnOption option = (ConnOption) cs.cOpts.elementAt(i);
                if (sourceRoute)
                {
                    option.conn_data.append("(SOURCE_ROUTE=yes)");
                }

                // connectData is appended as is, between the fixed CID block and the closing
                // parenthesis of CONNECT_DATA.
                option.conn_data.append("(CONNECT_DATA=");
                option.conn_data.append("(CID=(PROGRAM=)(HOST=__jdbc__)(USER=))");
                option.conn_data.append(connectData);
                option.conn_data.append(")");
                if (SID != null)
                {
                    option.sid = SID;
                }

                if (serviceName != null)
                {
                    option.service_name = serviceName;
                }

                if (instanceName != null)
                {
                    option.instance_name = instanceName;
                }

                // Closes the DESCRIPTION opened by the prefix in sb.
                option.conn_data.append(")");
                option.done = true;
            }
        }

        // Puts every address of the single list into one option. Only the first option gets the
        // closing parenthesis, which assumes it is the option just opened.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setConnectionOption(ConnStrategy cs, StringBuffer sb)
        {
            // The prefix goes into sb before first.navigate copies it, so the new option starts
            // with "(DESCRIPTION=(ADDRESS_LIST=". sb is cut back later by navigate.
            sb.append("(ADDRESS_LIST=");
            NavAddressList addressList = (NavAddressList) children.elementAt(0);
            // backwardCompatibilityCase has already checked that the list has at least one child
            // and that every child is a plain address.
            NavAddress first = addressList.getChild(0);
            int count = addressList.getChildrenSize();
            first.navigate(cs, sb);
            for (int i = 1; i < count; i++)
            {
                addressList.getChild(i).addToString(cs);
            }

            ((ConnOption) cs.cOpts.elementAt(0)).conn_data.append(")");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavDescription(SchemaObjectFactoryInterface sofi)
            : base(sofi)
        {
            activeChildren = new Vector(1, 10);
            done = false;
        }

        // A description adds nothing when it is appended as a later hop.
        public virtual void addToString(ConnStrategy cs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void navigate(ConnStrategy cs, StringBuffer sb)
        {
            // Entry length of sb, restored at the end so sibling descriptions start from the same
            // prefix.
            int len = sb.length();
            sb.append("(DESCRIPTION=");
            if (sourceRoute)
            {
                if (!backwardCompatibilityCase(children, cs))
                {
                    activeChildren = children;
                    ((NavSchemaObject) activeChildren.elementAt(0)).navigate(cs, sb);
                    for (int i = 1; i < activeChildren.size(); i++)
                    {
                        ((NavSchemaObject) activeChildren.elementAt(i)).addToString(cs);
                    }
                }
                else
                {
                    // For a single list of plain addresses, all addresses go into one option
                    // instead of one option per address.
                    setConnectionOption(cs, sb);
                }

                // A single close covers the one option that gathered all source-routed hops.
                closeNVPair(cs);
            }
            else
            {
                // Closing after each child gives every failover branch its own complete
                // descriptor.
                activeChildren = NavDescriptionList.setActiveChildren(children, failover, loadBalance);
                for (int j = 0; j < activeChildren.size(); j++)
                {
                    ((NavSchemaObject) activeChildren.elementAt(j)).navigate(cs, sb);
                    // With two active addresses, option A is opened and then closed, which marks
                    // it done. Option B is then opened, and this loop finishes B and stops at A.
                    closeNVPair(cs);
                }
            }

            sb.setLength(len);
            // Marks this description as navigated.
            done = true;
        }
    }
}
