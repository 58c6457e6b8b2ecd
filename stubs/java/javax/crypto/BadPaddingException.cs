// Stand-in for javax.crypto.BadPaddingException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace javax.crypto
{
  [global::System.Serializable]
  public class BadPaddingException : java.security.GeneralSecurityException
  {
    public BadPaddingException() { }
    public BadPaddingException(string message) : base(message) { }
    public BadPaddingException(string message, global::System.Exception cause) : base(message, cause) { }
    public BadPaddingException(global::System.Exception cause) : base(cause) { }
    protected BadPaddingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
