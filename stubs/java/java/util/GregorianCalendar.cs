// Stand-in for java.util.GregorianCalendar (the calendar Calendar.getInstance gives).
namespace java.util
{
  [global::System.Serializable]
  public class GregorianCalendar : Calendar
  {
    public GregorianCalendar() : base(TimeZone.getDefault()) { }

    public GregorianCalendar(TimeZone zone) : base(zone) { }
  }
}
