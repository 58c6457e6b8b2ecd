// Stand-in for java.sql.Time: a java.util.Date shown and parsed as hh:mm:ss.
namespace java.sql
{
  [global::System.Serializable]
  public class Time : java.util.Date
  {
    public Time(long time) : base(time) { }

    public Time(int hour, int minute, int second) : base(Timestamp.localMillis(1970, 0, 1, hour, minute, second)) { }

    public static Time valueOf(string s)
    {
      string[] parts = s?.Split(':');
      // int.TryParse also accepts surrounding spaces, which Java's parser rejects.
      if (parts == null || parts.Length != 3 || !int.TryParse(parts[0], out int h) || !int.TryParse(parts[1], out int m) || !int.TryParse(parts[2], out int sec))
        throw new java.lang.IllegalArgumentException();
      return new Time(h, m, sec);
    }

    public override string toString() => getHours().ToString("D2") + ":" + getMinutes().ToString("D2") + ":" + getSeconds().ToString("D2");
  }
}
