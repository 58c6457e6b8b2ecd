// Stand-in for javax.transaction.xa.XAResource: a resource manager taking part in a global transaction.
namespace javax.transaction.xa
{
  public interface XAResource
  {
    void start(Xid xid, int flags);
    void end(Xid xid, int flags);
    int prepare(Xid xid);
    void commit(Xid xid, bool onePhase);
    void rollback(Xid xid);
    void forget(Xid xid);
    Xid[] recover(int flag);
    bool isSameRM(XAResource xares);
    int getTransactionTimeout();
    bool setTransactionTimeout(int seconds);
  }
}
