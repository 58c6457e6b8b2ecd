// Stand-in for java.sql.SQLData (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface SQLData
  {
  }
}
