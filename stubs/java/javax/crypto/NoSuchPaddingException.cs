// Stand-in for javax.crypto.NoSuchPaddingException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace javax.crypto
{
  [global::System.Serializable]
  public class NoSuchPaddingException : java.security.GeneralSecurityException
  {
    public NoSuchPaddingException() { }
    public NoSuchPaddingException(string message) : base(message) { }
    public NoSuchPaddingException(string message, global::System.Exception cause) : base(message, cause) { }
    public NoSuchPaddingException(global::System.Exception cause) : base(cause) { }
    protected NoSuchPaddingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
