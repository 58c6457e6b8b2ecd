// Stand-in for java.lang.UnsupportedOperationException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class UnsupportedOperationException : RuntimeException
  {
    public UnsupportedOperationException() { }
    public UnsupportedOperationException(string message) : base(message) { }
    public UnsupportedOperationException(string message, global::System.Exception cause) : base(message, cause) { }
    public UnsupportedOperationException(global::System.Exception cause) : base(cause) { }
    protected UnsupportedOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
