/*
 * Sends and reads row data for a statement. init stores the bind and define data sets, marshal
 * writes the message code and one bind row, and unmarshal() reads a row into the defines set if
 * there is one, otherwise into the binds set. The chosen set is kept in rxdDataSet, which the
 * two-argument unmarshal reuses.
 */
using oracle.jdbc.driver;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class TTIrxd : TTIMsg
	{
		internal TTCDataSet binds;
		internal TTCDataSet defines;
		internal TTCDataSet rxdDataSet;
		public virtual void init(TTCDataSet ttcds1, TTCDataSet ttcds2)
		{
			this.binds = ttcds1;
			this.defines = ttcds2;
			// Clearing rxdDataSet means the two-argument unmarshal needs a call to unmarshal()
			// after init to choose a data set first.
			this.rxdDataSet = null;
		}
		[LineNumberTable(new byte[]
		{
			53, 166, 237, 50
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		public virtual void marshal()
		{
			this.marshalTTCcode();
			this.binds.marshalRow();
		}
		[LineNumberTable(new byte[]
		{
			113, 238, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		public virtual bool unmarshal(int i1, int i2)
		{
			// Reads into whichever set the last unmarshal() chose and always returns false,
			// whatever the row read does.
			this.rxdDataSet.unmarshalRow(i1, i2);
			return false;
		}
		[LineNumberTable(new byte[]
		{
			10, 105, 233, 61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TTIrxd(MAREngine mare) : base(7)
		{
			this.setMarshalingEngine(mare);
		}
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			80, 98, 252, 73, 236,
			73
		})]
		public virtual bool unmarshal()
		{
			// Prefers defines when both are set; binds is used only when defines is null.
			this.rxdDataSet = ((this.defines != null) ? this.defines : this.binds);
			return this.rxdDataSet.unmarshalRow();
		}
	}
}
