// Stand-in for java.util.Date: milliseconds since 1970-01-01T00:00:00Z; the old field getters read
// them in the default time zone.
namespace java.util
{
  [global::System.Serializable]
  public class Date : java.lang.Object, java.lang.Comparable
  {
    private long fastTime;

    public Date() : this(java.lang.System.currentTimeMillis()) { }

    public Date(long date) => fastTime = date;

    public virtual long getTime() => fastTime;

    public virtual void setTime(long time) => fastTime = time;

    private int field(int f)
    {
      Calendar c = Calendar.getInstance();
      c.setTimeInMillis(getTime());
      return c.get(f);
    }

    public virtual int getYear() => field(Calendar.YEAR) - 1900;
    public virtual int getMonth() => field(Calendar.MONTH);
    public virtual int getDate() => field(Calendar.DAY_OF_MONTH);
    public virtual int getHours() => field(Calendar.HOUR_OF_DAY);
    public virtual int getMinutes() => field(Calendar.MINUTE);
    public virtual int getSeconds() => field(Calendar.SECOND);

    public virtual bool before(Date when) => getTime() < when.getTime();
    public virtual bool after(Date when) => getTime() > when.getTime();
    public virtual int compareTo(object o) => getTime().CompareTo(((Date) o).getTime());
    public override bool equals(object obj) => obj is Date d && d.getTime() == getTime();
    public override int hashCode() => (int) getTime() ^ (int) (getTime() >> 32);

    public override string toString()
    {
      Calendar c = Calendar.getInstance();
      c.setTimeInMillis(getTime());
      // Java writes the zone's short display name, which follows daylight time, where this stub
      // writes the default zone's getID().
      return c.local().ToString("ddd MMM dd HH:mm:ss ", global::System.Globalization.CultureInfo.InvariantCulture) + TimeZone.getDefault().getID() + " " + c.get(Calendar.YEAR);
    }
  }
}
