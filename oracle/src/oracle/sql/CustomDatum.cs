/*
 * Lets an object convert itself to a Datum given a connection.
 */
using OracleConnection = oracle.jdbc.driver.OracleConnection;

namespace oracle.sql
{
  public interface CustomDatum : oracle.jdbc.@internal.ObjectData
  {
    Datum toDatum(OracleConnection oc);
  }
}
