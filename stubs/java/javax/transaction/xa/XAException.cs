// Stand-in for javax.transaction.xa.XAException: an XA failure with its error code.
using System.Runtime.Serialization;

namespace javax.transaction.xa
{
  [global::System.Serializable]
  public class XAException : java.lang.Exception
  {
    public int errorCode;

    public XAException() { }
    public XAException(string s) : base(s) { }
    public XAException(int errcode) : base("XA error " + errcode) => errorCode = errcode;
    protected XAException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
