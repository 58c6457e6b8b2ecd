// Stand-in for java.util.Enumeration.
namespace java.util
{
  public interface Enumeration
  {
    bool hasMoreElements();
    object nextElement();
  }
}
