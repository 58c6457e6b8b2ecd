// Stand-in for java.sql.Timestamp: a java.util.Date with nanoseconds, text form yyyy-mm-dd hh:mm:ss.fffffffff.
namespace java.sql
{
  [global::System.Serializable]
  public class Timestamp : java.util.Date
  {
    private int nanos;

    public Timestamp(long time) : base(time / 1000 * 1000)
    {
      nanos = (int) (time % 1000 * 1000000);
      if (nanos < 0)
      {
        nanos += 1000000000;
        base.setTime((time / 1000 - 1) * 1000);
      }
    }

    public Timestamp(int year, int month, int date, int hour, int minute, int second, int nano) : base(localMillis(year + 1900, month, date, hour, minute, second))
    {
      if (nano < 0 || nano > 999999999)
        throw new java.lang.IllegalArgumentException("nanos > 999999999 or < 0");
      nanos = nano;
    }

    internal static long localMillis(int year, int month, int day, int hour, int minute, int second)
    {
      java.util.Calendar c = java.util.Calendar.getInstance();
      c.clear();
      c.set(year, month, day, hour, minute, second);
      return c.getTimeInMillis();
    }

    public override long getTime() => base.getTime() + nanos / 1000000;

    public override void setTime(long time)
    {
      base.setTime(time / 1000 * 1000);
      nanos = (int) (time % 1000 * 1000000);
      if (nanos < 0)
      {
        nanos += 1000000000;
        base.setTime((time / 1000 - 1) * 1000);
      }
    }

    public virtual int getNanos() => nanos;

    public virtual void setNanos(int n)
    {
      if (n < 0 || n > 999999999)
        throw new java.lang.IllegalArgumentException("nanos > 999999999 or < 0");
      nanos = n;
    }

    /// <summary>Parses yyyy-[m]m-[d]d hh:mm:ss[.f...].</summary>
    public static Timestamp valueOf(string s)
    {
      const string format = "Timestamp format must be yyyy-mm-dd hh:mm:ss[.fffffffff]";
      if (s == null)
        throw new java.lang.IllegalArgumentException("null string");
      string[] dateTime = s.Trim().Split(' ');
      if (dateTime.Length != 2)
        throw new java.lang.IllegalArgumentException(format);
      string[] d = dateTime[0].Split('-');
      string[] t = dateTime[1].Split(':');
      if (d.Length != 3 || t.Length != 3)
        throw new java.lang.IllegalArgumentException(format);
      string seconds = t[2], fraction = "0";
      int dot = seconds.IndexOf('.');
      if (dot >= 0)
      {
        fraction = seconds.Substring(dot + 1);
        seconds = seconds.Substring(0, dot);
        if (fraction.Length == 0 || fraction.Length > 9)
          throw new java.lang.IllegalArgumentException(format);
      }
      // Java's valueOf checks for a four-digit year and for month and day ranges; neither is
      // checked here. A number too large for int also escapes here as OverflowException, where
      // Java gives IllegalArgumentException.
      try
      {
        return new Timestamp(int.Parse(d[0]) - 1900, int.Parse(d[1]) - 1, int.Parse(d[2]), int.Parse(t[0]), int.Parse(t[1]), int.Parse(seconds), int.Parse(fraction.PadRight(9, '0')));
      }
      catch (global::System.FormatException)
      {
        throw new java.lang.IllegalArgumentException(format);
      }
    }

    public override string toString()
    {
      string fraction = nanos == 0 ? "0" : nanos.ToString("D9").TrimEnd('0');
      return (getYear() + 1900).ToString("D4") + "-" + (getMonth() + 1).ToString("D2") + "-" + getDate().ToString("D2") + " "
        + getHours().ToString("D2") + ":" + getMinutes().ToString("D2") + ":" + getSeconds().ToString("D2") + "." + fraction;
    }

    public override bool equals(object ts) => ts is Timestamp t && base.equals(t) && t.nanos == nanos;

    public override int hashCode() => base.hashCode();
  }
}
