/*
 * Numbers text representations 1 through 6, with UNKNOWN_REP set well apart at 1024.
 */
namespace oracle.sql
{
  public interface CharacterRepConstants
  {
    const int BYTE_REP = 1;
    const int UTF_REP = 2;
    const int UTFE_REP = 3;
    const int AL16UTF16_REP = 4;
    const int AL16UTF16LE_REP = 5;
    const int AL32UTF8_REP = 6;
    const int UNKNOWN_REP = 1024;
  }
}
