/*
 * Asks the server for its version: marshal sends three output flags and a 256-byte buffer size,
 * and receive reads reply packets until an end code or an error. A code 8 packet supplies the
 * version text and a packed UB4 number. getVersion returns the constructor's initial bytes until
 * such a packet arrives. getVersionNumber turns the packed number into a decimal short.
 */
using oracle.jdbc.dbaccess;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class Oversion : TTIfun
	{
		private byte[] rdbmsVersion;
		private bool rdbmsVersionO2U;
		private int bufLen;
		private bool retVerLenO2U;
		private int retVerLen;
		private bool retVerNumO2U;
		private long retVerNum;
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			7, 236, 42, 126, 34,
			99, 34, 99, 34, 99,
			34, 131, 2, 132, 2,
			132, 2, 132, 2, 164,
			226, 61, 164, 226, 61,
			164, 226, 61, 196, 226,
			60, 196, 226, 60, 196,
			226, 60, 230, 70, 135,
			107, 103, 103, 103, 232,
			75, 103, 177, 103, 103,
			231, 54
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Oversion(MAREngine mare) : base(3, 0, 59)
		{
			// This is what getVersion returns before receive has read a code 8 packet; the reply
			// replaces it.
			this.rdbmsVersion = new byte[]
			{
				78,
				111,
				116,
				32,
				100,
				101,
				116,
				101,
				114,
				109,
				105,
				110,
				101,
				100,
				32,
				121,
				101,
				116
			};
			this.rdbmsVersionO2U = false;
			// This length is sent with marshalSWORD and is not used when reading the reply, which
			// takes its length from the packet itself.
			this.bufLen = 256;
			this.retVerLenO2U = false;
			this.retVerLen = 0;
			this.retVerNumO2U = false;
			this.retVerNum = 0L;
			this.setMarshalingEngine(mare);
			this.oer = new TTIoer(this.meg);
			// The three output flags are set true after their defaults, so marshal always sends
			// them as true.
			this.rdbmsVersionO2U = true;
			this.retVerLenO2U = true;
			this.retVerNumO2U = true;
		}
		public virtual byte[] getVersion()
		{
			return this.rdbmsVersion;
		}
		public virtual short getVersionNumber()
		{
			int version = 0;
			// Combines packed nibbles as decimal digits: the top byte ×1000, bits 20–23 ×100, bits
			// 12–15 ×10 and bits 0–3 ×1. For example, 0x09200004 gives 9000 + 200 + 0 + 4 = 9204.
			// Bits 16–19 and 4–11 are ignored.
			version = (int)(version + (this.retVerNum >> 24 & 255L) * 1000L);
			version = (int)(version + (this.retVerNum >> 20 & 15L) * 100L);
			version = (int)(version + (this.retVerNum >> 12 & 15L) * 10L);
			version = (int)(version + (this.retVerNum & 15L));
			// The cast to short wraps any sum above 32767, for example when the top byte is 33 or
			// more.
			return (short)version;
		}
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 145, 166, 113, 113,
			113, 243, 48
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void marshal()
		{
			this.marshalFunHeader();
			this.meg.marshalO2U(this.rdbmsVersionO2U);
			this.meg.marshalSWORD(this.bufLen);
			this.meg.marshalO2U(this.retVerLenO2U);
			this.meg.marshalO2U(this.retVerNumO2U);
		}
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			44, 226, 73, 237, 74,
			223, 6, 173, 113, 151,
			146, 177, 226, 79, 229,
			73, 107, 203, 139, 226,
			83, 234, 159, 178, 229,
			49
		})]
		public virtual void receive()
		{
			int gotVersion = 0;
			while (true)
			{
				// Code 9 ends the read normally. Code 8 carries the version, and a second one is
				// reported as 401. Code 4 is an error block that also ends the read. Any other
				// code is reported as 401.
				int code = (sbyte)this.meg.unmarshalSB1();
				switch (code)
				{
				case 9:
					return;
				case 8:
					if (gotVersion != 0)
					{
						DBError.check_error(401);
					}
					// The version text length comes from the packet, and the packed number follows
					// the text.
					this.retVerLen = this.meg.unmarshalUB2();
					this.rdbmsVersion = this.meg.unmarshalCHR(this.retVerLen);
					if (this.rdbmsVersion == null)
					{
						DBError.check_error(438);
					}
					this.retVerNum = this.meg.unmarshalUB4();
					gotVersion = 1;
					continue;
				case 4:
					this.oer.init();
					this.oer.unmarshal();
					this.oer.processError();
					return;
				}
				DBError.check_error(401);
			}
		}
		/// <summary>
		/// Returns the packed number unchanged, or zero if no version packet has been read.
		/// </summary>
		public virtual long getVersionNumberasIs()
		{
			return this.retVerNum;
		}
	}
}
