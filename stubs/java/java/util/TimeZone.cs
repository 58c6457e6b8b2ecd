// Stand-in for java.util.TimeZone over System.TimeZoneInfo, with Java's process-wide default zone.
namespace java.util
{
  [global::System.Serializable]
  public class TimeZone : java.lang.Object
  {
    private static TimeZone defaultZone;
    internal readonly global::System.TimeZoneInfo info;
    private string id;

    private TimeZone(global::System.TimeZoneInfo info, string id)
    {
      this.info = info;
      this.id = id;
    }

    /// <summary>A copy of the default zone, so a caller's setID leaves the default as it was.</summary>
    public static TimeZone getDefault()
    {
      TimeZone d = defaultZone ??= new TimeZone(global::System.TimeZoneInfo.Local, global::System.TimeZoneInfo.Local.Id);
      return new TimeZone(d.info, d.id);
    }

    /// <summary>Renames the zone; its rules stay.</summary>
    public virtual void setID(string ID) => id = ID;

    public static void setDefault(TimeZone zone) => defaultZone = zone;

    /// <summary>The zone of an ID ("Europe/Paris", "UTC", "GMT+05:30"); GMT for an ID not known, as Java does.</summary>
    public static TimeZone getTimeZone(string ID)
    {
      if (ID.StartsWith("GMT") && ID.Length > 3 && global::System.TimeSpan.TryParse(ID.Substring(4).Contains(':') ? ID.Substring(4) : ID.Substring(4) + ":00", out var span))
      {
        var offset = ID[3] == '-' ? -span : span;
        return new TimeZone(global::System.TimeZoneInfo.CreateCustomTimeZone(ID, offset, ID, ID), ID);
      }
      try
      {
        return new TimeZone(global::System.TimeZoneInfo.FindSystemTimeZoneById(ID), ID);
      }
      catch (global::System.TimeZoneNotFoundException)
      {
        return new TimeZone(global::System.TimeZoneInfo.Utc, "GMT");
      }
    }

    public virtual string getID() => id;

    public virtual int getRawOffset() => (int) info.BaseUtcOffset.TotalMilliseconds;

    /// <summary>Offset from UTC, in milliseconds, at the given instant.</summary>
    public virtual int getOffset(long date) => (int) info.GetUtcOffset(global::System.DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;

    public virtual bool inDaylightTime(Date date) => info.IsDaylightSavingTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()));

    public virtual bool useDaylightTime() => info.SupportsDaylightSavingTime;

    public override bool equals(object obj) => obj is TimeZone z && z.id == id;

    public override int hashCode() => id.GetHashCode();
  }
}
