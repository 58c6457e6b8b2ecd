// Stand-in for java.lang.Comparable.
namespace java.lang
{
  public interface Comparable
  {
    int compareTo(object obj);
  }
}
