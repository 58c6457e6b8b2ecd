/*
 * Builds a CustomDatum from a Datum and an integer SQL type.
 */
namespace oracle.sql
{
  public interface CustomDatumFactory : oracle.jdbc.@internal.ObjectDataFactory
  {
    CustomDatum create(Datum d, int sqlType);
  }
}
