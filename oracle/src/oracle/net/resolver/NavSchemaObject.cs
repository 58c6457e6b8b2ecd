/*
 * Extends the schema object contract with connect-string fragments and navigation methods that
 * write into a ConnStrategy or a StringBuffer.
 */
namespace oracle.net.resolver
{
  public interface NavSchemaObject : oracle.net.TNSAddress.SchemaObject
  {
    const bool DEBUG = false;
    const string SourceRoute = "(SOURCE_ROUTE=yes)";
    const string HopCount = "(HOP_COUNT=0)";
    const string LoadBalance = "(LOAD_BALANCE=yes)";
    const string NoFailover = "(FAILOVER=false)";
    /// <summary>
    /// ConnectData has no closing parenthesis, so text appended after it must close it.
    /// </summary>
    const string ConnectData = "(CONNECT_DATA=";
    const string ConnectId = "(CID=(PROGRAM=)(HOST=__jdbc__)(USER=))";
    
    void addToString(oracle.net.nt.ConnStrategy cs);
    
    void navigate(oracle.net.nt.ConnStrategy cs, java.lang.StringBuffer sb);
  }
}
