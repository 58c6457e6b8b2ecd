// Stand-in for Tomcat's repackaged commons-dbcp cpdsadapter.PoolablePreparedStatement: a prepared
// statement that hands its work to the driver's statement and, on close, goes back to its pool
// under its key instead of closing.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("oracle")]

namespace org.apache.tomcat.dbcp.dbcp.cpdsadapter
{
  public class PoolablePreparedStatement : java.lang.Object, java.sql.PreparedStatement
  {
    private readonly java.sql.PreparedStatement stmt;
    private readonly object key;
    private readonly org.apache.tomcat.dbcp.pool.KeyedObjectPool pool;
    private bool closed;

    public static void RunClassInit() { }

    public PoolablePreparedStatement(java.sql.PreparedStatement statement, object key, org.apache.tomcat.dbcp.pool.KeyedObjectPool pool, java.sql.Connection connection)
    {
      this.stmt = statement;
      this.key = key;
      this.pool = pool;
    }

    public virtual void close()
    {
      if (!closed) pool.returnObject(key, this);
    }

    public void Dispose() => close();

    protected internal virtual void activate() => closed = false;

    protected internal virtual void passivate() => closed = true;

    public virtual bool isClosed() => closed;
    /// <summary>
    /// These calls reach the driver's statement even after close, unlike dbcp's delegating
    /// statement, which checks first and throws an SQLException once closed.
    /// </summary>
    public virtual java.sql.ParameterMetaData getParameterMetaData() => stmt.getParameterMetaData();
    public virtual void setAsciiStream(int a, java.io.InputStream b) => stmt.setAsciiStream(a, b);
    public virtual void setAsciiStream(int a, java.io.InputStream b, long c) => stmt.setAsciiStream(a, b, c);
    public virtual void setBinaryStream(int a, java.io.InputStream b) => stmt.setBinaryStream(a, b);
    public virtual void setBinaryStream(int a, java.io.InputStream b, long c) => stmt.setBinaryStream(a, b, c);
    public virtual void setBlob(int a, java.io.InputStream b) => stmt.setBlob(a, b);
    public virtual void setBlob(int a, java.io.InputStream b, long c) => stmt.setBlob(a, b, c);
    public virtual void setCharacterStream(int a, java.io.Reader b) => stmt.setCharacterStream(a, b);
    public virtual void setCharacterStream(int a, java.io.Reader b, long c) => stmt.setCharacterStream(a, b, c);
    public virtual void setClob(int a, java.io.Reader b) => stmt.setClob(a, b);
    public virtual void setClob(int a, java.io.Reader b, long c) => stmt.setClob(a, b, c);
    public virtual void setNCharacterStream(int a, java.io.Reader b) => stmt.setNCharacterStream(a, b);
    public virtual void setNCharacterStream(int a, java.io.Reader b, long c) => stmt.setNCharacterStream(a, b, c);
    public virtual void setNClob(int a, java.io.Reader b) => stmt.setNClob(a, b);
    public virtual void setNClob(int a, java.io.Reader b, long c) => stmt.setNClob(a, b, c);
    public virtual void setNClob(int a, java.sql.NClob b) => stmt.setNClob(a, b);
    public virtual void setNString(int a, string b) => stmt.setNString(a, b);
    public virtual void setRowId(int a, java.sql.RowId b) => stmt.setRowId(a, b);
    public virtual void setSQLXML(int a, java.sql.SQLXML b) => stmt.setSQLXML(a, b);
    public virtual java.sql.ResultSet executeQuery() => stmt.executeQuery();
    public virtual void setString(int a, string b) => stmt.setString(a, b);
    public virtual void closeOnCompletion() => stmt.closeOnCompletion();
    public virtual bool isCloseOnCompletion() => stmt.isCloseOnCompletion();
    public virtual bool isPoolable() => stmt.isPoolable();
    public virtual void setPoolable(bool a) => stmt.setPoolable(a);
    public virtual bool isWrapperFor(java.lang.Class a) => stmt.isWrapperFor(a);
    public virtual object unwrap(java.lang.Class a) => stmt.unwrap(a);
    public virtual int executeUpdate() => stmt.executeUpdate();
    public virtual void setInt(int a, int b) => stmt.setInt(a, b);
    public virtual void setNull(int a, int b) => stmt.setNull(a, b);
    public virtual java.sql.ResultSet executeQuery(string a) => stmt.executeQuery(a);
    public virtual int executeUpdate(string a) => stmt.executeUpdate(a);
    public virtual java.sql.Connection getConnection() => stmt.getConnection();
    public virtual void setArray(int a, java.sql.Array b) => stmt.setArray(a, b);
  }
}
