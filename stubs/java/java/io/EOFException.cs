// Stand-in for java.io.EOFException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.io
{
  [global::System.Serializable]
  public class EOFException : IOException
  {
    public EOFException() { }
    public EOFException(string message) : base(message) { }
    public EOFException(string message, global::System.Exception cause) : base(message, cause) { }
    public EOFException(global::System.Exception cause) : base(cause) { }
    protected EOFException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
