// Stand-in for java.lang.Integer's static conversions, with Java's radix and error rules.
namespace java.lang
{
  public sealed class Integer : Object
  {
    public const int MIN_VALUE = int.MinValue;
    public const int MAX_VALUE = int.MaxValue;

    private readonly int value;

    public Integer(int value) => this.value = value;

    public static Integer valueOf(int i) => new Integer(i);

    public int intValue() => value;

    public long longValue() => value;

    public override bool equals(object obj) => obj is Integer other && other.value == value;

    public override int hashCode() => value;

    public override string toString() => toString(value);

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public static string toString(int i) => String.valueOf(i);

    public static string toString(int i, int radix) => Long.toString(i, radix);

    public static string toHexString(int i) => toUnsignedString(i, 4);
    public static string toBinaryString(int i) => toUnsignedString(i, 1);

    private static string toUnsignedString(int i, int shift)
    {
      uint u = (uint) i;
      var chars = new global::System.Text.StringBuilder();
      do
      {
        chars.Insert(0, "0123456789abcdef"[(int) (u & ((1u << shift) - 1))]);
        u >>= shift;
      } while (u != 0);
      return chars.ToString();
    }

    public static int parseInt(string s) => parseInt(s, 10);

    /// <summary>
    /// Radix is not range-checked here or in Long.parseLong, while Java's parseInt throws
    /// NumberFormatException for a radix outside 2 to 36.
    /// </summary>
    public static int parseInt(string s, int radix)
    {
      long value = Long.parseLong(s, radix);
      if (value < MIN_VALUE || value > MAX_VALUE)
        throw new NumberFormatException("For input string: \"" + s + "\"");
      return (int) value;
    }
  }
}
