// Stand-in for java.sql.Date: a java.util.Date shown and parsed as yyyy-mm-dd.
namespace java.sql
{
  [global::System.Serializable]
  public class Date : java.util.Date
  {
    public Date(long date) : base(date) { }

    public Date(int year, int month, int day) : base(Timestamp.localMillis(year + 1900, month, day, 0, 0, 0)) { }

    public static Date valueOf(string s)
    {
      // Any three integers pass here; Java also checks the year, month and day ranges.
      string[] parts = s?.Split('-');
      if (parts == null || parts.Length != 3 || !int.TryParse(parts[0], out int y) || !int.TryParse(parts[1], out int m) || !int.TryParse(parts[2], out int d))
        throw new java.lang.IllegalArgumentException();
      return new Date(y - 1900, m - 1, d);
    }

    public override string toString() => (getYear() + 1900).ToString("D4") + "-" + (getMonth() + 1).ToString("D2") + "-" + getDate().ToString("D2");
  }
}
