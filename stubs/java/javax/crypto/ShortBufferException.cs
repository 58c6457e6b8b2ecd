// Stand-in for javax.crypto.ShortBufferException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace javax.crypto
{
  [global::System.Serializable]
  public class ShortBufferException : java.security.GeneralSecurityException
  {
    public ShortBufferException() { }
    public ShortBufferException(string message) : base(message) { }
    public ShortBufferException(string message, global::System.Exception cause) : base(message, cause) { }
    public ShortBufferException(global::System.Exception cause) : base(cause) { }
    protected ShortBufferException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
