namespace oracle.net.ano
{
	/// <summary>
	/// The advanced networking options (encryption, checksumming) of a session; its NA flags go
	/// into the connect packet.
	/// </summary>
	public class Ano : java.lang.Object
	{
		/// <summary>1: no advanced networking services are negotiated.</summary>
		protected internal int naFlags = 1;

		public virtual int getNAFlags()
		{
			return this.naFlags;
		}
	}
}
