// Stand-in for java.security.NoSuchProviderException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security
{
  [global::System.Serializable]
  public class NoSuchProviderException : GeneralSecurityException
  {
    public NoSuchProviderException() { }
    public NoSuchProviderException(string message) : base(message) { }
    public NoSuchProviderException(string message, global::System.Exception cause) : base(message, cause) { }
    public NoSuchProviderException(global::System.Exception cause) : base(cause) { }
    protected NoSuchProviderException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
