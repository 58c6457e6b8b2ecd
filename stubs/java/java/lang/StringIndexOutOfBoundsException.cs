// Stand-in for java.lang.StringIndexOutOfBoundsException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
  {
    public StringIndexOutOfBoundsException() { }
    public StringIndexOutOfBoundsException(string message) : base(message) { }
    /// <summary>
    /// Java's class has no constructors taking a cause; this one and the next are extra.
    /// </summary>
    public StringIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
    public StringIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
    protected StringIndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
