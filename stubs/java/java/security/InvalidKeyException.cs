// Stand-in for java.security.InvalidKeyException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class InvalidKeyException : KeyException
  {
    public InvalidKeyException() { }
    public InvalidKeyException(string message) : base(message) { }
    public InvalidKeyException(string message, global::System.Exception cause) : base(message, cause) { }
    public InvalidKeyException(global::System.Exception cause) : base(cause) { }
    protected InvalidKeyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
