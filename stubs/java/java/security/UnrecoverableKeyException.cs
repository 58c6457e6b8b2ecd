// Stand-in for java.security.UnrecoverableKeyException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class UnrecoverableKeyException : GeneralSecurityException
  {
    public UnrecoverableKeyException() { }
    public UnrecoverableKeyException(string message) : base(message) { }
    public UnrecoverableKeyException(string message, global::System.Exception cause) : base(message, cause) { }
    public UnrecoverableKeyException(global::System.Exception cause) : base(cause) { }
    protected UnrecoverableKeyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
