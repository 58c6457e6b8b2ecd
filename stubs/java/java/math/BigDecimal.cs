// Stand-in for java.math.BigDecimal: an unscaled BigInteger and a scale (value = unscaled * 10^-scale),
// with Java's toString and rounding modes.
using N = System.Numerics.BigInteger;

namespace java.math
{
  public class BigDecimal : java.lang.Number, java.lang.Comparable
  {
    public const int ROUND_UP = 0, ROUND_DOWN = 1, ROUND_CEILING = 2, ROUND_FLOOR = 3,
      ROUND_HALF_UP = 4, ROUND_HALF_DOWN = 5, ROUND_HALF_EVEN = 6, ROUND_UNNECESSARY = 7;

    public static readonly BigDecimal ZERO = new BigDecimal(N.Zero, 0);
    public static readonly BigDecimal ONE = new BigDecimal(N.One, 0);
    public static readonly BigDecimal TEN = new BigDecimal(new N(10), 0);

    private readonly N unscaled;
    private readonly int _scale;

    private BigDecimal(N unscaled, int scale)
    {
      this.unscaled = unscaled;
      _scale = scale;
    }

    public BigDecimal(BigInteger val) : this(val.value, 0) { }

    public BigDecimal(BigInteger unscaledVal, int scale) : this(unscaledVal.value, scale) { }

    public BigDecimal(int val) : this(new N(val), 0) { }

    public BigDecimal(long val) : this(new N(val), 0) { }

    /// <summary>The exact value of the double's binary fraction.</summary>
    public BigDecimal(double val)
    {
      if (double.IsNaN(val) || double.IsInfinity(val))
        throw new java.lang.NumberFormatException("Infinite or NaN");
      long bits = System.BitConverter.DoubleToInt64Bits(val);
      int exponent = (int) ((bits >> 52) & 0x7ff);
      long significand = exponent == 0 ? (bits & ((1L << 52) - 1)) << 1 : (bits & ((1L << 52) - 1)) | (1L << 52);
      exponent -= 1075;
      N m = new N(significand);
      if (bits < 0)
        m = -m;
      if (m.IsZero)
        return;
      while ((significand & 1) == 0 && exponent < 0)
      {
        significand >>= 1;
        m /= 2;
        exponent++;
      }
      if (exponent >= 0)
        unscaled = m * N.Pow(2, exponent);
      else
      {
        unscaled = m * N.Pow(5, -exponent);
        _scale = -exponent;
      }
    }

    public BigDecimal(string val)
    {
      if (val == null)
        throw new java.lang.NullPointerException();
      string s = val;
      int exp = 0;
      int e = s.IndexOfAny(new[] { 'e', 'E' });
      try
      {
        if (e >= 0)
        {
          exp = int.Parse(s.Substring(e + 1), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture);
          s = s.Substring(0, e);
        }
        int dot = s.IndexOf('.');
        string digits = dot < 0 ? s : s.Remove(dot, 1);
        int fraction = dot < 0 ? 0 : s.Length - dot - 1;
        if (digits.Length == 0 || digits == "-" || digits == "+" || digits.IndexOfAny(new[] { '.', ' ' }) >= 0)
          throw new System.FormatException();
        // N.Parse accepts only ASCII digits, while Java's constructor takes any char for which
        // Character.isDigit is true.
        unscaled = N.Parse(digits, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture);
        _scale = fraction - exp;
      }
      catch (System.FormatException)
      {
        throw new java.lang.NumberFormatException("Character array is missing \"exponent\" mark 'e' or 'E'.");
      }
    }

    public static BigDecimal valueOf(long val) => new BigDecimal(new N(val), 0);

    public static BigDecimal valueOf(long unscaledVal, int scale) => new BigDecimal(new N(unscaledVal), scale);

    public static BigDecimal valueOf(double val) => new BigDecimal(java.lang.Double.toString(val));

    public virtual int signum() => unscaled.Sign;
    public virtual int scale() => _scale;
    public virtual int precision() => unscaled.IsZero ? 1 : N.Abs(unscaled).ToString().Length;
    public virtual BigInteger unscaledValue() => new BigInteger(unscaled);
    public virtual BigDecimal abs() => signum() < 0 ? negate() : this;
    public virtual BigDecimal negate() => new BigDecimal(-unscaled, _scale);
    public virtual BigDecimal movePointLeft(int n) { var r = new BigDecimal(unscaled, _scale + n); return r._scale < 0 ? r.setScale(0, ROUND_UNNECESSARY) : r; }
    public virtual BigDecimal movePointRight(int n) { var r = new BigDecimal(unscaled, _scale - n); return r._scale < 0 ? r.setScale(0, ROUND_UNNECESSARY) : r; }
    public virtual BigDecimal add(BigDecimal augend) { Align(this, augend, out N a, out N b, out int s); return new BigDecimal(a + b, s); }
    public virtual BigDecimal subtract(BigDecimal subtrahend) { Align(this, subtrahend, out N a, out N b, out int s); return new BigDecimal(a - b, s); }
    public virtual BigDecimal multiply(BigDecimal multiplicand) => new BigDecimal(unscaled * multiplicand.unscaled, _scale + multiplicand._scale);

    public virtual BigDecimal divide(BigDecimal divisor, int scale, int roundingMode)
    {
      if (divisor.unscaled.IsZero)
        throw new java.lang.ArithmeticException("Division by zero");
      // this / divisor = (u1 * 10^(scale + s2 - s1)) / u2 at the wanted scale
      int shift = scale + divisor._scale - _scale;
      N numerator = shift >= 0 ? unscaled * N.Pow(10, shift) : unscaled;
      N denominator = shift >= 0 ? divisor.unscaled : divisor.unscaled * N.Pow(10, -shift);
      return new BigDecimal(Round(numerator, denominator, roundingMode), scale);
    }

    public virtual BigDecimal divide(BigDecimal divisor, int roundingMode) => divide(divisor, _scale, roundingMode);

    public virtual BigDecimal setScale(int newScale, int roundingMode)
    {
      if (newScale >= _scale)
        return new BigDecimal(unscaled * N.Pow(10, newScale - _scale), newScale);
      return new BigDecimal(Round(unscaled, N.Pow(10, _scale - newScale), roundingMode), newScale);
    }

    public virtual BigDecimal setScale(int newScale) => setScale(newScale, ROUND_UNNECESSARY);

    public virtual BigInteger toBigInteger() => new BigInteger(_scale <= 0 ? unscaled * N.Pow(10, -_scale) : N.Divide(unscaled, N.Pow(10, _scale)));

    public virtual int compareTo(BigDecimal val)
    {
      Align(this, val, out N a, out N b, out _);
      return a.CompareTo(b);
    }

    public virtual int compareTo(object o) => compareTo((BigDecimal) o);
    public override bool equals(object x) => x is BigDecimal d && d._scale == _scale && d.unscaled == unscaled;
    /// <summary>
    /// The hash comes from System.Numerics.BigInteger's GetHashCode, so its values differ from
    /// Java's, which hashes the unscaled value's magnitude words.
    /// </summary>
    public override int hashCode() => 31 * unscaled.GetHashCode() + _scale;
    public override int intValue() => (int) toBigInteger().longValue();
    public override long longValue() => toBigInteger().longValue();
    public override double doubleValue() => double.Parse(toString(), System.Globalization.CultureInfo.InvariantCulture);

    public override string toString()
    {
      string coefficient = N.Abs(unscaled).ToString(System.Globalization.CultureInfo.InvariantCulture);
      string sign = unscaled.Sign < 0 ? "-" : "";
      long adjusted = -(long) _scale + (coefficient.Length - 1);
      if (_scale >= 0 && adjusted >= -6)
      {
        if (_scale == 0)
          return sign + coefficient;
        if (coefficient.Length > _scale)
          return sign + coefficient.Substring(0, coefficient.Length - _scale) + "." + coefficient.Substring(coefficient.Length - _scale);
        return sign + "0." + new string('0', _scale - coefficient.Length) + coefficient;
      }
      string mantissa = coefficient.Length > 1 ? coefficient.Substring(0, 1) + "." + coefficient.Substring(1) : coefficient;
      return sign + mantissa + "E" + (adjusted >= 0 ? "+" : "") + adjusted;
    }

    private static void Align(BigDecimal x, BigDecimal y, out N a, out N b, out int scale)
    {
      scale = System.Math.Max(x._scale, y._scale);
      a = x.unscaled * N.Pow(10, scale - x._scale);
      b = y.unscaled * N.Pow(10, scale - y._scale);
    }

    /// <summary>numerator / denominator rounded to an integer by a Java rounding mode.</summary>
    private static N Round(N numerator, N denominator, int mode)
    {
      N q = N.DivRem(numerator, denominator, out N r);
      if (r.IsZero)
        return q;
      int sign = (numerator.Sign < 0) != (denominator.Sign < 0) ? -1 : 1;
      int half = (N.Abs(r) * 2).CompareTo(N.Abs(denominator));
      bool up;
      switch (mode)
      {
        case ROUND_UP: up = true; break;
        case ROUND_DOWN: up = false; break;
        case ROUND_CEILING: up = sign > 0; break;
        case ROUND_FLOOR: up = sign < 0; break;
        case ROUND_HALF_UP: up = half >= 0; break;
        case ROUND_HALF_DOWN: up = half > 0; break;
        case ROUND_HALF_EVEN: up = half > 0 || half == 0 && !q.IsEven; break;
        case ROUND_UNNECESSARY: throw new java.lang.ArithmeticException("Rounding necessary");
        default: throw new java.lang.IllegalArgumentException("Invalid rounding mode");
      }
      return up ? q + sign : q;
    }
  }
}
