/*
 * Extends the column description read by TTIuds. It reads the v8 form of the column's TTIoac, then
 * the null flag and udscnl, then three length-prefixed names: the column, schema and type names.
 * Each name comes with a count written into a one-element array, and the getters return these
 * names and counts. Every getter depends on unmarshal having run.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class v8TTIuds : TTIuds
	{
		/// <summary>
		/// This field hides the base field of the same name, which stays null. The base
		/// parameterless constructor creates none, and only this class's unmarshal uses the hidden
		/// one.
		/// </summary>
		public new v8TTIoac udsoac;
		private byte optimizeOAC;
		private byte[] udscolnm;
		private short udscolnl;
		private byte[] udssnm;
		private long udssnl;
		private int[] snnumchar;
		public byte[] udstnm;
		private long udstnl;
		private int[] tnnumchar;
		private int[] numBytes;
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			32, 104, 135, 236, 58
		})]
		public v8TTIuds(MAREngine mare) : base()
		{
			this.setMarshalingEngine(mare);
			this.udsoac = new v8TTIoac(mare);
		}
		public virtual byte[] getColumName()
		{
			return this.udscolnm;
		}
		[LineNumberTable(152)]
		public virtual short getColumNameByteLength()
		{
			// The count arrays are created only in unmarshal, so this and the other length getters
			// need a prior unmarshal call.
			return (short)this.numBytes[0];
		}
		[LineNumberTable(157)]
		public virtual short getSchemaCharLength()
		{
			return (short)this.snnumchar[0];
		}
		public virtual byte[] getSchemaName()
		{
			return this.udssnm;
		}
		[LineNumberTable(147)]
		public virtual short getTypeCharLength()
		{
			return (short)this.tnnumchar[0];
		}
		public virtual byte[] getTypeName()
		{
			return this.udstnm;
		}
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			54, 107, 108, 106, 145,
			108, 183, 108, 119, 174,
			108, 119, 238, 38
		})]
		public override void unmarshal()
		{
			// Repeats the base class's first three reads, but goes through the v8 udsoac field.
			this.udsoac.unmarshal();
			int nullIndicator = this.meg.unmarshalUB1();
			this.udsnull = (nullIndicator > 0);
			this.udscnl = this.meg.unmarshalUB1();
			// A fresh one-element array is made for each call so that unmarshalDALC can write that
			// name's count into slot 0.
			this.numBytes = new int[1];
			this.udscolnm = this.meg.unmarshalDALC(this.numBytes);
			this.snnumchar = new int[1];
			this.udssnm = this.meg.unmarshalDALC(this.snnumchar);
			// udssnl and udstnl hold the byte lengths of the returned arrays, separate from the
			// counts in snnumchar and tnnumchar.
			this.udssnl = this.udssnm.Length;
			this.tnnumchar = new int[1];
			this.udstnm = this.meg.unmarshalDALC(this.tnnumchar);
			this.udstnl = this.udstnm.Length;
		}
		/// <summary>
		/// Overrides the base print with an empty body, so nothing is logged for this class.
		/// </summary>
		public override void print(int i1, int i2, int i3)
		{
		}
	}
}
