// Stand-in for java.util.EmptyStackException: thrown by Stack when it is empty.
namespace java.util
{
  public class EmptyStackException : java.lang.RuntimeException
  {
    public EmptyStackException() { }
  }
}
