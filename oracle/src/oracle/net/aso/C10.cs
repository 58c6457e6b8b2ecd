namespace oracle.net.aso
{
	/// <summary>
	/// A block cipher of the advanced security option (C09, DES, implements it): keyed and
	/// initialised, then encrypting and decrypting whole buffers.
	/// </summary>
	public interface C10
	{
		byte[] b(byte[] key, byte[] data, int length);

		byte[] d(byte[] key, byte[] data, int length);

		void c(byte[] key, byte[] iv);

		byte[] f(byte[] data, int length);

		byte[] d(byte[] data);

		byte[] e(byte[] data);

		int b();

		void a(byte[] key, byte[] iv);

		void p();

		byte[] w(byte[] data, int length);
	}
}
