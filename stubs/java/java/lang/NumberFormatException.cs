// Stand-in for java.lang.NumberFormatException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class NumberFormatException : IllegalArgumentException
  {
    public NumberFormatException() { }
    public NumberFormatException(string message) : base(message) { }
    public NumberFormatException(string message, global::System.Exception cause) : base(message, cause) { }
    public NumberFormatException(global::System.Exception cause) : base(cause) { }
    protected NumberFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
