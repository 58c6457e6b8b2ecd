// Stand-in for java.sql.RowIdLifetime.
namespace java.sql
{
  public enum RowIdLifetime
  {
    /// <summary>
    /// Here session comes before transaction, so ordinals differ from Java, which lists transaction
    /// first.
    /// </summary>
    ROWID_UNSUPPORTED, ROWID_VALID_OTHER, ROWID_VALID_SESSION, ROWID_VALID_TRANSACTION, ROWID_VALID_FOREVER
  }
}
