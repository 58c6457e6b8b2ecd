// Stand-in for javax.sql.ConnectionEventListener (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface ConnectionEventListener : java.util.EventListener
  {
    void connectionClosed(ConnectionEvent @event);
    void connectionErrorOccurred(ConnectionEvent @event);
  }
}
