/*
 * Holds client security settings in a property map and reads them back as plain strings, string
 * arrays or numeric levels. The two-argument constructor first runs the one-argument copy, which
 * fills every security key from the given properties or a default, then adds naming keys. Service
 * lists are read by stripping the outer parentheses, splitting on commas and trimming each name.
 * Level strings are mapped case-insensitively to small integers through a single translation
 * method.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	/// <summary>
	/// Client security settings stored as properties. The constructors fill in defaults so that the
	/// getters find every key present.
	/// </summary>
	[SourceFile("ClientProfile.java")]
	[Serializable]
	public class ClientProfile : java.util.Properties
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getDataIntegrityLevel()
		{
			return (string)this.get("oracle.net.crypto_checksum_client");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getEncryptionLevel()
		{
			return (string)this.get("oracle.net.encryption_client");
		}

		/// <summary>
		/// Example: "(SHA1, MD5)" becomes "SHA1, MD5", then the tokens "SHA1" and " MD5", and
		/// finally ["SHA1", "MD5"]. The default "()" becomes an empty string with no tokens, so the
		/// array is empty. StringTokenizer skips empty tokens, so "A,,B" yields two names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] getServices(string s)
		{
			string serviceList = this.removeParenths(s);
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(serviceList, ",");
			int count = stringTokenizer.countTokens();
			string[] services = new string[count];
			for (int i = 0; i < count; i++)
			{
				services[i] = java.lang.String.instancehelper_trim(stringTokenizer.nextToken());
			}
			return services;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string removeParenths(string s)
		{
			// 40 and 41 are the characters '(' and ')'. If either is absent, the text runs from
			// the start or to the end of the string.
			int openIndex = java.lang.String.instancehelper_indexOf(s, 40);
			int start = (openIndex != -1) ? (openIndex + 1) : 0;
			// The first '(' and the last ')' are used, so nested parentheses stay: "((a))" gives
			// start 1 and end 4, which leaves "(a)".
			int closeIndex = java.lang.String.instancehelper_lastIndexOf(s, 41);
			int end = (closeIndex != -1) ? closeIndex : java.lang.String.instancehelper_length(s);
			string inner = java.lang.String.instancehelper_substring(s, start, end);
			return java.lang.String.instancehelper_trim(inner);
		}

		/// <summary>
		/// Matching ignores case: ACCEPTED is 0, REJECTED 1, REQUESTED 2 and REQUIRED 3. Any other
		/// text, such as "yes", keeps the initial 0 and so is read the same as ACCEPTED.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int translateAnoValue(string s)
		{
			int result = 0;
			if (java.lang.String.instancehelper_equalsIgnoreCase(s, "ACCEPTED"))
			{
				result = 0;
			}
			else
			{
				if (java.lang.String.instancehelper_equalsIgnoreCase(s, "REQUESTED"))
				{
					result = 2;
				}
				else
				{
					if (java.lang.String.instancehelper_equalsIgnoreCase(s, "REQUIRED"))
					{
						result = 3;
					}
					else if (java.lang.String.instancehelper_equalsIgnoreCase(s, "REJECTED"))
					{
						result = 1;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Puts no keys, so the getters read no stored value unless the caller adds the keys first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClientProfile()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClientProfile(java.util.Properties p)
		{
			// The profile key has no default and is copied only when present.
			if (p.containsKey("oracle.net.profile"))
			{
				this.put("oracle.net.profile", p.getProperty("oracle.net.profile"));
			}
			// Defaults: an empty service list "()" and level ACCEPTED, so no key is left missing.
			this.put("oracle.net.authentication_services", p.getProperty("oracle.net.authentication_services", "()"));
			this.put("oracle.net.encryption_client", p.getProperty("oracle.net.encryption_client", "ACCEPTED"));
			this.put("oracle.net.encryption_types_client", p.getProperty("oracle.net.encryption_types_client", "()"));
			this.put("oracle.net.crypto_checksum_client", p.getProperty("oracle.net.crypto_checksum_client", "ACCEPTED"));
			this.put("oracle.net.crypto_checksum_types_client", p.getProperty("oracle.net.crypto_checksum_types_client", "()"));
			this.put("oracle.net.crypto_seed", p.getProperty("oracle.net.crypto_seed", ""));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClientProfile(java.util.Properties p, oracle.net.jndi.JndiAttrs ja) : this(p)
		{
			// This repeats the copy already done by this(p), so it has no further effect.
			if (p.containsKey("oracle.net.profile"))
			{
				this.put("oracle.net.profile", p.getProperty("oracle.net.profile"));
			}
			// Without a provider URL, the LDAP context factory class name is stored in the factory
			// key as a default.
			if (p.containsKey("java.naming.provider.url"))
			{
				this.put("java.naming.provider.url", p.getProperty("java.naming.provider.url"));
			}
			else
			{
				this.put("java.naming.factory.initial", "com.sun.jndi.ldap.LdapCtxFactory");
			}
			// An explicit factory in p overrides the LDAP default from the else branch. When a
			// provider URL is given but no factory, the factory key stays unset.
			if (p.containsKey("java.naming.factory.initial"))
			{
				this.put("java.naming.factory.initial", p.getProperty("java.naming.factory.initial"));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string[] getAuthenticationServices()
		{
			// With the default "()", the result is an empty array rather than null.
			return this.getServices((string)this.get("oracle.net.authentication_services"));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getDataIntegrityLevelNum()
		{
			// With the constructor default ACCEPTED, this returns 0.
			return this.translateAnoValue(this.getDataIntegrityLevel());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string[] getDataIntegrityServices()
		{
			return this.getServices((string)this.get("oracle.net.crypto_checksum_types_client"));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getEncryptionLevelNum()
		{
			return this.translateAnoValue(this.getEncryptionLevel());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string[] getEncryptionServices()
		{
			return this.getServices((string)this.get("oracle.net.encryption_types_client"));
		}

		/// <summary>
		/// Writes every property, including crypto_seed, to standard output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void print()
		{
			java.lang.System.@out.println(" ----------------------------------------");
			java.lang.System.@out.println(" Displaying the content of ClientProfile ");
			java.lang.System.@out.println(" List:");
			this.list(java.lang.System.@out);
			java.util.Enumeration enumeration = this.propertyNames();
			// hasMoreElements only tests the enumeration and does not advance it, so the loop
			// below still sees the first key.
			java.lang.System.@out.println(new java.lang.StringBuffer("Enumeration has elements ? ").append(enumeration.hasMoreElements()).toString());
			// The index counts keys from 0 in enumeration order, which Properties does not define.
			for (int index = 0; enumeration.hasMoreElements(); index++)
			{
				string key = (string)enumeration.nextElement();
				java.lang.System.@out.println(new java.lang.StringBuffer("Key ").append(index).append(" = ").append(key).toString());
				java.lang.System.@out.println(new java.lang.StringBuffer("Value = ").append(this.getProperty(key)).toString());
			}
			java.lang.System.@out.println(" ----------------------------------------");
		}

		/// <summary>
		/// Deserialization constructor that hands the stored state to the base property map.
		/// </summary>
		[HideFromJava]
		protected ClientProfile(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		private const string profile_name = "ora-net-profile";

		private const string shared_profile_name = "ora-shared-profile";
	}
}
