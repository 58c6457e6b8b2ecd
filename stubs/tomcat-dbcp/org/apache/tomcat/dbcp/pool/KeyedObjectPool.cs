// Stand-in for Tomcat's repackaged commons-pool KeyedObjectPool: a pool of objects kept per key.
namespace org.apache.tomcat.dbcp.pool
{
  public interface KeyedObjectPool
  {
    void returnObject(object key, object obj);
  }
}
