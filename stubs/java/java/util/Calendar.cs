// Stand-in for java.util.Calendar (as its Gregorian kind): an instant in a time zone and its fields,
// set leniently (out-of-range fields roll over) and read back; years before 1 count through ERA.
namespace java.util
{
  [global::System.Serializable]
  public abstract class Calendar : java.lang.Object
  {
    public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, WEEK_OF_MONTH = 4, DATE = 5, DAY_OF_MONTH = 5,
      DAY_OF_YEAR = 6, DAY_OF_WEEK = 7, DAY_OF_WEEK_IN_MONTH = 8, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11,
      MINUTE = 12, SECOND = 13, MILLISECOND = 14, ZONE_OFFSET = 15, DST_OFFSET = 16, FIELD_COUNT = 17;

    private const long CycleMillis = 146097L * 86400000L; // 400 Gregorian years
    private TimeZone zone;
    private long time;
    private bool timeValid = true;
    private readonly int[] fields = new int[FIELD_COUNT];

    protected Calendar(TimeZone zone)
    {
      this.zone = zone;
      time = java.lang.System.currentTimeMillis();
    }

    public static Calendar getInstance() => new GregorianCalendar(TimeZone.getDefault());

    public static Calendar getInstance(TimeZone zone) => new GregorianCalendar(zone);

    /// <summary>
    /// The locale is ignored, and getFirstDayOfWeek reads the current .NET culture instead; in
    /// Java, the locale sets the first day of the week.
    /// </summary>
    public static Calendar getInstance(Locale locale) => new GregorianCalendar(TimeZone.getDefault());

    public virtual TimeZone getTimeZone() => zone;

    public virtual int getFirstDayOfWeek() => (int) global::System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 1;

    public virtual void setTimeZone(TimeZone value)
    {
      computeTime();
      zone = value;
    }

    public long getTimeInMillis()
    {
      computeTime();
      return time;
    }

    public void setTimeInMillis(long millis)
    {
      time = millis;
      timeValid = true;
    }

    public Date getTime() => new Date(getTimeInMillis());

    public void setTime(Date date) => setTimeInMillis(date.getTime());

    /// <summary>Sets every field to its epoch value (1970-01-01 00:00:00.000 local).</summary>
    public void clear()
    {
      global::System.Array.Clear(fields, 0, fields.Length);
      fields[ERA] = 1;
      fields[YEAR] = 1970;
      fields[DAY_OF_MONTH] = 1;
      timeValid = false;
    }

    public int get(int field)
    {
      computeTime();
      global::System.DateTime local = this.local(out int cycles);
      int year = local.Year + cycles * 400;
      switch (field)
      {
        case ERA: return year > 0 ? 1 : 0;
        case YEAR: return year > 0 ? year : 1 - year;
        case MONTH: return local.Month - 1;
        case DAY_OF_MONTH: return local.Day;
        case DAY_OF_YEAR: return local.DayOfYear;
        case DAY_OF_WEEK: return (int) local.DayOfWeek + 1;
        case AM_PM: return local.Hour < 12 ? 0 : 1;
        case HOUR: return local.Hour % 12;
        case HOUR_OF_DAY: return local.Hour;
        case MINUTE: return local.Minute;
        case SECOND: return local.Second;
        case MILLISECOND: return local.Millisecond;
        case ZONE_OFFSET: return zone.getRawOffset();
        case DST_OFFSET: return zone.getOffset(time) - zone.getRawOffset();
        // WEEK_OF_YEAR, WEEK_OF_MONTH and DAY_OF_WEEK_IN_MONTH end up here and throw; Java
        // computes them.
        default: throw new java.lang.IllegalArgumentException("field " + field);
      }
    }

    public void set(int field, int value)
    {
      if (timeValid)
        computeFields();
      fields[field] = value;
      if (field == HOUR)
        fields[HOUR_OF_DAY] = fields[AM_PM] * 12 + value;
      timeValid = false;
    }

    public void set(int year, int month, int date)
    {
      set(YEAR, year);
      set(MONTH, month);
      set(DAY_OF_MONTH, date);
    }

    public void set(int year, int month, int date, int hourOfDay, int minute, int second)
    {
      set(year, month, date);
      set(HOUR_OF_DAY, hourOfDay);
      set(MINUTE, minute);
      set(SECOND, second);
    }

    /// <summary>Adds an amount to a field, the larger fields following.</summary>
    public virtual void add(int field, int amount)
    {
      if (amount == 0)
        return;
      computeFields();
      switch (field)
      {
        case YEAR: fields[YEAR] += fields[ERA] == 0 ? -amount : amount; break;
        case MONTH: fields[MONTH] += amount; break;
        case DAY_OF_MONTH: case DAY_OF_YEAR: case DAY_OF_WEEK: fields[DAY_OF_MONTH] += amount; break;
        case HOUR: case HOUR_OF_DAY: fields[HOUR_OF_DAY] += amount; break;
        case MINUTE: fields[MINUTE] += amount; break;
        case SECOND: fields[SECOND] += amount; break;
        case MILLISECOND: fields[MILLISECOND] += amount; break;
        // Java can also add to ERA, AM_PM and the week fields, but in this stub they throw.
        default: throw new java.lang.IllegalArgumentException("field " + field);
      }
      timeValid = false;
      if (field == MONTH || field == YEAR)
      {
        // a day past the end of the new month is pinned to its last day
        int year = fields[ERA] == 0 ? 1 - fields[YEAR] : fields[YEAR];
        int month = fields[MONTH];
        year += (int) global::System.Math.Floor(month / 12.0);
        month = ((month % 12) + 12) % 12;
        int cycles = (int) global::System.Math.Floor((year - 1) / 400.0);
        int max = global::System.DateTime.DaysInMonth(year - cycles * 400, month + 1);
        if (fields[DAY_OF_MONTH] > max)
          fields[DAY_OF_MONTH] = max;
      }
    }

    internal global::System.DateTime local() => local(out _);

    private global::System.DateTime local(out int cycles)
    {
      long local = time + zone.getOffset(time);
      cycles = 0;
      long min = -62135596800000L; // 0001-01-01
      while (local < min)
      {
        local += CycleMillis;
        cycles--;
      }
      return global::System.DateTime.UnixEpoch.AddMilliseconds(local);
    }

    private void computeFields()
    {
      if (!timeValid)
        return;
      for (int f = 0; f < ZONE_OFFSET; f++)
        if (f != WEEK_OF_YEAR && f != WEEK_OF_MONTH && f != DAY_OF_WEEK_IN_MONTH)
          fields[f] = get(f);
    }

    private void computeTime()
    {
      if (timeValid)
        return;
      // Only ERA, YEAR, MONTH, DAY_OF_MONTH and the time-of-day fields build the instant, so a
      // DAY_OF_YEAR, DAY_OF_WEEK or AM_PM set on its own is ignored; Java resolves whichever
      // fields were set last.
      long year = fields[ERA] == 0 ? 1 - fields[YEAR] : fields[YEAR];
      long month = fields[MONTH];
      year += (long) global::System.Math.Floor(month / 12.0);
      month = ((month % 12) + 12) % 12;
      int cycles = (int) global::System.Math.Floor((year - 1) / 400.0);
      var start = new global::System.DateTime((int) (year - cycles * 400), (int) month + 1, 1, 0, 0, 0, global::System.DateTimeKind.Unspecified);
      long millis = (long) (start - global::System.DateTime.UnixEpoch).TotalMilliseconds + cycles * CycleMillis
        + (fields[DAY_OF_MONTH] - 1L) * 86400000L + fields[HOUR_OF_DAY] * 3600000L + fields[MINUTE] * 60000L + fields[SECOND] * 1000L + fields[MILLISECOND];
      // local wall time to an instant: the zone's offset at that wall time
      int offset = zone.getOffset(millis - zone.getRawOffset());
      time = millis - offset;
      timeValid = true;
    }

    public virtual bool before(object when) => when is Calendar c && getTimeInMillis() < c.getTimeInMillis();

    public virtual bool after(object when) => when is Calendar c && getTimeInMillis() > c.getTimeInMillis();
  }
}
