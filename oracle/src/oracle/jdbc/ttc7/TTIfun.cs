using oracle.jdbc.dbaccess;

namespace oracle.jdbc.ttc7
{
	/// <summary>
	/// A function call message (TTC code TTIFUN): the header carries the message code, the
	/// function code (see FunCodes) and the call's sequence number; the subclass marshals the
	/// arguments after it. oer reads the error record the server answers with.
	/// </summary>
	public abstract class TTIfun : TTIMsg
	{
		protected internal byte funCode;
		protected internal byte seqNumber;
		protected internal TTIoer oer;

		public TTIfun(byte b, int i) : base(b)
		{
			this.seqNumber = (byte)i;
		}

		public TTIfun(byte b1, int i, byte b2) : this(b1, i)
		{
			this.funCode = b2;
		}

		/// <exception cref="T:java.io.IOException">Translated from Java</exception>
		public virtual void marshalFunHeader()
		{
			this.marshalTTCcode();
			this.meg.marshalUB1(this.funCode);
			this.meg.marshalUB1(this.seqNumber);
		}

		/// <summary>A call with no arguments sends the header alone.</summary>
		/// <exception cref="T:java.io.IOException">Translated from Java</exception>
		protected internal virtual void marshal()
		{
			this.marshalFunHeader();
		}
	}
}
