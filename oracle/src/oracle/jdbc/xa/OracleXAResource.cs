/*
 * Abstract XA resource over a JDBC connection that leaves start, end, commit, prepare, rollback
 * and forget to subclasses and builds the rest on them. join, resume and suspend become start or
 * end calls with TMJOIN, TMRESUME or TMSUSPEND. The connection, cast to OracleConnection, carries
 * a transaction mode in m_txn_mode: 0 is set by enterNoTxnMode and 2 by enterGlobalTxnMode.
 * saveTxnMode must run before restoreTxnMode, and one stacked Xid lets suspendStacked hand back
 * the branch to pass to resumeStacked. recover reads pending branches from
 * SYS.DBA_PENDING_TRANSACTIONS and returns them as OracleXid objects.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.sql;
using javax.transaction.xa;

namespace oracle.jdbc.xa
{

	[Implements(new string[] { "javax.transaction.xa.XAResource" })]
	public abstract class OracleXAResource : java.lang.Object, XAResource
	{
		public const int XA_OK = 0;

		// Matches the value both constructors put in m_timeout.
		public const short DEFAULT_XA_TIMEOUT = 60;

		public const int TMNOFLAGS = 0;

		public const int TMNOMIGRATE = 2;

		public const int TMENDRSCAN = 8388608;

		public const int TMFAIL = 536870912;

		public const int TMJOIN = 2097152;

		public const int TMONEPHASE = 1073741824;

		public const int TMRESUME = 134217728;

		public const int TMSTARTRSCAN = 16777216;

		public const int TMSUCCESS = 67108864;

		public const int TMSUSPEND = 33554432;

		public const int ORATMREADONLY = 256;

		public const int ORATMREADWRITE = 512;

		public const int ORATMSERIALIZABLE = 1024;

		// Covers bits 0xFF00, so ORATMREADONLY (0x100), ORATMREADWRITE (0x200) and
		// ORATMSERIALIZABLE (0x400) all fall inside it.
		public const int ORAISOLATIONMASK = 65280;

		// Every mode helper casts this to oracle.jdbc.driver.OracleConnection, so it must hold
		// that type before any of them runs.
		protected internal Connection m_conn;

		protected internal int m_timeout;

		protected internal string m_dblink;

		private Connection l_conn;

		// Written only by saveTxnMode and read by restoreTxnMode.
		protected internal int m_connSavedTxnMode;

		// Its count sizes the array that recover fills from the m_rcvr_sql_rows query.
		private string m_rcvr_sql_cnt;

		private string m_rcvr_sql_rows;

		// Set by push, cleared by pop, and compared by reference in both suspendStacked overloads.
		protected internal Xid m_stackedXid;

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract void end(Xid x, int i);

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract void start(Xid x, int i);

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract void commit(Xid x, bool b);

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract void forget(Xid x);

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract int prepare(Xid x);

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public abstract void rollback(Xid x);

		public virtual void setLogicalConnection(Connection c)
		{
			l_conn = c;
		}

		[LineNumberTable(new byte[] { 163, 186, 115, 236, 51 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void allowGlobalTxnModeOnly(int i)
		{
			// Any mode other than 2 fails, including 0 and 1.
			if (((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode != 2)
			{
				throw new XAException(i);
			}
		}

		[LineNumberTable(new byte[] { 163, 162, 115, 236, 51 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void disallowLocalTxnMode(int i)
		{
			// Unlike allowGlobalTxnModeOnly, this lets modes 0 and 2 through and rejects only mode
			// 1.
			if (((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode == 1)
			{
				throw new XAException(i);
			}
		}

		[LineNumberTable(new byte[] { 163, 226, 17 })]
		protected internal virtual void enterGlobalTxnMode()
		{
			((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode = 2;
		}

		[LineNumberTable(new byte[] { 163, 218, 17 })]
		protected internal virtual void enterNoTxnMode()
		{
			((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode = 0;
		}

		public virtual Connection getConnection()
		{
			return m_conn;
		}

		[LineNumberTable(new byte[] { 164, 2, 136, 246, 55 })]
		protected internal virtual void restoreTxnMode()
		{
			// The saved mode is written back only when it was 0; after saving mode 2, for example,
			// the connection keeps whatever mode it has now.
			if (m_connSavedTxnMode == 0)
			{
				((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode = m_connSavedTxnMode;
			}
		}

		[LineNumberTable(new byte[] { 163, 245, 22 })]
		protected internal virtual void saveTxnMode()
		{
			m_connSavedTxnMode = ((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode;
		}

		[LineNumberTable(new byte[]
		{
			5, 232, 49, 103, 104, 167, 167, 167, 107, 235, 
			160, 92, 231, 159, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleXAResource()
		{
			m_conn = null;
			m_timeout = 60;
			m_dblink = null;
			l_conn = null;
			m_connSavedTxnMode = 0;
			m_rcvr_sql_cnt = "SELECT count (*) FROM SYS.DBA_PENDING_TRANSACTIONS";
			m_rcvr_sql_rows = "SELECT formatid, globalid, branchid FROM SYS.DBA_PENDING_TRANSACTIONS";
			m_stackedXid = null;
		}

		[LineNumberTable(new byte[]
		{
			23, 232, 31, 103, 104, 167, 167, 167, 107, 235, 
			160, 92, 231, 5, 103, 104, 237, 50
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleXAResource(Connection c)
		{
			m_conn = null;
			m_timeout = 60;
			m_dblink = null;
			l_conn = null;
			m_connSavedTxnMode = 0;
			m_rcvr_sql_cnt = "SELECT count (*) FROM SYS.DBA_PENDING_TRANSACTIONS";
			m_rcvr_sql_rows = "SELECT formatid, globalid, branchid FROM SYS.DBA_PENDING_TRANSACTIONS";
			m_stackedXid = null;
			// The field is assigned before the null check, and a null connection fails
			// construction with error code -7.
			m_conn = c;
			if (m_conn == null)
			{
				throw new XAException(-7);
			}
		}

		[LineNumberTable(new byte[] { 163, 209, 114, 236, 51 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void allowNoTxnModeOnly(int i)
		{
			if (((oracle.jdbc.driver.OracleConnection)m_conn).m_txn_mode != 0)
			{
				throw new XAException(i);
			}
		}

		[LineNumberTable(new byte[] { 164, 18, 105, 236, 53 })]
		[Throws(new string[] { "oracle.jdbc.xa.OracleXAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void checkError(int i)
		{
			// Only the low 16 bits decide: 0x10000 passes, while 0x10001 throws an
			// OracleXAException carrying the full value.
			if ((i & 0xFFFF) != 0)
			{
				throw new OracleXAException(i);
			}
		}

		public virtual string getDBLink()
		{
			return m_dblink;
		}

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public virtual int getTransactionTimeout()
		{
			return m_timeout;
		}

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[LineNumberTable(new byte[]
		{
			162, 222, 162, 104, 44, 226, 77, 162, 113, 113, 
			163, 110, 115, 115, 13, 4, 225, 79, 226, 76
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isSameRM(XAResource xar)
		{
			Connection connection;
			if (xar is OracleXAResource)
			{
				connection = ((OracleXAResource)xar).getConnection();
			}
			else
			{
				// Resources of any other class never count as the same resource manager.
				return false;
			}
			string url = ((oracle.jdbc.driver.OracleConnection)m_conn).getURL();
			string protocolType = ((oracle.jdbc.driver.OracleConnection)m_conn).getProtocolType();
			if (connection != null)
			{
				// This is true when the other connection equals m_conn, or its URL equals this
				// one's URL, or both protocol types are equal and this one is "kprb". Two
				// different connections with different URLs and protocol types "kprb" and "thin"
				// give false.
				return !java.lang.Object.instancehelper_equals(connection, m_conn) && !java.lang.String.instancehelper_equals(((oracle.jdbc.driver.OracleConnection)connection).getURL(), url) && (!java.lang.String.instancehelper_equals(((oracle.jdbc.driver.OracleConnection)connection).getProtocolType(), protocolType) || !java.lang.String.instancehelper_equals(protocolType, "kprb")) ? false : true;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 162, 59, 238, 52 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void join(Xid x)
		{
			start(x, 2097152);
		}

		[LineNumberTable(new byte[] { 162, 106, 103, 238, 50 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void join(Xid x, int i)
		{
			// The timeout stays on this resource, so later start calls see it as well.
			m_timeout = i;
			start(x, 2097152);
		}

		[LineNumberTable(new byte[] { 160, 74, 231, 69, 232, 48 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void pop()
		{
			m_stackedXid = null;
			// Clearing the stack also drops the connection to mode 0, whatever mode it was in.
			enterNoTxnMode();
		}

		[LineNumberTable(new byte[] { 114, 199, 232, 49 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void push(Xid x)
		{
			m_stackedXid = x;
			enterGlobalTxnMode();
		}

		[LineNumberTable(new byte[]
		{
			161, 158, 98, 226, 75, 113, 238, 75, 173, 230, 
			73, 108, 109, 103, 104, 230, 76, 103, 227, 75, 
			168, 98, 98, 98, 163, 109, 98, 105, 105, 105, 
			111, 230, 59, 232, 73, 244, 8, 226, 122, 225, 
			77, 237, 76
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Xid[] recover(int i)
		{
			// The flags must be 0 or include TMSTARTRSCAN or TMENDRSCAN. TMSUCCESS (67108864)
			// alone has neither bit and fails with error code -5.
			if (i != 0 && (i & 0x1000000) != 16777216 && (i & 0x800000) != 8388608)
			{
				throw new XAException(-5);
			}
			Xid[] xids;
			Statement statement = null;
			try
			{
				saveTxnMode();
				statement = m_conn.createStatement();
				ResultSet resultSet = statement.executeQuery(m_rcvr_sql_cnt);
				resultSet.next();
				int count = resultSet.getInt(1);
				resultSet.close();
				// The array is sized from the count query before the rows are read, so the two
				// queries are expected to see the same pending rows.
				xids = new Xid[count];
				if (count == 0)
				{
					// With no pending branches an empty array comes back at once. On this path
					// restoreTxnMode does not run.
					return xids;
				}
				int index = 0;
				resultSet = statement.executeQuery(m_rcvr_sql_rows);
				while (resultSet.next())
				{
					int formatId = resultSet.getInt(1);
					// Columns 2 and 3 hold the global id and branch qualifier. If either is longer
					// than 64 bytes, the OracleXid constructor throws.
					xids[index] = new OracleXid(formatId, resultSet.getBytes(2), resultSet.getBytes(3));
					index++;
				}
				resultSet.close();
				restoreTxnMode();
			}
			catch (SQLException)
			{
				// Any SQL failure while querying becomes an XAException with code -3. The finally
				// block still closes the statement.
				throw new XAException(-3);
			}
			finally
			{
				if (statement != null)
				{
					try
					{
						// A failure on close is swallowed so it cannot hide the result or the
						// earlier exception.
						statement.close();
					}
					catch (SQLException)
					{
					}
				}
			}
			return xids;
		}

		[LineNumberTable(new byte[] { 162, 36, 238, 52 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void resume(Xid x)
		{
			start(x, 134217728);
		}

		[LineNumberTable(new byte[] { 162, 131, 103, 238, 50 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void resume(Xid x, int i)
		{
			m_timeout = i;
			start(x, 134217728);
		}

		[LineNumberTable(new byte[]
		{
			161, 5, 134, 227, 75, 238, 36
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void resumeStacked(Xid x)
		{
			// The mode saved by suspendStacked is put back first, then x is resumed. A null x only
			// restores the mode.
			restoreTxnMode();
			if (x != null)
			{
				start(x, 134217728);
			}
		}

		[LineNumberTable(new byte[] { 57, 103, 104, 237, 50 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual void setConnection(Connection c)
		{
			// The new value is stored before the null check, so a null is left in m_conn even
			// though error code -7 is thrown.
			m_conn = c;
			if (m_conn == null)
			{
				throw new XAException(-7);
			}
		}

		public virtual void setDBLink(string str)
		{
			m_dblink = str;
		}

		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[LineNumberTable(new byte[] { 163, 47, 100, 109, 231, 75 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool setTransactionTimeout(int i)
		{
			// Zero is accepted and stored. Only negative values fail, with error code -5.
			if (i < 0)
			{
				throw new XAException(-5);
			}
			m_timeout = i;
			return true;
		}

		[LineNumberTable(new byte[] { 162, 81, 238, 52 })]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void suspend(Xid x)
		{
			end(x, 33554432);
		}

		[LineNumberTable(new byte[]
		{
			160, 110, 162, 168, 134, 209, 231, 75, 236, 77
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Xid suspendStacked(Xid x)
		{
			Xid result = null;
			// This requires a mode other than 1 and records the current mode for a later
			// resumeStacked.
			disallowLocalTxnMode(-3);
			saveTxnMode();
			// The comparison is by reference, so a different Xid object with the same ids still
			// counts as another branch and gets suspended.
			if (m_stackedXid != null && m_stackedXid != x)
			{
				result = m_stackedXid;
				end(result, 33554432);
			}
			// The result is the suspended stacked branch, or null if none was suspended; the
			// caller passes it to resumeStacked.
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160, 179, 162, 232, 69, 134, 112, 233, 70, 231, 
			75, 236, 75, 236, 77
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Xid suspendStacked(Xid x, int i)
		{
			Xid result = null;
			// Unlike the single-argument overload, this one needs global mode 2.
			allowGlobalTxnModeOnly(-3);
			saveTxnMode();
			// Only a TMSUCCESS flag swaps branches here: the stacked branch is suspended and x is
			// resumed with TMRESUME. Any other flag returns null without ending anything.
			if (i == 67108864 && m_stackedXid != null && x != m_stackedXid)
			{
				result = m_stackedXid;
				end(result, 33554432);
				start(x, 134217728);
			}
			return result;
		}
	}
}
