// Stand-in for java.io.IOException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.io
{
  [global::System.Serializable]
  public class IOException : java.lang.Exception
  {
    public IOException() { }
    public IOException(string message) : base(message) { }
    public IOException(string message, global::System.Exception cause) : base(message, cause) { }
    public IOException(global::System.Exception cause) : base(cause) { }
    protected IOException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
