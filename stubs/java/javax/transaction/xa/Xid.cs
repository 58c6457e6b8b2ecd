// Stand-in for javax.transaction.xa.Xid: a global transaction id.
namespace javax.transaction.xa
{
  public interface Xid
  {
    int getFormatId();
    byte[] getGlobalTransactionId();
    byte[] getBranchQualifier();
  }
}
