// Stand-in for java.lang.IllegalArgumentException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class IllegalArgumentException : RuntimeException
  {
    public IllegalArgumentException() { }
    public IllegalArgumentException(string message) : base(message) { }
    public IllegalArgumentException(string message, global::System.Exception cause) : base(message, cause) { }
    public IllegalArgumentException(global::System.Exception cause) : base(cause) { }
    protected IllegalArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
