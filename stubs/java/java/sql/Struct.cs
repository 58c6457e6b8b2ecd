// Stand-in for java.sql.Struct (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Struct
  {
  }
}
