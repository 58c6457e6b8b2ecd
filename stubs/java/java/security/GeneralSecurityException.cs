// Stand-in for java.security.GeneralSecurityException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class GeneralSecurityException : java.lang.Exception
  {
    public GeneralSecurityException() { }
    public GeneralSecurityException(string message) : base(message) { }
    public GeneralSecurityException(string message, global::System.Exception cause) : base(message, cause) { }
    public GeneralSecurityException(global::System.Exception cause) : base(cause) { }
    protected GeneralSecurityException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
