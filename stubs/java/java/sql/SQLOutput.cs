// Stand-in for java.sql.SQLOutput (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface SQLOutput
  {
    void writeNClob(java.sql.NClob a);
    void writeNString(string a);
    void writeRowId(java.sql.RowId a);
    void writeSQLXML(java.sql.SQLXML a);
  }
}
