// Stand-in for java.util.Set.
namespace java.util
{
  public interface Set : Collection
  {
  }
}
