// Stand-in for java.sql.SQLWarning: an SQLException chained as warnings.
using System.Runtime.Serialization;

namespace java.sql
{
  [global::System.Serializable]
  public class SQLWarning : SQLException
  {
    public SQLWarning() { }
    public SQLWarning(string reason) : base(reason) { }
    public SQLWarning(string reason, string SQLState) : base(reason, SQLState) { }
    public SQLWarning(string reason, string SQLState, int vendorCode) : base(reason, SQLState, vendorCode) { }
    protected SQLWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }

    /// <summary>
    /// When the next entry in the chain is not a warning, this gives null; Java throws an Error.
    /// </summary>
    public virtual SQLWarning getNextWarning() => getNextException() as SQLWarning;

    public virtual void setNextWarning(SQLWarning w) => setNextException(w);
  }
}
