namespace oracle.net.nl
{
	/// <summary>Byte representation helpers for the network layer's traces.</summary>
	public class RepConversion : java.lang.Object
	{
		/// <summary>Prints a byte as two lowercase hex digits to standard output.</summary>
		public static void printInHex(byte b)
		{
			java.lang.System.@out.print(((b & 0xff) >> 4).ToString("x") + (b & 0x0f).ToString("x"));
		}
	}
}
