// Stand-in for java.lang.Exception (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class Exception : Throwable
  {
    public Exception() { }
    public Exception(string message) : base(message) { }
    public Exception(string message, global::System.Exception cause) : base(message, cause) { }
    public Exception(global::System.Exception cause) : base(cause) { }
    protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
