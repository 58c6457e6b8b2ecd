namespace oracle.net.aso
{
	/// <summary>
	/// Multi-precision arithmetic for the Diffie-Hellman exchange (C08) on numbers held as 16-bit
	/// digits, least significant first: byte strings to digits and back, and modular powers.
	/// </summary>
	public sealed class C03 : java.lang.Object
	{
		private C03()
		{
		}

		private static System.Numerics.BigInteger value(char[] digits, int count)
		{
			byte[] bytes = new byte[count * 2 + 1];
			for (int i = 0; i < count; i++)
			{
				bytes[2 * i] = (byte) digits[i];
				bytes[2 * i + 1] = (byte) (digits[i] >> 8);
			}
			return new System.Numerics.BigInteger(bytes);
		}

		private static void store(char[] digits, int count, System.Numerics.BigInteger number)
		{
			byte[] bytes = number.ToByteArray();
			for (int i = 0; i < count; i++)
			{
				int low = 2 * i < bytes.Length ? bytes[2 * i] : 0;
				int high = 2 * i + 1 < bytes.Length ? bytes[2 * i + 1] : 0;
				digits[i] = (char) (high << 8 | low);
			}
		}

		/// <summary>The big-endian bytes[0..length) as count digits.</summary>
		public static void d(char[] digits, int count, byte[] bytes, int length)
		{
			store(digits, count, new System.Numerics.BigInteger(new System.ReadOnlySpan<byte>(bytes, 0, length), true, true));
		}

		/// <summary>The number as length big-endian bytes (its low bytes when longer).</summary>
		public static void r(byte[] bytes, int length, char[] digits, int count)
		{
			byte[] big = value(digits, count).ToByteArray(true, true);
			for (int i = 0; i < length; i++)
			{
				int source = big.Length - length + i;
				bytes[i] = source >= 0 ? big[source] : (byte) 0;
			}
		}

		/// <summary>result = base ^ exponent mod modulus.</summary>
		public static void k(char[] result, char[] baseDigits, char[] exponent, char[] modulus, int count)
		{
			store(result, count, System.Numerics.BigInteger.ModPow(value(baseDigits, count), value(exponent, count), value(modulus, count)));
		}
	}
}
