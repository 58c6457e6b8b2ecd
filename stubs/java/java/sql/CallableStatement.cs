// Stand-in for java.sql.CallableStatement (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  /// <summary>
  /// Declares only these members; java.sql.CallableStatement also has registerOutParameter and
  /// typed getters such as getInt and getString, which are absent here.
  /// </summary>
  public interface CallableStatement : PreparedStatement
  {
    java.io.Reader getCharacterStream(string a);
    java.io.Reader getNCharacterStream(int a);
    java.io.Reader getNCharacterStream(string a);
    java.sql.NClob getNClob(int a);
    java.sql.NClob getNClob(string a);
    string getNString(int a);
    string getNString(string a);
    object getObject(int a, java.lang.Class b);
    object getObject(string a, java.lang.Class b);
    java.sql.RowId getRowId(int a);
    java.sql.RowId getRowId(string a);
    java.sql.SQLXML getSQLXML(int a);
    java.sql.SQLXML getSQLXML(string a);
    void setAsciiStream(string a, java.io.InputStream b);
    void setAsciiStream(string a, java.io.InputStream b, long c);
    void setBinaryStream(string a, java.io.InputStream b);
    void setBinaryStream(string a, java.io.InputStream b, long c);
    void setBlob(string a, java.io.InputStream b);
    void setBlob(string a, java.io.InputStream b, long c);
    void setBlob(string a, java.sql.Blob b);
    void setCharacterStream(string a, java.io.Reader b);
    void setCharacterStream(string a, java.io.Reader b, long c);
    void setClob(string a, java.io.Reader b);
    void setClob(string a, java.io.Reader b, long c);
    void setClob(string a, java.sql.Clob b);
    void setNCharacterStream(string a, java.io.Reader b);
    void setNCharacterStream(string a, java.io.Reader b, long c);
    void setNClob(string a, java.io.Reader b);
    void setNClob(string a, java.io.Reader b, long c);
    void setNClob(string a, java.sql.NClob b);
    void setNString(string a, string b);
    void setNull(string a, int b, string c);
    void setRowId(string a, java.sql.RowId b);
    void setSQLXML(string a, java.sql.SQLXML b);
  }
}
