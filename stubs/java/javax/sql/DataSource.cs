// Stand-in for javax.sql.DataSource (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface DataSource : CommonDataSource, java.sql.Wrapper
  {
  }
}
