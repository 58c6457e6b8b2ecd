// Stand-in for java.net.ProtocolException.
using System.Runtime.Serialization;

namespace java.net
{
  [global::System.Serializable]
  public class ProtocolException : java.io.IOException
  {
    public ProtocolException() { }
    public ProtocolException(string message) : base(message) { }
    protected ProtocolException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
