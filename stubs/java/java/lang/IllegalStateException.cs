// Stand-in for java.lang.IllegalStateException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class IllegalStateException : RuntimeException
  {
    public IllegalStateException() { }
    public IllegalStateException(string message) : base(message) { }
    public IllegalStateException(string message, global::System.Exception cause) : base(message, cause) { }
    public IllegalStateException(global::System.Exception cause) : base(cause) { }
    protected IllegalStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
