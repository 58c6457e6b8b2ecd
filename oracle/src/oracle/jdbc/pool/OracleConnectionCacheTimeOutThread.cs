/*
 * Runs as a background thread that prunes connections from an OracleConnectionCacheImpl by age.
 * Each pass of run reads the cache's time-to-live and inactivity timeouts in seconds, applies
 * whichever are positive, then sleeps for the wake-up interval. The time-to-live pass walks
 * m_activeCache keys, cancelling and closing logical handles whose start time is too old. The
 * inactivity pass walks m_cache and hands idle connections to closeSingleConnection. The loop ends
 * quietly on SQLException or interruption, or once the cache is gone or no timeout is set.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.lang;
using global::java.sql;
using global::java.util;
using global::javax.sql;
using oracle.jdbc.driver;
#pragma warning disable 1591

namespace oracle.jdbc.pool
{
	public class OracleConnectionCacheTimeOutThread : Thread
	{
		/// <summary>
		/// Cache whose connections and timeout settings this thread reads and acts on; set once by
		/// the constructor.
		/// </summary>
		private OracleConnectionCacheImpl m_occi;

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal OracleConnectionCacheTimeOutThread(OracleConnectionCacheImpl cache)
		{
			this.m_occi = cache;
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void runInactivityTimeOut(long l)
		{
			Enumeration elements = this.m_occi.m_cache.elements();
			while (elements.hasMoreElements())
			{
				PooledConnection pooledConnection = (PooledConnection)elements.nextElement();
				long lastAccessedTime = ((OraclePooledConnection)pooledConnection).getLastAccessedTime();
				long now = java.lang.System.currentTimeMillis();
				// The limit is in seconds and timestamps in milliseconds, so l = 300 closes a
				// connection idle for more than 300000 ms.
				if (now - lastAccessedTime > l * 1000L)
				{
					this.m_occi.closeSingleConnection(pooledConnection);
				}
			}
		}

		[ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void runTimeToLiveTimeOut(long l)
		{
			long startTime = 0L;
			if (this.m_occi.getActiveSize() > 0)
			{
				Enumeration keys = this.m_occi.m_activeCache.keys();
				while (keys.hasMoreElements())
				{
					PooledConnection pooledConnection = (PooledConnection)keys.nextElement();
					Connection connection = ((OraclePooledConnection)pooledConnection).getLogicalHandle();
					if (connection == null)
					{
						// A pooled connection with no logical handle is skipped, so only
						// connections handed out are timed against their start time.
						continue;
					}
					startTime = ((oracle.jdbc.driver.OracleConnection)connection).getStartTime();
					long now = java.lang.System.currentTimeMillis();
					if (now - startTime > l * 1000L)
					{
						// A failed cancel is ignored so that close below still runs for the
						// expired connection.
						try
						{
							((oracle.jdbc.driver.OracleConnection)connection).cancel();
						}
						catch (SQLException)
						{
						}
						connection.close();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			bool running = true;
			try
			{
				while (running)
				{
					long timeToLive = this.m_occi.getCacheTimeToLiveTimeout();
					if (timeToLive > 0L)
					{
						this.runTimeToLiveTimeOut(timeToLive);
					}
					long inactivity = this.m_occi.getCacheInactivityTimeout();
					if (inactivity > 0L)
					{
						this.runInactivityTimeOut(inactivity);
					}
					Thread.sleep(this.m_occi.getThreadWakeUpInterval() * 1000L);
					// Uses the timeout values read before the sleep, so a timeout changed during
					// the sleep takes effect only on the next pass.
					if (this.m_occi.m_cache == null || (timeToLive <= 0L && inactivity <= 0L))
					{
						running = false;
					}
				}
			}
			catch (SQLException)
			{
			}
			catch (InterruptedException)
			{
			}
		}
	}
}
