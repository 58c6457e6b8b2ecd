namespace oracle.jdbc.ttc7
{
	/// <summary>
	/// Base of the TTC messages: the one-byte message code (see TTCcodes) that starts the message
	/// on the wire, and the marshal engine the message reads and writes through.
	/// </summary>
	public abstract class TTIMsg : java.lang.Object
	{
		protected internal byte ttcCode;
		public MAREngine meg;

		public TTIMsg()
		{
		}

		public TTIMsg(byte b)
		{
			this.ttcCode = b;
		}

		public virtual void setMarshalingEngine(MAREngine mare)
		{
			this.meg = mare;
		}

		/// <exception cref="T:java.io.IOException">Translated from Java</exception>
		public virtual void marshalTTCcode()
		{
			this.meg.marshalUB1(this.ttcCode);
		}
	}
}
