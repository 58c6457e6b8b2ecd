/*
 * XA data source that takes all its settings and behaviour from OracleConnectionPoolDataSource and
 * changes only the data source name it reports; its deserializing constructor leaves all restoring
 * to the base.
 */
using global::java.lang;

namespace oracle.jdbc.xa.client
{
    /// <summary>
    /// XA data source of the thin driver.
    /// </summary>
    [global::System.Serializable]
    public class OracleXADataSource : global::oracle.jdbc.pool.OracleConnectionPoolDataSource
    {
        public OracleXADataSource()
        {
            m_dataSourceName = "OracleXADataSource";
        }

        protected OracleXADataSource(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
