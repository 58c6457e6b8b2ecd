namespace oracle.jdbc.ttc7
{
	/// <summary>
	/// How the peer represents the marshalled types: rep[i] holds the flags for type index i
	/// (bit 1: the value is sent with a length byte and no leading zeros, bit 2: its bytes are
	/// reversed), plus the server version and whether character data is converted in chunks.
	/// </summary>
	public class TTCTypeRep : java.lang.Object
	{
		public byte[] rep;
		private short version;
		private bool convNeeded;
		private bool serverConversion;

		public TTCTypeRep()
		{
			this.rep = new byte[4];
		}

		public virtual void setRep(byte b1, byte b2)
		{
			this.rep[b1] = b2;
		}

		public virtual byte getRep(byte b)
		{
			return this.rep[b];
		}

		public virtual short getVersion()
		{
			return this.version;
		}

		public virtual void setVersion(short s)
		{
			this.version = s;
		}

		public virtual bool isConvNeeded()
		{
			return this.convNeeded;
		}

		public virtual bool isServerConversion()
		{
			return this.serverConversion;
		}

		public virtual void setFlags(bool convNeeded, bool serverConversion)
		{
			this.convNeeded = convNeeded;
			this.serverConversion = serverConversion;
		}

		/// <summary>
		/// The message object for a message the callers ask for by number (3: the row header),
		/// in the form the server's version reads: from version 8 on (8000 and up) the v8 variant.
		/// </summary>
		public virtual object newTTCMsgObject(int i, MAREngine mare)
		{
			if (i == 3)
			{
				return (this.version >= 8000) ? new v8TTIrxh(mare) : new TTIrxh(mare);
			}
			return null;
		}
	}
}
