// Stand-in for java.util.zip.ZipException.
using System.Runtime.Serialization;

namespace java.util.zip
{
  [global::System.Serializable]
  public class ZipException : java.io.IOException
  {
    public ZipException() { }
    public ZipException(string message) : base(message) { }
    protected ZipException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
