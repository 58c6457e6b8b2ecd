// Stand-in for java.lang.Long's static conversions, with Java's radix and error rules.
namespace java.lang
{
  public sealed class Long : Object
  {
    public const long MIN_VALUE = long.MinValue;
    public const long MAX_VALUE = long.MaxValue;

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    private readonly long value;

    public Long(long value) => this.value = value;

    public static Long valueOf(long l) => new Long(l);

    public static Long valueOf(string s) => new Long(parseLong(s));

    public long longValue() => value;

    public override bool equals(object obj) => obj is Long other && other.value == value;

    public override int hashCode() => (int) (value ^ (value >> 32));

    public override string toString() => toString(value);

    public static string toHexString(long i) => i.ToString("x");

    public static string toString(long i) => String.valueOf(i);

    public static string toString(long i, int radix)
    {
      if (radix < 2 || radix > 36)
        radix = 10;
      if (i == 0)
        return "0";
      var chars = new global::System.Text.StringBuilder();
      bool negative = i < 0;
      while (i != 0)
      {
        chars.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int) global::System.Math.Abs(i % radix)]);
        i /= radix;
      }
      return negative ? "-" + chars : chars.ToString();
    }

    public static long parseLong(string s) => parseLong(s, 10);

    /// <summary>
    /// There is no radix check: with radix 1, "0" parses as 0 here, while Java's parseLong throws
    /// NumberFormatException for a radix outside 2 to 36.
    /// </summary>
    public static long parseLong(string s, int radix)
    {
      if (s == null)
        throw new NumberFormatException("null");
      int index = 0;
      bool negative = false;
      if (s.Length > 0 && (s[0] == '-' || s[0] == '+'))
      {
        negative = s[0] == '-';
        index = 1;
      }
      if (index == s.Length)
        throw new NumberFormatException("For input string: \"" + s + "\"");
      global::System.Numerics.BigInteger value = 0;
      for (; index < s.Length; index++)
      {
        int digit = Character.digit(s[index], radix);
        if (digit < 0)
          throw new NumberFormatException("For input string: \"" + s + "\"");
        value = value * radix + digit;
      }
      if (negative)
        value = -value;
      if (value < MIN_VALUE || value > MAX_VALUE)
        throw new NumberFormatException("For input string: \"" + s + "\"");
      return (long) value;
    }
  }
}
