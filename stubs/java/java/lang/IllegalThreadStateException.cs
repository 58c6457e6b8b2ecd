// Stand-in for java.lang.IllegalThreadStateException: a thread is not in the state an operation needs.
namespace java.lang
{
  [global::System.Serializable]
  public class IllegalThreadStateException : IllegalArgumentException
  {
    public IllegalThreadStateException() { }
    public IllegalThreadStateException(string message) : base(message) { }
  }
}
