// Stand-in for java.sql.Clob (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Clob
  {
    void free();
    java.io.Reader getCharacterStream(long pos, long length);
  }
}
