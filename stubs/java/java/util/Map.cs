// Stand-in for java.util.Map.
namespace java.util
{
  public interface Map
  {
    object get(object key);
    object put(object key, object value);
    Set keySet();
    int size();
  }
}
