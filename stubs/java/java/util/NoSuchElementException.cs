// Stand-in for java.util.NoSuchElementException.
using System.Runtime.Serialization;

namespace java.util
{
  [global::System.Serializable]
  public class NoSuchElementException : java.lang.RuntimeException
  {
    public NoSuchElementException() { }
    public NoSuchElementException(string message) : base(message) { }
    protected NoSuchElementException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
