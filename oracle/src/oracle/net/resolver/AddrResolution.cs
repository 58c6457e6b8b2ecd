/*
 * Resolves a connect string into a ConnOption that says where and how to connect. The constructor
 * may first replace the string with a descriptor fetched from a JNDI directory. This happens when
 * the properties carry a provider URL or the string starts with "ldap:". resolveAndExecute then
 * picks a parser by the string's shape: "//host:port/service", "host:port:sid", or a parenthesised
 * descriptor read as a navigable tree or, with old syntax, as a single address. Each parser adds
 * options to a ConnStrategy that is created anew on every call. That strategy is then executed, or
 * its available option is returned.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using oracle.net.aso;
using oracle.net.jndi;
using oracle.net.nl;
using oracle.net.nt;
using oracle.net.ns;
using oracle.net.TNSAddress;
namespace oracle.net.resolver
{
    using IOException = java.io.IOException;
    
    public class AddrResolution : java.lang.Object
    {
        /// <summary>
        /// Collects the options the resolve methods find. It is replaced at the start of each
        /// resolveAndExecute call, so options never carry over between calls.
        /// </summary>
        private ConnStrategy cs;
        /// <summary>
        /// This is the caller's Properties object itself, not a copy, and the constructor can write
        /// the provider URL into it.
        /// </summary>
        private java.util.Properties up;
        /// <summary>
        /// Same text as the HOST value inside every CID clause this class builds.
        /// </summary>
        private const string default_proxy_rules = "__jdbc__";
        private const string service_alias_name = "ora-net-service-alias";
        private const string service_attr_name = "orclnetdescstring";
        /// <summary>
        /// Length of the "alias=" prefix that resolveAddr skips.
        /// </summary>
        private const int length_of_alias_prefix = 6;
        /// <summary>
        /// Set only when the constructor does a directory lookup; otherwise it stays null, and
        /// getJndi returns that null.
        /// </summary>
        private oracle.net.jndi.JndiAttrs ja;
        /// <summary>
        /// True unless the oracle.net.oldSyntax property is exactly "YES". It makes descriptors go
        /// to resolveAddrTree instead of resolveAddr.
        /// </summary>
        private bool newSyntax;
        /// <summary>
        /// Both public flags become true together, once a directory lookup has replaced the connect
        /// string.
        /// </summary>
        public bool jndi;
        public bool connection_revised;
        /// <summary>
        /// Holds the constructor argument, or the name after the last '/' of an "ldap:" string, or
        /// after a lookup the descriptor fetched for it.
        /// </summary>
        private string TNSAddress;

        /// <summary>
        /// Rebuilds a descriptor so that its CONNECT_DATA carries only SERVICE_NAME (or, lacking
        /// that, SID) plus a fixed CID clause. Each lookup parses the string afresh through
        /// createNVPair. It throws NetException 105 without CONNECT_DATA, 106 with neither SID nor
        /// SERVICE_NAME, and 107 when there is neither a non-empty ADDRESS_LIST nor an ADDRESS. The
        /// output holds the addresses, then CONNECT_DATA, then SOURCE_ROUTE if present, all inside
        /// one DESCRIPTION; no other entries of the input are copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        private java.lang.StringBuffer insertCID(string address)
        {
            NVFactory factory = new NVFactory();
            NVNavigator navigator = new NVNavigator();
            StringBuffer result = new StringBuffer(2048);
            navigator.findNVPairRecurse(factory.createNVPair(address), "description");
            NVPair addressList = navigator.findNVPairRecurse(factory.createNVPair(address), "address_list");
            NVPair addressPair = navigator.findNVPairRecurse(factory.createNVPair(address), "address");
            NVPair connectData = navigator.findNVPairRecurse(factory.createNVPair(address), "connect_data");
            NVPair sourceRoute = navigator.findNVPairRecurse(factory.createNVPair(address), "source_route");
            NVPair sid;
            NVPair serviceName;
            if (connectData != null)
            {
                sid = navigator.findNVPair(connectData, "SID");
                navigator.findNVPair(connectData, "CID");
                serviceName = navigator.findNVPair(connectData, "SERVICE_NAME");
            }
            else
            {
                throw new NetException(105);
            }
            if (sid == null && serviceName == null)
            {
                throw new NetException(106);
            }
            result.append("(DESCRIPTION=");
            // A non-empty address list wins over a lone ADDRESS, and its elements are copied in
            // list order.
            if (addressList != null && addressList.getListSize() > 0)
            {
                for (int i = 0; i < addressList.getListSize(); i++)
                {
                    NVPair element = addressList.getListElement(i);
                    result.append(element.toString());
                }
            }
            else if (addressPair != null)
            {
                result.append(addressPair.toString());
            }
            else
            {
                throw new NetException(107);
            }
            // SERVICE_NAME takes precedence when both are present. The SID branch runs only when
            // sid is non-null, which the earlier check guarantees.
            if (serviceName != null)
            {
                result.append(new java.lang.StringBuffer("(CONNECT_DATA=").append(serviceName.toString()).append("(CID=(PROGRAM=)(HOST=__jdbc__)(USER=)))").toString());
            }
            else
            {
                result.append(new java.lang.StringBuffer("(CONNECT_DATA=").append(sid.toString()).append("(CID=(PROGRAM=)(HOST=__jdbc__)(USER=)))").toString());
            }

            if (sourceRoute != null)
            {
                result.append(sourceRoute.toString());
            }

            result.append(")");
            return result;
        }

        /// <summary>
        /// Old-syntax path that reads the first ADDRESS found anywhere in the string into one
        /// option. Protocol must be TCP, SSL or ANO, written all upper or all lower case; "Tcp",
        /// for instance, gives NetException 102. A missing protocol, host or port gives 100, 103 or
        /// 104. NumberFormatException from parsing port, sduSize or tduSize is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        private void resolveAddr(string address)
        {
            // Because the string starts with "alias=", indexOf returns 0 and the remainder begins
            // at index 6.
            if (java.lang.String.instancehelper_startsWith(address, "alias="))
            {
                address = java.lang.String.instancehelper_substring(address, java.lang.String.instancehelper_indexOf(address, "alias=") + 6, java.lang.String.instancehelper_length(address));
            }

            ConnOption option = new ConnOption();
            NVFactory factory = new NVFactory();
            NVNavigator navigator = new NVNavigator();
            navigator.findNVPairRecurse(factory.createNVPair(address), "CID");
            NVPair addressPair = navigator.findNVPairRecurse(factory.createNVPair(address), "address");
            NVPair pair = navigator.findNVPair(addressPair, "protocol");
            if (pair == null)
            {
                throw new NetException(100);
            }

            option.protocol = pair.getAtom();
            if (!java.lang.String.instancehelper_equals(option.protocol, "TCP") && !java.lang.String.instancehelper_equals(option.protocol, "tcp") && !java.lang.String.instancehelper_equals(option.protocol, "SSL") && !java.lang.String.instancehelper_equals(option.protocol, "ssl") && !java.lang.String.instancehelper_equals(option.protocol, "ANO") && !java.lang.String.instancehelper_equals(option.protocol, "ano"))
            {
                throw new NetException(102);
            }

            pair = navigator.findNVPair(addressPair, "Host");
            if (pair == null)
            {
                throw new NetException(103);
            }

            option.host = pair.getAtom();
            pair = navigator.findNVPair(addressPair, "Port");
            if (pair == null)
            {
                throw new NetException(104);
            }

            option.port = java.lang.Integer.parseInt(pair.getAtom());
            pair = navigator.findNVPair(addressPair, "sduSize");
            if (pair != null)
            {
                option.sdu = java.lang.Integer.parseInt(pair.getAtom());
            }

            pair = navigator.findNVPair(addressPair, "tduSize");
            if (pair != null)
            {
                option.tdu = java.lang.Integer.parseInt(pair.getAtom());
            }

            // Without CONNECT_DATA the string is kept as given; with it, insertCID rewrites the
            // string and can throw.
            NVPair connectData = navigator.findNVPairRecurse(factory.createNVPair(address), "connect_data");
            StringBuffer plain = new StringBuffer(address);
            option.conn_data = connectData == null ? plain : insertCID(address);
            // addr names PROTOCOL=tcp with the parsed host and port, whichever accepted protocol
            // was read.
            option.addr = new java.lang.StringBuffer("(ADDRESS=(PROTOCOL=tcp)(HOST=").append(option.host).append(")(PORT=").append(option.port).append("))").toString();
            cs.addOption(option);
        }

        /// <summary>
        /// New-syntax path: parses the string as a service alias tree and navigates it, so the tree
        /// adds its options to cs. Factory code 4 yields a NavServiceAlias. NLException becomes
        /// NetException 501, and SOException becomes 502 with its message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        private void resolveAddrTree(string address)
        {
            NavSchemaObjectFactory factory = new NavSchemaObjectFactory();
            NavServiceAlias alias = (NavServiceAlias) factory.create(4);
            try
            {
                // initFromString always receives an "alias="-prefixed string; "(DESCRIPTION=...)"
                // becomes "alias=(DESCRIPTION=...)".
                string aliasString = !java.lang.String.instancehelper_startsWith(address, "alias=") ? new java.lang.StringBuffer("alias=").append(address).toString() : address;
                alias.initFromString(aliasString);
            }
            catch (oracle.net.nl.NLException)
            {
                throw new NetException(501);
            }
            catch (SOException ex)
            {
                throw new NetException(502, java.lang.Throwable.instancehelper_getMessage(ex));
            }

            alias.navigate(cs, null);
        }

        /// <summary>
        /// Parses "host:port:sid" (58 is ':') and needs exactly two colons, otherwise NetException
        /// 115; a non-numeric port gives 116. In "dbhost:1521:SALES" the colons are at 6 and 11,
        /// giving host "dbhost", port 1521 and sid "SALES". The resulting conn_data is
        /// "(DESCRIPTION=(CONNECT_DATA=(SID=SALES)(CID=(PROGRAM=)(HOST=__jdbc__)(USER=)))(ADDRESS=(PROTOCOL=tcp)(HOST=dbhost)(PORT=1521)))".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        private void resolveSimple(string address)
        {
            ConnOption option = new ConnOption();
            int firstColon;
            int secondColon;
            if ((firstColon = java.lang.String.instancehelper_indexOf(address, 58)) == -1 || (secondColon = java.lang.String.instancehelper_indexOf(address, 58, firstColon + 1)) == -1)
            {
                throw new NetException(115);
            }

            if (java.lang.String.instancehelper_indexOf(address, 58, secondColon + 1) != -1)
            {
                throw new NetException(115);
            }

            try
            {
                option.host = java.lang.String.instancehelper_substring(address, 0, firstColon);
                option.port = java.lang.Integer.parseInt(java.lang.String.instancehelper_substring(address, firstColon + 1, secondColon));
                option.addr = new java.lang.StringBuffer("(ADDRESS=(PROTOCOL=tcp)(HOST=").append(option.host).append(")(PORT=").append(option.port).append("))").toString();
                option.sid = java.lang.String.instancehelper_substring(address, secondColon + 1, java.lang.String.instancehelper_length(address));
                string descriptor = new java.lang.StringBuffer("(DESCRIPTION=(CONNECT_DATA=(SID=").append(option.sid).append(")(CID=(PROGRAM=)(HOST=__jdbc__)(USER=)))").append("(ADDRESS=").append("(PROTOCOL=tcp)(HOST=").append(option.host).append(")(PORT=").append(option.port).append(")))").toString();
                option.protocol = "TCP";
                option.conn_data = new StringBuffer(descriptor);
                cs.addOption(option);
            }
            catch (java.lang.NumberFormatException)
            {
                throw new NetException(116);
            }
        }

        /// <summary>
        /// Parses "//host:port/service" (47 is '/') and ignores any text before the "//". It needs
        /// a ':' after the slashes, a '/' after that colon, and at least one character after that
        /// slash, otherwise NetException 117; a non-numeric port gives 116. In
        /// "//dbhost:1521/sales" the indexes are 0, 8 and 13, giving host "dbhost", port 1521 and
        /// service_name "sales".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        private void resolveUrl(string address)
        {
            ConnOption option = new ConnOption();
            int slashes;
            int colon;
            int slash;
            if ((slashes = java.lang.String.instancehelper_indexOf(address, "//")) == -1 || (colon = java.lang.String.instancehelper_indexOf(address, 58, slashes + 2)) == -1 || (slash = java.lang.String.instancehelper_indexOf(address, 47, colon + 1)) == -1 || java.lang.String.instancehelper_length(address) == slash + 1)
            {
                throw new NetException(117);
            }

            try
            {
                option.host = java.lang.String.instancehelper_substring(address, slashes + 2, colon);
                option.port = java.lang.Integer.parseInt(java.lang.String.instancehelper_substring(address, colon + 1, slash));
                option.addr = new java.lang.StringBuffer("(ADDRESS=(PROTOCOL=tcp)(HOST=").append(option.host).append(")(PORT=").append(option.port).append("))").toString();
                // Everything after that slash becomes the service name, including any further '/'.
                option.service_name = java.lang.String.instancehelper_substring(address, slash + 1, java.lang.String.instancehelper_length(address));
                string descriptor = new java.lang.StringBuffer("(DESCRIPTION=(CONNECT_DATA=(SERVICE_NAME=").append(option.service_name).append(")(CID=(PROGRAM=)(HOST=__jdbc__)(USER=)))").append("(ADDRESS=").append("(PROTOCOL=tcp)(HOST=").append(option.host).append(")(PORT=").append(option.port).append(")))").toString();
                option.protocol = "TCP";
                option.conn_data = new StringBuffer(descriptor);
                cs.addOption(option);
            }
            catch (java.lang.NumberFormatException)
            {
                throw new NetException(116);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException" })]
        public AddrResolution(string str, java.util.Properties p)
        {
            newSyntax = true;
            this.jndi = false;
            connection_revised = false;
            string[] attrNames = new string[1];
            up = p;
            this.TNSAddress = str;
            if (up.containsKey("java.naming.provider.url") || java.lang.String.instancehelper_startsWith(str, "ldap:"))
            {
                if (java.lang.String.instancehelper_startsWith(str, "ldap:"))
                {
                    up.put("java.naming.provider.url", java.lang.String.instancehelper_substring(str, java.lang.String.instancehelper_indexOf(str, "ldap:"), java.lang.String.instancehelper_lastIndexOf(str, 47)));
                    this.TNSAddress = java.lang.String.instancehelper_substring(str, java.lang.String.instancehelper_lastIndexOf(str, 47) + 1, java.lang.String.instancehelper_length(str));
                }

                ja = new JndiAttrs(up);
                this.jndi = true;
                attrNames[0] = service_attr_name;
                java.util.Vector attrs = ja.getAttrs(this.TNSAddress, attrNames);
                this.TNSAddress = (string) attrs.firstElement();
                connection_revised = true;
            }

            // Only the exact value "YES" selects the old syntax; an absent property leaves
            // newSyntax true.
            if (up.getProperty("oracle.net.oldSyntax") == "YES")
            {
                newSyntax = false;
            }
        }

        public virtual JndiAttrs getJndi()
        {
            return ja;
        }

        /// <summary>
        /// The returned copy is upper-cased, while the stored string keeps its case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getTNSAddress()
        {
            return java.lang.String.instancehelper_toUpperCase(this.TNSAddress);
        }

        public virtual Properties getUp()
        {
            return up;
        }

        /// <summary>
        /// Dispatch order matters. Any string containing "//" goes to resolveUrl, even a
        /// descriptor. Otherwise, a ':' with no ')' (41) means host:port:sid, so
        /// "dbhost:1521:SALES" is simple while "(ADDRESS=(HOST=h)(PORT=1))" goes to a descriptor
        /// parser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "oracle.net.ns.NetException", "java.io.IOException" })]
        public virtual ConnOption resolveAndExecute(string str)
        {
            cs = new ConnStrategy();
            if (java.lang.String.instancehelper_indexOf(str, "//") != -1)
            {
                resolveUrl(str);
            }
            else if (java.lang.String.instancehelper_indexOf(str, 58) != -1 && java.lang.String.instancehelper_indexOf(str, 41) == -1)
            {
                resolveSimple(str);
            }
            else if (newSyntax)
            {
                resolveAddrTree(str);
            }
            else
            {
                resolveAddr(str);
            }

            // When cs reports no available option, execute runs and its result is returned;
            // otherwise the available option is returned without executing.
            if (!cs.optAvailable())
            {
                return cs.execute();
            }

            return cs.getOption();
        }
    }
}
