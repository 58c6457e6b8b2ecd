// Stand-in for java.sql.SQLException: message, SQL state, vendor code, and the chain of next exceptions.
using System.Runtime.Serialization;

namespace java.sql
{
  [global::System.Serializable]
  public class SQLException : java.lang.Exception
  {
    private readonly string SQLState;
    private readonly int vendorCode;
    private SQLException next;

    public SQLException() { }
    public SQLException(string reason) : base(reason) { }
    public SQLException(string reason, string SQLState) : base(reason) => this.SQLState = SQLState;
    public SQLException(string reason, string SQLState, int vendorCode) : base(reason)
    {
      this.SQLState = SQLState;
      this.vendorCode = vendorCode;
    }
    public SQLException(global::System.Exception cause) : base(cause) { }
    public SQLException(string reason, global::System.Exception cause) : base(reason, cause) { }
    protected SQLException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public virtual string getSQLState() => SQLState;
    public virtual int getErrorCode() => vendorCode;
    public virtual SQLException getNextException() => next;

    /// <summary>Adds an exception at the end of the chain.</summary>
    public virtual void setNextException(SQLException ex)
    {
      SQLException current = this;
      while (current.next != null)
        current = current.next;
      current.next = ex;
    }
  }
}
