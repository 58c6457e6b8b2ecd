// Stand-in for java.sql.Blob (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Blob
  {
    void free();
    java.io.InputStream getBinaryStream(long a, long b);
  }
}
