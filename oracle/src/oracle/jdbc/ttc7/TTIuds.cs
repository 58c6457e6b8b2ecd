/*
 * Reads one column description: the nested TTIoac is unmarshalled first, then a null flag byte and
 * a one-byte value stored in udscnl. print logs these fields through OracleLog.
 */
using oracle.jdbc.driver;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class TTIuds : TTIMsg
	{
		public TTIoac udsoac;
		protected internal bool udsnull;
		protected internal short udscnl;
		[LineNumberTable(new byte[]
		{
			159, 185, 104, 135, 236,
			58
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		public TTIuds(MAREngine mare) : base()
		{
			this.setMarshalingEngine(mare);
			// The column's TTIoac shares this object's engine, and it is read before the two bytes
			// that follow it.
			this.udsoac = new TTIoac(mare);
		}
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			18, 107, 108, 106, 241,
			50
		})]
		public virtual void unmarshal()
		{
			this.udsoac.unmarshal();
			int nullIndicator = this.meg.unmarshalUB1();
			// Any nonzero byte counts as true.
			this.udsnull = (nullIndicator > 0);
			this.udscnl = this.meg.unmarshalUB1();
		}
		/// <summary>
		/// This constructor attaches no engine and creates no udsoac; v8TTIuds calls it and
		/// supplies its own.
		/// </summary>
		[LineNumberTable(49)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TTIuds() : base()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			34, 110, 110, 127, 4,
			127, 4, 240, 57
		})]
		public virtual void print(int i1, int i2, int i3)
		{
			OracleLog.print(this, i1, i2, i3, "   ---- Enter: TTIuds.print --- ");
			this.udsoac.print(i1, i2, i3);
			OracleLog.print(this, i1, i2, i3, new java.lang.StringBuffer().append("   TTIuds.udsnull  = ").append(this.udsnull).toString());
			OracleLog.print(this, i1, i2, i3, new java.lang.StringBuffer().append("   TTIuds.udscnl   = ").append(this.udscnl).toString());
			OracleLog.print(this, i1, i2, i3, "   ---- Exit: TTIuds.print --- ");
		}
	}
}
