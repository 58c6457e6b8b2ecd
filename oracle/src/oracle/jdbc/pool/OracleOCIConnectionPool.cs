/*
 * Pool data source that reuses OracleDataSource's URL building, connection opening and
 * serialization, changing only its data source name and keeping a pool configuration. The
 * CONNPOOL_ constants are string keys for that configuration's Properties.
 */
using global::java.lang;
using global::java.util;

namespace oracle.jdbc.pool
{
    /// <summary>
    /// Data source for a pool of OCI sessions; keeps the pool configuration it is given.
    /// </summary>
    [global::System.Serializable]
    public class OracleOCIConnectionPool : OracleDataSource
    {
        public const string CONNPOOL_MIN_LIMIT = "connpool_min_limit";
        public const string CONNPOOL_MAX_LIMIT = "connpool_max_limit";
        public const string CONNPOOL_INCREMENT = "connpool_increment";
        public const string CONNPOOL_ACTIVE_SIZE = "connpool_active_size";
        public const string CONNPOOL_POOL_SIZE = "connpool_pool_size";
        public const string CONNPOOL_TIMEOUT = "connpool_timeout";
        public const string CONNPOOL_NOWAIT = "connpool_nowait";
        public const string CONNPOOL_IS_POOLCREATED = "connpool_is_poolcreated";

        private Properties m_poolConfig;

        public OracleOCIConnectionPool()
        {
            m_dataSourceName = "OracleOCIConnectionPool";
        }

        protected OracleOCIConnectionPool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Stores the given Properties object itself, so later changes made by the caller show
        /// through m_poolConfig.
        /// </summary>
        public virtual void setPoolConfig(Properties p) => m_poolConfig = p;
    }
}
