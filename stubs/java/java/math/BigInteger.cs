// Stand-in for java.math.BigInteger over System.Numerics.BigInteger.
using N = System.Numerics.BigInteger;

namespace java.math
{
  public class BigInteger : java.lang.Number, java.lang.Comparable
  {
    public static readonly BigInteger ZERO = new BigInteger(N.Zero);
    public static readonly BigInteger ONE = new BigInteger(N.One);
    public static readonly BigInteger TEN = new BigInteger(new N(10));

    internal readonly N value;

    internal BigInteger(N value) => this.value = value;

    public BigInteger(string val) : this(val, 10) { }

    public BigInteger(string val, int radix)
    {
      if (val == null)
        throw new java.lang.NullPointerException();
      bool negative = val.StartsWith("-");
      string digits = negative || val.StartsWith("+") ? val.Substring(1) : val;
      if (digits.Length == 0)
        throw new java.lang.NumberFormatException("Zero length BigInteger");
      N result = N.Zero;
      foreach (char c in digits)
      {
        int d = java.lang.Character.digit(c, radix);
        if (d < 0)
          throw new java.lang.NumberFormatException("For input string: \"" + val + "\"");
        result = result * radix + d;
      }
      value = negative ? -result : result;
    }

    /// <summary>Two's-complement big-endian bytes.</summary>
    public BigInteger(byte[] val)
    {
      if (val.Length == 0)
        throw new java.lang.NumberFormatException("Zero length BigInteger");
      value = new N(val, false, true);
    }

    /// <summary>Sign and big-endian magnitude.</summary>
    public BigInteger(int signum, byte[] magnitude)
    {
      N m = new N(magnitude, true, true);
      if (signum < -1 || signum > 1 || signum == 0 && !m.IsZero)
        throw new java.lang.NumberFormatException("Invalid signum value");
      value = signum < 0 ? -m : m;
    }

    public static BigInteger valueOf(long val) => new BigInteger(new N(val));

    public virtual int signum() => value.Sign;
    public virtual int bitLength() => (int) (value.Sign < 0 ? (-value - 1).GetBitLength() : value.GetBitLength());
    public virtual byte[] toByteArray() => value.ToByteArray(false, true);
    public virtual BigInteger abs() => new BigInteger(N.Abs(value));
    public virtual BigInteger negate() => new BigInteger(-value);
    public virtual BigInteger add(BigInteger val) => new BigInteger(value + val.value);
    public virtual BigInteger subtract(BigInteger val) => new BigInteger(value - val.value);
    public virtual BigInteger multiply(BigInteger val) => new BigInteger(value * val.value);

    public virtual BigInteger divide(BigInteger val)
    {
      if (val.value.IsZero)
        throw new java.lang.ArithmeticException("BigInteger divide by zero");
      return new BigInteger(N.Divide(value, val.value));
    }

    public virtual BigInteger[] divideAndRemainder(BigInteger val)
    {
      if (val.value.IsZero)
        throw new java.lang.ArithmeticException("BigInteger divide by zero");
      N q = N.DivRem(value, val.value, out N r);
      return new[] { new BigInteger(q), new BigInteger(r) };
    }

    public virtual BigInteger pow(int exponent)
    {
      if (exponent < 0)
        throw new java.lang.ArithmeticException("Negative exponent");
      return new BigInteger(N.Pow(value, exponent));
    }

    public virtual int compareTo(BigInteger val) => value.CompareTo(val.value);
    public virtual int compareTo(object o) => compareTo((BigInteger) o);
    public override bool equals(object x) => x is BigInteger b && b.value == value;
    /// <summary>
    /// The hash is System.Numerics.BigInteger's own GetHashCode, so its numbers differ from Java's
    /// BigInteger.hashCode, which folds the magnitude's 32-bit words by 31 and applies the sign.
    /// </summary>
    public override int hashCode() => value.GetHashCode();
    public override int intValue() => (int) (uint) (value & uint.MaxValue);
    public override long longValue() => (long) (ulong) (value & ulong.MaxValue);
    public override double doubleValue() => (double) value;
    public override string toString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    public virtual string toString(int radix) => radix == 10 ? toString() : new java.lang.StringBuffer().append(value.Sign < 0 ? "-" : "").append(ToRadix(N.Abs(value), radix)).toString();

    private static string ToRadix(N v, int radix)
    {
      if (v.IsZero)
        return "0";
      var sb = new System.Text.StringBuilder();
      while (!v.IsZero)
      {
        sb.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int) (v % radix)]);
        v /= radix;
      }
      return sb.ToString();
    }
  }
}
