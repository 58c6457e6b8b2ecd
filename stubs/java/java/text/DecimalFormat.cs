// Stand-in for java.text.DecimalFormat (integer and plain decimal output with grouping and
// minimum integer digits).
namespace java.text
{
  public class DecimalFormat : NumberFormat
  {
    public DecimalFormat() { }

    public virtual int getGroupingSize() => culture.NumberFormat.NumberGroupSizes.Length > 0 ? culture.NumberFormat.NumberGroupSizes[0] : 0;

    public virtual DecimalFormatSymbols getDecimalFormatSymbols() => new DecimalFormatSymbols(culture.NumberFormat);

    public override string format(long number) =>
      number.ToString((grouping ? "#,##" : "") + new string('0', global::System.Math.Max(1, minimumIntegerDigits)), culture);

    /// <summary>
    /// A minimum of 0 integer digits still prints one digit, so 0.5 gives "0.5" where Java gives
    /// ".5".
    /// </summary>
    public override string format(double number) =>
      number.ToString((grouping ? "#,##" : "") + new string('0', global::System.Math.Max(1, minimumIntegerDigits)) + ".###", culture);
  }
}
