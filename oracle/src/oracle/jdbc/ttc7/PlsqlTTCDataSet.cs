/*
 * Carries a single row of PL/SQL bind data that moves in both directions. An I/O vector holds one
 * byte per column position. Bit 32 marks a position whose value is sent, and bit 16 marks one
 * whose value is read back. marshalRow and unmarshalRow walk that vector and touch only the
 * flagged columns, then set their row counter to 1. setIOVector supplies the vector, and next
 * reports true for as long as a vector is present.
 */
using j = java;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;

namespace oracle.jdbc.ttc7
{
	public partial class PlsqlTTCDataSet:TTCDataSet
	{
		private new PlsqlTTCColumn[] columns;
		private byte[] userIOVector;
		private byte[] realIOVector;

		protected internal virtual void  setIOVector(byte[] barr)
		{
			// Stores the caller's array itself, so changes the caller makes later are seen by
			// marshalRow and unmarshalRow.
			realIOVector = barr;
		}

		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  marshalRow()
		{
			// A missing vector is reported through error check 423.
			if (realIOVector == null)
			{
				DBError.check_error(423);
			}
			// The vector is indexed in step with columns. For the vector {48, 16, 32}, columns 0
			// and 2 are sent here and columns 0 and 1 are read back.
			for (int i = 0; i < realIOVector.Length; i++)
				if ((((sbyte) realIOVector[i]) & 32) != 0)
					columns[i].marshal();
			// Set rather than incremented, because a PL/SQL call moves exactly one row.
			marshaledRows = 1;
		}
		protected internal override bool next()
		{
			return (realIOVector == null)?false:true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  print(int i1, int i2, int i3)
		{
			OracleLog.print(this, i1, i2, i3, " \n   ---- Enter: PlsqlTTCDataSet.print --- ");
			base.print(i1, i2, i3);
			OracleLog.print(this, i1, i2, i3, "\n      +++ userIOVector info +++++++ ");
			if (userIOVector == null)
				OracleLog.print(this, i1, i2, i3, " User IOVector is NULL ");
			else
			{
                OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("      userIOVector.length = ").append(userIOVector.Length).ToString());
				for (int i = 0; i < userIOVector.Length; i++)
    				OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("      userIOVector[")
    					.append(i).append("] = ").append((sbyte) userIOVector[i])
    					.ToString());
			}
			OracleLog.print(this, i1, i2, i3, "      +++ End of userIOVector Info +++++++");
			OracleLog.print(this, i1, i2, i3, "\n      +++ realIOVector info +++++++");
			if (realIOVector == null)
				OracleLog.print(this, i1, i2, i3, " Real IOVector is NULL ");
			else
			{
                OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("      realIOVector.length = ").append(realIOVector.Length).ToString());
				for (int i = 0; i < realIOVector.Length; i++)
    				OracleLog.print(this, i1, i2, i3, new j.lang.StringBuffer().append("       realIOVector[").append(i)
						.append("] = ").append((sbyte) realIOVector[i]).ToString());
			}
			OracleLog.print(this, i1, i2, i3, "      +++ End of realIOVector Info +++++++ ");
			OracleLog.print(this, i1, i2, i3, "    ---- Exit: PlsqlTTCDataSet.print --- \n");
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override bool unmarshalRow()
		{
			// A missing vector is reported through error check 423, as in marshalRow.
			if (realIOVector == null)
			{
				DBError.check_error(423);
			}
			for (int i = 0; i < realIOVector.Length; i++)
				if ((((sbyte) realIOVector[i]) & 16) != 0)
					columns[i].unmarshal();
			unmarshaledRows = 1;
			return false;
		}
	}
}
