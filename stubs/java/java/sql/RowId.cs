// Stand-in for java.sql.RowId (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface RowId
  {
  }
}
