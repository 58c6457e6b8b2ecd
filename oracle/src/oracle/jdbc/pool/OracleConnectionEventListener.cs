/*
 * Routes events from pooled connections back to a data source: if the data source is an
 * OracleConnectionCache, a closed event hands the event's source back to the cache for reuse, and
 * an error event makes the cache close it. The data source comes from the constructor or
 * setDataSource. Both handlers and setDataSource synchronize on the same instance, so swapping the
 * data source never interleaves with event handling.
 */
namespace oracle.jdbc.pool
{
	[System.Serializable]
	[IKVM.Attributes.ImplementsAttribute(new string[]{"javax.sql.ConnectionEventListener", "java.io.Serializable"})]
	public class OracleConnectionEventListener : java.lang.Object, javax.sql.ConnectionEventListener, java.util.EventListener, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {159, 189, 232, 59, 231, 81, 231, 52})]
		public OracleConnectionEventListener()
		{
			// Without a data source, both handlers do nothing until setDataSource supplies one.
			this.m_ds = null;
		}
		
		internal const int _CLOSED_EVENT = 0x1;
		
		internal const int _ERROROCCURED_EVENT = 0x2;
		
		private javax.sql.DataSource m_ds;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {18, 232, 38, 231, 103, 231, 51})]
		public OracleConnectionEventListener(javax.sql.DataSource ds)
		{
			this.m_ds = ds;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[] {75, 245, 69, 107, 255, 0, 58, 226, 71, 225, 44})]
		public virtual void  connectionClosed(javax.sql.ConnectionEvent ce)
		{
			// An SQLException from the cache is caught and dropped, so whoever raised the event
			// never learns of the failure.
			try
			{
				// Any other DataSource type, or null, means the event is ignored. The event's
				// source must be a PooledConnection, or the cast throws.
				if (this.m_ds != null && this.m_ds is oracle.jdbc.pool.OracleConnectionCache)
				{
					((oracle.jdbc.pool.OracleConnectionCache) this.m_ds).reusePooledConnection((javax.sql.PooledConnection) ce.getSource());
				}
			}
			catch (java.sql.SQLException)
			{
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[] {106, 213, 107, 255, 0, 59, 226, 70, 225, 45})]
		public virtual void  connectionErrorOccurred(javax.sql.ConnectionEvent ce)
		{
			try
			{
				// This discards the connection instead of returning it for reuse, with the same
				// type checks and the same dropped SQLException.
				if (this.m_ds != null && this.m_ds is oracle.jdbc.pool.OracleConnectionCache)
				{
					((oracle.jdbc.pool.OracleConnectionCache) this.m_ds).closePooledConnection((javax.sql.PooledConnection) ce.getSource());
				}
			}
			catch (java.sql.SQLException)
			{
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setDataSource(javax.sql.DataSource ds)
		{
			// Later events use this data source. Passing null makes both handlers do nothing.
			this.m_ds = ds;
		}
		
		[IKVM.Attributes.HideFromJava]
		public static implicit operator java.io.Serializable(OracleConnectionEventListener a)
		{
			return java.io.Serializable.Cast(a);
		}
		
		[System.Security.SecurityCritical]
		[IKVM.Attributes.HideFromJava]
		protected virtual void  GetObjectData(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b)
		{
			ikvm.@internal.Serialization.writeObject(this, a);
		}
		
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1)
		{
			// Forwards to the protected virtual method so that subclasses can override
			// serialization.
			this.GetObjectData(p0, p1);
		}
		
		[IKVM.Attributes.HideFromJava]
		protected OracleConnectionEventListener(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b)
		{
			ikvm.@internal.Serialization.readObject(this, a);
		}
	}
}
