/*
 * Presents the elements of a collection, given by an array descriptor and locator bytes, as a
 * two-column result set of position and element value. The constructor wraps the locator in an
 * ARRAY, binds it to a TABLE(CAST(...)) query and executes it. next() then moves the base cursor
 * past rows before the begin index and stops once the requested count is reached.
 */
using System;
using System.Runtime.CompilerServices;
namespace oracle.jdbc.driver
{
	public class ArrayLocatorResultSet : oracle.jdbc.driver.OracleResultSetImpl
	{
		public ArrayLocatorResultSet(oracle.jdbc.driver.OracleConnection oc, oracle.sql.ArrayDescriptor ad, byte[] barr, long l, int i, java.util.Map m) : base(oc, null)
		{
			if (ad == null || oc == null)
			{
				oracle.jdbc.dbaccess.DBError.check_error(1, "Invalid arguments");
			}
			close_statement_on_close = true;
			m_count = i;
			m_idx = 0;
			m_beginIdx = l;
			m_map = m;
			oracle.sql.ARRAY array = new oracle.sql.ARRAY(ad, oc, null);
			array.setLocator(barr);
			oracle.jdbc.driver.OraclePreparedStatement pstmt;
			// For the two tested base-type codes the query selects the whole row object; any other
			// element type reads COLUMN_VALUE.
			if (ad.getBaseType() == 2002 || ad.getBaseType() == 2008)
			{
				pstmt = (oracle.jdbc.driver.OraclePreparedStatement)oc.prepareStatement("SELECT ROWNUM, SYS_NC_ROWINFO$ FROM TABLE( CAST(? AS " + ad.getName() + ") )");
			}
			else
			{
				pstmt = (oracle.jdbc.driver.OraclePreparedStatement)oc.prepareStatement("SELECT ROWNUM, COLUMN_VALUE FROM TABLE( CAST(? AS " + ad.getName() + ") )");
			}
			pstmt.setArray(1, array);
			pstmt.executeQuery();
			statement = pstmt;
		}
		
		public ArrayLocatorResultSet(oracle.jdbc.driver.OracleConnection oc, oracle.sql.ArrayDescriptor ad, byte[] barr, java.util.Map m) : this(oc, ad, barr, 0, COUNT_UNLIMITED, m)
		{
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override int findColumn(string str)
		{
			// The names follow the query's column order: ROWNUM first, the element second.
			if (java.lang.String.instancehelper_equalsIgnoreCase(str, "index"))
			{
				return 1;
			}
			if (java.lang.String.instancehelper_equalsIgnoreCase(str, "value"))
			{
				return 2;
			}
			oracle.jdbc.dbaccess.DBError.check_error(6, "get_column_index");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override object getObject(int i)
		{
			return getObject(i, m_map);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override bool next()
		{
			if (m_idx < m_beginIdx)
			{
				// The first call advances the base cursor until m_idx equals m_beginIdx. With
				// begin 1 and count 3 it lands on row 1, rows 2 and 3 follow while m_idx is below
				// 3, and the fourth call returns false.
				while (m_idx < m_beginIdx)
				{
					m_idx++;
					if (!base.next())
					{
						return false;
					}
				}
				return true;
			}
			if (m_count == COUNT_UNLIMITED)
			{
				return base.next();
			}
			if (m_idx < m_beginIdx + m_count - 1)
			{
				m_idx++;
				return base.next();
			}
			return false;
		}
		
		internal java.util.Map m_map;
		
		internal long m_beginIdx;
		
		internal static int COUNT_UNLIMITED = - 1;
		
		internal int m_count;
		
		internal long m_idx;
	}
}
