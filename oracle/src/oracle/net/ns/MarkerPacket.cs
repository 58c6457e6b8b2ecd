/*
 * Handles marker packets of packet type 12 that signal a break or a reset. When received, byte 8
 * gives the kind. Type 0 is a break. Type 1 reads byte 10, where 2 means reset and any other value
 * means break. Any other type throws NetException 205. The outgoing constructors build a 10-byte
 * type-0 marker, or an 11-byte type-1 marker carrying i at byte 10.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	[Implements(new string[]
	{
		"oracle.net.ns.SQLnetDef"
	})]
	[SourceFile("MarkerPacket.java")]
	public class MarkerPacket : Packet, SQLnetDef
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"oracle.net.ns.NetException"
		})]
		public MarkerPacket(Packet p) : base(p)
		{
			this.type = (sbyte)this.buffer[8];
			this.oldDataType = (sbyte)this.buffer[9];
			switch (this.type)
			{
			case 0:
				this.data = 0;
				this.isBreak = true;
				return;
			case 1:
				this.data = (sbyte)this.buffer[10];
				if (this.data == 2)
				{
					this.isReset = true;
					return;
				}
				this.isBreak = true;
				return;
			default:
			{
				int errNumber = 205;
				throw new NetException(errNumber);
			}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarkerPacket(SessionAtts sa) : base(sa)
		{
			this.createBuffer(10, 12, 0);
			this.buffer[4] = 12;
			this.buffer[8] = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarkerPacket(SessionAtts sa, int i) : base(sa)
		{
			this.createBuffer(11, 12, 0);
			this.buffer[4] = 12;
			this.buffer[8] = 1;
			this.buffer[10] = (byte)i;
		}

		// Reset markers leave this false.
		public virtual bool isBreakPkt()
		{
			return this.isBreak;
		}

		protected internal int type;

		protected internal int oldDataType;

		protected internal int data;

		private bool isReset;

		private bool isBreak;
	}
}
