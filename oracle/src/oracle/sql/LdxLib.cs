/*
 * Declares a set of ldx operations over byte-array values, strings and ints, most of which return
 * a new byte array.
 */
namespace oracle.sql
{
  public interface LdxLib
  {
    byte[] ldxadm(byte[] p0, int p1);
    
    byte[] ldxads(byte[] p0, int p1, int p2);
    
    int ldxchk(byte[] p0);
    
    byte[] ldxdfd(int p0, int p1);
    
    /// <summary>
    /// ldxdtd, ldxftd and ldxsub return void, so they can hand results back only through the int
    /// arrays passed in or through other state.
    /// </summary>
    void ldxdtd(byte[] p0, int[] p1, int[] p2);
    
    string ldxdts(byte[] p0, string p1, string p2);
    
    string ldxdts(byte[] p0, byte[] p1, string p2);
    
    byte[] ldxdyf(byte[] p0);
    
    void ldxftd(byte[] p0, int[] p1, int[] p2);
    
    byte[] ldxgdt();
    
    byte[] ldxldd(byte[] p0);
    
    byte[] ldxnxd(byte[] p0, int p1);
    
    byte[] ldxrnd(byte[] p0, string p1);
    
    byte[] ldxsbm(byte[] p0, byte[] p1);
    
    byte[] ldxstd(string p0, string p1, string p2);
    
    byte[] ldxsto(string p0, string p1);
    
    void ldxsub(byte[] p0, byte[] p1, int[] p2, int[] p3);
    
    byte[] ldxtrn(byte[] p0, string p1);
  }
}
