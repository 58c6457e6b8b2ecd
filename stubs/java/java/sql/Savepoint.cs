// Stand-in for java.sql.Savepoint (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Savepoint
  {
  }
}
