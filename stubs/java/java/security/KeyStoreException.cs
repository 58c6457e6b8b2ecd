// Stand-in for java.security.KeyStoreException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class KeyStoreException : GeneralSecurityException
  {
    public KeyStoreException() { }
    public KeyStoreException(string message) : base(message) { }
    public KeyStoreException(string message, global::System.Exception cause) : base(message, cause) { }
    public KeyStoreException(global::System.Exception cause) : base(cause) { }
    protected KeyStoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
