// Stand-in for java.lang.ArithmeticException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class ArithmeticException : RuntimeException
  {
    public ArithmeticException() { }
    public ArithmeticException(string message) : base(message) { }
    public ArithmeticException(string message, global::System.Exception cause) : base(message, cause) { }
    public ArithmeticException(global::System.Exception cause) : base(cause) { }
    protected ArithmeticException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
