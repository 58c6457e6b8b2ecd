// Stand-in for javax.sql.XAConnection (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface XAConnection : PooledConnection
  {
  }
}
