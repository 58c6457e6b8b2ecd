// Stand-in for java.io.StreamCorruptedException.
using System.Runtime.Serialization;

namespace java.io
{
  [global::System.Serializable]
  public class StreamCorruptedException : IOException
  {
    public StreamCorruptedException() { }
    public StreamCorruptedException(string message) : base(message) { }
    protected StreamCorruptedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
