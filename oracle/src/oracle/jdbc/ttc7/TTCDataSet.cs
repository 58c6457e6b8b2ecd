/*
 * Abstract base for the TTC row sets. It holds the column array, the depth, and counters for rows
 * sent, rows read and columns read. Subclasses provide next, marshalRow and unmarshalRow, and
 * drive unmarshaledCols with the increment helpers so that isLastCol can tell when a row is
 * complete. print writes the columns and counters to the log.
 */
using System;
using j = java;
using oracle.jdbc.driver;

namespace oracle.jdbc.ttc7
{

	public abstract class TTCDataSet : j.lang.Object
	{
		/// <summary>
		/// Never null after construction; a null argument becomes an empty array.
		/// </summary>
		protected internal TTCColumn[] columns;
		protected internal int depth;
		protected internal int marshaledRows;
		protected internal int unmarshaledRows;
		/// <summary>
		/// Subclasses start this at -1 and add one per finished column. With 3 columns it reaches 2
		/// after the last one, and isLastCol then returns true.
		/// </summary>
		protected internal int unmarshaledCols;
		// throws SQLException, IOException;
		protected internal abstract bool next();
		// throws SQLException, IOException;
		protected internal abstract void marshalRow();
		// throws SQLException, IOException;
		protected internal abstract bool unmarshalRow();

		public virtual void  incrementUnmarshaledcols()
		{
			unmarshaledCols++;
		}
		public virtual void  incrementeUnmarshaledRows()
		{
			unmarshaledRows++;
		}
		public virtual bool isLastCol()
		{
			return unmarshaledCols == columns.Length - 1;
		}
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void  marshalTypes()
		{
			// Sends each column's type description in array order.
			for (int i = 0; i < columns.Length; i++)
				columns[i].marshalType();
		}
		// throws IOException, SQLException;
		protected internal virtual void  processIndicator()
		{
		}
		// throws SQLException, IOException;
		protected internal virtual bool unmarshalRow(int i1, int i2)
		{
			// By default this reads nothing and never reports streaming.
			return false;
		}
		protected internal virtual int numberOfColumns()
		{
			return columns.Length;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal TTCDataSet(TTCColumn[] ttccarr, int i)
		{
			columns = (ttccarr == null)?(new TTCColumn[0]):ttccarr;
			// Stored as given; on the non-PL/SQL path it is the number of items held by each
			// column.
			depth = i;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void  print(int i1, int i2, int i3)
		{
			OracleLog.print(this, i1, i2, i3, "   ---- Enter: TTCDataSet.print --- ");
			OracleLog.print(this, i1, i2, i3, "     +++ Beginning of Columns Info +++++++ ");
			OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("         columns.length = ").append(columns.Length)
                .ToString());
			for (int i = 0; i < columns.Length; i++)
			{
                OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("Column # ").append(i).ToString());
				columns[i].print(i1, i2, i3);
			}
			OracleLog.print(this, i1, i2, i3, "     +++ End of Columns Info +++++++ ");
            OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("     TTCDataSet.depth          =").append(depth).ToString());
            OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("     TTCDataSet.marshaledRows  =")
                .append(marshaledRows).ToString());
            OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("     TTCDataSet.unmarshaledRows=")
                .append(unmarshaledRows).ToString());
			OracleLog.print(this, i1, i2, i3, "   ---- Exit: TTCDataSet.print --- ");
		}
	}
}
