// Stand-in for javax.sql.ConnectionEvent: a pooled connection closing or failing.
namespace javax.sql
{
  [global::System.Serializable]
  public class ConnectionEvent : java.util.EventObject
  {
    private readonly java.sql.SQLException ex;

    public ConnectionEvent(PooledConnection con) : base(con) { }

    public ConnectionEvent(PooledConnection con, java.sql.SQLException ex) : base(con) => this.ex = ex;

    public virtual java.sql.SQLException getSQLException() => ex;
  }
}
