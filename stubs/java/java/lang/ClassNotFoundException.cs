// Stand-in for java.lang.ClassNotFoundException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class ClassNotFoundException : ReflectiveOperationException
  {
    public ClassNotFoundException() { }
    public ClassNotFoundException(string message) : base(message) { }
    public ClassNotFoundException(string message, global::System.Exception cause) : base(message, cause) { }
    public ClassNotFoundException(global::System.Exception cause) : base(cause) { }
    protected ClassNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
