// Stand-in for java.util.List.
namespace java.util
{
  public interface List : Collection
  {
    object get(int index);
    object set(int index, object element);
  }
}
