// Stand-in for java.util.EventListener (a marker interface).
namespace java.util
{
  public interface EventListener
  {
  }
}
