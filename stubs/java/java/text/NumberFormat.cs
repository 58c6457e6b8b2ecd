// Stand-in for java.text.NumberFormat: number text in a locale.
namespace java.text
{
  public abstract class NumberFormat : java.lang.Object
  {
    protected global::System.Globalization.CultureInfo culture = global::System.Globalization.CultureInfo.CurrentCulture;
    protected bool grouping = true;
    protected int minimumIntegerDigits = 1;

    public static NumberFormat getInstance() => new DecimalFormat();

    public static NumberFormat getInstance(java.util.Locale locale) => new DecimalFormat { culture = locale.culture };

    public virtual void setGroupingUsed(bool newValue) => grouping = newValue;

    public virtual void setMinimumIntegerDigits(int newValue) => minimumIntegerDigits = newValue;

    public abstract string format(long number);

    public abstract string format(double number);
  }
}
