// Stand-in for java.lang.Double's conversions, in Java's text form (shortest round-trip digits).
namespace java.lang
{
  public sealed class Double : Number
  {
    private readonly double value;

    public Double(double value) => this.value = value;

    public static Double valueOf(double d) => new Double(d);

    public static Double valueOf(string s) => new Double(parseDouble(s));

    public static bool isNaN(double v) => double.IsNaN(v);

    public static bool isInfinite(double v) => double.IsInfinity(v);

    public static double parseDouble(string s)
    {
      if (s == null)
        throw new NullPointerException();
      // Every trailing d, D, f or F is trimmed, so "1.0dd" parses here, while Java's parseDouble
      // rejects it.
      if (double.TryParse(s.Trim().TrimEnd('d', 'D', 'f', 'F'), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out double d))
        return d;
      throw new NumberFormatException("For input string: \"" + s + "\"");
    }

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public static string toString(double d)
    {
      if (double.IsNaN(d)) return "NaN";
      if (double.IsPositiveInfinity(d)) return "Infinity";
      if (double.IsNegativeInfinity(d)) return "-Infinity";
      if (d == 0) return 1 / d < 0 ? "-0.0" : "0.0";
      string shortest = d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
      // digits and decimal exponent of the shortest form
      string mantissa = shortest;
      int exp = 0;
      int e = shortest.IndexOf('E');
      if (e >= 0)
      {
        mantissa = shortest.Substring(0, e);
        exp = int.Parse(shortest.Substring(e + 1), global::System.Globalization.CultureInfo.InvariantCulture);
      }
      bool negative = mantissa.StartsWith("-");
      if (negative) mantissa = mantissa.Substring(1);
      int dot = mantissa.IndexOf('.');
      string digits = dot < 0 ? mantissa : mantissa.Remove(dot, 1);
      int pointPos = (dot < 0 ? mantissa.Length : dot) + exp;
      int lead = 0;
      while (lead < digits.Length - 1 && digits[lead] == '0') { lead++; pointPos--; }
      digits = digits.Substring(lead).TrimEnd('0');
      if (digits.Length == 0) digits = "0";
      double abs = global::System.Math.Abs(d);
      string text;
      if (abs >= 1e-3 && abs < 1e7)
      {
        if (pointPos <= 0)
          text = "0." + new string('0', -pointPos) + digits;
        else if (pointPos >= digits.Length)
          text = digits + new string('0', pointPos - digits.Length) + ".0";
        else
          text = digits.Substring(0, pointPos) + "." + digits.Substring(pointPos);
      }
      else
        text = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (pointPos - 1);
      return negative ? "-" + text : text;
    }

    /// <summary>
    /// C#'s unchecked cast gives no promise of Java's result for NaN or out-of-range values, where
    /// Java gives 0 for NaN and saturates at the int limits.
    /// </summary>
    public override int intValue() => (int) value;
    public override long longValue() => (long) value;
    public override double doubleValue() => value;
    public override string toString() => toString(value);
    /// <summary>
    /// Raw bits are compared here, so NaNs with different payloads are unequal, while Java's
    /// Double.equals first maps every NaN to one bit pattern.
    /// </summary>
    public override bool equals(object obj) => obj is Double other && global::System.BitConverter.DoubleToInt64Bits(other.value) == global::System.BitConverter.DoubleToInt64Bits(value);
    public override int hashCode() { long bits = global::System.BitConverter.DoubleToInt64Bits(value); return (int) (bits ^ (bits >> 32)); }
  }
}
