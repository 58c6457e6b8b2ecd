// Stand-in for java.lang.Float's conversions.
namespace java.lang
{
  public sealed class Float : Number
  {
    private readonly float value;

    public Float(float value) => this.value = value;

    public static Float valueOf(float f) => new Float(f);

    public static Float valueOf(string s) => new Float((float) Double.parseDouble(s));

    public static bool isNaN(float v) => float.IsNaN(v);

    public static string toString(float f) => float.IsNaN(f) || float.IsInfinity(f) || f == 0 ? Double.toString(f) : Double.toString(double.Parse(f.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture), global::System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public override int intValue() => (int) value;
    public override long longValue() => (long) value;
    public override float floatValue() => value;
    public override double doubleValue() => value;
    public override string toString() => toString(value);
    /// <summary>
    /// Raw bits are compared here, so NaNs with different payloads are unequal, while Java's
    /// Float.equals maps them to one pattern.
    /// </summary>
    public override bool equals(object obj) => obj is Float other && global::System.BitConverter.SingleToInt32Bits(other.value) == global::System.BitConverter.SingleToInt32Bits(value);
    public override int hashCode() => global::System.BitConverter.SingleToInt32Bits(value);
  }
}
