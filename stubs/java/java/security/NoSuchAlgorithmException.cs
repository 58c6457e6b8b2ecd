// Stand-in for java.security.NoSuchAlgorithmException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class NoSuchAlgorithmException : GeneralSecurityException
  {
    public NoSuchAlgorithmException() { }
    public NoSuchAlgorithmException(string message) : base(message) { }
    public NoSuchAlgorithmException(string message, global::System.Exception cause) : base(message, cause) { }
    public NoSuchAlgorithmException(global::System.Exception cause) : base(cause) { }
    protected NoSuchAlgorithmException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
