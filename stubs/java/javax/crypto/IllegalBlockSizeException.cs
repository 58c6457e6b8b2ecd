// Stand-in for javax.crypto.IllegalBlockSizeException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace javax.crypto
{
  [global::System.Serializable]
  public class IllegalBlockSizeException : java.security.GeneralSecurityException
  {
    public IllegalBlockSizeException() { }
    public IllegalBlockSizeException(string message) : base(message) { }
    public IllegalBlockSizeException(string message, global::System.Exception cause) : base(message, cause) { }
    public IllegalBlockSizeException(global::System.Exception cause) : base(cause) { }
    protected IllegalBlockSizeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
