/*
 * Holds the state one network session shares with its packets: the negotiated SDU and TDU sizes,
 * the raw transport streams, the session-level streams layered over them, and the connection
 * flags. Packet.receive reads headers and bodies from ntInputStream and checks their length
 * against getSDU, while Packet.extractData reads follow-on data from nsInputStream.
 * turnEncryptionOn later swaps the session-level streams, so readers should fetch them through
 * this object rather than keep their own copies.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class SessionAtts : java.lang.Object, SQLnetDef
	{
		// Packet.receive rejects any packet longer than this value, so it bounds incoming lengths
		// together with the fixed 4086 limit.
		public virtual int getSDU()
		{
			return this.sdu;
		}

		// Zero or negative picks 2048; values are capped at 4086, the largest length
		// Packet.receive accepts.
		public virtual void setSDU(int i)
		{
			if (i <= 0) 
			{
				this.sdu = 2048;
			}
			else 
			{
				if (i > 4086) 
				{
					this.sdu = 4086;
				}
				else 
				{
					this.sdu = i;
				}
			}
		}

		// Zero, negative or too large all give 32767.
		public virtual void setTDU(int i)
		{
			if (i <= 0) 
			{
				this.tdu = 32767;
			}
			else 
			{
				if (i > 32767) 
				{
					this.tdu = 32767;
				}
				else 
				{
					this.tdu = i;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getANOFlags()
		{
			// Returns 1 when no Ano object is attached.
			int anoFlags = 1;
			if (this.ano != null) 
			{
				// Any flag value comes from the attached Ano object as is; it is not combined with
				// the default of 1.
				anoFlags = this.ano.getNAFlags();
			}
			return anoFlags;
		}

		public virtual int getTDU()
		{
			return this.tdu;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SessionAtts(int i1, int i2) : base()
		{
			// Both sizes are stored as given, without the limits setSDU and setTDU apply, so a
			// size above 4086 stands until setSDU is called.
			this.sdu = i1;
			this.tdu = i2;
		}

		public virtual java.io.InputStream getInputStream()
		{
			// After turnEncryptionOn this returns the replacement stream, not the one set up at
			// connect time.
			return this.nsInputStream;
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			return this.nsOutputStream;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void print()
		{
			// Writes every field to standard output; StringBuffer.append prints null objects as
			// "null" and other objects through their toString.
			java.lang.System.@out.println("Session Attributes: ");
			java.lang.System.@out.println(new java.lang.StringBuffer("sdu            : ").append(this.sdu).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("tdu            : ").append(this.tdu).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("nt             : ").append(this.nt).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("ntInputStream  : ").append(this.ntInputStream).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("ntOutputStream : ").append(this.ntOutputStream).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("nsInputStream  : ").append(this.nsInputStream).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("nsOutputStream : ").append(this.nsOutputStream).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("profile        : ").append(this.profile).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("cOption        : ").append(this.cOption).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("onBreakReset   : ").append(this.onBreakReset).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("dataEOF        : ").append(this.dataEOF).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("connected      : ").append(this.connected).toString());
		}

		[Throws(new string[] { "oracle.net.ns.NetException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void turnEncryptionOn(NetInputStream nis, NetOutputStream nos)
		{
			// Both streams are swapped together or neither is, so input and output never use
			// different layers; either null throws error 300.
			if (nis != null && nos != null) 
			{
				this.nsInputStream = nis;
				this.nsOutputStream = nos;
			}
			else 
			{
				throw new NetException(300);
			}
		}

		// Fields
		private int sdu;

		private int tdu;

		protected internal oracle.net.nt.NTAdapter nt;

		// Packet.receive reads raw headers and packet bodies here, below any layer installed by
		// turnEncryptionOn.
		protected internal java.io.InputStream ntInputStream;

		protected internal java.io.OutputStream ntOutputStream;

		// Packet.extractData reads a following data packet from this stream when the current
		// packet carries no data bytes.
		protected internal NetInputStream nsInputStream;

		protected internal NetOutputStream nsOutputStream;

		protected internal oracle.net.nt.ConnOption cOption;

		protected internal bool dataEOF;

		protected internal bool connected;

		public bool onBreakReset;

		public ClientProfile profile;

		public oracle.net.ano.Ano ano;

		public bool anoEnabled;

		public bool isEncryptionActive;

		public bool isChecksumActive;

		public bool areEncryptionAndChecksumActive;
	}
}
