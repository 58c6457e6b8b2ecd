// Stand-in for java.text.SimpleDateFormat: a Java date pattern (G y M d D E H h m s S a, 'quoted'
// text) turned into a .NET custom format and applied in the default time zone.
namespace java.text
{
  public class SimpleDateFormat : java.lang.Object
  {
    private string pattern = "";
    private bool lenient = true;

    public SimpleDateFormat() { }

    public SimpleDateFormat(string pattern) => applyPattern(pattern);

    public virtual void applyPattern(string pattern) => this.pattern = pattern;

    public virtual void setLenient(bool lenient) => this.lenient = lenient;

    public virtual string format(java.util.Date date)
    {
      java.util.Calendar c = java.util.Calendar.getInstance();
      c.setTime(date);
      return c.local().ToString(DotNetPattern(c), global::System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>Parses from the position's index; null (and the error index set) when the text does not fit.</summary>
    public virtual java.util.Date parse(string text, ParsePosition pos)
    {
      string rest = text.Substring(pos.getIndex());
      var styles = global::System.Globalization.DateTimeStyles.AllowWhiteSpaces;
      // When lenient, text that does not fit the pattern is retried with .NET's free-form parse;
      // in Java, leniency only lets out-of-range field values roll over.
      if (!global::System.DateTime.TryParseExact(rest, DotNetPattern(null), global::System.Globalization.CultureInfo.InvariantCulture, styles, out global::System.DateTime parsed)
        && !(lenient && global::System.DateTime.TryParse(rest, global::System.Globalization.CultureInfo.InvariantCulture, styles, out parsed)))
      {
        pos.setErrorIndex(pos.getIndex());
        return null;
      }
      // Sets the index to the end of the whole text, where Java sets it just past the characters
      // the pattern used; because TryParseExact must match all the text, trailing text makes this
      // stub fail where Java would succeed.
      pos.setIndex(text.Length);
      java.util.Calendar c = java.util.Calendar.getInstance();
      c.clear();
      c.set(parsed.Year, parsed.Month - 1, parsed.Day, parsed.Hour, parsed.Minute, parsed.Second);
      c.set(java.util.Calendar.MILLISECOND, parsed.Millisecond);
      return c.getTime();
    }

    /// <summary>The .NET custom format of the pattern; day-in-year (D) is written out as its number.</summary>
    private string DotNetPattern(java.util.Calendar c)
    {
      var result = new global::System.Text.StringBuilder();
      for (int i = 0; i < pattern.Length;)
      {
        char ch = pattern[i];
        if (ch == '\'')
        {
          int end = pattern.IndexOf('\'', i + 1);
          if (end < 0) end = pattern.Length;
          result.Append(end == i + 1 ? "\\'" : "'" + pattern.Substring(i + 1, end - i - 1) + "'");
          i = end + 1;
          continue;
        }
        int n = 1;
        while (i + n < pattern.Length && pattern[i + n] == ch) n++;
        i += n;
        switch (ch)
        {
          case 'G': result.Append("gg"); break;
          case 'y': result.Append(n == 2 ? "yy" : "yyyy"); break;
          case 'M': result.Append(n >= 4 ? "MMMM" : n == 3 ? "MMM" : n == 2 ? "MM" : "M"); break;
          case 'd': result.Append(n >= 2 ? "dd" : "d"); break;
          case 'E': result.Append(n >= 4 ? "dddd" : "ddd"); break;
          case 'H': result.Append(n >= 2 ? "HH" : "H"); break;
          case 'h': result.Append(n >= 2 ? "hh" : "h"); break;
          case 'm': result.Append(n >= 2 ? "mm" : "m"); break;
          case 's': result.Append(n >= 2 ? "ss" : "s"); break;
          case 'S': result.Append(new string('f', global::System.Math.Min(n, 7))); break;
          case 'a': result.Append("tt"); break;
          case 'D':
            if (c == null) throw new java.lang.IllegalArgumentException("D is not parsed by this stand-in");
            result.Append("'" + c.get(java.util.Calendar.DAY_OF_YEAR).ToString().PadLeft(n, '0') + "'");
            break;
          default:
            if (char.IsLetter(ch)) throw new java.lang.IllegalArgumentException("Illegal pattern character '" + ch + "'");
            result.Append(ch == '\\' || ch == '%' || ch == '"' ? "\\" + new string(ch, 1) : new string(ch, n));
            break;
        }
      }
      return result.ToString();
    }
  }
}
