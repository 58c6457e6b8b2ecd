// Stand-in for java.lang.AutoCloseable as IKVM shaped it: a .NET IDisposable with close().
namespace java.lang
{
  public interface AutoCloseable : global::System.IDisposable
  {
    void close();
  }
}
