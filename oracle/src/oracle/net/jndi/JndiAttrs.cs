using System.DirectoryServices.Protocols;

namespace oracle.net.jndi
{
	/// <summary>
	/// Reads a net service name's attributes from the LDAP directory named by the
	/// java.naming.provider.url property (ldap://host:port/context): the entry cn=name under the
	/// context, read anonymously.
	/// </summary>
	public class JndiAttrs : java.lang.Object
	{
		private readonly java.util.Properties env;

		public JndiAttrs(java.util.Properties env)
		{
			this.env = env;
		}

		/// <summary>The values of the attributes asked for, in the order asked; a failed lookup is a NetException.</summary>
		[IKVM.Attributes.Throws(new string[] { "oracle.net.ns.NetException" })]
		public virtual java.util.Vector getAttrs(string name, string[] attrIds)
		{
			System.Uri url = new System.Uri(this.env.getProperty("java.naming.provider.url"));
			java.util.Vector result = new java.util.Vector();
			try
			{
				using LdapConnection ldap = new LdapConnection(new LdapDirectoryIdentifier(url.Host, url.Port > 0 ? url.Port : 389));
				ldap.SessionOptions.ProtocolVersion = 3;
				ldap.AuthType = AuthType.Anonymous;
				string context = System.Uri.UnescapeDataString(url.AbsolutePath.TrimStart('/'));
				SearchResponse response = (SearchResponse) ldap.SendRequest(new SearchRequest("cn=" + name + (context.Length == 0 ? "" : "," + context), "(objectClass=*)", SearchScope.Base, attrIds));
				foreach (SearchResultEntry entry in response.Entries)
				{
					foreach (string id in attrIds)
					{
						DirectoryAttribute attribute = entry.Attributes[id];
						if (attribute != null)
						{
							foreach (object value in attribute.GetValues(typeof(string)))
								result.addElement(value);
						}
					}
				}
			}
			catch (DirectoryException ex)
			{
				throw new oracle.net.ns.NetException(124, ex.Message);
			}
			return result;
		}
	}
}
