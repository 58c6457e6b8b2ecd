// Stand-in for java.io.UnsupportedEncodingException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.io
{
  [global::System.Serializable]
  public class UnsupportedEncodingException : IOException
  {
    public UnsupportedEncodingException() { }
    public UnsupportedEncodingException(string message) : base(message) { }
    protected UnsupportedEncodingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
