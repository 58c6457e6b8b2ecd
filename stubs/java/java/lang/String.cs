// Stand-in for java.lang.String's methods: IKVM keeps strings as System.String and calls Java's
// instance methods as static instancehelper_* forms; constructors are newhelper.
namespace java.lang
{
  public static class String
  {
    /// <summary>
    /// UTF-8 decoding here uses the platform's default charset, which is UTF-8.
    /// </summary>
    internal static readonly global::System.Text.Encoding DefaultCharset = new global::System.Text.UTF8Encoding(false);

    public static string valueOf(object obj) => obj == null ? "null" : obj.ToString();
    public static string valueOf(int i) => i.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    public static string valueOf(long l) => l.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    public static string valueOf(char c) => c.ToString();
    public static string valueOf(char[] data) => new string(data);
    public static string valueOf(bool b) => b ? "true" : "false";

    public static string newhelper(byte[] bytes) => DefaultCharset.GetString(bytes);
    public static string newhelper(byte[] bytes, string charsetName) => charset(charsetName).GetString(bytes);
    public static string newhelper(byte[] bytes, int offset, int length) => DefaultCharset.GetString(bytes, offset, length);
    public static string newhelper(byte[] bytes, int offset, int length, string charsetName) => charset(charsetName).GetString(bytes, offset, length);
    /// <summary>
    /// This returns the very same instance, while Java's new String(original) always makes a
    /// distinct object, so a reference comparison of the two finds them identical here but not in
    /// Java.
    /// </summary>
    public static string newhelper(string original) => original;
    public static string newhelper(char[] value) => new string(value);
    public static string newhelper(char[] value, int offset, int count) => new string(value, offset, count);
    public static string newhelper() => "";

    /// <summary>The deprecated form: each char is hibyte in its high eight bits and a byte in its low eight.</summary>
    public static string newhelper(byte[] ascii, int hibyte, int offset, int count)
    {
      char[] chars = new char[count];
      for (int i = 0; i < count; i++)
        chars[i] = (char) ((hibyte & 0xff) << 8 | ascii[offset + i]);
      return new string(chars);
    }

    public static string newhelper(byte[] ascii, int hibyte)
    {
      char[] chars = new char[ascii.Length];
      for (int i = 0; i < ascii.Length; i++)
        chars[i] = (char) ((hibyte & 0xff) << 8 | ascii[i]);
      return new string(chars);
    }

    public static string instancehelper_toUpperCase(string s, java.util.Locale locale) => s.ToUpper(locale.culture);
    public static string instancehelper_toLowerCase(string s, java.util.Locale locale) => s.ToLower(locale.culture);

    /// <summary>The .NET encoding of a Java charset name; an unknown name is Java's UnsupportedEncodingException.</summary>
    internal static global::System.Text.Encoding charset(string name)
    {
      switch (name.ToUpperInvariant().Replace("-", "").Replace("_", ""))
      {
        case "ISO88591": case "8859_1": case "LATIN1": return global::System.Text.Encoding.Latin1;
        case "UTF8": return DefaultCharset;
        // Java's UTF-16 and UnicodeBig write a big-endian byte-order mark when encoding and read
        // one to pick the byte order when decoding; this encoding does neither.
        case "UTF16": case "UTF16BE": case "UNICODEBIG": case "UNICODEBIGUNMARKED": return new global::System.Text.UnicodeEncoding(true, false);
        case "UTF16LE": case "UNICODELITTLEUNMARKED": return new global::System.Text.UnicodeEncoding(false, false);
        case "ASCII": case "USASCII": return global::System.Text.Encoding.ASCII;
      }
      try { return global::System.Text.Encoding.GetEncoding(name); }
      catch (global::System.ArgumentException) { throw new java.io.UnsupportedEncodingException(name); }
    }

    public static byte[] instancehelper_getBytes(string s, string charsetName) => charset(charsetName).GetBytes(s);

    /// <summary>The deprecated form: the low eight bits of chars [srcBegin, srcEnd) into dst.</summary>
    public static void instancehelper_getBytes(string s, int srcBegin, int srcEnd, byte[] dst, int dstBegin)
    {
      for (int i = srcBegin; i < srcEnd; i++)
        dst[dstBegin + i - srcBegin] = (byte) s[i];
    }

    public static void instancehelper_getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin) => s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
    public static char instancehelper_charAt(string s, int index) => index >= 0 && index < s.Length ? s[index] : throw new StringIndexOutOfBoundsException("index " + index + ", length " + s.Length);
    public static int instancehelper_compareTo(string s, string other) => string.CompareOrdinal(s, other) switch { 0 => 0, _ => compareJava(s, other) };
    public static int instancehelper_compareTo(string s, object other) => instancehelper_compareTo(s, (string) other);
    /// <summary>
    /// An out-of-range index here and in the next overload raises .NET's
    /// ArgumentOutOfRangeException, not Java's StringIndexOutOfBoundsException.
    /// </summary>
    public static string instancehelper_substring(string s, int beginIndex) => s.Substring(beginIndex);
    public static string instancehelper_substring(string s, int beginIndex, int endIndex) => s.Substring(beginIndex, endIndex - beginIndex);
    /// <summary>
    /// This and the next use invariant casing, while Java's no-argument forms follow the default
    /// locale; also ß stays ß here, while Java's toUpperCase gives SS.
    /// </summary>
    public static string instancehelper_toUpperCase(string s) => s.ToUpperInvariant();
    public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();
    public static char[] instancehelper_toCharArray(string s) => s.ToCharArray();
    /// <summary>
    /// Java's trim strips every leading and trailing char up to U+0020; this strips only the seven
    /// listed, so other control chars such as U+0001 remain.
    /// </summary>
    public static string instancehelper_trim(string s) => s.Trim('\0', ' ', '\t', '\n', '\r', '\f', '\v');
    /// <summary>
    /// Casting to char keeps only the low 16 bits, so a code point above U+FFFF, which Java finds
    /// as a surrogate pair, can match an unrelated char instead.
    /// </summary>
    public static int instancehelper_indexOf(string s, int ch) => s.IndexOf((char) ch);
    public static int instancehelper_indexOf(string s, int ch, int fromIndex) => fromIndex >= s.Length ? -1 : s.IndexOf((char) ch, global::System.Math.Max(0, fromIndex));
    public static int instancehelper_lastIndexOf(string s, int ch) => s.LastIndexOf((char) ch);
    public static bool instancehelper_startsWith(string s, string prefix) => s.StartsWith(prefix, global::System.StringComparison.Ordinal);
    public static bool instancehelper_endsWith(string s, string suffix) => s.EndsWith(suffix, global::System.StringComparison.Ordinal);

    /// <summary>Java's compareTo: the difference of the first differing chars, else of the lengths.</summary>
    private static int compareJava(string a, string b)
    {
      int n = global::System.Math.Min(a.Length, b.Length);
      for (int i = 0; i < n; i++)
        if (a[i] != b[i])
          return a[i] - b[i];
      return a.Length - b.Length;
    }

    public static byte[] instancehelper_getBytes(string s) => DefaultCharset.GetBytes(s);
    public static int instancehelper_length(string s) => s.Length;
    public static bool instancehelper_equals(string s, object other) => other is string o && string.Equals(s, o, global::System.StringComparison.Ordinal);
    public static bool instancehelper_equalsIgnoreCase(string s, string other) => other != null && string.Equals(s, other, global::System.StringComparison.OrdinalIgnoreCase);
    public static int instancehelper_indexOf(string s, string str) => s.IndexOf(str, global::System.StringComparison.Ordinal);
    public static int instancehelper_indexOf(string s, string str, int fromIndex) => fromIndex >= s.Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(str, global::System.Math.Max(0, fromIndex), global::System.StringComparison.Ordinal);
    public static int instancehelper_lastIndexOf(string s, string str) => s.LastIndexOf(str, global::System.StringComparison.Ordinal);
    public static int instancehelper_lastIndexOf(string s, string str, int fromIndex)
    {
      if (fromIndex < 0) return -1;
      int start = global::System.Math.Min(fromIndex, s.Length - str.Length);
      for (int i = start; i >= 0; i--)
        if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0) return i;
      return -1;
    }
  }
}
