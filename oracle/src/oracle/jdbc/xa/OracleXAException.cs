using global::java.lang;

namespace oracle.jdbc.xa
{
    /// <summary>
    /// An XA failure of the Oracle XA resource, with its XA error code.
    /// </summary>
    [global::System.Serializable]
    public class OracleXAException : global::javax.transaction.xa.XAException
    {
        public OracleXAException() { }

        public OracleXAException(int errcode) : base(errcode) { }

        protected OracleXAException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
