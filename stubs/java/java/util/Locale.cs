// Stand-in for java.util.Locale over System.Globalization.CultureInfo.
namespace java.util
{
  [global::System.Serializable]
  public sealed class Locale : java.lang.Object
  {
    private static Locale defaultLocale;
    public static readonly Locale US = new Locale("en", "US");
    internal readonly global::System.Globalization.CultureInfo culture;

    private Locale(global::System.Globalization.CultureInfo culture) => this.culture = culture;

    public Locale(string language, string country) : this(global::System.Globalization.CultureInfo.GetCultureInfo(country.Length == 0 ? language : language + "-" + country)) { }

    public static Locale getDefault() => defaultLocale ??= new Locale(global::System.Globalization.CultureInfo.CurrentCulture);

    public string getLanguage() => culture.TwoLetterISOLanguageName == "iv" ? "" : culture.TwoLetterISOLanguageName;

    /// <summary>
    /// For a culture name with a script, such as sr-Latn-RS, this gives Latn-RS, where Java gives
    /// RS.
    /// </summary>
    public string getCountry() => culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";

    public override string toString() => getCountry().Length == 0 ? getLanguage() : getLanguage() + "_" + getCountry();
  }
}
