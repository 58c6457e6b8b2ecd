/*
 * Triple DES encryption and decryption of text through the Cryptix provider, with every
 * intermediate value passed around as a hex or character string. encryptText splits the shared
 * 24-character static key into three 8-character parts and turns each into hex with alpha2Hex. It
 * pads the text with '@' to whole 8-character blocks and runs each block through
 * getTripleHexValue: encrypt, decrypt, then encrypt, with getHexValue and getDexValue doing the
 * single DES steps. decryptText feeds the key parts in reverse order to getTripleDesValue, so the
 * steps run decrypt, encrypt, decrypt, and then turns the hex back into text. A keyed constructor
 * must run first, because both entry points read the static key.
 */
using cryptix.provider;
using cryptix.provider.key;
using cryptix.util.core;
using IKVM.Runtime;
using java.lang;
using java.security;
using xjava.security;

namespace com.pribevio.plugin
{
  public class DesImpl : Object
  {
    /// <summary>
    /// Shared by all instances and set by the keyed constructor; both entry points return null
    /// unless it is exactly 24 characters long.
    /// </summary>
    private static string key;
    internal const string NULL = "<null>";
    private static readonly char[] HEX_CHARS;
    internal static Cipher des;
    internal static RawSecretKey desKey;
    internal RawSecretKey localMasterKey;
    internal byte[] md5key;
    internal MessageDigest hmac_md5;
    internal string[] response;
    internal string[][] decimalTable;

    /// <summary>
    /// Returns 0 to 15 for a hex digit of either case, for example 'B' gives 11, and 255 for
    /// anything else.
    /// </summary>
    public static byte toDataNibble(char c)
    {
      int code = (int) c;
      if (48 <= code && code <= 57)
        return (byte) (code - 48);
      if (97 <= code && code <= 102)
        return (byte) (code - 97 + 10);
      if (65 <= code && code <= 70)
        return (byte) (code - 65 + 10);
      return byte.MaxValue;
    }

    /// <summary>
    /// Each byte is cast through sbyte, so bytes 0x80 to 0xFF become chars 0xFF80 to 0xFFFF;
    /// asciiChar2binary keeps only the low 8 bits, which recovers the original byte.
    /// </summary>
    public static string toString(byte[] temp)
    {
      char[] chArray = new char[temp.Length];
      for (int index = 0; index < temp.Length; ++index)
        chArray[index] = (char) (sbyte) temp[index];
      string str = new string(chArray);
      return str;
    }

    /// <summary>
    /// Single DES decryption in ECB mode with no padding, so the pin hex must decode to a multiple
    /// of 8 bytes; the plaintext bytes come back one char per byte.
    /// </summary>
    public static string getDexValue(string pin, string key)
    {
      byte[] temp = null;
      try
      {
        Cipher cipher = Cipher.getInstance("DES/ECB/NONE", "Cryptix");
        RawSecretKey secretKey = new RawSecretKey("DES", Hex.fromString(key));
        cipher.initDecrypt(secretKey);
        byte[] bytes = Hex.fromString(pin);
        temp = cipher.crypt(bytes);
      }
      catch (System.Exception ex)
      {
        // Exceptions that map to a Java exception are printed and swallowed, and any others are
        // rethrown.
        Exception x = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (x == null)
          throw;
        x.printStackTrace();
      }
      return DesImpl.toString(temp);
    }

    /// <summary>
    /// Keeps the low 8 bits of each char as 8 binary digits, for example 'A' (65) gives "01000001".
    /// </summary>
    public static string asciiChar2binary(string asciiString)
    {
      if (asciiString == null)
        return null;
      string str1 = "";
      for (int index = 0; index < asciiString.Length; ++index)
      {
        string s = "00000000" + Integer.toBinaryString(asciiString[index]);
        str1 = str1 + s.Substring(s.Length - 8);
      }
      return str1;
    }

    /// <summary>
    /// Reads each 8-digit group as an unsigned byte and writes it as two lowercase hex digits, for
    /// example "10000000" gives 128 and then "80"; the input length must be a multiple of 8 or
    /// Substring throws.
    /// </summary>
    public static string binary2hex(string binaryString)
    {
      if (binaryString == null)
        return null;
      string str1 = "";
      for (int index1 = 0; index1 < binaryString.Length; index1 += 8)
      {
        string str2 = binaryString.Substring(index1, 8);
        int value = 0;
        int power = 0;
        for (int index2 = str2.Length - 1; index2 >= 0; --index2)
        {
          value = (int) ((double) value + (double) Integer.parseInt(str2[index2].ToString()) * Math.pow(2.0, (double) power));
          ++power;
        }
        string s = "0" + Integer.toHexString(value);
        str1 = str1 + s.Substring(s.Length - 2);
      }
      return str1;
    }

    /// <summary>
    /// Single DES encryption, the counterpart of getDexValue, returning the ciphertext as hex.
    /// </summary>
    public static string getHexValue(string pin, string key)
    {
      byte[] numArray = null;
      try
      {
        Cipher cipher = Cipher.getInstance("DES/ECB/NONE", "Cryptix");
        RawSecretKey secretKey = new RawSecretKey("DES", Hex.fromString(key));
        cipher.initEncrypt(secretKey);
        byte[] bytes = Hex.fromString(pin);
        numArray = cipher.crypt(bytes);
      }
      catch (System.Exception ex)
      {
        Exception x = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (x == null)
          throw;
        x.printStackTrace();
      }
      return Hex.toString(numArray);
    }

    /// <summary>
    /// Registers the Cryptix provider, which getInstance asks for by name; the keyed constructor
    /// does not do this.
    /// </summary>
    public DesImpl()
    {
      this.localMasterKey = null;
      this.hmac_md5 = null;
      this.decimalTable = new string[16][];
      for (int index = 0; index < 16; ++index)
        this.decimalTable[index] = new string[16];
      java.security.Security.addProvider(new Cryptix());
    }

    public static string encryptText(string request)
    {
      string s = request;
      string tripleHex1Value;
      string tripleHex2Value;
      string tripleHex3Value;
      if (DesImpl.key.Length == 24)
      {
        tripleHex1Value = DesImpl.alpha2Hex(DesImpl.key.Substring(0, 8));
        tripleHex2Value = DesImpl.alpha2Hex(DesImpl.key.Substring(8, 8));
        tripleHex3Value = DesImpl.alpha2Hex(DesImpl.key.Substring(16, 8));
      }
      else
        return null;
      string str1 = "";
      // Padding is done with '@', and decryptText does not strip it, so decrypted text keeps the
      // trailing '@' characters.
      if (s.Length % 8 != 0)
        s = DesImpl.rightPadZeros(s);
      for (int index = 0; index < s.Length; index += 8)
      {
        string hexStr = s.Substring(index, 8);
        string str2 = DesImpl.getTripleHexValue(DesImpl.alpha2Hex(hexStr), tripleHex1Value, tripleHex2Value, tripleHex3Value);
        str1 = str1 + String.valueOf((object) str2);
      }
      return str1;
    }

    /// <summary>
    /// Writes each char as at least two uppercase hex digits, for example "AB" gives "4142" and a
    /// char of value 10 gives "0A".
    /// </summary>
    public static string alpha2Hex(string data)
    {
      char[] charArray = data.ToCharArray();
      StringBuffer stringBuffer = new StringBuffer();
      for (int index = 0; index < charArray.Length; ++index)
      {
        if (Integer.toHexString((int) charArray[index]).ToUpper().Length <= 1)
          stringBuffer.append("0").append(Integer.toHexString((int) charArray[index]).ToUpper());
        else
          stringBuffer.append(Integer.toHexString((int) charArray[index]).ToUpper());
      }
      return stringBuffer.toString();
    }

    public static string rightPadZeros(string Str)
    {
      if (Str == null)
        return null;
      string str = Str;
      // Appends '@' until the length is a multiple of 8, for example a 10-character string gains
      // 6.
      for (int length = Str.Length; length % 8 != 0; ++length)
        str = str + '@';
      return str;
    }

    public static string getTripleHexValue(string pin, string key1, string key2, string key3)
    {
      string str = null;
      try
      {
        str = DesImpl.getHexValue(pin, key1);
        str = DesImpl.getDexValue(str, key2);
        // The decrypted bytes come back as chars and are re-encoded as uppercase hex, because
        // getHexValue expects hex input.
        str = DesImpl.binary2hex(DesImpl.asciiChar2binary(str)).ToUpper();
        str = DesImpl.getHexValue(str, key3);
      }
      catch (System.Exception ex)
      {
        Exception x = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (x == null)
          throw;
        x.printStackTrace();
      }
      return str;
    }

    /// <summary>
    /// The reverse of getTripleHexValue: decrypt, encrypt, then decrypt. Each character result is
    /// converted back to uppercase hex before the next step or the return.
    /// </summary>
    public static string getTripleDesValue(string pin, string key1, string key2, string key3)
    {
      string str = DesImpl.getDexValue(pin, key1);
      str = DesImpl.binary2hex(DesImpl.asciiChar2binary(str)).ToUpper();
      str = DesImpl.getHexValue(str, key2);
      str = DesImpl.getDexValue(str, key3);
      str = DesImpl.binary2hex(DesImpl.asciiChar2binary(str)).ToUpper();
      return str;
    }

    public static string hexToString(string txtInHex)
    {
      // Each pair of hex digits becomes one byte, parsed as a signed Java byte, so a pair must lie
      // between 00 and 7F.
      byte[] buf = new byte[txtInHex.Length / 2];
      int byteIndex = 0;
      for (int endIndex = 0; endIndex < txtInHex.Length; endIndex += 2)
      {
        buf[byteIndex] = (byte) Byte.parseByte(txtInHex.Substring(endIndex, 2), 16);
        ++byteIndex;
      }
      return String.newhelper(buf);
    }

    static DesImpl()
    {
      DesImpl.HEX_CHARS = "0123456789abcdef".ToCharArray();
      DesImpl.des = null;
      DesImpl.desKey = null;
    }

    public static bool isHexAscii(string s)
    {
      if (s == null || s.Length == 0)
        return false;
      for (int index = 0; index < s.Length; ++index)
      {
        // The sbyte cast turns the 255 sentinel into -1, which marks a non-hex character.
        if ((sbyte) DesImpl.toDataNibble(s[index]) < 0)
          return false;
      }
      return true;
    }

    public DesImpl(string key)
    {
      this.localMasterKey = null;
      this.hmac_md5 = null;
      this.decimalTable = new string[16][];
      for (int index = 0; index < 16; ++index)
        this.decimalTable[index] = new string[16];
      DesImpl.key = key;
    }

    /// <summary>
    /// Maps 0 to 9 onto '0' to '9' and any other value onto 'a' + (i - 10), so 10 gives 'a' and 15
    /// gives 'f'.
    /// </summary>
    public static char toHexChar(int i)
    {
      if (i >= 0 && i <= 9)
        return (char) (48 + i);
      return (char) (97 + (i - 10));
    }

    public static void main(string[] args)
    {
      // Registers the provider and then encrypts a sample query string; no key is set on this
      // path.
      new DesImpl();
      try
      {
        DesImpl.encryptText("amt=35000.00&action=1&responseURL=http://203.0.113.10:9180/testing/jsp/HostedPaymentResult.jsp&errorURL=http://203.0.113.10:9180/testing/jsp/HostedPaymentResult.jsp&trackId=1333257408&udf1=0&udf2=8681F6DEAB81434EFE33F9F591CF09F9&udf3=8681F6DEAB81434E2B8E695FC76E4DA8&udf4=Tidal 4&udf5=Tidal 5&currencycode=356&langid=USA&id=123456&password=PASSWORD_PLACEHOLDER&");
      }
      catch (System.Exception ex)
      {
        Exception x = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (x == null)
          throw;
        x.printStackTrace();
      }
    }

    public static string decryptText(string decrypt)
    {
      string tripleHex1Value;
      string tripleHex2Value;
      string tripleHex3Value;
      if (DesImpl.key.Length == 24)
      {
        tripleHex1Value = DesImpl.alpha2Hex(DesImpl.key.Substring(0, 8));
        tripleHex2Value = DesImpl.alpha2Hex(DesImpl.key.Substring(8, 8));
        tripleHex3Value = DesImpl.alpha2Hex(DesImpl.key.Substring(16, 8));
      }
      else
        return null;
      // The key parts are passed in reverse order, so the third part undoes the last encryption
      // first.
      return DesImpl.hexToString(DesImpl.getTripleDesValue(decrypt, tripleHex3Value, tripleHex2Value, tripleHex1Value));
    }
  }
}
