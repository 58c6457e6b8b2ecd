// Stand-in for java.sql.SQLXML (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface SQLXML
  {
  }
}
