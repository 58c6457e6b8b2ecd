/*
 * Turns a naming Reference into a configured Oracle data source for a directory lookup. The
 * Reference's class name picks which data source type is created. The connection cache and OCI
 * pool types first read their own extra entries. Common entries such as url, user and port are
 * then copied through setters, and for the OCI pool the collected pool properties are applied
 * last. Every entry is cast to StringRefAddr, so an entry of any other RefAddr type makes the cast
 * throw.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.lang;
using global::java.util;
using global::javax.naming;
using global::javax.naming.spi;
using oracle.jdbc.xa.client;
#pragma warning disable 1591

namespace oracle.jdbc.pool
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of lookups without shared state.
	/// </summary>
	[Implements(new string[]
	{
		"javax.naming.spi.ObjectFactory"
	})]
	public class OracleDataSourceFactory : Object, ObjectFactory
	{
		// Builds a data source from a directory Reference by its class name. An unknown class name
		// returns null. obj must be a Reference or the cast throws.
		[ThrowsAttribute(new string[]
		{
			"java.lang.Exception"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getObjectInstance(object obj, Name n, Context c, Hashtable h)
		{
			Reference reference = (Reference)obj;
			string className = reference.getClassName();
			// Only the OCI pool branch fills these properties.
			Properties properties = new Properties();
			// The variable has the base type so the common setters below work for every branch;
			// branch-specific setters cast it back to the subclass that branch created.
			OracleDataSource oracleDataSource;
			if (String.instancehelper_equals(className, "oracle.jdbc.pool.OracleDataSource"))
			{
				oracleDataSource = new OracleDataSource();
			}
			else if (String.instancehelper_equals(className, "oracle.jdbc.pool.OracleConnectionPoolDataSource"))
			{
				oracleDataSource = new OracleConnectionPoolDataSource();
			}
			else if (String.instancehelper_equals(className, "oracle.jdbc.xa.client.OracleXADataSource"))
			{
				oracleDataSource = new OracleXADataSource();
			}
			else if (String.instancehelper_equals(className, "oracle.jdbc.pool.OracleConnectionCacheImpl"))
			{
				// The cache type reads minLimit, maxLimit and cacheScheme; an absent entry simply
				// skips its setter.
				oracleDataSource = new OracleConnectionCacheImpl();
				StringRefAddr stringRefAddr;
				if ((stringRefAddr = (StringRefAddr)reference.get("minLimit")) != null)
				{
					// Integer.parseInt throws NumberFormatException on a value that is not an
					// integer. The same holds for maxLimit, cacheScheme and the port number.
					string value = (string)stringRefAddr.getContent();
					((OracleConnectionCacheImpl)oracleDataSource).setMinLimit(Integer.parseInt(value));
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("maxLimit")) != null)
				{
					string value = (string)stringRefAddr.getContent();
					((OracleConnectionCacheImpl)oracleDataSource).setMaxLimit(Integer.parseInt(value));
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("cacheScheme")) != null)
				{
					string value = (string)stringRefAddr.getContent();
					((OracleConnectionCacheImpl)oracleDataSource).setCacheScheme(Integer.parseInt(value));
				}
			}
			else
			{
				// This is the last chance to match. Any other name, for example a class name with
				// different letter case, returns null before any object is created or any entry is
				// read.
				if (!String.instancehelper_equals(className, "oracle.jdbc.pool.OracleOCIConnectionPool"))
				{
					return null;
				}
				oracleDataSource = new OracleOCIConnectionPool();
				// The six pool strings are gathered first and stored together later, so reading
				// and storing stay separate steps.
				string minLimit = null;
				string maxLimit = null;
				string increment = null;
				string activeSize = null;
				string poolSize = null;
				string timeout = null;
				StringRefAddr stringRefAddr;
				// Each missing entry leaves its string null. Hashtable.put rejects null values, so
				// all six pool entries must be present.
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_MIN_LIMIT)) != null)
				{
					minLimit = (string)stringRefAddr.getContent();
				}
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_MAX_LIMIT)) != null)
				{
					maxLimit = (string)stringRefAddr.getContent();
				}
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_INCREMENT)) != null)
				{
					increment = (string)stringRefAddr.getContent();
				}
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_ACTIVE_SIZE)) != null)
				{
					activeSize = (string)stringRefAddr.getContent();
				}
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_POOL_SIZE)) != null)
				{
					poolSize = (string)stringRefAddr.getContent();
				}
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_TIMEOUT)) != null)
				{
					timeout = (string)stringRefAddr.getContent();
				}
				// Unlike the six entries above, nowait and transactions_distributed are optional,
				// because they are stored only when their value is "true".
				string noWait = null;
				if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_NOWAIT)) != null)
				{
					noWait = (string)stringRefAddr.getContent();
				}
				string distributed = null;
				if ((stringRefAddr = (StringRefAddr)reference.get("transactions_distributed")) != null)
				{
					distributed = (string)stringRefAddr.getContent();
				}
				// The keys come from the constants on OracleOCIConnectionPool, so these properties
				// use the same names as the Reference entries they were read from.
				properties.put(OracleOCIConnectionPool.CONNPOOL_MIN_LIMIT, minLimit);
				properties.put(OracleOCIConnectionPool.CONNPOOL_MAX_LIMIT, maxLimit);
				properties.put(OracleOCIConnectionPool.CONNPOOL_INCREMENT, increment);
				properties.put(OracleOCIConnectionPool.CONNPOOL_ACTIVE_SIZE, activeSize);
				properties.put(OracleOCIConnectionPool.CONNPOOL_POOL_SIZE, poolSize);
				properties.put(OracleOCIConnectionPool.CONNPOOL_TIMEOUT, timeout);
				// Only the exact value "true" adds the flag; any other value leaves it out.
				if (noWait == "true")
				{
					properties.put(OracleOCIConnectionPool.CONNPOOL_NOWAIT, noWait);
				}
				if (distributed == "true")
				{
					properties.put("transactions_distributed", distributed);
				}
			}
			// This is always true here, since unknown class names already returned null.
			if (oracleDataSource != null)
			{
				StringRefAddr stringRefAddr;
				// From here on, the same steps run for all five supported types. An absent entry
				// leaves the data source's own value unchanged.
				if ((stringRefAddr = (StringRefAddr)reference.get("url")) != null)
				{
					oracleDataSource.setURL((string)stringRefAddr.getContent());
				}
				// Aliases are tried in order and the first one present wins: userName, then u,
				// then user. The other alias pairs work the same way.
				if ((stringRefAddr = (StringRefAddr)reference.get("userName")) != null || (stringRefAddr = (StringRefAddr)reference.get("u")) != null || (stringRefAddr = (StringRefAddr)reference.get("user")) != null)
				{
					oracleDataSource.setUser((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("passWord")) != null || (stringRefAddr = (StringRefAddr)reference.get("password")) != null)
				{
					oracleDataSource.setPassword((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("description")) != null || (stringRefAddr = (StringRefAddr)reference.get("describe")) != null)
				{
					oracleDataSource.setDescription((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("driverType")) != null || (stringRefAddr = (StringRefAddr)reference.get("driver")) != null)
				{
					oracleDataSource.setDriverType((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("serverName")) != null || (stringRefAddr = (StringRefAddr)reference.get("host")) != null)
				{
					oracleDataSource.setServerName((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("databaseName")) != null || (stringRefAddr = (StringRefAddr)reference.get("sid")) != null)
				{
					oracleDataSource.setDatabaseName((string)stringRefAddr.getContent());
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("networkProtocol")) != null || (stringRefAddr = (StringRefAddr)reference.get("protocol")) != null)
				{
					oracleDataSource.setNetworkProtocol((string)stringRefAddr.getContent());
				}
				// The port is the only common entry turned into a number. A value such as "1521"
				// becomes 1521, while "abc" throws before the tnsentryname step runs.
				if ((stringRefAddr = (StringRefAddr)reference.get("portNumber")) != null || (stringRefAddr = (StringRefAddr)reference.get("port")) != null)
				{
					string value = (string)stringRefAddr.getContent();
					oracleDataSource.setPortNumber(Integer.parseInt(value));
				}
				if ((stringRefAddr = (StringRefAddr)reference.get("tnsentryname")) != null || (stringRefAddr = (StringRefAddr)reference.get("tns")) != null)
				{
					oracleDataSource.setTNSEntryName((string)stringRefAddr.getContent());
				}
				// The pool config is applied only after the common attributes are set. It is
				// applied only when the pool-created entry is "true"; otherwise the collected
				// properties are dropped.
				if (String.instancehelper_equals(className, "oracle.jdbc.pool.OracleOCIConnectionPool"))
				{
					// The pool-created entry is read only here, after the common attributes, and
					// it decides whether the properties gathered earlier are used at all.
					string poolCreated = null;
					if ((stringRefAddr = (StringRefAddr)reference.get(OracleOCIConnectionPool.CONNPOOL_IS_POOLCREATED)) != null)
					{
						poolCreated = (string)stringRefAddr.getContent();
					}
					// String.valueOf("true") yields "true", so this is a plain comparison against
					// "true".
					if (String.instancehelper_equals(poolCreated, String.valueOf("true")))
					{
						((OracleOCIConnectionPool)oracleDataSource).setPoolConfig(properties);
					}
				}
			}
			// The result is returned as object. Callers must cast it to the type named in the
			// Reference, or to a base type such as OracleDataSource.
			return oracleDataSource;
		}

		// The naming service creates factories through this public constructor with no arguments,
		// so it must stay public and take no parameters.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleDataSourceFactory()
		{
		}
	}
}
