// Stand-in for java.sql.Array (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Array
  {
    void free();
  }
}
