// Stand-in for java.security.KeyException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class KeyException : GeneralSecurityException
  {
    public KeyException() { }
    public KeyException(string message) : base(message) { }
    public KeyException(string message, global::System.Exception cause) : base(message, cause) { }
    public KeyException(global::System.Exception cause) : base(cause) { }
    protected KeyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
