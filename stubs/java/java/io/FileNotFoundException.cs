// Stand-in for java.io.FileNotFoundException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.io
{
  [global::System.Serializable]
  public class FileNotFoundException : IOException
  {
    public FileNotFoundException() { }
    public FileNotFoundException(string message) : base(message) { }
    public FileNotFoundException(string message, global::System.Exception cause) : base(message, cause) { }
    public FileNotFoundException(global::System.Exception cause) : base(cause) { }
    protected FileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
