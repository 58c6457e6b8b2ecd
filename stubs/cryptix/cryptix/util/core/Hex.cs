// Stand-in for Cryptix's cryptix.util.core.Hex: bytes to upper-case hex and back.
namespace cryptix.util.core
{
  public class Hex : java.lang.Object
  {
    private static readonly char[] HEX_DIGITS = "0123456789ABCDEF".ToCharArray();

    public static string toString(byte[] ba)
    {
      char[] buf = new char[ba.Length * 2];
      for (int i = 0, j = 0; i < ba.Length; i++)
      {
        buf[j++] = HEX_DIGITS[ba[i] >> 4 & 0x0F];
        buf[j++] = HEX_DIGITS[ba[i] & 0x0F];
      }
      return new string(buf);
    }

    /// <summary>Hex digits to bytes; an odd count is read as if led by a 0.</summary>
    public static byte[] fromString(string hex)
    {
      int len = hex.Length;
      byte[] buf = new byte[(len + 1) / 2];
      int i = 0, j = 0;
      if (len % 2 == 1)
        buf[j++] = (byte) fromDigit(hex[i++]);
      while (i < len)
        buf[j++] = (byte) (fromDigit(hex[i++]) << 4 | fromDigit(hex[i++]));
      return buf;
    }

    private static int fromDigit(char ch)
    {
      int digit = java.lang.Character.digit(ch, 16);
      if (digit < 0)
        throw new java.lang.IllegalArgumentException("invalid hex digit '" + ch + "'");
      return digit;
    }
  }
}
