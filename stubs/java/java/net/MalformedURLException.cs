// Stand-in for java.net.MalformedURLException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.net
{
  [global::System.Serializable]
  public class MalformedURLException : java.io.IOException
  {
    public MalformedURLException() { }
    public MalformedURLException(string message) : base(message) { }
    public MalformedURLException(string message, global::System.Exception cause) : base(message, cause) { }
    public MalformedURLException(global::System.Exception cause) : base(cause) { }
    protected MalformedURLException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
