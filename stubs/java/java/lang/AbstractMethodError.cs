// Stand-in for java.lang.AbstractMethodError (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class AbstractMethodError : Error
  {
    public AbstractMethodError() { }
    public AbstractMethodError(string message) : base(message) { }
    public AbstractMethodError(string message, global::System.Exception cause) : base(message, cause) { }
    public AbstractMethodError(global::System.Exception cause) : base(cause) { }
    protected AbstractMethodError(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
