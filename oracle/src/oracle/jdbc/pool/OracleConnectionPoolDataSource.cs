/*
 * Serves pooled connections on top of OracleDataSource: each physical connection comes from the
 * base getConnection and is wrapped in an OraclePooledConnection. The getPooledConnection
 * overloads are synchronized, and the no-argument form falls back to the stored m_user and
 * m_password. The getPhysicalConnection overloads give callers a raw connection, with or without
 * explicit credentials, and one of them also replaces the stored URL. The Java interface members
 * getParentLogger, unwrap and isWrapperFor are declared here only to throw AbstractMethodError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.io;
using global::java.lang;
using global::java.sql;
using global::java.util.logging;
using global::javax.sql;
using oracle.jdbc.driver;
#pragma warning disable 1591

namespace oracle.jdbc.pool
{
	[Implements(new string[]
	{
		"javax.sql.ConnectionPoolDataSource"
	})]
	[Serializable]
	public class OracleConnectionPoolDataSource : OracleDataSource, ConnectionPoolDataSource, CommonDataSource, Wrapper
	{
		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleConnectionPoolDataSource()
		{
			this.m_dataSourceName = "OracleConnectionPoolDataSource";
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Connection getPhysicalConnection(string str1, string str2, string str3)
		{
			// Stores the URL on the data source before connecting, so the change persists for
			// every later connection it opens.
			this.m_url = str1;
			return base.getConnection(str2, str3);
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual PooledConnection getPooledConnection(string str1, string str2)
		{
			// Passes the current m_url back in, which leaves the URL unchanged while reusing the
			// URL-taking overload.
			Connection physicalConnection = this.getPhysicalConnection(this.m_url, str1, str2);
			return new OraclePooledConnection(physicalConnection);
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Connection getPhysicalConnection()
		{
			return base.getConnection(this.m_user, this.m_password);
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Connection getPhysicalConnection(string str1, string str2)
		{
			return base.getConnection(str1, str2);
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual PooledConnection getPooledConnection()
		{
			// Calls the two-argument overload, which is also synchronized; the monitor is
			// reentrant, so taking it again on the same thread does not block.
			return this.getPooledConnection(this.m_user, this.m_password);
		}

		[HideFromJava]
		Logger CommonDataSource.getParentLogger()
		{
			// Each of these explicit interface members throws AbstractMethodError instead of
			// returning a result.
			throw new AbstractMethodError("oracle.jdbc.pool.OracleConnectionPoolDataSource.getParentLogger()Ljava.util.logging.Logger;");
		}

		[HideFromJava]
		object Wrapper.unwrap(Class type)
		{
			throw new AbstractMethodError("oracle.jdbc.pool.OracleConnectionPoolDataSource.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}

		[HideFromJava]
		bool Wrapper.isWrapperFor(Class type)
		{
			throw new AbstractMethodError("oracle.jdbc.pool.OracleConnectionPoolDataSource.isWrapperFor(Ljava.lang.Class;)Z");
		}

		// Serialization constructor; all state is restored by the base class.
		[HideFromJava]
		protected OracleConnectionPoolDataSource(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
