// Stand-in for java.lang.IndexOutOfBoundsException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class IndexOutOfBoundsException : RuntimeException
  {
    public IndexOutOfBoundsException() { }
    public IndexOutOfBoundsException(string message) : base(message) { }
    public IndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
    public IndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
    protected IndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
