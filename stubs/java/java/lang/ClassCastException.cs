// Stand-in for java.lang.ClassCastException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class ClassCastException : RuntimeException
  {
    public ClassCastException() { }
    public ClassCastException(string message) : base(message) { }
    public ClassCastException(string message, global::System.Exception cause) : base(message, cause) { }
    public ClassCastException(global::System.Exception cause) : base(cause) { }
    protected ClassCastException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
