// Stand-in for java.lang.SecurityException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class SecurityException : RuntimeException
  {
    public SecurityException() { }
    public SecurityException(string message) : base(message) { }
    public SecurityException(string message, global::System.Exception cause) : base(message, cause) { }
    public SecurityException(global::System.Exception cause) : base(cause) { }
    protected SecurityException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
