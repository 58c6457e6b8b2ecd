// Stand-in for java.lang.ArrayIndexOutOfBoundsException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
  {
    public ArrayIndexOutOfBoundsException() { }
    public ArrayIndexOutOfBoundsException(string message) : base(message) { }
    public ArrayIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
    public ArrayIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
    protected ArrayIndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
