// Stand-in for java.util.Iterator.
namespace java.util
{
  public interface Iterator
  {
    bool hasNext();
    object next();
  }
}
