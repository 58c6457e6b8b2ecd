// Stand-in for java.text.DecimalFormatSymbols: a locale's number symbols.
namespace java.text
{
  public class DecimalFormatSymbols : java.lang.Object
  {
    private readonly global::System.Globalization.NumberFormatInfo info;

    public DecimalFormatSymbols() : this(java.util.Locale.getDefault()) { }

    public DecimalFormatSymbols(java.util.Locale locale) => info = locale.culture.NumberFormat;

    internal DecimalFormatSymbols(global::System.Globalization.NumberFormatInfo info) => this.info = info;

    public virtual char getZeroDigit() => info.NativeDigits[0][0];

    public virtual char getDecimalSeparator() => info.NumberDecimalSeparator[0];
    public virtual char getGroupingSeparator() => info.NumberGroupSeparator[0];
    public virtual char getMinusSign() => info.NegativeSign[0];
  }
}
