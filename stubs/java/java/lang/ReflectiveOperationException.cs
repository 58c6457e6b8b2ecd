// Stand-in for java.lang.ReflectiveOperationException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class ReflectiveOperationException : Exception
  {
    public ReflectiveOperationException() { }
    public ReflectiveOperationException(string message) : base(message) { }
    public ReflectiveOperationException(string message, global::System.Exception cause) : base(message, cause) { }
    public ReflectiveOperationException(global::System.Exception cause) : base(cause) { }
    protected ReflectiveOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
