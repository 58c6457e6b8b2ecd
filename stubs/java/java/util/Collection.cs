// Stand-in for java.util.Collection.
namespace java.util
{
  public interface Collection
  {
    int size();
    Iterator iterator();
    bool add(object o);
  }
}
