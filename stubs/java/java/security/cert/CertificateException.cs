// Stand-in for java.security.cert.CertificateException (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.security.cert
{
  [global::System.Serializable]
  public class CertificateException : java.security.GeneralSecurityException
  {
    public CertificateException() { }
    public CertificateException(string message) : base(message) { }
    public CertificateException(string message, global::System.Exception cause) : base(message, cause) { }
    public CertificateException(global::System.Exception cause) : base(cause) { }
    protected CertificateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
