/*
 * Moves rows of non-PL/SQL column data to and from the wire one row at a time. marshalRow sends
 * every column of the current row, with stream columns pushed and all others marshaled. The first
 * column that reports an exceeded size is held back and sent after all the others. unmarshalRow
 * reads the columns in order and stops early when a column reports streaming. The inherited
 * counters unmarshaledCols and unmarshaledRows track where the reading stands, and next asks
 * column 0 whether more rows remain.
 */
using j = java;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;

namespace oracle.jdbc.ttc7
{
	public class NonPlsqlTTCDataSet:TTCDataSet
	{
		/// <summary>
		/// Same array as the base field but with the element type this class needs; the constructor
		/// turns null into an empty array in both places.
		/// </summary>
		private new NonPlsqlTTCColumn[] columns;
		private bool streaming;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal NonPlsqlTTCDataSet(NonPlsqlTTCColumn[] npttccarr, int i):base(npttccarr, i)
		{
			columns = (npttccarr == null)?(new NonPlsqlTTCColumn[0]):npttccarr;
			streaming = false;
		}

		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  marshalRow()
		{
			// Holds the index of the first column whose size was exceeded, or -1 while none has
			// been found. Later oversized columns are sent in place. With columns 0–3 where 1 and
			// 3 are oversized, the send order is 0, 2, 3, 1.
			int i = - 1;
			for (int j = 0; j < columns.Length; j++)
			{
                if (!columns[j].sizeExceeded())
                {
					if (columns[j].type.isStream())
						columns[j].pushStream();
					else
						columns[j].marshal();
                }
				else if (i != - 1)
				{
					if (columns[j].type.isStream())
						columns[j].pushStream();
					else
						columns[j].marshal();
				}
				else
					i = j;
			}
            if (i != - 1)
			{
				if (columns[i].type.isStream())
					columns[i].pushStream();
				else
					columns[i].marshal();
			}
			marshaledRows++;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override bool next()
		{
			// With no columns the data set never reports another row.
			return (columns.Length > 0 && columns[0].moreRows())?true:false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  print(int i1, int i2, int i3)
		{
			OracleLog.print(this, i1, i2, i3, "    ---- Enter: NonPlsqlTTCDataSet.print --- ");
			base.print(i1, i2, i3);
    		OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("   unmarshaledCols = ")
				.append(unmarshaledCols).ToString());
            OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("   streaming       = ")
				.append(streaming).ToString());
			OracleLog.print(this, i1, i2, i3, "    ---- Exit: NonPlsqlTTCDataSet.print --- \n");
			// end print
		}
		
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  processIndicator()
		{
			// Uses the current column counter as the column index and the unmarshaled row count as
			// the row argument.
			columns[unmarshaledCols].setItemOriginalSize(unmarshaledRows);
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override bool unmarshalRow()
		{
			// Starts at -1 so that after every column has been read the counter equals
			// columns.Length - 1, which isLastCol tests.
			unmarshaledCols = - 1;
			for (int i = 0; i < columns.Length; i++)
				columns[i].clearNull();
			for (int j = 0; j < columns.Length; j++)
			{
				bool b = columns[j].unmarshal();
				// A true result means the column is streaming; the method returns without counting
				// the column or the row, and the caller must resume the rest later.
				streaming = b;
				if (b)
					return true;
				incrementUnmarshaledcols();
			}
			
			// The row is counted only when every column was read. With no columns, -1 equals -1
			// and the row is still counted.
			if (isLastCol())
				incrementeUnmarshaledRows();
			return false;
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override bool unmarshalRow(int i1, int i2)
		{
            streaming = false;
			// Reads the inclusive range i1..i2. A column that reports streaming is passed to error
			// check 401.
			for (int i = i1; i <= i2; i++)
			{
                if (columns[i].unmarshal() == true)
                    DBError.check_error(401);
				incrementUnmarshaledcols();
			}
			if (isLastCol())
				incrementeUnmarshaledRows();
			return false;
		}
	}
}
