// Stand-in for java.lang.Error (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class Error : Throwable
  {
    public Error() { }
    public Error(string message) : base(message) { }
    public Error(string message, global::System.Exception cause) : base(message, cause) { }
    public Error(global::System.Exception cause) : base(cause) { }
    protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
