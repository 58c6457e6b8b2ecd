namespace oracle.net.aso
{
	/// <summary>The random source of the key exchange: cryptographically strong bytes.</summary>
	public class C06 : java.lang.Object
	{
		public C06()
		{
		}

		/// <summary>Fills buffer[0..length) with random bytes.</summary>
		public virtual void c(byte[] buffer, int length)
		{
			System.Security.Cryptography.RandomNumberGenerator.Fill(new System.Span<byte>(buffer, 0, length));
		}
	}
}
